using System;
using System.Diagnostics;
using System.IO;
using System.Xml.Linq;
using BrinoTia.Infrastructure.Utilities;
using Microsoft.Win32;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// The tests' own system, named by Tests.runsettings: home (HKCU and the reports), temp folder,
    /// HKLM and WMI repository. Each test starts with them empty and the shipped task configuration.
    /// </summary>
    public abstract class SandboxTest
    {
        protected static readonly string Bin = AppDomain.CurrentDomain.BaseDirectory;
        protected static readonly string Temp = Path.GetTempPath();
        protected static readonly string Wmi = Environment.GetEnvironmentVariable("WMI_REPOSITORY");
        protected const string RUN_KEY = @"Software\Microsoft\Windows\CurrentVersion\Run";
        protected const string RESTORE_KEY = @"SOFTWARE\Microsoft\Windows NT\CurrentVersion\SystemRestore";
        protected const string MEMORY_KEY = @"SYSTEM\CurrentControlSet\Control\Session Manager\Memory Management";

        protected SandboxTest()
        {
            // The constructor deletes the temp folder and whole registry trees, so it refuses to
            // run unless Tests.runsettings has redirected the temp path and set WMI_REPOSITORY.
            if (!Temp.Contains("brinotia-tests") || Wmi == null)
            {
                throw new InvalidOperationException("Run the tests with Tests.runsettings: they change the temp folder and the registry.");
            }
            string reports = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "TalnoLixSuite");
            foreach (string folder in new[] { Temp, Wmi, reports })
            {
                if (Directory.Exists(folder))
                {
                    Directory.Delete(folder, true);
                }
                Directory.CreateDirectory(folder);
            }
            // The false argument makes a missing tree no error, since the first test starts with
            // none.
            Registry.CurrentUser.DeleteSubKeyTree("Software", false);
            Registry.LocalMachine.DeleteSubKeyTree("SOFTWARE", false);
            Registry.LocalMachine.DeleteSubKeyTree("SYSTEM", false);
            // SetLimits and the service refresh change TaskConfig.xml, so each test restores the
            // shipped copy over it.
            File.Copy(Path.Combine(Bin, "ShippedTaskConfig.xml"), Path.Combine(Bin, "TaskConfig.xml"), true);
        }

        protected static void SetValue(RegistryKey hive, string key, string name, object value, RegistryValueKind kind = RegistryValueKind.String)
        {
            using (RegistryKey opened = hive.CreateSubKey(key))
            {
                opened.SetValue(name, value, kind);
            }
        }

        protected static FileInfo WriteFile(string folder, string name, long size)
        {
            Directory.CreateDirectory(folder);
            string path = Path.Combine(folder, name);
            // Only the size matters, and the content is all zero bytes.
            File.WriteAllBytes(path, new byte[size]);
            return new FileInfo(path);
        }

        protected static void WriteAntivirusProducts(string instances)
        {
            string folder = Path.Combine(Wmi, "root", "SecurityCenter2");
            Directory.CreateDirectory(folder);
            // A single Instances root lets a caller pass several product elements as one document.
            File.WriteAllText(Path.Combine(folder, "AntiVirusProduct.xml"), "<Instances>" + instances + "</Instances>");
        }

        /// <summary>
        /// Replaces the task configuration with one in which the named settings take new values.
        /// </summary>
        protected static void SetLimits(params string[] namesAndValues)
        {
            XDocument config = XDocument.Load(Path.Combine(Bin, "TaskConfig.xml"));
            // The arguments are name and value pairs. An odd count throws
            // IndexOutOfRangeException, and an unknown name throws NullReferenceException.
            for (int i = 0; i < namesAndValues.Length; i += 2)
            {
                config.Root.Element(namesAndValues[i]).Value = namesAndValues[i + 1];
            }
            Helper.UpdateConfigXML(config.ToString());
        }

        protected static Process Start(string program, string arguments)
        {
            // The program path is quoted so a Bin with spaces survives, but the arguments go in as
            // given, so callers quote their own paths.
            ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + Path.Combine(Bin, program) + "\" " + arguments);
            // Shell execution has to be off for standard output to be redirected.
            start.UseShellExecute = false;
            start.RedirectStandardOutput = true;
            return Process.Start(start);
        }

        protected static string Run(string program, string arguments)
        {
            using (Process process = Start(program, arguments))
            {
                // Output is read to the end before waiting, because a child blocked on a full
                // output pipe would never exit.
                string output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                return output;
            }
        }
    }
}
