// Stand-in for the maker's Alririo_Class library, which can't be had: the split-screen engine.
// It keeps each monitor's template and shifts, reads the working areas, and watches window
// drags: while a window is dragged by its title bar over a monitor whose template is not 0, it
// calls the registered callback with monitor, template and the region under the cursor
// ("M" "P" "R"). When the drag ends it sends "ESC" if Esc cancelled it, else moves and sizes the
// dropped window to the region it was in, and then sends region 0.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Alririo_Class
{
    public static class Alririo_ScreenSplit
    {
        public delegate int Callback(string ScreenSplit_parameter);

        private const uint EVENT_SYSTEM_MOVESIZESTART = 0x000A;
        private const uint EVENT_SYSTEM_MOVESIZEEND = 0x000B;
        private const int HTCAPTION = 2;
        private const int VK_ESCAPE = 0x1B;

        private delegate void WinEventProc(IntPtr hook, uint eventType, IntPtr hwnd, int idObject, int idChild, uint thread, uint time);

        [DllImport("user32.dll")]
        private static extern IntPtr SetWinEventHook(uint eventMin, uint eventMax, IntPtr module, WinEventProc proc, uint process, uint thread, uint flags);

        [DllImport("user32.dll")]
        private static extern bool UnhookWinEvent(IntPtr hook);

        [DllImport("user32.dll")]
        private static extern IntPtr SendMessage(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam);

        [DllImport("user32.dll")]
        private static extern short GetAsyncKeyState(int key);

        [DllImport("user32.dll")]
        private static extern bool SetWindowPos(IntPtr hwnd, IntPtr insertAfter, int x, int y, int cx, int cy, uint flags);

        private static readonly Dictionary<int, uint> templates = new Dictionary<int, uint>();
        private static readonly Dictionary<int, uint> customizeBase = new Dictionary<int, uint>();
        private static readonly Dictionary<int, int> shift1 = new Dictionary<int, int>();
        private static readonly Dictionary<int, int> shift2 = new Dictionary<int, int>();
        private static bool isWin10;

        private static Callback callback;
        private static bool delivering;
        // Kept in a field so the hook's delegate is not collected while Windows holds it.
        private static readonly WinEventProc hookProc = OnMoveSize;
        private static IntPtr hook = IntPtr.Zero;
        private static Timer dragTimer;
        private static string lastNotice;
        // The region under the cursor at the last tick, in screen coordinates.
        private static Rectangle? dropRegion;

        /// <summary>
        /// Returns 0 when monitor index id shows on a display.
        /// </summary>
        public static int init_ScreenSplit(int id, string deviceName)
        {
            return ScreenOf(id) != null ? 0 : -1;
        }

        public static void alririo_init_screensplit_setting(int monitor, uint template)
        {
            templates[monitor] = template;
            InstallHook();
        }

        public static void alririo_set_screensplit(int monitor, uint template)
        {
            templates[monitor] = template;
            List<string> models = Alririo_ReadEDID.Get_Monitor_ModelName_List();
            if (template == 14 && monitor < models.Count)
            {
                // A customised layout stored for this monitor: its base and shifts are the
                // registry's. Otherwise the values last sent stay.
                string driverID = Alririo_ReadEDID.Get_Monitor_DriverID_List()[monitor];
                int stored = AlririoReadWriteRegistry.Alririo_Get_SplitType_from_Registry_Customized(models[monitor], driverID);
                if (stored != 0)
                {
                    customizeBase[monitor] = (uint)stored;
                    shift1[monitor] = AlririoReadWriteRegistry.Alririo_Get_CustomizeValue1_from_Registry(models[monitor], driverID);
                    shift2[monitor] = AlririoReadWriteRegistry.Alririo_Get_CustomizeValue2_from_Registry(models[monitor], driverID);
                }
            }
            if (template != 0)
            {
                InstallHook();
            }
        }

        /// <summary>
        /// The monitor's template becomes the customised one (14) on this base.
        /// </summary>
        public static void alririo_set_screensplit_forCustomize(int monitor, uint template)
        {
            templates[monitor] = 14;
            customizeBase[monitor] = template;
        }

        public static void alririo_set_Customize_shift_1(int monitor, int template, int value) => shift1[monitor] = value;

        public static void alririo_set_Customize_shift_2(int monitor, int template, int value) => shift2[monitor] = value;

        public static void alririo_detect_if_Win10(bool win10) => isWin10 = win10;

        public static int alririo_get_WorkingArea_Left(int monitor) => ScreenOf(monitor)?.WorkingArea.Left ?? 0;
        public static int alririo_get_WorkingArea_Top(int monitor) => ScreenOf(monitor)?.WorkingArea.Top ?? 0;
        public static int alririo_get_WorkingArea_Right(int monitor) => ScreenOf(monitor)?.WorkingArea.Right ?? 0;
        public static int alririo_get_WorkingArea_Bottom(int monitor) => ScreenOf(monitor)?.WorkingArea.Bottom ?? 0;

        /// <summary>
        /// The index of another monitor shown by the same display (a clone), else -1.
        /// </summary>
        public static int alririo_ScreenSplit_detect_if_clone_mode(int monitor)
        {
            List<string> names = Alririo_ReadEDID.Get_Monitor_DeviceName_List();
            if (monitor >= names.Count) return -1;
            return Enumerable.Range(0, names.Count).FirstOrDefault(other => other != monitor && names[other] == names[monitor], -1);
        }

        public static void ScreenSplit_SetCallback(Callback handler) => callback = handler;

        public static void ScreenSplit_SetAppNameCallback() => delivering = true;

        public static void alririo_unhook_ScreenSplit_event()
        {
            if (hook != IntPtr.Zero)
            {
                UnhookWinEvent(hook);
                hook = IntPtr.Zero;
            }
            templates.Clear();
        }

        public static void alririo_unhook_Mouse_event()
        {
            dragTimer?.Stop();
            lastNotice = null;
        }

        /// <summary>
        /// The display of monitor index i in the monitor list; an index past the list has none.
        /// </summary>
        private static Screen ScreenOf(int monitor)
        {
            List<string> names = Alririo_ReadEDID.Get_Monitor_DeviceName_List();
            return monitor < names.Count ? Screen.AllScreens.FirstOrDefault(s => s.DeviceName == names[monitor]) : null;
        }

        /// <summary>
        /// An out-of-context hook: Windows calls it on this (the UI) thread's message loop.
        /// </summary>
        private static void InstallHook()
        {
            if (hook == IntPtr.Zero)
            {
                hook = SetWinEventHook(EVENT_SYSTEM_MOVESIZESTART, EVENT_SYSTEM_MOVESIZEEND, IntPtr.Zero, hookProc, 0, 0, 0);
            }
        }

        private static void OnMoveSize(IntPtr hookHandle, uint eventType, IntPtr hwnd, int idObject, int idChild, uint thread, uint time)
        {
            if (eventType == EVENT_SYSTEM_MOVESIZESTART)
            {
                Point cursor = Cursor.Position;
                // Only a drag by the title bar counts; a resize by a border does not.
                IntPtr hit = SendMessage(hwnd, 0x0084, IntPtr.Zero, (IntPtr)((cursor.Y << 16) | (cursor.X & 0xFFFF)));
                if (hit != (IntPtr)HTCAPTION) return;
                if (dragTimer == null)
                {
                    dragTimer = new Timer { Interval = 50 };
                    dragTimer.Tick += (sender, e) => TrackDrag();
                }
                lastNotice = null;
                dropRegion = null;
                dragTimer.Start();
            }
            else if (dragTimer != null && dragTimer.Enabled)
            {
                dragTimer.Stop();
                if ((GetAsyncKeyState(VK_ESCAPE) & 0x8000) != 0)
                {
                    // Esc cancelled the move.
                    Notify("ESC");
                }
                else if (dropRegion is Rectangle region)
                {
                    // SWP_NOZORDER | SWP_NOACTIVATE: the dropped window fills its region.
                    SetWindowPos(hwnd, IntPtr.Zero, region.X, region.Y, region.Width, region.Height, 0x0004 | 0x0010);
                }
                ClearRegion();
            }
        }

        /// <summary>
        /// Tells that the cursor left the last region (region 0), if it was in one.
        /// </summary>
        private static void ClearRegion()
        {
            if (lastNotice != null && !lastNotice.EndsWith("0"))
            {
                Notify(lastNotice.Substring(0, lastNotice.Length - 1) + "0");
            }
            lastNotice = null;
        }

        private static void TrackDrag()
        {
            Point cursor = Cursor.Position;
            dropRegion = null;
            for (int monitor = 0; monitor < Math.Min(10, Alririo_ReadEDID.Get_Monitor_DeviceName_List().Count); monitor++)
            {
                Screen screen = ScreenOf(monitor);
                if (screen == null || !screen.Bounds.Contains(cursor)) continue;
                if (!templates.TryGetValue(monitor, out uint template) || template == 0) continue;

                int s1 = 0, s2 = 0;
                if (template == 14)
                {
                    // A customised monitor is drawn with its base template and its shifts.
                    customizeBase.TryGetValue(monitor, out template);
                    shift1.TryGetValue(monitor, out s1);
                    shift2.TryGetValue(monitor, out s2);
                }
                Rectangle area = screen.WorkingArea;
                Rectangle[] regions = Regions(template, area.Width, area.Height, s1, s2).Select(r => new Rectangle(area.X + r[0], area.Y + r[1], r[2], r[3])).ToArray();
                int region = Array.FindIndex(regions, r => r.Contains(cursor)) + 1;
                if (region != 0) dropRegion = regions[region - 1];
                string notice = monitor.ToString() + template.ToString() + region.ToString();
                if (notice != lastNotice && (region != 0 || lastNotice != null))
                {
                    Notify(notice);
                }
                lastNotice = notice;
                return;
            }
            ClearRegion();
        }

        /// <summary>
        /// Each region as {x, y, width, height} within the working area, in region order: the
        /// geometry that the program's outline draws for the same template and shifts.
        /// </summary>
        private static int[][] Regions(uint template, int W, int H, int a, int b)
        {
            switch (template)
            {
                case 1: return new[] { R(0, 0, W / 2 + a, H), R(W / 2 + a, 0, W / 2 - a, H) };
                case 2: return new[] { R(0, 0, W, H / 2 + a), R(0, H / 2 + a, W, H / 2 - a) };
                case 3: return new[] { R(0, 0, W / 3 + a, H), R(W / 3 + a, 0, W / 3 - a + b, H), R(W * 2 / 3 + b, 0, W / 3 - b, H) };
                case 4: return new[] { R(0, 0, W, H / 2 + a), R(0, H / 2 + a, W / 2 + b, H / 2 - a), R(W / 2 + b, H / 2 + a, W / 2 - b, H / 2 - a) };
                case 5: return new[] { R(0, 0, W / 2 + b, H / 2 + a), R(W / 2 + b, 0, W / 2 - b, H / 2 + a), R(0, H / 2 + a, W, H / 2 - a) };
                case 6: return new[] { R(0, 0, W / 2 + a, H), R(W / 2 + a, 0, W / 2 - a, H / 2 + b), R(W / 2 + a, H / 2 + b, W / 2 - a, H / 2 - b) };
                case 7: return new[] { R(0, 0, W / 2 + a, H / 2 + b), R(0, H / 2 + b, W / 2 + a, H / 2 - b), R(W / 2 + a, 0, W / 2 - a, H) };
                case 8: return new[] { R(0, 0, W / 2 + a, H / 2 + b), R(0, H / 2 + b, W / 2 + a, H / 2 - b), R(W / 2 + a, 0, W / 2 - a, H / 2 + b), R(W / 2 + a, H / 2 + b, W / 2 - a, H / 2 - b) };
                case 9: return new[] { R(0, 0, W * 2 / 3 + a, H), R(W * 2 / 3 + a, 0, W / 3 - a, H) };
                case 10: return new[] { R(0, 0, W / 3 + a, H), R(W / 3 + a, 0, W * 2 / 3 - a, H) };
                case 11: return new[] { R(0, 0, W * 16 / 21, H), R(W * 16 / 21, 0, W - W * 16 / 21, H) };
                case 12: return new[] { R(0, 0, W * 16 / 21, H), R(W * 16 / 21, 0, W - W * 16 / 21, H / 2), R(W * 16 / 21, H / 2, W - W * 16 / 21, H - H / 2) };
                case 13: return new[] { R(0, 0, W * 16 / 21 + a, H), R(W * 16 / 21 + a, 0, W * 5 / 21 - a, H * 5 / 16 + b), R(W * 16 / 21 + a, H * 5 / 16 + b, W * 5 / 21 - a, H * 11 / 16 - b) };
                default: return new int[0][];
            }
        }

        private static int[] R(params int[] rectangle) => rectangle;

        private static void Notify(string notice)
        {
            if (delivering)
            {
                callback?.Invoke(notice);
            }
        }
    }
}
