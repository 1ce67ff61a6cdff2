using Microsoft.Win32;

namespace BrinoTia.SystemLayer
{
    public static class SysRestore
    {
        /// <summary>
        /// Restore point types passed to SystemRestore.CreateRestorePoint.
        /// </summary>
        public static class RestoreType
        {
            public const int Checkpoint = 7;
        }

        /// <summary>
        /// System restore is available where its registry key exists.
        /// </summary>
        public static bool SysRestoreAvailable()
        {
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Windows NT\CurrentVersion\SystemRestore"))
            {
                return key != null;
            }
        }
    }
}
