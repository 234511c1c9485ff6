using System.Windows.Forms;

namespace PstFolders
{
	/// <summary>
	/// Command object holding one folder path; running Execute adds that path to the set of folders
	/// being combined.
	/// </summary>
	internal class AddPstFolderAction : xwlGG7gPtthhSnlq8A.ReceiverAction
	{
		// Call Parameterised constructor of parent class to 
		// initialize values.

		protected string folderPath;

		public AddPstFolderAction(PSTMerge.Reciever receiver, string pstFolderPath)
			: base(receiver)
		{
			folderPath = "";
			folderPath = pstFolderPath;
		}


		public override void Execute()
		{
			PstFolderManager.addPstFolder(folderPath);
		}
	}
}
