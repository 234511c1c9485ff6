/*
 * Connects the merge window to the PST library object. It adds PST files to the selection list
 * after a corruption check, merges every listed file into one new destination file, and mirrors
 * the library's progress, counts and folder structure into the form's grid, progress bars and tree
 * view. The library is built in the constructor and receives this instance, and four of its events
 * are wired to handlers here. Much of the UI work is passed through the form's Invoke so it runs
 * on the form's thread, and Application.DoEvents is called throughout to keep the window painting
 * during long synchronous work. Shared fields link the steps: m_rowindex picks the grid row that
 * receives counts and status, m_ipstcount and listOfPstToMerge drive total progress,
 * m_mainRootNode anchors the tree, and m_strDestPstPath is reused by preview and compare after a
 * merge. Nearly every method catches and logs its own exceptions instead of passing them to the
 * caller.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using log4net;
using log4net.Config;
using System.Configuration;
using System.Data.Odbc;
using System.Diagnostics;
using System.IO;
using System.Collections;
using System.DirectoryServices;
using Microsoft.Win32;
using PrinoVex.MergeLib;

namespace PSTMerge
{
    /// <summary>
    /// Each instance is tied to one PstMergeFrm, whose controls it reads and writes by name, and
    /// owns one library object built in its constructor; the same instance is also handed to the
    /// preview form it opens.
    /// </summary>
    public class Reciever
    {
        /// <summary>
        /// These delegate types match the signatures of methods in this class, so those methods can
        /// be passed to the form's Invoke, which runs them on the form's thread, waits for them,
        /// and returns their result as object.
        /// </summary>
        public delegate void AddFileToList(string p_FilePath);
        public delegate void VisibleStatusBar();
        public delegate void ItemCountUpdate(long itemCnt, string folderName);
        public delegate void Reset();
        public delegate void UpdateControlsDelegate(int iDupcnt, int iItemcnt);
        public delegate void UpdateDgvStatus(string status);
        public delegate void updateTreeView();
        public delegate bool IsFileAlreadyAdded(string p_FilePath);
        public delegate void MergePSTTreeView(string p_strNodeText, TreeNode p_objRootNode, ArrayList subFolderList, long p_lngTotalItems);
        public delegate void MergePSTAddRootNode(TreeNode p_objRootNode, string p_folderName, string p_folderPath, int p_folderItemCount);

        public delegate void Mergenode(string p_foldername, int p_foldertype, TreeNode p_TreeNode, string p_parentPath, string p_childPath, int p_itemCount);
        public delegate void AddMainNode(string p_rootname);
        public delegate void UpdateDgv(string p_pstname, int p_pstcount);
        public delegate void UpdateProgressbar(int p_update, int p_index);
        public delegate void UpdateProgressBar(int p_iPercentVal);
        public delegate void UpdateLabels(int p_iPstCnt, string p_strPstName, string p_strFoldName);
        public delegate void UpdateMergedFoldCntLabel(int p_iMergedFoldCnt);
        public delegate void EnableDisableMainForm();
        public delegate void UpdateMergedInfoGrpBx(string p_strPstName, string p_strPstLocation);
        public delegate void EnableDisableGroupBox();
        public delegate void EnableDisableTreeView();
        public delegate void EnableDisableItemCntLabel();
        public delegate void DisplayMessageBox(string MessageType);
        /// <summary>
        /// The two delegates that return values read the list view from the form's thread; callers
        /// cast the returned object back to int or ArrayList.
        /// </summary>
        public delegate int CountListItems();
        public delegate System.Collections.ArrayList GetListOfPstToMerge();
        /// <summary>
        /// Option flags set from the form's check boxes and radio buttons during mergePst; they
        /// start false and this class only ever sets them to true, so once set they stay true for
        /// the rest of the instance's life.
        /// </summary>
        public bool m_chkbxRemDupli = false;
        public bool m_ContactsDuplicates = false; 
        public bool m_Contacts = false; 
        public bool m_blComplete = false;
        /// <summary>
        /// One-based position of the file being merged, advanced per file in mergePst and read by
        /// updateStatusBar to place the current file's progress within the total.
        /// </summary>
        private int m_ipstcount;
        /// <summary>
        /// File name without folder of the file being merged, shown in the name label and the
        /// file's grid row.
        /// </summary>
        private string m_Pstfilename;
        /// <summary>
        /// Reset to zero at the start of each file in mergePst.
        /// </summary>
        public int m_iDup;
        public int m_iItm;
        public static StreamWriter strmwrFile;
        public static bool f_bRemoveDuplicates = false;

        /// <summary>
        /// Set by createNewTree just before it calls addMainRootNode, so that call starts a fresh
        /// top-level node even when the tree already has nodes; addMainRootNode clears it again.
        /// </summary>
        public bool m_bIsNewRootNode = false;
        string strfoldrPath;
        /// <summary>
        /// Folder chosen in savePstToFolder and echoed into the txtSavePst text box.
        /// </summary>
        public string g_strPathToSave = null;
        public bool m_bOutlookInstalled = true;
        /// <summary>
        /// Shared by all instances; the repository threshold set in assignLogFile decides whether
        /// anything logged through it is written.
        /// </summary>
        protected static ILog m_objLog4Net = LogManager.GetLogger("Reciever");
        private bool m_bIsLogFile = false;
        private bool m_bIsDemoVer = false;
        /// <summary>
        /// Full path of the merged file, rebuilt at the start of each mergePst and read later by
        /// previewFolder and comparePstFiles, so preview and compare work on the file from the most
        /// recent merge.
        /// </summary>
        public string m_strDestPstPath = "";
        public string m_strDestPstName = "";
        public PstMergeFrm m_objPstMergeFrm;
        /// <summary>
        /// Does the actual reading and writing of PST files; built once in the constructor, with
        /// its folder-name, count, status and progress events wired to handlers in this class.
        /// </summary>
        private RedemptionLibrary m_objRedemptionLib;
        /// <summary>
        /// Set while a preview is open; the add*Columns and display* methods write into its grid
        /// and need it non-null, and setNullReference drops it.
        /// </summary>
        private PreviewForm m_objPreviewForm = null;
        /// <summary>
        /// Holds the last node made by addRootNodeToTreeView, or the root made by
        /// createSplitPSTView.
        /// </summary>
        public TreeNode m_objMergePSTRootNode;
        /// <summary>
        /// Node most recently added by addNodes; its icon is set after its subfolder children are
        /// attached.
        /// </summary>
        public TreeNode m_objChildNode;
        /// <summary>
        /// Top node of the merged-file tree; addRootNode and addNodesToTreeView attach nodes under
        /// it, so addMainRootNode or createSplitPSTView has to set it first.
        /// </summary>
        public TreeNode m_mainRootNode;
        /// <summary>
        /// Paths of the files to merge, replaced by a snapshot of the list view at each mergePst;
        /// its Count is the divisor for total progress, and comparePstFiles reuses it.
        /// </summary>
        public ArrayList listOfPstToMerge = new ArrayList();
        public ArrayList listOfPstFolderPath = new ArrayList();
        /// <summary>
        /// Scratch result written by searchNode and read by createSplitPSTView as the parent for
        /// the next node.
        /// </summary>
        public TreeNode subfolder;
        /// <summary>
        /// Profile name and password filled in by selectProfile; both are still null when the
        /// constructor hands them to the library.
        /// </summary>
        public string m_strProfileName = null;
        public string m_strProfilePwd = null;
        /// <summary>
        /// Grid row that receives status text and counts from the library's events; updateDGV
        /// points it at the row it just added, so later updates land on the file currently being
        /// merged.
        /// </summary>
        private int m_rowindex;

        /// <summary>
        /// Update name of the folder progress label
        /// </summary>
        /// <param name="PFname"></param>
        private void UpdateNameFldr(string PFname)
        {
            // Handler for the library's PFldrname event: shows the folder being processed, writing
            // the label directly rather than through Invoke.
            Application.DoEvents();
            m_objPstMergeFrm.lblNameOfFolder.Text = PFname.ToString();
        }
        /// <summary>
        /// Constructor for Reciever class
        /// </summary>
        /// <param name="p_objPstMergeFrm"></param>
        /// <param name="p_bIsDemoVer"></param>
        public Reciever(PstMergeFrm p_objPstMergeFrm, bool p_bIsDemoVer)
        {
            try
            {
                // Logging is set up first so the constructor's own debug lines, and any error it
                // catches, are written.
                assignLogFile(true);       

                m_objPstMergeFrm = p_objPstMergeFrm;
                m_bIsDemoVer = p_bIsDemoVer;     
                // Folder name passed on to the library, read from the ExcludeDeletedItems app
                // setting; an empty value falls back to Deleted Items.
                string l_strDeletedItem = ConfigurationManager.AppSettings["ExcludeDeletedItems"].ToString();
                if (l_strDeletedItem == "" || l_strDeletedItem == null)
                {
                    l_strDeletedItem = "Deleted Items";
                }

                // Pumps pending window messages so the form can repaint while the library is being
                // built on this thread.
                Application.DoEvents();
           
                m_objLog4Net.Debug("RecieverClass -> Constructor()[Call Redemption Lib Constructor]");
                // The library receives this instance, the demo flag and the profile fields, which
                // are null at this point; selectProfile later sends real values.
                m_objRedemptionLib = new RedemptionLibrary(this, m_bIsDemoVer,m_strProfileName,m_strProfilePwd,l_strDeletedItem);
                // Routes the library's events: folder name to the folder label, duplicate and item
                // counts to the grid, status text to the grid, and progress to both bars.
                m_objRedemptionLib.PFldrname += new RedemptionLibrary.UpdatePstFldr(UpdateNameFldr);
                m_objRedemptionLib.RedLib_dgvCnt += new RedemptionLibrary.UpdateDGVCount(m_objRedemptionLib_RedLib_dgvCnt);
                m_objRedemptionLib.UpdtPstStts += new RedemptionLibrary.UpdateDGVStatus(m_objRedemptionLib_UpdtPstStts);
	            m_objRedemptionLib.UpdateProgressEvntRL += new RedemptionLibrary.UpdatRLProgress(m_objRedemptionLib_UpdateProgressEvntRL);
                Application.DoEvents();

                // Copies a false m_bOutlookInstalled from the library so the form can read it from
                // this object; this class only lowers the flag.
                if (!m_objRedemptionLib.m_bOutlookInstalled)
                {
                    m_bOutlookInstalled = false;
                }
                m_objLog4Net.Debug("RecieverClass -> Constructor()[Finish Calling Redemption Lib Constructor]");
            }
            catch (Exception ex)
            {
                // Any failure is logged and swallowed, so construction still completes and the
                // caller sees no error.
                m_objLog4Net.Debug(" RecieverClass -> Constructor() : " + ex.Message);
                m_objLog4Net.Debug(" Stack Strace :: " + ex.StackTrace);
            }
        }

        /// <summary>
        /// Calls addMainRootNode to add main node of the PST Merge tree view
        /// </summary>
        /// <param name="p_mainNode">
        /// Name of the main node
        /// </param>
        public void addMainNode(string p_mainNode)
        {
            try
            {
                // Invoke blocks until addMainRootNode has run on the form's thread, so any root
                // node it creates exists when this returns.
                m_objPstMergeFrm.Invoke(new AddMainNode(addMainRootNode),p_mainNode);
            }
            catch (Exception e)
            {
                m_objLog4Net.Debug(" RecieverClass -> addMainNode() : " + e.Message);
                m_objLog4Net.Debug(" Stack Strace :: " + e.StackTrace);
            }
        }

        /// <summary>
        /// main node to be added in the tree view
        /// </summary>
        /// <param name="p_rootName">
        /// Name of the main node
        /// </param>
        public void addMainRootNode(string p_rootName)
        {
            try
            {
                // With an empty tree a new main root is always made. Otherwise one is made only
                // when m_bIsNewRootNode asks for it, and the flag is cleared so each request is
                // used once. In any other case m_mainRootNode keeps pointing at the earlier root.
                if (m_objPstMergeFrm.tvwMergePst.Nodes.Count == 0)
                {
                    m_mainRootNode = new TreeNode(p_rootName);
                    // The Tag holds the plain name; child lookups in addNodesToTreeView compare
                    // the Tags of its children, not this one.
                    m_mainRootNode.Tag = p_rootName;
                    // Attaching the node and expanding the tree is done in treeViewUpdate.
                    m_objPstMergeFrm.Invoke(new updateTreeView(treeViewUpdate));
                }
                else
                {
                    if (m_bIsNewRootNode)
                    {
                        m_bIsNewRootNode = false;
                        m_mainRootNode = new TreeNode(p_rootName);
                        m_mainRootNode.Tag = p_rootName;
                        m_objPstMergeFrm.Invoke(new updateTreeView(treeViewUpdate));
                    }
                }
            }
            catch (Exception ex)
            {
                m_objLog4Net.Error("Reciever class addMainRootNode()" + ex.Message);
                m_objLog4Net.Error("Stacktrace" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Appends m_mainRootNode as another top-level node, so earlier top-level nodes stay, then
        /// expands the whole tree; m_mainRootNode has to be set before this runs.
        /// </summary>
        public void treeViewUpdate()
        {
            m_objPstMergeFrm.tvwMergePst.Nodes.Add(m_mainRootNode);
            m_objPstMergeFrm.tvwMergePst.ExpandAll();
        }

        /// <summary>
        /// Event handler to update the processes status in status bar
        /// </summary>
        /// <param name="imxlmt">Maximum progress value</param>
        /// <param name="iUpdate">Current progress value</param>
        private void m_objRedemptionLib_UpdateProgressEvntRL(int imxlmt, int iUpdate)
        {
            try
            {
                Application.DoEvents();
                // Integer percent of the current file: a maximum of 200 and an update of 50 give
                // 50*100/200 = 25. A maximum of 0 throws, the catch only logs it, and both bars
                // keep their values.
                int l_iPercent = iUpdate * 100 / imxlmt;

                // Forwarding the percent moves both the current-file bar and the total bar.
                updateStatusBar(l_iPercent);
                Application.DoEvents();
            }
            catch (Exception ex)
            {
                m_objLog4Net.Error("Reciever class m_objRedemptionLib_UpdateProgressEvntRL()" + ex.Message);
                m_objLog4Net.Error("Stacktrace" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Sets the current-file bar's range and value directly, without Invoke.
        /// </summary>
        public void updateprogressbar(int p_maxlimit, int p_update)
        {
            try
            {
                // Maximum is set before Value because a ProgressBar rejects a Value outside
                // Minimum to Maximum; in the other order a value above the old maximum would
                // throw.
                m_objPstMergeFrm.pbrCurrPstStatus.Maximum = p_maxlimit;
                m_objPstMergeFrm.pbrCurrPstStatus.Value = p_update;
            }
            catch (Exception ex)
            {
                m_objLog4Net.Error("Reciever class  updateprogressbar function()" + ex.Message);
                m_objLog4Net.Error("Stacktrace" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Event handler to update the DGV
        /// </summary>
        /// <param name="Ststus">Message to be updated in the DGV</param>
        private void m_objRedemptionLib_UpdtPstStts(string Ststus)
        {
            // Handler for the library's UpdtPstStts event; the text ends up in the status column
            // of the current grid row.
            Application.DoEvents();
            updateStatus(Ststus);
            Application.DoEvents();
        }

        /// <summary>
        /// Writes a status text into the current grid row from any thread.
        /// </summary>
        public void updateStatus(string p_status)
        {
            try
            {
                // Called from a thread other than the grid's, the write is marshalled through
                // Invoke; on the form's thread it runs directly.
                if (this.m_objPstMergeFrm.dgv_PstMerge.InvokeRequired)
                {
                    this.m_objPstMergeFrm.dgv_PstMerge.Invoke(new UpdateDgvStatus(updateDgvStatus), p_status);
                }
                else
                {
                    updateDgvStatus(p_status);
                }
            }
            catch (Exception ex)
            {
                m_objLog4Net.Error("MainForm Class -> Updatestatus() :: " + ex.Message);
                m_objLog4Net.Error("Stack Strace :: " + ex.StackTrace);
            }

        }

        public void updateDgvStatus(string p_status)
        {
            try
            {
                Application.DoEvents();
                // Column 4 is the status column filled with Processing by updateDGV; the row is
                // the shared m_rowindex, so a row for the current file has to exist before this
                // runs.
                m_objPstMergeFrm.dgv_PstMerge.Rows[m_rowindex].Cells[4].Value = p_status;
                m_objPstMergeFrm.dgv_PstMerge.RefreshEdit();
                Application.DoEvents();
            }
            catch (Exception ex)
            {
                m_objLog4Net.Error("MainForm Class -> UpdateDgvstatus() :: " + ex.Message);
                m_objLog4Net.Error("Stack Strace :: " + ex.StackTrace);
            }
        }
        private void m_objRedemptionLib_RedLib_dgvCnt(int iDupcnt, int iItemcnt)
        {
            try
            {
                // Handler for the library's RedLib_dgvCnt event: forwards the duplicate and item
                // counts to the current grid row.
                Application.DoEvents();
                InvokeUpdateControls(iDupcnt, iItemcnt);
            }
            catch (Exception ex)
            {
                m_objLog4Net.Error("Receiver class ->m_objRedemptionLib_RedLib_dgvCnt ()" + ex.Message);
                m_objLog4Net.Error("Stacktrace->" + ex.StackTrace);

            }
        }

        public void InvokeUpdateControls(int p_Dupcnt,int p_Itemcnt)
        {
            try
            {
                // Same thread check as updateStatus, so counts may arrive from either thread.
                if (this.m_objPstMergeFrm.dgv_PstMerge.InvokeRequired)
                {
                    this.m_objPstMergeFrm.dgv_PstMerge.Invoke(new UpdateControlsDelegate(UpdateControls),p_Dupcnt,p_Itemcnt);
                }
                else
                {
                    UpdateControls(p_Dupcnt, p_Itemcnt);
                }
            }
            catch (Exception ex)
            {
                m_objLog4Net.Error("MainForm Class -> InvokeUpdateControls() :: " + ex.Message);
                m_objLog4Net.Error("Stack Strace :: " + ex.StackTrace);
            }

        }

        private void UpdateControls(int p_Dupcnt, int p_Itemcnt)
        {
            try
            {
                Application.DoEvents();
                // Columns 2 and 3 hold the duplicate and item counts, both zeroed by updateDGV
                // when the row was made; here they are written as strings.
                m_objPstMergeFrm.dgv_PstMerge.Rows[m_rowindex].Cells[2].Value = p_Dupcnt.ToString();
                m_objPstMergeFrm.dgv_PstMerge.Rows[m_rowindex].Cells[3].Value = p_Itemcnt.ToString();
                m_objPstMergeFrm.dgv_PstMerge.RefreshEdit();
                Application.DoEvents();
            }
            catch (Exception ex)
            {
                m_objLog4Net.Error("MainForm Class -> UpdateControls() :: " + ex.Message);
                m_objLog4Net.Error("Stack Strace :: " + ex.StackTrace);
            }

        }

        /// <summary>
        /// Global function to set log4net logging option
        /// </summary>
        /// <param name="p_isLogFlag"></param>
        public void assignLogFile(bool p_isLogFlag)
        {
            // The flag sets the log4net threshold below: true lets every level through, false
            // turns all output off.
            m_bIsLogFile = p_isLogFlag;
            // Off stops every log output until logging is turned on again.
            LogManager.GetRepository().Threshold = m_bIsLogFile ? log4net.Core.Level.All : log4net.Core.Level.Off;
            if (m_bIsLogFile == true)
            {
                Application.DoEvents();
                // Loads the log4net settings from the application's configuration file, but only
                // when logging is being turned on.
                log4net.Config.XmlConfigurator.Configure();
                m_objLog4Net.Debug("Reciever Class");
            }
        }

        /// <summary>
        /// Checks if the new file added in the list already exists or not
        /// </summary>
        /// <param name="p_FilePath"></param>
        public bool checkFileAlreadyAdded(string p_FilePath)
        {
            // Compares the path exactly and case-sensitively with each list view item's text, so
            // two spellings of one path that differ only in letter case are both accepted; on an
            // error the loop stops and false is returned.
            bool l_bIsFileAlreadyAdded = false;
            try
            {                
                foreach (ListViewItem l_objITm in m_objPstMergeFrm.lvwSelectPst.Items)
                {
                    if (l_objITm.Text == p_FilePath)
                    {
                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                m_objLog4Net.Error(" RecieverClass - checkFileAlreadyAdded() : " + ex.Message);
                m_objLog4Net.Error(" StackTrace : " + ex.StackTrace);
            }
            return l_bIsFileAlreadyAdded;
        }

        /// <summary>
        /// Adds the PST file to the list view
        /// <param name="p_FilePath">Path of the PST file</param>
        /// </summary>
        public void AddFileToListView(string p_FilePath)
        {
            try
            {
                // Appended at the end of the list view with the path as item text, which is what
                // checkFileAlreadyAdded and GetPstListView read back.
                ListViewItem lvItem = new ListViewItem(p_FilePath);
                m_objPstMergeFrm.lvwSelectPst.Items.Add(lvItem);
                // Once the list holds a file, btnBrowse is enabled; removePstFromList disables it
                // again when the list empties.
                if (m_objPstMergeFrm.lvwSelectPst.Items.Count >0)
                {
                    m_objPstMergeFrm.btnBrowse.Enabled = true;
                 }
            }
            catch (Exception ex)
            {
                m_objLog4Net.Error(" RecieverClass - AddFileToListView() : " + ex.Message);
                m_objLog4Net.Error(" StackTrace : " + ex.StackTrace);
            }
        }


        /// <summary>
        /// Adds PST file to list view
        /// <param name="p_strPstPath">Path of the PST file along with its name</param>
        /// </summary>
        public void addPstToListView(string p_strPstPath)
        {
            try
            {
                bool l_bIsFileAlreadyAdded = false;
                bool l_bIsCorruptPst = false;
                // The duplicate check runs on the form's thread via Invoke, and the returned
                // object is unboxed to bool.
                bool l_bIsFileAdded = (bool)m_objPstMergeFrm.Invoke(new IsFileAlreadyAdded(checkFileAlreadyAdded), p_strPstPath);

                if (!l_bIsFileAdded)
                {
                    Application.DoEvents();
                    // Only files not already listed are opened for the corruption check; the ref
                    // argument comes back set by the library and decides below whether a rejected
                    // file raises an alert.
                    l_bIsCorruptPst = m_objRedemptionLib.verifyCurruptPst(p_strPstPath, ref l_bIsFileAlreadyAdded);

                    if (!l_bIsCorruptPst)
                    {
                        Application.DoEvents();
                        // Accepted files are appended through Invoke, so the list view is changed
                        // on its own thread.
                        m_objPstMergeFrm.Invoke(new AddFileToList(AddFileToListView), p_strPstPath);
                        Application.DoEvents();
                    }
                    else
                    {
                        // A rejected file raises an alert only when the library set the ref flag;
                        // otherwise it is dropped without a message.
                        if (l_bIsFileAlreadyAdded)
                        {
							SysFramework.Tools.SysUtil.ShowAlert("PrinoVex PST Merge", "The file : \"" + p_strPstPath + "\" is not proper or the MS Outlook is not configured properly, hence cannot be added in the list.", SysFramework.Tools.Choice.OK, SysFramework.Tools.IconType.Information); 
                        }
                        Application.DoEvents();
                    }
                }
                else
                {
					// A path already in the list is refused with an alert and is not opened.
					SysFramework.Tools.SysUtil.ShowAlert("PrinoVex PST Merge", "This PST file is already added in the list.", SysFramework.Tools.Choice.OK, SysFramework.Tools.IconType.Information);
                }

            }
            catch (Exception ex)
            {
                // The error is logged without its stack trace and the file is not added.
                m_objLog4Net.Error(" RecieverClass - addPstToListView() : " + ex.Message);
            }
        }

        /// <summary>
        /// Adds PST Folder to list view
        /// <param name="p_strFolderPath">Path of the PST folder along with its name</param>
        /// </summary>
        public void addPstFolder(string p_strFolderPath)
        {
            // Locals reused across the loop; the two corruption flags are reset at the top of each
            // pass so one file's result does not carry into the next.
            bool l_bIsFiledAlreadExists = false;
            bool l_bIsCorruptPst = false;
            string l_strFileName = "";
            bool l_bIsFileAlreadyAdded = false;
            try
            {
                // Collects the .pst files of the chosen folder and, recursively, of its
                // subfolders, this folder's files first.
                List<FileInfo> l_lstPst = IterateFolder(p_strFolderPath);
                // A folder tree without any PST file gets an alert and nothing else happens.
                if (l_lstPst.Count == 0)
                {
					SysFramework.Tools.SysUtil.ShowAlert("PrinoVex PST Merge", "The current folder does not contain a PST file.", SysFramework.Tools.Choice.OK, SysFramework.Tools.IconType.Information);
                    return;
                }
                foreach (FileInfo l_objPst in l_lstPst)
                {
                    Application.DoEvents();
                    l_bIsFiledAlreadExists = false;
                    l_bIsCorruptPst = false;
                    // Each file goes through the same steps as addPstToListView: duplicate check
                    // on the form's thread, then the corruption check, then add or alert.
                    l_bIsFileAlreadyAdded = (bool)m_objPstMergeFrm.Invoke(new IsFileAlreadyAdded(checkFileAlreadyAdded), l_objPst.FullName);
                    if (!l_bIsFileAlreadyAdded)
                    {
                        l_bIsCorruptPst = m_objRedemptionLib.verifyCurruptPst(l_objPst.FullName, ref l_bIsFiledAlreadExists);
                        if (!l_bIsCorruptPst)
                        {
                            Application.DoEvents();
                            m_objPstMergeFrm.Invoke(new AddFileToList(AddFileToListView), l_objPst.FullName);
                        }
                        else
                        {
                            if (l_bIsFiledAlreadExists)
                            {
								SysFramework.Tools.SysUtil.ShowAlert("PrinoVex PST Merge", "The file : \"" + l_objPst.FullName + "\" is not proper, hence cannot be added in the list.", SysFramework.Tools.Choice.OK, SysFramework.Tools.IconType.Error);
                            }
                        }
                    }
                    else
                    {
                        if (l_bIsFileAlreadyAdded)
                            l_bIsFiledAlreadExists = true;
                        // Files already in the list are gathered into one newline-separated string
                        // instead of raising an alert per file.
                        l_strFileName = l_strFileName + "\n" + l_objPst.FullName;
                        if (!l_bIsFiledAlreadExists)
                        {
                            Application.DoEvents();
                            l_bIsCorruptPst = m_objRedemptionLib.verifyCurruptPst(l_objPst.FullName, ref l_bIsFiledAlreadExists);

                            if (!l_bIsCorruptPst)
                            {
                                Application.DoEvents();
                                m_objPstMergeFrm.Invoke(new AddFileToList(AddFileToListView), l_objPst.FullName);
                            }
                            else
                            {
                                if (l_bIsFiledAlreadExists)
                                {
									SysFramework.Tools.SysUtil.ShowAlert("PrinoVex PST Merge", "The file : \"" + l_objPst.FullName + "\" is not proper, hence cannot be added in the list.", SysFramework.Tools.Choice.OK, SysFramework.Tools.IconType.Error);
                                }
                            }
                        }

                    }
                }
                // A single summary alert lists every skipped duplicate: two duplicates give the
                // heading followed by two lines, one full path each.
                if (l_strFileName != "")
                {
					SysFramework.Tools.SysUtil.ShowAlert("PrinoVex PST Merge", "The following list of files are already added in the list." + l_strFileName, SysFramework.Tools.Choice.OK, SysFramework.Tools.IconType.Information);
                }
            }
            catch (Exception ex)
            {
                m_objLog4Net.Error(" RecieverClass - addPstFolder() : " + ex.Message);
            }
        }

        /// <summary>
        /// Iterates the folder path to verify the curropt pst file
        /// <param name="p_FolderPath">Selected Folder Path from the Browse Button</param>
        /// </summary>
        private List<FileInfo> IterateFolder(string p_FolderPath)
        {
            // Result list built up by this call and by the recursive calls for each subfolder.
            List<FileInfo> l_lstPst = new List<FileInfo>(); 
            
           
            DirectoryInfo l_objFolder = null;
            try
            {
                FileInfo[] l_objFileInfo = null;
                // Errors while reading this folder's own files are swallowed so the walk can still
                // go on to its subfolders.
                try
                {
                    l_objFolder = new DirectoryInfo(p_FolderPath);
                    l_objFileInfo = l_objFolder.GetFiles("*.pst");

                    l_lstPst.AddRange(l_objFileInfo);

                }
                catch (Exception ex)
                {

                }
                // Recursion depth follows the folder nesting; each subfolder's results are
                // appended after this folder's own files, depth-first.
                foreach (DirectoryInfo l_objDirectory in l_objFolder.GetDirectories())
                {
                    l_lstPst.AddRange(IterateFolder(l_objDirectory.FullName));
                }
            }
            catch (Exception ex)
            {
                // A failure here, such as a subfolder list that cannot be read, is logged and the
                // files found so far are still returned.
                m_objLog4Net.Error(" RecieverClass - IterateFolder() : " + ex.Message);
            }
            finally
            {
                if (l_objFolder != null) l_objFolder = null;
            }
                return l_lstPst;        
        }

        /// <summary>
        /// Removes selected items from the list view
        /// </summary>
        public void removePstFromList()
        {
            try
            {                
                Application.DoEvents();
                // With nothing selected the user is told, and the loop below has nothing to
                // remove.
                if (m_objPstMergeFrm.lvwSelectPst.SelectedItems.Count == 0)
                {
					SysFramework.Tools.SysUtil.ShowAlert("PrinoVex PST Merge", "Please select the files from the list to remove.", SysFramework.Tools.Choice.OK, SysFramework.Tools.IconType.Information);
                }
                foreach (ListViewItem itemToRemove in m_objPstMergeFrm.lvwSelectPst.SelectedItems)
                {
                    itemToRemove.Remove();
                }
                // When the list becomes empty the Remove button and btnBrowse are disabled until
                // AddFileToListView enables btnBrowse again.
                if (m_objPstMergeFrm.lvwSelectPst.Items.Count == 0)
                {
                    m_objPstMergeFrm.btnRemove.Enabled = false;
                    m_objPstMergeFrm.btnBrowse.Enabled = false;
                }
                Application.DoEvents();
            }
            catch (Exception ex)
            {
                m_objLog4Net.Error(" RecieverClass - removePstFromList() : " + ex.Message);
            }
        }

        /// <summary>
        /// Sets the location where merged PST will be saved
        /// </summary>
        public void savePstToFolder()
        {
            try
            {
                // Shows the folder dialog modally; the chosen path is read after it closes and
                // stored both in g_strPathToSave and in the text box.
                m_objPstMergeFrm.openFolderBrowser.ShowDialog();
                Application.DoEvents();

                g_strPathToSave = m_objPstMergeFrm.openFolderBrowser.SelectedPath;
                m_objPstMergeFrm.txtSavePst.Text = g_strPathToSave;
                // The Merge button is enabled only when a non-empty path came back; an empty path
                // leaves the button as it was.
                if (m_objPstMergeFrm.txtSavePst.Text != "")
                {
                    Application.DoEvents();
                    m_objPstMergeFrm.btnMerge.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                m_objLog4Net.Error(" RecieverClass - savePstToFolder() : " + ex.Message);
            }
        }

        /// <summary>
        /// Merges the PST files
        /// </summary>
        public void mergePst()
        {
            // Counters for the run: l_iPstCount, l_count and m_ipstcount all step up by one per
            // file, while l_iCountAllPst is the list size taken at the start.
            int l_iPstCount = 0;
            int l_iPercent = 0;
            int l_iCountAllPst = 0;
            float l_fCalcPercent = 0;
            m_strDestPstPath = "";
            string l_strDispnm = "";
            bool l_bMergeStatus = false;
            bool l_bIsContactEmail = false;
            bool l_bDelFlag = false;
            bool l_bRemDupli = false;
            char[] l_objInvalidchr = null;  
            string l_strinvalidstr = null;
            
		
            try
            {
                Application.DoEvents();
                // The merged-file tree is cleared before the run so only this merge's folders
                // appear in it.
                m_objPstMergeFrm.Invoke(new Reset(clearNodes));
                // Number of listed files, read on the form's thread; it is one of the divisors for
                // the total percent below.
                l_iCountAllPst = (int)m_objPstMergeFrm.Invoke(new CountListItems(countNumPstFiles));
                // Options are read once: Join sets m_blComplete and leaves the merge flag false,
                // Merge sets it true, MergeContacts marks a contact run, and the two check boxes
                // turn on duplicate removal and deleted-item exclusion.
                if (m_objPstMergeFrm.rbtnJoin.Checked)
                {
                    l_bMergeStatus = false;
                    m_blComplete = true;
                }
                if (m_objPstMergeFrm.rbtnMerge.Checked)
                {
                    l_bMergeStatus = true;
                }
                if (m_objPstMergeFrm.rbtnMergeContacts.Checked)
                {
                    l_bIsContactEmail = true;
                }
                Application.DoEvents();
                if (m_objPstMergeFrm.chkBoxRemoveDuplicates.Checked)
                {
                    l_bRemDupli = true;
                }
                if (m_objPstMergeFrm.chkBoxExcludeDeleted.Checked)
                {
                    l_bDelFlag = true;
                }

                try
                {
                    Application.DoEvents();

					// Destination name: a name set on the form wins when not null; otherwise the
					// OutputFileName app setting is used when not empty, and if it is empty the
					// name keeps its current value.
					if (m_objPstMergeFrm.m_strnwPSTUsername != null)
						m_strDestPstName = m_objPstMergeFrm.m_strnwPSTUsername;
					else
					{
						if (!ConfigurationManager.AppSettings["OutputFileName"].Equals(""))
							m_strDestPstName = ConfigurationManager.AppSettings["OutputFileName"];
					}

                    // Characters the file system forbids in file names are escaped into a regex
                    // character class, and each one found in the name becomes an underscore, so
                    // a:b turns into a_b.
                    l_objInvalidchr = Path.GetInvalidFileNameChars();

                    //  Create a string that we can use for validation
                    l_strinvalidstr = System.Text.RegularExpressions.Regex.Escape(new string(l_objInvalidchr));

                    m_strDestPstName = System.Text.RegularExpressions.Regex.Replace(m_strDestPstName, "[" + l_strinvalidstr + "]", "_");
                }
                catch (Exception ex)
                {
                    // A failure while building the name is logged and the run goes on with
                    // whatever name is set.
                    m_objLog4Net.Error("Receiver class -> mergepst()" + ex.Message);
                    m_objLog4Net.Error("Stacktrace" + ex.StackTrace);

                }
                Application.DoEvents();
                // The destination path is the form's static strfoldrPath, a backslash, the cleaned
                // name and .pst, so folder X and name Out give X\Out.pst; Trim then removes
                // surrounding whitespace.
                m_strDestPstPath = PstMergeFrm.strfoldrPath + @"\" + m_strDestPstName + ".pst";
                m_strDestPstPath = m_strDestPstPath.Trim();
                Application.DoEvents();

                // If the library cannot create the destination file the run ends here, before any
                // control is disabled or the grid is cleared.
                if (!m_objRedemptionLib.createNewMergePst(m_strDestPstPath,m_objPstMergeFrm.m_strnwPSTUsername))
                {
                    return;
                }

                Application.DoEvents();
                
                // Snapshot of the list view taken on the form's thread; the loop walks this copy,
                // so later list changes do not alter the run.
                listOfPstToMerge = (ArrayList)m_objPstMergeFrm.Invoke(new GetListOfPstToMerge(GetPstListView));
                // Switches the form into its running state: merged-file info hidden, tree and log
                // menu disabled, item counter hidden, progress bars shown.
                m_objPstMergeFrm.Invoke(new EnableDisableGroupBox(disableMergedPstInfo));
                m_objPstMergeFrm.Invoke(new EnableDisableTreeView(disableMergeTreeView));
                m_objPstMergeFrm.Invoke(new EnableDisableItemCntLabel(disableItemLabel));
                m_objPstMergeFrm.Invoke(new VisibleStatusBar(visibleStatusBar));

                // One grid row is added per file in the loop, so old rows are cleared first.
                m_objPstMergeFrm.dgv_PstMerge.Rows.Clear();
                // Reset so the first file is numbered 1 and updateStatusBar starts from zero
                // finished files.
                m_ipstcount = 0;
                // The library's m_DupItems is set to null before the first file of the run.
                m_objRedemptionLib.m_DupItems = null;
                Application.DoEvents();

                int l_count = 0;
                bool l_bIsFailed = false;
                // Files are merged in list view order into the single destination created above.
                // Each file has its own try, so a failure is logged, the file's row is marked
                // Failed and the loop goes on with the next file.
                foreach (object l_objFistPst in listOfPstToMerge)
                {
                    try
                    {
                        Application.DoEvents();
                        // The library's item counter restarts at zero for each file.
                        m_objRedemptionLib.m_iItm = 0;

                        if (m_objPstMergeFrm.chkBoxRemoveDuplicates.Checked)
                        {
                            m_chkbxRemDupli = true;
                        }
                        Application.DoEvents();
                        m_iDup = 0;
                        m_iItm = 0;                        
                        // The three counters advance together, so for the third file each of them
                        // is 3.
                        l_iPstCount = l_iPstCount + 1;
                        l_strDispnm = l_objFistPst.ToString();
                        l_count++;
                        m_ipstcount = m_ipstcount + 1;
                        m_Pstfilename = System.IO.Path.GetFileName(l_strDispnm);
                        // These labels are written directly, without Invoke.
                        m_objPstMergeFrm.lblNumOfPst.Text = l_count.ToString();
                        m_objPstMergeFrm.lblNameOfPst.Text = m_Pstfilename;
                       
                        #region <..Disable Main Form Controls..>
                        // The input controls are disabled at each file; disableMainFrm also hides
                        // the close button.
                        m_objPstMergeFrm.Invoke(new EnableDisableMainForm(disableMainFrm));
                        #endregion

                        Application.DoEvents();
                        m_objPstMergeFrm.rchtxtbxLocDupliPST.Text = m_objPstMergeFrm.m_filepath;
                        // Adds this file's grid row and moves m_rowindex to it; this must come
                        // before the library runs so its count and status events update the right
                        // row.
                        m_objPstMergeFrm.Invoke(new UpdateDgv(updateDGV), m_Pstfilename, m_ipstcount);
                        Application.DoEvents();

                        // For a Merge run with duplicate removal the folder label is reused to
                        // show where duplicate.csv is written.
                        if (m_objPstMergeFrm.rbtnMerge.Checked == true)
                        {
                            Application.DoEvents();

                            if (m_objPstMergeFrm.chkBoxRemoveDuplicates.Checked)
                            {
                                Application.DoEvents();
                                m_objPstMergeFrm.lblNumOfFolder.Text = " Location of duplicate.csv :";
                            }

                            m_blComplete = true;
                        }


                        // A contact run sets m_Contacts and, when duplicate removal is on,
                        // m_ContactsDuplicates as well.
                        if (l_bIsContactEmail)
                        {
                            if (m_objPstMergeFrm.chkBoxRemoveDuplicates.Checked)
                            {
                                Application.DoEvents(); 
                                m_ContactsDuplicates = true;
                                m_objPstMergeFrm.lblNumOfFolder.Text = " Location of duplicate.csv :";
                            }
                            m_Contacts = true;
                            m_blComplete = true;
                            Application.DoEvents();
                        }
                        Application.DoEvents();
                        // The current-file bar goes back to zero before the library starts on this
                        // file.
                        m_objPstMergeFrm.Invoke(new Reset(resetCurrentStatusBar));
                        Application.DoEvents();

                        // Merges this one file into the destination with its index, merge mode,
                        // contact flag, duplicate flag and deleted-items flag; while it runs, the
                        // library's events reach the handlers above.
                        m_objRedemptionLib.mergePst(l_strDispnm, l_iPstCount, l_bMergeStatus, l_bIsContactEmail, l_bRemDupli, l_bDelFlag);
                        // Total percent after this file: with 4 files, finishing the third gives
                        // 3/4*100 = 75.
                        l_fCalcPercent = ((float)l_iPstCount / (float)l_iCountAllPst) * 100;
                        l_iPercent = (int)l_fCalcPercent;
                        Application.DoEvents();
                        // For Merge and MergeContacts runs the percent is recomputed from the
                        // snapshot's Count; for other runs the value figured from l_iCountAllPst
                        // above is sent. Either way it goes to the total bar on the form's thread.
                        if ((m_objPstMergeFrm.rbtnMerge.Checked) || (m_objPstMergeFrm.rbtnMergeContacts.Checked))
                        {
                            if ((m_objPstMergeFrm.chkBoxRemoveDuplicates.Checked) || (m_objPstMergeFrm.rbtnMerge.Checked))
                            {
                                Application.DoEvents();
                                l_fCalcPercent = ((float)l_iPstCount / (float)listOfPstToMerge.Count) * 100;
                                l_iPercent = (int)l_fCalcPercent;
                                m_objPstMergeFrm.Invoke(new UpdateProgressBar(updateTotalStatus), l_iPercent);
                            }
                            else
                            {
                                Application.DoEvents();
                                l_fCalcPercent = ((float)l_iPstCount / (float)listOfPstToMerge.Count) * 100;
                                l_iPercent = (int)l_fCalcPercent;
                                m_objPstMergeFrm.Invoke(new UpdateProgressBar(updateTotalStatus), l_iPercent);
                            }
                        }
                        else
                        {
                            Application.DoEvents();
                            m_objPstMergeFrm.Invoke(new UpdateProgressBar(updateTotalStatus), l_iPercent);
                        }

                        Application.DoEvents();
                         
                    }
                    catch (Exception ex)
                    {
                        m_objLog4Net.Info("ERROR IN PST " + l_objFistPst.ToString());
                        m_objLog4Net.Error("Receiver class -> mergepst()" + ex.Message);
                        m_objLog4Net.Error("Stacktrace" + ex.StackTrace);
                        l_bIsFailed = true;
                        updateStatus("Failed");

                    }
                }
                // After the last file the library's DestinationLogOff is called once for the
                // destination.
                m_objRedemptionLib.DestinationLogOff();
                // The form's static duplicate writer is closed only if duplicate removal was on
                // during any run of this instance, since m_chkbxRemDupli stays true.
                if (m_chkbxRemDupli)
                {
                    if (PstMergeFrm.strmwrFile != null) PstMergeFrm.strmwrFile.Close();
                }
                Application.DoEvents();
                // Success is told only when no file failed in the per-file catch.
                m_objPstMergeFrm.Invoke(new DisplayMessageBox(displayMessage), l_bIsFailed ? "Failed" : "Successfull");
                // Final reset: bars cleared and hidden, progress labels emptied, tree and log menu
                // enabled, and the merged file's name and path shown.
                m_objPstMergeFrm.Invoke(new Reset(resetStatusBar));
                m_objPstMergeFrm.Invoke(new Reset(resetProgressLabels));
                m_objPstMergeFrm.Invoke(new EnableDisableTreeView(enableMergeTreeView));
                m_objPstMergeFrm.Invoke(new UpdateMergedInfoGrpBx(MergedInfoGrpBx), m_strDestPstName, m_strDestPstPath);
                Application.DoEvents();
            }
            catch (Exception ex)
            {
                m_objLog4Net.Error(" RecieverClass - mergePst() : " + ex.Message);
                m_objLog4Net.Error("Stacktrace" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Locks the input groups and buttons while files are merged; the merged-file info box is
        /// hidden through a nested Invoke, which runs at once since this already runs on the form's
        /// thread.
        /// </summary>
        public void disableMainFrm()
        {
            try
            {
                Application.DoEvents();
                m_objPstMergeFrm.btn_closeMerge.Visible = false;
                m_objPstMergeFrm.gbxAddPst.Enabled = false;
                m_objPstMergeFrm.Invoke(new EnableDisableGroupBox(disableMergedPstInfo));
                m_objPstMergeFrm.gbxAdvanceOpitons.Enabled = false;
                m_objPstMergeFrm.gbxSelectOptions.Enabled = false;
                m_objPstMergeFrm.btnBrowse.Enabled = false;
                Application.DoEvents();
                m_objPstMergeFrm.txtSavePst.Enabled = false;
                m_objPstMergeFrm.btnMerge.Enabled = false;
                m_objPstMergeFrm.btnCancel.Enabled = false;
                Application.DoEvents();
            }
            catch (Exception ex)
            {
                m_objLog4Net.Error("Reciever class -> disablemainform()" + ex.Message);
                m_objLog4Net.Error("Stacktrace" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Adds one grid row for the file about to be merged and makes it the target of later
        /// status and count updates.
        /// </summary>
        public void updateDGV(string p_pstfile, int p_pstCount)
        {
            try
            {
                // Rows.Add appends a blank row, so RowCount - 1 is the index of the row just
                // added.
                m_objPstMergeFrm.dgv_PstMerge.Rows.Add();
                m_rowindex = m_objPstMergeFrm.dgv_PstMerge.RowCount - 1;
                // Column layout relied on by the other grid writers: 0 number, 1 file name, 2
                // duplicates, 3 items, 4 status starting as Processing.
                m_objPstMergeFrm.dgv_PstMerge.Rows[m_rowindex].Cells[0].Value = p_pstCount;
                m_objPstMergeFrm.dgv_PstMerge.Rows[m_rowindex].Cells[1].Value = p_pstfile;
                m_objPstMergeFrm.dgv_PstMerge.Rows[m_rowindex].Cells[2].Value = 0;
                m_objPstMergeFrm.dgv_PstMerge.Rows[m_rowindex].Cells[3].Value = 0;
                m_objPstMergeFrm.dgv_PstMerge.Rows[m_rowindex].Cells[4].Value = "Processing";
                m_objPstMergeFrm.dgv_PstMerge.RefreshEdit();
            }
            catch (Exception ex)
            {
                
                m_objLog4Net.Error("Reciever class -> updatedgv()" + ex.Message);
                m_objLog4Net.Error("Stacktrace" + ex.StackTrace);
                
            }
        }

        public void displayMessage(string p_strMsgType)
        {
            // Only the exact strings Successfull and Failed, spelled as mergePst sends them, show
            // an alert; any other value shows nothing.
            if (p_strMsgType == "Successfull")
            {
				SysFramework.Tools.SysUtil.ShowAlert("PrinoVex PST Merge", "The PST files have been merged successfully.", SysFramework.Tools.Choice.OK, SysFramework.Tools.IconType.Information);
            }
            else if (p_strMsgType == "Failed")
            {
				SysFramework.Tools.SysUtil.ShowAlert("PrinoVex PST Merge", "Some of the PST files could not be merged.", SysFramework.Tools.Choice.OK, SysFramework.Tools.IconType.Error);
            }
        }

        public void MergedInfoGrpBx(string p_strPstName, string p_strPstPath)
        {
            Application.DoEvents();
            // Swaps the progress box for the merged-file info box and enables the About and
            // Options menus again.
            m_objPstMergeFrm.gbxProcessStatus.Visible = false;
            m_objPstMergeFrm.rchtxtbxNmMergePST.Text =  p_strPstName;
            m_objPstMergeFrm.rchtxtbxLocMergePst.Text = p_strPstPath;            
            m_objPstMergeFrm.gbxMergedPstInfo.Visible = true;
            m_objPstMergeFrm.mnuAboutApp.Enabled = true;
            m_objPstMergeFrm.mnuOptions.Enabled = true;
            Application.DoEvents();
        }

        public void disableMergedPstInfo()
        {
            Application.DoEvents();
            // Reverse of the swap in MergedInfoGrpBx: the info box is hidden and the progress box
            // shown.
            m_objPstMergeFrm.gbxMergedPstInfo.Visible = false;
            m_objPstMergeFrm.gbxProcessStatus.Visible = true;
            Application.DoEvents();
        }

        public void clearNodes()
        {
            Application.DoEvents();
            // Removes every tree node; m_mainRootNode still refers to the old root until a new one
            // is created.
            m_objPstMergeFrm.tvwMergePst.Nodes.Clear(); 
        }

        public int countNumPstFiles()
        {
            Application.DoEvents();
            // Called through Invoke by mergePst; the count becomes l_iCountAllPst.
            return m_objPstMergeFrm.lvwSelectPst.Items.Count; 
        }

        /// <summary>
        /// Updates the progress labels of status bar control in the form
        /// </summary>
        /// <param name="p_iPstCnt">Current count of PST merging in progress</param>
        /// <param name="p_strPstName">Current PST name merging in progress</param>
        /// <param name="p_strFoldName">Current Folder name merging in progress</param>
        public void updateProgressLabels(int p_iPstCnt, string p_strPstName, string p_strFoldName)
        {
            try
            {
                Application.DoEvents();
                // Marshals the three label updates to the form's thread through
                // updateProgressSummary.
                m_objPstMergeFrm.Invoke(new UpdateLabels(updateProgressSummary), p_iPstCnt, p_strPstName, p_strFoldName);
            }
            catch (Exception ex)
            {
                m_objLog4Net.Error("Reciever -> updateProgressLabels()" + ex.Message);
                m_objLog4Net.Error("StackTrace" + ex.StackTrace);
            }
        }

        public void updateItemCount(long itemCnt, string folderName)
        {
            Application.DoEvents();
            // Marshals to updateItemCntLabel on the form's thread and waits for it.
            m_objPstMergeFrm.Invoke(new ItemCountUpdate(updateItemCntLabel), itemCnt, folderName);
        }

        public void updateItemCntLabel(long itemCnt, string folderName)
        {
            try
            {
                Application.DoEvents();
                // Only the children of the tree's TopNode, the first visible node, are checked; a
                // child whose text, with any [count] suffix removed, equals folderName ignoring
                // case gets its text rewritten.
                foreach (TreeNode node in m_objPstMergeFrm.tvwMergePst.TopNode.Nodes)
                {
                    Application.DoEvents();
                    string l_strNodeFldrName = splitFolderName(node.Text);
                    if (l_strNodeFldrName.Equals(folderName, StringComparison.OrdinalIgnoreCase))
                    {
                        Application.DoEvents();
                        // The new text uses the casing of folderName with a space before the
                        // bracket, as in Inbox [40].
                        node.Text = folderName + " [" + itemCnt.ToString() + "]";
                        Application.DoEvents();
                    }
                    Application.DoEvents();
                }
                // The item-count label shows the count passed in, whether or not a node matched.
                m_objPstMergeFrm.lblCountItem.Text = itemCnt.ToString();
            }
            catch (Exception ex)
            {
                m_objLog4Net.Error(" RecieverClass - updateItemCntLabel() : " + ex.Message);
            }
        }

        /// <summary>
        /// This method will return the folder name if item count is present in the folder name string
        /// eg. if p_strTosplit = SecondFol [40] then function will return SecondFol
        /// </summary>
        /// <param name="p_strTosplit">string to be split</param>
        /// <returns></returns>
        public string splitFolderName(string p_strTosplit)
        {
            string l_strFolderName = "";
            int l_iIndex = 0;
            try
            {
                // Cuts at the last [ only when it is not the first character, then trims:
                // SecondFol [40] gives SecondFol, Inbox followed by a tab and [3] gives Inbox, and
                // [3] alone comes back unchanged because its index is 0. A null input is logged
                // and the empty string returned.
                l_iIndex = p_strTosplit.LastIndexOf("[");
                if (l_iIndex > 0)
                {
                    l_strFolderName = p_strTosplit.Substring(0, l_iIndex);
                }
                else
                {
                    l_strFolderName = p_strTosplit;
                }
                l_strFolderName = l_strFolderName.Trim();
            }
            catch (Exception ex)
            {
                m_objLog4Net.Error(" RecieverClass - splitFolderName() : " + ex.Message);
            }

            return l_strFolderName;
        }

        /// <summary>
        /// Updates the total status bar of status bar control in the form
        /// <param name="p_iTotalPercent">Current percent of PST merging in progress</param>
        /// </summary>
        public void updateTotalStatus(int p_iTotalPercent)
        {
            Application.DoEvents();
            // Refresh repaints the total bar at once instead of waiting for the next paint
            // message.
            m_objPstMergeFrm.pbrTotalStatus.Value = p_iTotalPercent;
            m_objPstMergeFrm.pbrTotalStatus.Refresh();
            Application.DoEvents();
        }

        /// <summary>
        /// Update the progress details in the progress status panel
        /// <param name="p_iPstCnt">Current PST count</param>
        /// <param name="p_strPstName">Current PST name</param>
        /// <param name="p_strFoldName">Current folder name</param>
        /// </summary>
        public void updateProgressSummary(int p_iPstCnt, string p_strPstName, string p_strFoldName)
        {
            try
            {
                Application.DoEvents();
                // Shows the position as ( 2/5 ) for the second of five files, the total being the
                // list view's current count.
                m_objPstMergeFrm.lblNumOfPst.Text = "( " + p_iPstCnt.ToString() + "/" + m_objPstMergeFrm.lvwSelectPst.Items.Count.ToString() + " )";
                m_objPstMergeFrm.lblNameOfPst.Text = p_strPstName;
                m_objPstMergeFrm.lblNameOfFolder.Text = p_strFoldName;
                Application.DoEvents();
            }
            catch (Exception ex)
            {
                m_objLog4Net.Error("Reciever -> updateProgressSummary()" + ex.Message);
                m_objLog4Net.Error("StackTrace" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Updates the status bar control in the form
        /// <param name="p_iPercentVal">Current percent of PST merging in progress</param>
        /// </summary>
        public void updateStatusBar(int p_iPercentVal)
        {
            int l_iTotalPercent = 0;
            try
            {
                Application.DoEvents();
                // The current-file bar takes the percent as given.
                m_objPstMergeFrm.Invoke(new UpdateProgressBar(updateCurrentStatus), p_iPercentVal);
                // The total blends finished files with the current one: with 4 files, the second
                // file at 50 percent gives (2-1)*100/4 = 25 plus 50/4 = 12, so 37, as integer
                // division drops fractions.
                l_iTotalPercent = ((m_ipstcount - 1) * 100 / listOfPstToMerge.Count);
                l_iTotalPercent += p_iPercentVal / listOfPstToMerge.Count;
                m_objPstMergeFrm.Invoke(new UpdateProgressBar(updateTotalStatus), l_iTotalPercent);
                Application.DoEvents();
            }
            catch (Exception ex)
            {
                m_objLog4Net.Error("Reciever -> updateStatusBar()" + ex.Message);
                m_objLog4Net.Error("StackTrace" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Sets the current-file bar without Refresh; the DoEvents calls around it let it repaint.
        /// </summary>
        public void updateCurrentStatus(int p_iPercentVal)
        {
            Application.DoEvents();            
            m_objPstMergeFrm.pbrCurrPstStatus.Value = p_iPercentVal;
            Application.DoEvents();
        }

        /// <summary>
        /// Reset the status bar control in the form
        /// </summary>
        public void resetStatusBar()
        {
            Application.DoEvents();
            // Both bars go back to 0 and are hidden together with their labels.
            m_objPstMergeFrm.pbrCurrPstStatus.Value = 0;
            m_objPstMergeFrm.pbrTotalStatus.Value = 0;
            m_objPstMergeFrm.lblCurrPstStatus.Visible = false;
            m_objPstMergeFrm.lblTotalStatus.Visible = false;
            m_objPstMergeFrm.lblcolonStatus.Visible = false;
            m_objPstMergeFrm.pbrCurrPstStatus.Visible = false;
            m_objPstMergeFrm.pbrTotalStatus.Visible = false;
            // For a Merge run the add-files tab page and the compare button are hidden and the
            // close button is placed at (238, 7).
            if (m_objPstMergeFrm.rbtnMerge.Checked)
            {
                if ((m_objPstMergeFrm.chkBoxRemoveDuplicates.Checked) || (m_objPstMergeFrm.rbtnMerge.Checked))
                {
                    Application.DoEvents();
                    m_objPstMergeFrm.tpAddPst.Hide();
                    m_objPstMergeFrm.btnComparePst.Visible = false;
                    m_objPstMergeFrm.btn_closeMerge.Visible = true;
                    m_objPstMergeFrm.btn_closeMerge.Location = new System.Drawing.Point(238, 7);
                }
            }
            Application.DoEvents();
            // In every mode the inputs stay disabled after a run and the close button is shown at
            // the same spot.
            m_objPstMergeFrm.gbxAddPst.Enabled = false;
            m_objPstMergeFrm.gbxAdvanceOpitons.Enabled = false;
            m_objPstMergeFrm.gbxSelectOptions.Enabled = false;
            m_objPstMergeFrm.btnBrowse.Enabled = false;
            m_objPstMergeFrm.txtSavePst.Enabled = false;
            m_objPstMergeFrm.btnMerge.Enabled = false;
            m_objPstMergeFrm.btnCancel.Enabled = false;
            m_objPstMergeFrm.btn_closeMerge.Visible = true;
            m_objPstMergeFrm.btn_closeMerge.Location = new System.Drawing.Point(238, 7);
            Application.DoEvents();            
        }

        /// <summary>
        /// Make the progress bar control in the form
        /// visible
        /// </summary>
        public void visibleStatusBar()
        {
            Application.DoEvents();
            // Shows the two bars and their labels and hides the compare button for the duration of
            // a run.
            m_objPstMergeFrm.lblCurrPstStatus.Visible = true;
            m_objPstMergeFrm.lblTotalStatus.Visible = true;
            m_objPstMergeFrm.lblcolonStatus.Visible = true;
            m_objPstMergeFrm.pbrCurrPstStatus.Visible = true;
            m_objPstMergeFrm.pbrTotalStatus.Visible = true;
            m_objPstMergeFrm.btnComparePst.Visible = false;
            Application.DoEvents();
        }

        public void resetCurrentStatusBar()
        {
            Application.DoEvents();
            // Only the current-file bar is zeroed; the total bar keeps its value between files.
            m_objPstMergeFrm.pbrCurrPstStatus.Value = 0;
            Application.DoEvents();
        }

        public void resetProgressLabels()
        {
            Application.DoEvents();
            // Clears the four progress labels at the end of a run.
            m_objPstMergeFrm.lblNameOfFolder.Text = "";
            m_objPstMergeFrm.lblNameOfPst.Text = "";
            m_objPstMergeFrm.lblNumOfPst.Text = "";
            m_objPstMergeFrm.lblCountItem.Text = ""; 
            Application.DoEvents();
        }

        public ArrayList GetPstListView()
        {
            // Copies the list view item texts in order into a new ArrayList; mergePst calls it
            // through Invoke, and on an error the items read so far are returned.
            ArrayList l_arrPstPath = new ArrayList();
            try
            {
                foreach (ListViewItem itemToMerge in m_objPstMergeFrm.lvwSelectPst.Items)
                {
                    l_arrPstPath.Add(itemToMerge.Text);
                }
            }
            catch (Exception ex)
            {
                m_objLog4Net.Error(" RecieverClass - GetPstListView() : " + ex.Message);
            }
            return l_arrPstPath;
        }

        public void disableMergeTreeView()
        {
            // Locks the tree and the log file menu during a run; enableMergeTreeView undoes both.
            m_objPstMergeFrm.tvwMergePst.Enabled = false;
            m_objPstMergeFrm.mnuLogFile.Enabled = false;
        }

        public void enableMergeTreeView()
        {
            m_objPstMergeFrm.tvwMergePst.Enabled = true;
            m_objPstMergeFrm.mnuLogFile.Enabled = true;
        }

        /// <summary>
        /// Builds a folder tree matched by node text: for a non-root call, p_strFolderName is added
        /// under the node whose text equals p_strParentText, with the subFolderList entries as its
        /// children.
        /// </summary>
        public void createSplitPSTView(string p_strFolderName, bool isRoot,ArrayList subFolderList, long p_lngTotalItems,string p_strParentText)
        {
            try
            {
                Application.DoEvents();
                string l_strText = p_strFolderName;
                // The root node is added to the tree and becomes the main root, so the nodes of
                // every mode go under it.
                if (isRoot)
                {
                    m_objMergePSTRootNode = new TreeNode(l_strText);
                    m_mainRootNode = m_objMergePSTRootNode;
                    m_objPstMergeFrm.Invoke(new updateTreeView(treeViewUpdate));
                }
                else
                {
                    // Top-level nodes are checked first by exact text; on a match the new node is
                    // added under it and the method returns.
                    foreach (TreeNode objTrNode in m_objPstMergeFrm.tvwMergePst.Nodes)
                    {
                        Application.DoEvents();
                        if (objTrNode.Text == p_strParentText)
                        {
                            m_objPstMergeFrm.Invoke(new MergePSTTreeView(addNodes), l_strText, objTrNode, subFolderList, p_lngTotalItems);
                            return;
                        }
                        // Without a top-level match, subfolder ends as the last top-level node,
                        // which is where searchNode begins.
                        subfolder = objTrNode;
                        Application.DoEvents();
                    }
                    // After searchNode returns, the new node is added under whichever node
                    // subfolder then holds.
                    searchNode(subfolder, p_strParentText);
                    m_objPstMergeFrm.Invoke(new MergePSTTreeView(addNodes), l_strText, subfolder, subFolderList, p_lngTotalItems);
                }
                Application.DoEvents();
            }
            catch (Exception ex)
            {
                m_objLog4Net.Error(" RecieverClass - createSplitPSTView() : " + ex.Message);
            }
        }

        /// <summary> 
        /// This function is used to add the nodes in the tree view
        /// </summary>
        /// <param name="p_folderName"></param>
        /// <param name="p_defaultitemtype"></param>
        /// <param name="p_parentPath"></param>
        /// <param name="p_childPath"></param>
        /// <param name="p_itemCount"></param>
        public void addNodesToTreeView(string p_folderName, int p_defaultitemtype, string p_parentPath, string p_childPath, int p_itemCount)
        {
            try
            {
                // The direct children of m_mainRootNode are matched by Tag here. Deeper levels
                // are searched below all of them. If there are no children, nothing is added.
                foreach (TreeNode objTrNode in m_mainRootNode.Nodes)
                {
                    // The Tag comparison is exact and case-sensitive; Tags hold the paths built by
                    // addRootNode and addtoTreeView.
                    if (p_parentPath.Equals(objTrNode.Tag.ToString()))
                    {
                        // The node itself is made on the form's thread by addtoTreeView.
                        m_objPstMergeFrm.Invoke(new Mergenode(addtoTreeView), p_folderName, p_defaultitemtype, objTrNode, p_parentPath, p_childPath, p_itemCount);
                        return;
                    }
                }
                // No direct child matched, so the search goes down the whole subtree.
                nodesearch(m_mainRootNode, p_folderName, p_defaultitemtype, p_parentPath, p_childPath, p_itemCount);
            }
            catch (Exception ex)
            {
                m_objLog4Net.Error(" RecieverClass - addNodesToTreeView() : " + ex.Message);
                m_objLog4Net.Error("StackTrace() : " + ex.StackTrace);
            }

        }

        /// <summary>
        /// Searchs for the tree nodes and adds new nodes to the
        /// associatted parents
        /// </summary>
        /// <param name="p_treenode"></param>
        /// <param name="p_folderName"></param>
        /// <param name="p_defaultitemtype"></param>
        /// <param name="p_parentPath"></param>
        /// <param name="p_childPath"></param>
        /// <param name="p_itemcnt"></param>
        public void nodesearch(TreeNode p_treenode, string p_folderName, int p_defaultitemtype, string p_parentPath, string p_childPath, int p_itemcnt)
        {
            try
            {
                // Leaf nodes end the recursion. A match returns only from its own level, so the
                // enclosing loops go on through their remaining siblings.
                if (p_treenode.Nodes.Count != 0)
                {
                    foreach (TreeNode objTrNode in p_treenode.Nodes)
                    {
                        if (p_parentPath.Equals(objTrNode.Tag.ToString()))
                        {
                            m_objPstMergeFrm.Invoke(new Mergenode(addtoTreeView), p_folderName, p_defaultitemtype, objTrNode, p_parentPath, p_childPath, p_itemcnt);
                            return;
                        }
                        nodesearch(objTrNode, p_folderName, p_defaultitemtype, p_parentPath, p_childPath, p_itemcnt);
                    }
                }
            }
            catch (Exception ex)
            {
                m_objLog4Net.Error(" RecieverClass - nodesearch() : " + ex.Message);
                m_objLog4Net.Error(" StackTrace() : " + ex.StackTrace);
            }
        }

        /// <summary>
        /// Function to create a new root for the PST Merge tree control.
        /// </summary>
        /// <param name="p_folderName"></param>
        /// <param name="p_derfaultitemType"></param>
        /// <param name="p_folderPath"></param>
        /// <param name="p_parent"></param>
        /// <param name="p_itemCount"></param>
        public void addRootNodeToTreeView(string p_folderName, int p_derfaultitemType, string p_folderPath, string p_parent, int p_itemCount)
        {
            try
            {
                // The node is created here, kept in m_objMergePSTRootNode, and then named, tagged,
                // given its image and attached under m_mainRootNode by addRootNode on the form's
                // thread.
                m_objMergePSTRootNode = new TreeNode(p_folderName);
                m_objPstMergeFrm.Invoke(new MergePSTAddRootNode(addRootNode), m_objMergePSTRootNode, p_folderName, p_folderPath, p_itemCount);
                Application.DoEvents();
                Application.DoEvents();
                

            }
            catch (Exception ex)
            {
                m_objLog4Net.Error(" RecieverClass - addRootNode() : " + ex.Message);
                m_objLog4Net.Error("StackTrace : " + ex.StackTrace);
            }
        }

        public void createNewTree(string p_folderPath,int p_itemType,string p_parentName,int p_count)
        {
            try
            {
                // Splits the folder path on backslashes, dropping empty parts, and builds the
                // chain level by level: for \Top\Inbox\Sub, level 0 makes the main root Top, level
                // 1 adds Inbox under it with Tag \\Top\Inbox, and level 2 adds Sub under the node
                // whose Tag equals that same parent path.
                string[] l_strRootTriming = { "\\" };
                string l_Path = "\\";
                string parentPath = "\\";

                string[] l_fold = p_folderPath.Split(l_strRootTriming, StringSplitOptions.RemoveEmptyEntries);
                int l_foldcnt = l_fold.Length - 1;

                // Forces addMainRootNode to start a new top-level node for this path even when the
                // tree is not empty.
                m_bIsNewRootNode = true;
                
                for (int i = 0; i < l_fold.Length; i++)
                {
                    // Only the deepest folder keeps p_count; every folder above it is shown with 0
                    // items.
                    if (!(i == l_foldcnt))
                    {
                        p_count = 0;
                    }
                    l_Path = l_Path + "\\" + l_fold[i];

                    // Level 0 becomes the main root, level 1 a root folder through
                    // addRootNodeToTreeView, and deeper levels go through addNodesToTreeView.
                    if (i == 0)
                        addMainRootNode(l_fold[i]);
                    else if (i == 1)
                    {                        
                        addRootNodeToTreeView(l_fold[i], p_itemType, l_Path, l_fold[i - 1], p_count);
                    }
                    else                         
                       addNodesToTreeView(l_fold[i], p_itemType, parentPath, l_Path, p_count);                     
                   
                    // l_Path and parentPath grow the same way, with parentPath one level behind,
                    // so the Tag given at level i equals the parent path used at level i+1.
                    parentPath = parentPath + "\\" + l_fold[i];
                }
            }
            catch (Exception ex)
            {

                m_objLog4Net.Error(" RecieverClass - createNewTree() : " + ex.Message);
                m_objLog4Net.Error("StackTrace " + ex.StackTrace);
            }
        }

        /// <summary>
        /// Function to add the child node into the tree view
        /// </summary>
        /// <param name="p_folderName"></param>
        /// <param name="p_folderType"></param>
        /// <param name="P_TreeNode"></param>
        /// <param name="p_parentPath"></param>
        /// <param name="p_childPath"></param>
        /// <param name="p_itemcount"></param>
        public void addtoTreeView(string p_folderName, int p_folderType, TreeNode P_TreeNode, string p_parentPath, string p_childPath, int p_itemcount)
        {
            try
            {
                // The node's text is the trimmed name, a tab and the count in brackets, e.g.
                // Inbox, tab, [12]; splitFolderName later strips this back to Inbox.
                TreeNode node = new TreeNode();
                p_folderName = p_folderName.Trim();
                node.Text = p_folderName + "\t" + "[" + p_itemcount + "]";
                // The Tag is the parent's path plus the name, so this node can later be found as a
                // parent by addNodesToTreeView.
                string l_strPath = p_parentPath + "\\" + p_folderName;
				

				// The order matters: %2F is restored first and %25 second, so an encoded %252F
				// ends as the literal text %2F rather than a slash.
				l_strPath = l_strPath.Replace("%2F", "/");
				l_strPath = l_strPath.Replace("%25", "%");
                node.Tag = l_strPath;

                // The folder type, and for a mail folder the exact case-sensitive folder name, choose an
                // index in the tree's image list. Any other type leaves the node's ImageIndex at
                // its default.
                switch (p_folderType)
                {
                    case MailItemTypes.olMailItem:
                        if (p_folderName == "Inbox")
                        {
                            node.ImageIndex = 7;
                            node.SelectedImageIndex = 7; 
                        }
                        else if (p_folderName == "Junk E-mail")
                        {
                            node.ImageIndex = 4;
                            node.SelectedImageIndex = 4;
                        }
                        else if (p_folderName == "Drafts")
                        {
                            node.ImageIndex = 9;
                            node.SelectedImageIndex = 9;
                        }
                        else if (p_folderName == "Deleted Items")
                        {
                            node.ImageIndex = 11;
                            node.SelectedImageIndex = 11;
                        }
                        else if (p_folderName == "Outbox")
                        {
                            node.ImageIndex = 12;
                            node.SelectedImageIndex = 12;
                        }
                        else if (p_folderName == "Sent Items")
                        {
                            node.ImageIndex = 5;
                            node.SelectedImageIndex = 5; 
                        }
                        else
                        {
                            node.ImageIndex = 14;
                            node.SelectedImageIndex = 14;
                        }
                        break;
                    case MailItemTypes.olAppointmentItem:
                        node.ImageIndex = 2;
                        node.SelectedImageIndex = 2;
                        break;
                    case MailItemTypes.olContactItem:
                        node.ImageIndex = 3;
                        node.SelectedImageIndex = 3;
                        break;
                    case MailItemTypes.olTaskItem:
                        node.ImageIndex = 6;
                        node.SelectedImageIndex = 6;
                        break;
                    case MailItemTypes.olJournalItem:
                        node.ImageIndex = 8;
                        node.SelectedImageIndex = 8;
                        break;
                    case MailItemTypes.olNoteItem:
                        node.ImageIndex = 10;
                        node.SelectedImageIndex = 10;
                        break;
                }
                // The node is added to the parent passed in and the whole tree is expanded.
                P_TreeNode.Nodes.Add(node);                
                m_objPstMergeFrm.tvwMergePst.ExpandAll();
            }
            catch (Exception ex)
            {
                m_objLog4Net.Error(" RecieverClass - addtoTreeView() : " + ex.Message);
                m_objLog4Net.Error(" StackTrace : " + ex.StackTrace);
            }
        }

        /// <summary>
        /// Finds a node below parentNode whose text equals p_parentText exactly and leaves it in
        /// the shared subfolder field rather than returning it.
        /// </summary>
        public void searchNode(TreeNode parentNode, string p_parentText)
        {
            try
            {
                if (parentNode.Nodes.Count != 0)
                {
                    foreach (TreeNode objTrNode in parentNode.Nodes)
                    {
                        Application.DoEvents();
                        // Depth-first. subfolder is written at every visited node as well as at
                        // the match, and a match found below ends the search on every level.
                        if (objTrNode.Text == p_parentText)
                        {
                            subfolder = objTrNode;
                            return;
                        }
                        subfolder = objTrNode;
                        searchNode(subfolder, p_parentText);
                        if (subfolder.Text == p_parentText)
                            return;
                    }
                }
            }
            catch (Exception ex)
            {
                m_objLog4Net.Error(" RecieverClass - searchNode() : " + ex.Message);
                m_objLog4Net.Error(" StackTrace : " + ex.StackTrace);
            }
        }

        /// <summary>
        /// Fills in and attaches a level-one folder node prepared by addRootNodeToTreeView.
        /// </summary>
        public void addRootNode(TreeNode p_objMergePstRootNode, string p_folderName, string p_folderPath, int p_folderItemCount)
        {
            try
            {
                // Same restore order as addtoTreeView, so root Tags and the parent paths of their
                // children compare equal.
                p_folderPath = p_folderPath.Replace("%2F","/");
                p_folderPath = p_folderPath.Replace("%25", "%");
                Application.DoEvents();
                // The text is name and [count] with no space; splitFolderName trims its result, so
                // this and the tab style compare the same.
                p_objMergePstRootNode.Text = p_folderName + "[" + p_folderItemCount + "]";
                p_objMergePstRootNode.Tag = p_folderPath;
                p_objMergePstRootNode.ImageIndex = 13;
                p_objMergePstRootNode.SelectedImageIndex = 13;
                // Needs m_mainRootNode set beforehand; createNewTree makes it at level 0 just
                // before this level.
                m_mainRootNode.Nodes.Add(p_objMergePstRootNode);
                Application.DoEvents();
            }
            catch (Exception ex)
            {
                m_objLog4Net.Error(" RecieverClass - addRootNode() : " + ex.Message);
            }
        }

        /// <summary>
        /// Adds one folder node with its subfolder names under a given node and picks its icon by
        /// name; createSplitPSTView calls it through Invoke.
        /// </summary>
        public void addNodes(string p_strNodeText, TreeNode p_objFoldRootNode, ArrayList subFolderList, long p_lngTotalItems)
        {
            try
            {
                Application.DoEvents();
                // The new child is kept in m_objChildNode so the icon chosen below applies to it
                // and not to its subfolder entries.
                m_objChildNode = new TreeNode(p_strNodeText);
                p_objFoldRootNode.Nodes.Add(m_objChildNode);
                p_objFoldRootNode.Expand();
                // Each subFolderList entry becomes a child of the new node with image index 1.
                if (subFolderList.Count > 0)
                {
                    foreach (object itemsubfolder in subFolderList)
                    {
                        Application.DoEvents();
                        TreeNode childnode = new TreeNode(itemsubfolder.ToString());
                        m_objChildNode.Nodes.Add(childnode);
                        childnode.ImageIndex = 1;
                        childnode.SelectedImageIndex = 1;
                        Application.DoEvents();
                    }
                }
                // The icon is chosen from the name with any [count] removed, compared ignoring
                // case; a name not listed below gets index 14.
                string l_strTrimmed = splitFolderName(p_strNodeText);

                if (l_strTrimmed.Equals("Deleted Items", StringComparison.OrdinalIgnoreCase))
                {
                    m_objChildNode.ImageIndex = 11;
                    m_objChildNode.SelectedImageIndex = 11;
                }
                else if (l_strTrimmed.Equals("Contacts", StringComparison.OrdinalIgnoreCase))
                {
                    m_objChildNode.ImageIndex = 3;
                    m_objChildNode.SelectedImageIndex = 3;
                }
                else if (l_strTrimmed.Equals("Calendar", StringComparison.OrdinalIgnoreCase))
                {
                    m_objChildNode.ImageIndex = 2;
                    m_objChildNode.SelectedImageIndex = 2;
                }
                else if (l_strTrimmed.Equals("Drafts", StringComparison.OrdinalIgnoreCase))
                {
                    m_objChildNode.ImageIndex = 9;
                    m_objChildNode.SelectedImageIndex = 9;
                }
                else if (l_strTrimmed.Equals("Inbox", StringComparison.OrdinalIgnoreCase))
                {
                    m_objChildNode.ImageIndex = 7;
                    m_objChildNode.SelectedImageIndex = 7;
                }
                else if (l_strTrimmed.Equals("Journal", StringComparison.OrdinalIgnoreCase))
                {
                    m_objChildNode.ImageIndex = 8;
                    m_objChildNode.SelectedImageIndex = 8;
                }
                else if (l_strTrimmed.Equals("Junk E-mail", StringComparison.OrdinalIgnoreCase))
                {
                    m_objChildNode.ImageIndex = 4;
                    m_objChildNode.SelectedImageIndex = 4;
                }
                else if (l_strTrimmed.Equals("Notes", StringComparison.OrdinalIgnoreCase))
                {
                    m_objChildNode.ImageIndex = 10;
                    m_objChildNode.SelectedImageIndex = 10;
                }
                else if (l_strTrimmed.Equals("Outbox", StringComparison.OrdinalIgnoreCase))
                {
                    m_objChildNode.ImageIndex = 12;
                    m_objChildNode.SelectedImageIndex = 12;
                }
                else if (l_strTrimmed.Equals("Sent Items", StringComparison.OrdinalIgnoreCase))
                {
                    m_objChildNode.ImageIndex = 5;
                    m_objChildNode.SelectedImageIndex = 5;
                }
                else if (l_strTrimmed.Equals("Tasks", StringComparison.OrdinalIgnoreCase))
                {
                    m_objChildNode.ImageIndex = 6;
                    m_objChildNode.SelectedImageIndex = 6;
                }
                else if (l_strTrimmed.Equals("Rss Feeds", StringComparison.OrdinalIgnoreCase))
                {
                    m_objChildNode.ImageIndex = 15;
                    m_objChildNode.SelectedImageIndex = 15;
                }
                else
                {
                    m_objChildNode.ImageIndex = 14;
                    m_objChildNode.SelectedImageIndex = 14;
                }
                Application.DoEvents();
            }
            catch (Exception ex)
            {
                m_objLog4Net.Error(" RecieverClass - addNodes() : " + ex.Message);
            }
        }

        /// <summary>
        /// Shows the items of the merged-file folder of a tree node in the preview form; the main
        /// form stays disabled until the preview closes.
        /// </summary>
        /// <param name="p_objNode">Node of the merged-file tree</param>
        public void previewFolder(TreeNode p_objNode)
        {
            try
            {
                // A node with no parent is treated as a root and sent with an empty parent name;
                // otherwise the parent's text is stripped of its count.
                bool l_bIsRoot = p_objNode.Parent == null;
                string l_strParentName = l_bIsRoot ? "" : splitFolderName(p_objNode.Parent.Text);
                // The preview form is created and shown before the library fills it, because the
                // column and row methods write into m_objPreviewForm.
                m_objPreviewForm = new PreviewForm(this);
                // The main form stays disabled until setNullReference is called.
                m_objPstMergeFrm.Enabled = false;
                m_objPreviewForm.Show();
                // Items are read from the merged file of the last run, m_strDestPstPath, by folder
                // name and parent name.
                m_objRedemptionLib.previewItemDisplay(m_strDestPstPath, splitFolderName(p_objNode.Text), l_strParentName, l_bIsRoot);
            }
            catch (Exception ex)
            {
                m_objLog4Net.Error(" RecieverClass -> previewFolder() : " + ex.Message);
            }
        }

        /// <summary>
        /// Sets the Null refernce to preveiw form
        /// </summary>
        public void setNullReference()
        {
            // Re-enables the main form and drops the preview reference, so the preview methods
            // must not run again until a new preview opens.
            m_objPstMergeFrm.Enabled = true;
            m_objPreviewForm = null;
        }

        /// <summary>
        /// Enables Visible property of label
        /// lblCountItem
        /// </summary>
        public void enableItemCntLabel()
        {
            // Marshals enableItemLabel to the form's thread.
            m_objPstMergeFrm.Invoke(new EnableDisableItemCntLabel(enableItemLabel));
        }

        /// <summary>
        /// Enables Visible property of label
        /// lblCountItem
        /// </summary>
        public void enableItemLabel()
        {
            Application.DoEvents();
            m_objPstMergeFrm.lblCountItem.Visible = true;
            m_objPstMergeFrm.lblItemCount.Visible = true;
            m_objPstMergeFrm.lblColon4.Visible = true;
        }

        /// <summary>
        /// Updates the number of folders merged
        /// </summary>
        /// <param name="p_iMergedFoldCnt"></param>
        public void updateMergedFoldCnt(int p_iMergedFoldCnt)
        {
            m_objPstMergeFrm.Invoke(new UpdateMergedFoldCntLabel(updateMergedFoldCntlbl), p_iMergedFoldCnt);
        }

        /// <summary>
        /// Updates the number of folders merged
        /// </summary>
        /// <param name="p_iMergedFoldCnt"></param>
        public void updateMergedFoldCntlbl(int p_iMergedFoldCnt)
        {
            Application.DoEvents();           
			Application.DoEvents();
        }

        /// <summary>
        /// Disables the Visible property of label
        /// lblCountItem
        /// </summary>
        public void disableItemCntLabel()
        {
            Application.DoEvents();
            // Marshals disableItemLabel to the form's thread.
            m_objPstMergeFrm.Invoke(new EnableDisableItemCntLabel(disableItemLabel));
        }

        /// <summary>
        /// Disables Visible property of Label
        /// lblCountItem
        /// </summary>
        public void disableItemLabel()
        {
            Application.DoEvents();
            m_objPstMergeFrm.lblCountItem.Visible = false;
            m_objPstMergeFrm.lblItemCount.Visible = false;
            m_objPstMergeFrm.lblColon4.Visible = false;
        }


        /// <summary>
        /// Add the Columns in the list view to 
        /// display subject, from and Recieved time.
        /// </summary>
        public void addMailColumns()
        {

            Application.DoEvents();                     
            // Clearing the columns first lets one preview grid switch between item kinds; the mail
            // columns are then added in the order the matching display method fills them.
            m_objPreviewForm.dgViewItems.Columns.Clear();
            m_objPreviewForm.dgViewItems.Columns.Add("colFrom", "From");
            m_objPreviewForm.dgViewItems.Columns.Add("colSubj", "Subject");
            m_objPreviewForm.dgViewItems.Columns.Add("colRecievedTime", "Recieved");
            m_objPreviewForm.dgViewItems.Columns.Add("colSize", "Size");

            Application.DoEvents();                     
            // Automatic sizing is switched off for each of the four columns.
            m_objPreviewForm.dgViewItems.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            m_objPreviewForm.dgViewItems.Columns[1].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            m_objPreviewForm.dgViewItems.Columns[2].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            m_objPreviewForm.dgViewItems.Columns[3].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;         
        }

        /// <summary>
        /// Displays the items in the list view under respective columns 
        /// </summary>
        /// <param name="p_strFrom"></param>
        /// <param name="p_strSubjName"></param>
        /// <param name="p_strRecievedTime"></param>
        /// <param name="p_strSize"></param>
        /// <param name="p_iMailCounter"></param>
        public void displayItemsInPreviewList(string p_strFrom, string p_strSubjName, string p_strRecievedTime, string p_strSize, int p_iMailCounter)
        {
            // The counter is zero-based and must equal the index of the row being added: counter 0
            // shows 1 in the label and writes row 0.
            int l_iActualMailCnt = p_iMailCounter + 1;
            Application.DoEvents();
            m_objPreviewForm.lblItemCount.Text = l_iActualMailCnt.ToString();
            // Rows.Add with one value fills the first cell; the other cells of that row are then
            // set by index.
            m_objPreviewForm.dgViewItems.Rows.Add(p_strFrom);
            m_objPreviewForm.dgViewItems.Rows[p_iMailCounter].Cells[1].Value = p_strSubjName;
            m_objPreviewForm.dgViewItems.Rows[p_iMailCounter].Cells[2].Value = p_strRecievedTime;
            // The size is shown with a KB suffix.
            m_objPreviewForm.dgViewItems.Rows[p_iMailCounter].Cells[3].Value = p_strSize + " KB";            
            Application.DoEvents();
        }

        /// <summary>
        /// Add the Columns in the list view to 
        /// display first name, mid name last name and 
        /// email address in separate columns
        /// </summary>
        public void addContactColumns()
        {
            Application.DoEvents();
            m_objPreviewForm.dgViewItems.Columns.Clear();
            m_objPreviewForm.dgViewItems.Columns.Add("colFirstName", "First Name");
            m_objPreviewForm.dgViewItems.Columns.Add("colMidName", "Middle Name");
            m_objPreviewForm.dgViewItems.Columns.Add("colLastName", "Last Name");
            m_objPreviewForm.dgViewItems.Columns.Add("colEmailId", "Email Id");

            Application.DoEvents();
            m_objPreviewForm.dgViewItems.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            m_objPreviewForm.dgViewItems.Columns[1].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            m_objPreviewForm.dgViewItems.Columns[2].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            m_objPreviewForm.dgViewItems.Columns[3].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
        }

        /// <summary>
        /// Displays the contact items in the list view under respective columns
        /// </summary>
        /// <param name="p_strFirstName"></param>
        /// <param name="p_strMidName"></param>
        /// <param name="p_strLastName"></param>
        /// <param name="p_strEmailId"></param>
        /// <param name="p_iContactCnt"></param>
        public void displayContactItems(string p_strFirstName, string p_strMidName, string p_strLastName, string p_strEmailId, int p_iContactCnt)
        {
            // Same zero-based counter rule as the mail rows: the label shows counter plus one and
            // the row index is the counter.
            int l_iActualContactCnt = p_iContactCnt + 1;
            Application.DoEvents();
            m_objPreviewForm.lblItemCount.Text = l_iActualContactCnt.ToString();
            m_objPreviewForm.dgViewItems.Rows.Add(p_strFirstName);
            m_objPreviewForm.dgViewItems.Rows[p_iContactCnt].Cells[1].Value = p_strMidName;
            m_objPreviewForm.dgViewItems.Rows[p_iContactCnt].Cells[2].Value = p_strLastName;
            m_objPreviewForm.dgViewItems.Rows[p_iContactCnt].Cells[3].Value = p_strEmailId;            
            Application.DoEvents();
        }

        /// <summary>
        /// Adds the Columns in the list view to 
        /// display appointment items in separate columns
        /// </summary>
        public void addCalenderColumns()
        {
            Application.DoEvents();
            m_objPreviewForm.dgViewItems.Columns.Clear();
            m_objPreviewForm.dgViewItems.Columns.Add("colDate", "Date");
            m_objPreviewForm.dgViewItems.Columns.Add("colSubject", "Subject");
            m_objPreviewForm.dgViewItems.Columns.Add("colLocation", "Location");
           
            m_objPreviewForm.dgViewItems.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            m_objPreviewForm.dgViewItems.Columns[1].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            m_objPreviewForm.dgViewItems.Columns[2].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
        }

        /// <summary>
        /// Displays the Calender item in the list view under respective columns
        /// </summary>
        /// <param name="p_strDate"></param>
        /// <param name="p_strSubject"></param>
        /// <param name="p_strLocation"></param>
        /// <param name="p_iCalenderCnt"></param>
        public void displayCalenderItems(string p_strDate, string p_strSubject, string p_strLocation, int p_iCalenderCnt)
        {
            // Same zero-based counter rule, with three cells per row.
            int l_iCalenderCnt = p_iCalenderCnt + 1; 
            Application.DoEvents();
            m_objPreviewForm.lblItemCount.Text = l_iCalenderCnt.ToString();
            m_objPreviewForm.dgViewItems.Rows.Add(p_strDate);
            m_objPreviewForm.dgViewItems.Rows[p_iCalenderCnt].Cells[1].Value = p_strSubject;
            m_objPreviewForm.dgViewItems.Rows[p_iCalenderCnt].Cells[2].Value = p_strLocation;
            Application.DoEvents();
        }

        /// <summary>
        /// Adds the Columns in the list view to 
        /// display journal items in separate columns
        /// </summary>
        public void addJournalColumns()
        {
            Application.DoEvents();
            m_objPreviewForm.dgViewItems.Columns.Clear();
            m_objPreviewForm.dgViewItems.Columns.Add("colSubject", "Subject");
            m_objPreviewForm.dgViewItems.Columns.Add("colEntry", "Entry Type");
            m_objPreviewForm.dgViewItems.Columns.Add("colStart", "Start Time");
            m_objPreviewForm.dgViewItems.Columns.Add("colDuration", "Duration");
            m_objPreviewForm.dgViewItems.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            m_objPreviewForm.dgViewItems.Columns[1].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            m_objPreviewForm.dgViewItems.Columns[2].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            m_objPreviewForm.dgViewItems.Columns[3].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            
        }

        /// <summary>
        /// Displays the Journal item in the list view under respective columns
        /// </summary>
        /// <param name="p_strSubject"></param>
        /// <param name="p_strEntryType"></param>
        /// <param name="p_strStartTime"></param>
        /// <param name="p_strDuration"></param>
        /// <param name="p_iJournalCnt"></param>
        public void displayJournalItems(string p_strSubject, string p_strEntryType, string p_strStartTime, string p_strDuration, int p_iJournalCnt)
        {
            // Same zero-based counter rule, with four cells per row.
            int l_iJournalCnt = p_iJournalCnt + 1;
            Application.DoEvents();
            m_objPreviewForm.lblItemCount.Text = l_iJournalCnt.ToString();
            m_objPreviewForm.dgViewItems.Rows.Add(p_strSubject);
            m_objPreviewForm.dgViewItems.Rows[p_iJournalCnt].Cells[1].Value = p_strEntryType;
            m_objPreviewForm.dgViewItems.Rows[p_iJournalCnt].Cells[2].Value = p_strStartTime;
            m_objPreviewForm.dgViewItems.Rows[p_iJournalCnt].Cells[3].Value = p_strDuration;            
            Application.DoEvents();
        }

        /// <summary>
        /// Adds the Columns in the list view to 
        /// display notes items in separate columns
        /// </summary>
        public void addNoteColumns()
        {
            Application.DoEvents();
            m_objPreviewForm.dgViewItems.Columns.Clear();
            m_objPreviewForm.dgViewItems.Columns.Add("colSubject", "Subject");
            m_objPreviewForm.dgViewItems.Columns.Add("colCreation", "Creation Time");
      
            m_objPreviewForm.dgViewItems.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            m_objPreviewForm.dgViewItems.Columns[1].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;           
        }

        /// <summary>
        /// Displays the Notes item in the list view under respective columns
        /// </summary>
        /// <param name="p_strSubject"></param>
        /// <param name="p_strCreationTime"></param>
        /// <param name="p_iNoteCnt"></param>
        public void displayNoteItems(string p_strSubject, string p_strCreationTime, int p_iNoteCnt)
        {
            // Same zero-based counter rule, with two cells per row.
            int l_iNoteCnt = p_iNoteCnt + 1; 
            Application.DoEvents();
            m_objPreviewForm.lblItemCount.Text = l_iNoteCnt.ToString();
            m_objPreviewForm.dgViewItems.Rows.Add(p_strSubject);
            m_objPreviewForm.dgViewItems.Rows[p_iNoteCnt].Cells[1].Value = p_strCreationTime;
            Application.DoEvents();
        }

        /// <summary>
        /// Adds the Columns in the list view to 
        /// display task items in separate columns
        /// </summary>
        public void addTaskColumns()
        {           
            Application.DoEvents();
            m_objPreviewForm.dgViewItems.Columns.Clear();
            m_objPreviewForm.dgViewItems.Columns.Add("colSubject", "Subject");
            m_objPreviewForm.dgViewItems.Columns.Add("colStatus", "Status");
            m_objPreviewForm.dgViewItems.Columns.Add("colDueDate", "Due Date");
            m_objPreviewForm.dgViewItems.Columns.Add("colPercent", "Percent Complete");
            m_objPreviewForm.dgViewItems.Columns.Add("colCategories", "Categories");

            m_objPreviewForm.dgViewItems.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            m_objPreviewForm.dgViewItems.Columns[1].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            m_objPreviewForm.dgViewItems.Columns[2].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            m_objPreviewForm.dgViewItems.Columns[3].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            m_objPreviewForm.dgViewItems.Columns[4].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;          
        }

        /// <summary>
        /// Displays the Task item in the list view under respective columns
        /// </summary>
        /// <param name="p_strSubject"></param>
        /// <param name="p_strStatus"></param>
        /// <param name="p_strDueDate"></param>
        /// <param name="p_strPercent"></param>
        /// <param name="p_strCategories"></param>
        /// <param name="p_iTaskCnt"></param>
        public void displayTaskItems(string p_strSubject, string p_strStatus, string p_strDueDate, string p_strPercent, string p_strCategories, int p_iTaskCnt)
        {
            // Same zero-based counter rule, with five cells per row.
            int l_iTaskCnt = p_iTaskCnt + 1; 
            Application.DoEvents();
            m_objPreviewForm.lblItemCount.Text = l_iTaskCnt.ToString();
            m_objPreviewForm.dgViewItems.Rows.Add(p_strSubject);
            m_objPreviewForm.dgViewItems.Rows[p_iTaskCnt].Cells[1].Value = p_strStatus;
            m_objPreviewForm.dgViewItems.Rows[p_iTaskCnt].Cells[2].Value = p_strDueDate;
            // The percent gets a suffix, so 50 is shown as 50 %.
            m_objPreviewForm.dgViewItems.Rows[p_iTaskCnt].Cells[3].Value = p_strPercent + " %";
            m_objPreviewForm.dgViewItems.Rows[p_iTaskCnt].Cells[4].Value = p_strCategories;
            Application.DoEvents();
        }

        /// <summary>
        /// Displays the list of PST files and their corresponding folders in the datagrid view.
        /// </summary>
        public void comparePstFiles()
        {
            try
            {
                int l_iPstCnt = 0;
                bool l_bIsMerge = false;
                // Builds a comparison table from the merged file and the source files of the last
                // merge, then shows it in a modal grid.
                ComparePst l_objComparePst = new ComparePst();

                // The flag passed to openPst is true for a Join run.
                if (m_objPstMergeFrm.rbtnJoin.Checked)
                {
                    l_bIsMerge = true;
                }
                // listOfPstToMerge is the snapshot from the last mergePst; before any merge it is
                // an empty list.
                m_objRedemptionLib.createDataTable(listOfPstToMerge);
                // The merged file is opened with index 0 and each source with 1, 2 and so on in
                // list order.
                m_objRedemptionLib.openPst(m_strDestPstPath, l_iPstCnt, l_bIsMerge);
                foreach (string l_strPstPath in listOfPstToMerge)
                {
                    l_iPstCnt = l_iPstCnt + 1;
                    m_objRedemptionLib.openPst(l_strPstPath, l_iPstCnt, l_bIsMerge);
                }
                // The library's m_objCompareTable is bound to the grid, and each column then sizes
                // to its cells.
                l_objComparePst.dgViewForComparePst.DataSource = m_objRedemptionLib.m_objCompareTable;
                foreach (DataGridViewColumn col in l_objComparePst.dgViewForComparePst.Columns)
                {
                    col.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                }

                // Modal; the form is disposed after the user closes it.
                l_objComparePst.ShowDialog();
                l_objComparePst.Dispose();
                
            }
            catch (Exception ex)
            {
                m_objLog4Net.Error(" RecieverClass -> comparePstFiles() : " + ex.Message);
            }

        }
        /// <summary>
        /// Asks for a profile in a modal dialog and passes the chosen name and password to the
        /// library.
        /// </summary>
        public void selectProfile()
        {
            try
            {
                ProfileForm l_objProfileForm = new ProfileForm();
                l_objProfileForm.ShowDialog();
                
                // Read after the dialog closes, whatever it returned, and handed on to the
                // library's session.
                m_strProfileName = l_objProfileForm.m_strProfileName;
                m_strProfilePwd = l_objProfileForm.m_strProfilePwd;
                l_objProfileForm.Dispose();
                m_objRedemptionLib.selectProfile(m_strProfileName, m_strProfilePwd);
             }
            catch (Exception ex)
            {
                m_objLog4Net.Error(" RecieverClass -> selectProfile() : " + ex.Message);
            }

        }

    }
}
