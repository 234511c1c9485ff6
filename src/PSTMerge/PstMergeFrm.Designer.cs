namespace PSTMerge
{
    partial class PstMergeFrm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.mnuMain = new System.Windows.Forms.MenuStrip();
            this.mnuOptions = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuLogFile = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAboutApp = new System.Windows.Forms.ToolStripMenuItem();
            this.tbcMain = new System.Windows.Forms.TabControl();
            this.tpAddPst = new System.Windows.Forms.TabPage();
            this.gbxAddPst = new System.Windows.Forms.GroupBox();
            this.lvwSelectPst = new System.Windows.Forms.ListView();
            this.colPstPath = new System.Windows.Forms.ColumnHeader();
            this.btnAddFile = new System.Windows.Forms.Button();
            this.btnAddFolder = new System.Windows.Forms.Button();
            this.btnRemove = new System.Windows.Forms.Button();
            this.gbxSelectOptions = new System.Windows.Forms.GroupBox();
            this.rbtnMerge = new System.Windows.Forms.RadioButton();
            this.rbtnJoin = new System.Windows.Forms.RadioButton();
            this.rbtnMergeContacts = new System.Windows.Forms.RadioButton();
            this.gbxAdvanceOpitons = new System.Windows.Forms.GroupBox();
            this.chkBoxRemoveDuplicates = new System.Windows.Forms.CheckBox();
            this.chkBoxExcludeDeleted = new System.Windows.Forms.CheckBox();
            this.lblSavePst = new System.Windows.Forms.Label();
            this.txtSavePst = new System.Windows.Forms.TextBox();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.lblMergedPst = new System.Windows.Forms.Label();
            this.tvwMergePst = new System.Windows.Forms.TreeView();
            this.imlMergePst = new System.Windows.Forms.ImageList(this.components);
            this.dgv_PstMerge = new System.Windows.Forms.DataGridView();
            this.colNumber = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colFile = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDuplicates = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colItems = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colStatus = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.gbxProcessStatus = new System.Windows.Forms.GroupBox();
            this.lblFileCaption = new System.Windows.Forms.Label();
            this.lblNumOfPst = new System.Windows.Forms.Label();
            this.lblNameOfPst = new System.Windows.Forms.Label();
            this.lblFolderCaption = new System.Windows.Forms.Label();
            this.lblNameOfFolder = new System.Windows.Forms.Label();
            this.lblItemCount = new System.Windows.Forms.Label();
            this.lblColon4 = new System.Windows.Forms.Label();
            this.lblCountItem = new System.Windows.Forms.Label();
            this.lblCurrPstStatus = new System.Windows.Forms.Label();
            this.lblcolonStatus = new System.Windows.Forms.Label();
            this.pbrCurrPstStatus = new System.Windows.Forms.ProgressBar();
            this.lblTotalStatus = new System.Windows.Forms.Label();
            this.pbrTotalStatus = new System.Windows.Forms.ProgressBar();
            this.gbxMergedPstInfo = new System.Windows.Forms.GroupBox();
            this.lblMergedName = new System.Windows.Forms.Label();
            this.rchtxtbxNmMergePST = new System.Windows.Forms.RichTextBox();
            this.lblMergedLocation = new System.Windows.Forms.Label();
            this.rchtxtbxLocMergePst = new System.Windows.Forms.RichTextBox();
            this.lblNumOfFolder = new System.Windows.Forms.Label();
            this.rchtxtbxLocDupliPST = new System.Windows.Forms.RichTextBox();
            this.pnlButtons = new System.Windows.Forms.Panel();
            this.btnMerge = new System.Windows.Forms.Button();
            this.btnComparePst = new System.Windows.Forms.Button();
            this.btn_closeMerge = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.openPstFile = new System.Windows.Forms.OpenFileDialog();
            this.openPstFolder = new System.Windows.Forms.FolderBrowserDialog();
            this.openFolderBrowser = new System.Windows.Forms.FolderBrowserDialog();
            this.mnuMain.SuspendLayout();
            this.tbcMain.SuspendLayout();
            this.tpAddPst.SuspendLayout();
            this.gbxAddPst.SuspendLayout();
            this.gbxSelectOptions.SuspendLayout();
            this.gbxAdvanceOpitons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_PstMerge)).BeginInit();
            this.gbxProcessStatus.SuspendLayout();
            this.gbxMergedPstInfo.SuspendLayout();
            this.pnlButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // mnuMain
            // 
            this.mnuMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuOptions,
            this.mnuLogFile,
            this.mnuAboutApp});
            this.mnuMain.Name = "mnuMain";
            // 
            // mnuOptions
            // 
            this.mnuOptions.Name = "mnuOptions";
            this.mnuOptions.Text = "Options";
            this.mnuOptions.Click += new System.EventHandler(this.mnuOptions_Click);
            // 
            // mnuLogFile
            // 
            this.mnuLogFile.Checked = true;
            this.mnuLogFile.CheckOnClick = true;
            this.mnuLogFile.CheckState = System.Windows.Forms.CheckState.Checked;
            this.mnuLogFile.Name = "mnuLogFile";
            this.mnuLogFile.Text = "Log File";
            this.mnuLogFile.Click += new System.EventHandler(this.mnuLogFile_Click);
            // 
            // mnuAboutApp
            // 
            this.mnuAboutApp.Name = "mnuAboutApp";
            this.mnuAboutApp.Text = "About";
            this.mnuAboutApp.Click += new System.EventHandler(this.mnuAboutApp_Click);
            // 
            // tbcMain
            // 
            this.tbcMain.Controls.Add(this.tpAddPst);
            this.tbcMain.Location = new System.Drawing.Point(8, 30);
            this.tbcMain.Name = "tbcMain";
            this.tbcMain.SelectedIndex = 0;
            this.tbcMain.Size = new System.Drawing.Size(440, 334);
            // 
            // tpAddPst
            // 
            this.tpAddPst.Controls.Add(this.gbxAddPst);
            this.tpAddPst.Controls.Add(this.gbxSelectOptions);
            this.tpAddPst.Controls.Add(this.gbxAdvanceOpitons);
            this.tpAddPst.Controls.Add(this.lblSavePst);
            this.tpAddPst.Controls.Add(this.txtSavePst);
            this.tpAddPst.Controls.Add(this.btnBrowse);
            this.tpAddPst.Name = "tpAddPst";
            this.tpAddPst.Text = "Add PST files";
            // 
            // gbxAddPst
            // 
            this.gbxAddPst.Controls.Add(this.lvwSelectPst);
            this.gbxAddPst.Controls.Add(this.btnAddFile);
            this.gbxAddPst.Controls.Add(this.btnAddFolder);
            this.gbxAddPst.Controls.Add(this.btnRemove);
            this.gbxAddPst.Location = new System.Drawing.Point(6, 6);
            this.gbxAddPst.Name = "gbxAddPst";
            this.gbxAddPst.Size = new System.Drawing.Size(420, 170);
            this.gbxAddPst.Text = "PST files to merge";
            // 
            // lvwSelectPst
            // 
            this.lvwSelectPst.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colPstPath});
            this.lvwSelectPst.FullRowSelect = true;
            this.lvwSelectPst.HideSelection = false;
            this.lvwSelectPst.Location = new System.Drawing.Point(10, 20);
            this.lvwSelectPst.MultiSelect = true;
            this.lvwSelectPst.Name = "lvwSelectPst";
            this.lvwSelectPst.Size = new System.Drawing.Size(300, 140);
            this.lvwSelectPst.View = System.Windows.Forms.View.Details;
            // 
            // colPstPath
            // 
            this.colPstPath.Text = "File path";
            this.colPstPath.Width = 290;
            // 
            // btnAddFile
            // 
            this.btnAddFile.Location = new System.Drawing.Point(318, 20);
            this.btnAddFile.Name = "btnAddFile";
            this.btnAddFile.Size = new System.Drawing.Size(92, 25);
            this.btnAddFile.Text = "Add File...";
            this.btnAddFile.Click += new System.EventHandler(this.btnAddFile_Click);
            // 
            // btnAddFolder
            // 
            this.btnAddFolder.Location = new System.Drawing.Point(318, 51);
            this.btnAddFolder.Name = "btnAddFolder";
            this.btnAddFolder.Size = new System.Drawing.Size(92, 25);
            this.btnAddFolder.Text = "Add Folder...";
            this.btnAddFolder.Click += new System.EventHandler(this.btnAddFolder_Click);
            // 
            // btnRemove
            // 
            this.btnRemove.Enabled = false;
            this.btnRemove.Location = new System.Drawing.Point(318, 82);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new System.Drawing.Size(92, 25);
            this.btnRemove.Text = "Remove";
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            // 
            // gbxSelectOptions
            // 
            this.gbxSelectOptions.Controls.Add(this.rbtnMerge);
            this.gbxSelectOptions.Controls.Add(this.rbtnJoin);
            this.gbxSelectOptions.Controls.Add(this.rbtnMergeContacts);
            this.gbxSelectOptions.Location = new System.Drawing.Point(6, 180);
            this.gbxSelectOptions.Name = "gbxSelectOptions";
            this.gbxSelectOptions.Size = new System.Drawing.Size(206, 88);
            this.gbxSelectOptions.Text = "Merge type";
            // 
            // rbtnMerge
            // 
            this.rbtnMerge.AutoSize = true;
            this.rbtnMerge.Checked = true;
            this.rbtnMerge.Location = new System.Drawing.Point(10, 18);
            this.rbtnMerge.Name = "rbtnMerge";
            this.rbtnMerge.TabStop = true;
            this.rbtnMerge.Text = "Merge into matching folders";
            // 
            // rbtnJoin
            // 
            this.rbtnJoin.AutoSize = true;
            this.rbtnJoin.Location = new System.Drawing.Point(10, 40);
            this.rbtnJoin.Name = "rbtnJoin";
            this.rbtnJoin.Text = "Join, one folder per file";
            // 
            // rbtnMergeContacts
            // 
            this.rbtnMergeContacts.AutoSize = true;
            this.rbtnMergeContacts.Location = new System.Drawing.Point(10, 62);
            this.rbtnMergeContacts.Name = "rbtnMergeContacts";
            this.rbtnMergeContacts.Text = "Merge contacts";
            // 
            // gbxAdvanceOpitons
            // 
            this.gbxAdvanceOpitons.Controls.Add(this.chkBoxRemoveDuplicates);
            this.gbxAdvanceOpitons.Controls.Add(this.chkBoxExcludeDeleted);
            this.gbxAdvanceOpitons.Location = new System.Drawing.Point(218, 180);
            this.gbxAdvanceOpitons.Name = "gbxAdvanceOpitons";
            this.gbxAdvanceOpitons.Size = new System.Drawing.Size(208, 88);
            this.gbxAdvanceOpitons.Text = "Advanced options";
            // 
            // chkBoxRemoveDuplicates
            // 
            this.chkBoxRemoveDuplicates.AutoSize = true;
            this.chkBoxRemoveDuplicates.Location = new System.Drawing.Point(10, 22);
            this.chkBoxRemoveDuplicates.Name = "chkBoxRemoveDuplicates";
            this.chkBoxRemoveDuplicates.Text = "Remove duplicates";
            // 
            // chkBoxExcludeDeleted
            // 
            this.chkBoxExcludeDeleted.AutoSize = true;
            this.chkBoxExcludeDeleted.Location = new System.Drawing.Point(10, 48);
            this.chkBoxExcludeDeleted.Name = "chkBoxExcludeDeleted";
            this.chkBoxExcludeDeleted.Text = "Exclude deleted items";
            // 
            // lblSavePst
            // 
            this.lblSavePst.AutoSize = true;
            this.lblSavePst.Location = new System.Drawing.Point(6, 282);
            this.lblSavePst.Name = "lblSavePst";
            this.lblSavePst.Text = "Save to :";
            // 
            // txtSavePst
            // 
            this.txtSavePst.Location = new System.Drawing.Point(66, 279);
            this.txtSavePst.Name = "txtSavePst";
            this.txtSavePst.ReadOnly = true;
            this.txtSavePst.Size = new System.Drawing.Size(270, 20);
            // 
            // btnBrowse
            // 
            this.btnBrowse.Enabled = false;
            this.btnBrowse.Location = new System.Drawing.Point(342, 277);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(84, 25);
            this.btnBrowse.Text = "Browse...";
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // lblMergedPst
            // 
            this.lblMergedPst.AutoSize = true;
            this.lblMergedPst.Location = new System.Drawing.Point(456, 32);
            this.lblMergedPst.Name = "lblMergedPst";
            this.lblMergedPst.Text = "Merged PST (double-click a folder to preview it) :";
            // 
            // tvwMergePst
            // 
            this.tvwMergePst.Enabled = false;
            this.tvwMergePst.ImageList = this.imlMergePst;
            this.tvwMergePst.Location = new System.Drawing.Point(456, 50);
            this.tvwMergePst.Name = "tvwMergePst";
            this.tvwMergePst.Size = new System.Drawing.Size(320, 314);
            this.tvwMergePst.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.tvwMergePst_NodeMouseDoubleClick);
            // 
            // imlMergePst
            // 
            this.imlMergePst.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imlMergePst.ImageSize = new System.Drawing.Size(16, 16);
            // 
            // dgv_PstMerge
            // 
            this.dgv_PstMerge.AllowUserToAddRows = false;
            this.dgv_PstMerge.AllowUserToDeleteRows = false;
            this.dgv_PstMerge.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colNumber,
            this.colFile,
            this.colDuplicates,
            this.colItems,
            this.colStatus});
            this.dgv_PstMerge.Location = new System.Drawing.Point(8, 372);
            this.dgv_PstMerge.Name = "dgv_PstMerge";
            this.dgv_PstMerge.ReadOnly = true;
            this.dgv_PstMerge.Size = new System.Drawing.Size(768, 120);
            // 
            // colNumber
            // 
            this.colNumber.HeaderText = "#";
            this.colNumber.Name = "colNumber";
            this.colNumber.Width = 40;
            // 
            // colFile
            // 
            this.colFile.HeaderText = "File";
            this.colFile.Name = "colFile";
            this.colFile.Width = 300;
            // 
            // colDuplicates
            // 
            this.colDuplicates.HeaderText = "Duplicates";
            this.colDuplicates.Name = "colDuplicates";
            this.colDuplicates.Width = 80;
            // 
            // colItems
            // 
            this.colItems.HeaderText = "Items";
            this.colItems.Name = "colItems";
            this.colItems.Width = 80;
            // 
            // colStatus
            // 
            this.colStatus.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colStatus.HeaderText = "Status";
            this.colStatus.Name = "colStatus";
            // 
            // gbxProcessStatus
            // 
            this.gbxProcessStatus.Controls.Add(this.lblFileCaption);
            this.gbxProcessStatus.Controls.Add(this.lblNumOfPst);
            this.gbxProcessStatus.Controls.Add(this.lblNameOfPst);
            this.gbxProcessStatus.Controls.Add(this.lblFolderCaption);
            this.gbxProcessStatus.Controls.Add(this.lblNameOfFolder);
            this.gbxProcessStatus.Controls.Add(this.lblItemCount);
            this.gbxProcessStatus.Controls.Add(this.lblColon4);
            this.gbxProcessStatus.Controls.Add(this.lblCountItem);
            this.gbxProcessStatus.Controls.Add(this.lblCurrPstStatus);
            this.gbxProcessStatus.Controls.Add(this.lblcolonStatus);
            this.gbxProcessStatus.Controls.Add(this.pbrCurrPstStatus);
            this.gbxProcessStatus.Controls.Add(this.lblTotalStatus);
            this.gbxProcessStatus.Controls.Add(this.pbrTotalStatus);
            this.gbxProcessStatus.Location = new System.Drawing.Point(8, 498);
            this.gbxProcessStatus.Name = "gbxProcessStatus";
            this.gbxProcessStatus.Size = new System.Drawing.Size(768, 92);
            this.gbxProcessStatus.Text = "Progress";
            // 
            // lblFileCaption
            // 
            this.lblFileCaption.AutoSize = true;
            this.lblFileCaption.Location = new System.Drawing.Point(10, 20);
            this.lblFileCaption.Name = "lblFileCaption";
            this.lblFileCaption.Text = "File :";
            // 
            // lblNumOfPst
            // 
            this.lblNumOfPst.Location = new System.Drawing.Point(70, 20);
            this.lblNumOfPst.Name = "lblNumOfPst";
            this.lblNumOfPst.Size = new System.Drawing.Size(58, 15);
            // 
            // lblNameOfPst
            // 
            this.lblNameOfPst.Location = new System.Drawing.Point(130, 20);
            this.lblNameOfPst.Name = "lblNameOfPst";
            this.lblNameOfPst.Size = new System.Drawing.Size(250, 15);
            // 
            // lblFolderCaption
            // 
            this.lblFolderCaption.AutoSize = true;
            this.lblFolderCaption.Location = new System.Drawing.Point(10, 42);
            this.lblFolderCaption.Name = "lblFolderCaption";
            this.lblFolderCaption.Text = "Folder :";
            // 
            // lblNameOfFolder
            // 
            this.lblNameOfFolder.Location = new System.Drawing.Point(70, 42);
            this.lblNameOfFolder.Name = "lblNameOfFolder";
            this.lblNameOfFolder.Size = new System.Drawing.Size(310, 15);
            // 
            // lblItemCount
            // 
            this.lblItemCount.AutoSize = true;
            this.lblItemCount.Location = new System.Drawing.Point(10, 64);
            this.lblItemCount.Name = "lblItemCount";
            this.lblItemCount.Text = "Items";
            this.lblItemCount.Visible = false;
            // 
            // lblColon4
            // 
            this.lblColon4.AutoSize = true;
            this.lblColon4.Location = new System.Drawing.Point(58, 64);
            this.lblColon4.Name = "lblColon4";
            this.lblColon4.Text = ":";
            this.lblColon4.Visible = false;
            // 
            // lblCountItem
            // 
            this.lblCountItem.AutoSize = true;
            this.lblCountItem.Location = new System.Drawing.Point(70, 64);
            this.lblCountItem.Name = "lblCountItem";
            this.lblCountItem.Visible = false;
            // 
            // lblCurrPstStatus
            // 
            this.lblCurrPstStatus.AutoSize = true;
            this.lblCurrPstStatus.Location = new System.Drawing.Point(400, 22);
            this.lblCurrPstStatus.Name = "lblCurrPstStatus";
            this.lblCurrPstStatus.Text = "Current file";
            this.lblCurrPstStatus.Visible = false;
            // 
            // lblcolonStatus
            // 
            this.lblcolonStatus.AutoSize = true;
            this.lblcolonStatus.Location = new System.Drawing.Point(480, 22);
            this.lblcolonStatus.Name = "lblcolonStatus";
            this.lblcolonStatus.Text = ":";
            this.lblcolonStatus.Visible = false;
            // 
            // pbrCurrPstStatus
            // 
            this.pbrCurrPstStatus.Location = new System.Drawing.Point(496, 19);
            this.pbrCurrPstStatus.Name = "pbrCurrPstStatus";
            this.pbrCurrPstStatus.Size = new System.Drawing.Size(260, 18);
            this.pbrCurrPstStatus.Visible = false;
            // 
            // lblTotalStatus
            // 
            this.lblTotalStatus.AutoSize = true;
            this.lblTotalStatus.Location = new System.Drawing.Point(400, 50);
            this.lblTotalStatus.Name = "lblTotalStatus";
            this.lblTotalStatus.Text = "All files";
            this.lblTotalStatus.Visible = false;
            // 
            // pbrTotalStatus
            // 
            this.pbrTotalStatus.Location = new System.Drawing.Point(496, 47);
            this.pbrTotalStatus.Name = "pbrTotalStatus";
            this.pbrTotalStatus.Size = new System.Drawing.Size(260, 18);
            this.pbrTotalStatus.Visible = false;
            // 
            // gbxMergedPstInfo
            // 
            this.gbxMergedPstInfo.Controls.Add(this.lblMergedName);
            this.gbxMergedPstInfo.Controls.Add(this.rchtxtbxNmMergePST);
            this.gbxMergedPstInfo.Controls.Add(this.lblMergedLocation);
            this.gbxMergedPstInfo.Controls.Add(this.rchtxtbxLocMergePst);
            this.gbxMergedPstInfo.Controls.Add(this.lblNumOfFolder);
            this.gbxMergedPstInfo.Controls.Add(this.rchtxtbxLocDupliPST);
            this.gbxMergedPstInfo.Location = new System.Drawing.Point(8, 498);
            this.gbxMergedPstInfo.Name = "gbxMergedPstInfo";
            this.gbxMergedPstInfo.Size = new System.Drawing.Size(768, 92);
            this.gbxMergedPstInfo.Text = "Merged PST";
            this.gbxMergedPstInfo.Visible = false;
            // 
            // lblMergedName
            // 
            this.lblMergedName.AutoSize = true;
            this.lblMergedName.Location = new System.Drawing.Point(10, 20);
            this.lblMergedName.Name = "lblMergedName";
            this.lblMergedName.Text = "Name :";
            // 
            // rchtxtbxNmMergePST
            // 
            this.rchtxtbxNmMergePST.Location = new System.Drawing.Point(180, 17);
            this.rchtxtbxNmMergePST.Name = "rchtxtbxNmMergePST";
            this.rchtxtbxNmMergePST.ReadOnly = true;
            this.rchtxtbxNmMergePST.Size = new System.Drawing.Size(578, 20);
            // 
            // lblMergedLocation
            // 
            this.lblMergedLocation.AutoSize = true;
            this.lblMergedLocation.Location = new System.Drawing.Point(10, 43);
            this.lblMergedLocation.Name = "lblMergedLocation";
            this.lblMergedLocation.Text = "Location :";
            // 
            // rchtxtbxLocMergePst
            // 
            this.rchtxtbxLocMergePst.Location = new System.Drawing.Point(180, 40);
            this.rchtxtbxLocMergePst.Name = "rchtxtbxLocMergePst";
            this.rchtxtbxLocMergePst.ReadOnly = true;
            this.rchtxtbxLocMergePst.Size = new System.Drawing.Size(578, 20);
            // 
            // lblNumOfFolder
            // 
            this.lblNumOfFolder.AutoSize = true;
            this.lblNumOfFolder.Location = new System.Drawing.Point(10, 66);
            this.lblNumOfFolder.Name = "lblNumOfFolder";
            this.lblNumOfFolder.Text = "Duplicates file :";
            // 
            // rchtxtbxLocDupliPST
            // 
            this.rchtxtbxLocDupliPST.Location = new System.Drawing.Point(180, 63);
            this.rchtxtbxLocDupliPST.Name = "rchtxtbxLocDupliPST";
            this.rchtxtbxLocDupliPST.ReadOnly = true;
            this.rchtxtbxLocDupliPST.Size = new System.Drawing.Size(578, 20);
            // 
            // pnlButtons
            // 
            this.pnlButtons.Controls.Add(this.btnMerge);
            this.pnlButtons.Controls.Add(this.btnComparePst);
            this.pnlButtons.Controls.Add(this.btn_closeMerge);
            this.pnlButtons.Controls.Add(this.btnCancel);
            this.pnlButtons.Location = new System.Drawing.Point(376, 594);
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Size = new System.Drawing.Size(400, 38);
            // 
            // btnMerge
            // 
            this.btnMerge.Enabled = false;
            this.btnMerge.Location = new System.Drawing.Point(157, 7);
            this.btnMerge.Name = "btnMerge";
            this.btnMerge.Size = new System.Drawing.Size(75, 25);
            this.btnMerge.Text = "Merge";
            this.btnMerge.Click += new System.EventHandler(this.btnMerge_Click);
            // 
            // btnComparePst
            // 
            this.btnComparePst.Location = new System.Drawing.Point(238, 7);
            this.btnComparePst.Name = "btnComparePst";
            this.btnComparePst.Size = new System.Drawing.Size(75, 25);
            this.btnComparePst.Text = "Compare";
            this.btnComparePst.Click += new System.EventHandler(this.btnComparePst_Click);
            // 
            // btn_closeMerge
            // 
            this.btn_closeMerge.Location = new System.Drawing.Point(238, 7);
            this.btn_closeMerge.Name = "btn_closeMerge";
            this.btn_closeMerge.Size = new System.Drawing.Size(75, 25);
            this.btn_closeMerge.Text = "Close";
            this.btn_closeMerge.Visible = false;
            this.btn_closeMerge.Click += new System.EventHandler(this.btn_closeMerge_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(319, 7);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 25);
            this.btnCancel.Text = "Exit";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // openPstFile
            // 
            this.openPstFile.Filter = "PST files (*.pst)|*.pst";
            this.openPstFile.Multiselect = true;
            this.openPstFile.Title = "Add PST files";
            // 
            // openPstFolder
            // 
            this.openPstFolder.Description = "Select a folder that holds PST files.";
            this.openPstFolder.ShowNewFolderButton = false;
            // 
            // openFolderBrowser
            // 
            this.openFolderBrowser.Description = "Select the folder to save the merged PST file in.";
            // 
            // PstMergeFrm
            // 
            this.ClientSize = new System.Drawing.Size(784, 636);
            this.Controls.Add(this.tbcMain);
            this.Controls.Add(this.lblMergedPst);
            this.Controls.Add(this.tvwMergePst);
            this.Controls.Add(this.dgv_PstMerge);
            this.Controls.Add(this.gbxProcessStatus);
            this.Controls.Add(this.gbxMergedPstInfo);
            this.Controls.Add(this.pnlButtons);
            this.Controls.Add(this.mnuMain);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MainMenuStrip = this.mnuMain;
            this.MaximizeBox = false;
            this.Name = "PstMergeFrm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "PrinoVex PST Merge";
            this.Load += new System.EventHandler(this.PstMergeFrm_Load);
            this.mnuMain.ResumeLayout(false);
            this.mnuMain.PerformLayout();
            this.tbcMain.ResumeLayout(false);
            this.tpAddPst.ResumeLayout(false);
            this.tpAddPst.PerformLayout();
            this.gbxAddPst.ResumeLayout(false);
            this.gbxSelectOptions.ResumeLayout(false);
            this.gbxSelectOptions.PerformLayout();
            this.gbxAdvanceOpitons.ResumeLayout(false);
            this.gbxAdvanceOpitons.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_PstMerge)).EndInit();
            this.gbxProcessStatus.ResumeLayout(false);
            this.gbxProcessStatus.PerformLayout();
            this.gbxMergedPstInfo.ResumeLayout(false);
            this.gbxMergedPstInfo.PerformLayout();
            this.pnlButtons.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.MenuStrip mnuMain;
        public System.Windows.Forms.ToolStripMenuItem mnuOptions;
        public System.Windows.Forms.ToolStripMenuItem mnuLogFile;
        public System.Windows.Forms.ToolStripMenuItem mnuAboutApp;
        private System.Windows.Forms.TabControl tbcMain;
        public System.Windows.Forms.TabPage tpAddPst;
        public System.Windows.Forms.GroupBox gbxAddPst;
        public System.Windows.Forms.ListView lvwSelectPst;
        private System.Windows.Forms.ColumnHeader colPstPath;
        public System.Windows.Forms.Button btnAddFile;
        public System.Windows.Forms.Button btnAddFolder;
        public System.Windows.Forms.Button btnRemove;
        public System.Windows.Forms.GroupBox gbxSelectOptions;
        public System.Windows.Forms.RadioButton rbtnMerge;
        public System.Windows.Forms.RadioButton rbtnJoin;
        public System.Windows.Forms.RadioButton rbtnMergeContacts;
        public System.Windows.Forms.GroupBox gbxAdvanceOpitons;
        public System.Windows.Forms.CheckBox chkBoxRemoveDuplicates;
        public System.Windows.Forms.CheckBox chkBoxExcludeDeleted;
        private System.Windows.Forms.Label lblSavePst;
        public System.Windows.Forms.TextBox txtSavePst;
        public System.Windows.Forms.Button btnBrowse;
        private System.Windows.Forms.Label lblMergedPst;
        public System.Windows.Forms.TreeView tvwMergePst;
        private System.Windows.Forms.ImageList imlMergePst;
        public System.Windows.Forms.DataGridView dgv_PstMerge;
        private System.Windows.Forms.DataGridViewTextBoxColumn colNumber;
        private System.Windows.Forms.DataGridViewTextBoxColumn colFile;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDuplicates;
        private System.Windows.Forms.DataGridViewTextBoxColumn colItems;
        private System.Windows.Forms.DataGridViewTextBoxColumn colStatus;
        public System.Windows.Forms.GroupBox gbxProcessStatus;
        private System.Windows.Forms.Label lblFileCaption;
        public System.Windows.Forms.Label lblNumOfPst;
        public System.Windows.Forms.Label lblNameOfPst;
        private System.Windows.Forms.Label lblFolderCaption;
        public System.Windows.Forms.Label lblNameOfFolder;
        public System.Windows.Forms.Label lblItemCount;
        public System.Windows.Forms.Label lblColon4;
        public System.Windows.Forms.Label lblCountItem;
        public System.Windows.Forms.Label lblCurrPstStatus;
        public System.Windows.Forms.Label lblcolonStatus;
        public System.Windows.Forms.ProgressBar pbrCurrPstStatus;
        public System.Windows.Forms.Label lblTotalStatus;
        public System.Windows.Forms.ProgressBar pbrTotalStatus;
        public System.Windows.Forms.GroupBox gbxMergedPstInfo;
        private System.Windows.Forms.Label lblMergedName;
        public System.Windows.Forms.RichTextBox rchtxtbxNmMergePST;
        private System.Windows.Forms.Label lblMergedLocation;
        public System.Windows.Forms.RichTextBox rchtxtbxLocMergePst;
        public System.Windows.Forms.Label lblNumOfFolder;
        public System.Windows.Forms.RichTextBox rchtxtbxLocDupliPST;
        private System.Windows.Forms.Panel pnlButtons;
        public System.Windows.Forms.Button btnMerge;
        public System.Windows.Forms.Button btnComparePst;
        public System.Windows.Forms.Button btn_closeMerge;
        public System.Windows.Forms.Button btnCancel;
        internal System.Windows.Forms.OpenFileDialog openPstFile;
        internal System.Windows.Forms.FolderBrowserDialog openPstFolder;
        public System.Windows.Forms.FolderBrowserDialog openFolderBrowser;
    }
}
