/*
 * Handles the split-screen layout buttons of the main window and the full-screen apply window that
 * they open. Each layout radio button's click handler hides the main window and makes sure
 * splitting is on, both in memory and in the registry entry for Curr_Model and Curr_DriverID. It
 * then stores a partition type number, applies it, shows a preview and opens the apply window on
 * the selected monitor. The apply window reports back through BackButtonClicked; for any name
 * other than Btn_SS01 to Btn_SS14, the pre_ values are written back to the registry and the
 * matching radio button is checked again. When the apply window closes, its reference is cleared
 * so the next click builds a new one, and the main window returns to the taskbar.
 */
using Alririo_Class;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using CreatorHub_2024.assets;
using System.Linq;

using Application = System.Windows.Application;
using Point = System.Windows.Point;
using Matrix = System.Windows.Media.Matrix;
using Screen = System.Windows.Forms.Screen;
using Cursors = System.Windows.Forms.Cursors;
using WForms = System.Windows.Forms;
using Color = System.Windows.Media.Color;

using UserControl = System.Windows.Controls.UserControl;

namespace CreatorHub_2024
{
    /// <summary>
    /// MainWindow.xaml 的互動邏輯
    /// </summary>
    /// 
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Receives the apply window's back-button event. Only the default branch does any work.
        /// The fourteen named cases each break at once and keep whatever the click handler has
        /// already written. Any other name, including null (a switch on a null string goes to
        /// default), rolls every split setting back.
        /// </summary>
        private void pop_SSA_BackButtonClicked(object sender, SplitScreenApply_window.ButtonClickEventArgs e)
        {
            string name = e.ACH_ButtonName;

            switch (name)
            {
                case "Btn_SS01":
                    break;
                case "Btn_SS02":
                    break;
                case "Btn_SS03":
                    break;
                case "Btn_SS04":
                    break;
                case "Btn_SS05":
                    break;
                case "Btn_SS06":
                    break;
                case "Btn_SS07":
                    break;
                case "Btn_SS08":
                    break;
                case "Btn_SS09":
                    break;
                case "Btn_SS10":
                    break;
                case "Btn_SS11":
                    break;
                case "Btn_SS12":
                    break;
                case "Btn_SS13":
                    break;
                case "Btn_SS14":
                    break;
                default:
                    // When close popSSA without saving, re-set the values to the original.
                    Alririo_Class.AlririoReadWriteRegistry.Alririo_Set_Split_to_Registry(Curr_Model, Curr_DriverID, f_pre_enable);
                    // The five pre_ values are written back in this order: enable flag, type,
                    // customized type, and the two custom values. All of this happens before any
                    // radio button is touched.
                    Alririo_Class.AlririoReadWriteRegistry.Alririo_Set_SplitType_to_Registry(Curr_Model, Curr_DriverID, pre_type);
                    Alririo_Class.AlririoReadWriteRegistry.Alririo_Set_SplitType_to_Registry_Customized(Curr_Model, Curr_DriverID, pre_cust_type);
                    Alririo_Class.AlririoReadWriteRegistry.Alririo_Set_CustomizeValue1_to_Registry(Curr_Model, Curr_DriverID, pre_cust_val1);
                    Alririo_Class.AlririoReadWriteRegistry.Alririo_Set_CustomizeValue2_to_Registry(Curr_Model, Curr_DriverID, pre_cust_val2);
                    // The enabled state of button 13 is restored before the type chain because the
                    // type 14 branch below enables it again. With pre_btn13_IsEnabled false and
                    // pre_type 14, the button ends up enabled and checked.
                    if (!pre_btn13_IsEnabled) SplitScreen_13_RadioBtn.IsEnabled = false;
                    if (f_pre_enable)
                    {
                        // Maps the stored type back to its button, the reverse of the numbers the
                        // click handlers assign: 0 to button 01, 1 to 05, 2 to 02, 3 to 06, 4 to
                        // 10, 5 to 09, 6 to 07, 7 to 08, 8 to 11, 9 to 03, 10 to 04, 13 to 12 and
                        // 14 to 13. Any other number, such as 11 or 12, only prints a console
                        // message, but the assignments after the chain still apply that number.
                        if (pre_type == 0) SplitScreen_01_RadioBtn.IsChecked = true;
                        else if (pre_type == 1) SplitScreen_05_RadioBtn.IsChecked = true;
                        else if (pre_type == 2) SplitScreen_02_RadioBtn.IsChecked = true;
                        else if (pre_type == 3) SplitScreen_06_RadioBtn.IsChecked = true;
                        else if (pre_type == 4) SplitScreen_10_RadioBtn.IsChecked = true;
                        else if (pre_type == 5) SplitScreen_09_RadioBtn.IsChecked = true;
                        else if (pre_type == 6) SplitScreen_07_RadioBtn.IsChecked = true;
                        else if (pre_type == 7) SplitScreen_08_RadioBtn.IsChecked = true;
                        else if (pre_type == 8) SplitScreen_11_RadioBtn.IsChecked = true;
                        else if (pre_type == 9) SplitScreen_03_RadioBtn.IsChecked = true;
                        else if (pre_type == 10) SplitScreen_04_RadioBtn.IsChecked = true;
                        else if (pre_type == 13) SplitScreen_12_RadioBtn.IsChecked = true;
                        else if (pre_type == 14)
                        {
                            SplitScreen_13_RadioBtn.IsEnabled = true;
                            SplitScreen_13_RadioBtn.IsChecked = true;
                        }
                        else Console.WriteLine("Not in the support list.");
                        // Checking a button raises no Click, so the stored type is applied here.
                        SplitScreen_idx = pre_type; current_select_PartitionType = (uint)pre_type; SplitScreen_partition_changed();
                    }
                    else
                    {
                        // When splitting was off beforehand, button 01 is checked and its handler
                        // is called directly with null event args, which that handler never reads.
                        // The registry was just set to false, so the handler's test depends on
                        // SplitScreen_f. For example, after button 02 set the flag true, the
                        // handler closes the preview, disables splitting and writes false again.
                        SplitScreen_01_RadioBtn.IsChecked = true;
                        SplitScreen_01_RadioBtn_Click(sender, null);
                    }
                    break;
            }
        }

