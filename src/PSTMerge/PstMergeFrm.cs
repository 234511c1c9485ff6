using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using log4net;

namespace PSTMerge
{
    /// <summary>
    /// Main window. Reciever drives the controls by name; this class only starts each job through
    /// the command classes and brings the window back to its start state after a run.
    /// </summary>
    public partial class PstMergeFrm : Form
    {
        /// <summary>
        /// Name of the merged PST typed by the user. No control sets it, so it stays null and
        /// Reciever.mergePst takes the name from the OutputFileName setting.
        /// </summary>
        public string m_strnwPSTUsername;
        /// <summary>
        /// Full path of duplicate.csv; set only when Remove duplicates is checked.
        /// </summary>
        public string m_filepath;
        /// <summary>
        /// Folder the merged PST is saved to; Reciever.mergePst reads it.
        /// </summary>
        public static string strfoldrPath;
        /// <summary>
        /// Writer of duplicate.csv; Reciever.mergePst closes it at the end of a run.
        /// </summary>
        public static StreamWriter strmwrFile;

        internal Reciever m_objReciever;
        protected static ILog m_objLog4Net = LogManager.GetLogger("PstMergeFrm");

        public PstMergeFrm()
        {
            InitializeComponent();
            addPlaceholderImages();
        }

        /// <summary>
        /// The tree view uses image indices 0 to 15; the art is missing, so blank images stand in.
        /// </summary>
        private void addPlaceholderImages()
        {
            for (int l_iIndex = 0; l_iIndex < 16; l_iIndex++)
            {
                imlMergePst.Images.Add(new Bitmap(16, 16));
            }
        }

        private void PstMergeFrm_Load(object sender, EventArgs e)
        {
            try
            {
                m_objReciever = new Reciever(this, true);
            }
            catch (Exception ex)
            {
                m_objLog4Net.Error("PstMergeFrm -> PstMergeFrm_Load() : " + ex.Message);
                m_objLog4Net.Error("Stack Trace :: " + ex.StackTrace);
            }
        }

        private void btnAddFile_Click(object sender, EventArgs e)
        {
            try
            {
                if (openPstFile.ShowDialog(this) == DialogResult.OK)
                {
                    foreach (string l_strPstPath in openPstFile.FileNames)
                    {
                        new BtnAddClick(m_objReciever, l_strPstPath).execute();
                    }
                }
                btnRemove.Enabled = lvwSelectPst.Items.Count > 0;
            }
            catch (Exception ex)
            {
                m_objLog4Net.Error("PstMergeFrm -> btnAddFile_Click() : " + ex.Message);
                m_objLog4Net.Error("Stack Trace :: " + ex.StackTrace);
            }
        }

        private void btnAddFolder_Click(object sender, EventArgs e)
        {
            try
            {
                if (openPstFolder.ShowDialog(this) == DialogResult.OK && openPstFolder.SelectedPath != "")
                {
                    new BtnAddFolderClick(m_objReciever, openPstFolder.SelectedPath).execute();
                }
                btnRemove.Enabled = lvwSelectPst.Items.Count > 0;
            }
            catch (Exception ex)
            {
                m_objLog4Net.Error("PstMergeFrm -> btnAddFolder_Click() : " + ex.Message);
                m_objLog4Net.Error("Stack Trace :: " + ex.StackTrace);
            }
        }

        private void btnRemove_Click(object sender, EventArgs e)
        {
            try
            {
                new BtnRemoveClick(m_objReciever).execute();
            }
            catch (Exception ex)
            {
                m_objLog4Net.Error("PstMergeFrm -> btnRemove_Click() : " + ex.Message);
                m_objLog4Net.Error("Stack Trace :: " + ex.StackTrace);
            }
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            try
            {
                new BtnBrowseClick(m_objReciever).execute();
            }
            catch (Exception ex)
            {
                m_objLog4Net.Error("PstMergeFrm -> btnBrowse_Click() : " + ex.Message);
                m_objLog4Net.Error("Stack Trace :: " + ex.StackTrace);
            }
        }

