/*
 * Temp folder file count and their total size in megabytes.
 */
namespace BrinoTia.SystemLayer
{
    public class TemporaryFileInfo
    {
        public int FileCount { get; set; }
        public float TotalSizeInMB { get; set; }
    }
}
