using System;
using System.Windows.Forms;

namespace PSTMerge
{
    /// <summary>
    /// Shows the folders of the merged PST beside those of its source files. Reciever binds the
    /// grid to its comparison table and shows this window modal.
    /// </summary>
    public partial class ComparePst : Form
    {
        public ComparePst()
        {
            InitializeComponent();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
