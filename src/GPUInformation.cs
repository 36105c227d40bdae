using System.Collections.Generic;
using System.Linq;
using System.Management;

namespace CreatorHub_2024
{
    public partial class MainWindow
    {
        /// <summary>
        /// Loads gpu_count and gpuDeviceIndex for the polling task.
        /// </summary>
        internal static class GPUInformation
        {
            /// <summary>
            /// Counts the enabled video controllers as GetGPUInfo does (at most 5, the size of the
            /// polling pool), Intel first and NVIDIA second, and gives each the index of the DXGI
            /// adapter of the same name, or -1.
            /// </summary>
            public static void gpuinformation()
            {
                List<int> indexes = new List<int>();
                try
                {
                    List<string> adapters = new List<string>();
                    for (int i = 0; TestReadDeviceProperty.AdapterDescription(i, out _) is string description; i++)
                    {
                        adapters.Add(description);
                    }
                    using ManagementObjectSearcher searcher = new ManagementObjectSearcher("select * from Win32_VideoController");
                    foreach (ManagementObject obj in searcher.Get().Cast<ManagementObject>().Where(IsDeviceEnabled).OrderBy(VendorRank).Take(5))
                    {
                        string name = obj["Name"]?.ToString();
                        indexes.Add(Enumerable.Range(0, adapters.Count).FirstOrDefault(i => adapters[i] == name && !indexes.Contains(i), -1));
                    }
                }
                catch (System.Exception)
                {
                }
                gpuDeviceIndex = indexes.ToArray();
                gpu_count = indexes.Count;
            }

            /// <summary>
            /// GetGPUInfo's tabs: Intel is GPU 0, NVIDIA GPU 1, the rest after (OrderBy keeps
            /// WMI's order within each rank).
            /// </summary>
            private static int VendorRank(ManagementObject controller)
            {
                string name = controller["Name"]?.ToString().ToLower() ?? "";
                return name.Contains("intel") ? 0 : name.Contains("nvidia") ? 1 : 2;
            }
        }
    }
}
