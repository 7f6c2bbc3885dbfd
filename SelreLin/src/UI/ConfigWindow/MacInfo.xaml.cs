/*
 * A WPF window that lists the distinct machine entries from a match service, resolved once from
 * the Unity container, in a combobox. Choosing an Excel file imports its rows into the database on
 * a thread-pool task. The combobox is then refilled from the updated database on the UI thread.
 * The `_loading` indicator is shown before the import and hidden again whether it succeeds or
 * fails.
 */
using SelreLin.Device;
using SelreLin.IMatchService;
using SelreLin.Untiy.LogExt;
using SelreLin.Untiy.UtilsExt;
using Microsoft.Practices.Unity;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace SelreLin.UI.ConfigWindow
{
    /// <summary>
    /// MacInfo.xaml 的交互逻辑
    /// </summary>
    public partial class MacInfo : DMSkin.DMSkinWindow
    {
        private IMatchService.lMatchService matchService;

        #region 委托

        public event SendMacResultToMacInfoWindow sendMacResultToMacInfoWindow;
        #endregion
        public MacInfo(IUnityContainer container)
        {
            this.WindowStartupLocation = WindowStartupLocation.CenterScreen;
            InitializeComponent();
            IOUtils.SetLanguage(IOUtils.GetVaule("CurrentLanguage"), this);
            matchService = container.Resolve<lMatchService>();
            var macResult = matchService.GetDistinctMacInfo();
            // An empty result leaves the combobox's existing items source untouched instead of
            // binding an empty list.
            if (macResult.Count > 0)
            {
                placeCombobox.ItemsSource = macResult;
            }
        }

        private void ExcelButton_Click(object sender, RoutedEventArgs e)
        {
            System.Windows.Forms.OpenFileDialog dia = new System.Windows.Forms.OpenFileDialog();
            var filename = dia.FileName;
            dia.Filter = "|*.xls;*.xlsx";
            dia.FilterIndex = 0;
            dia.ShowDialog();
            // The dialog's return value is ignored. A cancelled dialog leaves FileName empty, so
            // the method returns before the loading indicator appears.
            if (string.IsNullOrEmpty(dia.FileName)) return;
            try
            {
                _loading.Visibility = Visibility.Visible;
                // Only exceptions thrown while starting the task reach the catch below; a failure
                // inside Loading is logged within the task and the loading indicator is hidden.
                var task = System.Threading.Tasks.Task.Run(() =>
                {
                    try
                    {
                        Loading(dia.FileName);
                    }
                    catch (Exception ex)
                    {
                        Log.Error(MatchException.GetError(ex));
                        // Controls may only be touched on the UI thread, so the hide is marshalled
                        // through the Dispatcher from the pool thread.
                        Dispatcher.Invoke(() => { _loading.Visibility = Visibility.Hidden; });
                    }
                });
            }
            catch (Exception ex)
            {
                Log.Error(MatchException.GetError(ex));
            }
        }

        private void Loading(string fileName)
        {
            var filetable = ExcelFileHelper.ExcelToDataTable(fileName, "", true);
            matchService.AddExcelInfoToDb(filetable);
            // The list is re-queried after the insert, so the combobox shows the database's merged
            // contents rather than only the rows from the file.
            var excelMacResult = matchService.GetDistinctMacInfo();
            Dispatcher.Invoke(() =>
            {
                placeCombobox.ItemsSource = excelMacResult;
                this.InitUiModel();
                _loading.Visibility = Visibility.Hidden;
            });
        }
    }
}
