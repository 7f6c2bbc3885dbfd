/*
 * Shows the management machines returned by the match service in a grid and sends edited values
 * back as an update. The constructor resolves the service from the Unity container and starts the
 * grid load. Double-clicking a row fills the text boxes that the confirm handler later reads.
 * After a successful update, the grid is reloaded through the same bind method.
 */
using SelreLin.IMatchService;
using SelreLin.Model.DataContext;
using SelreLin.Untiy.UtilsExt;
using Microsoft.Practices.Unity;
using System;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;

namespace SelreLin.UI.ConfigWindow
{
    /// <summary>
    /// EditMacInfo.xaml 的交互逻辑
    /// </summary>
    public partial class EditMacInfo : DMSkin.DMSkinWindow
    {
        /// <summary>
        /// Resolved once in the constructor and shared by the load and update paths.
        /// </summary>
        lMatchService matchService;

        public EditMacInfo(IUnityContainer container)
        {
            this.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterScreen;
            InitializeComponent();
            IOUtils.SetLanguage(IOUtils.GetVaule("CurrentLanguage"), this);

            matchService = container.Resolve<lMatchService>();
            _loading.Visibility = Visibility.Visible;
            Task.Run(() => MacDataBind()); //管理机数据加载
        }
        #region 加载管理机数据
        /// <summary>
        /// 加载管理机数据
        /// </summary>
        private void MacDataBind()
        {
            // Although started through Task.Run, the whole body, including the service call, runs
            // on the UI thread via Dispatcher.Invoke. When the confirm handler calls it, it runs
            // the same way.
            this.Dispatcher.Invoke(new Action(() =>
            {
                MacDataGrids.ItemsSource = matchService.BindDataForMac().ToDataList<MacInfoModel>();
                _loading.Visibility = Visibility.Hidden;
            }));
        }
        #endregion

        #region 选中DataGris内容到TextBox
        /// <summary>
        /// 选中DataGris内容到TextBox
        /// </summary>
        private void MacDataGrids_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            MacInfoModel macInfo = MacDataGrids.SelectedItem as MacInfoModel;
            // SelectedItem is null when the double-click lands with no row selected, so the fields
            // keep their current text.
            if (macInfo == null)
                return;
            MacLabelTextBox.Text = macInfo.MacLabel.Trim();
            MacNumTextBox.Text = macInfo.MacNum.Trim();
            PlaceTextBox.Text = macInfo.MacField.Trim();
            MacIDTextBox.Text = macInfo.MacID.ToString().Trim();
            MacPositionSelectCombobox.Text = macInfo.MacPosition.Trim();
        }
        #endregion

        #region 点击修改按钮，更新管理机并刷新
        /// <summary>
        /// 点击修改按钮，更新管理机
        /// </summary>
        private void DetermineButton_Click(object sender, RoutedEventArgs e)
        {

            // An empty ID, or any empty field below, skips the update without showing a message.
            if (MacIDTextBox.Text.Trim() != "")
            {
                if (PlaceTextBox.Text.Trim() != "" && MacLabelTextBox.Text.Trim() != "" && MacNumTextBox.Text.Trim() != "" && MacPositionSelectCombobox.Text.Trim() != "")
                {
                    // Any return above zero counts as success. Convert.ToInt32 throws if the ID
                    // box holds non-numeric text. The position is passed untrimmed, unlike the
                    // other values.
                    if (matchService.UpdateMacInfo(new MacInfoModel()
                    {
                        MacField = PlaceTextBox.Text.Trim(),
                        MacLabel = MacLabelTextBox.Text.Trim(),
                        MacNum = MacNumTextBox.Text.Trim(),
                        MacPosition = MacPositionSelectCombobox.Text,
                        MacID = Convert.ToInt32(MacIDTextBox.Text.Trim())
                    }) > 0)
                    {
                        var r = System.Windows.Forms.MessageBox.Show(TryFindResource("Complete").ToString(), TryFindResource("Messasge").ToString(),
                                                        System.Windows.Forms.MessageBoxButtons.OK);//修改成功
                        // Reloads the grid so the edited row shows the stored values.
                        MacDataBind();                   

                    }
                    else
                    {
                        var r = System.Windows.Forms.MessageBox.Show(TryFindResource("Failure").ToString(), TryFindResource("Messasge").ToString(),
                                                        System.Windows.Forms.MessageBoxButtons.OK);//修改失败
                    }
                }
            }
        }
        #endregion
    }
}
