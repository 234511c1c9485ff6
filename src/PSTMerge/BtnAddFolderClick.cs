/*
 * Command that stores a folder path at construction and, when executed, passes it unchanged to the
 * receiver's addPstFolder method.
 */
using System.Windows.Forms;

namespace PSTMerge
{
    class BtnAddFolderClick : Command
    {
        protected string m_strFolderPath;
        public BtnAddFolderClick(Reciever p_objReciver, string p_strFolderPath): base(p_objReciver)
        {
            m_strFolderPath = p_strFolderPath;
        }

        public override void execute()
        {
            m_objReciever.addPstFolder(m_strFolderPath);
        }
    }
}
