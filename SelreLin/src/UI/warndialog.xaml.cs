/*
 * A modal choice dialog. The cancel button returns false, while Pre and Next set num to 1 or 2 and
 * return true. Callers read num after ShowDialog returns true.
 */
using SelreLin.Untiy.LogExt;
using System.Windows;
using System.Windows.Controls;

namespace SelreLin.UI
{
    /// <summary>
    /// WarnDialog.xaml 的交互逻辑
    /// </summary>
    public partial class WarnDialog : DMSkin.DMSkinWindow
    {
        /// <summary>
        /// Stays 0 when the dialog is cancelled, because only Pre and Next change it.
        /// </summary>
        public int num = 0;
        public WarnDialog()
        {
            InitializeComponent();
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
        }
        private void Pre_Click(object sender, RoutedEventArgs e)
        {
            num = 1;
            this.DialogResult = true;
        }
        private void Next_Click(object sender, RoutedEventArgs e)
        {
            num = 2;
            this.DialogResult = true;
        }
    }
}
