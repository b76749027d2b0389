// Stand-in for System.Management (WMI), which Mono does not implement: only the members that
// DASRegister uses, answering from this machine's own identifiers. On Windows the real assembly
// is referenced instead (wMBus_Util.csproj).
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace System.Management
{
    public class SelectQuery
    {
        public string ClassName;

        public SelectQuery(string className)
        {
            ClassName = className;
        }
    }

    public class ManagementObject
    {
        private readonly Dictionary<string, object> props = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);

        public object this[string name]
        {
            get { return props[name]; }
            set { props[name] = value; }
        }
    }

    public class ManagementObjectSearcher
    {
        private readonly SelectQuery query;

        public ManagementObjectSearcher(SelectQuery query)
        {
            this.query = query;
        }

        /// <summary>
        /// WMI's Get returns a ManagementObjectCollection of every instance of the queried class.
        /// This stub instead yields one object holding only SerialNumber or ProcessorId, read from
        /// Linux files, and yields nothing for any other class.
        /// </summary>
        public IEnumerable<ManagementObject> Get()
        {
            var obj = new ManagementObject();
            if (query.ClassName.Equals("Win32_BaseBoard", StringComparison.OrdinalIgnoreCase))
                obj["SerialNumber"] = FirstLine("/sys/class/dmi/id/board_serial") ?? FirstLine("/etc/machine-id") ?? "";
            else if (query.ClassName.Equals("Win32_Processor", StringComparison.OrdinalIgnoreCase))
                obj["ProcessorId"] = ProcessorId();
            else
                yield break;
            yield return obj;
        }

        private static string FirstLine(string path)
        {
            try
            {
                var line = File.ReadLines(path).FirstOrDefault();
                return string.IsNullOrWhiteSpace(line) ? null : line.Trim();
            }
            catch
            {
                return null;
            }
        }

        // The identifying fields of the first processor in /proc/cpuinfo (x86 or ARM names).
        private static string ProcessorId()
        {
            var keys = new[] { "vendor_id", "cpu family", "model", "stepping", "CPU implementer",
                               "CPU architecture", "CPU variant", "CPU part", "CPU revision" };
            try
            {
                return string.Concat(File.ReadLines("/proc/cpuinfo").TakeWhile(l => l.Trim() != "")
                    .Select(l => l.Split(new[] { ':' }, 2))
                    .Where(kv => kv.Length == 2 && keys.Contains(kv[0].Trim()))
                    .Select(kv => kv[1].Trim().Replace("0x", "")));
            }
            catch
            {
                return "";
            }
        }
    }
}
