/*
 * Fills a read-only match log window from the shared MatchRoundRuleDetermineContext singleton:
 * match number, weight division, both athletes with optional flag prefixes and flag images, round
 * times, phase with the differential score, the gam-jeom limit and the hit levels. The log rows
 * come from ProtocolResolve.InItLogTable and are kept in matchLogDataList. That list is bound to
 * the grid, which is scrolled to its last row. On button click the same list is passed, with
 * MainWindow's log parameters, to the PDF report builder. The title text follows the
 * CurrentLanguage setting.
 */
using SelreLin;
using SelreLin.Model.AppModel;
using SelreLin.SerialPortContext;
using SelreLin.Untiy.StateExt;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media.Imaging;

namespace CyneFen.UI.ConfigWindow
{
    /// <summary>
    /// MatchLogWindow.xaml 的交互逻辑
    /// </summary>
    public partial class MatchLogWindow : DMSkin.DMSkinWindow
    {
        public MatchLogWindow()
        {
            InitializeComponent();
            this.WindowStartupLocation = WindowStartupLocation.CenterScreen;
            var newMatchConfig = MatchRoundRuleDetermineContext.Instance.newMatchConfig;
            var ruleScores = MatchRoundRuleDetermineContext.Instance.rulesPoints;
            MatchNumber.Text = newMatchConfig.MatchNumber;
            WeightDivision.Text = newMatchConfig.WeightDivision;
            // A null or empty flag name shows only the athlete name. Otherwise the flag name is
            // used as a prefix, so flag "X" and name "Y" display as "X-Y".
            if (newMatchConfig.BlueAthletes.FlagName=="" || newMatchConfig.BlueAthletes.FlagName==null)
            {
                BlueAthletes.Text = newMatchConfig.BlueAthletes.AthletesName;
            }
            else
            {
                BlueAthletes.Text = newMatchConfig.BlueAthletes.FlagName + "-" + newMatchConfig.BlueAthletes.AthletesName;
            }
            RoundBeginTime.Text = newMatchConfig.MatchStartTime.ToLongTimeString();
            RoundEndTime.Text = newMatchConfig.MatchEndTime.ToLongTimeString();
            // The differential score is appended to the phase text, so phase "P" with DiffScore 12
            // shows as "P(Differencial Score=12)".
            Phase.Text = newMatchConfig.Phase+ "(Differencial Score="+ruleScores.DiffScore+")";
            MaxGamJeoms.Text = ruleScores.MaxGamJeom;
            if (newMatchConfig.RedAthletes.FlagName == "" || newMatchConfig.RedAthletes.FlagName==null)
            {
                RedAthletes.Text = newMatchConfig.RedAthletes.AthletesName;
            }
            else
            {
                RedAthletes.Text = newMatchConfig.RedAthletes.FlagName+"-" + newMatchConfig.RedAthletes.AthletesName;
            }
            BodyLevel.Text = newMatchConfig.BodyLevel.ToString();
            HeadLevel.Text = newMatchConfig.HeadLevel.ToString();
            TbPunchHitLevel.Text = newMatchConfig.PunchHitLevel.ToString();

            // The judge count is always shown as 3 and is not read from the match config.
            JudgesNum.Text = "3";

            BitmapImage tempRedAthletesFlagImage = new BitmapImage();
            BitmapImage tempBlueAthletesFlagImage = new BitmapImage();
            // Null flag paths are written back into the shared config as empty strings. The checks
            // below then only need to test for "", and later readers of the config see "" instead
            // of null.
            newMatchConfig.RedAthletes.FlagPath = newMatchConfig.RedAthletes.FlagPath==null?"": newMatchConfig.RedAthletes.FlagPath;
            newMatchConfig.BlueAthletes.FlagPath = newMatchConfig.BlueAthletes.FlagPath == null ? "" : newMatchConfig.BlueAthletes.FlagPath;
            // An image is built only when a path exists, and the path must form an absolute URI,
            // since Uri(string) throws on a relative one.
            if (newMatchConfig.BlueAthletes.FlagPath!="")
            {
                tempBlueAthletesFlagImage.BeginInit();
                tempBlueAthletesFlagImage.UriSource = new Uri(newMatchConfig.BlueAthletes.FlagPath);
                tempBlueAthletesFlagImage.EndInit();
                this.BlueAthletesFlag.Source = tempBlueAthletesFlagImage;
            }
            if (newMatchConfig.RedAthletes.FlagPath != "")
            {
                tempRedAthletesFlagImage.BeginInit();
                tempRedAthletesFlagImage.UriSource = new Uri(newMatchConfig.RedAthletes.FlagPath);
                tempRedAthletesFlagImage.EndInit();
                this.RedAthletesFlag.Source = tempRedAthletesFlagImage;
            }

            this.LogDataGrids.ItemsSource = null;

            matchLogDataList = ProtocolResolve.InItLogTable();

            this.DataContext = this.matchLogDataList;
            this.LogDataGrids.ItemsSource = this.matchLogDataList;
            // The grid scrolls to the newest row only when rows exist, because with zero rows
            // Items[Count - 1] would be index -1.
            if (this.LogDataGrids.Items.Count > 0)
            {
                this.LogDataGrids.ScrollIntoView(this.LogDataGrids.Items[LogDataGrids.Items.Count - 1]);
            }


            //设置文本显示值
            string language = SelreLin.Untiy.UtilsExt.IOUtils.GetVaule("CurrentLanguage").ToString();
            // Only "ZH" and "EN" change the title; any other stored value leaves it unchanged.
            if (language == "ZH")
            {
                this.TbTitleMatchLog.Text = "比赛日志";
            }
            else if (language == "EN")
            {
                this.TbTitleMatchLog.Text = "Match Log";
            }
        }
        /// <summary>
        /// Holds the log rows shown in the grid so the report button can pass exactly the same list
        /// to the PDF builder.
        /// </summary>
        List<MatchLogData> matchLogDataList = null;

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // The message box shows the builder's returned string unchanged.
            string tempString = ProtocolResolve.CreateReportMatchLogPdf("", MainWindow.matchProcessContext.listLogParameters, this.matchLogDataList);
            MessageBox.Show(tempString);
        }

       
    }
}
