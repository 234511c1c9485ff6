using System;
using System.Collections;
using System.Collections.Specialized;
using System.Collections.Generic;
using System.IO;
using System.Data;
using Redemption;
using SysFramework.Tools;
using Microsoft.Win32;
using System.Configuration;
using log4net;
using log4net.Config;
using System.Windows.Forms;
using PSTMerge.Properties;
using PrinoVex.MergeLib;

namespace PSTMerge
{
    partial class RedemptionLibrary
    {
        //Delegates and Events     
        public event UpdateDGVStatus UpdtPstStts
        {
            // Synchronized accessors let handlers be added or removed from several threads without
            // losing a combination.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                // Delegate.Combine and Remove return new delegates. The field must be reassigned
                // for the change to take effect.
                m_UpdtPstStts = (UpdateDGVStatus)Delegate.Combine(m_UpdtPstStts, value);
            }
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                m_UpdtPstStts = (UpdateDGVStatus)Delegate.Remove(m_UpdtPstStts, value);
            }
        }

 
        /// <summary>
        /// This function is a constructor of RedemptionLibrary.cs . 
        /// This function initializes all the events with its delegate 
        /// and instances the MAPI session objects
        /// </summary>
        /// 
        /// <param name="p_objReciever">
        /// This function Passes the object of Reciever.cs so that the 
        /// function calls can be made from RedemptionLibrary class 
        /// again to Reciever Class ( GUI level)
        /// </param>    ///

        /// <param name="p_strProfileName">
        /// This function Passes the MS Outlook profile name , 
        /// which is used to connect to the MAPI Session
        /// </param>

        /// <param name="p_strProfilePwd">
        /// This function Passes the password of the MS Outlook 
        /// profile , if Exists
        /// </param>

		public RedemptionLibrary(Reciever p_objReciever,
                                 bool p_bIsDemoVer, 
                                 string p_strProfileName, 
                                 string p_strProfilePwd , 
                                 string p_strAlterFoldName)
		{
            try
            {
                long l_MaxpstSize = 0;
                string l_strMaxPstSize = string.Empty;
                // Logging is configured first so that failures in the rest of the constructor can
                // be logged.
                initializeLogFile();
                m_objReciever = p_objReciever;
                m_bIsDemoVer = p_bIsDemoVer;
                m_strAlterFoldName = p_strAlterFoldName;
                l_strMaxPstSize = ConfigurationManager.AppSettings["MaxPstSize"];
                // The version-based limit applies only when no size has already been set on
                // MessageClass, so a limit set elsewhere is not overwritten.
                if (!MessageClass.SetMaxPSTFileSize)
                {
                    l_MaxpstSize = GetMaxPstSize();
                    // GetMaxPstSize returns gigabytes, so multiplying by 1024 stores megabytes.
                    // For example, 45 becomes 46080 MB. This matches the megabyte figure compared
                    // in checkMergePSTFileSize.
                    MessageClass.MaxPSTSize = l_MaxpstSize * 1024; // After converting in MB.
                }

 
                //Generic functions to listen to appropriate delegates
                labelEvent += new LabelUpdate(updateLabels);
                progressEvent += new ProgressUpdate(updateProgressBar);
                addingNodesEvent += new AddNodes(addNodes);
                itemCountEvent += new UpdateItemCount(incrementItemCount);
                mergedFoldCntEvent += new MergedFolderCntUpdate(updateMergedFolderCnt);
                mailItemEvent += new PreviewMailItems(displayMailItems);
                contactItemEvent += new PreviewContactItems(displayContactItems);
                calenderItemEvent += new PreviewCalenderItems(displayCalenderItems);
                jounalItemEvent += new PreviewJournalItems(displayJournalItems);
                noteItemEvent += new PreviewNoteItems(displayNoteItems);
                taskItemEvent += new PreviewTaskItems(displayTaskItems);
                addMailColumnsEvent += new AddMailColumns(addMailColums);
                addContactColEvent += new AddContactColums(addContactColumns);
                addCalenderColEvent += new AddCalenderColumns(addCalenderColumns);
                addJournalColEvent += new AddJournalColumns(addJournalColumns);
                addNoteColEvent += new AddNoteColumns(addNoteColumns);
                addTaskColEvent += new AddTaskColumns(addTaskColumns);

                // Session creation fails when the Redemption COM objects cannot be created. The
                // inner catch shows the same warning in both branches and carries on.
                try
                {
                    m_objDestRDOSession = new Redemption.RDOSession();
                    m_objSourceRDOSession = new Redemption.RDOSession();
                    // The duplicate table gets its single string column once, here. Adding it
                    // again would throw.
                    m_DupItemsDataTable.Columns.Add("DuplicateStr", typeof(string));
                }
                catch (System.Exception ex)
                {
                    // When the destination session was never created, Outlook is marked as not
                    // installed. Other code can check this flag before using the sessions.
                    if (m_objDestRDOSession == null)
                    {
                        m_objLog4Net.Debug(" RedemptionClass - Constructor()[m_objRDOSession is null]");

                        SysUtil.ShowAlert("PrinoVex PST Merge", 
                                          "The MS Outlook is not installed properly, please install it.", 
                                          SysFramework.Tools.Choice.OK, 
                                          SysFramework.Tools.IconType.Warning);

                        m_bOutlookInstalled = false;
                    }
                    else {
                       
                        SysUtil.ShowAlert("PrinoVex PST Merge",
                                          "The MS Outlook is not installed properly, please install it.",
                                          SysFramework.Tools.Choice.OK,
                                          SysFramework.Tools.IconType.Warning);
                    }

                    m_objLog4Net.Debug(" RedemptionClass - Constructor()[MS Outlook is not configured properly]");
                    m_objLog4Net.Error(" RedemptionClass - Constructor() [Inner try-Catch] : " + ex.Message);
                    m_objLog4Net.Error(" Stack Strace :: " + ex.StackTrace);
                }

                // This list is created even when session creation failed, because the inner catch
                // does not rethrow.
                lstOfPwdPSTFiles = new ListDictionary();
            }
            catch (System.Exception ex)
            {

                m_objLog4Net.Error(" RedemptionClass - Constructor() : " + ex.Message);
                m_objLog4Net.Error("Stack Strace :: " + ex.StackTrace);
            }

        }

        /// <summary>
        /// Version of Outlook
        /// </summary>
        /// <returns></returns>
        internal int GetOutlookVersion()
        {
            Microsoft.Win32.RegistryKey key = null;
            try
            {
                key = Registry.ClassesRoot.OpenSubKey(@"Outlook.Application\CurVer", false);
                if (key != null)
                {
                    // "Outlook.Application.9" is returned when the default value of CurVer is
                    // missing. That maps to 2000 below.
                    string CurVer = key.GetValue("", "Outlook.Application.9").ToString(); //getting the subkey value
                    key.Close();
                    int ch = CurVer.LastIndexOf(".");
                    if (ch >= 0)
                    {
                        // Only the number after the last dot is kept. For example,
                        // "Outlook.Application.16" becomes "16".
                        CurVer = CurVer.Remove(0, ch + 1);
                        //getting outlook version 2003/2007/2010
                        if (CurVer.Equals("9")) return 2000;
                        if (CurVer.Equals("10")) return 2002;
                        if (CurVer.Equals("11")) return 2003;
                        if (CurVer.Equals("12")) return 2007;
                        if (CurVer.Equals("14")) return 2010;
                        if (CurVer.Equals("15")) return 2013;
                        if (CurVer.Equals("16")) return 2016;

                        // An unlisted version number is only logged, and control falls through to
                        // the 2000 result.
                        m_objLog4Net.Error(" RedemptionClass -GetOutlookVersion===========Outlook Version :: " + CurVer);
                    }
                }
            }
            catch (System.Exception ex)
            {
                if (key != null) key.Close();
                m_objLog4Net.Error(" RedemptionClass -GetOutlookVersion", ex);
            }

            // A missing registry key, an unknown version or an exception all report 2000, which
            // gives the 2 GB limit.
            return 2000;
        }
      
        /// <summary>
        /// This function is used to get the maximum Pst file size based on Outlook version
        /// </summary>
        /// <returns></returns>
        public int GetMaxPstSize()
        {
            // 18 remains the limit only for a version not listed in the switch. GetOutlookVersion
            // currently returns only listed years.
            int maxPstSize = 18;

            try
            {
                switch (GetOutlookVersion())
                {
                    // The values are gigabytes: 2 for the oldest file format, 19 for 2003 and
                    // 2007, and 45 from 2010 onward.
                    case 2000:
                        maxPstSize = 2;
                        break;
                    case 2002:
                        maxPstSize = 2;
                        break;
                    case 2003:
                        maxPstSize = 19;
                        break;
                    case 2007:
                        maxPstSize = 19;
                        break;
                    case 2010:
                        maxPstSize = 45;
                        break;
                    case 2013:
                        maxPstSize = 45;
                        break;
                    case 2016:
                        maxPstSize = 45;
                        break;
                }
                m_objLog4Net.Error(" RedemptionClass -GetMaxPstSize=====Max Size = " + maxPstSize);
            }
            catch (System.Exception ex)
            {
                m_objLog4Net.Error(" RedemptionClass -GetMaxPstSize", ex);
            }
            finally { }


            return maxPstSize;
        }

        /// <summary>
        /// This function is used to connect to the  profile.
        /// </summary>
        /// 
        /// <param name="p_strProfileName">
        /// This function Passes the MS Outlook profile name, 
        /// which is used to connect to the MAPI Session. 
        /// </param>
        /// 
        /// <param name="p_strProfilePwd">
        /// This function Passes the password of the MS Outlook 
        /// profile , if Exists
        /// </param>
        public void selectProfile(string p_strProfileName, string p_strProfilePwd)
        {
            try
            {
                
                // An already open destination session is logged off before it logs on to the new
                // profile.
                if (m_objDestRDOSession.LoggedOn)
                {
                    m_objDestRDOSession.Logoff();
                }
                
                // A failed logon is only logged. Callers see no error, and the session stays
                // logged off.
                m_objDestRDOSession.Logon(p_strProfileName, p_strProfilePwd);


            }
            catch (System.Exception ex)
            {
                m_objLog4Net.Error(" RedemptionClass - selectProfile()" + ex.Message);
                m_objLog4Net.Error("Stacktrace" + ex.StackTrace);
            }
        }

        public void initializeLogFile()
        {
            // XmlConfigurator reads the log4net settings from the application configuration file.
            XmlConfigurator.Configure();
            m_objLog4Net.Debug("RedemptionLibrary");
        }

        /// <summary>
        /// This function is used to view the progress of creation of Treeview nodes.
        /// </summary>
        /// 
        /// <param name="p_FolderName">
        /// Name of the folder in the parent PST file
        /// </param>
        /// 
        /// <param name="p_bRootChk">
        /// Bool variable which holds true if the radio button 'include sub-folders' is selected
        /// else it will be false.
        /// </param>
        /// 
        /// <returns>
        /// The result returned is the tree view node creation.
        /// </returns>
        /// 
        public void addNodes(string p_FolderName, bool b_Rootflag, ArrayList arr_subFolderList, long l_TotalItems, string parentText)
        {
            m_objReciever.createSplitPSTView(p_FolderName, b_Rootflag, arr_subFolderList, l_TotalItems,parentText);
        }
        /// <summary>
        /// This function is Used to update labels
        /// </summary>
        /// <param name="p_strPstPath"></param>
        /// <param name="p_strPstFldrName"></param>
        public void updateLabels(int p_iPstCnt, string p_strPstPath, string p_strFoldName)
        {
            try
            {
                string strPstName = splitPstName(p_strPstPath);
                m_objReciever.updateProgressLabels(p_iPstCnt, strPstName, p_strFoldName);
            }
            catch (System.Exception ex)
            {
                m_objLog4Net.Error("RedemptionLibrary class : updatelabel()" + ex.Message);
                m_objLog4Net.Error("Stacktrace " + ex.StackTrace);
            }
        }
        /// <summary>
        /// This function is used to split the final destination path.
        /// </summary>
        /// <param name="strToSplit"></param>
        /// <returns></returns>
        private string splitPstName(string strToSplit)
        {
            int iSlashIndex = 0;
            string strPstName = "";
            try
            {
                iSlashIndex = strToSplit.LastIndexOf("\\");

                // Only a backslash after position 0 splits the path. A string without one, or
                // starting with it, is used whole.
                if (iSlashIndex > 0) //Checks whether it is represented by 'Root'
                {
                    strPstName = strToSplit.Substring(iSlashIndex + 1);
                }
                else
                {

                    strPstName = strToSplit;
                }
                // The result is trimmed. On an exception the method returns an empty string, and a
                // null path ends up there.
                strPstName = strPstName.Trim();
            }
            catch (System.Exception ex)
            {
                m_objLog4Net.Error(" RedemptionClass - splitPstName() : " + ex.Message);
                m_objLog4Net.Error("Stacktrace" + ex.StackTrace);
            }
            return strPstName;
        }
        /// <summary>
        /// This function is used to view the progress of merging.
        /// </summary>
        /// 
        /// <param name="p_iPercentVal">
        /// This variable contains the current percent which is 
        /// incrementing while merging is in progress.
        /// </param>
        /// 
        /// <returns>
        /// The result returned is the percentage status of the merging process 
        /// in the status bar.
        /// </returns>
        public void updateProgressBar(int p_iPercentVal)
        {
            try
            {
                m_objReciever.updateStatusBar(p_iPercentVal);
            }
            catch (System.Exception ex)
            {
                m_objLog4Net.Error(" RedemptionClass -updateProgressBar () : " + ex.Message);
                m_objLog4Net.Error("Stacktrace" + ex.StackTrace);
            }
        }

        /// <summary>
        /// This function is used to increment the item count while merging is in progress
        /// and updates the value in label control irrespective of the chosen the type of Message class.
        /// </summary>
        public void incrementItemCount(long itemCnt,string folderName)
        {
            m_objReciever.updateItemCount(itemCnt,folderName);
        }

        /// <summary>
        /// This function is used to update the merged folder count.
        /// </summary>
        public void updateMergedFolderCnt(int p_iMergedFoldCnt)
        {
            m_objReciever.updateMergedFoldCnt(p_iMergedFoldCnt);
        }

        public void enableItemCntLabel()
        {
            m_objReciever.enableItemCntLabel();
        }
        public void disableItemCntLabel()
        {
            m_objReciever.disableItemCntLabel();
        }

        // Add Columns:: Display Headers for Preview List on right hand side
        public void addMailColums()
        {
            m_objReciever.addMailColumns();
        }
        public void displayMailItems(string p_strFrom, string p_strSubjName, string p_strRecievedTime, string p_strSize, int p_iMailCounter)
        {
            m_objReciever.displayItemsInPreviewList(p_strFrom, p_strSubjName, p_strRecievedTime, p_strSize, p_iMailCounter);
        }


        public void addContactColumns()
        {
            try
            {
                m_objReciever.addContactColumns();
            }
            catch (System.Exception ex)
            {
                m_objLog4Net.Error(" RedemptionClass - addContactColumns() : " + ex.Message);
                m_objLog4Net.Error("Stacktrace" + ex.StackTrace);
            }
        }
        public void displayContactItems(string p_strFirstName, string p_strMiddleName, string p_strLastName, string p_strEmailId, int p_iContactCnt)
        {
            try
            {
                m_objReciever.displayContactItems(p_strFirstName, p_strMiddleName, p_strLastName, p_strEmailId, p_iContactCnt);
            }
            catch (System.Exception ex)
            {
                m_objLog4Net.Error(" RedemptionClass - displayContactItems() : " + ex.Message);
                m_objLog4Net.Error("Stacktrace" + ex.StackTrace);
            }
        }

        public void addCalenderColumns()
        {
            try
            {
                m_objReciever.addCalenderColumns();
            }
            catch (System.Exception ex)
            {
                m_objLog4Net.Error(" RedemptionClass - addCalenderColumns() : " + ex.Message);
                m_objLog4Net.Error("Stacktrace" + ex.StackTrace);
            }
        }
        public void displayCalenderItems(string p_strDate, string p_strSubjName, string p_strLocation, int p_iCalenderCount)
        {
            try
            {
                m_objReciever.displayCalenderItems(p_strDate, p_strSubjName, p_strLocation, p_iCalenderCount);
            }
            catch (System.Exception ex)
            {
                m_objLog4Net.Error(" RedemptionClass - displayCalenderItems() : " + ex.Message);
                m_objLog4Net.Error("Stacktrace" + ex.StackTrace);
            }
        }

        public void addJournalColumns()
        {
            try
            {
                m_objReciever.addJournalColumns();
            }
            catch (System.Exception ex)
            {
                m_objLog4Net.Error(" RedemptionClass - addJournalColumns() : " + ex.Message);
                m_objLog4Net.Error("Stacktrace" + ex.StackTrace);
            }
        }
        public void displayJournalItems(string p_strSubject, string p_strEntryType, string p_strStartTime, string p_strDuration, int p_iJournalCnt)
        {
            try
            {
                m_objReciever.displayJournalItems(p_strSubject, p_strEntryType, p_strStartTime, p_strDuration, p_iJournalCnt);
            }
            catch (System.Exception ex)
            {
                m_objLog4Net.Error(" RedemptionClass - displayJournalItems() : " + ex.Message);
                m_objLog4Net.Error("Stacktrace" + ex.StackTrace);
            }
        }

        public void addNoteColumns()
        {
            try
            {
                m_objReciever.addNoteColumns();
            }
            catch (System.Exception ex)
            {
                m_objLog4Net.Error(" RedemptionClass - addNoteColumns() : " + ex.Message);
                m_objLog4Net.Error("Stacktrace" + ex.StackTrace);
            }
        }
        public void displayNoteItems(string p_strSubject, string p_strCreationTime, int p_iNoteCnt)
        {
            try
            {
                m_objReciever.displayNoteItems(p_strSubject, p_strCreationTime, p_iNoteCnt);
            }
            catch (System.Exception ex)
            {
                m_objLog4Net.Error(" RedemptionClass - displayNoteItems() : " + ex.Message);
                m_objLog4Net.Error("Stacktrace" + ex.StackTrace);
            }
        }

        public void addTaskColumns()
        {
            try
            {
                m_objReciever.addTaskColumns();
            }
            catch (System.Exception ex)
            {
                m_objLog4Net.Error(" RedemptionClass - addTaskColumns() : " + ex.Message);
                m_objLog4Net.Error("Stacktrace" + ex.StackTrace);
            }
        }
        public void displayTaskItems(string p_strSubject, string p_strStatus, string p_strDueDate, string p_strPercent, string p_strCategories, int p_iTaskCnt)
        {
            try
            {
                m_objReciever.displayTaskItems(p_strSubject, p_strStatus, p_strDueDate, p_strPercent, p_strCategories, p_iTaskCnt);
            }
            catch (System.Exception ex)
            {
                m_objLog4Net.Error(" RedemptionClass - displayTaskItems() : " + ex.Message);
                m_objLog4Net.Error("Stacktrace" + ex.StackTrace);
            }
        }

        /// <summary>
        /// This function is used to merge the items of the given folder
        /// into the destination PST, or only contact folders when
        /// contact merging is selected.
        /// </summary>
        ///
        /// <param name="sourceStore">
        /// Source store object
        /// </param>

        /// <param name="rdoSearchFolder">
        /// Source folder object.
        /// </param>
        ///
        /// <param name="p_strParentPath">
        /// Hierarchy path for the parent folder
        /// </param>

        private void mergePSTExec(Redemption.RDOPstStore sourceStore, Redemption.RDOFolder rdoSearchFolder, string p_strParentPath)
        {
            try
            {

                // Once the drive is full, no further folders are processed.
                if (m_IsDriveFull)
                    return;

                if (m_bMergeContact == true) // Merge selective 
                {
                    // olContactItem marks a contact folder. In contact-only mode, every other
                    // folder type is skipped.
                    if (rdoSearchFolder.DefaultItemType == MailItemTypes.olContactItem) // Contact folder
                    {
                        try
                        {
                            iteratemailitems(sourceStore, rdoSearchFolder, p_strParentPath);
                        }
                        catch (Exception ex)
                        {
                            m_objLog4Net.Error("PSTMerge.Redemptionlib   ->  mergePSTExec    ->  " + ex.Message);
                            m_objLog4Net.Error("Stacktrace" + ex.StackTrace);
                        }
                    }


                }
                else
                {
                    iteratemailitems(sourceStore, rdoSearchFolder, p_strParentPath);
                }


                // Process windows messages
                Application.DoEvents();
            }
            catch (Exception ex)
            {
                m_objLog4Net.Error("PSTMerge.Redemptionlib   ->  mergePSTExec    ->  " + ex.Message);
                m_objLog4Net.Error("StackTrace:" + ex.StackTrace);
            }
            finally
            { }
        }


        /// <summary>
        /// This method is to split the destination pst, if it reaches the MaxPstSize limit.
        /// </summary>
        /// <returns></returns>
        public bool checkMergePSTFileSize()
        {
            bool l_bResult = false;
           
            try
            {
                if (File.Exists(m_objReciever.m_strDestPstPath))
                {
                    FileInfo fi = new FileInfo(m_objReciever.m_strDestPstPath);
                    // Integer division drops the remainder, so a 1.9 MB file counts as 1 MB.
                    long l_DestPstSize = fi.Length / (1024 * 1024);

                    // The comparison is strictly greater-than on whole megabytes. A file exactly
                    // at the limit keeps being filled, and a new file starts only after one more
                    // megabyte.
                    if (l_DestPstSize > MessageClass.MaxPSTSize)
                    {
                        // A true result tells the caller that a new file was started and the
                        // current folder must be recreated there.
                        l_bResult = true;
                        string l_strDestPath = fi.DirectoryName;
                        // The new name is built from m_strPstName in the same directory as the
                        // current file.
                        string l_strDestPstName = getNewPstName(l_strDestPath, m_strPstName);
                        // The old store name must be read before DestinationLogOff, because the
                        // store object belongs to the session being closed.
                        m_strOldPSTName = m_objDestinationStore.Name;
                        l_strDestPstName = Path.Combine(l_strDestPath, l_strDestPstName);
                        DestinationLogOff();
                        // A fresh session is created before createNewPST because the new store is
                        // opened through m_objDestRDOSession.
                        m_objDestRDOSession = new Redemption.RDOSession();
                        createNewPST(l_strDestPstName, m_bisUnicode, 0);
                        // Cached destination folders point into the previous file. The cache is
                        // cleared so that every folder path is created again in the new file.
                        m_objDestFolder = null;
                        m_folderList.Clear();
                    }
                }
            }
            catch (System.Exception ex)
            {
                m_objLog4Net.Error("Redemption class -> checkMergePSTFileSize() : " + ex.Message);
                m_objLog4Net.Error(" Stack Strace : " + ex.StackTrace);
            }
            return l_bResult;
        }


        /// <summary>
        /// This method is to get appropriate pst file name in split (or) merge (or) multiple mode.
        /// </summary>
        /// <param name="p_strDestPath"></param>
        /// <returns></returns>
        private string getNewPstName(string p_strDestPath, string p_strPstName)
        {
            string l_strNewPSTName = null;

            try
            {
                int i = 1;
                // Numbering starts at 1 and counts up past every name already on disk. For a base
                // name "Merged", the names tried are "Merged(1).pst", "Merged(2).pst" and so on,
                // until one does not exist.
                l_strNewPSTName = p_strPstName + "(" + i + ").pst";

                // The loop always ends on a name that does not exist yet, so an existing file is
                // not reopened as the split target.
                while (File.Exists(Path.Combine(p_strDestPath, l_strNewPSTName)))
                {
                    i = i + 1;
                    l_strNewPSTName = p_strPstName + "(" + i + ").pst";
                }
            }
            catch (System.Exception ex)
            {
                m_objLog4Net.Error("Redemption class -> getNewPstName():  On " + ex.StackTrace + ex.Message);
            }

            return l_strNewPSTName;
        }

        /// <summary>
        /// This function creates a new pst 
        /// </summary>
        /// <param name="p_PstPath">Path where the new data file(pst) is to be saved</param>
        /// <param name="p_bIsUnicode">To create either pst or advanced pst</param>
        /// <param name="PstCount">The count of pst created</param>
        public void createNewPST(string p_strPSTPath, bool p_bIsUnicode, int PstCount)
        {
            try
            {
                // The value 1 is always replaced by one of the two branches below.
                int l_FileFormat=1;
                if (p_bIsUnicode == false)
                {
                    // Format 3 is the ANSI file type. It is chosen whenever Unicode is not
                    // requested.
                    l_FileFormat = 3; // ANSI format
                        //For compatibility with Outlook 2002 and earlier.
                }
                else
                {
                    l_FileFormat = 2; // Unicode format
                }

                // The file name without its extension serves as the display name of the store and
                // as the name recorded on the receiver.
                string l_PstFileStore = Path.GetFileNameWithoutExtension(p_strPSTPath); 

                // The receiver's path is updated before the store opens. checkMergePSTFileSize
                // reads this path to measure the current destination file.
                m_objReciever.m_strDestPstPath = p_strPSTPath;
                m_objReciever.m_strDestPstName = l_PstFileStore;

                try
                {
                    m_objDestinationStore = m_objDestRDOSession.LogonPstStore(p_strPSTPath,
                                                                             l_FileFormat,
                                                                             l_PstFileStore);

                }
                catch
                {
                    // If opening the file directly fails, the session logs on to the default
                    // profile and adds the file as a store there, in the same format and with an
                    // empty display name.
                    m_objDestRDOSession.Logon();
                    m_objDestinationStore = m_objDestRDOSession.Stores.AddPSTStore(p_strPSTPath, l_FileFormat, "");
                }
           }
            catch (System.Exception ex)
            {
                m_objLog4Net.Error("Redemption Library class -> createNewPST():  On " + ex.Message);
                m_objLog4Net.Error("StackTrace" + ex.StackTrace);
            }
        }


        /// <summary>
        /// This function is used to iterate the sub folders and its items of the pst .
        /// It is separated or classified depending on the Item type . 
        /// Variables used is exclusively for RDO method.
        /// </summary>
        /// 
        /// <param name="sourceStore">
        /// Source Store object
        /// </param>
        /// 
        /// <param name="rdoSearchFolder">
        /// Searched Folder object
        /// </param>
        /// 
        /// <param name="p_strParentPath">
        /// Hierarchy path for the parent folder
        /// </param>
        /// 
        /// <returns>
        /// -
        /// </returns>
        public void iteratemailitems(Redemption.RDOPstStore sourceStore, Redemption.RDOFolder rdoSearchFolder, string p_strParentPath)
        {
            Redemption.RDOFolder o_DestFolder = null;
            string l_strsubfolderName = null;
            int l_ItemCount = 0;
            bool l_bMergePStCheck = false;
            
            try
            {
                m_lstFldrName = new ListDictionary();
                if (rdoSearchFolder.Items.Count > 0)
                {
                    // Redemption item collections are 1-based, so the index runs from 1 to Count
                    // inclusive.
                    for (int a = 1; a <= rdoSearchFolder.Items.Count; a++)
                    {
                        try
                        {
                            // A full drive stops the copy between items. Items copied so far stay
                            // in the destination.
                            if (m_IsDriveFull)
                            {
                                break;
                            }

                            Redemption.RDOMail lo_mail = rdoSearchFolder.Items[a];
                            l_strsubfolderName = rdoSearchFolder.Name;
                            l_ItemCount = rdoSearchFolder.Items.Count;

                            // A null item is skipped and does not count as an error.
                            if (lo_mail == null)
                                continue;

                            
                            Redemption.RDOFolder2 l_sfolder = (Redemption.RDOFolder2)lo_mail.Parent;
                            string l_spath = p_strParentPath;
                            // The size check runs before every single item, so a split can happen
                            // partway through a folder.
                            l_bMergePStCheck = checkMergePSTFileSize();

                            if (l_bMergePStCheck == true) // A new destination PST was started
                            {
                                // After a split, the folder is created in the new file even if its
                                // path was cached before, because the cache has just been cleared.
                                o_DestFolder = CreateFolder(sourceStore, l_sfolder, l_spath);

                                if (o_DestFolder != null)
                                {
                                    // Process windows messages
                                    Application.DoEvents();
                                    addItemToDestination(o_DestFolder, lo_mail);
                                    // The destination folder is cached under the source parent
                                    // path. Later items from the same path reuse it instead of
                                    // creating the folder again.
                                    m_folderList.Add(l_spath, o_DestFolder);
                                }
                            }
                            else
                            {
                                // The cache is keyed by the parent path string, so two source
                                // folders with the same path share one destination folder.
                                if (m_folderList.Contains(l_spath)) //Checking for same folder in the new folder struct
                                {
                                    // Process windows messages
                                    Application.DoEvents();
                                    o_DestFolder = (Redemption.RDOFolder)m_folderList[l_spath];
                                    addItemToDestination(o_DestFolder, lo_mail);
                                }
                                else
                                {
                                    o_DestFolder = CreateFolder(sourceStore, l_sfolder, l_spath);

                                    if (o_DestFolder != null)
                                    {
                                        // Process windows messages
                                        Application.DoEvents();
                                        addItemToDestination(o_DestFolder, lo_mail);
                                        m_folderList.Add(l_spath, o_DestFolder);
                                    }
                                }
                            }

                        } catch (System.Exception ex) {
                            m_objLog4Net.Error("Reddemptionlibrary class-> iteratemailitems:" + ex.Message);
                            m_objLog4Net.Error("Stacktrace: " + ex.StackTrace);
                        }

                        // The demo version copies at most 15 items per folder. The check counts
                        // skipped and failed items as well.
                        if (m_bIsDemoVer == true && a >= 15)
                        {
                            break;
                        }

                    }
                }
                else {
                    // An empty folder still gets a destination folder, so the folder tree is kept
                    // even when there are no items.
                    Redemption.RDOFolder2 l_sfolder = (Redemption.RDOFolder2)rdoSearchFolder;
                    string l_spath = p_strParentPath;
                    // The size check also runs for empty folders, so an oversize file is split
                    // before the folder is created.
                    l_bMergePStCheck = checkMergePSTFileSize();

                    if (l_bMergePStCheck == true) // A new destination PST was started
                    {
                        o_DestFolder = CreateFolder(sourceStore, l_sfolder, l_spath);

                        if (o_DestFolder != null)
                        {
                            // Process windows messages
                            Application.DoEvents();
                            m_folderList.Add(l_spath, o_DestFolder);
                        }
                    }
                    else
                    {
                        if (m_folderList.Contains(l_spath)) //Checking for same folder in the new folder struct
                        {
                            // Process windows messages
                            Application.DoEvents();
                            o_DestFolder = (Redemption.RDOFolder)m_folderList[l_spath];
                        }
                        else
                        {
                            o_DestFolder = CreateFolder(sourceStore, l_sfolder, l_spath);

                            if (o_DestFolder != null)
                            {
                                // Process windows messages
                                Application.DoEvents();
                                m_folderList.Add(l_spath, o_DestFolder);
                            }
                        }
                    }
                }
                // Only log output follows. l_ItemCount stays 0 when the folder has no items.
                m_objLog4Net.Info("Folder Name ::" + rdoSearchFolder.Name);
                m_objLog4Net.Info("Folder Count::" + l_ItemCount.ToString());
                m_objLog4Net.Info("Mail Count ::" + m_iItm);
                
            }
            catch (System.Exception ex)
            {
                m_objLog4Net.Error(" RedemptionLibrary class -> iterateMailItems() : " + ex.Message);
                m_objLog4Net.Error("StackTrace:" + ex.StackTrace);
            }
            finally
            {}
        }

       
       /// <summary>
        /// This function is used to find the message class of an item and it returrns a number based on the condition.
       /// </summary>
        /// <param name="messageClass"></param>
        /// <returns></returns>
        private int getMessageClass(string messageClass)
        {
            string mailClass;
            string contactClass;
            string taskClass;
            string calenderClass;
            // Each setting must exist in the application configuration. A missing key returns
            // null, and the call to Contains then throws.
            mailClass = ConfigurationManager.AppSettings["MailMessageClass"];
            contactClass = ConfigurationManager.AppSettings["ContactMessageClass"];
            taskClass = ConfigurationManager.AppSettings["TaskMessageClass"];
            calenderClass = ConfigurationManager.AppSettings["CalendarMessageClass"];

            // The match uses Contains on the configured text, so any message class that appears as
            // a substring of the setting matches. Task, activity and sticky-note classes are
            // excluded from the mail result first, so they reach their own checks even if the mail
            // setting contains them.
            if (mailClass.Contains(messageClass) && messageClass.ToUpper() != "IPM.TASK" && messageClass.ToUpper() != "IPM.ACTIVITY" && messageClass.ToUpper() != "IPM.STICKYNOTE")
                return 1;
            else if (contactClass.Contains(messageClass))
                return 2;
            else if (taskClass.Contains(messageClass)) //Tasks are saved in Mail class.
                return 3;
            else if (calenderClass.Contains(messageClass))
                return 4;
            else if (messageClass.ToUpper() == "IPM.STICKYNOTE")
                return 5;
            else if (messageClass.ToUpper() == "IPM.ACTIVITY")
                return 6;
            else
                return -1;
        }
    }
}
