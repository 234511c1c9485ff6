/*
 * Copies the contents of one source PST store into an already open destination store through the
 * Redemption library, in one of three modes that mergePst picks from its flags: a merge into
 * matching destination folder paths, a join of the whole source under a new top folder named after
 * the file, or a contacts merge. mergePst opens the source session, stores the options in shared
 * fields, runs the chosen mode and then logs the source off. In a join, iterateFolders walks the
 * source tree depth first; getFolderFromDestPST or getFolderFromNewPst finds or creates each
 * matching destination folder, and then the items are copied. Progress, item counts and tree nodes
 * reach the caller only through the event raisers. Shared fields such as m_iFolderCnt,
 * m_IsDriveFull, m_objDestFolder and subFolderList carry state between these calls, so their order
 * matters.
 */
using System;
using System.Collections.Specialized;
using System.IO;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using Redemption;
using Application = System.Windows.Forms.Application;

namespace PSTMerge
{
    internal partial class RedemptionLibrary
    {

        #region -- MergeRootItems --

        /// <summary>
        /// Copies each item of a source root folder into the destination store's IPM root folder
        /// and raises an item-count event after each copy. With p_bRemoveDuplicate set, an item is
        /// skipped when the destination root already holds an item from the same sender whose
        /// received time falls inside a window built from this item's time. Any exception ends the
        /// loop for the rest of the folder; it is logged and not rethrown.
        /// </summary>
        public void mergeRootItems(Redemption.RDOFolder p_objRootFolder, long p_lngItemTrack, bool p_bRemoveDuplicate)
        {
            try
            {
                int iItemCnt = 0;
                string strSubject = "";
                string strSenderAddress;
                // Cleared at the start of each call, so nothing in it carries over from an earlier
                // root folder.
                uniqueItemList.Clear();

                foreach (RDOMail objRootItem in p_objRootFolder.Items)
                {
                    iItemCnt++;

                    if (m_bIsDemoVer)
                    {
                        // The counter is raised before this check, so items one to five are
                        // processed and the sixth one ends the loop.
                        if (iItemCnt > 5)
                            break;
                    }

                    // A null or empty subject becomes "", and any other subject is trimmed at both
                    // ends.
                    if (string.IsNullOrEmpty(objRootItem.Subject))
                        strSubject = "";
                    else
                    {
                        strSubject = objRootItem.Subject;
                        strSubject = strSubject.Trim();
                    }
                    if (string.IsNullOrEmpty(objRootItem.SenderEmailAddress))
                        strSenderAddress = "";
                    else
                        strSenderAddress = objRootItem.SenderEmailAddress;

                    if (p_bRemoveDuplicate == true)
                    {
                        // Each single quote is doubled so that a quote inside the value cannot
                        // close the quoted literal in the Find filter; for example O'Neil becomes
                        // O''Neil.
                        if (string.IsNullOrEmpty(strSubject))
                        { }
                        else
                            strSubject = strSubject.Replace("'", "''");

                        if (string.IsNullOrEmpty(strSenderAddress))
                        { }
                        else
                            strSenderAddress = strSenderAddress.Replace("'", "''");

                        string StartDateTime;
                        string EndDateTime;
                        // The window bounds come from createStartDateTime and createEndDateTime,
                        // which take the time parts in the order day, month, second, minute, hour,
                        // year. The two bounds become the lower and upper limits on ReceivedTime
                        // in the filter.
                        if (objRootItem.ReceivedTime.ToString() != "")
                        {
                            StartDateTime = createStartDateTime(objRootItem.ReceivedTime.Day, objRootItem.ReceivedTime.Month, objRootItem.ReceivedTime.Second, objRootItem.ReceivedTime.Minute, objRootItem.ReceivedTime.Hour, objRootItem.ReceivedTime.Year);
                            EndDateTime = createEndDateTime(objRootItem.ReceivedTime.Day, objRootItem.ReceivedTime.Month, objRootItem.ReceivedTime.Second, objRootItem.ReceivedTime.Minute, objRootItem.ReceivedTime.Hour, objRootItem.ReceivedTime.Year);
                        }
                        else
                        {
                            StartDateTime = "";
                            EndDateTime = "";
                        }
                        // Only the items directly in the destination IPM root are searched, so a
                        // match that sits in a subfolder does not count as a duplicate.
                        Redemption.RDOItems tmpFindItems = m_objDestinationStore.IPMRootFolder.Items;
                        RDOMail tmpFindRDOMail = tmpFindItems.Find(
                                                                    "[SenderEmailAddress] = '" + strSenderAddress +
                                                                    "'and [ReceivedTime] >= '" + StartDateTime +
                                                                    "' and [ReceivedTime] <= '" + EndDateTime + "'"
                        );

                        // A null result means no destination item matched the sender and time
                        // window, and only then is the item copied.
                        if (tmpFindRDOMail == null)
                        {
                            // The counter is a by-value parameter, so each copy raises only this
                            // call's running total; for example, a call that starts at 10 reports
                            // 11 for its first copied item.
                            p_lngItemTrack++;
                            objRootItem.CopyTo(m_objDestinationStore.IPMRootFolder);
                            MergeRootItemProgress_C(p_lngItemTrack, p_objRootFolder.Name);
                        }
                    }
                    else
                    {
                        p_lngItemTrack++;
                        objRootItem.CopyTo(m_objDestinationStore.IPMRootFolder);
                        MergeRootItemProgress_C(p_lngItemTrack, p_objRootFolder.Name);
                    }
                }

            }
            catch (Exception ex)
            {
                // Because the try block wraps the whole loop, a failure on one item also skips
                // every later item of this folder.
                m_objLog4Net.Error(" RedemptionLibrary class -> mergerootitems() : " + ex.Message);
                m_objLog4Net.Error("StackTrace:" + ex.StackTrace);
            }
        }

        #endregion -- MergeRootItems --


