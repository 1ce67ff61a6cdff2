/*
 * Reports which system task is running and how far it has progressed.
 */
using BrinoTia.SystemLayer;

namespace TalnoLix.ReportGenerator
{
    public class TaskProgressEventAgrs : System.EventArgs
    {
        public SystemTask Task { get; set; }

        public float Progress { get; set; }
    }
}
