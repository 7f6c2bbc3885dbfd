/*
 * Manages weight entries grouped by contest. On load the contest combo is filled from every stored
 * entry and its first item is selected. Add builds a WeightContent from the form, saves it, then
 * reloads the grid for the contest shown in the combo. Delete asks for confirmation, removes the
 * selected row by Id and reloads the grid with the same contest filter.
 */
using SelreLin.IMatchService;
using SelreLin.Model.AppModel;
using SelreLin.Model.DataContext;
using SelreLin.Untiy.UtilsExt;
using Microsoft.Practices.Unity;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace SelreLin.UI.MatchManagerWindow
{
    /// <summary>
    /// ChangsManagerWindow.xaml 的交互逻辑
    /// </summary>
    public partial class ChangsManagerWindow : DMSkin.DMSkinWindow
    {
        IContestWeightManage icontestWeightManage;
        public ChangsManagerWindow(IUnityContainer container)
        {
            this.WindowStartupLocation = WindowStartupLocation.CenterScreen;
            InitializeComponent();
            icontestWeightManage = container.Resolve<IContestWeightManage>();
            IOUtils.SetLanguage(IOUtils.GetVaule("CurrentLanguage"), this);
        }
        private void DMSkinWindow_Loaded(object sender, RoutedEventArgs e)
        {
            // Each returned entry adds its Contest string as it is. No filtering or grouping is
            // done here.
            List<WeightContent> lg = icontestWeightManage.listContest();
            foreach (var item in lg)
            {
                BiSaiJiBie.Items.Add( item.Contest );
            }
            // Selecting the first item gives Add and Delete a contest to filter by. With no
            // entries the combo stays empty and nothing is selected.
            if (BiSaiJiBie.Items.Count > 0)
                BiSaiJiBie.SelectedItem = BiSaiJiBie.Items[0];
        }

        private void AddContestwei_Click(object sender, RoutedEventArgs e)
        {
            // Contest and gender come from combos and are not checked. Only the weight name and
            // the three level boxes must be non-blank.
            if (Weiname.Text.Trim() != "" && Bl.Text.Trim() != "" && Hl.Text.Trim() != "" && TbPunchHitLevel.Text.Trim() != "")
            {
                WeightContent wc = new WeightContent();
                // The combo's Text is read, not SelectedItem, so the trimmed display string is
                // what gets stored.
                wc.Contest = BiSaiJiBie.Text.Trim();
                wc.Gender = Genders.Text.Trim();
                wc.Weight = Weiname.Text.Trim();
                wc.Hl = Hl.Text.Trim();
                wc.Bl = Bl.Text.Trim();
                wc.Pl = TbPunchHitLevel.Text.Trim();
                // The returned value is not inspected.
                int Aid= icontestWeightManage.AddContestWei(wc);
            }
            // This runs even when the required fields were blank, so pressing Add also refreshes
            // the grid for the chosen contest.
            if (BiSaiJiBie.Text.Trim() != "")
            {
                AutCanut.ItemsSource = icontestWeightManage.SelContestWeiWhere(BiSaiJiBie.Text.Trim());
            }
        }

        private void ShanChuConst_Click(object sender, RoutedEventArgs e)
        {
            // SelectedItem is null if no row is selected, and then nothing is deleted.
            WeightContent wc = AutCanut.SelectedItem as WeightContent;
            if (wc == null)
                return;
            MessageBoxResult dr = MessageBox.Show("是否确定删除:" + wc.Gender + " 信息", "提示", MessageBoxButton.OKCancel, MessageBoxImage.Question);
            if (dr == MessageBoxResult.OK)
            {
                int Aid = icontestWeightManage.DelContestWei(wc.Id);

                // The reload uses the contest in the combo at this moment, which need not be the
                // contest of the deleted row.
                AutCanut.ItemsSource = icontestWeightManage.SelContestWeiWhere(BiSaiJiBie.Text.Trim());

            }
        }
    }
}
