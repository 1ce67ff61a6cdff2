using System.Collections.Generic;
using System.IO;
using BrinoTia.Infrastructure.Utilities;
using BrinoTia.SystemLayer;
using Microsoft.Win32;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The limits each check rates its findings by, at their boundaries.
    /// </summary>
    public class RatingTests : SandboxTest
    {
        private readonly FakeManager manager = new FakeManager();

        private TaskStatus Rate(Task task)
        {
            task.BrinoTiaManager = manager;
            task.Execute();
            return task.Status;
        }

        [Fact]
        public void UpdatedConfigurationIsReadAndRatesTheNextCheck()
        {
            manager.StartupPrograms.Add(new StartupProgram { IsEnabled = true });
            Assert.Equal(TaskStatus.OK, Rate(new CheckStartupProgramsTask()));

            SetLimits("version", "2.0", TaskConfigKeys.STARTUP_PROGRAM_MIN_NUMBER, "0");

            Assert.Equal("2.0", Helper.GetConfigValueForTasks("version"));
            Assert.Equal("0", Helper.GetConfigValueForTasks(TaskConfigKeys.STARTUP_PROGRAM_MIN_NUMBER));
            Assert.Equal(TaskStatus.Warning, Rate(new CheckStartupProgramsTask()));
        }

        [Fact]
        public void AntivirusNoneIsFatalAndMoreThanTheCounterAWarning()
        {
            SetLimits(TaskConfigKeys.ANTIVIRUS_TASK_CONFIG_KEY, "1");
            Assert.Equal(TaskStatus.Fatal, Rate(new AntivirusTask()));
            manager.AntivirusProducts.Add(new AntivirusProduct());
            Assert.Equal(TaskStatus.OK, Rate(new AntivirusTask()));
            manager.AntivirusProducts.Add(new AntivirusProduct());
            Assert.Equal(TaskStatus.Warning, Rate(new AntivirusTask()));
        }

        [Fact]
        public void TemporaryFilesAreRatedByTotalMegabytes()
        {
            SetLimits(TaskConfigKeys.TEMP_FILE_SIZE_MIN_CONFIG_KEY, "1", TaskConfigKeys.TEMP_FILE_SIZE_MAX_CONFIG_KEY, "2");
            manager.TempFiles.Add(WriteFile(Temp, "a.tmp", 1024 * 1024));
            Assert.Equal(TaskStatus.OK, Rate(new CheckTempFileTask()));
            manager.TempFiles.Add(WriteFile(Temp, "b.tmp", 1024 * 1024));
            Assert.Equal(TaskStatus.Warning, Rate(new CheckTempFileTask()));
            manager.TempFiles.Add(WriteFile(Temp, "c.tmp", 1));
            Assert.Equal(TaskStatus.Fatal, Rate(new CheckTempFileTask()));
        }

        [Fact]
        public void StartupProgramsAreRatedByHowManyAreEnabled()
        {
            SetLimits(TaskConfigKeys.STARTUP_PROGRAM_MIN_NUMBER, "1", TaskConfigKeys.STARTUP_PROGRAM_MAX_NUMBER, "2");
            manager.StartupPrograms.Add(new StartupProgram { IsEnabled = true });
            manager.StartupPrograms.Add(new StartupProgram { IsEnabled = false });
            Assert.Equal(TaskStatus.OK, Rate(new CheckStartupProgramsTask()));
            manager.StartupPrograms.Add(new StartupProgram { IsEnabled = true });
            Assert.Equal(TaskStatus.Warning, Rate(new CheckStartupProgramsTask()));
            manager.StartupPrograms.Add(new StartupProgram { IsEnabled = true });
            Assert.Equal(TaskStatus.Fatal, Rate(new CheckStartupProgramsTask()));
        }

        [Fact]
        public void HardDisksAreRatedByTheDriveWithLeastFreeSpace()
        {
            SetLimits(TaskConfigKeys.HARD_DISK_CONFIG_MIN_PERCENTAGE, "10", TaskConfigKeys.HARD_DISK_CONFIG_MAX_PERCENTAGE, "25");
            manager.HardDisks.Add(new HardDiskInfo { TotalSize = 1000, TotalFreeSpace = 900 });
            HardDiskInfo fullest = new HardDiskInfo { TotalSize = 1000, TotalFreeSpace = 250 };
            manager.HardDisks.Add(fullest);
            Assert.Equal(TaskStatus.OK, Rate(new CheckHardDiskTask()));
            fullest.TotalFreeSpace = 100;
            Assert.Equal(TaskStatus.Warning, Rate(new CheckHardDiskTask()));
            fullest.TotalFreeSpace = 99;
            Assert.Equal(TaskStatus.Fatal, Rate(new CheckHardDiskTask()));
        }

        [Fact]
        public void VirtualMemoryAndSystemBackupAreOkOnlyWhenManagedOrCreated()
        {
            Assert.Equal(TaskStatus.Warning, Rate(new VirtualMemoryTask()));
            manager.VirtualMemoryAuto = true;
            Assert.Equal(TaskStatus.OK, Rate(new VirtualMemoryTask()));

            SystemBackupTask backup = new SystemBackupTask();
            Assert.Equal(TaskStatus.Warning, Rate(backup));
            Assert.Empty(manager.RestorePoints);
            Registry.LocalMachine.CreateSubKey(RESTORE_KEY).Close();
            Assert.Equal(TaskStatus.OK, Rate(backup));
            Assert.Equal(new[] { backup.RestorationPoint }, manager.RestorePoints);
            manager.RestorePointResult = 1;
            Assert.Equal(TaskStatus.Warning, Rate(backup));
        }

        private class FakeManager : IBrinoTiaManager
        {
            public List<AntivirusProduct> AntivirusProducts = new List<AntivirusProduct>();
            public List<FileInfo> TempFiles = new List<FileInfo>();
            public List<StartupProgram> StartupPrograms = new List<StartupProgram>();
            public List<HardDiskInfo> HardDisks = new List<HardDiskInfo>();
            public bool VirtualMemoryAuto;
            public List<string> RestorePoints = new List<string>();
            public int RestorePointResult;

            public List<OSAndSystemInfo> GetOSAndSystemInformation() { return new List<OSAndSystemInfo>(); }
            public bool CheckAntivirusInstallation() { return AntivirusProducts.Count > 0; }
            public List<AntivirusProduct> GetAllAntivirusProducts() { return AntivirusProducts; }
            public List<FileInfo> GetTempFileList() { return TempFiles; }
            public List<StartupProgram> GetStartupProgramList() { return StartupPrograms; }
            public void ChangeStartupProgramStatus(StartupProgram program, bool isEnabled) { program.IsEnabled = isEnabled; }
            public List<HardDiskInfo> GetHardDiskDetails() { return HardDisks; }
            public bool CheckVirtualMemoryStatus() { return VirtualMemoryAuto; }

            public int CreateRestorePoint(string description)
            {
                RestorePoints.Add(description);
                return RestorePointResult;
            }
        }
    }
}
