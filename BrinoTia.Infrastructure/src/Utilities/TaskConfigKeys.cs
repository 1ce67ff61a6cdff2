/*
 * Holds string keys for task threshold settings: one antivirus counter plus Max and Min pairs for
 * temp-file size in megabytes, startup-program count and hard-disk free percentage.
 */
namespace BrinoTia.Infrastructure.Utilities
{
    public static class TaskConfigKeys
    {
        public const string ANTIVIRUS_TASK_CONFIG_KEY = "AntivirusTaskConfigurationCounter";

        public const string TEMP_FILE_SIZE_MAX_CONFIG_KEY = "TempFileSizeConfigurationInMBMax";

        public const string TEMP_FILE_SIZE_MIN_CONFIG_KEY = "TempFileSizeConfigurationInMBMin";

        public const string STARTUP_PROGRAM_MAX_NUMBER = "StartupProgramConfigurationInNumberMax";

        public const string STARTUP_PROGRAM_MIN_NUMBER = "StartupProgramConfigurationInNumberMin";

        /// <summary>
        /// Both hard-disk values spell "Percenategae", so readers of the setting must use that
        /// exact string.
        /// </summary>
        public const string HARD_DISK_CONFIG_MAX_PERCENTAGE = "HardDiskConfigurationPercenategeFreeMax";

        public const string HARD_DISK_CONFIG_MIN_PERCENTAGE = "HardDiskConfigurationPercenategeFreeMin";
    }
}
