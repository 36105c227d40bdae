/*
 * Detects connected monitors from their EDID data and drives the dashboard gauges, the GPU tabs,
 * the app language and the screen-split preview window. Detect_Current_Monitor_Info keeps only
 * monitors whose device ID contains "ACR" and whose model name contains "CP", "CM" or "PE".
 * Initialize_Monitor then opens an MCCS session on the chosen monitor in that filtered list. A
 * long-running background task polls CPU, RAM and GPU load each pass and stores the results in
 * HW_usages. Because the readings are taken off the UI thread, every label and arc update goes
 * through Dispatcher.BeginInvoke. Each gauge is an arc whose endpoint is placed on a 240-degree
 * sweep.
 */
using Alririo_Class;
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Effects;
using System.Windows.Media.Animation;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using System.Diagnostics;
using System.Management;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Threading;
using System.Numerics;
using System.Windows.Shell;
using System.Globalization;
using PersistentWindowsApp.Models;
using System.Windows.Markup;
using Microsoft.VisualBasic;

namespace CreatorHub_2024
{
    public partial class MainWindow : System.Windows.Window
    {
        /// <summary>
        /// Rebuilds ConceptD_Monitor_Connected_List from a fresh scan and returns 0 if at least one
        /// monitor qualified, otherwise -1. Curr_Model, the count and the list are reset first, so
        /// a monitor that was unplugged drops out instead of lingering from an earlier scan.
        /// </summary>
        int Detect_Current_Monitor_Info()
        {
            int re = -1;
            Curr_Model = null;//clean CurMode to init
            // The scan must run before any Get_*_List call so the lists describe the monitors
            // connected now.
            Alririo_ReadEDID.AlririoListConnectMonitor();
            num_connected_monitor = Alririo_ReadEDID.Get_Monitor_ModelName_List().Count;
            Curr_Connect_ConceptD_num = 0;
            ConceptD_Monitor_Connected_List.Clear();
            // All Alririo_ReadEDID lists are indexed by the same t, so they must stay the same
            // length and order as the model-name list.
            for (int t = 0; t < Alririo_ReadEDID.Get_Monitor_ModelName_List().Count; t++)
            {
                // A monitor needs both tests to be kept: the device ID must contain "ACR" and the
                // model name must contain one of the three substrings.
                if (Alririo_ReadEDID.Get_Monitor_DeviceID_List()[t].Contains("ACR"))
                {
                    if (Alririo_ReadEDID.Get_Monitor_ModelName_List()[t].Contains("CP") || Alririo_ReadEDID.Get_Monitor_ModelName_List()[t].Contains("CM") || Alririo_ReadEDID.Get_Monitor_ModelName_List()[t].Contains("PE"))
                    {
                        // Monitor_Index stores t, the monitor's position in the unfiltered EDID
                        // lists, so later code can get back to that entry from the filtered list.
                        ConceptD_Monitor_Connected_List.Add(new ConceptD_Monitor_Info()
                        {
                            Model_Name = Alririo_ReadEDID.Get_Monitor_ModelName_List()[t],
                            Device_Name = Alririo_ReadEDID.Get_Monitor_DeviceName_List()[t],
                            IsCloneMode = Alririo_ReadEDID.Get_Monitor_IsClone_List()[t],
                            Clone_index = Alririo_ReadEDID.Get_Monitor_CloneIndex_List()[t],
                            FullPath_Device_ID = Alririo_ReadEDID.Get_Monitor_FullPath_DeviceID_List()[t],
                            Monitor_Index = t,
                        });
                        Curr_Connect_ConceptD_num++;
                        // re becomes 0 at the first match and stays 0, so the return value tells
                        // "none found" apart from "some found" but does not give the count.
                        re = 0;
                    }
                }
            }
            return re;
        }
        /// <summary>
        /// Target_Calibration_Monitor_Index indexes the filtered ConceptD list and must be below
        /// Curr_Connect_ConceptD_num; otherwise the list indexer throws.
        /// </summary>
        private void Initialize_Monitor()
        {
            //1st, Check how many Alririo Monitor alive.
            ACR_Connected = Detect_Current_Monitor_Info() == 0;
            if (ACR_Connected)
            {
                // The previously opened physical monitor is released before a new MCCS session is
                // opened, so repeated initialisation does not stack open handles.
                AlririoMCCS_API.FreePhysicalMonitor();
                MCCS_status = AlririoMCCS_API.init_MCCS(ConceptD_Monitor_Connected_List[Target_Calibration_Monitor_Index].Monitor_Index, ConceptD_Monitor_Connected_List[Target_Calibration_Monitor_Index].Device_Name, ConceptD_Monitor_Connected_List[Target_Calibration_Monitor_Index].IsCloneMode, ConceptD_Monitor_Connected_List[Target_Calibration_Monitor_Index].Clone_index);
            }
            // The split page keeps reading its settings under the model of the monitor in use.
            if (MNT_index < Alririo_ReadEDID.Get_Monitor_ModelName_List().Count) Curr_Model = Alririo_ReadEDID.Get_Monitor_ModelName_List()[MNT_index];
        }
        #region Dashboard animation control 

