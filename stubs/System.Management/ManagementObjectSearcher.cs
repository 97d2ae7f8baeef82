// Stand-in for Windows Management Instrumentation (WMI), which machines other than Windows lack
// and Mono's own System.Management does not implement. It holds only what Common calls: the
// Win32_OperatingSystem query, answered with this machine's memory from /proc/meminfo.
using System.Collections.Generic;
using System.IO;

namespace System.Management
{
    public class ManagementObjectSearcher : IDisposable
    {
        private readonly string _Query;

        public ManagementObjectSearcher(string p_Query)
        {
            _Query = p_Query;
        }

        /// <summary>
        /// One row for "select * from Win32_OperatingSystem", read afresh at each call; no row for
        /// any other class.
        /// </summary>
        public ManagementObjectCollection Get()
        {
            if (!_Query.Trim().EndsWith("from Win32_OperatingSystem", StringComparison.OrdinalIgnoreCase))
            {
                return new ManagementObjectCollection();
            }
            Dictionary<string, ulong> meminfo = new();
            foreach (string line in File.ReadAllLines("/proc/meminfo"))
            {
                // Lines read "MemTotal:       16314516 kB".
                string[] parts = line.Split(new[] { ':', ' ' }, StringSplitOptions.RemoveEmptyEntries);
                meminfo[parts[0]] = ulong.Parse(parts[1]);
            }
            // WMI counts standby memory as free, which /proc/meminfo calls available.
            Dictionary<string, object> properties = new()
            {
                { "FreePhysicalMemory", meminfo["MemAvailable"] },
                { "TotalVisibleMemorySize", meminfo["MemTotal"] }
            };
            return new ManagementObjectCollection { new ManagementObject(properties) };
        }

        // Nothing native is held here, so there is nothing to release.
        public void Dispose()
        {
        }
    }

    public class ManagementObjectCollection : List<ManagementObject>, IDisposable
    {
        public void Dispose()
        {
        }
    }

    public class ManagementObject
    {
        private readonly Dictionary<string, object> _Properties;

        public ManagementObject(Dictionary<string, object> p_Properties)
        {
            _Properties = p_Properties;
        }

        public object this[string p_PropertyName]
        {
            get
            {
                return _Properties[p_PropertyName];
            }
        }
    }
}
