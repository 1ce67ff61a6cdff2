using System;
using System.IO;
using System.Linq;
using BrinoTia.Infrastructure.Utilities;

namespace BrinoTia.SystemLayer
{
    /// <summary>
    /// Temporary files check, rated by their total size in MB.
    /// </summary>
    public class CheckTempFileTask : Task
    {
        public TemporaryFileInfo TemporaryFiles { get; set; }

        public override void Execute()
        {
            FileInfo[] files = BrinoTiaManager.GetTempFileList().ToArray();
            TemporaryFiles = new TemporaryFileInfo
            {
                FileCount = files.Length,
                TotalSizeInMB = files.Sum(file => file.Length) / (1024f * 1024f),
            };
            Status = RateAtMost(TemporaryFiles.TotalSizeInMB, TaskConfigKeys.TEMP_FILE_SIZE_MIN_CONFIG_KEY, TaskConfigKeys.TEMP_FILE_SIZE_MAX_CONFIG_KEY);
        }

        /// <summary>
        /// Deletes the temporary files, skipping those in use or protected.
        /// </summary>
        /// <returns>Number of files deleted</returns>
        public int DeleteTemporaryFiles()
        {
            int deleted = 0;
            foreach (FileInfo file in BrinoTiaManager.GetTempFileList())
            {
                try
                {
                    file.Delete();
                    deleted++;
                }
                catch (IOException) { }
                catch (UnauthorizedAccessException) { }
            }
            return deleted;
        }
    }
}
