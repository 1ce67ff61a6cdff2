namespace BrinoTia.SystemLayer
{
    /// <summary>
    /// A task's rating; None to Fatal have the values of FileStatus, Aborted is a task that failed.
    /// </summary>
    public enum TaskStatus
    {
        None = 0,
        OK = 1,
        Warning = 2,
        Fatal = 3,
        Aborted = 4,
    }
}
