namespace BrinoTia.SystemLayer
{
    /// <summary>
    /// A program started at logon; Hive is the registry root it is listed under.
    /// </summary>
    public class StartupProgram
    {
        public string Name { get; set; }
        public string Command { get; set; }
        public string Hive { get; set; }
        public bool IsEnabled { get; set; }
    }
}