        /// <summary>
        /// Returns the device transform of this main window's presentation source; its M11 and M22
        /// hold the horizontal and vertical DPI scale, for example 1.5 at 150 percent.
        /// Dispatcher.Invoke runs the lambda synchronously on the UI thread, so callers on other
        /// threads get the same result. If there is no presentation source or composition target
        /// yet, the identity matrix (scale 1) is returned.
        /// </summary>
        private Matrix GetDpiScaleMatrix(Screen screen)
        {
            return this.Dispatcher.Invoke(() =>
            {
                PresentationSource source = PresentationSource.FromVisual(this);
                if (source != null && source.CompositionTarget != null)
                {
                    return source.CompositionTarget.TransformToDevice;
                }
                return Matrix.Identity;
            });
        }

        /// <summary>
        /// Creates, positions and shows the apply window, but only when none exists. While one is
        /// open, the call does nothing, so repeated clicks cannot stack windows. pop_SSA_Closed
        /// sets pop_SSA back to null, which lets the next call build a fresh one.
        /// </summary>
        private void ShowSSAWindow(string ACH_buttonName)
        {
            if (pop_SSA == null)
            {
                pop_SSA = new SplitScreenApply_window();

                // 現在可以使用 SplitScreenApply_window 中的屬性和方法
                pop_SSA.WindowState = WindowState.Normal; // 對應 WindowState.Normal

                // 先取得該顯示器的WorkingArea，以支援延伸模式
                int workingAreaLeft = Alririo_ScreenSplit.alririo_get_WorkingArea_Left(MNT_index);
                int workingAreaRight = Alririo_ScreenSplit.alririo_get_WorkingArea_Right(MNT_index);
                int workingAreaTop = Alririo_ScreenSplit.alririo_get_WorkingArea_Top(MNT_index);
                int workingAreaBottom = Alririo_ScreenSplit.alririo_get_WorkingArea_Bottom(MNT_index);

                var screens = Screen.AllScreens;
                // 將目前模式偵測為複製模式時，將MNT_index修正為非Primary Monitor之Index
                Alririo_ReadEDID.Get_Monitor_CloneIndex_List();
                // When the clone-index entry for MNT_index is non-zero, the index is replaced by
                // the value the clone-mode detection returns. MNT_index is not local, so the
                // replacement outlasts this call and affects later lookups.
                if (Alririo_ReadEDID.Get_Monitor_CloneIndex_List()[MNT_index] != 0)
                {
                    MNT_index = Alririo_ScreenSplit.alririo_ScreenSplit_detect_if_clone_mode(MNT_index);
                }
                // 使用根據 MNT_index 選擇的顯示器名稱
                Screen screen = Screen.AllScreens.FirstOrDefault(s => s.DeviceName == Alririo_ReadEDID.Get_Monitor_DeviceName_List()[MNT_index]);

                // The target screen is the one whose DeviceName matches the device name listed at
                // MNT_index, so this index must line up with both monitor lists.
                var workingArea = screen.WorkingArea;

                // 獲取需要顯示窗體的螢幕的縮放比例
                Matrix dpiMatrix = GetDpiScaleMatrix(screen);
                // The window handle is forced into existence before Show, so HwndSource.FromHwnd
                // can find a source and the window can be placed before it first appears.
                System.Windows.Interop.WindowInteropHelper interop = new System.Windows.Interop.WindowInteropHelper(pop_SSA);
                // 強制創建控制代碼
                interop.EnsureHandle();

                var source = System.Windows.Interop.HwndSource.FromHwnd(interop.Handle);

                // Screen.Bounds is in device pixels, while WPF Left and Top are in
                // device-independent units, so each coordinate is divided by the scale. For
                // example, a monitor whose left edge is at 1920 pixels, with M11 of 1.5, gives
                // Left 1280. With the identity matrix the pixel values are used unchanged.
                if (source != null)
                {
                    // 設置窗體的啟動位置
                    pop_SSA.WindowStartupLocation = System.Windows.WindowStartupLocation.Manual;

                    // 使用獲取的縮放比例匹配新窗體的大小和位置
                    pop_SSA.Left = screen.Bounds.Left / dpiMatrix.M11;
                    pop_SSA.Top = screen.Bounds.Top / dpiMatrix.M22;
                }

                // Left and Top are set while the window is still Normal. As a result, maximizing
                // happens on the monitor that contains that point, and the window fills that
                // monitor.
                pop_SSA.WindowState = WindowState.Maximized; // 對應 WindowState.Maximized

                // The apply window cannot be resized and stays above ordinary windows until it
                // closes.
                pop_SSA.ResizeMode = ResizeMode.NoResize; // 對應 FormBorderStyle.FixedSingle
                pop_SSA.Topmost = true;  // 對應 Form.TopMost

                // Both handlers are attached once, when the window is created. Closed clears
                // pop_SSA, and BackButtonClicked runs the restore logic at the top of this file.
                pop_SSA.Closed += pop_SSA_Closed;
                pop_SSA.BackButtonClicked += pop_SSA_BackButtonClicked;

                pop_SSA.Show();

                if (pop_SSA != null)
                {
                    pop_SSA.Activate();  // 像Form中的BringToFront方法
                    pop_SSA.ACH_ButtonName = ACH_buttonName;
                    // The preview form is a Windows Forms form. Its TopMost is turned off so it
                    // does not compete with the topmost apply window, and it is then placed
                    // directly beneath that window in the Z order.
                    form_ShowPreview.TopMost = false;
                    SetFormPreviewToSecondLayer();
                }
            }
        }

