/*
 * Gathers what the Windows checks rate and maps each source into the SystemLayer's plain data
 * classes. Machine-hive registry reads go through ReadMachineValue, which yields null for a
 * missing key or value, so callers cast with as and fall back. Startup programs are listed from
 * the Run keys and switched on or off only by writing StartupApproved entries; Run itself is only
 * read. Antivirus products and restore points go through WMI, so they need its namespaces to be
 * reachable on the local machine.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Management;
using BrinoTia.Infrastructure;
using Microsoft.Win32;

namespace BrinoTia.SystemLayer
{
    /// <summary>
    /// Reads Windows through Environment, the registry, DriveInfo, the temp folder and WMI.
    /// </summary>
    public class WindowsBrinoTiaManager : IBrinoTiaManager
    {
        private const string RUN_KEY = @"Software\Microsoft\Windows\CurrentVersion\Run";
        private const string STARTUP_APPROVED_KEY = @"Software\Microsoft\Windows\CurrentVersion\Explorer\StartupApproved\Run";
        /// <summary>
        /// These are the first byte of a StartupApproved value: 2 is written for enabled and 3 for
        /// disabled, and readers treat only 3 as disabled.
        /// </summary>
        private const byte STARTUP_ENABLED = 2;
        private const byte STARTUP_DISABLED = 3;

        public List<OSAndSystemInfo> GetOSAndSystemInformation()
        {
            // ProductName holds the edition name; where the key or value is missing, the first row
            // falls back to Environment.OSVersion.VersionString.
            string productName = ReadMachineValue(@"SOFTWARE\Microsoft\Windows NT\CurrentVersion", "ProductName") as string;
            // The processor row's value stays null where CentralProcessor\0 or its
            // ProcessorNameString is missing, and the service pack row is an empty string where
            // none is installed.
            return new List<OSAndSystemInfo>
            {
                Row(MultilingualSupportKey.OPERATING_SYSTEM_LABEL, productName ?? Environment.OSVersion.VersionString),
                Row(MultilingualSupportKey.OS_VERSION_LABEL, Environment.OSVersion.Version.ToString()),
                Row(MultilingualSupportKey.SERVICE_PACK_LABEL_, Environment.OSVersion.ServicePack),
                Row(MultilingualSupportKey.PROCESSOR_LABEL, ReadMachineValue(@"HARDWARE\DESCRIPTION\System\CentralProcessor\0", "ProcessorNameString") as string),
                Row(MultilingualSupportKey.SYSTEM_TYPE_LABEL, Environment.Is64BitOperatingSystem ? "64-bit" : "32-bit"),
                Row(MultilingualSupportKey.MACHINE_NAME_LABEL, Environment.MachineName),
            };
        }

        public bool CheckAntivirusInstallation()
        {
            // Enumerates every product through WMI just to count them, so this is true when at
            // least one is registered, active or not.
            return GetAllAntivirusProducts().Count > 0;
        }

        /// <summary>
        /// The products Security Center knows; bit 0x1000 of productState marks an active one.
        /// </summary>
        public List<AntivirusProduct> GetAllAntivirusProducts()
        {
            List<AntivirusProduct> products = new List<AntivirusProduct>();
            // Queries the local machine's SecurityCenter2 namespace.
            ManagementObjectSearcher searcher = new ManagementObjectSearcher(@"root\SecurityCenter2", "SELECT * FROM AntiVirusProduct");
            foreach (ManagementBaseObject product in searcher.Get())
            {
                // Convert turns a missing displayName into an empty string and a missing
                // productState into 0, which makes the product inactive. Example: productState
                // 266240 is 0x41000, with bit 0x1000 set, so it is active; 393472 is 0x60100,
                // without that bit, so it is inactive.
                products.Add(new AntivirusProduct
                {
                    Name = Convert.ToString(product["displayName"]),
                    IsActive = (Convert.ToUInt32(product["productState"]) & 0x1000) != 0,
                });
            }
            return products;
        }

        /// <summary>
        /// The files under the temp folder, subfolders included; unreadable folders are skipped.
        /// </summary>
        public List<FileInfo> GetTempFileList()
        {
            List<FileInfo> files = new List<FileInfo>();
            AddFiles(new DirectoryInfo(Path.GetTempPath()), files);
            return files;
        }

        /// <summary>
        /// Depth first, a folder's own files are added before those of its subfolders. Only the
        /// recursive calls are guarded, so a failure listing the temp folder itself reaches the
        /// caller. If a subfolder's files are added and listing its subfolders then fails, those
        /// files stay in the list and only its deeper levels are skipped.
        /// </summary>
        private static void AddFiles(DirectoryInfo folder, List<FileInfo> files)
        {
            files.AddRange(folder.GetFiles());
            foreach (DirectoryInfo subfolder in folder.GetDirectories())
            {
                try
                {
                    AddFiles(subfolder, files);
                }
                catch (UnauthorizedAccessException) { }
                catch (IOException) { }
            }
        }

        /// <summary>
        /// The Run values of the current user and the machine; a program is disabled where
        /// StartupApproved\Run holds a value of its name whose first byte is 3.
        /// </summary>
        public List<StartupProgram> GetStartupProgramList()
        {
            List<StartupProgram> programs = new List<StartupProgram>();
            // The current user's hive is read before the machine's, so a name listed in both gives
            // two entries that differ in Hive.
            foreach (RegistryKey hive in new[] { Registry.CurrentUser, Registry.LocalMachine })
            {
                using (RegistryKey run = hive.OpenSubKey(RUN_KEY))
                using (RegistryKey approved = hive.OpenSubKey(STARTUP_APPROVED_KEY))
                {
                    // Where a hive has no Run key, that hive is skipped; its StartupApproved key
                    // is still disposed by the using.
                    if (run == null)
                    {
                        continue;
                    }
                    foreach (string name in run.GetValueNames())
                    {
                        // A name missing from StartupApproved, or a value there that is not
                        // binary, gives null and counts as enabled. Example: a state starting {3,
                        // …} is disabled, while one starting {2, …} or any other first byte is
                        // enabled.
                        byte[] state = approved == null ? null : approved.GetValue(name) as byte[];
                        programs.Add(new StartupProgram
                        {
                            Name = name,
                            Command = Convert.ToString(run.GetValue(name)),
                            Hive = hive.Name,
                            IsEnabled = state == null || state.Length == 0 || state[0] != STARTUP_DISABLED,
                        });
                    }
                }
            }
            return programs;
        }

        public void ChangeStartupProgramStatus(StartupProgram program, bool isEnabled)
        {
            // Hive is matched against the root key's name; any other value, null included, writes
            // under the current user. Writing under HKEY_LOCAL_MACHINE needs write access to the
            // machine hive, else the call throws.
            RegistryKey hive = program.Hive == Registry.LocalMachine.Name ? Registry.LocalMachine : Registry.CurrentUser;
            // CreateSubKey opens the key, or creates it where it is missing, so the first switch
            // on a fresh profile still works.
            using (RegistryKey approved = hive.CreateSubKey(STARTUP_APPROVED_KEY))
            {
                // Writes a 12-byte value with only the first byte set and the rest left zero; an
                // existing value of that name is overwritten.
                byte[] state = new byte[12];
                state[0] = isEnabled ? STARTUP_ENABLED : STARTUP_DISABLED;
                approved.SetValue(program.Name, state, RegistryValueKind.Binary);
            }
        }

        public List<HardDiskInfo> GetHardDiskDetails()
        {
            // Only fixed drives that are ready are listed, leaving out removable, network and
            // optical drives. Drives that are not ready are also left out; their size properties
            // would throw.
            return DriveInfo.GetDrives()
                .Where(drive => drive.IsReady && drive.DriveType == DriveType.Fixed)
                .Select(drive => new HardDiskInfo
                {
                    Name = drive.Name,
                    DriveFormat = drive.DriveFormat,
                    TotalSize = drive.TotalSize,
                    TotalFreeSpace = drive.TotalFreeSpace,
                })
                .ToList();
        }

        /// <summary>
        /// Windows manages the paging file itself where PagingFiles names "?:\" as its drive.
        /// </summary>
        public bool CheckVirtualMemoryStatus()
        {
            // PagingFiles is a multi-string value and reads as string[]; a missing value, or one
            // of another type, gives false. Example: an entry "?:\pagefile.sys" gives true, while
            // "C:\pagefile.sys 2048 4096" alone gives false.
            string[] pagingFiles = ReadMachineValue(@"SYSTEM\CurrentControlSet\Control\Session Manager\Memory Management", "PagingFiles") as string[];
            return pagingFiles != null && pagingFiles.Any(file => file.StartsWith(@"?:\"));
        }

        public int CreateRestorePoint(string description)
        {
            // SystemRestore lives in root\default on the local machine. WMI errors are not caught
            // here and reach the caller; a nonzero ReturnValue is passed back as is.
            ManagementScope scope = new ManagementScope("\\\\localhost\\root\\default");
            ManagementClass mc = new ManagementClass(scope, new ManagementPath("SystemRestore"), new ObjectGetOptions());
            ManagementBaseObject inParams = mc.GetMethodParameters("CreateRestorePoint");
            inParams["Description"] = description;
            inParams["RestorePointType"] = SysRestore.RestoreType.Checkpoint;
            inParams["EventType"] = 100;
            return Convert.ToInt32(mc.InvokeMethod("CreateRestorePoint", inParams, null)["ReturnValue"]);
        }

        /// <summary>
        /// Opens the key read-only and disposes it before returning. The value comes back as its
        /// registry type gives it: a string for REG_SZ and a string[] for REG_MULTI_SZ.
        /// </summary>
        private static object ReadMachineValue(string keyName, string valueName)
        {
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(keyName))
            {
                return key == null ? null : key.GetValue(valueName);
            }
        }

        private static OSAndSystemInfo Row(string name, string value)
        {
            return new OSAndSystemInfo { Name = name, Value = value };
        }
    }
}
