/*
 * Declares the shared state and notification events of the RedemptionLibrary class, which is split
 * across partial declarations. The fields hold Redemption sessions, PST stores and folders for the
 * source, destination, duplicate, verify and merge roles, along with option flags, counters, names
 * and lists that the class's methods share between calls. The events and delegates let the class
 * send item previews, column setups, labels, progress, tree nodes and counts to subscribers
 * without referencing them. Every instance keeps its own sessions and counters, while the log4net
 * logger is static and shared by all instances.
 */
namespace PSTMerge
{
    #region Initialization
    using System.Collections;
    using System.Collections.Specialized;
    using System.Data;
    using System.IO;
    using System.Windows.Forms;

    using log4net;
    using Redemption;

    #endregion

    internal partial class RedemptionLibrary
    {
        #region Local Variables
        
        /// <summary>
        /// Relative path under which Windows registers application executables by file name; a root
        /// hive such as HKEY_LOCAL_MACHINE or HKEY_CURRENT_USER is needed to open it.
        /// </summary>
        private const string RegKey = @"Software\Microsoft\Windows\CurrentVersion\App Paths";
        internal string m_DuplicateFolderStr = string.Empty;
        internal RDOPstStore m_objDuplicateStore;
        /// <summary>
        /// The destination and source sessions are separate objects, so each one can log on to its
        /// own store independently.
        /// </summary>
        public Redemption.RDOSession m_objDestRDOSession;
        public Redemption.RDOSession m_objSourceRDOSession;
        public Redemption.RDOPstStore m_objSourceStore;
        //Global Variable for Destination RDOPstStore
        public Redemption.RDOPstStore m_objDestinationStore;
        public Redemption.RDOPstStore m_objVerifyStore;
        public Redemption.RDOPstStore m_objMergeSourceStore;
        //Global folder
        public Redemption.RDOFolder m_objDestFolder;
        public Redemption.RDOFolder m_objSimilarFolder;
        public Redemption.RDOFolder m_objParentFolder;
        //Global Variables
        public string m_strPstName;
        public bool m_bIsNewPST;
        private bool m_blbtnDuplicate = false;
        private bool m_bExcludeDeletedItems;
        private bool m_bMergeContact;
        private bool m_bMerge;
        private bool m_bJoin;
        /// <summary>
        /// A long rather than an int, so the count has far more headroom than the int counters
        /// below before it overflows.
        /// </summary>
        private long m_lngItemTrack;
        private Reciever m_objReciever;
        private string m_Outlookversion;
        private string m_strSourcePstPath;
        private string m_FileNameWithoutExt;
        #endregion

        #region Public Variables
        /// <summary>
        /// These public flags and counters start at false or zero and can be read or changed by any
        /// caller holding the instance.
        /// </summary>
        public bool m_bRootflag = false;
        public bool m_bisUnicode = false;
        public bool m_bIsSimilar = false;
        public bool m_bIsParent = false;
        public bool m_bRemoveDuplicates = false;
        public bool m_bIsDemoVer = false;
        public int m_iTotalFolderCount = 0;
        public int m_iFolderCnt = 0;
        public int m_iSubFolderCount = 0;
        public int m_iMergedFolderCnt = 0;
        public int m_iPstCnt = 0;
        public int m_iItm = 0;
        public bool m_bOutlookInstalled;
        public bool m_IsDriveFull = false;
        public string m_ParentFolderText;
        public string rootNodeText = string.Empty;
        /// <summary>
        /// This field has no initializer, so it is null until it is assigned, and any use before
        /// then throws NullReferenceException.
        /// </summary>
        public ListDictionary m_DupItems;
        public System.Data.DataTable m_objCompareTable = null;
        /// <summary>
        /// ArrayList stores plain objects, so each element must be cast back to its real type when
        /// it is read.
        /// </summary>
        public ArrayList subFolderList = new ArrayList();
        public ArrayList folderList = new ArrayList();
        public ArrayList uniqueItemList = new ArrayList();
        #endregion

        #region Private Variables
        /// <summary>
        /// Created empty with no columns, so columns must be added before any rows are.
        /// </summary>
        private System.Data.DataTable m_DupItemsDataTable = new System.Data.DataTable();
        private string m_strAlterFoldName = "Undetermined";
        private string m_strOldPSTName = string.Empty;
        /// <summary>
        /// ListDictionary is a linked list, so each lookup scans the entries in order; it is meant
        /// for small collections.
        /// </summary>
        private ListDictionary m_lstFldrName = new ListDictionary();
        /// <summary>
        /// These three dictionaries start as null, unlike m_lstFldrName, so each must be created
        /// before its first use.
        /// </summary>
        private ListDictionary lstOfPwdPSTFiles = null;
        private ListDictionary m_folderList = null;
        private ListDictionary m_dupFolderList = null;
        private int mailscnttest = 0;
        private int m_count = 0;
        private int f_iDup = 0;
        private int f_iItm = 0;
        private RDOPstStore m_rdoSourceStore;