        /// <summary>
        /// Calls the Win32 SetWindowPos with the apply window's handle as the insert-after window,
        /// which puts the preview form immediately below it. Flags 0x0001, 0x0002 and 0x0010 are
        /// SWP_NOSIZE, SWP_NOMOVE and SWP_NOACTIVATE. The zero position and size are therefore
        /// ignored, and the preview is not activated.
        /// </summary>
        private void SetFormPreviewToSecondLayer()
        {
            // 把當前窗體獲取
            System.Windows.Interop.WindowInteropHelper interopHelper = new System.Windows.Interop.WindowInteropHelper(pop_SSA);
            IntPtr curWindowHandle = interopHelper.Handle;
            SetWindowPos(form_ShowPreview.Handle, curWindowHandle, 0, 0, 0, 0, 0x0001 | 0x0002 | 0x0010);
        }
        /// <summary>
        /// Runs when the apply window closes by any route, including after the back-button handler
        /// has finished.
        /// </summary>
        private void pop_SSA_Closed(object sender, EventArgs e)
        {
            // 在此方法中，pop_SSA 已經被關閉
            // 你可以在此執行任何清理或其他操作
            pop_SSA = null; // 重置變數以便下一次重新創建窗體
            // The click handlers minimized the main window and removed it from the taskbar; these
            // two steps undo that for the user.
            ShowMainWindow(); // 當 popSSA 關閉時，顯示主窗口
            ShowInTaskbar = true;
            // The preview is closed only when methodA is false. When it is true, the preview form
            // stays open after the apply window goes away.
            if (!methodA)
            {
                Close_Preview_Window();
            }
        }

