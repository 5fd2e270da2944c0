/*
 * Main application window whose constructor only loads its XAML-defined content through
 * InitializeComponent.
 */
using System.Windows;
using GeneraProperty.ViewModel;

namespace GeneraProperty
{
    /// <summary>
    /// MainWindow.xaml 的交互逻辑
    /// </summary>
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            InitializeComponent();
        }
    }
}
