/*
 * Tells event handlers where a report was written, whether creation succeeded, and its format.
 */
namespace TalnoLix.ReportGenerator
{
    public class ReportCreatedEventArgs : System.EventArgs
    {
        public string FilePath { get; set; }
        public bool IsSuccessful { get; set; }
        public ReportType Type { get; set; }
    }
}
