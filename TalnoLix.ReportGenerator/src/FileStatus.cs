/*
 * Status levels for a report file, numbered in rising order from none to fatal.
 */
namespace TalnoLix.ReportGenerator
{
    public enum FileStatus
    {
        None = 0,

        OK = 1,

        Warning = 2,

        Fatal = 3,
    }
}
