/*
 * Code-behind for a window that only loads its XAML-defined content and adds no further logic.
 */
using System.Windows;
using System.Windows.Controls;


namespace CreatorHub_2024.assets
{
    /// <summary>
    /// Remind_Window.xaml 的互動邏輯
    /// </summary>
    public partial class Remind_Window : Window
    {
        public Remind_Window()
        {
            InitializeComponent();
        }
    }
}
