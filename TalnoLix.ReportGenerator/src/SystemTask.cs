/*
 * System tasks that can be combined as bit flags, since each value is a distinct power of two.
 */
namespace TalnoLix.ReportGenerator
{
    [System.Flags]
    public enum SystemTask
    {
        None = 0,
        OSSystemInfoTask = 1,
        AntivirusTask = 2,
        CheckTempFileTask = 4,
        CheckStartupProgramsTask = 8,
        CheckHardDiskTask = 16,
        VirtualMemoryTask = 32,
        SystemBackupTask = 64,
        /// <summary>
        /// Union of all seven tasks: 1+2+4+8+16+32+64 = 127.
        /// </summary>
        All = OSSystemInfoTask | AntivirusTask | CheckTempFileTask | CheckStartupProgramsTask | CheckHardDiskTask | VirtualMemoryTask | SystemBackupTask,
    }
}
