using System.Collections.Generic;
using BrinoTia.Infrastructure.Utilities;

namespace BrinoTia.SystemLayer
{
    /// <summary>
    /// Hard disk check: each drive is rated by its free space in percent, and the worst drive counts.
    /// </summary>
    public class CheckHardDiskTask : Task
    {
        public List<HardDiskInfo> HardDisks { get; set; }

        public override void Execute()
        {
            HardDisks = BrinoTiaManager.GetHardDiskDetails();
            double okFree = Limit(TaskConfigKeys.HARD_DISK_CONFIG_MAX_PERCENTAGE);
            double warningFree = Limit(TaskConfigKeys.HARD_DISK_CONFIG_MIN_PERCENTAGE);
            Status = TaskStatus.OK;
            foreach (HardDiskInfo disk in HardDisks)
            {
                double free = 100.0 * disk.TotalFreeSpace / disk.TotalSize;
                TaskStatus diskStatus = free >= okFree ? TaskStatus.OK : free >= warningFree ? TaskStatus.Warning : TaskStatus.Fatal;
                if (diskStatus > Status)
                {
                    Status = diskStatus;
                }
            }
        }
    }
}
