using System.Collections.Generic;

namespace BrinoTia.SystemLayer
{
    /// <summary>
    /// Collects the operating system and system information; always OK.
    /// </summary>
    public class OSSystemInfoTask : Task
    {
        public List<OSAndSystemInfo> SystemInformation { get; set; }

        public override void Execute()
        {
            SystemInformation = BrinoTiaManager.GetOSAndSystemInformation();
            Status = TaskStatus.OK;
        }
    }
}
