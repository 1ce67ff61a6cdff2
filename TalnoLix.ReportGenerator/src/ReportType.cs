namespace TalnoLix.ReportGenerator
{
    /// <summary>
    /// Report output format, or Archived for the saved reports; None is the default zero value.
    /// </summary>
    public enum ReportType
    {
        None = 0,
        Html = 1,
        Xml = 2,
        Archived = 3,
    }
}