        /// <summary>
        /// Moves one gauge's arc end to match a 0–100 usage value. The sweep starts at −150° and
        /// runs 240° clockwise on screen to −390°, which is the same angle as −30°. Example: 50
        /// gives theta_running 120 and an end angle of −270°, where cos is 0 and sin is 1, so the
        /// point is (105, 105 − Height), the top centre. Any device string other than the three
        /// handled is ignored.
        /// </summary>
        private void AnimateArcSegment(string device, int usages)
        {
            double circleThickness = 10;
            double theta_intial = -150, theta_running = 0, theta_ff_deg = 0, theta_total_deg = 240;


            // Values outside 0–100 are not clamped here, so they would carry the end past the
            // sweep limits.
            theta_running = ((double)usages / 100) * theta_total_deg;
            theta_ff_deg = theta_intial - theta_running;
            double theta_rad = theta_ff_deg * Math.PI / 180;

            // The radius comes from DashboardArc3.Size for every device, so all three arcs must
            // share one size. Y subtracts the sine because screen Y grows downward.
            double circleX1 = 100 + circleThickness / 2 + DashboardArc3.Size.Width * Math.Cos(theta_rad);
            double circleY1 = 100 + circleThickness / 2 - DashboardArc3.Size.Height * Math.Sin(theta_rad);
            if (device == "GPU")
            {

                // An ArcSegment must be told when it spans more than 180°. 75% gives 180°, which
                // is still a small arc, while 80% gives 192°, which is a large arc.
                DashboardArc1.IsLargeArc = theta_running > 180;
                DashboardArc1.Point = new System.Windows.Point(circleX1, circleY1);
            }
            else if (device == "CPU")
            {
                DashboardArc2.IsLargeArc = theta_running > 180;
                DashboardArc2.Point = new System.Windows.Point(circleX1, circleY1);
            }
            else if (device == "Mem")
            {
                DashboardArc3.IsLargeArc = theta_running > 180;
                DashboardArc3.Point = new System.Windows.Point(circleX1, circleY1);
            }
        }

