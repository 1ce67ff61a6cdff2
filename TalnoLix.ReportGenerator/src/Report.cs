/*
 * Turns a SystemTask flag set into task instances, runs them through TaskSelectionController,
 * serializes each task into one XML report file and prunes old files. Tasks are found by
 * reflection: each flag's enum name must equal a Task subclass name in the SystemLayer namespace,
 * and the progress handler maps back the same way. The list lives in the static
 * TaskReport.TaskList, which GenerateReport replaces and Save then reads. Report file names hold
 * their creation time, so ordinal name order is age order.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Serialization;
using BrinoTia.Controller;
using BrinoTia.SystemLayer;
using log4net;

namespace TalnoLix.ReportGenerator
{
    /// <summary>
    /// Runs the selected checks, saves their results as an XML report in the folder
    /// LocalApplicationData/name and lists the reports kept there.
    /// </summary>
    public class Report
    {
        private static readonly ILog Log = LogManager.GetLogger(typeof(Report));

        private readonly string reportFolder;

        public event EventHandler<ReportCreatedEventArgs> ReportCreated;

        public event EventHandler<TaskProgressEventAgrs> TaskProgressEvent;

        public Report(string name)
        {
            // Only the path is composed here; Save creates the folder on first write.
            reportFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), name);
        }

        /// <summary>
        /// Runs one task per flag set, in flag order, and saves the report; with a capacity above 0
        /// the oldest reports beyond it are deleted.
        /// </summary>
        public void GenerateReport(SystemTask tasks, int fileArchiveCapacity)
        {
            // On any exception FilePath and IsSuccessful are not set here, and ReportCreated still
            // fires with this result.
            ReportCreatedEventArgs result = new ReportCreatedEventArgs { Type = ReportType.Xml };
            try
            {
                TaskReport.TaskList = new List<Task>();
                // Visits the single-bit values 1, 2, 4, … below All. If All were 63, this would
                // try 1, 2, 4, 8, 16 and 32.
                for (int flag = 1; flag < (int)SystemTask.All; flag <<= 1)
                {
                    if (tasks.HasFlag((SystemTask)flag))
                    {
                        // (SystemTask)flag formats as the member's name, so a flag named
                        // AntivirusTask yields BrinoTia.SystemLayer.AntivirusTask. A flag with no
                        // member formats as a number, GetType returns null and CreateInstance
                        // throws, which aborts the whole report.
                        Type taskType = typeof(Task).Assembly.GetType(typeof(Task).Namespace + "." + (SystemTask)flag);
                        TaskReport.TaskList.Add((Task)Activator.CreateInstance(taskType));
                    }
                }

                TaskSelectionController controller = new TaskSelectionController(Log);
                // This is hooked before execution so that each task start reaches
                // TaskProgressEvent.
                controller.TaskStarted += controller_TaskStarted;
                controller.ExecuteSelectedTask(TaskReport.TaskList);

                result.FilePath = Save(new SaveReportParam(fileArchiveCapacity));
                result.IsSuccessful = true;
            }
            catch (Exception exc)
            {
                Log.Error("Report not created", exc);
            }

            // Copying to a local keeps a handler removed on another thread from leaving null
            // between the check and the call.
            EventHandler<ReportCreatedEventArgs> handler = ReportCreated;
            if (handler != null)
            {
                handler(this, result);
            }
        }

        void controller_TaskStarted(object sender, TaskProgressEventArgs e)
        {
            EventHandler<TaskProgressEventAgrs> handler = TaskProgressEvent;
            if (handler != null)
            {
                // Parses the class name back to its flag, the reverse of the lookup in
                // GenerateReport. This throws for a task type with no matching SystemTask member,
                // and it only runs when someone listens.
                SystemTask task = (SystemTask)Enum.Parse(typeof(SystemTask), e.Task.GetType().Name);
                handler(this, new TaskProgressEventAgrs { Task = task, Progress = e.Progress });
            }
        }

        private string Save(SaveReportParam param)
        {
            // A DateTime attribute is written as xs:dateTime, which the (DateTime) cast in
            // GetArchiveReports reads back.
            XElement report = new XElement("Report", new XAttribute("Created", DateTime.Now));
            foreach (Task task in TaskReport.TaskList)
            {
                XDocument taskXml = new XDocument();
                using (XmlWriter writer = taskXml.CreateWriter())
                {
                    // The root element is named after the task class, and BrinoTiaManager is left
                    // out through XmlIgnore. Status is written as a child element holding the enum
                    // name, which GetArchiveReports parses.
                    new XmlSerializer(task.GetType()).Serialize(writer, task);
                }
                report.Add(taskXml.Root);
            }

            Directory.CreateDirectory(reportFolder);
            // The digits are fixed-width, down to milliseconds, so names differ between runs and
            // sort by time.
            string path = Path.Combine(reportFolder, "Report_" + DateTime.Now.ToString("yyyyMMdd_HHmmss_fff") + ".xml");
            report.Save(path);

            if (param.FileArchiveCapacity > 0)
            {
                // GetArchiveReports lists oldest first, so reversed it is newest first, and Skip
                // keeps the newest files, the new one included. Example: with a capacity of 3 and
                // 5 files, the two oldest are deleted.
                foreach (ReportInfo old in GetArchiveReports(ReportType.Archived).Reverse<ReportInfo>().Skip(param.FileArchiveCapacity))
                {
                    File.Delete(old.FilePath);
                }
            }
            return path;
        }

        /// <summary>
        /// The reports in the report folder, oldest first; a report's status is its worst task
        /// status, an aborted task counting as Fatal.
        /// </summary>
        public List<ReportInfo> GetArchiveReports(ReportType type)
        {
            List<ReportInfo> reports = new List<ReportInfo>();
            if (!Directory.Exists(reportFolder))
            {
                return reports;
            }
            // Ordinal order of the timestamped names is creation order.
            foreach (string path in Directory.GetFiles(reportFolder, "*.xml").OrderBy(path => path, StringComparer.Ordinal))
            {
                XElement report = XElement.Load(path);
                // Each child element is one task. A report with no tasks gets FileStatus.None.
                int worst = report.Elements()
                    .Select(task => (int)Enum.Parse(typeof(TaskStatus), task.Element("Status").Value))
                    .DefaultIfEmpty((int)FileStatus.None)
                    .Max();
                reports.Add(new ReportInfo
                {
                    FileName = Path.GetFileName(path),
                    CreatedDate = (DateTime)report.Attribute("Created"),
                    Status = (FileStatus)Math.Min(worst, (int)FileStatus.Fatal),
                    FilePath = path,
                });
            }
            return reports;
        }
    }
}
