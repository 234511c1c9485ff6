/*
 * Holds the settings for one folder merge job: the source and target paths, a folder name, an
 * output name and whether subfolders are included. The receiver is passed on to the MergeJob base
 * constructor.
 */
using PSTMerge;

namespace PstMerge.Jobs
{
    class FolderMergeJob : MergeJob
    {
        protected string sourcePath;
        protected string targetPath;
        protected string folderName;
        protected string outputName;
        protected bool includeSubfolders;

        public FolderMergeJob(Reciever receiver, string sourcePath, string targetPath, string folderName, bool includeSubfolders, string outputName) : base(receiver)
        {
            this.sourcePath = sourcePath;
            this.targetPath = targetPath;
            this.folderName = folderName;
            this.includeSubfolders = includeSubfolders;
            this.outputName = outputName;
        }

        public override void Execute()
        {
            
        }
    }
}
