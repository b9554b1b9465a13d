// Stand-in for WMI (System.Management), which exists only on Windows: the members that
// EvreTro.GetDevice.HardDevice calls, answered from this machine's own /sys and /proc files.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace System.Management
{
    public class ManagementObject
    {
        private readonly Dictionary<string, object> properties;

        internal ManagementObject(Dictionary<string, object> properties)
        {
            this.properties = properties;
        }

        /// <summary>
        /// A missing property throws KeyNotFoundException here, where WMI throws
        /// ManagementException.
        /// </summary>
        public object this[string propertyName] => properties[propertyName];
    }

    public class ManagementClass
    {
        private readonly string path;

        public ManagementClass(string path)
        {
            this.path = path;
        }

        /// <summary>
        /// Unlike WMI, IPEnabled here only says whether the interface's operstate is up, and any
        /// other class name throws NotSupportedException.
        /// </summary>
        public ManagementObject[] GetInstances() => path switch
        {
            "Win32_NetworkAdapterConfiguration" => Directory.GetDirectories("/sys/class/net")
                .Select(dir => new ManagementObject(new Dictionary<string, object>
                {
                    ["MACAddress"] = Read(dir, "address").ToUpperInvariant(),
                    ["IPEnabled"] = Read(dir, "operstate") == "up",
                })).ToArray(),
            "Win32_Processor" => new[] { new ManagementObject(new Dictionary<string, object>
                {
                    ["ProcessorId"] = FirstProcessorId(),
                }) },
            "Win32_DiskDrive" => Directory.GetDirectories("/sys/block")
                .Where(dir => File.Exists(Path.Combine(dir, "serial")))
                .Select(dir => new ManagementObject(new Dictionary<string, object>
                {
                    ["SerialNumber"] = File.ReadAllText(Path.Combine(dir, "serial")),
                })).ToArray(),
            _ => throw new NotSupportedException("The stand-in does not answer " + path),
        };

        private static string Read(string dir, string file) => File.ReadAllText(Path.Combine(dir, file)).Trim();

        /// <summary>
        /// The identifying values of the first processor in /proc/cpuinfo, x86's or Arm's, joined by '-'.
        /// </summary>
        private static string FirstProcessorId()
        {
            var fields = new Dictionary<string, string>();
            foreach (var line in File.ReadAllText("/proc/cpuinfo").Split("\n\n")[0].Split('\n'))
            {
                var pair = line.Split(':', 2);
                if (pair.Length == 2)
                {
                    fields[pair[0].Trim()] = pair[1].Trim();
                }
            }
            string[] keys = { "vendor_id", "cpu family", "model", "stepping",
                              "CPU implementer", "CPU variant", "CPU part", "CPU revision" };
            return string.Join("-", keys.Where(fields.ContainsKey).Select(key => fields[key]));
        }
    }
}