        /// <summary>
        /// Plays a startup sweep on all three gauges at once, from 0 to 100 in 101 steps with at
        /// least 5 ms between steps, while every label counts up. As an async void method it
        /// returns at the first await, so callers cannot wait for the sweep to finish.
        /// </summary>
        private async void AnimateArcSegment1(double thetaInitial, double thetatotal_deg)
        {
            double circleThickness = 10;
            double theta_ff_deg = 0, theta_running = 0, theta_rad = 0;


            double arcCenterX = 100;
            double arcCenterY = 100;


            double arcStartX = arcCenterX + circleThickness / 2 + DashboardArc3.Size.Width * Math.Cos(thetaInitial * Math.PI / 180);
            double arcStartY = arcCenterY + circleThickness / 2 - DashboardArc3.Size.Height * Math.Sin(thetaInitial * Math.PI / 180);

            // Only DashboardArc1_start gets a start point here. The start points of arcs 2 and 3
            // are set by AnimateArcSegment2 and AnimateArcSegment3.
            DashboardArc1_start.StartPoint = new System.Windows.Point(arcStartX, arcStartY);

            for (int t = 0; t <= 100; t++)
            {

                theta_running = ((double)t / 100) * thetatotal_deg;
                theta_ff_deg = (thetaInitial - theta_running);
                theta_rad = theta_ff_deg * Math.PI / 180;

                double circleX1 = arcCenterX + circleThickness / 2 + DashboardArc3.Size.Width * Math.Cos(theta_rad);
                double circleY1 = arcCenterY + circleThickness / 2 - DashboardArc3.Size.Height * Math.Sin(theta_rad);

                Mem_Utility_Label.Content = t;
                GPU_Utility_Label.Content = t;
                CPU_Utility_Label.Content = t;

                DashboardArc1.IsLargeArc = theta_running > 180;
                DashboardArc1.Point = new System.Windows.Point(circleX1, circleY1);
                DashboardArc2.IsLargeArc = theta_running > 180;
                DashboardArc2.Point = new System.Windows.Point(circleX1, circleY1);
                DashboardArc3.IsLargeArc = theta_running > 180;
                DashboardArc3.Point = new System.Windows.Point(circleX1, circleY1);
                await Task.Delay(5);
            }
        }

        /// <summary>
        /// Same sweep as AnimateArcSegment1 but only for the CPU arc and its label.
        /// </summary>
        private async void AnimateArcSegment2(double thetaInitial, double thetatotal_deg)
        {
            double circleThickness = 10;

            double theta_running = 0, theta_ff_deg = 0, theta_rad = 0;


            double arcCenterX = 100;
            double arcCenterY = 100;

            double arcStartX = arcCenterX + circleThickness / 2 + DashboardArc3.Size.Width * Math.Cos(thetaInitial * Math.PI / 180);
            double arcStartY = arcCenterY + circleThickness / 2 - DashboardArc3.Size.Height * Math.Sin(thetaInitial * Math.PI / 180);

            DashboardArc2_start.StartPoint = new System.Windows.Point(arcStartX, arcStartY);

            for (int t = 0; t <= 100; t++)
            {
                theta_running = ((double)t / 100) * thetatotal_deg;
                theta_ff_deg = (thetaInitial - theta_running);
                theta_rad = theta_ff_deg * Math.PI / 180;

                double circleX1 = arcCenterX + circleThickness / 2 + DashboardArc3.Size.Width * Math.Cos(theta_rad);
                double circleY1 = arcCenterY + circleThickness / 2 - DashboardArc3.Size.Height * Math.Sin(theta_rad);

                CPU_Utility_Label.Content = t;

                // |theta_ff_deg − thetaInitial| equals theta_running when thetatotal_deg is not
                // negative, so this is the same over-180° test used elsewhere.
                DashboardArc2.IsLargeArc = (Math.Abs((theta_ff_deg - thetaInitial))) > 180;
                DashboardArc2.Point = new System.Windows.Point(circleX1, circleY1);
                await Task.Delay(5);
            }
        }

