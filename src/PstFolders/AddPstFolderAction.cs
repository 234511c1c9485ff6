using System.Windows.Forms;

namespace PstFolders
{
	/// <summary>
	/// Command object holding one folder path; running Execute adds that path to the set of folders
	/// being combined.
	/// </summary>
	internal class AddPstFolderAction : PSTMerge.Command
	{
		// Call Parameterised constructor of parent class to 
		// initialize values.

		protected string folderPath;

		public AddPstFolderAction(PSTMerge.Reciever receiver, string pstFolderPath)
			: base(receiver)
		{
			folderPath = pstFolderPath;
		}


		public override void execute()
		{
			m_objReciever.addPstFolder(folderPath);
		}
	}
}
