/*
 * Command with no data of its own that calls the receiver's mergePst method each time execute is
 * called.
 */
using System.Windows.Forms;

namespace PSTMerge
{
    class BtnMergeClick : Command
    {
        public BtnMergeClick(Reciever p_objReciever) : base(p_objReciever)
        {
        }
        public override void execute()
        {
            m_objReciever.mergePst();
        }
    }
}
