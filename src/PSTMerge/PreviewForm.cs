using System;
using System.Windows.Forms;

namespace PSTMerge
{
    /// <summary>
    /// Lists the items of one merged folder. Reciever builds the columns and fills the rows; the
    /// main form stays disabled until this window closes.
    /// </summary>
    public partial class PreviewForm : Form
    {
        private Reciever m_objReciever;

        public PreviewForm(Reciever p_objReciever)
        {
            InitializeComponent();
            m_objReciever = p_objReciever;
        }

        private void PreviewForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Enables the main form again and drops Reciever's reference to this window.
            if (m_objReciever != null)
            {
                m_objReciever.setNullReference();
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
