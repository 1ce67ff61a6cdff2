using System;
using BrinoTia.SystemLayer;

namespace BrinoTia.Controller
{
    /// <summary>
    /// Passed to TaskStarted subscribers once per task, after that task has finished or failed;
    /// Progress runs from 0 to 1.
    /// </summary>
    public class TaskProgressEventArgs : EventArgs
    {
        /// <summary>
        /// The task which just finished execution
        /// </summary>
        public Task Task { get; set; }

        /// <summary>
        /// The percentage of the overall progress
        /// </summary>
        public float Progress { get; set; }
    }
}