        /// <summary>
        /// Same sweep for the memory arc and its label only.
        /// </summary>
        private async void AnimateArcSegment3(double thetaInitial, double thetatotal_deg)
        {
            double circleThickness = 10;

            double theta_running = 0, theta_ff_deg = 0, theta_rad = 0;

            double arcCenterX = 100;
            double arcCenterY = 100;

            double arcStartX = arcCenterX + circleThickness / 2 + DashboardArc3.Size.Width * Math.Cos(thetaInitial * Math.PI / 180);
            double arcStartY = arcCenterY + circleThickness / 2 - DashboardArc3.Size.Height * Math.Sin(thetaInitial * Math.PI / 180);

            DashboardArc3_start.StartPoint = new System.Windows.Point(arcStartX, arcStartY);

            for (int t = 0; t <= 100; t++)
            {
                theta_running = ((double)t / 100) * thetatotal_deg;
                theta_ff_deg = (thetaInitial - theta_running);
                theta_rad = theta_ff_deg * Math.PI / 180;

                double circleX1 = arcCenterX + circleThickness / 2 + DashboardArc3.Size.Width * Math.Cos(theta_rad);
                double circleY1 = arcCenterY + circleThickness / 2 - DashboardArc3.Size.Height * Math.Sin(theta_rad);

                Mem_Utility_Label.Content = t;

                DashboardArc3.IsLargeArc = (Math.Abs((theta_ff_deg - thetaInitial))) > 180;
                DashboardArc3.Point = new System.Windows.Point(circleX1, circleY1);
                await Task.Delay(5);
            }
        }
        #endregion
        /// <summary>
        /// Treats a device as enabled only when ConfigManagerErrorCode is present and parses as 0.
        /// A missing value, a non-numeric value or an exception while reading all give false.
        /// </summary>
        private static bool IsDeviceEnabled(ManagementObject obj)
        {
            try
            {
                var configManagerErrorCode = obj["ConfigManagerErrorCode"];
                if (configManagerErrorCode != null && int.TryParse(configManagerErrorCode.ToString(), out int errorCode))
                {
                    return errorCode == 0; // Error code 0 means the device is enabled
                }
            }
            catch
            {
                
            }
            return false;
        }


