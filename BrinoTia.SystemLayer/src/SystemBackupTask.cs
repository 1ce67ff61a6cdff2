using System;

namespace BrinoTia.SystemLayer
{
    /// <summary>
    /// Names a restore point and, with a manager where system restore is available, creates it.
    /// OK once created, a Warning otherwise.
    /// </summary>
    public class SystemBackupTask : Task
    {
        public string RestorationPoint { get; set; }

        public override void Execute()
        {
            RestorationPoint = "BrinoTia checkpoint " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            bool created = BrinoTiaManager != null && SysRestore.SysRestoreAvailable()
                && BrinoTiaManager.CreateRestorePoint(RestorationPoint) == 0;
            Status = created ? TaskStatus.OK : TaskStatus.Warning;
        }
    }
}
