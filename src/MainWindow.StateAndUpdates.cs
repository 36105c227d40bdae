using Alririo_Class;
using AutoUpgradeLib;
using CreatorHub_2024.assets;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Threading;
using static Alririo_Class.Alririo_ScreenSplit;
using Forms = System.Windows.Forms;

namespace CreatorHub_2024
{
    /// <summary>
    /// MainWindow's state, its constructor, display changes and the update check.
    /// </summary>
    public partial class MainWindow : Window
    {
        [DllImport("user32.dll")]
        private static extern bool SetForegroundWindow(IntPtr hWnd);

        [DllImport("user32.dll")]
        private static extern bool SetWindowPos(IntPtr hWnd, IntPtr hWndInsertAfter, int X, int Y, int cx, int cy, uint uFlags);

        #region ScreenSplit state
        // One slot per monitor digit 0-9 that Handler_ScreenSplit can receive.
        private uint[] ScreenSplit_Partition = new uint[10];
        private int[] Screen_X = new int[10];
        private int[] Screen_Y = new int[10];
        private int[] Screen_Width = new int[10];
        private int[] Screen_Height = new int[10];
        private int[] Customize_shift_value_1 = new int[10];
        private int[] Customize_shift_value_2 = new int[10];
        private int[] Customize_Ref_template_index = new int[10];
        private int[] pre_ref_template = new int[10];
        private bool[] Is_Customize_Template = new bool[10];

        private Forms.Form form_ShowPreview;
        private Forms.Form form1_RemindRegion;
        private Forms.Label[] hint_text = new Forms.Label[4];
        private Forms.Label[] hint_border = new Forms.Label[25];
        private bool[] bool_hint_text = new bool[4];
        private bool[] bool_hint_border = new bool[25];
        private Forms.Label hint_message;
        private IntPtr handle;

        private int MNT_index;
        private int SplitScreen_idx;
        private uint current_select_PartitionType;
        private bool SplitScreen_f;
        private bool ScreenSplit_remind_is_show;
        private int Remind_shift_value_1, Remind_shift_value_2;
        private bool border_is_moving;
        private bool has_been_moved;
        private int Customize_select_template;
        private int Preview_shift_value_1, Preview_shift_value_2;
        private int ShowPreview_Position_X, ShowPreview_Position_Y, ShowPreview_Position_Width, ShowPreview_Position_Height;
        private int ShowPreview_Border_PixelSize = 4;
        private Forms.Control act_control, act_control_2;
        private System.Drawing.Point orig_location_1, orig_location_2, curr_location_1, curr_location_2;
        private System.Drawing.Point control_Location, control_Location_2, mousedown_Location, mousedown_Location_2;
        private int border_limit_left, border_limit_right, border_limit_top, border_limit_bottom;
        private Callback ScreenSplit_mInstance;
        private SplitScreenApply_window pop_SSA;
        private bool methodA;
        // The stored split before a layout button changed it, restored when the choice is dropped.
        private bool f_pre_enable;
        private int pre_type, pre_cust_type, pre_cust_val1, pre_cust_val2;
        private bool pre_btn13_IsEnabled;
        #endregion

        #region Monitor state
        private string Curr_Timing, Curr_Resolution, Curr_Coordinate, Curr_Model, Curr_SN, Curr_DeviceName, Curr_DriverID, Curr_FullPath_Device_ID, curr_Device_ID;
        private bool curr_Device_IsCloneMode;
        private int curr_Device_Clone_index;
        private int num_connected_monitor;
        private int Curr_Connect_ConceptD_num;
        private List<ConceptD_Monitor_Info> ConceptD_Monitor_Connected_List = new List<ConceptD_Monitor_Info>();
        private bool ACR_Connected;
        private int MCCS_status;
        private int Target_Calibration_Monitor_Index;
        private int ColorSpaceIndex;
        #endregion

        #region Dashboard state
        // GPU 0, GPU 1, CPU, RAM.
        private int[] HW_usages = new int[4];
        public static int gpu_count;
        public static int[] gpuDeviceIndex = new int[0];
        private bool firstCheckGPULoading = true;
        private Task hw_data_pollingTask;
        private CancellationTokenSource hw_data_pollingCancel;
        private int PollingIntervel = 1000;
        private ResourceDictionary ResourceDic;
        #endregion

        private static Process[] processes;
        private string Dir_ColorCalibration;
        // Below the app's folder; the build puts the calibrator there.
        private const string COLOR_CALIBRATOR_PATH = "ColorCalibrator\\Color Calibrator.exe";
        private Version CurrentVersion;
        private Setting_window pop_setting;
        private bool VersionCheckOnStartup;
        // The update feed's address (DorreTor.dll.config); CheckXML4Dev may point it at a
        // developer's feed file beside the executable.
        public static string UPDATE_CHECK_LINK = DorreTor.Properties.Settings.Default.UpdateCheckLink;

        public MainWindow()
        {
            InitializeComponent();

            form_ShowPreview = new Forms.Form();
            form1_RemindRegion = new Forms.Form();
            hint_message = new Forms.Label();
            for (int i = 0; i < hint_text.Length; i++) hint_text[i] = new Forms.Label();
            for (int i = 0; i < hint_border.Length; i++) hint_border[i] = new Forms.Label();

            Microsoft.Win32.SystemEvents.DisplaySettingsChanged += SystemEvents_DisplaySettingsChanged;

            // The dashboard: GPU list, the gauges' sweep-in, then the polling task.
            GPUInformation.gpuinformation();
            AnimateArcSegment1(-150, 240);
            hw_data_pollingCancel = new CancellationTokenSource();
            pollingMainWindowsStatus(hw_data_pollingCancel.Token);
        }

