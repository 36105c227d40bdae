/*
 * Window for a split-screen layout step whose area outside ContentBorder lets the mouse through.
 * On load it adds the layered extended style through user32 and hooks the window procedure. The
 * hook answers hit tests according to whether the pointer is inside ContentBorder. Save, Apply and
 * Back all close the window, and Back first raises BackButtonClicked carrying the current
 * ACH_ButtonName.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Interop;


namespace CreatorHub_2024.assets
{
    /// <summary>
    /// SplitScreenApply_window.xaml 的互動邏輯
    /// </summary>
    public partial class SplitScreenApply_window : Window
    {
        public const int WS_EX_LAYERED = 0x00080000;
        public const int GWL_EXSTYLE = -20;

        [DllImport("user32.dll", EntryPoint = "GetWindowLong")]
        public static extern int GetWindowLong(IntPtr hwnd, int index);

        [DllImport("user32.dll", EntryPoint = "SetWindowLong")]
        public static extern int SetWindowLong(IntPtr hwnd, int index, int newStyle);

        public string? ACH_ButtonName
        {
            get;
            set;
        }

        /// <summary>
        /// Raised only by BackButton_Click, before the window closes.
        /// </summary>
        public event EventHandler<ButtonClickEventArgs> BackButtonClicked;
        public SplitScreenApply_window()
        {
            InitializeComponent();
            Closed += SSA_window_Closed;
        }
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // The native handle is available by the time Loaded fires. The existing extended style
            // is read and OR-ed with WS_EX_LAYERED, so its other flags are kept.
            IntPtr handle = new WindowInteropHelper(this).Handle;
            int extendedStyle = GetWindowLong(handle, GWL_EXSTYLE);
            SetWindowLong(handle, GWL_EXSTYLE, extendedStyle | WS_EX_LAYERED);

            HwndSource source = HwndSource.FromHwnd(handle);
            source.AddHook(new HwndSourceHook(WndProc));
        }

        private IntPtr WndProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            // 0x0084 is the Windows hit-test message WM_NCHITTEST. Every other message returns
            // zero with handled left false, so WPF processes it normally.
            if (msg == 0x0084)
            {
                // lParam packs the screen x in its low 16 bits and y in its high 16 bits. The
                // short casts keep negative coordinates on monitors to the left of or above the
                // primary one; for example, 0xFFF60064 gives x 100 and y -10.
                Point screenPoint = new Point(((short)(((int)lParam) & 0xFFFF)), ((short)((((int)lParam) >> 16) & 0xFFFF)));
                Point localPoint = ContentBorder.PointFromScreen(screenPoint);

                if (localPoint.X >= 0 && localPoint.X <= ContentBorder.ActualWidth &&
                    localPoint.Y >= 0 && localPoint.Y <= ContentBorder.ActualHeight)
                {
                    handled = true;
                    return (IntPtr)1; // HTCLIENT
                }
                else
                {
                    handled = true;
                    // Outside the border the window reports HTTRANSPARENT, so that area does not
                    // take the mouse for this window.
                    return (IntPtr)(-1); // HTTRANSPARENT
                }
            }
            return IntPtr.Zero;
        }

        private void SSA_window_Closed(object? sender, EventArgs e)
        {
            try
            {

                this.Close();
            }
            catch (Exception)
            {

            }
        }

        private void SaveButton_Click(object sender, RoutedEventArgs e)
        {
            // The settings are stored when a layout is picked, so saving keeps them and closes.
            this.Close();
        }

        private void ApplyButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception)
            {

            }
        }

        private void BackButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                BackButtonClicked?.Invoke(this, new ButtonClickEventArgs(ACH_ButtonName));
                this.Close();
            }
            catch (Exception)
            {

            }
        }

        // 自定義EventArgs來攜帶Button名稱
        public class ButtonClickEventArgs : EventArgs
        {
            public string? ACH_ButtonName
            {
                get; set;
            }

            public ButtonClickEventArgs(string? ACH_buttonName)
            {
                this.ACH_ButtonName = ACH_buttonName;
            }
        }

    }
}
