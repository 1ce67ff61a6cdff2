namespace BrinoTia.SystemLayer
{
    /// <summary>
    /// Virtual memory check: a paging file that Windows manages is OK, a fixed one a Warning.
    /// </summary>
    public class VirtualMemoryTask : Task
    {
        public bool IsAutomatic { get; set; }

        public override void Execute()
        {
            IsAutomatic = BrinoTiaManager.CheckVirtualMemoryStatus();
            Status = IsAutomatic ? TaskStatus.OK : TaskStatus.Warning;
        }
    }
}
