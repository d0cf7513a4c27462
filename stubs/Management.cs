// Stand-in for the WMI classes that the program calls (Mono's System.Management throws
// NotImplementedException). Built into the program off Windows. It answers
// "SELECT * FROM Win32_Processor", "Win32_BaseBoard" and "Win32_OperatingSystem" with values read
// from Linux: /proc/cpuinfo, /sys/class/dmi/id and /etc/os-release.
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;

namespace System.Management
{
    public class ManagementObject
    {
        private Dictionary<string, object> properties = new Dictionary<string, object>();

        internal ManagementObject(Dictionary<string, object> properties)
        {
            this.properties = properties;
        }

        /// <summary>
        /// A property that is not set gives null in this stub, unlike System.Management, which
        /// throws ManagementException.
        /// </summary>
        public object this[string propertyName]
        {
            get
            {
                object value;
                properties.TryGetValue(propertyName, out value);
                return value;
            }
        }
    }

    public class ManagementObjectSearcher
    {
        private string className;

        public ManagementObjectSearcher(string queryString)
        {
            className = Regex.Match(queryString, "FROM\\s+(\\w+)", RegexOptions.IgnoreCase).Groups[1].Value;
        }

        /// <summary>
        /// Always one object, even for an unknown class, where WMI returns one per instance.
        /// </summary>
        public List<ManagementObject> Get()
        {
            Dictionary<string, object> properties = new Dictionary<string, object>();
            if (className.Equals("Win32_Processor", StringComparison.OrdinalIgnoreCase))
            {
                Dictionary<string, string> cpu = Fields("/proc/cpuinfo", ':');
                properties["Name"] = First(cpu, "model name", "Hardware", "CPU implementer");
                properties["ProcessorId"] = First(cpu, "cpuid level", "CPU part", "CPU variant");
                properties["Manufacturer"] = First(cpu, "vendor_id", "CPU implementer");
            }
            else if (className.Equals("Win32_BaseBoard", StringComparison.OrdinalIgnoreCase))
            {
                properties["Manufacturer"] = Read("/sys/class/dmi/id/board_vendor");
                properties["Product"] = Read("/sys/class/dmi/id/board_name");
                properties["SerialNumber"] = Read("/sys/class/dmi/id/board_serial");
            }
            else if (className.Equals("Win32_OperatingSystem", StringComparison.OrdinalIgnoreCase))
            {
                Dictionary<string, string> os = Fields("/etc/os-release", '=');
                properties["Caption"] = First(os, "PRETTY_NAME", "NAME");
                properties["Version"] = Read("/proc/sys/kernel/osrelease");
                properties["SerialNumber"] = Read("/etc/machine-id");
            }
            return new List<ManagementObject> { new ManagementObject(properties) };
        }

        private static string Read(string file)
        {
            try
            {
                return File.ReadAllText(file).Trim();
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// The file's "name SEPARATOR value" lines, the first of each name kept.
        /// </summary>
        private static Dictionary<string, string> Fields(string file, char separator)
        {
            Dictionary<string, string> fields = new Dictionary<string, string>();
            string text = Read(file) ?? "";
            foreach (string line in text.Split('\n'))
            {
                int at = line.IndexOf(separator);
                if (at > 0 && !fields.ContainsKey(line.Substring(0, at).Trim()))
                {
                    fields[line.Substring(0, at).Trim()] = line.Substring(at + 1).Trim().Trim('"');
                }
            }
            return fields;
        }

        private static string First(Dictionary<string, string> fields, params string[] names)
        {
            foreach (string name in names)
            {
                if (fields.ContainsKey(name))
                {
                    return fields[name];
                }
            }
            return null;
        }
    }
}
