/*
 * Holds the archive capacity and page size that are used when saving reports.
 */
namespace TalnoLix.ReportGenerator
{
    internal class SaveReportParam
    {
        public SaveReportParam(int fileArchiveCapacity, int reportPageSize)
        {
            this.FileArchiveCapacity = fileArchiveCapacity;
            this.ReportPageSize = reportPageSize;
        }

        /// <summary>
        /// ReportPageSize keeps the int default of 0 when this overload is used.
        /// </summary>
        public SaveReportParam(int fileArchiveCapacity)
        {
            this.FileArchiveCapacity = fileArchiveCapacity;
        }

        public int FileArchiveCapacity { get; set; }
        public int ReportPageSize { get; set; }
    }
}
