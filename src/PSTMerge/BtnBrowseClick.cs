/*
 * Command with no data of its own whose execute only calls the receiver's savePstToFolder method.
 */
using System.Windows.Forms;

namespace PSTMerge
{
    class BtnBrowseClick : Command
    {
        public BtnBrowseClick(Reciever p_objReciever):base(p_objReciever)
        {
        }

        public override void execute()
        {
            m_objReciever.savePstToFolder();
        }
    }
}
