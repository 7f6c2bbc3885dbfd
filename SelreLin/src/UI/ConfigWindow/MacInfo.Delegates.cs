/*
 * Declares the handler signature used to pass a MacResult, along with its sender, to the MacInfo
 * window.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using MessageBox = System.Windows.MessageBox;

namespace SelreLin.UI.ConfigWindow
{
    /// <summary>
    /// MacInfo.xaml 的交互逻辑
    /// </summary>
    public partial class MacInfo
    {
        public delegate void SendMacResultToMacInfoWindow(object sender, Untiy.EventExt.MacResult e);
    }
}
