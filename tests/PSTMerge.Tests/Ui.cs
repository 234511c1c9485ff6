using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;

namespace PSTMerge.Tests
{
    /// <summary>
    /// Runs a test on its own STA thread with the main form built and shown as Program does it.
    /// </summary>
    internal static class Ui
    {
        public static void Run(Action<PstMergeFrm> p_objTest)
        {
            Exception l_objFailure = null;
            Thread l_objThread = new Thread(() =>
            {
                PstMergeFrm l_objForm = null;
                try
                {
                    l_objForm = new PstMergeFrm();
                    l_objForm.Show();
                    Application.DoEvents();
                    p_objTest(l_objForm);
                }
                catch (Exception ex)
                {
                    l_objFailure = ex;
                }
                finally
                {
                    if (l_objForm != null)
                        l_objForm.Dispose();
                }
            });
            l_objThread.SetApartmentState(ApartmentState.STA);
            l_objThread.Start();
            l_objThread.Join();
            if (l_objFailure != null)
                ExceptionDispatchInfo.Capture(l_objFailure).Throw();
        }

        /// <summary>
        /// Adds files of one folder through the Add File button and its file dialog, answers the
        /// dialogs that follow, and returns what those said.
        /// </summary>
        public static List<string> Add(PstMergeFrm p_objForm, string[] p_arrFiles, params Action<Form>[] p_arrAnswers)
        {
            p_objForm.openPstFile.InitialDirectory = Path.GetDirectoryName(p_arrFiles[0]);
            p_objForm.openPstFile.FileName = string.Join(" ", p_arrFiles.Select(f => "\"" + Path.GetFileName(f) + "\""));
            using (Dialogs l_objDialogs = new Dialogs(new[] { Dialogs.Press("Open") }.Concat(p_arrAnswers).ToArray()))
            {
                p_objForm.btnAddFile.PerformClick();
                return l_objDialogs.Said.Skip(1).ToList();
            }
        }

        /// <summary>Adds a folder through the Add Folder button and its folder dialog, as Add does.</summary>
        public static List<string> AddFolder(PstMergeFrm p_objForm, string p_strFolder, params Action<Form>[] p_arrAnswers)
        {
            p_objForm.openPstFolder.SelectedPath = p_strFolder;
            using (Dialogs l_objDialogs = new Dialogs(new[] { Dialogs.Press("OK") }.Concat(p_arrAnswers).ToArray()))
            {
                p_objForm.btnAddFolder.PerformClick();
                return l_objDialogs.Said.Skip(1).ToList();
            }
        }

        /// <summary>Chooses the save folder through the Browse button and its folder dialog.</summary>
        public static void Browse(PstMergeFrm p_objForm, string p_strFolder)
        {
            p_objForm.openFolderBrowser.SelectedPath = p_strFolder;
            using (new Dialogs(Dialogs.Press("OK")))
            {
                p_objForm.btnBrowse.PerformClick();
            }
        }

        /// <summary>Lists the files, chooses the folder and runs Merge; returns what the dialogs said.</summary>
        public static List<string> Merge(PstMergeFrm p_objForm, string p_strSaveFolder, params string[] p_arrFiles)
        {
            Add(p_objForm, p_arrFiles);
            Browse(p_objForm, p_strSaveFolder);
            return MergeListed(p_objForm);
        }

        /// <summary>Runs the merge of the files already listed; returns what the dialogs said.</summary>
        public static List<string> MergeListed(PstMergeFrm p_objForm)
        {
            using (Dialogs l_objDialogs = new Dialogs(Dialogs.Press("OK")))
            {
                p_objForm.btnMerge.PerformClick();
                return l_objDialogs.Said;
            }
        }
    }

    /// <summary>
    /// Answers the modal dialogs the program opens, in order, from a timer on the UI thread, and
    /// keeps what each one said. A dialog with no answer left is closed and still recorded.
    /// </summary>
    internal sealed class Dialogs : IDisposable
    {
        private readonly Queue<Action<Form>> m_objAnswers;
        private readonly ArrayList m_objSeen = new ArrayList();
        private readonly System.Windows.Forms.Timer m_objTimer = new System.Windows.Forms.Timer();
        public readonly List<string> Said = new List<string>();

        public Dialogs(params Action<Form>[] p_arrAnswers)
        {
            m_objAnswers = new Queue<Action<Form>>(p_arrAnswers);
            m_objTimer.Interval = 50;
            m_objTimer.Tick += delegate { answer(); };
            m_objTimer.Start();
        }

