/*
 * Settings window that shows the running assembly's version and starts or dismisses the
 * AutoUpgradeLib update flow. When it loads, every other open application window gets its content
 * wrapped in a Grid under a half-transparent black overlay. When it closes, those wrappers are
 * removed and the original content is put back. Closing raises the owner to topmost, and Closed
 * lowers it again.
 */
using AutoUpgradeLib;
using System;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;


namespace CreatorHub_2024.assets
{
    /// <summary>
    /// Setting_window.xaml 的互動邏輯
    /// </summary>
    public partial class Setting_window : Window
    {
        public Setting_window()
        {
            InitializeComponent();

            // The version comes from the executing assembly's metadata, so the label shows every
            // defined part, such as 1.2.0.0.
            Version version = Assembly.GetExecutingAssembly().GetName().Version;
            Checking_Label.Visibility = Visibility.Hidden;

            //取得軟體版本標籤的格式字串
            String versionFormat = Application.Current.Resources["Setting_Version"].ToString();

            // 更新標籤內容
            CurrentVersion_Label.Content = string.Format(versionFormat, version.ToString());
            ExitButton.IsEnabled = true;

            this.Loaded += Setting_window_Loaded;
            Closing += Setting_window_Closing;
            Closed += Setting_window_Closed;
        }

        private void Setting_window_Loaded(object sender, RoutedEventArgs e)
        {
            // 遍歷所有窗口，除了當前這個窗口
            foreach (Window window in Application.Current.Windows.Cast<Window>().Where(window => window != this))
            {
                // 檢查窗口的內容是否為null
                if (window.Content != null)
                {
                    // 創建一個新的Grid來包含原始內容
                    Grid newContent = new Grid();

                    // 取得原始內容並清除父容器
                    UIElement originalContent = (UIElement)window.Content;
                    // Content is detached first because a WPF element can have only one logical
                    // parent, so adding it to the Grid while it is still the window's content
                    // would throw.
                    window.Content = null;

                    // 添加原始內容到新的Grid
                    newContent.Children.Add(originalContent);

                    // 創建遮罩元素
                    Rectangle overlay = new Rectangle();
                    // An alpha of 128 out of 255 gives roughly 50% black.
                    overlay.Fill = new SolidColorBrush(Color.FromArgb(128, 0, 0, 0)); // 半透明黑色遮罩

                    // 創建VisualBrush來捕獲原始內容的視覺效果
                    VisualBrush brush = new VisualBrush(originalContent);
                    // Using the original content's visual as the opacity mask means the black
                    // appears only where that content is drawn, and transparent areas stay clear.
                    brush.Stretch = Stretch.Uniform;

                    // 應用VisualBrush作為mask
                    overlay.OpacityMask = brush;

                    // 添加遮罩到新的Grid
                    newContent.Children.Add(overlay);

                    // 將新的Grid設置為window的Content
                    window.Content = newContent;
                }
            }
        }

        private void Setting_window_Closing(object? sender, CancelEventArgs e)
        {
            if (this.Owner != null)
            {
                // The owner is activated and made topmost before this window disappears, so it
                // comes to the front; Setting_window_Closed clears Topmost afterwards.
                this.Owner.Activate();
                this.Owner.Topmost = true;
            }
        }

        private void Setting_window_Closed(object? sender, EventArgs e)
        {
            // 遍歷所有窗口，除了當前這個窗口
            foreach (Window window in Application.Current.Windows.Cast<Window>().Where(window => window != this))
            {
                // Any window whose content is a Grid with exactly two children is treated as one
                // wrapped by Setting_window_Loaded: child 0 is the original content and child 1 is
                // the overlay.
                Grid? content = window.Content as Grid;

                // 確認是否是添加了遮罩的容器並且有兩個子項
                if (content != null && content.Children.Count == 2)
                {
                    // 取得原始內容並移除遮罩
                    UIElement originalContent = content.Children[0];
                    // Clearing the children releases the original content from the Grid, so it can
                    // become the window's content again.
                    content.Children.Clear();



                    // 重新设置原始内容
                    window.Content = originalContent;

                    // 重新启用原始内容
                    originalContent.IsEnabled = true;
                    originalContent.IsHitTestVisible = true;
                }
            }
            if (this.Owner != null)
            {
                this.Owner.Topmost = false;
            }
        }

        private void WCCloseButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // If closing the updater form throws, this window stays open and the exception is
                // swallowed; ExitButton_Click does the same.
                AutoUpdater.CloseUpdateForm_EventTrigger();
                this.Close();
            }
            catch (Exception)
            {

            }
        }

        private void UpdateButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // ExitButton stays disabled while the update runs. The window closes only when
                // AutoUpdater.isDownloadCompelete is true; otherwise, or on any exception,
                // ExitButton is enabled again.
                this.ExitButton.IsEnabled = false;
                AutoUpdater.SetbackgroundUpdate = false;
                AutoUpdater.Start(MainWindow.UPDATE_CHECK_LINK);
                UpdateForm updateForm = new UpdateForm(false);
                updateForm.ButtonUpdateClick(sender, e);
                if (AutoUpdater.isDownloadCompelete)
                {
                    this.Close();
                }
                else
                {
                    this.ExitButton.IsEnabled = true;
                }
            }
            catch (Exception)
            {
                this.ExitButton.IsEnabled = true;
            }
        }

        private void ExitButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                AutoUpdater.CloseUpdateForm_EventTrigger();
                this.Close();
            }
            catch (Exception)
            {

            }
        }
    }
}
