/*
 * Command that stores one PST file path at construction and, when executed, asks the receiver to
 * add that path to its list view.
 */
using System.Windows.Forms;

namespace PSTMerge
{
    class BtnAddClick : Command
    {
        protected string m_strPstPath;
        public BtnAddClick(Reciever p_objReciver, string p_strPstPath) : base(p_objReciver)
        {
            m_strPstPath = p_strPstPath;
        }

        public override void execute()
        {
            m_objReciever.addPstToListView(m_strPstPath);
        }

    }
}