        private void answer()
        {
            foreach (Form l_objForm in new ArrayList(Application.OpenForms))
            {
                if (!l_objForm.Modal || !l_objForm.Visible || m_objSeen.Contains(l_objForm))
                    continue;
                m_objSeen.Add(l_objForm);
                // A message box keeps its text in a field of its own; other dialogs are told by caption.
                FieldInfo l_objText = l_objForm.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                Said.Add(l_objText != null ? (string)l_objText.GetValue(l_objForm) : l_objForm.Text);
                if (m_objAnswers.Count > 0)
                    m_objAnswers.Dequeue()(l_objForm);
                else
                    Press(l_objForm, "Cancel", "No", "OK", "Close");
            }
        }

        public static Action<Form> Press(string p_strButton)
        {
            return l_objForm => Press(l_objForm, p_strButton);
        }

        /// <summary>Clicks the first button whose text or name is one of those given.</summary>
        public static void Press(Control p_objParent, params string[] p_arrButtons)
        {
            foreach (string l_strButton in p_arrButtons)
            {
                Button l_objButton = find(p_objParent, l_strButton);
                if (l_objButton != null)
                {
                    l_objButton.PerformClick();
                    return;
                }
            }
        }

        private static Button find(Control p_objParent, string p_strButton)
        {
            foreach (Control l_objControl in p_objParent.Controls)
            {
                Button l_objButton = l_objControl as Button;
                if (l_objButton != null && (l_objButton.Text == p_strButton || l_objButton.Name == p_strButton))
                    return l_objButton;
                l_objButton = find(l_objControl, p_strButton);
                if (l_objButton != null)
                    return l_objButton;
            }
            return null;
        }

        public void Dispose()
        {
            m_objTimer.Stop();
            m_objTimer.Dispose();
        }
    }

    /// <summary>
    /// Store files of the Redemption stand-in, written and read as XML by the tests.
    /// </summary>
    internal static class Stores
    {
        public static string NewFolder()
        {
            string l_strFolder = Path.Combine(Path.GetTempPath(), "pstmerge-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(l_strFolder);
            return l_strFolder;
        }

        public static string Write(string p_strFolder, string p_strName, string p_strBody, string p_strPassword = null)
        {
            string l_strPath = Path.Combine(p_strFolder, p_strName + ".pst");
            string l_strPassword = p_strPassword == null ? "" : " password='" + p_strPassword + "'";
            File.WriteAllText(l_strPath, "<store name='" + p_strName + "'" + l_strPassword + ">" + p_strBody + "</store>");
            return l_strPath;
        }

        public static string Folder(string p_strName, int p_iType, params string[] p_arrContent)
        {
            return "<folder name='" + p_strName + "' type='" + p_iType + "'>" + string.Concat(p_arrContent) + "</folder>";
        }

        public static string Mail(string p_strSubject, string p_strSender = "ann@example.com", string p_strReceived = "2020-01-02T10:00:00", string p_strClass = "IPM.Note")
        {
            return "<item class='" + p_strClass + "' Subject='" + p_strSubject + "' SenderName='Ann' SenderEmailAddress='" + p_strSender + "' ReceivedTime='" + p_strReceived + "' />";
        }

        public static string Mails(string p_strPrefix, int p_iCount)
        {
            return string.Concat(Enumerable.Range(1, p_iCount).Select(i => Mail(p_strPrefix + i, p_strReceived: "2020-01-02T10:" + (10 + i) + ":00")));
        }

        public static string Contact(string p_strFirstName)
        {
            return "<item class='IPM.Contact' FirstName='" + p_strFirstName + "' LastName='Smith' Email1Address='" + p_strFirstName + "@example.com' />";
        }

        /// <summary>The folder element at the given names below the store's top.</summary>
        public static XElement At(string p_strPath, params string[] p_arrNames)
        {
            XElement l_objFolder = XDocument.Load(p_strPath).Root;
            foreach (string l_strName in p_arrNames)
                l_objFolder = l_objFolder == null ? null : l_objFolder.Elements("folder").FirstOrDefault(f => (string)f.Attribute("name") == l_strName);
            return l_objFolder;
        }

        public static List<string> Subjects(XElement p_objFolder)
        {
            return p_objFolder.Elements("item").Select(i => (string)i.Attribute("Subject")).ToList();
        }
    }
}
