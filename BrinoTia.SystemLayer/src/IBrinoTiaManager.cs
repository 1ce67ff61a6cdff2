using System.Collections.Generic;
using System.IO;

namespace BrinoTia.SystemLayer
{
    /// <summary>
    /// Reads and changes the system for the checks, one manager per operating system.
    /// </summary>
    public interface IBrinoTiaManager
    {
        List<OSAndSystemInfo> GetOSAndSystemInformation();

        bool CheckAntivirusInstallation();

        List<AntivirusProduct> GetAllAntivirusProducts();

        List<FileInfo> GetTempFileList();

        List<StartupProgram> GetStartupProgramList();

        void ChangeStartupProgramStatus(StartupProgram program, bool isEnabled);

        List<HardDiskInfo> GetHardDiskDetails();

        bool CheckVirtualMemoryStatus();

        /// <summary>
        /// Creates a system restore point; returns WMI's ReturnValue, 0 on success.
        /// </summary>
        int CreateRestorePoint(string description);
    }
}