        /// <summary>
        /// Re-reads the monitors, takes the one that shows this window as MNT_index, and reloads
        /// every monitor's working area for Handler_ScreenSplit.
        /// </summary>
        private void SystemEvents_DisplaySettingsChanged(object sender, EventArgs e)
        {
            // Initialize_Monitor lists the monitors again (Alririo_ReadEDID.AlririoListConnectMonitor).
            Initialize_Monitor();
            Forms.Screen screen = Forms.Screen.FromHandle(new WindowInteropHelper(this).Handle);
            MNT_index = Math.Max(0, Alririo_ReadEDID.Get_Monitor_DeviceName_List().IndexOf(screen.DeviceName));
            // Registers every monitor's device name with the split-screen engine, then reloads
            // this monitor's identity.
            InitiateMonitorInfo();
            for (int i = 0; i < Math.Min(Screen_X.Length, Alririo_ReadEDID.Get_Monitor_DeviceName_List().Count); i++)
            {
                Screen_X[i] = Alririo_ScreenSplit.alririo_get_WorkingArea_Left(i);
                Screen_Y[i] = Alririo_ScreenSplit.alririo_get_WorkingArea_Top(i);
                Screen_Width[i] = Alririo_ScreenSplit.alririo_get_WorkingArea_Right(i) - Screen_X[i];
                Screen_Height[i] = Alririo_ScreenSplit.alririo_get_WorkingArea_Bottom(i) - Screen_Y[i];
            }
            // Indices may have been renumbered: the stored split goes to the monitor that now
            // shows the window.
            if (SplitScreen_f) { Disable_ScreenSplit(); ApplyPreviousSetting2SelectedMonitor(); }
        }

        /// <summary>
        /// Brings back the split stored for this monitor: the button of its type is checked, and
        /// splitting is enabled when it was on.
        /// </summary>
        private void ApplyPreviousSetting2SelectedMonitor()
        {
            GetPreviousSetting();
            // The customised layout's button is usable whenever a customised layout is stored.
            pre_btn13_IsEnabled = pre_type == 14 || pre_cust_type != 0;
            SplitScreen_13_RadioBtn.IsEnabled = pre_btn13_IsEnabled;
            // The back button's restore checks the button of the stored type (button 01 when
            // splitting was off) and writes the same values back.
            pop_SSA_BackButtonClicked(this, new SplitScreenApply_window.ButtonClickEventArgs(null));
            if (f_pre_enable)
            {
                SplitScreen_f = true;
                SplitScreen_idx = pre_type;
                current_select_PartitionType = (uint)pre_type;
                // For type 14 this applies the stored shifts (Default_Template_setting(14)).
                Enable_ScreenSplit();
            }
        }

        /// <summary>
        /// Closing by Alt+F4 or the taskbar ends the program as the close button does.
        /// </summary>
        private void MainWindow_Closed(object sender, EventArgs e) => WCCloseButton_Click(sender, null);

        private void ShowMainWindow()
        {
            this.WindowState = WindowState.Normal;
            this.Activate();
        }

        #region Software update
        /// <summary>
        /// A developer's feed file beside the executable takes the place of the setting's address.
        /// </summary>
        private void CheckXML4Dev()
        {
            string devFeed = Path.Combine(AppContext.BaseDirectory, "update-dev.xml");
            UPDATE_CHECK_LINK = File.Exists(devFeed) ? devFeed : DorreTor.Properties.Settings.Default.UpdateCheckLink;
        }

        private void Background_Version_Detect()
        {
            VersionCheckOnStartup = true;
            AutoUpdater.SetbackgroundUpdate = true;
            AutoUpdater.Start(UPDATE_CHECK_LINK);
        }

        private bool IsNewVersionAvailable()
        {
            return Version.TryParse(AutoUpdater.AppVersion, out Version available) && available > CurrentVersion;
        }

        /// <summary>
        /// Waits for the query that was just started; after the startup check, a newer version
        /// opens the Setting window.
        /// </summary>
        private void CheckAutoUpdaterStatus()
        {
            DispatcherTimer timer = new DispatcherTimer { Interval = TimeSpan.FromMilliseconds(200) };
            timer.Tick += (sender, e) =>
            {
                if (!AutoUpdater.IsComplete) return;
                timer.Stop();
                if (VersionCheckOnStartup && IsNewVersionAvailable())
                {
                    // Closing the Setting window then gives pop_setting a fresh one.
                    AutoUpdater.UpdateFormCloseChanged += RebackMainPage;
                    ShowQueryResult(this, EventArgs.Empty);
                }
            };
            timer.Start();
        }

        private void ShowQueryResult(object sender, EventArgs e)
        {
            pop_setting.AvailableVersion_Label.Content = AutoUpdater.AppVersion;
            pop_setting.UpdateButton.IsEnabled = IsNewVersionAvailable();
            pop_setting.Owner = this;
            pop_setting.Show();
        }

        private void RebackMainPage(object sender, EventArgs e)
        {
            AutoUpdater.ServerStateChanged -= ShowQueryResult;
            AutoUpdater.UpdateFormCloseChanged -= RebackMainPage;
            // A closed window can't be shown again.
            pop_setting = new Setting_window();
            ShowMainWindow();
        }
        #endregion
    }
}
