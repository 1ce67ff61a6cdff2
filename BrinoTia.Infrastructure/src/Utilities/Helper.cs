using System;
using System.IO;
using System.Xml.Linq;

namespace BrinoTia.Infrastructure.Utilities
{
    /// <summary>
    /// Reads and replaces the task configuration, TaskConfig.xml beside the running program: one
    /// element per key, "version" and the TaskConfigKeys values.
    /// </summary>
    public static class Helper
    {
        private static string ConfigPath
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "TaskConfig.xml"); }
        }

        public static string GetConfigValueForTasks(string key)
        {
            return XDocument.Load(ConfigPath).Root.Element(key).Value;
        }

        /// <summary>
        /// Replaces the configuration with a newer one; xml that does not parse leaves the file as it was.
        /// </summary>
        public static void UpdateConfigXML(string xml)
        {
            XDocument.Parse(xml).Save(ConfigPath);
        }
    }
}
