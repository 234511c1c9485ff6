/*
 * Covers what the main form offers after a merge: previewing a merged folder, comparing item
 * counts between the merged store and its sources, choosing a session profile, switching logging,
 * the about box and Cancel. Preview and compare open further forms; the tests catch them through
 * Application.OpenForms or a Dialogs handler, read their grid data and close them so the main form
 * can be used again. Several checks read the form's fields directly, m_objReciever and, by
 * reflection, its Redemption library object, instead of going through the screen.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using log4net;
using Redemption;
using Xunit;
using static PSTMerge.Tests.Stores;

namespace PSTMerge.Tests
{
    public class ResultTests
    {
        private readonly string m_strSources = NewFolder();
        private readonly string m_strOutput = NewFolder();

        /// <summary>
        /// Finds a top folder node of the merged tree by its full text, count suffix included, so
        /// callers pass texts such as Inbox [2].
        /// </summary>
        private static TreeNode node(PstMergeFrm p_objForm, string p_strText)
        {
            return p_objForm.tvwMergePst.Nodes[0].Nodes.Cast<TreeNode>().Single(n => n.Text == p_strText);
        }

        [Fact]
        public void Preview_ListsTheItemsOfTheChosenFolder()
        {
            string l_strAlpha = Write(m_strSources, "alpha", Folder("Inbox", 0, Mail("A1"), Mail("A2")) + Folder("Contacts", 2, Contact("Ann"), "<item class='IPM.DistList' Subject='Team' />", Contact("Bob")));
            Ui.Run(l_objForm =>
            {
                Ui.Merge(l_objForm, m_strOutput, l_strAlpha);

                // While the preview is open the main form is disabled, and closing the preview
                // enables it again.
                l_objForm.m_objReciever.previewFolder(node(l_objForm, "Inbox [2]"));
                PreviewForm l_objPreview = Application.OpenForms.OfType<PreviewForm>().Single();
                Assert.False(l_objForm.Enabled);
                // A mail folder gets four columns, with the subject in the second one.
                Assert.Equal(new[] { "From", "Subject", "Recieved", "Size" }, l_objPreview.dgViewItems.Columns.Cast<DataGridViewColumn>().Select(c => c.HeaderText));
                Assert.Equal(new[] { "A1", "A2" }, l_objPreview.dgViewItems.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[1].Value));
                Assert.Equal("2", l_objPreview.lblItemCount.Text);
                l_objPreview.Close();
                Assert.True(l_objForm.Enabled);

                // A distribution list among the contacts is passed over, and the contacts after it are listed.
                l_objForm.m_objReciever.previewFolder(node(l_objForm, "Contacts [3]"));
                l_objPreview = Application.OpenForms.OfType<PreviewForm>().Single();
                Assert.Equal("First Name", l_objPreview.dgViewItems.Columns[0].HeaderText);
                Assert.Equal(new[] { "Ann", "Bob" }, l_objPreview.dgViewItems.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value));
                l_objPreview.Close();
            });
        }

        [Fact]
        public void Compare_AfterClosingTheResults_SetsMergedCountsBesideTheSources()
        {
            // alpha has a root mail R1 beside Inbox, and beta adds an empty Notes folder, which
            // should produce a row of zero counts.
            string l_strAlpha = Write(m_strSources, "alpha", Mail("R1") + Folder("Inbox", 0, Mail("A1"), Mail("A2")));
            string l_strBeta = Write(m_strSources, "beta", Folder("Inbox", 0, Mail("B1")) + Folder("Notes", 5));
            Ui.Run(l_objForm =>
            {
                Ui.Merge(l_objForm, m_strOutput, l_strAlpha, l_strBeta);
                // Right after a merge only Close is offered, and Compare appears once the results
                // are closed.
                Assert.True(l_objForm.btn_closeMerge.Visible);
                Assert.False(l_objForm.btnComparePst.Visible);

                l_objForm.btn_closeMerge.PerformClick();
                Assert.False(l_objForm.btn_closeMerge.Visible);
                Assert.True(l_objForm.btnComparePst.Visible);
                Assert.True(l_objForm.gbxAddPst.Enabled);
                Assert.True(l_objForm.btnMerge.Enabled);
                Assert.Equal(2, l_objForm.lvwSelectPst.Items.Count);

                // The compare table holds name, path and merged count, then one column per source
                // named after its file without the extension.
                DataTable l_objTable = compare(l_objForm);
                Assert.Equal(new[] { "FolderName", "FolderPath", "Merged PST", "alpha", "beta" }, l_objTable.Columns.Cast<DataColumn>().Select(c => c.ColumnName));
                Assert.Equal(new[] { "RootFolder", "Inbox", "Notes" }, l_objTable.Rows.Cast<DataRow>().Select(r => r[0]));
                // Inbox: 3 merged items, made of alpha's 2 and beta's 1.
                Assert.Equal(new object[] { 3, 2, 1 }, l_objTable.Rows[1].ItemArray.Skip(2));
                // Notes: beta has the folder with no items, so its count is 0, while alpha has no
                // such folder, so its cell is DBNull.
                Assert.Equal(new object[] { 0, DBNull.Value, 0 }, l_objTable.Rows[2].ItemArray.Skip(2));

                // After a Join each source's counts stand in the rows of the folder named after it.
                l_objForm.rbtnJoin.Checked = true;
                // Gives the Join run its own save folder.
                Ui.Browse(l_objForm, NewFolder());
                Ui.MergeListed(l_objForm);
                l_objForm.btn_closeMerge.PerformClick();
                l_objTable = compare(l_objForm);
                // Rows.Find needs a primary key and is called with a folder path. After a Join,
                // alpha's root mail R1 counts under the folder named alpha.
                Assert.Equal(new object[] { 1, 1, DBNull.Value }, l_objTable.Rows.Find(@"\\\alpha").ItemArray.Skip(2));
                Assert.Equal(new object[] { 2, 2, DBNull.Value }, l_objTable.Rows.Find(@"\\\alpha\Inbox").ItemArray.Skip(2));
                Assert.Equal(new object[] { 0, DBNull.Value, 0 }, l_objTable.Rows.Find(@"\\\beta").ItemArray.Skip(2));
                Assert.Equal(new object[] { 1, DBNull.Value, 1 }, l_objTable.Rows.Find(@"\\\beta\Inbox").ItemArray.Skip(2));
            });
        }

        private static DataTable compare(PstMergeFrm p_objForm)
        {
            DataTable l_objTable = null;
            // The handler receives the compare form as it opens, takes the grid's DataSource
            // before pressing Close, and keeps the table reference for the caller.
            using (new Dialogs(l_objCompare =>
            {
                l_objTable = (DataTable)((ComparePst)l_objCompare).dgViewForComparePst.DataSource;
                Dialogs.Press(l_objCompare, "btnClose");
            }))
            {
                p_objForm.btnComparePst.PerformClick();
            }
            return l_objTable;
        }

        [Fact]
        public void Options_HandsTheChosenProfileToTheSession()
        {
            Ui.Run(l_objForm =>
            {
                using (new Dialogs(l_objProfile =>
                {
                    // Controls.Find searches child controls by name, so the profile form's fields
                    // are reached without casting to its type.
                    l_objProfile.Controls.Find("txtProfileName", true)[0].Text = "Work";
                    l_objProfile.Controls.Find("txtProfilePwd", true)[0].Text = "pw";
                    Dialogs.Press(l_objProfile, "btnOk");
                }))
                {
                    l_objForm.mnuOptions.PerformClick();
                }

                Assert.Equal("Work", l_objForm.m_objReciever.m_strProfileName);
                Assert.Equal("pw", l_objForm.m_objReciever.m_strProfilePwd);
                // m_objRedemptionLib is non-public, so it is read by reflection to reach the
                // destination session.
                object l_objLibrary = typeof(Reciever).GetField("m_objRedemptionLib", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(l_objForm.m_objReciever);
                Assert.True(((RedemptionLibrary)l_objLibrary).m_objDestRDOSession.LoggedOn);
            });
        }

        [Fact]
        public void LogFile_TurnsLogOutputOffAndOn()
        {
            ILog l_objLog = LogManager.GetLogger("Reciever");
            Ui.Run(l_objForm =>
            {
                // Logging starts on. Unchecking the menu item turns off even error output of the
                // Reciever logger, and a second click brings it back.
                Assert.True(l_objForm.mnuLogFile.Checked);
                l_objForm.mnuLogFile.PerformClick();
                Assert.False(l_objForm.mnuLogFile.Checked);
                Assert.False(l_objLog.IsErrorEnabled);

                l_objForm.mnuLogFile.PerformClick();
                Assert.True(l_objLog.IsErrorEnabled);
            });
        }

        [Fact]
        public void About_ShowsTheProgramAndVersion_AndCancelClosesTheProgram()
        {
            Ui.Run(l_objForm =>
            {
                using (Dialogs l_objDialogs = new Dialogs(Dialogs.Press("OK")))
                {
                    l_objForm.mnuAboutApp.PerformClick();
                    // The about box text names the program and its version.
                    Assert.Contains("PrinoVex PST Merge v3.1", l_objDialogs.Said.Single());
                }

                // Cancel disposes the main form, which closes the program.
                l_objForm.btnCancel.PerformClick();
                Assert.True(l_objForm.IsDisposed);
            });
        }
    }
}
