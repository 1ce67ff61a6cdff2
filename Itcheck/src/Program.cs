/*
 * A command-line probe that reads one numeric mode from its first argument, gathers one kind of
 * information about the Windows machine, and writes it as JSON to standard output. Main parses
 * args[0] and dispatches to one of seven static methods. With no arguments, or a number outside 0
 * to 6, nothing is printed. Each method calls the shared manager or backup task, keeps the result
 * in a static field, and serializes it with the single shared JavaScriptSerializer. Only the
 * restore-point and temp-file modes catch exceptions, writing just the message to standard error.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Management;
using BrinoTia.SystemLayer;
using System.IO;
using System.Web.Script.Serialization;

namespace Itcheck
{
    class Program
    {
        /// <summary>
        /// Shared instances used by every mode; each run performs one mode, so they serve one call
        /// per process.
        /// </summary>
        public static SystemBackupTask restoration = new SystemBackupTask();
        public static WindowsBrinoTiaManager winBrinoTiaManager = new WindowsBrinoTiaManager();
        private static JavaScriptSerializer jsonSerialiser = new JavaScriptSerializer();
        private static List<HardDiskInfo> hardDiskInfo;
        private static List<AntivirusProduct> antivirusProducts;
        private static List<OSAndSystemInfo> systemInfo;
        private static List<StartupProgram> startup;
        private static List<FileInfo> tempFiles;
        /// <summary>
        /// Filled from the backup task after Execute, then reused as the WMI restore point
        /// description.
        /// </summary>
        private static string restorePointName;

        static void Main(string[] args)
        {
            if (args.Length > 0)
            {
                // int.Parse throws FormatException for a non-numeric argument, and nothing here
                // catches it.
                switch(int.Parse(args[0]))
                {
                    case 0:
                        restorePoint();
                        break;
                    case 1:
                        getSystemInfo();
                        break;
                    case 2:
                        getSecurityInfo();
                        break;
                    case 3:
                        getTemporaryFilesInfo();
                        break;
                    case 4:
                        getStartupProgramsInfo();
                        break;
                    case 5:
                        getHardDiskInfo();
                        break;
                    case 6:
                        getVirtualMemoryInfo();
                        break;
                }
            }
        }

        private static void restorePoint()
        {
            try
            {
                // When restore is unavailable, this mode prints nothing at all, not even an empty
                // array.
                if (SysRestore.SysRestoreAvailable())
                {
                    List<object> results = new List<object>();
                    // RestorationPoint is read only after Execute has run, so the name reflects
                    // that execution.
                    restoration.Execute();
                    restorePointName = restoration.RestorationPoint;
                    results.Add("Name:" + restorePointName);
                    // Binds to the WMI SystemRestore class in root\default on the local machine;
                    // CreateRestorePoint is invoked on the class itself, not on an instance.
                    ManagementScope scope = new ManagementScope("\\\\localhost\\root\\default");
                    ManagementPath path = new ManagementPath("SystemRestore");
                    ObjectGetOptions options = new ObjectGetOptions();
                    ManagementClass mc = new ManagementClass(scope, path, options);

                    ManagementBaseObject inParams = mc.GetMethodParameters("CreateRestorePoint");
                    inParams["Description"] = restorePointName;
                    inParams["RestorePointType"] = SysRestore.RestoreType.Checkpoint;
                    inParams["EventType"] = 100;

                    ManagementBaseObject outParams = mc.InvokeMethod("CreateRestorePoint", inParams, null);
                    // The result is CreateRestorePoint's ReturnValue, 0 on success.
                    results.Add("dataResult:" + outParams["ReturnValue"]);
                    // Output is a two-string array such as ["Name:X","dataResult:0"], so callers
                    // must split on the first colon.
                    Console.Write(jsonSerialiser.Serialize(results));

                }
                
            } catch(Exception e) {
                Console.Error.Write(e.Message);
            }
        }

        private static void getSystemInfo()
        {
            systemInfo = winBrinoTiaManager.GetOSAndSystemInformation();
            Console.Write(jsonSerialiser.Serialize(systemInfo));
        }

        private static void getSecurityInfo()
        {
            // If no antivirus is reported, stdout stays empty rather than showing an empty list.
            if(winBrinoTiaManager.CheckAntivirusInstallation())
            {
                antivirusProducts = winBrinoTiaManager.GetAllAntivirusProducts();
                Console.Write(jsonSerialiser.Serialize(antivirusProducts));
            }
        }

        private static void getTemporaryFilesInfo()
        {
            try
            {
                tempFiles = winBrinoTiaManager.GetTempFileList();
                // Output is a two-float array [count, total MB]; the count is converted to float.
                List<float> windowsTemporaryFilesList = new List<float>();
                windowsTemporaryFilesList.Add(tempFiles.Count);
                float totalSizeMB = 0;
                // For an empty list the loop is skipped and the output is [0,0].
                if (tempFiles.Count > 0)
                {
                    for (int i = 0; i < tempFiles.Count; i++)
                    {
                        // Each length is scaled separately from bytes to MiB: files of 1048576 and
                        // 524288 bytes give 1 + 0.5, so the output is [2,1.5].
                        totalSizeMB += (tempFiles[i].Length / (1024f * 1024f));
                    }
                }
                windowsTemporaryFilesList.Add(totalSizeMB);

                Console.Write(jsonSerialiser.Serialize(windowsTemporaryFilesList));
            }
            catch (Exception e)
            {
                Console.Error.Write(e.Message);
            }
        }

        private static void getStartupProgramsInfo()
        {
            startup = winBrinoTiaManager.GetStartupProgramList();
            Console.Write(jsonSerialiser.Serialize(startup));
        }

        private static void getHardDiskInfo()
        {
            hardDiskInfo = winBrinoTiaManager.GetHardDiskDetails();
            Console.Write(jsonSerialiser.Serialize(hardDiskInfo));
        }

        private static void getVirtualMemoryInfo()
        {
            List<string> memory = new List<string>();
            bool virtualMemoryAuto = winBrinoTiaManager.CheckVirtualMemoryStatus();
            // Bool concatenation uses "True"/"False", giving e.g. ["memoryAuto:True"].
            memory.Add("memoryAuto:" + virtualMemoryAuto);
            Console.Write(jsonSerialiser.Serialize(memory));
        }
    }
}
