using System;
using System.Windows.Forms;

namespace PSTMerge
{
    /// <summary>
    /// Asks for the password of one PST file. RedemptionLibrary.verifyCurruptPst sets the file
    /// name label before showing it and reads txtPwd after it closes.
    /// </summary>
    public partial class FrmPassWord : Form
    {
        public FrmPassWord()
        {
            InitializeComponent();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
