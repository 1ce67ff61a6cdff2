// Stand-in for the framework's System.Management (WMI), which this machine lacks: only the members
// the project calls. Instances are kept as XML files in the folder named by WMI_REPOSITORY (else
// "wmi" beside the program): <namespace>/<Class>.xml, one element per instance, its properties as
// attributes.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;

namespace System.Management
{
    public class ManagementBaseObject
    {
        private readonly Dictionary<string, object> properties = new Dictionary<string, object>();

        internal ManagementBaseObject() { }

        internal ManagementBaseObject(XElement instance)
        {
            foreach (XAttribute attribute in instance.Attributes())
            {
                // Every property is stored as a string here, whereas WMI gives typed values, such
                // as uint32 for productState.
                properties[attribute.Name.LocalName] = attribute.Value;
            }
        }

        public object this[string propertyName]
        {
            get
            {
                object value;
                // A missing property gives null here, whereas System.Management throws a
                // ManagementException.
                return properties.TryGetValue(propertyName, out value) ? value : null;
            }
            set { properties[propertyName] = value; }
        }

        internal XElement ToElement(string className)
        {
            return new XElement(className, properties.Select(property => new XAttribute(property.Key, property.Value)));
        }
    }

    public class ManagementObjectCollection : List<ManagementBaseObject> { }

    public class ManagementScope
    {
        public ManagementScope(string path)
        {
            // "\\server\root\default" and "root\default" name the same namespace on this machine.
            string name = path.StartsWith(@"\\") ? path.Substring(path.IndexOf('\\', 2) + 1) : path;
            // The server part of the path is dropped here; the real class targets the named
            // server.
            Folder = Path.Combine(Environment.GetEnvironmentVariable("WMI_REPOSITORY") ?? Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "wmi"), name.Replace('\\', '/'));
        }

        internal string Folder { get; private set; }

        internal string ClassFile(string className)
        {
            return Path.Combine(Folder, className + ".xml");
        }
    }

    public class ManagementPath
    {
        public ManagementPath(string path)
        {
            ClassName = path;
        }

        internal string ClassName { get; private set; }
    }

    public class ObjectGetOptions { }

    public class ManagementClass
    {
        private readonly ManagementScope scope;
        private readonly string className;

        public ManagementClass(ManagementScope scope, ManagementPath path, ObjectGetOptions options)
        {
            this.scope = scope;
            className = path.ClassName;
        }

        public ManagementBaseObject GetMethodParameters(string methodName)
        {
            // Returns an empty object for any method name here, where WMI returns the method's
            // declared in-parameters.
            return new ManagementBaseObject();
        }

        /// <summary>
        /// Only SystemRestore.CreateRestorePoint: appends the restore point to the class's instances.
        /// </summary>
        public ManagementBaseObject InvokeMethod(string methodName, ManagementBaseObject inParameters, object options)
        {
            if (className != "SystemRestore" || methodName != "CreateRestorePoint")
            {
                throw new NotSupportedException(className + "." + methodName);
            }
            string file = scope.ClassFile(className);
            XElement instances = File.Exists(file) ? XElement.Load(file) : new XElement("Instances");
            ManagementBaseObject restorePoint = new ManagementBaseObject();
            foreach (string name in new[] { "Description", "RestorePointType", "EventType" })
            {
                restorePoint[name] = inParameters[name];
            }
            restorePoint["SequenceNumber"] = instances.Elements().Count() + 1;
            restorePoint["CreationTime"] = DateTime.UtcNow.ToString("yyyyMMddHHmmss.ffffff'+000'");
            instances.Add(restorePoint.ToElement(className));
            Directory.CreateDirectory(scope.Folder);
            instances.Save(file);
            ManagementBaseObject outParameters = new ManagementBaseObject();
            // ReturnValue is always 0 here, while the real call returns the system's result.
            outParameters["ReturnValue"] = 0u;
            return outParameters;
        }
    }

    public class ManagementObjectSearcher
    {
        private readonly ManagementScope scope;
        private readonly string query;

        public ManagementObjectSearcher(string scope, string queryString)
        {
            this.scope = new ManagementScope(scope);
            query = queryString;
        }

        /// <summary>
        /// Runs "SELECT * FROM Class": the class's instances, none when it has none stored.
        /// </summary>
        public ManagementObjectCollection Get()
        {
            Match select = Regex.Match(query, @"^\s*SELECT\s+\*\s+FROM\s+(\w+)\s*$", RegexOptions.IgnoreCase);
            if (!select.Success)
            {
                throw new NotSupportedException(query);
            }
            ManagementObjectCollection instances = new ManagementObjectCollection();
            string file = scope.ClassFile(select.Groups[1].Value);
            if (File.Exists(file))
            {
                instances.AddRange(XElement.Load(file).Elements().Select(instance => new ManagementBaseObject(instance)));
            }
            return instances;
        }
    }
}
