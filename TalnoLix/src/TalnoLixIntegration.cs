/*
 * Wraps a report generator so that a host can start a system scan, receive the finished report's
 * text and progress updates through its own events, list archived reports, and read a report file.
 * StartAndGetXMLFile first creates the shared report object and subscribes to its events, then
 * refreshes the task configuration from a remote service, and only then starts the scan.
 * GetReports also builds the list as a JSON-like string and, if asked, deletes archive files
 * beyond the requested count.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.ServiceModel;
using TalnoLix.ReportGenerator;
using BrinoTia.Infrastructure.Utilities;

namespace TalnoLix
{
    public class TalnoLixIntegration
    {
        public delegate void TalnoLixReportCreatedDlg(String filePath);
        public delegate void TalnoLixReportCrashedDlg(String errorMsg);
        public delegate void TalnoLixTaskProgressEventDlg(String task, int progress);

        public event TalnoLixReportCreatedDlg TalnoLixReportCreated;
        public event TalnoLixReportCrashedDlg TalnoLixReportCrashed;
        public event TalnoLixTaskProgressEventDlg TalnoLixReportProgressUpdated;

        /// <summary>
        /// Created lazily by Instantiate; StartAndGetXMLFile and GetReports both call Instantiate
        /// before using it.
        /// </summary>
        private TalnoLix.ReportGenerator.Report report = null;

        public void Instantiate()
        {
            // The null check makes repeated calls create one report and subscribe its handlers
            // only once, so events are not raised twice.
            if (report == null)
            {
                report = new TalnoLix.ReportGenerator.Report("TalnoLixSuite");
                report.ReportCreated += new EventHandler<ReportCreatedEventArgs>(report_ReportCreated);
                report.TaskProgressEvent += new EventHandler<TaskProgressEventAgrs>(report_TaskProgressEvent);
            }
        }
        /// <summary>
        /// Start Checking System Infomation
        /// </summary>
        public void StartAndGetXMLFile(string license)
        {
            Instantiate();
            // Runs before the scan so the scan can use any newer configuration; all service
            // failures are swallowed, so the scan still runs with the existing configuration.
            CheckForLatestConfiguration(license);
            //run TalnoLix scan
            report.GenerateReport(SystemTask.All, 0);
        }

        void report_ReportCreated(object sender, ReportCreatedEventArgs e)
        {
            if (e.IsSuccessful)
            {
                // A success flag with an empty path is treated as a failure, because there would
                // be no file to read.
                if (String.IsNullOrEmpty(e.FilePath))
                {
                    OnReportCrashed("Error in creating new file");
                    return;
                }

                OnReportCreated(e.FilePath);
            }
            else
            {
                this.OnReportCrashed("Error in creating new file");
            }
        }

        /// <summary>
        /// Listeners receive the file's contents, not its path; if the file cannot be read they get
        /// an empty string instead of an error.
        /// </summary>
        protected virtual void OnReportCreated(String filePath)
        {
            if (TalnoLixReportCreated != null)
            {
                string reportSummaryData = "";

                try
                {
                    reportSummaryData = File.ReadAllText(filePath);
                }
                catch
                {
                    reportSummaryData = "";
                }

                TalnoLixReportCreated(reportSummaryData);
            }
        }

        protected virtual void OnReportCrashed(String errorMsg)
        {
            if (TalnoLixReportCrashed != null)
            {
                TalnoLixReportCrashed(errorMsg);
            }
        }

        void report_TaskProgressEvent(object sender, TaskProgressEventAgrs e)
        {
            if (TalnoLixReportProgressUpdated != null)
            {
                // Fractional progress becomes a percentage, and the cast truncates: 0.425 gives 42
                // and 0.999 gives 99.
                TalnoLixReportProgressUpdated(e.Task.ToString(), (int)(e.Progress * 100f));
            }
        }

        public String GetReports(int numReports, bool deleteOldest)
        {
            Instantiate();
            List<ReportInfo> lst = report.GetArchiveReports(ReportType.Archived);

            string json = "[";

            int i = 0;
            // Walks the archive list from last to first. With 5 entries and numReports 3, the last
            // three are listed. The other two are deleted if deleteOldest is true; otherwise the
            // loop stops at the first extra entry.
            foreach (ReportInfo r in lst.Reverse<ReportInfo>())
            {
                //if number of reports are less than numReports configured
                if (i < numReports)
                {
                    //create json report of reports which are up to date
                    if (i == 0)
                    {
                        json = json + GetJsonReport(r.FileName, r.CreatedDate, (int)r.Status, r.FilePath);
                    }
                    else
                    {
                        json = json + "," + GetJsonReport(r.FileName, r.CreatedDate, (int)r.Status, r.FilePath);
                    }
                }
                //else delete the oldest report if deleteOldest config is true
                else
                {
                    try
                    {
                        if (deleteOldest)
                        {
                            File.Delete(r.FilePath);
                        }
                        //else break
                        else
                        {
                            break;
                        }
                    }
                    catch { }
                }

                i++;
            }

            json = json + "]";
            return json;
        }

        string GetJsonReport(String reportName, DateTime reportDate, int reportStatus, String reportPath)
        {
            // Builds a JavaScript-style literal with unquoted keys and single-quoted values rather
            // than strict JSON, and turns backslashes into '@', so readers must map them back to
            // rebuild the path. Dates use a two-digit month, day and year with an unpadded 24-hour
            // hour.
            return "{ Name: '" + reportName + "', Date:'" + reportDate.ToString("MM/dd/yy H:mm:ss") + "', Status: " + reportStatus.ToString() + " , Path: '" + reportPath.Replace("\\", "@") + "' }";
        }

        private void CheckForLatestConfiguration(string licenseKey)
        {
            BrinoTiaService.BrinoTiaServiceClient sClient = null;
            try
            {
                sClient = new BrinoTiaService.BrinoTiaServiceClient();
                string version = Helper.GetConfigValueForTasks("version");
                //call - 1) to get latest config, 2) to count test runs
                string xml = sClient.GetConfigAndUpdateTestCounter(version, licenseKey);
                // An empty reply leaves the stored configuration unchanged.
                if (!String.IsNullOrEmpty(xml))
                {
                    Helper.UpdateConfigXML(xml);
                }
            }
            catch (Exception) { }
            finally
            {
                if (sClient != null)
                {
                    // A faulted channel cannot be closed, only aborted.
                    if (sClient.State == CommunicationState.Faulted)
                    {
                        sClient.Abort();
                    }
                    else
                    {
                        sClient.Close();
                    }
                }
            }
        }

        /// <summary>
        /// An unreadable or missing file returns an empty string, so callers cannot tell it apart
        /// from an empty report.
        /// </summary>
        public string GetReportXml(string reportPath)
        {
            string reportSummaryData = "";
            try
            {
                reportSummaryData = File.ReadAllText(reportPath);
            }
            catch
            {
                reportSummaryData = "";
            }

            return reportSummaryData;
        }
    }
}
