// Stand-in for the maker's Alririo_Class library, which can't be had: the monitors' identity
// data. It lists one entry per active monitor of each display that Windows Forms reports (a
// duplicated, clone, display drives two), with the identity that Windows keeps for that monitor
// (WMI root\wmi WmiMonitorID). It does not read the raw EDID.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Management;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Alririo_Class
{
    public static class Alririo_ReadEDID
    {
        private static List<string> modelNames = new List<string>();
        private static List<string> deviceIDs = new List<string>();
        private static List<string> deviceNames = new List<string>();
        private static List<bool> isClone = new List<bool>();
        private static List<int> cloneIndex = new List<int>();
        private static List<string> fullPathDeviceIDs = new List<string>();
        private static List<string> timings = new List<string>();
        private static List<string> resolutions = new List<string>();
        private static List<string> coordinates = new List<string>();
        private static List<string> serialNumbers = new List<string>();
        private static List<string> driverIDs = new List<string>();

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct DISPLAY_DEVICE
        {
            public int cb;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)] public string DeviceName;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)] public string DeviceString;
            public int StateFlags;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)] public string DeviceID;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)] public string DeviceKey;
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct DEVMODE
        {
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)] public string dmDeviceName;
            public short dmSpecVersion, dmDriverVersion, dmSize, dmDriverExtra;
            public int dmFields, dmPositionX, dmPositionY, dmDisplayOrientation, dmDisplayFixedOutput;
            public short dmColor, dmDuplex, dmYResolution, dmTTOption, dmCollate;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)] public string dmFormName;
            public short dmLogPixels;
            public int dmBitsPerPel, dmPelsWidth, dmPelsHeight, dmDisplayFlags, dmDisplayFrequency;
            public int dmICMMethod, dmICMIntent, dmMediaType, dmDitherType, dmReserved1, dmReserved2, dmPanningWidth, dmPanningHeight;
        }

        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        private static extern bool EnumDisplayDevices(string lpDevice, uint iDevNum, ref DISPLAY_DEVICE lpDisplayDevice, uint dwFlags);

        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        private static extern bool EnumDisplaySettings(string deviceName, int modeNum, ref DEVMODE devMode);

        /// <summary>
        /// Rebuilds every list, one entry per active monitor, displays in Screen.AllScreens order.
        /// </summary>
        public static void AlririoListConnectMonitor()
        {
            List<List<string>> texts = new List<List<string>> { modelNames, deviceIDs, deviceNames, fullPathDeviceIDs, timings, resolutions, coordinates, serialNumbers, driverIDs };
            texts.ForEach(list => list.Clear());
            isClone.Clear();
            cloneIndex.Clear();

            Dictionary<string, ManagementBaseObject> monitorIDs = ReadWmiMonitorIDs();
            Screen[] screens = Screen.AllScreens;
            foreach (Screen screen in screens)
            {
                List<(uint number, DISPLAY_DEVICE driver)> active = new List<(uint, DISPLAY_DEVICE)>();
                for (uint j = 0; MonitorOf(screen.DeviceName, j, 0) is DISPLAY_DEVICE monitor; j++)
                {
                    // DISPLAY_DEVICE_ACTIVE
                    if ((monitor.StateFlags & 0x1) != 0) active.Add((j, monitor));
                }
                // A display with no monitor listed still gets its entry.
                if (active.Count == 0) active.Add((0, new DISPLAY_DEVICE()));
                DEVMODE mode = new DEVMODE { dmSize = (short)Marshal.SizeOf<DEVMODE>() };
                EnumDisplaySettings(screen.DeviceName, -1, ref mode);
                for (int position = 0; position < active.Count; position++)
                {
                    DISPLAY_DEVICE driver = active[position].driver;
                    DISPLAY_DEVICE path = MonitorOf(screen.DeviceName, active[position].number, 1) ?? new DISPLAY_DEVICE();
                    // The interface path reads \\?\DISPLAY#ACR0A1B#5&1a2b&0&UID4353#{...}; its
                    // middle parts are the PnP instance that WmiMonitorID names.
                    string[] parts = (path.DeviceID ?? "").Split('#');
                    string instance = parts.Length > 2 ? "DISPLAY\\" + parts[1] + "\\" + parts[2] : "";
                    monitorIDs.TryGetValue(instance.ToUpperInvariant(), out ManagementBaseObject id);

                    modelNames.Add(id != null ? WmiText(id["UserFriendlyName"]) : (driver.DeviceString ?? ""));
                    deviceIDs.Add(instance);
                    deviceNames.Add(screen.DeviceName);
                    // A source that drives more than one monitor is a clone; 0 is its first monitor.
                    isClone.Add(active.Count > 1);
                    cloneIndex.Add(position);
                    fullPathDeviceIDs.Add(path.DeviceID ?? "");
                    timings.Add($"{screen.Bounds.Width}x{screen.Bounds.Height}@{mode.dmDisplayFrequency}Hz");
                    resolutions.Add($"{screen.Bounds.Width}x{screen.Bounds.Height}");
                    coordinates.Add($"{screen.Bounds.X},{screen.Bounds.Y}");
                    serialNumbers.Add(id != null ? WmiText(id["SerialNumberID"]) : "");
                    driverIDs.Add(driver.DeviceID ?? "");
                }
            }
        }

        /// <summary>
        /// Monitor number j of a display (flags 1: its interface path as DeviceID), or null.
        /// </summary>
        private static DISPLAY_DEVICE? MonitorOf(string adapterName, uint j, uint flags)
        {
            DISPLAY_DEVICE device = new DISPLAY_DEVICE { cb = Marshal.SizeOf<DISPLAY_DEVICE>() };
            return EnumDisplayDevices(adapterName, j, ref device, flags) ? device : null;
        }

        /// <summary>
        /// WmiMonitorID by PnP instance (its InstanceName less the trailing "_0").
        /// </summary>
        private static Dictionary<string, ManagementBaseObject> ReadWmiMonitorIDs()
        {
            Dictionary<string, ManagementBaseObject> ids = new Dictionary<string, ManagementBaseObject>();
            try
            {
                using ManagementObjectSearcher searcher = new ManagementObjectSearcher(@"root\wmi", "SELECT * FROM WmiMonitorID");
                foreach (ManagementBaseObject id in searcher.Get())
                {
                    string name = id["InstanceName"]?.ToString() ?? "";
                    int cut = name.LastIndexOf('_');
                    ids[(cut > 0 ? name.Substring(0, cut) : name).ToUpperInvariant()] = id;
                }
            }
            catch (Exception)
            {
            }
            return ids;
        }

        private static string WmiText(object value)
        {
            return value is ushort[] chars ? new string(chars.TakeWhile(c => c != 0).Select(c => (char)c).ToArray()) : "";
        }

        public static List<string> Get_Monitor_ModelName_List() => modelNames;
        public static List<string> Get_Monitor_DeviceID_List() => deviceIDs;
        public static List<string> Get_Monitor_DeviceName_List() => deviceNames;
        public static List<bool> Get_Monitor_IsClone_List() => isClone;
        public static List<int> Get_Monitor_CloneIndex_List() => cloneIndex;
        public static List<string> Get_Monitor_FullPath_DeviceID_List() => fullPathDeviceIDs;
        public static List<string> Get_Monitor_Timing_List() => timings;
        public static List<string> Get_Monitor_Resolution_List() => resolutions;
        public static List<string> Get_Monitor_Coordinate_List() => coordinates;
        public static List<string> Get_Monitor_SN_num_List() => serialNumbers;
        public static List<string> Get_Monitor_DriverID_List() => driverIDs;
    }
}
