namespace BrinoTia.SystemLayer
{
    /// <summary>
    /// One row of operating system and system information.
    /// </summary>
    public class OSAndSystemInfo
    {
        public string Name { get; set; }
        public string Value { get; set; }
    }
}
