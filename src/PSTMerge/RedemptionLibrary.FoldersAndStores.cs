/*
 * Mirrors folders from source PST stores into one merged destination PST and copies items across,
 * using Redemption RDO sessions. The destination must be opened first by createNewMergePst. It
 * sets m_objDestRDOSession and m_objDestinationStore, which getFolder, CreateFolder and
 * DestinationLogOff then use, and DestinationLogOff saves and closes it at the end. Folder paths
 * arrive with "/", "\" and "%" escaped as "%2F", "%5C" and "%25". The folder builders rewrite a
 * path's store segment to the destination store, look each level up by path and create any missing
 * level with a folder type taken from the source. verifyCurruptPst tries to open a source PST
 * first and asks the user for a password when that fails, and copyMail and createNewMergePst share
 * the m_IsDriveFull flag that stops further copies after a disk-full refusal. Most errors are
 * logged to m_objLog4Net and swallowed, with null or false returned, and copyMail is the only
 * method here that rethrows.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.IO;
using System.Runtime.InteropServices;
using SysFramework.Tools;
using Redemption;
namespace PSTMerge
{
    internal partial class RedemptionLibrary
    {
        /// <summary>
        /// Builds a chain of plain folders under m_objDestFolder from a backslash path and returns
        /// the deepest one. No existing folder is looked up first, so each call adds new children.
        /// </summary>
        public RDOFolder createFolderInNewPst(string p_folderPath)
        {
            string[] folderArray = null;
            RDOFolder parentFolder = m_objDestFolder;
            string mailStr = @"\\";
            string folderName = null;
            try
            {
                // Leading backslashes are removed before splitting, so "\\Store\Inbox\Work"
                // becomes the segments "Store", "Inbox" and "Work".
                p_folderPath = p_folderPath.TrimStart('\\');
                folderArray = p_folderPath.Split('\\');
                // The first two segments are skipped, so in the example above only "Work" is
                // created, directly under m_objDestFolder. A path with fewer than three segments
                // creates nothing.
                for (int i = 2; i < folderArray.Length; i++)//Create folder
                {
                    folderName = folderArray[i];
                    mailStr = mailStr + folderName + @"\";
                    try
                    {
                        // The new child becomes the parent of the next segment. If an Add fails,
                        // the error is logged and the parent stays the same, so the remaining
                        // names are created one level higher than the path says.
                        parentFolder = parentFolder.Folders.Add(folderName);
                    }
                    catch (Exception rx)
                    {
                        m_objLog4Net.Error(" RedemptionClass -createFolderInNewPst (forloop)() : " + rx.Message);
                        m_objLog4Net.Error("StackTrace:" + rx.StackTrace);
                    }
                }
            }
            catch (Exception ex)
            {
                m_objLog4Net.Error(" RedemptionClass -createFolderInNewPst () : " + ex.Message);
                m_objLog4Net.Error("StackTrace:" + ex.StackTrace);
            }
            // Returns m_objDestFolder itself when nothing was created, and also when p_folderPath
            // is null, because TrimStart then throws into the outer handler.
            return parentFolder;
        }
        /// <summary>
        /// Method to add folder information to treeview control
        /// </summary>
        /// <param name="p_folder"  type="SOURCE_FOLDER object"></param>
        /// <param name="p_parentFolder"  type="PARENT_FOLDER object"></param>
        public void addtoTreeView(RDOFolder p_folder, RDOFolder p_parentFolder)
        {
            string folderName;
            int subFolderCount;
            string parentEntryID;
            string path;
            int Itemcount;
            int itemtype;
            string folderpath;
            // Walks a folder and all of its subfolders depth first and reports each one to
            // m_objReciever. The shared root flag is kept false during this walk, because
            // createNewMergePst raises it only around its own root-node event.
            m_bRootflag = false;
            try
            {
                // The RDOFolder2 casts are needed for FolderPath. Any failure in this call,
                // including an invalid cast, is logged and skips only this folder and its subtree.
                // The caller's loop goes on with the next sibling because every recursive call has
                // its own catch.
                RDOFolder2 rdoParentFolder = (RDOFolder2)p_parentFolder;
                RDOFolder2 rdoCrntFolder = (RDOFolder2)p_folder;
                folderName = p_folder.Name;
                subFolderCount = p_folder.Folders.Count;
                Itemcount = p_folder.Items.Count;
                parentEntryID = p_parentFolder.EntryID;
                itemtype = p_folder.DefaultItemType;
                path = rdoParentFolder.FolderPath;
                folderpath = rdoCrntFolder.FolderPath;
                // The node is reported with both the parent's path and its own path, so the
                // receiver can attach it under the parent node that an earlier call has already
                // added.
                m_objReciever.addNodesToTreeView(folderName, itemtype, path, folderpath, Itemcount);
                // RDO folder collections are indexed from 1, so the loop runs from 1 to Count
                // inclusive. Count is read again on each pass.
                for (int i = 1; i <= p_folder.Folders.Count; i++)
                {
                    if (p_folder.Folders != null)
                        addtoTreeView(p_folder.Folders[i], p_folder);
                    else
                        break;
                }
            }
            catch (Exception ex)
            {
                m_objLog4Net.Error(" RedemptionClass - addtotreeview() : " + ex.Message);
                m_objLog4Net.Error("Stacktrace " + ex.StackTrace);
            }
        }

        /// <summary>
        /// Copies specified item to destination folder. Items of other message classes are copied through an exported MSG file.
        /// </summary>
        /// <param name="rdoMail"  type="Redemption.RDOMail object"></param>
        /// <param name="objDestFolder"  type="DESTINATION Redemption.RDOFolder object"></param>
        private void copyMail(RDOMail rdoMail, RDOFolder2 objDestFolder)
        {
            string tempMSGPath = "";
            RDOMail t_NewMail = null;
            try
            {
                // Once the user has declined to continue after a disk-full error, every later call
                // returns at once without copying and without throwing.
                if (m_IsDriveFull) { return; }
               
                // Message classes are compared as exact strings. Only these listed classes are
                // copied directly with CopyTo. Any other class, including a listed class with a
                // suffix such as "IPM.Note.SMIME", is copied through an exported MSG file.
                if (((rdoMail.MessageClass != "IPM.Note") && (rdoMail.MessageClass != "IPM.Appointment") && (rdoMail.MessageClass != "IPM.Task")
                 && (rdoMail.MessageClass != "IPM.TaskRequest.Accept") && (rdoMail.MessageClass != "IPM.TaskRequest.Decline")
                 && (rdoMail.MessageClass != "IPM.TaskRequest") && (rdoMail.MessageClass != "IPM.TaskRequest.Update")
                 && (rdoMail.MessageClass != "IPM.StickyNote") && (rdoMail.MessageClass != "IPM.Activity")
                 && (rdoMail.MessageClass != "IPM.DistList") && (rdoMail.MessageClass != "IPM.Contact")))
                {
                    // One fixed file name in the temporary folder is reused for every item, so each
                    // SaveAs overwrites the previous export. Copies must therefore run one at a
                    // time.
                    tempMSGPath = Path.GetTempPath() + "import.msg";
                    rdoMail.SaveAs(tempMSGPath, rdoSaveAsType.olMSGUnicode);
                    // A blank item of the destination folder's default type is created first.
                    // Import then loads the exported MSG into it, and Save writes it into the
                    // destination store.
                    t_NewMail = objDestFolder.Items.Add(objDestFolder.DefaultItemType);
                    t_NewMail.Import(tempMSGPath, rdoSaveAsType.olMSGUnicode);
                    t_NewMail.Save();
                }
                else
                {
                    rdoMail.CopyTo(objDestFolder);
                }
                
            }
            catch (Exception ex)
            {
                m_objLog4Net.Error(" RedemptionClass - copyMail() : " + ex.Message);
                // Disk-full is recognised only by these text fragments in the message. Answering
                // NO sets the flag that makes all later copies skip. Answering YES clears it, but
                // the item that failed is not retried here. Either way the caller is told.
                if (ex.Message.Contains("STG_E_MEDIUMFULL") || ex.Message.Contains("MAPI_E_NOT_ENOUGH_DISK"))
                {
                    if (SysUtil.ShowAlert("PrinoVex PST Merge", "Please free up drive space and click YES to continue or NO to cancel.", Choice.YES_NO, IconType.ERROR) == System.Windows.Forms.DialogResult.No)
                    {
                        m_IsDriveFull = true;
                    }
                    else
                        m_IsDriveFull = false;
                }
                // The exception is always rethrown after logging, even when the user chose to
                // continue, so the caller still sees that this item failed.
                throw;
            }
        }

        /// <summary>
        /// Method to check whether selected folder is selected before or not.
        /// </summary>
        /// <param name="f_strFolderToSearch"  type="Folder path"></param>
        /// <returns>ret: Boolean value</returns>
        public bool checkFolderName(string f_strFolderToSearch)
        {
            // Case-insensitive linear search of folderList. createNewMergePst clears that list, so
            // each new destination PST starts with no folders marked as merged. If the list is
            // null, the resulting exception is logged and the method returns false.
            bool ret = false;
            try
            {
                foreach (string f_strFolderName in folderList)
                {
                    if (f_strFolderName.Equals(f_strFolderToSearch, StringComparison.OrdinalIgnoreCase))
                    {
                        ret = true;//The folder already exists or merged
                        break;
                    }
                } 
            }
            catch (Exception ex)
            {
                m_objLog4Net.Error(" RedemptionClass - checkFolderName() : " + ex.Message);
                m_objLog4Net.Error("Stacktrace " + ex.StackTrace);
            }
            return ret;
        }
        /// <summary>
        /// Method to check duplicate item in a destination PST file,
        /// </summary>
        /// <param name="f_strFinal"  type="path of email to check duplication"></param>
        /// <returns> ret : Boolean value</returns>
        public bool checkDuplicateItem(string f_strFinal)
        {
            bool ret = false;
            try
            {
                // Same search as checkFolderName, but over uniqueItemList. An item path that
                // differs only in letter case, for example "...\INBOX\a" against "...\Inbox\a",
                // counts as a duplicate.
                foreach (string f_strItemPath in uniqueItemList)
                {
                    if (f_strItemPath.Equals(f_strFinal, StringComparison.OrdinalIgnoreCase))
                    {
                        ret = true;//The item already exists or merged
                        break;
                    }
                } 
            }
            catch (Exception ex)
            {
                m_objLog4Net.Error(" RedemptionClass - checkDuplicateItem() : " + ex.Message);
                m_objLog4Net.Error("Stacktrace " + ex.StackTrace);
            }
            return ret;
        }
        /// <summary>
        /// This Method checks validity and corruption of PST file.
        /// </summary>
        /// <param name="p_strPstPath"  type="PST file path to verify integrity"></param>
        /// <param name="p_bIsCorrupt"  type="For getting the result (ref : Boolean value)"></param>
        public bool verifyCurruptPst(string p_strPstPath, ref bool p_bIsCorrupt)
        {
            // The return value is true when the PST cannot be used. That covers the file being
            // locked, access denied, a refused or failed password and any other logon error.
            // p_bIsCorrupt is true only in the last two cases, so the caller can tell corruption
            // from an access problem. A successful logon returns false with p_bIsCorrupt false.
            bool bRetVal = false;
            Redemption.RDOSession objVerifySession = null;
            try
            {
                objVerifySession = new RDOSession();
                // A plain logon with no password. If it succeeds, the file is treated as sound and
                // the finally block closes it again straight away.
                m_objVerifyStore = objVerifySession.LogonPstStore(p_strPstPath, 2);
                p_bIsCorrupt = false;
            }
            catch (Exception ex)
            {
                // The locked-file and access-denied cases are recognised only by these English
                // message fragments. Both report the problem to the user and return true with
                // p_bIsCorrupt false.
                if (ex.Message.Contains("Close any application that is using this file, and then try again"))
                {
                    SysUtil.ShowAlert("PrinoVex PST Merge", @"The tool cannot access """ + p_strPstPath + @""" file. Please check if the file is opened in any other application and try again.", Choice.OK, IconType.ERROR);
                    p_bIsCorrupt = false;
                    bRetVal = true;
                    return bRetVal;
                }
                if (ex.Message.Contains("Error: File access is denied. You do not have the permission required to access the file"))
                {
                    SysUtil.ShowAlert("PrinoVex PST Merge", @"The tool cannot access """ + p_strPstPath + @""" file. Please check you do not have the permission required to access the file.", Choice.OK, IconType.ERROR);
                    p_bIsCorrupt = false;
                    bRetVal = true;
                    return bRetVal;
                }
                // Every other logon failure leads to this prompt. Answering No marks the file as
                // corrupt without trying again.
                if (SysUtil.ShowAlert("PrinoVex PST Merge", "Is Your File Password Protected?", Choice.YES_NO, IconType.QUESTION) == DialogResult.Yes)
                {
                    try
                    {
                        FrmPassWord objFrmPassWord = new FrmPassWord();
                        objFrmPassWord.lblNameOfPst.Text = p_strPstPath;
                        objFrmPassWord.ShowDialog();
                        // The password is read from the text box after the modal dialog closes,
                        // and the form is disposed only after that read.
                        string l_strPassword = objFrmPassWord.txtPwd.Text;
                        objFrmPassWord.Dispose();
                        // If the failed first logon left the session logged off, a fresh session
                        // is used for the password attempt.
                        if (!objVerifySession.LoggedOn)
                            objVerifySession = new RDOSession();
                        m_objVerifyStore = objVerifySession.LogonPstStore(p_strPstPath, 2, Password: l_strPassword);
                        p_bIsCorrupt = false;
                        // The password is stored under the PST path, and a second check of the
                        // same file replaces the earlier password, so the map always holds the
                        // most recent password that worked.
                        if (!lstOfPwdPSTFiles.Contains(p_strPstPath))
                        {
                            lstOfPwdPSTFiles.Add(p_strPstPath, l_strPassword);
                        }
                        else
                        {
                            lstOfPwdPSTFiles[p_strPstPath] = l_strPassword;
                        }
                    }
                    catch (Exception ex1)
                    {
                        m_objLog4Net.Error(" RedemptionClass - verifyCorruptPst()- PwdProtected : " + ex1.Message);
                        // A wrong password or any other failure of the second logon is reported
                        // the same way as corruption.
                        p_bIsCorrupt = true;
                        bRetVal = true;
                    }
                }
                else
                {
                    m_objLog4Net.Error(" RedemptionClass - verifyCorruptPst() : " + ex.Message);
                    p_bIsCorrupt = true;
                    bRetVal = true;
                }
            }
            finally
            {
                // This runs on every path, including the early returns above. It drops the
                // verification store and logs the session off, so the check leaves the PST closed.
                m_objVerifyStore = null;
                if (objVerifySession.LoggedOn) objVerifySession.Logoff();
            }
            return bRetVal;
        }

        /// <summary>
        /// This method create new Destination Merge PST file
        /// </summary>
        /// <param name="p_strDestPstPath"  type="PST file path to create "></param>
        public bool createNewMergePst(string p_strDestPstPath, string strOthrname)
        {
            bool bIsMergePstCreated = false;
            try
            {
                // Resets the merged-folder counter for the new destination.
                m_iMergedFolderCnt = 0;
                string NewPST = "";
                // Only null falls back to the default name. An empty string is passed on as the
                // store name unchanged.
                if (strOthrname != null)
                {
                    NewPST = strOthrname;
                }
                else
                {
                    NewPST = "PrinoVex_Merged";
                }
                m_strPstName = NewPST;
                p_strDestPstPath = p_strDestPstPath.Trim();//Remove extra spaces from the PST path
                m_objDestRDOSession = new RDOSession();
                // Opens the destination file, creating it if it is missing, and makes this session
                // and store the destination used by getFolder, CreateFolder and DestinationLogOff.
                m_objDestinationStore = m_objDestRDOSession.LogonPstStore(p_strDestPstPath, 2, NewPST);
                rootNodeText = NewPST;
                // The root flag is true only for the duration of the addingNodesEvent call and is
                // false again afterwards.
                m_bRootflag = true;
                // Both lists are cleared before the root-node event, so duplicate-folder checks
                // for this destination start empty.
                subFolderList.Clear();
                folderList.Clear();
                addingNodesEvent(NewPST, m_bRootflag, subFolderList, 0, rootNodeText);
                m_bRootflag = false;
                // True only if logon and the root-node event both completed. Unlike copyMail,
                // failures here are not rethrown, so a false return is the only sign of an error.
                bIsMergePstCreated = true;
            }
            catch (Exception ex)
            {
                m_objLog4Net.Error(" RedemptionClass - createNewMergePst() : " + ex.Message);
                m_objLog4Net.Error("Stacktrace : " + ex.StackTrace);
                // The same disk-full prompt as copyMail. Answering No sets m_IsDriveFull, which
                // makes later copyMail calls return without copying.
                if (ex.Message.Contains("STG_E_MEDIUMFULL") || ex.Message.Contains("MAPI_E_NOT_ENOUGH_DISK"))
                {
                    if (SysUtil.ShowAlert("PrinoVex PST Merge", "Please free up drive space and click YES to continue or NO to cancel.", Choice.YES_NO, IconType.ERROR) == System.Windows.Forms.DialogResult.No)
                    {
                        m_IsDriveFull = true;
                    }
                    else
                        m_IsDriveFull = false;
                }
            }
            return bIsMergePstCreated;
        }

        /// <summary>
        /// Close connection with Destination PST file
        /// </summary>
        internal void DestinationLogOff()
        {
            try
            {
                // The root folder and then the store are saved before the session logs off, so
                // pending changes are written to the PST file first.
                m_objDestinationStore.IPMRootFolder.Save();
                m_objDestinationStore.Save();
                GC.Collect();
                m_objDestRDOSession.Logoff();
                // The COM wrappers are released only after logoff. The fields still hold the
                // released objects afterwards, so a new destination has to be opened through
                // createNewMergePst before this class is used again.
                if (m_objDestinationStore != null) Marshal.ReleaseComObject(m_objDestinationStore);
                if (m_objDestRDOSession != null) Marshal.ReleaseComObject(m_objDestRDOSession);
            }
            catch (Exception ex)
            {
                m_objLog4Net.Error(" RedemptionClass - DestinationLogOff() : " + ex.Message);
                m_objLog4Net.Error("Stacktrace : " + ex.StackTrace);
                // A failed save still logs the session off, so the file is not left open.
                if (m_objDestRDOSession.LoggedOn) m_objDestRDOSession.Logoff();
            }
        }

        /// <summary>
        /// Finds or creates, level by level, the destination folder that matches a source folder
        /// path, and returns the deepest level or null. The path's first segment is replaced by the
        /// destination store name. Each level is looked up by path, and when a destination folder
        /// has a different default item type from the source, a suffixed sibling such as
        /// "Work_Calendars" is used or created. Missing levels are added under the previous level
        /// with a folder type chosen from the source's item type.
        /// </summary>
        internal RDOFolder getFolder(RDOPstStore sourceStore, RDOFolder2 rdoSourceFolder, string folderPath)
        {
            RDOFolder newFolder = null;
            RDOFolder parentFolder = null;
            string mailStr = @"\\";
            string t_strCrntMailPath = "";
            string[] folderlist;
            string[] sourcefolderList = null;
            RDOFolder rdoSourceCntFolder = null;
            string rdoSourceCntFolderpath = null;
            string fixedstorename = null;
            int defaultSourceItemType = 0;
            bool folderExist = false;
            ArrayList splitfoldernamearray = new ArrayList();
            try
            {
                // Only "%2F" and "%25" are decoded in the whole path here. "%5C" is left in place
                // so an encoded backslash is not split as a separator, and it is decoded later,
                // per name, at creation time.
                folderPath = folderPath.Replace("%2F", "/");
                folderPath = folderPath.Replace("%25", "%");
                folderPath = folderPath.TrimStart('\\');
                sourcefolderList = folderPath.Split('\\');
                Application.DoEvents();
                // Rewrites the store segment. For example, "\\Source\Inbox\Work" becomes
                // "Dest\Inbox\Work", where Dest is the destination store name.
                for (int j = 0; j < sourcefolderList.Length; j++)
                {
                    if (j == 0)
                        t_strCrntMailPath = t_strCrntMailPath + m_objDestinationStore.Name + "\\";
                    else
                        t_strCrntMailPath = t_strCrntMailPath + sourcefolderList[j] + "\\";
                }
                t_strCrntMailPath = t_strCrntMailPath.TrimEnd('\\');
                int splitIndex = 0;
                string splitItem = null;
                int splitstage = 0;
                string indexstring = null;
                if (splitfoldernamearray == null)
                {
                }
                else
                {
                    splitfoldernamearray.Clear();
                }
                folderlist = t_strCrntMailPath.Split('\\');
                for (int i = 0; i < folderlist.Length; i++)
                {
                    try
                    {
                        Application.DoEvents();
                        newFolder = null;
                        folderExist = false;
                        // mailStr grows one level per pass: "\\Dest\" first, then "\\Dest\Inbox\"
                        // and then "\\Dest\Inbox\Work\".
                        mailStr = mailStr + folderlist[i] + "\\";
                        try
                        {
                            try
                            {
                                // Maps the current destination path back to the source store.
                                // "\\Dest\Inbox\" loses its leading backslashes and its store name
                                // and becomes "\\Source\Inbox", which is then opened through
                                // m_objSourceRDOSession to read that level's item type.
                                rdoSourceCntFolderpath = mailStr.TrimStart('\\');
                                if (rdoSourceCntFolderpath.IndexOf('\\') < 0)
                                    fixedstorename = @"\\" + sourceStore.Name;
                                else
                                {
                                    Application.DoEvents();
                                    rdoSourceCntFolderpath = rdoSourceCntFolderpath.Substring(rdoSourceCntFolderpath.IndexOf('\\'));
                                    fixedstorename = @"\\" + sourceStore.Name + rdoSourceCntFolderpath;
                                }
                                fixedstorename = fixedstorename.TrimEnd('\\');
                                rdoSourceCntFolder = m_objSourceRDOSession.GetFolderFromPath(fixedstorename);
                                defaultSourceItemType = rdoSourceCntFolder.DefaultItemType;
                            }
                            catch (Exception ex)
                            {
                                // If the source level cannot be found, the item type of the source
                                // folder passed in is used for this level instead.
                                defaultSourceItemType = rdoSourceFolder.DefaultItemType;
                            }
                            if (splitstage == 1)//For Split Folders
                            {
                                if (splitIndex == 0)
                                {
                                    if (splitfoldernamearray.Contains(indexstring) && splitItem != null)
                                    {
                                        mailStr = splitnreplace(folderlist[i-1], splitItem, mailStr);
                                        mailStr = mailStr.TrimEnd('\\');
                                        mailStr = mailStr + '\\';
                                        splitIndex = 1;

                                    }
                                }
                            }
                            // A failed lookup is ignored and leaves newFolder null, which later
                            // makes this level be created.
                            newFolder = m_objDestRDOSession.GetFolderFromPath(mailStr);
                        }
                        catch (Exception ex)
                        {
                        }
                        try
                        {
                            // The destination folder exists but holds a different kind of item
                            // than the source. The code then tries a sibling named after it with a
                            // type suffix and remembers the original name in splitfoldernamearray.
                            if (newFolder != null && newFolder.DefaultItemType != defaultSourceItemType)
                            {
                                Application.DoEvents();
                                indexstring = newFolder.Name;
                                string crntPath = mailStr.TrimEnd('\\');
                                // For mailStr "\\Dest\Inbox\Work\" with a calendar source,
                                // parenttemp is "\\Dest\Inbox" and ownnametemp is "\Work", so the
                                // lookup is "\\Dest\Inbox\Work_Calendars". If that lookup throws,
                                // newFolder keeps the folder of the mismatched type.
                                string parenttemp = crntPath.Substring(0, crntPath.LastIndexOf('\\'));
                                string ownnametemp = crntPath.Substring(crntPath.LastIndexOf('\\'));
                                // There is no default case, so item types not listed here get no
                                // suffixed lookup and keep the mismatched folder.
                                switch (defaultSourceItemType)
                                {
                                    case (int)rdoDefaultItemTypes.dtMail:
                                        parenttemp = parenttemp + ownnametemp + "_Mails";
                                        splitItem = newFolder.Name + "_Mails";
                                        splitfoldernamearray.Add(newFolder.Name);
                                        newFolder = m_objDestRDOSession.GetFolderFromPath(parenttemp);
                                        break;
                                    case (int)rdoDefaultItemTypes.dtCalendar:
                                        parenttemp = parenttemp + ownnametemp + "_Calendars";
                                        splitItem = newFolder.Name + "_Calendars";
                                        splitfoldernamearray.Add(newFolder.Name);
                                        newFolder = m_objDestRDOSession.GetFolderFromPath(parenttemp);
                                        break;
                                    case (int)rdoDefaultItemTypes.dtContact:
                                        parenttemp = parenttemp + ownnametemp + "_Contacts";
                                        splitItem = newFolder.Name + "_Contacts";
                                        splitfoldernamearray.Add(newFolder.Name);
                                        newFolder = m_objDestRDOSession.GetFolderFromPath(parenttemp);
                                        break;
                                    case (int)rdoDefaultItemTypes.dtTask:
                                        parenttemp = parenttemp + ownnametemp + "_Tasks";
                                        splitItem = newFolder.Name + "_Tasks";
                                        splitfoldernamearray.Add(newFolder.Name);
                                        newFolder = m_objDestRDOSession.GetFolderFromPath(parenttemp);
                                        break;
                                    case (int)rdoDefaultItemTypes.dtJournal:
                                        parenttemp = parenttemp + ownnametemp + "_Journals";
                                        splitItem = newFolder.Name + "_Journals";
                                        splitfoldernamearray.Add(newFolder.Name);
                                        newFolder = m_objDestRDOSession.GetFolderFromPath(parenttemp);
                                        break;
                                    case (int)rdoDefaultItemTypes.dtNote:
                                        parenttemp = parenttemp + ownnametemp + "_Notes";  
                                        splitItem = newFolder.Name + "_Notes";
                                        splitfoldernamearray.Add(newFolder.Name);
                                        newFolder = m_objDestRDOSession.GetFolderFromPath(parenttemp);
                                        break;
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            m_objLog4Net.Error(" RedemptionLibrary class ->getfolder()" + ex.Message);
                            m_objLog4Net.Error("StackTrace:" + ex.Message);
                        }

                        // folderExist makes the creation step below append the type suffix to the
                        // new folder's name. A mismatched folder on an intermediate level whose
                        // name differs from the source folder's name is kept and used as the
                        // parent.
                        if (newFolder != null && newFolder.DefaultItemType != defaultSourceItemType && newFolder.Name.ToUpper() == rdoSourceFolder.Name.ToUpper())//make sure hierarchy is clean. No parent with different type into child with different type.
                        {
                            folderExist = true;
                            newFolder = null;
                        }
                        if (newFolder != null && newFolder.DefaultItemType != defaultSourceItemType && splitstage==1)
                        {
                            if (newFolder.Name.ToUpper() == rdoSourceFolder.Parent.Name.ToUpper())
                            {
                                folderExist = true;
                                newFolder = null;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        m_objLog4Net.Error(" RedemptionLibrary class ->getfolder()" + ex.Message);
                        m_objLog4Net.Error("StackTrace:" + ex.Message);
                    }
                    if (newFolder == null)
                    {
                        // "%25" is decoded last, so an escaped "%255C" stays "%5C" and does not
                        // turn into a backslash.
                        string tfolderName = folderlist[i].Replace("%2F", "/");
                        tfolderName = tfolderName.Replace("%5C", "\\");
                        tfolderName = tfolderName.Replace("%25", "%");
                        Application.DoEvents();
                        // dtMail has no case of its own here and goes to the default branch, which
                        // creates a mail folder with the "_Mails" suffix when needed.
                        switch (defaultSourceItemType)
                        {
                            case (int)rdoDefaultItemTypes.dtCalendar:
                                if (folderExist)
                                    tfolderName = tfolderName + "_Calendars";
                                // On the first level parentFolder is still null, so any Add there
                                // throws. In the default branch that error is logged and the level
                                // stays null. In the other branches it reaches the outer handler,
                                // and the method returns null.
                                newFolder = parentFolder.Folders.Add(tfolderName, rdoDefaultFolders.olFolderCalendar);
                                break;
                            case (int)rdoDefaultItemTypes.dtContact:
                                if (folderExist)
                                    tfolderName = tfolderName + "_Contacts";
                                newFolder = parentFolder.Folders.Add(tfolderName, rdoDefaultFolders.olFolderContacts);
                                break;
                            case (int)rdoDefaultItemTypes.dtTask:
                                if (folderExist)
                                    tfolderName = tfolderName + "_Tasks";
                                newFolder = parentFolder.Folders.Add(tfolderName, rdoDefaultFolders.olFolderTasks);
                                break;
                            case (int)rdoDefaultItemTypes.dtJournal:
                                if (folderExist)
                                    tfolderName = tfolderName + "_Journals";
                                newFolder = parentFolder.Folders.Add(tfolderName, rdoDefaultFolders.olFolderJournal);
                                break;
                            case (int)rdoDefaultItemTypes.dtNote:
                                if (folderExist)
                                    tfolderName = tfolderName + "_Notes";
                                newFolder = parentFolder.Folders.Add(tfolderName, rdoDefaultFolders.olFolderNotes);
                                break;

                            default:
                                try
                                {
                                    if (folderExist)
                                        tfolderName = tfolderName + "_Mails";
                                    newFolder = parentFolder.Folders.Add(tfolderName, rdoDefaultFolders.olFolderInbox);
                                }
                                catch (Exception ex)
                                {
                                    m_objLog4Net.Error(" RedemptionLibrary class ->getfolder()" + ex.Message);
                                    m_objLog4Net.Error("StackTrace:" + ex.Message);
                                }
                                break;
                        }
                    }
                    // The folder found or created at this level becomes the parent of the next
                    // level. A null here means the next level can only be found by its path and
                    // cannot be created.
                    parentFolder = newFolder;
                    Application.DoEvents();
                }
            }
            catch (Exception ex)
            {
                m_objLog4Net.Error(" RedemptionLibrary class ->getfolder()" + ex.Message);
                m_objLog4Net.Error("StackTrace:" + ex.Message);
            }
            // Returns the deepest level reached. If the outer handler stopped the walk early, that
            // is the value from the level that failed, which is usually null.
            return newFolder;
        }

        /// <summary>
        /// Finds or creates the destination folders along a path. The first segment is mapped to
        /// the destination store, and the store root is only looked up, never created. Unlike
        /// getFolder, an existing folder is reused whatever its item type. Only the last level of a
        /// new chain gets a typed folder, taken from p_rdoSourceFolder. Returns the deepest folder,
        /// or null for a null or empty path or a failed level.
        /// </summary>
        internal RDOFolder CreateFolder(RDOPstStore p_SourceStore, RDOFolder2 p_rdoSourceFolder, string p_strFolderPath)
        {
            RDOFolder oRetFolder = null;
            RDOFolder oParentFolder = null;
            string[] folderArray = null;
            string strFolderName = null;
            RDOFolders oParentFolders = null;
            string strDestPath = "";
            try
            {
                if (!string.IsNullOrEmpty(p_strFolderPath))
                {
                    //Split path to get folders
                    folderArray = p_strFolderPath.Split(new string[] { "\\" }, StringSplitOptions.RemoveEmptyEntries);
                    // For "\\Source\Inbox\Work", the empty entries are removed, leaving "Source",
                    // "Inbox" and "Work", and strDestPath becomes "\\Dest\", then "\\Dest\Inbox\"
                    // and then "\\Dest\Inbox\Work\".
                    for (int i = 0; i < folderArray.Length; i++)
                    {
                        oRetFolder = null;
                        if (i == 0)
                        {
                            strFolderName = m_objDestinationStore.Name;
                            strDestPath = strDestPath + @"\\" + m_objDestinationStore.Name + @"\";
                        }
                        else
                        {
                            strFolderName = folderArray[i];
                            strDestPath = strDestPath + folderArray[i] + @"\";
                        }

                        // The name is decoded after strDestPath is built, so path lookups use the
                        // encoded form while new folders get the readable name.
                        strFolderName = strFolderName.Replace("%2F", "/").Replace("%5C", "\\").Replace("%25", "%");
                        // With no parent, the level can only be looked up. This applies to the
                        // root, and also to any level after one that ended up null, so nothing
                        // below a failed level is created.
                        if (oParentFolder == null)//No Parent folder available means it is a folder from Root
                        {
                            try
                            {
                                oRetFolder = m_objDestRDOSession.GetFolderFromPath(strDestPath);
                            }
                            catch (Exception exTemp1) { }
                        }
                        else//We have a parent folder which already exists
                        {
                            //Check if folder already exists
                            try
                            {
                                oRetFolder = m_objDestRDOSession.GetFolderFromPath(strDestPath);
                            }
                            catch (Exception exTemp2)
                            {
                            }
                            if (oRetFolder == null) //Folder does not exists
                            {
                                // Only the final level, i == folderArray.Length - 1, gets a
                                // special folder type, so for a calendar source "Work" becomes a
                                // calendar folder while "Inbox" above it is added as a plain
                                // folder.
                                oParentFolders = oParentFolder.Folders;//Children folders
                                try
                                {
                                    switch (p_rdoSourceFolder.DefaultItemType)
                                    {
                                        case (int)rdoDefaultItemTypes.dtMail:
                                            if (i == (folderArray.Length - 1))
                                                oRetFolder = oParentFolders.Add(strFolderName, rdoDefaultFolders.olFolderInbox);
                                            else
                                                oRetFolder = oParentFolders.Add(strFolderName);
                                            break;
                                        case (int)rdoDefaultItemTypes.dtCalendar:
                                            if (i == folderArray.Length - 1)
                                                oRetFolder = oParentFolders.Add(strFolderName, rdoDefaultFolders.olFolderCalendar);
                                            else
                                                oRetFolder = oParentFolders.Add(strFolderName);
                                            break;
                                        case (int)rdoDefaultItemTypes.dtContact:
                                            if (i == folderArray.Length - 1)
                                                oRetFolder = oParentFolders.Add(strFolderName, rdoDefaultFolders.olFolderContacts);
                                            else
                                                oRetFolder = oParentFolders.Add(strFolderName);
                                            break;
                                        case (int)rdoDefaultItemTypes.dtTask:
                                            if (i == folderArray.Length - 1)
                                                oRetFolder = oParentFolders.Add(strFolderName, rdoDefaultFolders.olFolderTasks);
                                            else
                                                oRetFolder = oParentFolders.Add(strFolderName);
                                            break;
                                        case (int)rdoDefaultItemTypes.dtJournal:
                                            if (i == folderArray.Length - 1)
                                                oRetFolder = oParentFolders.Add(strFolderName, rdoDefaultFolders.olFolderJournal);
                                            else
                                                oRetFolder = oParentFolders.Add(strFolderName);
                                            break;
                                        case (int)rdoDefaultItemTypes.dtNote:
                                            if (i == folderArray.Length - 1)
                                                oRetFolder = oParentFolders.Add(strFolderName, rdoDefaultFolders.olFolderNotes);
                                            else
                                                oRetFolder = oParentFolders.Add(strFolderName);
                                            break;
                                        default:
                                            if (i == folderArray.Length - 1)
                                                oRetFolder = oParentFolders.Add(strFolderName, rdoDefaultFolders.olFolderInbox);
                                            else
                                                oRetFolder = oParentFolders.Add(strFolderName);
                                            break;
                                    }
                                }
                                catch (Exception exTemp3)
                                {
                                    //It might already exists. Try to get it.
                                    foreach (RDOFolder oTempFolder in oParentFolder.Folders)
                                    {
                                        try
                                        {
                                            // When Add fails, the children of the parent are
                                            // searched for a folder whose decoded name matches,
                                            // ignoring case. If none matches, the level stays
                                            // null.
                                            if (oTempFolder.Name.ToLower() == strFolderName.ToLower())
                                            {
                                                oParentFolder = oTempFolder;
                                                oRetFolder = oParentFolder;
                                                break;
                                            }
                                        }
                                        catch (Exception exTemp4)
                                        {
                                            m_objLog4Net.Error(" RedemptionLibrary class ->CreateFolder()" + exTemp4.Message);
                                        }
                                    }
                                }
                            }
                        }
                        // The folder of this level becomes the parent of the next. oRetFolder is
                        // reset at the start of each pass, so the value returned belongs to the
                        // last level.
                        oParentFolder = oRetFolder;
                    }
                }
            }
            catch (Exception ex)
            {
                m_objLog4Net.Error(" RedemptionLibrary class ->CreateFolder()" + ex.Message);
                m_objLog4Net.Error("StackTrace:" + ex.Message);
            }
            return oRetFolder;
        }

        /// <summary>
        /// This method splits and replace the given string to another one.
        /// </summary>
        /// <param name="p_indexname"  type="Index of split string"></param>
        /// <param name="f_tempfldrname"  type="String to split and replace"></param>
        /// <param name="replaceFolderPath"  type="Folder Path"></param>
        /// <returns>mailStr : path of replaced String</returns>
        private string splitnreplace(string p_indexname, string f_tempfldrname, string replaceFolderPath)
        {
            string[] splitter = null;
            string mailStr = null;
            try
            {
                // Rebuilds the path, replacing one segment with f_tempfldrname. The segment is
                // replaced only when it equals p_indexname and sits third from the end of the
                // split array.
                splitter = replaceFolderPath.Split('\\');
                for (int i = 0; i <= splitter.Length - 1; i++)
                {
                    // "\\Dest\Inbox\Work\" splits into "", "", "Dest", "Inbox", "Work" and "".
                    // Index 3 is "Inbox", so with "Inbox_Mails" the result is
                    // "\\Dest\Inbox_Mails\Work\" followed by an extra backslash, because every
                    // segment, including the empty last one, gets a separator appended.
                    if (p_indexname == splitter[i] && i == splitter.Length - 3)
                    {
                        mailStr = mailStr + f_tempfldrname + '\\';
                    }
                    else
                    {
                        mailStr = mailStr + splitter[i] + '\\';
                    }
                }
            }
            catch (Exception ex)
            {
                m_objLog4Net.Error(" RedemptionLibrary class ->splitnreplace()" + ex.Message);
                m_objLog4Net.Error("StackTrace:" + ex.Message);
            }
            // Returns null if replaceFolderPath is null, since Split then throws and the error is
            // logged.
            return mailStr;
        }

        /// <summary>
        /// Creates the folder named by folderArray[index] under parentFolder, typed by the source's
        /// item type, and with a type suffix when folderExist is set. The calendar suffix here is
        /// "_Calendar", while getFolder uses "_Calendars". If the index is out of range,
        /// parentFolder is null or Add fails, the error is logged and the rdoFolder passed in is
        /// returned unchanged.
        /// </summary>
        private RDOFolder createFolderForType(RDOFolder rdoFolder, RDOFolder parentFolder,
                                            string[] folderArray, int defaultSourceItemType, bool folderExist, int index)
        {
            string tempFolderName;
            try
            {
                // The name is decoded in the same order as in getFolder, with "%25" last, so
                // "%255C" becomes "%5C" and not a backslash.
                tempFolderName = folderArray[index].Replace("%2F", "/");
                tempFolderName = tempFolderName.Replace("%5C", "\\");
                tempFolderName = tempFolderName.Replace("%25", "%");
                switch (defaultSourceItemType)
                {
                    // The dtMail case and the default case both create a mail folder.
                    case (int)rdoDefaultItemTypes.dtMail:
                        if (folderExist)
                            tempFolderName = tempFolderName + "_Mails";
                        rdoFolder = parentFolder.Folders.Add(tempFolderName, rdoDefaultFolders.olFolderInbox);
                        break;

                    case (int)rdoDefaultItemTypes.dtCalendar:
                        if (folderExist)
                            tempFolderName = tempFolderName + "_Calendar";
                        rdoFolder = parentFolder.Folders.Add(tempFolderName, rdoDefaultFolders.olFolderCalendar);
                        break;

                    case (int)rdoDefaultItemTypes.dtContact:
                        if (folderExist)
                            tempFolderName = tempFolderName + "_Contacts";
                        rdoFolder = parentFolder.Folders.Add(tempFolderName, rdoDefaultFolders.olFolderContacts);
                        break;

                    case (int)rdoDefaultItemTypes.dtTask:
                        if (folderExist)
                            tempFolderName = tempFolderName + "_Tasks";
                        rdoFolder = parentFolder.Folders.Add(tempFolderName, rdoDefaultFolders.olFolderTasks);
                        break;

                    case (int)rdoDefaultItemTypes.dtJournal:
                        if (folderExist)
                            tempFolderName = tempFolderName + "_Journals";
                        rdoFolder = parentFolder.Folders.Add(tempFolderName, rdoDefaultFolders.olFolderJournal);
                        break;

                    case (int)rdoDefaultItemTypes.dtNote:
                        if (folderExist)
                            tempFolderName = tempFolderName + "_Notes";
                        rdoFolder = parentFolder.Folders.Add(tempFolderName, rdoDefaultFolders.olFolderNotes);
                        break;
                    default:
                        try
                        {
                            if (folderExist)
                                tempFolderName = tempFolderName + "_Mails";
                            rdoFolder = parentFolder.Folders.Add(tempFolderName, rdoDefaultFolders.olFolderInbox);
                            
                            }
                        catch (Exception ex)
                        {
                            m_objLog4Net.Error("PSTMerge    ->  getFolder    ->  " + ex.Message);
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                m_objLog4Net.Error(" RedemptionLibrary class ->createfopldertype()" + ex.Message);
                m_objLog4Net.Error("StackTrace:" + ex.Message);
            }
            return rdoFolder;
        }

        /// <summary>
        /// Method to get date and time in ANSI standard format i.e. yyyy-mm-dd hh:mm:ss
        /// </summary>
        /// <param name="p_iYear ,p_iMonth ,p_iDay,p_iHr,p_iMin,p_iSec "  type="Year, month, date, hour , minute, second"></param>
        /// <returns>ANSIDate : the given date and time as formatted text</returns>
        private string ANSIDateFormat(int p_iYear, int p_iMonth, int p_iDay, int p_iHr, int p_iMin, int p_iSec, bool OnlyDate)
        {
            int day = 0;
            int month = 0;
            int hour = 0;
            int min = 0;
            int sec = 0;
            string strDay = "";
            string strMonth = "";
            string strYear = "";
            string strHr = "";
            string strMin = "";
            string strSec = "";
            string ANSIDate = "";

            try
            {
                month = p_iMonth;
                day = p_iDay;
                hour = p_iHr;
                min = p_iMin;
                sec = p_iSec;
                strYear = p_iYear.ToString();

                // Each part except the year is padded to two digits only when it is below 10. A
                // month of 3 becomes "03", while 12 stays "12". The year is printed as it is, so a
                // year of 987 stays "987".
                if (month < 10)
                {
                    strMonth = "0" + month.ToString();
                }
                else
                {
                    strMonth = month.ToString();
                }

                if (day < 10)
                {
                    strDay = "0" + day.ToString();
                }
                else
                {
                    strDay = day.ToString();
                }
                if (hour < 10)
                {
                    strHr = "0" + hour.ToString();
                }
                else
                {
                    strHr = hour.ToString();
                }
                if (min < 10)
                {
                    strMin = "0" + min.ToString();
                }
                else
                {
                    strMin = min.ToString();
                }
                if (sec < 10)
                {
                    strSec = "0" + sec.ToString();
                }
                else
                {
                    strSec = sec.ToString();
                }

                System.Text.StringBuilder sb = new System.Text.StringBuilder(100);

                // With OnlyDate set, only the "yyyy-mm-dd" part is produced, and the time values
                // are formatted but not used.
                if (OnlyDate)
                {
                    sb.AppendFormat("{0}-{1}-{2}", strYear, strMonth, strDay);
                }
                else
                {
                    sb.AppendFormat("{0}-{1}-{2} {3}:{4}:{5}", strYear, strMonth, strDay, strHr, strMin, strSec);
                }
                ANSIDate = sb.ToString();
            }
            catch (Exception ex)
            {
                m_objLog4Net.Error("RedemptionLibrary class -> ANSIDateFormat() : " + ex.Message);
                m_objLog4Net.Error("Stack Trace :: " + ex.StackTrace);
            }

            return ANSIDate;
        }
    }
}
