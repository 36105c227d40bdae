// Stand-in for the maker's Alririo_Class library, which can't be had: the commands sent to the
// monitor over its control channel (MCCS). The monitor is a device, so this is a plain stand-in:
// it records which display is addressed and writes a trace line for each command. Nothing
// reaches a real monitor.
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;

namespace Alririo_Class
{
    public static class AlririoMCCS_API
    {
        private static string addressedDevice;
        private static int addressedIndex = -1;

        /// <summary>
        /// Addresses a monitor. Returns 0 when a display of that name exists, otherwise -1.
        /// </summary>
        public static int init_MCCS(int monitorIndex, string deviceName, bool isClone, int cloneIndex)
        {
            if (!Screen.AllScreens.Any(s => s.DeviceName == deviceName))
            {
                return -1;
            }
            addressedIndex = monitorIndex;
            addressedDevice = deviceName;
            Trace.WriteLine($"MCCS: monitor {monitorIndex} ({deviceName}) addressed, clone {isClone} ({cloneIndex})");
            return 0;
        }

        public static void Monitor_Set_ColorSpace(int colorSpace)
        {
            Trace.WriteLine($"MCCS: monitor {addressedIndex} ({addressedDevice}) colour space {colorSpace}");
        }

        public static void Monitor_Set_Calibration_Mode(int mode)
        {
            Trace.WriteLine($"MCCS: monitor {addressedIndex} ({addressedDevice}) calibration mode {mode}");
        }

        public static void FreePhysicalMonitor()
        {
            addressedIndex = -1;
            addressedDevice = null;
        }
    }
}
