/*
 * Handles sign-in. The constructor loads the language choices, the remembered account name, and a
 * password decrypted with Windows DPAPI for the current user. The login click validates the input,
 * optionally saves the encrypted password, then posts the account and password to the configured
 * login URL on a worker thread. The response is handled back on the UI thread: it either becomes a
 * status message or, for a normal user, sets permissions, clears
 * MainWindow.isCloseLoginWindowByCloseButton and closes the window. Choosing a language swaps the
 * merged resource dictionary that every TryFindResource status text is read from.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;
using SelreLin.Config.Login;
using SelreLin.Untiy.UtilsExt;

using SelreLin.Model.LoginModel;
using SelreLin.Untiy.Enum;
using SelreLin.Untiy.JsonExt;
using LanguageType = SelreLin.Untiy.Enum.PssEnum.LanguageType;
using Timer = System.Timers.Timer;

namespace SelreLin
{
    /// <summary>
    /// LoginWindow.xaml 的交互逻辑
    /// </summary>
    public partial class LoginWindow : Window
    {
        public bool result = false;
        /// <summary>
        /// Set on the worker thread from the LoginUrl_login setting just before the request is
        /// posted.
        /// </summary>
        string url;
        bool m_isModifyPwd;

        /// <summary>
        /// The account and password are copied from the controls on the UI thread, because the
        /// Task.Run body reads these fields and not the controls.
        /// </summary>
        string user_account,user_pwd,user_phone,user_code,user_newPwd;
        string url_head;

        /// <summary>
        /// Static, so the language chosen here can be read without a LoginWindow instance.
        /// </summary>
        public static LanguageType languageType;

        public LoginWindow()
        {
            InitializeComponent();
            this.WindowStartupLocation = WindowStartupLocation.CenterScreen;

            this.LanguageCombobox.ItemsSource = IOUtils.GetAllLanguage();

            this.LanguageCombobox.Text = IOUtils.GetVaule("CurrentLanguage").Trim();



            cbx_RemberPwd.IsChecked = login.Default.isCheckedPwdCheckBox;
            txt_Name.Text = login.Default.name;
            // A stored value that cannot be decrypted is shown as stored (see UnprotectPassword).
            txt_Pwd.Password = UnprotectPassword(login.Default.password);
            url_head = IOUtils.GetVaule("LoginUrl_url");
            txt_Name.Focus();
        }
        /// <summary>
        /// Makes the first SelectionChanged use the stored CurrentLanguage setting. Later changes
        /// read the selected item instead.
        /// </summary>
        bool firstSetlangage = true;

        /// <summary>
        /// The UTF-8 bytes are encrypted with DPAPI in CurrentUser scope without extra entropy,
        /// then Base64-encoded so they fit a string setting. Only the same Windows user can decrypt
        /// the result.
        /// </summary>
        private static string ProtectPassword(string password)
        {
            byte[] data = ProtectedData.Protect(Encoding.UTF8.GetBytes(password), null, DataProtectionScope.CurrentUser);
            return Convert.ToBase64String(data);
        }

        /// <summary>
        /// Null or empty input is returned unchanged. Text that is not Base64, or that DPAPI cannot
        /// decrypt, is also returned as stored, so the password box then receives that text
        /// verbatim.
        /// </summary>
        private static string UnprotectPassword(string stored)
        {
            if (string.IsNullOrEmpty(stored))
            {
                return stored;
            }
            try
            {
                byte[] data = ProtectedData.Unprotect(Convert.FromBase64String(stored), null, DataProtectionScope.CurrentUser);
                return Encoding.UTF8.GetString(data);
            }
            catch (FormatException)
            {
                return stored;
            }
            catch (CryptographicException)
            {
                return stored;
            }
        }

        private void Btn_ok_changePwd_Click(object sender, RoutedEventArgs e)
        {
        }

        private void Btn_sendCode_Click(object sender, RoutedEventArgs e)
        {
        }

        private void Label_MouseDown(object sender, MouseButtonEventArgs e)
        {
            this.WindowState = WindowState.Minimized;
        }

        private void Label_MouseLeave(object sender, MouseEventArgs e)
        {
            (this.lbl_MinWin as Label).Background = new ImageBrush() { ImageSource = new BitmapImage(new Uri("Images/MinWin.png", UriKind.Relative)) };
        }

        private void Label_MouseEnter(object sender, MouseEventArgs e)
        {
            (this.lbl_MinWin as Label).Background = new ImageBrush() { ImageSource = new BitmapImage(new Uri("Images/MinWinFocuse.png", UriKind.Relative)) };

        }

        private void LanguageSelectCombox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (LanguageCombobox.SelectedItem.ToString().Replace("System.Windows.Controls.ComboBoxItem: ", "")==null)
            {
                return;
            }

            string currentLanguage = string.Empty;
            if (this.firstSetlangage)
            {
                currentLanguage = IOUtils.GetVaule("CurrentLanguage");
                this.firstSetlangage = false;
            }
            else
            {
                // The selected item is read as a UseLanguage, and its DefaultLanguage is taken as
                // the language code.
                SelreLin.Model.AppModel.UseLanguage language = this.LanguageCombobox.SelectedItem as SelreLin.Model.AppModel.UseLanguage;
                currentLanguage = language.DefaultLanguage;
            }
            // An empty code leaves the language and resources unchanged.
            if (currentLanguage == string.Empty)
            {
                return;
            }
            // Only "ZH" and "EN" update languageType and persist CurrentLanguage. Any other
            // non-empty code still reaches the dictionary load below.
            if (currentLanguage == "ZH")
            {
                currentLanguage = "ZH";
                LoginWindow.languageType = LanguageType.ZH;
                IOUtils.SetValue("CurrentLanguage", "ZH");
            }
            else if (currentLanguage == "EN")
            {
                currentLanguage = "EN";
                LoginWindow.languageType = LanguageType.EN;
                IOUtils.SetValue("CurrentLanguage", "EN");
            }

            ResourceDictionary resourceDictionary = null;
            try
            {
                // The code picks the resource path, so "EN" loads Resource\Language\EN.xaml. An
                // IOException, or a result that is not a ResourceDictionary, leaves the variable
                // null and the current resources untouched.
                resourceDictionary = Application.LoadComponent(new Uri("Resource\\Language\\" + currentLanguage + ".xaml", UriKind.Relative)) as ResourceDictionary;
            }
            catch (IOException)
            {
            }

            if (resourceDictionary != null)
            {
                // All merged dictionaries are removed, not only the previous language, so after a
                // switch this window's merged resources hold only the new language dictionary.
                if (this.Resources.MergedDictionaries.Count > 0)
                {
                    this.Resources.MergedDictionaries.Clear();
                }
                this.Resources.MergedDictionaries.Add(resourceDictionary);
            }

        }

        //登录按钮
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // Status texts are resource keys, so they resolve against whichever language
            // dictionary is currently merged.
            this.lbl_status.Content = this.TryFindResource("Logining_login");

            string name = txt_Name.Text;
            string password = txt_Pwd.Password;

            if (name == string.Empty || name == "" || password == string.Empty || password == "")
            {
                this.lbl_status.Content = this.TryFindResource("LoginNameOrPwdIsEmpty_login");
                return;
            }

            // Settings are written only when the box is checked. Unchecking it does not change
            // values saved earlier.
            if (cbx_RemberPwd.IsChecked.GetValueOrDefault())
            {

                login.Default.password = ProtectPassword(password);
                login.Default.name = name;
                login.Default.isCheckedPwdCheckBox = true;

                login.Default.Save();

            }
            user_account = txt_Name.Text;

            user_pwd = txt_Pwd.Password;


            // Because the method is async void, this call returns at its first await and the click
            // handler finishes at once. The login button stays non-focusable until the response
            // callback sets it back.
            this.LoginByNamePwdAsync();


            this.btn_login.Focusable = false;

        }

        private async void LoginByNamePwdAsync()
        {
            try
            {
                // The HTTP request and reading the response run on a thread-pool thread. Every
                // control update goes through Dispatcher.Invoke.
                await Task.Run(() =>
                {
                    url = IOUtils.GetVaule("LoginUrl_login");
                    IDictionary<string, string> keyValues = new Dictionary<string, string>();
                    keyValues.Add("account", user_account);
                    keyValues.Add("password", user_pwd);

                    System.Net.HttpWebResponse resp = HttpUtils.CreatePostHttpResponse(url, keyValues, Encoding.GetEncoding("utf-8"));

                    string result = HttpUtils.GetStringFromResponse(resp);
                    this.Dispatcher.Invoke(() =>
                    {

                        this.btn_login.Focusable = true;
                        // Focusable is restored before any result check, so it comes back on every
                        // handled response. An empty body, or one containing the fixed error text,
                        // shows the network error message.
                        if (result == "" || result.Contains("网络错误"))
                        {
                            this.lbl_status.Content = this.TryFindResource("NetWorkError_Login");
                            return;
                        }
                        LoginResult loginResult = JsonUtils.DeserializeJsonToObject<LoginResult>(result);
                        // With status 200 the logincode picks the outcome. A logincode matching
                        // none of the three branches leaves the "logging in" text in place.
                        if (loginResult.status == 200)
                        {
                            if (loginResult.result.logincode == (int)UserLoginStatus.NormalUser)
                            {
                                LoginUtils.SetPermission(loginResult);
                                MainWindow.isCloseLoginWindowByCloseButton = false;
                                Close();
                                return;
                            }
                            else if (loginResult.result.logincode == (int)UserLoginStatus.PwdError)
                            {
                                this.lbl_status.Content = this.TryFindResource("PwdError_login");
                                return;
                            }
                            else if (loginResult.result.logincode == (int)UserLoginStatus.UnRegistered)
                            {
                                this.lbl_status.Content = this.TryFindResource("UnRegistered_login");
                                return;
                            }
                        }
                        else if (loginResult.status == (int)ParamStatus.DataLoss)
                        {
                            // For DataLoss the server's own message is shown; any other status
                            // shows a fixed text.
                            this.lbl_status.Content = loginResult.message;
                        }
                        else
                        {
                            this.lbl_status.Content = "未知错误";
                        }
                    });

                });
            }
            catch (Exception)
            {

            }
        }

        private void lbl_CloseWin_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Ends the whole process with the current exit code, not just this window.
            System.Environment.Exit(System.Environment.ExitCode);

        }

        private void lbl_CloseWin_MouseEnter(object sender, MouseEventArgs e)
        {
            (this.lbl_CloseWin as Label).Background = new ImageBrush() { ImageSource = new BitmapImage(new Uri("Images/CloseWinFocus.png", UriKind.Relative)) };
        }

        private void lbl_CloseWin_MouseLeave(object sender, MouseEventArgs e)
        {
            (this.lbl_CloseWin as Label).Background = new ImageBrush() { ImageSource = new BitmapImage(new Uri("Images/CloseWin.png", UriKind.Relative)) };
        }

        private void Window_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Return anywhere in the window runs the same handler as the login button, including
            // the empty-input check.
            if (e.Key == Key.Return)
            {
                this.Button_Click(sender, e);
            }
        }

        private void Lbl_forgetPassword_MouseDown(object sender, MouseButtonEventArgs e)
        {
            this.ResetPwdPanel.Visibility = Visibility.Visible;
        }

        private void Lbl_forgetPassword_MouseEnter(object sender, MouseEventArgs e)
        {

        }

        private void Lbl_forgetPassword_MouseLeave(object sender, MouseEventArgs e)
        {

        }

        private void Window_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // DragMove is called only while the left button is down, since WPF throws
            // InvalidOperationException otherwise.
            if (e.LeftButton == MouseButtonState.Pressed)
                this.DragMove();
        }

        private void SetTipsText(string txt)
        {

            // Invoke runs the update on the UI thread and blocks the caller until it is done, so
            // this can be called from worker threads.
            this.Dispatcher.Invoke(() =>
            {
                this.lbl_ResetPwdTips.Content = txt;
            });

        }
    }
}
