using System.Windows.Controls;

namespace SelreLin.UI.ConfigWindow
{
    /// <summary>
    /// LoadingWait.xaml 的交互逻辑：加载等待提示，EditMacInfo 与 MacInfo 在加载时显示
    /// </summary>
    public partial class LoadingWait : UserControl
    {
        public LoadingWait()
        {
            InitializeComponent();
        }
    }
}
