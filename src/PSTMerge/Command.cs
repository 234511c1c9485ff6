namespace PSTMerge
{
    /// <summary>
    /// Base of the button commands: each holds the receiver and runs one of its methods.
    /// </summary>
    abstract class Command
    {
        protected Reciever m_objReciever;

        public Command(Reciever p_objReciever)
        {
            m_objReciever = p_objReciever;
        }

        public abstract void execute();
    }
}
