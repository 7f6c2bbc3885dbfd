/*
 * Code-behind for a window that only loads its XAML layout and adds no logic.
 */
using System.Windows;
using System.Windows.Controls;

namespace SelreLin.UI.EquTestWindow
{
    /// <summary>
    /// SNTestWindow.xaml 的交互逻辑
    /// </summary>
    public partial class SNTestWindow : Window
    {
        public SNTestWindow()
        {
            InitializeComponent();
        }
    }
}
