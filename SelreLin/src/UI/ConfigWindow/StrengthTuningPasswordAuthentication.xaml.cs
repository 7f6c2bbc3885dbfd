/*
 * Password dialog that reveals the strength tuning button on the shared FunctionWindow instance
 * once the correct password is entered.
 */
using System.Windows;
using System.Windows.Controls;

namespace SelreLin.UI.ConfigWindow
{
    /// <summary>
    /// StrengthTuningPasswordAuthentication.xaml 的交互逻辑
    /// </summary>
    public partial class StrengthTuningPasswordAuthentication : Window
    {
        public StrengthTuningPasswordAuthentication()
        {
            InitializeComponent();
        }

        private void BtnConfirm_Click(object sender, RoutedEventArgs e)
        {
            // On a match the dialog closes and the button becomes visible; otherwise a localized
            // resource message is shown and the dialog stays open.
            if (TbPassword.Password == "PASSWORD_PLACEHOLDER")
            {
                Close();
                FunctionWindow.pFunctionWindow.BStrengthTuning.Visibility = Visibility.Visible;
            }
            else
            {
                MessageBox.Show(TryFindResource("AdvicePasswordErrorPleaseContactTheDeveloperForPermission").ToString());
            }
        }
    }
}