        /// <summary>
        /// Button 01 is the no-split choice, type 0. Splitting is switched off when either the
        /// in-memory flag or the registry says it is on; thanks to short-circuiting, the registry
        /// is read only when SplitScreen_f is false. When both are already off, only the two index
        /// fields change, and no preview or apply window is opened.
        /// </summary>
        private void SplitScreen_01_RadioBtn_Click(object sender, RoutedEventArgs e)
        {
            SplitScreen_idx = 0;
            current_select_PartitionType = (uint)SplitScreen_idx;
            if (SplitScreen_f || Alririo_Class.AlririoReadWriteRegistry.Alririo_Get_Split_from_Registry(Curr_Model, Curr_DriverID))
            {
                Close_Preview_Window();
                SplitScreen_f = false;
                Disable_ScreenSplit();
                Alririo_Class.AlririoReadWriteRegistry.Alririo_Set_Split_to_Registry(Curr_Model, Curr_DriverID, SplitScreen_f);

            }
        }

        /// <summary>
        /// Button 02 selects type 2. The order of steps matters. GetPreviousSetting runs before any
        /// registry write below, so whatever it reads reflects the state before this click. The old
        /// preview is closed before splitting and the partition change. A new preview appears only
        /// after the template is applied, and the apply window opens last so it lands above the
        /// preview.
        /// </summary>
        private void SplitScreen_02_RadioBtn_Click(object sender, RoutedEventArgs e)
        {
            this.WindowState = WindowState.Minimized;
            this.ShowInTaskbar = false;           
            
            GetPreviousSetting();
            Close_Preview_Window();
            // Splitting is enabled when either the in-memory flag or the registry entry is off;
            // with SplitScreen_f false, the registry is not read at all. When both are already on,
            // splitting keeps running and only the type changes.
            if (!SplitScreen_f || !Alririo_Class.AlririoReadWriteRegistry.Alririo_Get_Split_from_Registry(Curr_Model, Curr_DriverID))
            {
                SplitScreen_f = true;
                Enable_ScreenSplit();
                Alririo_Class.AlririoReadWriteRegistry.Alririo_Set_Split_to_Registry(Curr_Model, Curr_DriverID, SplitScreen_f);
            }
            
            SplitScreen_idx = 2;
            current_select_PartitionType = (uint)SplitScreen_idx;
            SplitScreen_partition_changed();
            // The type is written to the registry only after the partition change has run in
            // memory, so the registry holds the latest choice even if the apply window is later
            // closed without using the back button.
            Alririo_Class.AlririoReadWriteRegistry.Alririo_Set_SplitType_to_Registry(Curr_Model, Curr_DriverID, SplitScreen_idx);
            Default_Template_setting(SplitScreen_idx);
            // The enabled state of button 13 is read after Default_Template_setting. The restore
            // in pop_SSA_BackButtonClicked disables that button again when this value was false.
            pre_btn13_IsEnabled = SplitScreen_13_RadioBtn.IsEnabled;
            ShowPreview();
            ShowSSAWindow("TestString");
        }

        /// <summary>
        /// Button 03 stores type 9, which the back-button restore maps back to this button. The
        /// steps are otherwise the same as for button 02.
        /// </summary>
        private void SplitScreen_03_RadioBtn_Click(object sender, RoutedEventArgs e)
        {
            this.WindowState = WindowState.Minimized;
            this.ShowInTaskbar = false;

            GetPreviousSetting();
            Close_Preview_Window();

            if (!SplitScreen_f || !Alririo_Class.AlririoReadWriteRegistry.Alririo_Get_Split_from_Registry(Curr_Model, Curr_DriverID))
            {
                SplitScreen_f = true;
                Enable_ScreenSplit();
                Alririo_Class.AlririoReadWriteRegistry.Alririo_Set_Split_to_Registry(Curr_Model, Curr_DriverID, SplitScreen_f);
            }
           
            SplitScreen_idx = 9;
            current_select_PartitionType = (uint)SplitScreen_idx;
            SplitScreen_partition_changed();
            Alririo_Class.AlririoReadWriteRegistry.Alririo_Set_SplitType_to_Registry(Curr_Model, Curr_DriverID, SplitScreen_idx); 
            Default_Template_setting(SplitScreen_idx);
            pre_btn13_IsEnabled = SplitScreen_13_RadioBtn.IsEnabled;
            ShowPreview();
            ShowSSAWindow("TestString");
        }

