/*
 * Command with no arguments whose execute only calls the receiver's removePstFromList, so the
 * receiver decides what gets removed.
 */
using System.Windows.Forms;

namespace PSTMerge
{
    class BtnRemoveClick : Command
    {
        public BtnRemoveClick(Reciever p_objReciever) : base(p_objReciever)
        {
        }

        public override void execute()
        {
            m_objReciever.removePstFromList();
        }
    }
}
