using System;
using System.Windows.Forms;

namespace PSTMerge
{
    /// <summary>
    /// Asks for the Outlook profile name and password. Both fields stay null unless OK is chosen.
    /// </summary>
    public partial class ProfileForm : Form
    {
        public string m_strProfileName;
        public string m_strProfilePwd;

        public ProfileForm()
        {
            InitializeComponent();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            m_strProfileName = txtProfileName.Text;
            m_strProfilePwd = txtProfilePwd.Text;
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }
    }
}
