namespace BrinoTia.SystemLayer
{
    public static class BrinoTiaUtil
    {
        /// <summary>
        /// The operating system the controller picks its manager for.
        /// </summary>
        public const string OS_VERSION = "Windows";
    }
}
