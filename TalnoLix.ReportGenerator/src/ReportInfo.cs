/*
 * Describes one report file by its name, location, creation time and status; every member is a
 * settable property with no validation.
 */
using System;
using System.Web.UI;
using System.Xml.Xsl;
using System.Resources;
using BrinoTia.Infrastructure;
using log4net;

namespace TalnoLix.ReportGenerator
{
    public class ReportInfo
    {
        public string FileName { get; set; }
        public DateTime CreatedDate { get; set; }
        public FileStatus Status { get; set; }
        public string FilePath { get; set; }
    }
}