        /// <summary>
        /// Button 04 stores type 10. Apart from the number, the sequence matches the button 02
        /// handler: hide, capture, enable, apply, save, preview, open.
        /// </summary>
        private void SplitScreen_04_RadioBtn_Click(object sender, RoutedEventArgs e)
        {
            this.WindowState = WindowState.Minimized;
            this.ShowInTaskbar = false;

            GetPreviousSetting();
            Close_Preview_Window();
            if (!SplitScreen_f || !Alririo_Class.AlririoReadWriteRegistry.Alririo_Get_Split_from_Registry(Curr_Model, Curr_DriverID))
            {
                SplitScreen_f = true;
                Enable_ScreenSplit();
                Alririo_Class.AlririoReadWriteRegistry.Alririo_Set_Split_to_Registry(Curr_Model, Curr_DriverID, SplitScreen_f);
            }
          
            SplitScreen_idx = 10;
            current_select_PartitionType = (uint)SplitScreen_idx;
            SplitScreen_partition_changed();
            Alririo_Class.AlririoReadWriteRegistry.Alririo_Set_SplitType_to_Registry(Curr_Model, Curr_DriverID, SplitScreen_idx);
            Default_Template_setting(SplitScreen_idx);
            pre_btn13_IsEnabled = SplitScreen_13_RadioBtn.IsEnabled;
            ShowPreview();
            ShowSSAWindow("TestString");
        }

        /// <summary>
        /// Button 05 stores type 1, so a restore with pre_type 1 checks this button.
        /// </summary>
        private void SplitScreen_05_RadioBtn_Click(object sender, RoutedEventArgs e)
        {
            this.WindowState = WindowState.Minimized;
            this.ShowInTaskbar = false;

            GetPreviousSetting();
            Close_Preview_Window();

            if (!SplitScreen_f || !Alririo_Class.AlririoReadWriteRegistry.Alririo_Get_Split_from_Registry(Curr_Model, Curr_DriverID))
            {
                SplitScreen_f = true;
                Enable_ScreenSplit();
                Alririo_Class.AlririoReadWriteRegistry.Alririo_Set_Split_to_Registry(Curr_Model, Curr_DriverID, SplitScreen_f);
            }
            
            SplitScreen_idx = 1;
            current_select_PartitionType = (uint)SplitScreen_idx;
            SplitScreen_partition_changed();
            Alririo_Class.AlririoReadWriteRegistry.Alririo_Set_SplitType_to_Registry(Curr_Model, Curr_DriverID, SplitScreen_idx);
            Default_Template_setting(SplitScreen_idx);
            pre_btn13_IsEnabled = SplitScreen_13_RadioBtn.IsEnabled;
            ShowPreview();
            ShowSSAWindow("TestString");
        }

        /// <summary>
        /// Button 06 stores type 3. Apart from the number, the sequence matches the button 02
        /// handler.
        /// </summary>
        private void SplitScreen_06_RadioBtn_Click(object sender, RoutedEventArgs e)
        {
            this.WindowState = WindowState.Minimized;
            this.ShowInTaskbar = false;

            GetPreviousSetting();
            Close_Preview_Window();
            if (!SplitScreen_f || !Alririo_Class.AlririoReadWriteRegistry.Alririo_Get_Split_from_Registry(Curr_Model, Curr_DriverID))
            {
                SplitScreen_f = true;
                Enable_ScreenSplit();
                Alririo_Class.AlririoReadWriteRegistry.Alririo_Set_Split_to_Registry(Curr_Model, Curr_DriverID, SplitScreen_f);
            }
           
            SplitScreen_idx = 3;
            current_select_PartitionType = (uint)SplitScreen_idx;
            SplitScreen_partition_changed();
            Alririo_Class.AlririoReadWriteRegistry.Alririo_Set_SplitType_to_Registry(Curr_Model, Curr_DriverID, SplitScreen_idx);
            Default_Template_setting(SplitScreen_idx);
            pre_btn13_IsEnabled = SplitScreen_13_RadioBtn.IsEnabled;
            ShowPreview();
            ShowSSAWindow("TestString");
        }

