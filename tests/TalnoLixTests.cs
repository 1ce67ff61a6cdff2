using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using BrinoTia.Infrastructure.Utilities;
using Microsoft.Win32;
using TalnoLix;
using Xunit;

namespace Tests
{
    /// <summary>
    /// TalnoLixIntegration's calls, as a caller uses them.
    /// </summary>
    public class TalnoLixTests : SandboxTest
    {
        /// <summary>
        /// xUnit creates a new instance for each test, so every test gets a fresh integration after
        /// the base constructor has cleared the sandbox.
        /// </summary>
        private readonly TalnoLixIntegration talnoLix = new TalnoLixIntegration();
        private readonly List<string> reportXml = new List<string>();

        public TalnoLixTests()
        {
            // Reports are collected in run order, so reportXml[2] is the third run.
            talnoLix.TalnoLixReportCreated += xml => reportXml.Add(xml);
        }

        private static string[] ReportPaths(string reports)
        {
            MatchCollection paths = Regex.Matches(reports, "Path: '([^']*)'");
            string[] result = new string[paths.Count];
            for (int i = 0; i < paths.Count; i++)
            {
                // The listing writes path separators as '@', and this turns them back into
                // backslashes.
                result[i] = paths[i].Groups[1].Value.Replace("@", "\\");
            }
            return result;
        }

        [Fact]
        public void StartAndGetXMLFileReportsProgressThenTheReport()
        {
            List<string> progress = new List<string>();
            talnoLix.TalnoLixReportProgressUpdated += (task, percent) => progress.Add(task + " " + percent);
            // A crash adds an entry, so the sequence assertion fails instead of passing silently.
            talnoLix.TalnoLixReportCrashed += message => progress.Add("crashed");
            WriteAntivirusProducts("<AntiVirusProduct displayName='Guard A' productState='266240'/>");

            talnoLix.StartAndGetXMLFile("KEY-1");

            // There are seven tasks, and each step is the truncated n*100/7. For example, 4*100/7
            // = 57.14 gives 57, and 6*100/7 = 85.7 gives 85.
            Assert.Equal(new[] { "OSSystemInfoTask 14", "AntivirusTask 28", "CheckTempFileTask 42", "CheckStartupProgramsTask 57", "CheckHardDiskTask 71", "VirtualMemoryTask 85", "SystemBackupTask 100" }, progress);
            XElement report = XElement.Parse(Assert.Single(reportXml));
            Assert.Equal(7, report.Elements().Count());
            Assert.Equal("Guard A", report.Element("AntivirusTask").Element("AntivirusProducts").Element("AntivirusProduct").Element("Name").Value);
            Assert.NotNull(report.Element("SystemBackupTask").Element("RestorationPoint"));
        }

        [Fact]
        public void GetReportsListsTheNewestAndDeletesOlderOnlyWhenAsked()
        {
            for (int i = 0; i < 3; i++)
            {
                talnoLix.StartAndGetXMLFile("KEY-1");
            }
            string reports = talnoLix.GetReports(3, false);
            string[] all = ReportPaths(reports);
            Assert.Equal(3, all.Length);
            Assert.Matches(@"^\[\{ Name: 'Report_[0-9_]+\.xml', Date:'\d\d/\d\d/\d\d \d+:\d\d:\d\d', Status: 3 , Path: '", reports);

            // The listing is newest first, so all[2] is the oldest report. It survives a smaller
            // count and is deleted only when the second argument is true.
            Assert.Equal(new[] { all[0], all[1] }, ReportPaths(talnoLix.GetReports(2, false)));
            Assert.True(File.Exists(all[2]));
            Assert.Equal(new[] { all[0], all[1] }, ReportPaths(talnoLix.GetReports(2, true)));
            Assert.False(File.Exists(all[2]));
            Assert.Equal("[]", talnoLix.GetReports(0, false));
            // The newest listed report, all[0], is the last run's XML.
            Assert.Equal(reportXml[2], talnoLix.GetReportXml(all[0]));
        }

        [Fact]
        public void GetReportXmlIsEmptyForAMissingReport()
        {
            Assert.Equal("", talnoLix.GetReportXml(Path.Combine(Temp, "missing.xml")));
        }

        [Fact]
        public void AReportsStatusIsItsWorstTaskAndAbortedCountsAsFatal()
        {
            WriteAntivirusProducts("<AntiVirusProduct displayName='Guard A' productState='266240'/>");
            SetValue(Registry.LocalMachine, MEMORY_KEY, "PagingFiles", new[] { @"?:\pagefile.sys" }, RegistryValueKind.MultiString);
            SetLimits(TaskConfigKeys.HARD_DISK_CONFIG_MIN_PERCENTAGE, "0", TaskConfigKeys.HARD_DISK_CONFIG_MAX_PERCENTAGE, "0");
            talnoLix.StartAndGetXMLFile("KEY-1");
            Directory.Delete(Temp, true);
            try
            {
                talnoLix.StartAndGetXMLFile("KEY-1");
            }
            finally
            {
                // Temp is recreated even if the run throws.
                Directory.CreateDirectory(Temp);
            }

            // Newest comes first, so statuses[0] is the run made without a temp folder.
            MatchCollection statuses = Regex.Matches(talnoLix.GetReports(2, false), @"Status: (\d)");
            Assert.Equal("3", statuses[0].Groups[1].Value);
            Assert.Equal("2", statuses[1].Groups[1].Value);
        }

        [Fact]
        public void ConfigurationIsRefreshedFromTheWebServiceAndTheRunCounted()
        {
            string served = Path.Combine(Temp, "served.xml");
            XDocument config = XDocument.Load(Path.Combine(Bin, "TaskConfig.xml"));
            // The served version lets the final assertion tell the refreshed configuration from
            // the shipped one.
            config.Root.Element("version").Value = "2.0";
            // With a minimum of 0 and the single Run entry below, the startup task reports Warning
            // only under the served configuration.
            config.Root.Element(TaskConfigKeys.STARTUP_PROGRAM_MIN_NUMBER).Value = "0";
            config.Save(served);
            SetValue(Registry.CurrentUser, RUN_KEY, "Updater", "updater.exe");

            using (Process service = Start("BrinoTiaService.exe", "\"" + served + "\""))
            {
                try
                {
                    // The runs start only once the service has printed that it is listening.
                    Assert.StartsWith("Listening", service.StandardOutput.ReadLine());
                    talnoLix.StartAndGetXMLFile("KEY-1");
                    talnoLix.StartAndGetXMLFile("KEY-1");
                    Assert.Equal("Test runs for KEY-1: 1", service.StandardOutput.ReadLine());
                    Assert.Equal("Test runs for KEY-1: 2", service.StandardOutput.ReadLine());
                }
                finally
                {
                    // The service is killed even when an assertion fails.
                    service.Kill();
                }
            }

            Assert.Equal("2.0", Helper.GetConfigValueForTasks("version"));
            // The first report already shows the served limit, so the refresh happened before that
            // run's tasks.
            Assert.Equal("Warning", XElement.Parse(reportXml[0]).Element("CheckStartupProgramsTask").Element("Status").Value);
        }
    }
}