        /// <summary>
        /// Queries WMI for every video controller and returns name, vendor and enabled state. For
        /// each controller it also queues a UI update that enables or disables GPU0_Tab for names
        /// containing "intel" and GPU1_Tab for names containing "nvidia". Controllers matching
        /// neither name leave both tabs untouched. A WMI failure is only logged, and the list
        /// gathered so far is returned.
        /// </summary>
        private List<GPUInfo> GetGPUInfo()
        {
            List<GPUInfo> gpuInfos = new List<GPUInfo>();

            try
            {
                using ManagementObjectSearcher searcher = new ManagementObjectSearcher("select * from Win32_VideoController");
                using ManagementObjectCollection results = searcher.Get();
                foreach (ManagementObject obj in results)
                {
                    string name = obj["Name"]?.ToString() ?? "Unknown";
                    string vendor = obj["AdapterCompatibility"]?.ToString() ?? "Unknown";
                    bool isEnabled = IsDeviceEnabled(obj);

                    gpuInfos.Add(new GPUInfo
                    {
                        Name = name,
                        Vendor = vendor,
                        IsEnabled = isEnabled
                    });
                    // Lowercasing happens after the GPUInfo is added, so the returned Name keeps
                    // its original case and only the tab matching is case-insensitive.
                    name = name.ToLower();
                    // This runs on the polling thread, so tab state is changed through the
                    // dispatcher. Each queued action captures this iteration's name and isEnabled.
                    this.Dispatcher.BeginInvoke(DispatcherPriority.Normal,
                    new Action(() =>
                    {
                        try
                        {
                            if (name.Contains("intel"))
                            {
                                if (isEnabled)
                                {
                                    this.GPU0_Tab.IsEnabled = true;
                                }
                                else
                                {
                                    this.GPU0_Tab.IsEnabled = false;
                                }

                            }
                            if (name.Contains("nvidia"))
                            {
                                if (isEnabled)
                                {
                                    this.GPU1_Tab.IsEnabled = true;
                                }
                                else
                                {
                                    this.GPU1_Tab.IsEnabled = false;
                                }

                            }
                        }
                        catch
                        {

                        }
                    }));
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("An error occurred while fetching GPU information: " + ex.Message);
            }

            return gpuInfos;
        }


        /// <summary>
        /// Fills gpuCounters[device] with one counter group per "GPU Engine" instance whose name
        /// contains the device's adapter LUID. The first pass counts matches so the array is sized
        /// exactly for the second pass.
        /// </summary>
        private void Initial_GPU_Performance_Counter(PerformanceCounter[][][] gpuCounters)
        {
            float total = 0;
            PerformanceCounterCategory category;
            // If GetMainGPUInfo fails, curr_device keeps the previous device's LUID, or " " for
            // the first device.
            string curr_device = " ";
            // TestReadDeviceProperty looks up the adapter LUID used to pick out this device's "GPU
            // Engine" instances.
            TestReadDeviceProperty test = new TestReadDeviceProperty();
            string adapterLuid = null;

            for (int deviceCounter = 0; deviceCounter < MainWindow.gpu_count; deviceCounter++)
            {
                // Get the main GPU info
                if (test.GetMainGPUInfo(gpuDeviceIndex[deviceCounter], out adapterLuid))
                {
                    curr_device = adapterLuid;
                }
                // Any failure leaves gpuCounters[deviceCounter] null, and the reader then reports
                // 0 for that device.
                try
                {
                    // Get "GPU Engine" category
                    category = new PerformanceCounterCategory("GPU Engine");
                    string[] instanceNames = category.GetInstanceNames();

                    // Decide the array length of the counter to be 3D
                    int len = 0;
                    foreach (string label in instanceNames)
                    {
                        // Matching is a plain substring test on the instance name. With the
                        // initial " ", any instance name containing a space would match.
                        if (label.Contains(curr_device))
                        {
                            len++;
                        }
                    }
                    gpuCounters[deviceCounter] = new PerformanceCounter[len][];
                    int index = 0;

                    // This part reads the 3D performance counter data for creating the PerformanceCounter instance
                    foreach (string label in instanceNames)
                    {
                        if (label.Contains(curr_device))
                        {
                            // GetCounters returns every counter of the instance, and the code
                            // relies on index 1 being the one summed as usage.
                            gpuCounters[deviceCounter][index] = category.GetCounters(label);
                            // This first NextValue takes the starting sample. A calculated counter
                            // needs two samples, and the real reading comes from the second
                            // NextValue after the caller's sleep.
                            total += gpuCounters[deviceCounter][index][1].NextValue();
                            index++;
                        }
                    }
                }
                catch (Exception)
                {

                }
            }
        }

        /// <summary>
        /// Fills gpu_loading[0..gpu_count−1] with per-GPU usage from 0 to 100. It builds fresh
        /// counters, takes their first sample, waits, then sums the second sample over every engine
        /// instance of each device. gpu_loading must have at least gpu_count slots.
        /// </summary>
        public void GetGPUUsageFromPerformanceCounter(int[] gpu_loading)
        {
            // 1st-dimension represents the GPU device
            // 2nd-dimension represents the array of processes running on GPU
            // 3rd-dimension represents the counter types 
            PerformanceCounter[][][] gpuCounters = new PerformanceCounter[gpu_count][][];
            // Get the latest readings and store it into the gpuCounters
            Initial_GPU_Performance_Counter(gpuCounters);
            // The wait is the sampling interval between the two reads. It is 50 ms on the very
            // first check so the dashboard fills quickly, and 1000 ms afterwards.
            if (firstCheckGPULoading == true)
            {
                Thread.Sleep(50);
                firstCheckGPULoading = false;
            }
            else
            {
                Thread.Sleep(1000);
            }
            for (int deviceCounter = 0; deviceCounter < gpu_count; deviceCounter++)
            {
                // Total usage in virtual dimension where it will be higher than 100
                // if the total usage is greater than 100 and less than 200
                // it usually represents there are 2~3 processes running the same task  
                float total = 0;
                if (gpuCounters[deviceCounter] != null)
                {
                    foreach (PerformanceCounter[] group in gpuCounters[deviceCounter])
                    {
                        // A counter that throws, for example because its engine instance went away
                        // between the two samples, adds nothing instead of aborting the device's
                        // sum.
                        try
                        {
                            if (group != null)
                            total += group[1].NextValue();
                        }
                        catch { }
                        // The counters are built anew on every pass, so each is released once read.
                        if (group != null) foreach (PerformanceCounter counter in group) counter.Dispose();
                    }
                }
                // Engine usages add up across instances, so the sum is clamped. Example: engines
                // at 70 and 45 give 115, which is stored as 100, while 33.6 rounds to 34.
                if (total > 100)
                {
                    total = 100;
                }
                if (total < 0)
                {
                    total = 0;
                }
                // pass the final number back 
                gpu_loading[deviceCounter] = (int)Math.Round(total);
            }
        }
        /// <summary>
        /// Reads CPU load, stores it in HW_usages[2] and queues the label and arc update on the UI
        /// thread. HW_usages slots 0 and 1 hold the GPUs and slot 3 holds RAM.
        /// </summary>
        private void Actions_GetCPUUsage()
        {// This counter has better performance on getting the CPU usage
            int cpu_loading_data = (int)Dashboard.GetDashboardData.CPUInformation.cpuCounter.NextValue();
            // The frequency counter is read as a percentage of the maximum clock. Example: 120
            // with a maximum of 3000 gives 120 / 100 × 3000 = 3600, in whatever unit
            // GetCPUMaxClockSpeed returns.
            double cpu_msrp_freq = Math.Round((double)Dashboard.GetDashboardData.CPUInformation.cpu_frequency_counter.NextValue() / 100 * Dashboard.GetDashboardData.GetCPUMaxClockSpeed(), 0);
            HW_usages[2] = cpu_loading_data;
            this.Dispatcher.BeginInvoke(DispatcherPriority.Normal,
                new Action(() =>
                {
                CPU_Utility_Label.Content = cpu_loading_data.ToString();
                AnimateArcSegment("CPU", cpu_loading_data);
                }));
        }
        /// <summary>
        /// Computes RAM usage as a rounded percentage, stores it in HW_usages[3] and queues the
        /// label and arc update.
        /// </summary>
        private void Actions_GetRAMUsage()
        {
            //RAM Information
            double nowramusaged = (Dashboard.GetDashboardData.RamInfomation.getTotalMemory() - Dashboard.GetDashboardData.RamInfomation.ramCounter.NextValue() / 1024);
            double total_capacities = Dashboard.GetDashboardData.RamInfomation.getTotalMemory();
            // Continuing the example, 8 / 16 × 100 rounds to 50.
            int ram_usage_percent = (int)Math.Round((nowramusaged / total_capacities) * 100);

            //// Get RAM frequency
            Dashboard.GetDashboardData.GetRAMFrequency().GetAwaiter().GetResult();
            HW_usages[3] = ram_usage_percent;
            this.Dispatcher.BeginInvoke(DispatcherPriority.Normal,
                new Action(() =>
                {
                    Mem_Utility_Label.Content = ram_usage_percent.ToString();
                    AnimateArcSegment("Mem", ram_usage_percent);
                }));
        }
        /// <summary>
        /// Re-counts enabled GPUs through WMI on every pass. When the count differs from gpu_count
        /// it calls GPUInformation.gpuinformation() and selects the first GPU tab. It then samples
        /// usage and shows the load of the GPU whose tab is selected.
        /// </summary>
        private void Actions_GetGPUUsage()
        {
            // once gpu count !=, update the GPU_tabcontrol first.
            int curr_Get_GPU_count = GetGPUInfo().Count(gpu => gpu.IsEnabled);
            if (gpu_count != curr_Get_GPU_count)
            {
                GPUInformation.gpuinformation();

                this.Dispatcher.BeginInvoke(DispatcherPriority.Normal,
                new Action(() =>
                {
                    GPU0_Tab.IsSelected = true;
                    
                }));
            }
            // Five slots cover gpu_count up to 5, but only slots 0 and 1 are copied into HW_usages
            // and shown.
            int[] gpu_loading_pool = new int[5];
            GetGPUUsageFromPerformanceCounter(gpu_loading_pool);

            HW_usages[0] = gpu_loading_pool[0];
            HW_usages[1] = gpu_loading_pool[1];
            this.Dispatcher.BeginInvoke(DispatcherPriority.Normal,
                new Action(() =>
                {
                    //Setting the label of Core0 and Core1 for notificating these are GPU 0 and GPU 1.
                    if (gpu_count == 1)
                    {
                        GPU_Utility_Label.Content = gpu_loading_pool[0].ToString();
                        AnimateArcSegment("GPU", gpu_loading_pool[0]);
                    }
                    else if (gpu_count >= 2)
                    {//the index to show GPU usage.
                        // Tab index 1 shows the second GPU's load. Any other selection, including
                        // none, falls back to the first GPU.
                        if (GPU_TabControl.SelectedIndex == 1)
                        {//GPU1 is selected
                            GPU_Utility_Label.Content = gpu_loading_pool[1].ToString();
                            AnimateArcSegment("GPU", gpu_loading_pool[1]);
                        }
                        else
                        {//GPU0 is selected 
                            GPU_Utility_Label.Content = gpu_loading_pool[0].ToString();
                            AnimateArcSegment("GPU", gpu_loading_pool[0]);
                        }
                    }
                }));

        }
        /// <summary>
        /// Starts the background polling loop. LongRunning gives it a dedicated thread because
        /// every pass blocks on Thread.Sleep.
        /// </summary>
        void pollingMainWindowsStatus(CancellationToken token)
        {
            try
            {
                hw_data_pollingTask = Task.Factory.StartNew(() =>
                {
                // The body runs at least once and the token is checked only after a full pass. A
                // pass takes about PollingIntervel plus the 50 or 1000 ms GPU sampling wait plus
                // the WMI and counter time, so cancellation is seen only at the end of such a
                // pass.
                do
                {
                    // Polling for CPU usage using different threads
                    Actions_GetCPUUsage();
                    // Polling for RAM usage using different threads
                    Actions_GetRAMUsage();
                    // Polling for GPU usages using different threads
                    Actions_GetGPUUsage();
                    Thread.Sleep(PollingIntervel);
                }
                while (!token.IsCancellationRequested);
                }, token, TaskCreationOptions.LongRunning, TaskScheduler.Default);
            }
            catch (Exception)
            {

            }
        }
        /// <summary>
        /// Picks a string resource file from the current culture and merges it into the window's
        /// resources, where its keys override any with the same name in earlier merged
        /// dictionaries. Each call adds another dictionary.
        /// </summary>
        private void SetAppLanguage()
        {
            string language = System.Globalization.CultureInfo.CurrentCulture.TwoLetterISOLanguageName;
            string culturename = System.Globalization.CultureInfo.CurrentCulture.Name;
            ResourceDic = new ResourceDictionary();

            switch (language)
            {
                case "en":
                    ResourceDic.Source = new Uri(@"..\assets\Language\en-US.xaml", UriKind.Relative);
                    break;
                case "ja":
                    ResourceDic.Source = new Uri(@"..\assets\Language\ja.xaml", UriKind.Relative);
                    break;
                case "zh":
                    // The exact, case-sensitive compare sends only "zh-TW" to the traditional
                    // file. Every other Chinese culture name gets the zh-cN file.
                    if (string.Compare(culturename, "zh-TW", false) == 0)
                        ResourceDic.Source = new Uri(@"..\assets\Language\zh-TW.xaml", UriKind.Relative);
                    else
                        ResourceDic.Source = new Uri(@"..\assets\Language\zh-cN.xaml", UriKind.Relative);
                    break;
                // Any language without its own file falls back to English.
                default:
                    ResourceDic.Source = new Uri(@"..\assets\Language\en-US.xaml", UriKind.Relative);
                    break;

            }

            this.Resources.MergedDictionaries.Add(ResourceDic);
        }
        /// <summary>
        /// Copies every EDID property of the monitor at MNT_index into the Curr_/curr_ fields.
        /// These reads use no range check, so MNT_index must be within the lists once
        /// ScreenSplit_detect_if_Monitor_Exist has run.
        /// </summary>
        private void InitiateMonitorInfo()
        {
            // Check MonitorID is existed or not.
            ScreenSplit_detect_if_Monitor_Exist();
            Curr_Timing = Alririo_ReadEDID.Get_Monitor_Timing_List()[MNT_index];
            Curr_Resolution = Alririo_ReadEDID.Get_Monitor_Resolution_List()[MNT_index];
            Curr_Coordinate = Alririo_ReadEDID.Get_Monitor_Coordinate_List()[MNT_index];
            Curr_Model = Alririo_ReadEDID.Get_Monitor_ModelName_List()[MNT_index];
            Curr_SN = Alririo_ReadEDID.Get_Monitor_SN_num_List()[MNT_index];
            Curr_DeviceName = Alririo_ReadEDID.Get_Monitor_DeviceName_List()[MNT_index];
            curr_Device_ID = Alririo_ReadEDID.Get_Monitor_DeviceID_List()[MNT_index];
            curr_Device_IsCloneMode = Alririo_ReadEDID.Get_Monitor_IsClone_List()[MNT_index];
            curr_Device_Clone_index = Alririo_ReadEDID.Get_Monitor_CloneIndex_List()[MNT_index];
            Curr_DriverID = Alririo_ReadEDID.Get_Monitor_DriverID_List()[MNT_index];
            Curr_FullPath_Device_ID = Alririo_ReadEDID.Get_Monitor_FullPath_DeviceID_List()[MNT_index];
        }

        /// <summary>
        /// This handler is attached to KeyUp. Only Escape closes the preview, and every other key
        /// is ignored.
        /// </summary>
        private void form_ShowPreview_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.Escape)
            {
                Close_Preview_Window();
            }
        }