        /// <summary>
        /// Button 07 stores type 6, which the restore chain maps back to this button.
        /// </summary>
        private void SplitScreen_07_RadioBtn_Click(object sender, RoutedEventArgs e)
        {
            this.WindowState = WindowState.Minimized;
            this.ShowInTaskbar = false;

            GetPreviousSetting();
            Close_Preview_Window();
            if (!SplitScreen_f || !Alririo_Class.AlririoReadWriteRegistry.Alririo_Get_Split_from_Registry(Curr_Model, Curr_DriverID))
            {
                SplitScreen_f = true;
                Enable_ScreenSplit();
                Alririo_Class.AlririoReadWriteRegistry.Alririo_Set_Split_to_Registry(Curr_Model, Curr_DriverID, SplitScreen_f);
            }
           
            SplitScreen_idx = 6;
            current_select_PartitionType = (uint)SplitScreen_idx;
            SplitScreen_partition_changed();
            Alririo_Class.AlririoReadWriteRegistry.Alririo_Set_SplitType_to_Registry(Curr_Model, Curr_DriverID, SplitScreen_idx);
            Default_Template_setting(SplitScreen_idx);
            pre_btn13_IsEnabled = SplitScreen_13_RadioBtn.IsEnabled;
            ShowPreview();
            ShowSSAWindow("TestString");
        }

        /// <summary>
        /// Button 08 stores type 7. Apart from the number, the sequence matches the button 02
        /// handler.
        /// </summary>
        private void SplitScreen_08_RadioBtn_Click(object sender, RoutedEventArgs e)
        {
            this.WindowState = WindowState.Minimized;
            this.ShowInTaskbar = false;

            GetPreviousSetting();
            Close_Preview_Window();
            if (!SplitScreen_f || !Alririo_Class.AlririoReadWriteRegistry.Alririo_Get_Split_from_Registry(Curr_Model, Curr_DriverID))
            {
                SplitScreen_f = true;
                Enable_ScreenSplit();
                Alririo_Class.AlririoReadWriteRegistry.Alririo_Set_Split_to_Registry(Curr_Model, Curr_DriverID, SplitScreen_f);
            }

            SplitScreen_idx = 7;
            current_select_PartitionType = (uint)SplitScreen_idx;
            SplitScreen_partition_changed();
            Alririo_Class.AlririoReadWriteRegistry.Alririo_Set_SplitType_to_Registry(Curr_Model, Curr_DriverID, SplitScreen_idx);
            Default_Template_setting(SplitScreen_idx);
            pre_btn13_IsEnabled = SplitScreen_13_RadioBtn.IsEnabled;
            ShowPreview();
            ShowSSAWindow("TestString");
        }

        /// <summary>
        /// Button 09 stores type 5, so the button numbers and type numbers do not run in step.
        /// </summary>
        private void SplitScreen_09_RadioBtn_Click(object sender, RoutedEventArgs e)
        {
            this.WindowState = WindowState.Minimized;
            this.ShowInTaskbar = false;

            GetPreviousSetting();
            Close_Preview_Window();
            if (!SplitScreen_f || !Alririo_Class.AlririoReadWriteRegistry.Alririo_Get_Split_from_Registry(Curr_Model, Curr_DriverID))
            {
                SplitScreen_f = true;
                Enable_ScreenSplit();
                Alririo_Class.AlririoReadWriteRegistry.Alririo_Set_Split_to_Registry(Curr_Model, Curr_DriverID, SplitScreen_f);
            }

            SplitScreen_idx = 5;
            current_select_PartitionType = (uint)SplitScreen_idx;
            SplitScreen_partition_changed();
            Alririo_Class.AlririoReadWriteRegistry.Alririo_Set_SplitType_to_Registry(Curr_Model, Curr_DriverID, SplitScreen_idx);
            Default_Template_setting(SplitScreen_idx);
            pre_btn13_IsEnabled = SplitScreen_13_RadioBtn.IsEnabled;
            ShowPreview();
            ShowSSAWindow("TestString");
        }

        /// <summary>
        /// Button 10 stores type 4. Apart from the number, the sequence matches the button 02
        /// handler.
        /// </summary>
        private void SplitScreen_10_RadioBtn_Click(object sender, RoutedEventArgs e)
        {
            this.WindowState = WindowState.Minimized;
            this.ShowInTaskbar = false;

            GetPreviousSetting();
            Close_Preview_Window();
            if (!SplitScreen_f || !Alririo_Class.AlririoReadWriteRegistry.Alririo_Get_Split_from_Registry(Curr_Model, Curr_DriverID))
            {
                SplitScreen_f = true;
                Enable_ScreenSplit();
                Alririo_Class.AlririoReadWriteRegistry.Alririo_Set_Split_to_Registry(Curr_Model, Curr_DriverID, SplitScreen_f);
            }
            
            SplitScreen_idx = 4;
            current_select_PartitionType = (uint)SplitScreen_idx;
            SplitScreen_partition_changed();
            Alririo_Class.AlririoReadWriteRegistry.Alririo_Set_SplitType_to_Registry(Curr_Model, Curr_DriverID, SplitScreen_idx);
            Default_Template_setting(SplitScreen_idx);
            pre_btn13_IsEnabled = SplitScreen_13_RadioBtn.IsEnabled;
            ShowPreview();
            ShowSSAWindow("TestString");
        }