        /// <summary>
        /// Starts a run into the chosen folder; with Remove duplicates, duplicate.csv is opened
        /// there first (Reciever.mergePst closes it). The menus stay off while the run goes.
        /// </summary>
        private void btnMerge_Click(object sender, EventArgs e)
        {
            try
            {
                strfoldrPath = txtSavePst.Text;
                if (chkBoxRemoveDuplicates.Checked)
                {
                    m_filepath = Path.Combine(strfoldrPath, "duplicate.csv");
                    strmwrFile = new StreamWriter(m_filepath);
                    strmwrFile.WriteLine("Source File,Folder Path,Subject,Sender,Received Time");
                }
                mnuOptions.Enabled = false;
                mnuAboutApp.Enabled = false;
                new BtnMergeClick(m_objReciever).execute();
            }
            catch (Exception ex)
            {
                m_objLog4Net.Error("PstMergeFrm -> btnMerge_Click() : " + ex.Message);
                m_objLog4Net.Error("Stack Trace :: " + ex.StackTrace);
            }
            finally
            {
                mnuOptions.Enabled = true;
                mnuAboutApp.Enabled = true;
            }
        }

        private void btnComparePst_Click(object sender, EventArgs e)
        {
            try
            {
                m_objReciever.comparePstFiles();
            }
            catch (Exception ex)
            {
                m_objLog4Net.Error("PstMergeFrm -> btnComparePst_Click() : " + ex.Message);
                m_objLog4Net.Error("Stack Trace :: " + ex.StackTrace);
            }
        }

        /// <summary>
        /// Closes the results of a run and brings the window back to its start state. The file
        /// list and the save folder are kept, so Compare or a new run can follow.
        /// </summary>
        private void btn_closeMerge_Click(object sender, EventArgs e)
        {
            try
            {
                dgv_PstMerge.Rows.Clear();
                tvwMergePst.Nodes.Clear();
                tvwMergePst.Enabled = false;
                gbxMergedPstInfo.Visible = false;
                gbxProcessStatus.Visible = true;
                lblItemCount.Visible = false;
                lblColon4.Visible = false;
                lblCountItem.Visible = false;

                tpAddPst.Show();
                tbcMain.SelectedTab = tpAddPst;
                gbxAddPst.Enabled = true;
                gbxSelectOptions.Enabled = true;
                gbxAdvanceOpitons.Enabled = true;
                txtSavePst.Enabled = true;
                btnRemove.Enabled = lvwSelectPst.Items.Count > 0;
                btnBrowse.Enabled = lvwSelectPst.Items.Count > 0;
                btnMerge.Enabled = txtSavePst.Text != "";
                btnCancel.Enabled = true;
                btnComparePst.Visible = true;
                btn_closeMerge.Visible = false;
            }
            catch (Exception ex)
            {
                m_objLog4Net.Error("PstMergeFrm -> btn_closeMerge_Click() : " + ex.Message);
                m_objLog4Net.Error("Stack Trace :: " + ex.StackTrace);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void tvwMergePst_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            try
            {
                m_objReciever.previewFolder(e.Node);
            }
            catch (Exception ex)
            {
                m_objLog4Net.Error("PstMergeFrm -> tvwMergePst_NodeMouseDoubleClick() : " + ex.Message);
                m_objLog4Net.Error("Stack Trace :: " + ex.StackTrace);
            }
        }

        private void mnuOptions_Click(object sender, EventArgs e)
        {
            try
            {
                m_objReciever.selectProfile();
            }
            catch (Exception ex)
            {
                m_objLog4Net.Error("PstMergeFrm -> mnuOptions_Click() : " + ex.Message);
            }
        }

        private void mnuLogFile_Click(object sender, EventArgs e)
        {
            try
            {
                m_objReciever.assignLogFile(mnuLogFile.Checked);
            }
            catch (Exception ex)
            {
                m_objLog4Net.Error("PstMergeFrm -> mnuLogFile_Click() : " + ex.Message);
            }
        }

        private void mnuAboutApp_Click(object sender, EventArgs e)
        {
            SysFramework.Tools.SysUtil.ShowAlert("PrinoVex PST Merge v3.1", "PrinoVex PST Merge v3.1" + Environment.NewLine + "Combines several Outlook data files (.pst) into one.", SysFramework.Tools.Choice.OK, SysFramework.Tools.IconType.Information);
        }
    }
}
