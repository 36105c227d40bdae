using System;
using System.Diagnostics;
using System.Linq;
using System.Management;
using System.Threading.Tasks;

namespace Dashboard
{
    /// <summary>
    /// The readings behind the dashboard's gauges: Windows' performance counters and WMI.
    /// </summary>
    public static class GetDashboardData
    {
        // The polling task asks on every pass; the modules' speed does not change while it runs.
        private static readonly Lazy<Task<double>> ramFrequency = new Lazy<Task<double>>(() => Task.Run(() => QueryWmi("SELECT Speed FROM Win32_PhysicalMemory", "Speed").DefaultIfEmpty(0).Max()));
        private static readonly Lazy<double> maxClockSpeed = new Lazy<double>(() => QueryWmi("SELECT MaxClockSpeed FROM Win32_Processor", "MaxClockSpeed").Max());

        public static class CPUInformation
        {
            // Total processor time in percent.
            public static PerformanceCounter cpuCounter = new PerformanceCounter("Processor", "% Processor Time", "_Total");
            // Current speed as a percentage of the maximum clock.
            public static PerformanceCounter cpu_frequency_counter = new PerformanceCounter("Processor Information", "% Processor Performance", "_Total");
        }

        public static class RamInfomation
        {
            private static readonly Lazy<double> totalMemory = new Lazy<double>(() => QueryWmi("SELECT TotalPhysicalMemory FROM Win32_ComputerSystem", "TotalPhysicalMemory").Sum() / (1024.0 * 1024 * 1024));

            // Available memory in MB.
            public static PerformanceCounter ramCounter = new PerformanceCounter("Memory", "Available MBytes");

            /// <summary>
            /// The physical memory in GB.
            /// </summary>
            public static double getTotalMemory() => totalMemory.Value;
        }

        /// <summary>
        /// The processor's maximum clock in MHz.
        /// </summary>
        public static double GetCPUMaxClockSpeed() => maxClockSpeed.Value;

        /// <summary>
        /// The memory's speed in MHz (the fastest module).
        /// </summary>
        public static Task<double> GetRAMFrequency() => ramFrequency.Value;

        private static double[] QueryWmi(string query, string property)
        {
            using ManagementObjectSearcher searcher = new ManagementObjectSearcher(query);
            return searcher.Get().Cast<ManagementBaseObject>().Where(o => o[property] != null).Select(o => Convert.ToDouble(o[property])).ToArray();
        }
    }
}