        #region -- MergePST --
        /// <summary>
        ///             Method to perform Merging of all Outlook PST Files
        /// </summary>
        /// <param name="p_strSourcePstPath"></param>
        /// <param name="iPstCnt"></param>
        public void mergePst(string p_strSourcePstPath, int iPstCnt, bool p_bIsMerge, bool p_bIsMergecontacts, bool p_bRemoveDuplicates, bool p_bExcludeDeletedItems)
        {
            try
            {
                // addItemToDestination reads this flag to decide whether each copied item is keyed
                // and checked for duplicates.
                m_blbtnDuplicate = p_bRemoveDuplicates;

                // Both counters start from the receiver's values, so the duplicate and item totals
                // keep growing across all sources of one run; addItemToDestination raises them and
                // passes them on through RedLib_dgvCnt.
                f_iDup = m_objReciever.m_iDup;

                f_iItm = m_objReciever.m_iItm;

                m_bMergeContact = p_bIsMergecontacts;
                m_bMerge = p_bIsMerge;

                // The duplicate table is emptied for each source. m_DupItems, however, is created
                // only when it is null, so its keys last across sources, and an item that matches
                // one copied from an earlier source is also treated as a duplicate.
                if (p_bRemoveDuplicates)
                {
                    m_DupItemsDataTable.Rows.Clear();
                }

                if (m_DupItems == null)
                {
                    m_DupItems = new ListDictionary();
                }

                // Only the file name is kept; it becomes the first column of each line written to
                // the duplicates file.
                m_strSourcePstPath = Path.GetFileName(p_strSourcePstPath);
                m_iFolderCnt = 0;  //Reset the folder count
                int iPercent = 0;
                float fPercentVal = 0;
                string strFolderName = "";                
                m_iPstCnt = iPstCnt;

                // Password-protected files are looked up by their full path, and the stored
                // password is passed to the logon. Both branches open a new source session.
                if (lstOfPwdPSTFiles.Contains(p_strSourcePstPath))
                {
                    m_objSourceRDOSession = new RDOSession();

                    m_objSourceStore = m_objSourceRDOSession.LogonPstStore(p_strSourcePstPath, 2, "", lstOfPwdPSTFiles[p_strSourcePstPath].ToString(), null);
                }
                else
                {
                    m_objSourceRDOSession = new RDOSession();
                    m_objSourceStore = m_objSourceRDOSession.LogonPstStore(p_strSourcePstPath, 2, "", null, null);
                }


                // Mode choice: with neither flag set the source is joined, with only the merge
                // flag set it is merged into the matching paths, and whenever the contacts flag is
                // set the contacts merge runs, whatever the merge flag says.
                if (p_bIsMerge == false && p_bIsMergecontacts == false)
                {
                    joinPST(p_strSourcePstPath, iPstCnt, p_bExcludeDeletedItems, ref iPercent, ref fPercentVal, ref strFolderName);
                }
                else if (p_bIsMerge == true && p_bIsMergecontacts == false)
                {
                    mergePSTToDestination(p_strSourcePstPath, iPstCnt, p_bRemoveDuplicates, p_bExcludeDeletedItems, iPercent, fPercentVal, strFolderName, p_bIsMergecontacts);
                }
                else
                {
                    mergecontactfunction(m_objSourceStore, m_objDestinationStore, iPstCnt, p_bRemoveDuplicates, m_bMergeContact);
                }

                // The completion status goes out only when the receiver's flag says the run is
                // complete. The source is logged off in either case.
                if (m_objReciever.m_blComplete == true)
                {
                    OnCompleteProcess_C("Completed");
                }
                // Logoff has to come after the mode has run, because every mode reads
                // m_objSourceStore, and this call releases that COM object.
                sourceLogoff();




            }
            catch (Exception ex)
            {
                m_objLog4Net.Error(" RedemptionLibrary class -> mergePST() : " + ex.Message);
                m_objLog4Net.Error("StackTrace:" + ex.StackTrace);
                // A source that could not be merged is logged off too, and the receiver is told.
                sourceLogoff();
                throw;
            }

        }


        /// <summary>
        /// Logs the source session off when it is logged on, then releases the COM references held
        /// by the store and session fields. If the session field is null, reading LoggedOn throws,
        /// the catch logs the exception, and neither release runs.
        /// </summary>
        private void sourceLogoff()
        {
            try
            {
                if (m_objSourceRDOSession.LoggedOn == true)
                {
                    GC.Collect();
                    m_objSourceRDOSession.Logoff();
                }
                if (m_objSourceStore != null)
                    Marshal.ReleaseComObject(m_objSourceStore);
                if (m_objSourceRDOSession != null)
                    Marshal.ReleaseComObject(m_objSourceRDOSession);
            }
            catch (Exception ex)
            {
                m_objLog4Net.Error(" RedemptionLibrary class -> sourcelogoff() : " + ex.Message);
                m_objLog4Net.Error("StackTrace:" + ex.StackTrace);
            }
        }