        private string m_DatainLog = null;
        private string m_strSavePath = null;
        /// <summary>
        /// The logger is named after the declaring type, found through reflection, so its log lines
        /// carry this class's full name; static readonly means one logger for all instances.
        /// </summary>
        private static readonly ILog m_objLog4Net = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        private StreamWriter strmWriter;
        #endregion

        #region Event Handlers

        //for sending Status msgs, mail info,
        public delegate void PreviewMailItems(string p_strFrom, string p_strSubjName, string p_strRecievedTime, string p_strSize, int p_iMailCounter);
        /// <summary>
        /// An event with no subscribers is null, so raising it without a null check throws
        /// NullReferenceException.
        /// </summary>
        public event PreviewMailItems mailItemEvent;

        public delegate void PreviewContactItems(string p_strFirstName, string p_strMiddleName, string p_strLastName, string p_strEmailId, int p_iContactCnt);
        public event PreviewContactItems contactItemEvent;

        public delegate void PreviewCalenderItems(string p_strDate, string p_strSubjName, string p_strLocation, int p_iCalenderCount);
        public event PreviewCalenderItems calenderItemEvent;

        public delegate void PreviewJournalItems(string p_strSubject, string p_strEntryType, string p_strStartTime, string p_strDuration, int p_iJournalCnt);
        public event PreviewJournalItems jounalItemEvent;

        public delegate void PreviewNoteItems(string p_strSubject, string p_strCreationTime, int p_iNoteCnt);
        public event PreviewNoteItems noteItemEvent;

        public delegate void PreviewTaskItems(string p_strSubject, string p_strStatus, string p_strDueDate, string p_strPercent, string p_strCategories, int p_iTaskCnt);
        public event PreviewTaskItems taskItemEvent;

        // for Columns header
        public delegate void AddMailColumns();
        /// <summary>
        /// These parameterless events only signal a column setup; any column definitions come from
        /// the subscriber.
        /// </summary>
        public event AddMailColumns addMailColumnsEvent;
                   
        public delegate void AddContactColums();
        public event AddContactColums addContactColEvent;

        public delegate void AddCalenderColumns();
        public event AddCalenderColumns addCalenderColEvent;

        public delegate void AddJournalColumns();
        public event AddJournalColumns addJournalColEvent;

        public delegate void AddNoteColumns();
        public event AddNoteColumns addNoteColEvent;

        public delegate void AddTaskColumns();
        public event AddTaskColumns addTaskColEvent;

        /// <summary>
        /// Carries the count, the path and the name of the current folder together, so a subscriber
        /// can update every part of a status label in a single call.
        /// </summary>
        public delegate void LabelUpdate(int p_iPstCnt, string p_strPstPath, string p_strFoldName);
        public event LabelUpdate labelEvent;

        public delegate void ProgressUpdate(int p_iPercentVal);
        public event ProgressUpdate progressEvent;

        /// <summary>
        /// The arguments are the folder name, the root flag, the list of subfolders, the total item
        /// count and the parent's text, in that order.
        /// </summary>
        public delegate void AddNodes(string p_FolderName, bool b_Rootflag, ArrayList arr_subFolderList, long l_TotalItems, string parentText);
        public event AddNodes addingNodesEvent;

        public delegate void UpdateItemCount(long itemCnt, string folderName);
        public event UpdateItemCount itemCountEvent;

        public delegate void MergedFolderCntUpdate(int p_iMergedFoldCnt);
        public event MergedFolderCntUpdate mergedFoldCntEvent;

        /// <summary>
        /// The arguments are the source folder count and the source item count.
        /// </summary>
        public delegate void UpdatRLProgress(int p_iSourceFolCnt, int p_intSourceItemCnt);
        public event UpdatRLProgress UpdateProgressEvntRL;

        public delegate void UpdatePstFldr(string p_strPathWithFldrName);
        public event UpdatePstFldr PFldrname;

        /// <summary>
        /// Parameters are the duplicate count and the item count, in that order.
        /// </summary>
        public delegate void UpdateDGVCount(int p_iDupCnt, int p_iItemCnt);
        public event UpdateDGVCount RedLib_dgvCnt;

        /// <summary>
        /// Status text for the grid row of the current source; raised through UpdtPstStts.
        /// </summary>
        public delegate void UpdateDGVStatus(string p_strStatus);
        /// <summary>
        /// A plain private delegate field rather than an event, so assigning it with = replaces any
        /// handler held before, and only this class can invoke it.
        /// </summary>
        private UpdateDGVStatus m_UpdtPstStts;
        #endregion
    }
}