        /// <summary>
        /// Button 11 stores type 8, the last of the consecutive type numbers 0 to 10 spread over
        /// buttons 01 to 11.
        /// </summary>
        private void SplitScreen_11_RadioBtn_Click(object sender, RoutedEventArgs e)
        {
            this.WindowState = WindowState.Minimized;
            this.ShowInTaskbar = false;

            GetPreviousSetting();
            Close_Preview_Window();
            if (!SplitScreen_f || !Alririo_Class.AlririoReadWriteRegistry.Alririo_Get_Split_from_Registry(Curr_Model, Curr_DriverID))
            {
                SplitScreen_f = true;
                Enable_ScreenSplit();
                Alririo_Class.AlririoReadWriteRegistry.Alririo_Set_Split_to_Registry(Curr_Model, Curr_DriverID, SplitScreen_f);
            }
          
            SplitScreen_idx = 8;
            current_select_PartitionType = (uint)SplitScreen_idx;
            SplitScreen_partition_changed();
            Alririo_Class.AlririoReadWriteRegistry.Alririo_Set_SplitType_to_Registry(Curr_Model, Curr_DriverID, SplitScreen_idx);
            Default_Template_setting(SplitScreen_idx);
            pre_btn13_IsEnabled = SplitScreen_13_RadioBtn.IsEnabled;
            ShowPreview();
            ShowSSAWindow("TestString");
        }

        /// <summary>
        /// Button 12 stores type 13; types 11 and 12 are assigned by no button in this file.
        /// </summary>
        private void SplitScreen_12_RadioBtn_Click(object sender, RoutedEventArgs e)
        {
            this.WindowState = WindowState.Minimized;
            this.ShowInTaskbar = false;

            GetPreviousSetting();
            Close_Preview_Window();
            if (!SplitScreen_f || !Alririo_Class.AlririoReadWriteRegistry.Alririo_Get_Split_from_Registry(Curr_Model, Curr_DriverID))
            {
                SplitScreen_f = true;
                Enable_ScreenSplit();
                Alririo_Class.AlririoReadWriteRegistry.Alririo_Set_Split_to_Registry(Curr_Model, Curr_DriverID, SplitScreen_f);
            }
           
            SplitScreen_idx = 13;
            current_select_PartitionType = (uint)SplitScreen_idx;
            SplitScreen_partition_changed();
            Alririo_Class.AlririoReadWriteRegistry.Alririo_Set_SplitType_to_Registry(Curr_Model, Curr_DriverID, SplitScreen_idx);
            Default_Template_setting(SplitScreen_idx);
            pre_btn13_IsEnabled = SplitScreen_13_RadioBtn.IsEnabled;
            ShowPreview();
            ShowSSAWindow("TestString");
        }

        /// <summary>
        /// Button 13 stores type 14, the only type whose restore also enables the button.
        /// </summary>
        private void SplitScreen_13_RadioBtn_Click(object sender, RoutedEventArgs e)
        {
            this.WindowState = WindowState.Minimized;
            this.ShowInTaskbar = false;

            GetPreviousSetting();
            Close_Preview_Window();
            // Unlike the other handlers, this test reads only the registry. Splitting is therefore
            // enabled whenever the registry entry is off, even when SplitScreen_f is already true,
            // and left as is when the registry entry is on.
            if (!Alririo_Class.AlririoReadWriteRegistry.Alririo_Get_Split_from_Registry(Curr_Model, Curr_DriverID))
            {
                SplitScreen_f = true;
                Enable_ScreenSplit();
                Alririo_Class.AlririoReadWriteRegistry.Alririo_Set_Split_to_Registry(Curr_Model, Curr_DriverID, SplitScreen_f);
            }
           
            SplitScreen_idx = 14;
            current_select_PartitionType = (uint)SplitScreen_idx;
            SplitScreen_partition_changed();
            Alririo_Class.AlririoReadWriteRegistry.Alririo_Set_SplitType_to_Registry(Curr_Model, Curr_DriverID, SplitScreen_idx);
            Default_Template_setting(SplitScreen_idx);
            pre_btn13_IsEnabled = SplitScreen_13_RadioBtn.IsEnabled;
            ShowPreview();
            ShowSSAWindow("TestString");
        }