        /// <summary>
        ///             Method to perform Merging into destination PST
        /// </summary>
        /// <param name="p_strSourcePstPath"></param>
        /// <param name="iPstCnt"></param>
        private void mergePSTToDestination(string p_strSourcePstPath, int iPstCnt, bool p_bRemoveDuplicates, bool p_bExcludeDeletedItems, int f_iPercent, float f_fPercentVal, string f_strFolderName, bool p_mergcontacts)
        {
            try
            {
                // Both counters are reset here, so the percentage reflects only this source's top
                // folders.
                m_iFolderCnt = 0;
                m_iTotalFolderCount = 0;
                int iSourceCnt = m_objSourceStore.IPMRootFolder.Folders.Count;
                m_bMergeContact = p_mergcontacts;
                m_bExcludeDeletedItems = p_bExcludeDeletedItems;
        
                // CreateDirectory does nothing when the folder already exists, so repeating this
                // for every source does no harm.
                string strMSGFolderPath = Path.GetTempPath() + "MSG";


                Directory.CreateDirectory(strMSGFolderPath);
               
                // Both lists are rebuilt for each source. mergePSTItems looks up m_folderList by
                // folder path to find the destination folder that backs a tree node.
                m_folderList = new ListDictionary();
                m_dupFolderList = new ListDictionary();


                // The cast gives access to FolderPath, which is the prefix of every folder path
                // built below.
                RDOFolder2 tmpRootFolder = (RDOFolder2)m_objSourceStore.IPMRootFolder;

                //copy root messages
               if( m_objSourceStore.IPMRootFolder.Items.Count>0)
                mergePSTExec(m_objSourceStore, m_objSourceStore.IPMRootFolder, tmpRootFolder.FolderPath);
                // Items in the source root do not count as a step, so the percentage reaches 100
                // after the last top folder; with four top folders the steps are 25, 50, 75 and
                // 100.
                m_iTotalFolderCount = m_objSourceStore.IPMRootFolder.Folders.Count;
                for (int i1 = 1; i1 <= m_objSourceStore.IPMRootFolder.Folders.Count; i1++)
                {
                    // When deleted items are excluded, the folder named m_strAlterFoldName is
                    // skipped but still counted. No progress event is raised for it, but later
                    // percentages stay on the same scale.
                    RDOFolder tmpSourceFolder = m_objSourceStore.IPMRootFolder.Folders[i1];
                    //  check the account setting...
                    if (m_bExcludeDeletedItems == true && tmpSourceFolder.Name == m_strAlterFoldName)
                    {
                        m_iFolderCnt++;
                        continue;
                    }

                    // The path given to the recursion is the source root's FolderPath plus a
                    // backslash and the folder name, for example \\Store\Inbox.
                    mergePSTItems(m_objSourceStore, tmpSourceFolder, tmpRootFolder.FolderPath + "\\" + tmpSourceFolder.Name);

                    m_iFolderCnt++;
                    // The cast to float avoids integer division; for example, 1 of 3 folders gives
                    // 33.33, which becomes 33 after truncation.
                    f_fPercentVal = ((float)m_iFolderCnt / (float)m_iTotalFolderCount) * 100;
                    f_iPercent = (int)(f_fPercentVal);
                    MergeProgress_C(f_iPercent);
                }

            }
            catch (Exception ex)
            {
                // An exception ends the remaining top folders of this source. Because it is not
                // rethrown, mergePst still checks for completion and logs the source off.
                m_objLog4Net.Error(" RedemptionLibrary class -> mergepsttoDestionation() : " + ex.Message);
                m_objLog4Net.Error("StackTrace:" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Merges one source folder and every subfolder below it into the same path of the
        /// destination, then shows the folder in the merged-file tree under the root node.
        /// </summary>
        /// <param name="p_SourceStore">Source store object</param>
        /// <param name="p_objFolder">Source folder object</param>
        /// <param name="p_strFolderPath">Hierarchy path of the folder, such as \\Store\Folder</param>
        private void mergePSTItems(RDOPstStore p_SourceStore, RDOFolder p_objFolder, string p_strFolderPath)
        {
            try
            {
                // PFldrname gets the path before any item of this folder is merged.
                PFldrname(p_strFolderPath);
                // This folder's own items are merged before the recursion goes into its
                // subfolders. Each child path is the parent path plus a backslash and the child
                // name, so the destination keeps the same tree.
                mergePSTExec(p_SourceStore, p_objFolder, p_strFolderPath);
                for (int i = 1; i <= p_objFolder.Folders.Count; i++)
                {
                    RDOFolder l_objSubFolder = p_objFolder.Folders[i];
                    mergePSTItems(p_SourceStore, l_objSubFolder, p_strFolderPath + "\\" + l_objSubFolder.Name);
                }

                // Only top folders become tree nodes, and only the ones that were merged: in
                // contacts mode the other folders are never created in the destination.
                if (p_objFolder.Parent.EntryID != p_SourceStore.IPMRootFolder.EntryID || !m_folderList.Contains(p_strFolderPath))
                    return;

                RDOFolder l_objDestFolder = (RDOFolder)m_folderList[p_strFolderPath];
                // subFolderList is a shared field that is rebuilt here from the destination
                // folder's subfolder names and handed to the node event below.
                subFolderList.Clear();
                foreach (RDOFolder l_objDestSubFolder in l_objDestFolder.Folders)
                {
                    subFolderList.Add(l_objDestSubFolder.Name);
                }

                // A folder name gets one node per run; a later source only updates its count.
                if (checkFolderName(p_objFolder.Name))
                {
                    MergeRootItemProgress_C(l_objDestFolder.Items.Count, p_objFolder.Name);
                }
                else
                {
                    folderList.Add(p_objFolder.Name);
                    // The node text joins the name and the count, for example "Inbox [42]". The
                    // count is read from the destination folder, so it also includes items copied
                    // from earlier sources.
                    addingNodesEvent(p_objFolder.Name + " [" + l_objDestFolder.Items.Count + "]", false, subFolderList, l_objDestFolder.Items.Count, rootNodeText);
                }
            }
            catch (Exception ex)
            {
                // Each recursive call catches its own exceptions, so a failing subfolder does not
                // stop its siblings or the parent's node step.
                m_objLog4Net.Error(" RedemptionLibrary class -> mergePSTItems() : " + ex.Message);
                m_objLog4Net.Error("StackTrace:" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Copies one item into the destination folder. When duplicates are removed, an item whose
        /// folder, subject, sender and received time were already copied in this run is skipped
        /// and written to the duplicates file instead.
        /// </summary>
        /// <param name="p_objDestFolder">Destination folder object</param>
        /// <param name="p_objMail">Source item</param>
        private void addItemToDestination(RDOFolder p_objDestFolder, RDOMail p_objMail)
        {
            try
            {
                // m_iItm counts every item passed in, including duplicates and failed copies,
                // while f_iItm counts only the items that were copied.
                m_iItm++;
                if (m_blbtnDuplicate)
                {
                    DateTime l_dtReceived = p_objMail.ReceivedTime;
                    string l_strReceived = ANSIDateFormat(l_dtReceived.Year, l_dtReceived.Month, l_dtReceived.Day, l_dtReceived.Hour, l_dtReceived.Minute, l_dtReceived.Second, false);
                    // The key is an MD5 hash of the destination folder path, subject, sender and
                    // formatted received time joined by "|". Because the destination path is part
                    // of the key, the same message in two different folders is not treated as a
                    // duplicate.
                    string l_strKey = createMD5Hash(((RDOFolder2)p_objDestFolder).FolderPath + "|" + p_objMail.Subject + "|" + p_objMail.SenderEmailAddress + "|" + l_strReceived);
                    if (m_DupItems.Contains(l_strKey))
                    {
                        f_iDup++;
                        // The duplicate line holds the source file name, the source folder path,
                        // the subject, the sender and the received time, separated by commas.
                        PstMergeFrm.strmwrFile.WriteLine(m_strSourcePstPath + "," + ((RDOFolder2)p_objMail.Parent).FolderPath + "," + p_objMail.Subject + "," + p_objMail.SenderEmailAddress + "," + l_strReceived);
                    }
                    else
                    {
                        copyMail(p_objMail, (RDOFolder2)p_objDestFolder);
                        // The key is stored only after copyMail returns. If the copy throws, no
                        // key is kept and neither counter changes, so a later identical item is
                        // tried again.
                        m_DupItems.Add(l_strKey, null);
                        f_iItm++;
                    }
                }
                else
                {
                    copyMail(p_objMail, (RDOFolder2)p_objDestFolder);
                    f_iItm++;
                }
                // The counters are pushed after every item, whether it was copied or counted as a
                // duplicate.
                RedLib_dgvCnt(f_iDup, f_iItm);
            }
            catch (Exception ex)
            {
                m_objLog4Net.Error(" RedemptionLibrary class -> addItemToDestination() : " + ex.Message);
                m_objLog4Net.Error("StackTrace:" + ex.StackTrace);
            }
        }

        // Raisers of the progress events.
        private void MergeProgress_C(int p_iPercentVal)
        {
            // Receives the whole-number percentage of top folders done for the current source.
            progressEvent(p_iPercentVal);
        }

        private void MergeProgressM_C(int p_iMergedFoldCnt)
        {
            // In a join this is raised once per source, with that source's position in the run.
            mergedFoldCntEvent(p_iMergedFoldCnt);
        }

        private void MergeFldrMsgProgress_C(int p_iPstCnt, string p_strPstPath, string p_strFoldName)
        {
            labelEvent(p_iPstCnt, p_strPstPath, p_strFoldName);
        }

        /// <summary>
        /// The count is used in two ways: as a running total of copied root items, and as the
        /// refreshed item count of a destination folder whose name already has a node.
        /// </summary>
        private void MergeRootItemProgress_C(long p_lngItemCnt, string p_strFolderName)
        {
            itemCountEvent(p_lngItemCnt, p_strFolderName);
        }

        private void OnCompleteProcess_C(string p_strStatus)
        {
            // mergePst sends "Completed" here once the receiver marks the run as complete.
            m_UpdtPstStts(p_strStatus);
        }

        public void addnode(string p_foldername, string p_defaultType)
        {
        }

        /// <summary>
        /// Join PST code:
        /// - to handle conditions for root folder items
        /// </summary>
        /// <param name="p_strSourcePstPath"></param>
        /// <param name="iPstCnt"></param>
        /// <param name="p_bExcludeDeletedItems"></param>
        /// <param name="iPercent"></param>
        /// <param name="fPercentVal"></param>
        /// <param name="strFolderName"></param>
        private void joinPST(string p_strSourcePstPath, int iPstCnt, bool p_bExcludeDeletedItems, ref int f_iPercent, ref float f_fPercentVal, ref string f_strFolderName)
        {
            // These locals are declared outside the try block so that they stay in scope across
            // the whole join.
            RDOFolder2 objDestRDOFolder = null; int TotalItemCount = 0; string strAcctName = null; RDOFolder objRootFolder = null;

            try
            {
                m_iFolderCnt = 0;
                // The joined top folder takes the file name without its extension; for example, a
                // source at C:\Data\archive.pst gives archive.
                m_FileNameWithoutExt = Path.GetFileNameWithoutExtension(p_strSourcePstPath);

                try
                {
                    // A name collision gets the source count added in brackets, for example
                    // "archive" becomes "archive(2)". If the second Add or the first one fails for
                    // another reason, the outer catch ends the join for this source.
                    m_objDestFolder = m_objDestinationStore.IPMRootFolder.Folders.Add(m_FileNameWithoutExt, null);
                }
                catch (Exception ex)
                {
                    // A collision is recognised only by the text of the exception message; for
                    // example, a third source also named archive gets a folder called archive(3).
                    if (ex.Message.Contains("Error in IMAPIFolder.CreateFolder: MAPI_E_COLLISION"))
                    {
                        m_FileNameWithoutExt = m_FileNameWithoutExt + "(" + iPstCnt + ")";
                        m_objDestFolder = m_objDestinationStore.IPMRootFolder.Folders.Add(m_FileNameWithoutExt, null);
                    }
                    else
                        throw;
                }

                m_strSavePath = null;
                MergeProgressM_C(iPstCnt);

                m_iTotalFolderCount = 0;

                objRootFolder = m_objSourceStore.IPMRootFolder;
                // With three top folders the total is 4, so copying the root items alone already
                // reports 25 percent.
                m_iTotalFolderCount = m_objSourceStore.IPMRootFolder.Folders.Count + 1; //+ 1 is for root folder items in pst. we will run loop once for root items.

                f_strFolderName = m_objDestFolder.Name;
                TotalItemCount = objRootFolder.Items.Count;
                int defaultItemTypePhysical = m_objDestFolder.DefaultItemType;
                RDOFolder2 objFold1 = (RDOFolder2)m_objDestFolder;
                string destFolderPath = objFold1.FolderPath;

                // Empty entries are removed, so the leading double backslash of a path such as
                // \\Dest\archive gives ["Dest", "archive"], and the first element is the store
                // name.
                string[] folderPathArr = destFolderPath.Split(new string[] { @"\" }, StringSplitOptions.RemoveEmptyEntries);
                string strStoreName = folderPathArr[0];
                m_bRootflag = true;
                // The store node is added before the node for the joined folder, which carries the
                // count of root items in the source.
                m_objReciever.addMainNode(m_objDestinationStore.Name);
                m_objReciever.addRootNodeToTreeView(f_strFolderName, defaultItemTypePhysical, destFolderPath, strAcctName, TotalItemCount);
                m_ParentFolderText = f_strFolderName;

                objDestRDOFolder = (Redemption.RDOFolder2)m_objDestFolder;


                #region -- Copy Root Folder messsages --

                subFolderList.Clear();

                // The source root's items go straight into the joined folder rather than into a
                // subfolder.
                if (m_objSourceStore.IPMRootFolder.Items.Count > 0)
                {
                    foreach (RDOMail objMail in m_objSourceStore.IPMRootFolder.Items)
                    {
                        try
                        {
                            #region -- Drive Space Checking --

                            // m_IsDriveFull is set by the disk-full prompt in the catch below; it
                            // is checked before each item so that a No answer ends the copy.
                            if (m_IsDriveFull)
                                break;

                            #endregion -- Drive Space Checking --

                            #region -- Additional PST Files Check --

                            // When the size check returns true, m_bIsNewPST is set and the target
                            // changes to the destination store's IPM root. m_objDestFolder keeps
                            // that value, so the folder loop below also builds its paths from it.
                            if (checkMergePSTFileSize())
                            {
                                m_bIsNewPST = true;
                                m_objDestFolder = m_objDestinationStore.IPMRootFolder;
     
                            }

                            #endregion -- Additional PST Files Check --

                            // The comparison is exact, so a class not in this list, such as
                            // IPM.Note.SMIME or a custom class, goes through a temporary MSG file
                            // and Import, while the listed classes are copied directly with
                            // CopyTo.
                            if (objMail.MessageClass != "IPM.Note"
                                && objMail.MessageClass != "IPM.Appointment"
                                && objMail.MessageClass != "IPM.Task"
                                && objMail.MessageClass != "IPM.TaskRequest.Accept"
                                && objMail.MessageClass != "IPM.TaskRequest.Decline"
                                && objMail.MessageClass != "IPM.TaskRequest"
                                && objMail.MessageClass != "IPM.TaskRequest.Update"
                                && objMail.MessageClass != "IPM.StickyNote"
                                && objMail.MessageClass != "IPM.Activity"
                                && objMail.MessageClass != "IPM.DistList"
                                && objMail.MessageClass != "IPM.Contact")
                            {
                                RDOMail objSaveMail = null;
                                // The same temporary file name is used for every item, so each
                                // SaveAs overwrites the file left by the item before.
                                m_strSavePath = Path.GetTempPath() + "import.msg";

                                objMail.SaveAs(m_strSavePath, rdoSaveAsType.olMSGUnicode);

                                // A new item of the folder's default type is created first; Import
                                // then fills it from the MSG file, and Save commits it.
                                objSaveMail = m_objDestFolder.Items.Add(m_objDestFolder.DefaultItemType);

                                objSaveMail.Import(m_strSavePath, rdoSaveAsType.olMSGUnicode);

                                objSaveMail.Save();
                            }
                            else
                            {
                                objMail.CopyTo(m_objDestFolder);
                            }
                        }
                        catch (Exception ex)
                        {
                            // A failure on one item is logged and the loop goes on with the next
                            // item; the failed item is not tried again.
                            m_objLog4Net.Error(" RedemptionLibrary class -> joinPST() : " + ex.Message);
                            m_objLog4Net.Error("StackTrace:" + ex.StackTrace);

                            // A disk-full error is recognised by its message text. A No answer
                            // sets the flag, which ends this loop and the folder loop below; a Yes
                            // answer clears it and carries on with the next item.
                            if (ex.Message.Contains("STG_E_MEDIUMFULL") || ex.Message.Contains("MAPI_E_NOT_ENOUGH_DISK"))
                            {
                                if (SysFramework.Tools.SysUtil.ShowAlert("PrinoVex PST Merge", "Please free up drive space and click YES to continue or NO to cancel.", SysFramework.Tools.Choice.YES_NO, SysFramework.Tools.IconType.ERROR) == DialogResult.No)
                                {
                                    m_IsDriveFull = true;
                                }
                                else
                                    m_IsDriveFull = false;
                            }
                        }
                    }
                }

                #endregion --Copy Root Folder messsages --


                // The root items count as the first of the m_iTotalFolderCount steps.
                m_iFolderCnt++;
                f_fPercentVal = ((float)m_iFolderCnt / (float)m_iTotalFolderCount) * 100;
                f_iPercent = (int)(f_fPercentVal);
                MergeProgress_C(f_iPercent);
                strAcctName = objDestRDOFolder.FolderPath;
                RDOFolder2 objsrcRDOFolder = (Redemption.RDOFolder2)m_objSourceStore.IPMRootFolder;

                // Folder collections are indexed here from 1 to Count.
                for (int i = 1; i <= m_objSourceStore.IPMRootFolder.Folders.Count; i++)
                {
                    if (m_IsDriveFull)
                        break;

                    RDOFolder objSubFolders = m_objSourceStore.IPMRootFolder.Folders[i];

                    //check account settings
                    if (objSubFolders.Name == m_strAlterFoldName && p_bExcludeDeletedItems == true)
                    {
                        m_iFolderCnt++;
                        continue;
                    }


                    // The parent path is read from m_objDestFolder at each call, so if a size
                    // check has moved that field, later folders follow the new location.
                    iterateFolders(objSubFolders, ((Redemption.RDOFolder2)m_objDestFolder).FolderPath, m_objDestFolder);


                    m_iFolderCnt++;

                    // In demo mode m_iFolderCnt is already 1 after the root items. iterateFolders
                    // raises it to 2 before its first subfolder, and to 3 after the return, so
                    // only the root items and the first top folder's own items are copied before
                    // progress jumps to 100.
                    if (m_bIsDemoVer)
                    {
                        if (m_iFolderCnt >= 2)
                        {
                            f_iPercent = 100;
                            MergeProgress_C(f_iPercent);
                            break;
                        }
                    }

                    // With three top folders and a total of 4, the first folder brings the count
                    // to 2 of 4, which is 50 percent.
                    f_fPercentVal = ((float)m_iFolderCnt / (float)m_iTotalFolderCount) * 100;
                    f_iPercent = (int)(f_fPercentVal);
                    MergeFldrMsgProgress_C(iPstCnt, p_strSourcePstPath, objSubFolders.Name);
                    MergeProgress_C(f_iPercent);
                }

            }
            catch (Exception ex)
            {
                // Errors outside the per-item catch, such as a second failed folder add, end the
                // join for this source; they are logged and not rethrown.
                m_objLog4Net.Error(" RedemptionClass - joinPST() : " + ex.Message);
                m_objLog4Net.Error("StackTrace:" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Iterate through all folders to copy folders and messages
        /// </summary>
        /// <param name="p_searchFolder"></param>
        /// <param name="p_parentPath"></param>
        /// <param name="p_parentFolder"></param>
        public void iterateFolders(RDOFolder p_searchFolder, string p_parentPath, RDOFolder p_parentFolder)
        {

            string strOldAdded = ""; string strFldrName = p_searchFolder.Name;
            int defaultItemType = p_searchFolder.DefaultItemType;
            string ParentPath = p_parentPath;

            RDOFolder destFolder = null;

            RDOFolder2 tmpSrcFolder = null;

            string folderPath = null;
            try
            {
                // The cast gives access to the source folder's hierarchy path.
                tmpSrcFolder = (RDOFolder2)p_searchFolder;
                folderPath = tmpSrcFolder.FolderPath;

                // When the user has answered No to the disk-full prompt, the folder and all its
                // subfolders are skipped.
                if (m_IsDriveFull)
                    return;

                // Escaped characters are turned back into plain ones: %2F to "/", %5C to "\" (in
                // the name only) and %25 to "%". Because %25 is replaced last, "%252F" becomes
                // "%2F" and not "/".
                ParentPath = ParentPath.Replace("%2F", "/");
                ParentPath = ParentPath.Replace("%25", "%");
                strFldrName = strFldrName.Replace("%2F", "/");
                strFldrName = strFldrName.Replace("%5C", @"\");
                strFldrName = strFldrName.Replace("%25", "%");

                if (!String.IsNullOrEmpty(m_strOldPSTName))
                {
                    // IndexOf starts at position 2 so that it skips the leading double backslash;
                    // for example, \\Old\archive\Inbox gives \\Old, which is replaced to give
                    // \\Dest\archive\Inbox.
                    strOldAdded = ParentPath.Substring(0, ParentPath.IndexOf(@"\", 2));
                    ParentPath = ParentPath.Replace(strOldAdded, @"\\" + m_objDestinationStore.Name);
                }

                // Finds or creates the destination folder under the parent path; it has the source
                // folder's name and sits in the same relative place.
                destFolder = getFolderFromDestPST((RDOFolder2)p_searchFolder, ParentPath);


                RDOFolder2 objParentFolder = (RDOFolder2)destFolder.Parent;
                RDOFolder2 objFolder1 = (RDOFolder2)destFolder;
                char[] charsToTrim = new char[] { '\\' };
                // Leading backslashes are trimmed and exactly two are put back, so \Dest\x and
                // \\\Dest\x both become \\Dest\x.
                string ParentPath2 = ParentPath.TrimStart(charsToTrim);
                ParentPath2 = @"\\" + ParentPath2;

                // The tree node is added before any item is copied and shows the source folder's
                // item count.
                m_objReciever.addNodesToTreeView(p_searchFolder.Name, p_searchFolder.DefaultItemType, ParentPath2, objFolder1.FolderPath, p_searchFolder.Items.Count);
                foreach (RDOMail objMail in p_searchFolder.Items)
                {
                    if (m_IsDriveFull)
                        break;

                    #region -- Remaining Drive Space Check --

                    // When the size check returns true in the middle of a folder, the path is
                    // moved onto the current destination store's name, and a top folder named
                    // after the source file is added at its root. The folder is then created again
                    // through getFolderFromNewPst and gets a new tree branch, so the remaining
                    // items of this folder land there.
                    if (checkMergePSTFileSize())
                    {
                        m_bIsNewPST = true;

                        strOldAdded = ParentPath.Substring(0, ParentPath.IndexOf(@"\", 2));
                        ParentPath = ParentPath.Replace(strOldAdded, @"\\" + m_objDestinationStore.Name);


                        m_objDestFolder = m_objDestinationStore.IPMRootFolder.Folders.Add(m_FileNameWithoutExt, null);
                        destFolder = getFolderFromNewPst(p_searchFolder, ParentPath);
                        RDOFolder2 objFolder2 = (RDOFolder2)destFolder;
                        ParentPath2 = ParentPath.TrimStart(charsToTrim);
                        ParentPath2 = @"\\" + ParentPath2;
                        m_objReciever.createNewTree(ParentPath2 + @"\" + p_searchFolder.Name, destFolder.DefaultItemType, destFolder.Parent.Name, p_searchFolder.Items.Count);
                    }
                    #endregion
                    try
                    {
                        #region -- Compare Messages --

                        // This is the same exact class list as in joinPST: classes not listed go
                        // through the MSG export and Import, and listed ones are copied directly.
                        if (objMail.MessageClass != "IPM.Note"
                            && objMail.MessageClass != "IPM.Appointment"
                            && objMail.MessageClass != "IPM.Task"
                            && objMail.MessageClass != "IPM.TaskRequest.Accept"
                            && objMail.MessageClass != "IPM.TaskRequest.Decline"
                            && objMail.MessageClass != "IPM.TaskRequest"
                            && objMail.MessageClass != "IPM.TaskRequest.Update"
                            && objMail.MessageClass != "IPM.StickyNote"
                            && objMail.MessageClass != "IPM.Activity"
                            && objMail.MessageClass != "IPM.DistList"
                            && objMail.MessageClass != "IPM.Contact")
                        {
                            RDOMail objSaveMail = null;
                            m_strSavePath = Path.GetTempPath() + "import.msg";

                            objMail.SaveAs(m_strSavePath, rdoSaveAsType.olMSGUnicode);

                            // The new item takes the source folder's default item type, not the
                            // destination folder's.
                            objSaveMail = destFolder.Items.Add(p_searchFolder.DefaultItemType);

                            objSaveMail.Import(m_strSavePath, rdoSaveAsType.olMSGUnicode);

                            objSaveMail.Save();
                        }
                        else
                        {
                            objMail.CopyTo(destFolder);
                        }

                        #endregion -- Compare Message --
                    }
                    catch (Exception ex)
                    {
                        // An item failure is logged and the next item is tried; a disk-full answer
                        // of No ends this loop and all later folders.
                        m_objLog4Net.Error(" RedemptionLibrary class -> iterateFolders() : " + ex.Message);
                        m_objLog4Net.Error("StackTrace:" + ex.StackTrace);

                        if (ex.Message.Contains("STG_E_MEDIUMFULL") || ex.Message.Contains("MAPI_E_NOT_ENOUGH_DISK"))
                        {
                            if (SysFramework.Tools.SysUtil.ShowAlert("PrinoVex PST Merge", "Please free up drive space and click YES to continue or NO to cancel.", SysFramework.Tools.Choice.YES_NO, SysFramework.Tools.IconType.ERROR) == DialogResult.No)
                            {
                                m_IsDriveFull = true;
                            }
                            else
                                m_IsDriveFull = false;
                        }
                    }

                }// End of foreach loop.

                #region -- Recursive Call for folders --

                // Subfolders are handled depth first; the path passed on is this call's possibly
                // rewritten parent path plus the source folder's raw name.
                for (int i = 1; i <= p_searchFolder.Folders.Count; i++)
                {
                    if (m_IsDriveFull)
                        break;

                    if (m_bIsDemoVer)
                    {
                        // In demo mode the shared counter is raised before each subfolder, so once
                        // it reaches 2 the remaining subfolders are skipped.
                        m_iFolderCnt++;
                        if (m_iFolderCnt >= 2)
                            break;
                    }
                    RDOFolder objSubFolders = p_searchFolder.Folders[i];
                    tmpSrcFolder = (RDOFolder2)p_searchFolder;
                    iterateFolders(objSubFolders, ParentPath + "\\" + p_searchFolder.Name, destFolder);
                    objSubFolders = null;
                }

                #endregion
                destFolder = null;
            }
            catch (Exception ex)
            {
                // A failure outside the item loop skips the rest of this folder's items and its
                // subfolders, and the caller's loop moves on to the next folder.
                m_objLog4Net.Error(" RedemptionClass - iterateFolders() : " + ex.Message);
                m_objLog4Net.Error("StackTrace:" + ex.StackTrace);
            }

        }

        /// <summary>
        /// Method to create folder heirarchy in destination PST.
        /// </summary>
        /// <param name="p_childFolder"></param>
        /// <param name="p_parentPath"></param>
        /// <returns></returns>
        public RDOFolder getFolderFromNewPst(RDOFolder p_childFolder, string p_parentPath)
        {
            string[] arrOfFolders = null;
            string strFolderPath = null;
            RDOFolder2 objDestRDOFullFolder = null;
            RDOFolder objDestRDOFolder = null;

            try
            {
                // First the full path is tried through the session; any exception is taken to mean
                // the folder is missing, and the code goes on to create it.
                try
                {
                    //Check for existing Folder
                    objDestRDOFolder = m_objDestRDOSession.GetFolderFromPath(p_parentPath + "\\" + p_childFolder.Name);
                    return objDestRDOFolder;
                }
                catch (Exception ex)
                {
                }

                // The path is rebuilt with its first segment replaced by the destination store
                // name and a backslash after each segment; for example, \\Old\archive\Inbox
                // becomes Dest\archive\Inbox\.
                arrOfFolders = p_parentPath.Split(new string[] { @"\" }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < arrOfFolders.Length; i++)
                {
                    //i is for source store name
                    if (i == 0)
                    {
                        strFolderPath += m_objDestinationStore.Name + @"\";
                    }
                    else
                    {
                        strFolderPath += arrOfFolders[i] + @"\";
                    }
                }

                arrOfFolders = strFolderPath.Split(new string[] { @"\" }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < arrOfFolders.Length; i++)
                {
                    // %5C is turned back into a backslash only after the split, so a name with an
                    // escaped backslash stays a single segment.
                    arrOfFolders[i] = arrOfFolders[i].Replace("%5C", @"\");
                }
                objDestRDOFullFolder = (Redemption.RDOFolder2)m_objDestFolder;

                // When the parent is the main destination folder itself, the child is added
                // directly with the type that GetFolderType maps.
                if (objDestRDOFullFolder.FolderPath.Equals(p_parentPath))
                {

                    Redemption.rdoDefaultFolders defDestFolders = GetFolderType(p_childFolder);
                    objDestRDOFolder = m_objDestFolder.Folders.Add(p_childFolder.Name, defDestFolders);
                }
                else
                {


                    objDestRDOFolder = m_objDestFolder; //main destination folder

                    var pathToMatch = @"\\"; //For \\pst-file-name\Folder-1\Folder-3\

                    // Segments 0 and 1 (store and top folder) only extend pathToMatch. From index
                    // 2 on, each segment is found or created under the one before; for example,
                    // with Dest, archive, Inbox and Sub, the lookups are Inbox under
                    // \\Dest\archive and then Sub under \\Dest\archive\Inbox.
                    for (int i = 0; i < arrOfFolders.Length; i++)
                    {

                        if (i >= 2)
                        {
                            //This method will return folder w.r.t to given path, not parent.
                            objDestRDOFolder = getFromInnerFolders(pathToMatch.TrimEnd('\\'), objDestRDOFolder, arrOfFolders[i]);
                            pathToMatch += arrOfFolders[i] + @"\";
                            continue;
                        }

                        pathToMatch = pathToMatch + arrOfFolders[i] + @"\";

                    }
                    Redemption.rdoDefaultFolders defDestFolders = GetFolderType(p_childFolder);

                    // The child is first looked for by name among the existing subfolders and is
                    // added only when no name matches, so a second call does not create a twin
                    // folder.
                    if (objDestRDOFolder.Folders.Count > 0)
                    {
                        int iFound = 0;
                        foreach (RDOFolder2 tmpChildFolder in objDestRDOFolder.Folders)
                        {
                            if (tmpChildFolder.Name == p_childFolder.Name)
                            {
                                objDestRDOFolder = tmpChildFolder;
                                iFound = 1;
                                break;
                            }
                        }

                        if (iFound == 0)
                        {
                            objDestRDOFolder = objDestRDOFolder.Folders.Add(p_childFolder.Name, defDestFolders);
                        }
                    }
                    else
                        objDestRDOFolder = objDestRDOFolder.Folders.Add(p_childFolder.Name, defDestFolders);


                }

            }
            catch (Exception ex)
            {
                // After an error the method returns whatever was last assigned, which may be null.
                m_objLog4Net.Error(" RedemptionClass - getFolderFromNewPst() : " + ex.Message);
                m_objLog4Net.Error("StackTrace:" + ex.StackTrace);

            }
            return objDestRDOFolder;
        }

        /// <summary>
        /// Method to create folder heirarchy in destination PST.
        /// </summary>
        /// <param name="p_SourceFolder"></param>
        /// <param name="p_parentPath"></param>
        /// <returns></returns>
        private RDOFolder2 getFolderFromDestPST(RDOFolder2 p_SourceFolder, string p_parentPath)
        {
            RDOFolder2 objChildFullFolder = null;
            string[] arrOfFolders = null;
            RDOFolder2 objDestRDOFullFolder = null;

            try
            {
                try
                {
                    //Check for existing Folder
                    objChildFullFolder = (Redemption.RDOFolder2)m_objDestRDOSession.GetFolderFromPath(p_parentPath + "\\" + p_SourceFolder.Name);
                    return objChildFullFolder;
                }
                catch (Exception ex)
                {
                }

                arrOfFolders = p_parentPath.Split(new string[] { @"\" }, StringSplitOptions.RemoveEmptyEntries);

                #region -- Can be skiped --

                for (int i = 0; i < arrOfFolders.Length; i++)
                {
                    // Each segment has %5C turned back into a backslash, so an escaped separator
                    // inside a folder name stays in that name.
                    arrOfFolders[i] = arrOfFolders[i].Replace("%5C", @"\");
                }
                objDestRDOFullFolder = (Redemption.RDOFolder2)m_objDestFolder;

                #endregion


                // When the parent is the main destination folder itself, the child is added right
                // under it.
                if (objDestRDOFullFolder.FolderPath.Equals(p_parentPath))
                {

                    Redemption.rdoDefaultFolders defDestFolders = GetFolderType(p_SourceFolder);
                    objChildFullFolder = (Redemption.RDOFolder2)m_objDestFolder.Folders.Add(p_SourceFolder.Name, defDestFolders);
                }
                else
                {
                    objChildFullFolder = (Redemption.RDOFolder2)m_objDestFolder; //main destination folder

                    var pathToMatch = @"\\"; //For \\pst-file-name\Folder-1\Folder-3\

                    for (int i = 0; i < arrOfFolders.Length; i++)
                    {
                        // The walk starts at index 1, so only the store name is skipped; for
                        // example, \\Dest\archive\Inbox first finds archive under \\Dest and then
                        // Inbox under \\Dest\archive.
                        if (i >= 1)
                        {
                            // Intermediate folders that have to be created get the type of the
                            // source folder being placed, not a type of their own.
                            Redemption.rdoDefaultFolders defIntermediateFolders = GetFolderType(p_SourceFolder);
                            objChildFullFolder = AddFolderToPST(objChildFullFolder, pathToMatch, arrOfFolders[i], defIntermediateFolders);
                            pathToMatch = pathToMatch + arrOfFolders[i] + @"\";
                            continue;
                        }
                        pathToMatch = pathToMatch + arrOfFolders[i] + @"\";
                    }
                    Redemption.rdoDefaultFolders defDestFolders = GetFolderType(p_SourceFolder);

                    // The final child is matched by name among the existing subfolders and is
                    // added only when none matches.
                    if (objChildFullFolder.Folders.Count > 0)
                    {

                        int iFound = 0;
                        foreach (RDOFolder2 tmpChildFolder in objChildFullFolder.Folders)
                        {
                            if (tmpChildFolder.Name == p_SourceFolder.Name)
                            {

                                objChildFullFolder = tmpChildFolder;
                                iFound = 1;
                                break;
                            }
                        }

                        if (iFound == 0)
                        {
                            objChildFullFolder = (Redemption.RDOFolder2)objChildFullFolder.Folders.Add(p_SourceFolder.Name, defDestFolders);
                        }
                    }
                    else
                        objChildFullFolder = (Redemption.RDOFolder2)objChildFullFolder.Folders.Add(p_SourceFolder.Name, defDestFolders);

                }

            }
            catch (Exception ex)
            {
                // After an error the method returns whatever was last assigned, which may be null.
                m_objLog4Net.Error(" RedemptionClass - getFolderFromDestPST() : " + ex.Message);
                m_objLog4Net.Error("StackTrace:" + ex.StackTrace);
            }
            return objChildFullFolder;
        }

        /// <summary>
        /// Method to get folder type
        /// </summary>
        /// <param name="p_objFolder"></param>
        /// <returns></returns>
        private Redemption.rdoDefaultFolders GetFolderType(RDOFolder p_objFolder)
        {
            // Maps a folder's default message class to a default-folder type for Folders.Add.
            // IPM.Note and any class not listed, such as IPM.Post, map to the inbox type. A null
            // folder, or an exception that is swallowed, leaves the value at 0.
            Redemption.rdoDefaultFolders defFolderType = 0;
            try
            {
                if (p_objFolder != null)
                {

                    switch (p_objFolder.DefaultMessageClass)
                    {
                        case "IPM.Note":
                            defFolderType = rdoDefaultFolders.olFolderInbox;
                            break;
                        case "IPM.Contact":
                            defFolderType = rdoDefaultFolders.olFolderContacts;
                            break;
                        case "IPM.Appointment":
                            defFolderType = rdoDefaultFolders.olFolderCalendar;
                            break;
                        case "IPM.Task":
                            defFolderType = rdoDefaultFolders.olFolderTasks;
                            break;
                        case "IPM.StickyNote":
                            defFolderType = rdoDefaultFolders.olFolderNotes;
                            break;
                        case "IPM.Activity":
                            defFolderType = rdoDefaultFolders.olFolderJournal;
                            break;
                        default:
                            defFolderType = rdoDefaultFolders.olFolderInbox;
                            break;

                    }
                }
            }

            catch (Exception ex)
            {
            }
            return defFolderType;
        }


        /// <summary>
        /// Search in innerfolders 
        /// </summary>
        /// <param name="p_path"></param>
        /// <param name="p_parent"></param>
        /// <param name="p_folderName"></param>
        /// <returns></returns>

        public RDOFolder getFromInnerFolders(string p_path, RDOFolder p_parent, string p_folderName)
        {

            RDOFolder tmpRDOFolder = null;
            try
            {
                try
                {
                    // A direct lookup by full path comes first, and any exception falls through to
                    // the scan of the parent's children.
                    tmpRDOFolder = m_objDestRDOSession.GetFolderFromPath(p_path + "\\" + p_folderName);
                    return tmpRDOFolder;
                }
                catch (Exception ex)
                {
                }

                if (p_parent.Folders.Count != 0)
                {
                    // Children are matched by full FolderPath rather than by name alone; when none
                    // matches, a new folder is added with no type.
                    for (int i = 1; i <= p_parent.Folders.Count; i++)
                    {
                        tmpRDOFolder = p_parent.Folders[i];
                        RDOFolder2 objFolder1 = (RDOFolder2)tmpRDOFolder;
                        if (objFolder1.FolderPath.Equals(p_path + "\\" + p_folderName))
                        {
                            return tmpRDOFolder;
                        }
                    }

                    tmpRDOFolder = p_parent.Folders.Add(p_folderName, null);
                }
                else
                {
                    tmpRDOFolder = p_parent.Folders.Add(p_folderName, null);
                }
            }
            catch (Exception ex)
            {
                // Only the message is logged, and null is returned to the caller.
                m_objLog4Net.Error(" RedemptionClass - getFromInnerFolders() : " + ex.Message);
                tmpRDOFolder = null;
            }
            return tmpRDOFolder;
        }
        /// <summary>
        /// Add folders to PST file
        /// </summary>
        /// <param name="p_parentFolder"></param>
        /// <param name="p_parenPath"></param>
        /// <param name="p_folderName"></param>
        /// <param name="p_folderType"></param>
        /// <returns></returns>
        private RDOFolder2 AddFolderToPST(RDOFolder2 p_parentFolder, string p_parenPath, string p_folderName, rdoDefaultFolders p_folderType)
        {
            RDOFolder2 tmpChildFolder = null;

            try
            {
                try
                {
                    //Check for existing Folder
                    char[] charsToTrim = new char[] { '\\' };
                    // The trailing backslash is removed before the lookup; because this assignment
                    // runs before the lookup can throw, the scan below also uses the trimmed path,
                    // for example \\Dest\archive.
                    p_parenPath = p_parenPath.TrimEnd(charsToTrim);
                    tmpChildFolder = (RDOFolder2)m_objDestRDOSession.GetFolderFromPath(p_parenPath + "\\" + p_folderName);
                    return tmpChildFolder;
                }
                catch (Exception ex)
                {
                }


                if (p_parentFolder.Folders.Count != 0)
                {

                    for (int i = 1; i <= p_parentFolder.Folders.Count; i++)
                    {
                        tmpChildFolder = (RDOFolder2)p_parentFolder.Folders[i];
                        // A child counts as a match only when its full path equals the parent path
                        // plus the name; otherwise the loop ends and a new folder of the given
                        // type is added.
                        if (tmpChildFolder.FolderPath.Equals(p_parenPath + "\\" + p_folderName))
                        {
                            return tmpChildFolder;
                        }
                    }
                }
                tmpChildFolder = (RDOFolder2)p_parentFolder.Folders.Add(p_folderName, p_folderType);
            }
            catch (Exception ex)
            {
                // After an error the method returns whatever was last assigned.
                m_objLog4Net.Error(" RedemptionClass -AddFolderToPST () : " + ex.Message);
                m_objLog4Net.Error("StackTrace:" + ex.StackTrace);
            }
            return tmpChildFolder;
        }

        #endregion -- MergePST --    
    }
}
