/*
 * Keeps merge jobs in the order they are added and runs each one as soon as it is enqueued.
 * GetJobs returns the live list, not a copy.
 */
using System.Collections.Generic;

namespace PstMerge.Queueing
{
    class JobQueue
    {
        List<MergeJob> jobs;

        public JobQueue()
        {
            jobs = new List<MergeJob>();
        }

        public void Enqueue(MergeJob job)
        {
            jobs.Add(job);
            // The job runs here on the caller's thread, so Enqueue returns only after Execute
            // finishes.
            job.Execute();
        }

        public List<MergeJob> GetJobs()
        {
            return jobs;
        }
    }
}
