/*
 * Sizes of one ready fixed drive, in bytes, as DriveInfo reports them.
 */
namespace BrinoTia.SystemLayer
{
    public class HardDiskInfo
    {
        public string Name { get; set; }
        public string DriveFormat { get; set; }
        public long TotalSize { get; set; }
        public long TotalFreeSpace { get; set; }
    }
}
