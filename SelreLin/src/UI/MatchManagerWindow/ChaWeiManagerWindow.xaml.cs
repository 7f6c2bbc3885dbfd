/*
 * Lists the weight entries matching the filter in MatchManagerWindow.XuanZe and lets the user
 * delete the selected one. Loaded binds the grid once. Each confirmed delete runs a fresh query
 * with the same filter and rebinds the grid.
 */
using SelreLin.IMatchService;
using SelreLin.Model.DataContext;
using SelreLin.Untiy.UtilsExt;
using Microsoft.Practices.Unity;
using System.Windows;
using System.Windows.Controls;

namespace SelreLin.UI.MatchManagerWindow
{
    /// <summary>
    /// ChaWeiManagerWindow.xaml 的交互逻辑
    /// </summary>
    public partial class ChaWeiManagerWindow : DMSkin.DMSkinWindow
    {
        IContestWeightManage icontestWeightManage;
        /// <summary>
        /// Copied from MatchManagerWindow.XuanZe when the window instance is created. Loaded uses
        /// it only to decide whether to query at all.
        /// </summary>
        string nimg = MatchManagerWindow.XuanZe;
        public ChaWeiManagerWindow(IUnityContainer container)
        {
            this.WindowStartupLocation = WindowStartupLocation.CenterScreen;
            InitializeComponent();
            // Loaded and the delete handler both call this service from the container, so it must
            // be resolved here.
            icontestWeightManage = container.Resolve<IContestWeightManage>();
            IOUtils.SetLanguage(IOUtils.GetVaule("CurrentLanguage"), this);
        }
        private void DMSkinWindow_Loaded(object sender, RoutedEventArgs e)
        {
            // With an empty filter the grid stays unbound. Otherwise rows are fetched by the
            // current XuanZe value, not by nimg.
            if (nimg != "")
            {
              AutCanut.ItemsSource=  icontestWeightManage.SelContestWeiWhere(MatchManagerWindow.XuanZe);
            }
        }
        private void ShanChuConst_Click(object sender, RoutedEventArgs e)
        {
            // SelectedItem is null when no row is selected; nothing is deleted then.
            WeightContent wc = AutCanut.SelectedItem as WeightContent;
            if (wc == null)
            {
                return;
            }
            // Only OK deletes; Cancel or closing the box leaves the data unchanged.
            MessageBoxResult dr = MessageBox.Show("是否确定删除:" + wc.Gender + " 信息", "提示", MessageBoxButton.OKCancel, MessageBoxImage.Question);
            if (dr == MessageBoxResult.OK)
            {
                // The returned value is not checked. Rebinding with a new query is what removes
                // the deleted row from view.
                int Aid = icontestWeightManage.DelContestWei(wc.Id);

                AutCanut.ItemsSource = icontestWeightManage.SelContestWeiWhere(MatchManagerWindow.XuanZe);

            }
        }


    }
}