        /// <summary>
        /// Close_Preview_Window when press Esc:
        /// 1st, hide the hint text and hint border.
        /// 2nd, unregister Escape event.
        /// 3rd, hide the form.
        /// </summary>
        private void Close_Preview_Window()
        {
            // Only hint controls flagged as added are removed, and their flags are cleared so the
            // next show starts from a clean state.
            for (int i = 0; i < hint_text.Length; i++)
            {
                if (bool_hint_text[i] == true)
                {
                    form_ShowPreview.Controls.Remove(hint_text[i]);
                    bool_hint_text[i] = false;
                }
            }
            for (int i = 0; i < hint_border.Length; i++)
            {
                if (bool_hint_border[i] == true)
                {
                    form_ShowPreview.Controls.Remove(hint_border[i]);
                    bool_hint_border[i] = false;
                }
            }
            // These removals repeat for the first four borders and the message without checking
            // flags; removing a control that is not in the collection does nothing. hint_border
            // must have at least four elements.
            form_ShowPreview.Controls.Remove(hint_border[0]);
            form_ShowPreview.Controls.Remove(hint_border[1]);
            form_ShowPreview.Controls.Remove(hint_border[2]);
            form_ShowPreview.Controls.Remove(hint_border[3]);
            form_ShowPreview.Controls.Remove(hint_message);
            // Unsubscribing here keeps the handler from being attached a second time, and so
            // running twice, when the preview is shown again.
            form_ShowPreview.KeyUp -= this.form_ShowPreview_KeyDown;
            if (form_ShowPreview.Visible)
            {
                form_ShowPreview.Hide();
            }
            // A border drag that is still in progress is ended, and the split index is set to 14.
            if (border_is_moving == true)
            {
                SplitScreen_idx = 14;
                border_is_moving = false;
            }
        }

        /// <summary>
        /// Hides the reminder form from any thread. The call is marshalled synchronously to the
        /// form's own thread when the caller is on a different one.
        /// </summary>
        private void Close_RemindWindow()
        {
            if (form1_RemindRegion.InvokeRequired)
            {
                Action action = () =>
                {
                    form1_RemindRegion.Hide();
                };
                form1_RemindRegion.Invoke(action);
            }
            else
            {//While app start, slower than showing.
                form1_RemindRegion.Hide();
            }
        }
    }
}