        /// <summary>
        /// Shows a popup from button 13's template that follows the cursor. Popup_D is used while
        /// the button is disabled and Popup_E while it is enabled. The other popup is closed first,
        /// so at most one of the two is open.
        /// </summary>
        private void SplitScreen_13_RadioBtn_Container_MouseMove(object sender, System.Windows.Input.MouseEventArgs e)
        {
            // 某些情況下，我們會在SplitScreen_13_RadioBtn被設為disabled時使用Popup來產生提示技巧訊息
            if (SplitScreen_13_RadioBtn != null && SplitScreen_13_RadioBtn.Visibility != System.Windows.Visibility.Collapsed && SplitScreen_13_RadioBtn.Visibility != System.Windows.Visibility.Hidden)
            {
                // FindName searches inside the button's applied template, so it returns null when
                // the template has no element of that name or is not applied yet. Both results are
                // checked for null before use.
                Popup popup_Disabled = (Popup)SplitScreen_13_RadioBtn.Template.FindName("Popup_D", SplitScreen_13_RadioBtn);
                Popup popup_Enabled = (Popup)SplitScreen_13_RadioBtn.Template.FindName("Popup_E", SplitScreen_13_RadioBtn);
                if (!SplitScreen_13_RadioBtn.IsEnabled)
                {
                    if (popup_Enabled != null && popup_Enabled.IsOpen)
                    {
                        popup_Enabled.IsOpen = false;
                    }

                    if (popup_Disabled != null)
                    {
                        if (!popup_Disabled.IsOpen)
                        {
                            popup_Disabled.IsOpen = true;
                        }

                        // Both offsets come from the cursor position relative to the button: five
                        // units to the right, and the popup's height plus five units upward. With
                        // the cursor at (40, 10) and a popup Height of 30, HorizontalOffset is 45
                        // and VerticalOffset is 10 - 30 - 5 = -25.
                        Point positionRelativeToSender = e.GetPosition(SplitScreen_13_RadioBtn);
                        popup_Disabled.HorizontalOffset = positionRelativeToSender.X + 5;

                        popup_Disabled.VerticalOffset = positionRelativeToSender.Y - popup_Disabled.Height + (-5);
                    }
                }
                else
                {
                    if (popup_Disabled != null && popup_Disabled.IsOpen)
                    {
                        popup_Disabled.IsOpen = false;
                    }

                    if (popup_Enabled != null)
                    {
                        if (!popup_Enabled.IsOpen)
                        {
                            popup_Enabled.IsOpen = true;
                        }

                        // The enabled-state popup is placed by the same rule as the disabled one,
                        // so switching state does not make the tip jump.
                        Point positionRelativeToSender = e.GetPosition(SplitScreen_13_RadioBtn);
                        popup_Enabled.HorizontalOffset = positionRelativeToSender.X + 5;

                        popup_Enabled.VerticalOffset = positionRelativeToSender.Y - popup_Enabled.Height + (-5);
                    }
                }
            }
        }

        /// <summary>
        /// When the pointer leaves, only the popup that matches the current enabled state is
        /// closed. The move handler closes the other one whenever it runs.
        /// </summary>
        private void SplitScreen_13_RadioBtn_Container_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            // 某些情況下，我們會在SplitScreen_13_RadioBtn被設為disabled時使用Popup來產生提示技巧訊息
            if (SplitScreen_13_RadioBtn != null && SplitScreen_13_RadioBtn.Visibility != System.Windows.Visibility.Collapsed && SplitScreen_13_RadioBtn.Visibility != System.Windows.Visibility.Hidden)
            {
                if (!SplitScreen_13_RadioBtn.IsEnabled)
                {
                    Popup popup = (Popup)SplitScreen_13_RadioBtn.Template.FindName("Popup_D", SplitScreen_13_RadioBtn);

                    if (popup != null)
                    {
                        popup.IsOpen = false;
                    }
                }
                else
                {
                    Popup popup = (Popup)SplitScreen_13_RadioBtn.Template.FindName("Popup_E", SplitScreen_13_RadioBtn);

                    if (popup != null)
                    {
                        popup.IsOpen = false;
                    }
                }
            }
        }
    }
}
