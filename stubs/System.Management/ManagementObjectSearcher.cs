// Stand-in for System.Management off Windows, where WMI is missing: of the
// "select <property> from <class>" queries it serves Win32_OperatingSystem's Caption.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace System.Management
{
    public class ManagementObjectSearcher(string query) : ComponentModel.Component
    {
        public ManagementObjectCollection Get()
        {
            if (query.ToLowerInvariant().Split(' ') is ["select", "caption", "from", "win32_operatingsystem"])
            {
                // Unlike System.Management, which asks WMI, this reads the caption from
                // PRETTY_NAME in /etc/os-release.
                string line = File.ReadLines("/etc/os-release").First(l => l.StartsWith("PRETTY_NAME="));
                return new([new ManagementBaseObject([new PropertyData(line.Substring(12).Trim('"'))])]);
            }
            return new([]);
        }
    }

    public class ManagementObjectCollection(IEnumerable<ManagementBaseObject> objects) : ComponentModel.Component
    {
        public IEnumerator<ManagementBaseObject> GetEnumerator() => objects.GetEnumerator();
    }

    public record ManagementBaseObject(IEnumerable<PropertyData> Properties);

    public record PropertyData(object? Value);
}
