/*
 * Static holder for the chosen language and the task list, shared across the whole process; both
 * stay null until something assigns them.
 */
using System.Collections.Generic;
using System.Resources;
using BrinoTia.SystemLayer;
using BrinoTia.Infrastructure;
using BrinoTia.Controller;

namespace TalnoLix.ReportGenerator
{
    public static class TaskReport
    {
        public static string SelectedLanguage { get; set; }
        public static List<BrinoTia.SystemLayer.Task> TaskList { get; set; }
    }
}
