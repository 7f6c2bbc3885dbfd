/*
 * Records a red double GamJeom press and refreshes the score labels according to the
 * "UseDoubleGamJeom" setting. The click handler may change the shared newGameConfig scores, writes
 * a log entry, may append to the main window's blue GamJeom list and then redraws the scores. Both
 * helpers compare an athlete's GamJeom value with the count of the main window's list for that
 * color, so the lists must be updated before the scores are shown.
 */
using System;
using System.Linq;


using System.Windows;
using System.Windows.Controls;


using log4net;
using SelreLin.Model.AppModel;
using SelreLin.Untiy.StateExt;

namespace SelreLin.UI
{
    /// <summary>
    /// Interaction logic for PointScoreWindow.xaml
    /// </summary>
    public partial class PointScoreWindow : DMSkin.DMSkinWindow
    {
        private void BtnAddRedDoubleGamJeom_Click(object sender, RoutedEventArgs e)
        {
            // The log entry and the score refresh below run in every round; the blue list entry
            // is skipped only in golden point with double penalties on, where no GamJeom is added.
            if (!MainWindow.IsGoldenMatch)
            {
                //判断当前改变扣分条件是否为使用双减分条件
                if (MatchService.AppSettingHelper.GetSettingString("UseDoubleGamJeom") == "1")
                {
                   
                    // Both the total and the count on the blue athlete's score go up by one, and
                    // the labels then show the new values.
                    newGameConfig.BlueAthletes.AthletesScore.GamJeom += 1;
                    newGameConfig.BlueAthletes.AthletesScore.GamJeomCount += 1;

                    BlueGamJeomLabel.Text = newGameConfig.RedAthletes.AthletesScore.GamJeom.ToString();
                    RedGamJeomLabel.Text = newGameConfig.BlueAthletes.AthletesScore.GamJeom.ToString();

                    // Stores the enum member's name as text rather than its numeric value.
                    adjuctRedGamJeom = Model.AppModel.WT.Enum.AdjustScoreboard.ADJUST_ADD_RED_DOUBLE_PENALTY.ToString();
                }
                
            }           
            AddLogParameterToList("RED_ADD_DOUBLE_GAM_JEOM", 0, 0, 0, 0, 0, 2, 0, "", false, 0);
            // Counts one more entry for this window's log list.
            addListCount++;

            if (!MainWindow.IsGoldenMatch || MatchService.AppSettingHelper.GetSettingString("UseDoubleGamJeom") != "1")
                MainWindow.pMainWindow.AddBlueGamJeomList(2);

            //添加完犯规记录后再根据当前选择的扣分条件，展示相应的蓝红分数
            ShowBlueAndRedScoreOnScoreboardByChosenGamJeomCondition();

        }


        //根据当前选择的扣分条件，展示相应的蓝红分数
        private void ShowBlueAndRedScoreOnScoreboardByChosenGamJeomCondition()
        {
            //扣分条件为使用单减分时的计分和显示逻辑
            if (MatchService.AppSettingHelper.GetSettingString("UseDoubleGamJeom") == "0")
            {
                //单减分时，应用就是跟国际计分办法一样，扣了几分技术得分直接显示为几分
                BlueScoreLabel.Text = newGameConfig.BlueAthletes.AthletesScore.ToString();
                // A setting value other than "0" or "1" leaves both labels unchanged.
                RedScoreLabel.Text = newGameConfig.RedAthletes.AthletesScore.ToString();
            }
            //扣分条件为使用双减分条件时的计分和显示逻辑
            else if (MatchService.AppSettingHelper.GetSettingString("UseDoubleGamJeom") == "1")
            {
                // The list counts come from the main window, so they already include the entry
                // added by the click handler.
                int blueMaxGamJeomCount = MainWindow.pMainWindow.blueGamJeomList.Count();
                int redMaxGamJeomCount = MainWindow.pMainWindow.redGamJeomList.Count();

                int addBlueGamJeomValue = 0, addRedGamJeomValue = 0;
                //蓝方减分值
                addBlueGamJeomValue =  newGameConfig.BlueAthletes.AthletesScore.GamJeom - blueMaxGamJeomCount;
                //红方减分值
                addRedGamJeomValue =  newGameConfig.RedAthletes.AthletesScore.GamJeom - redMaxGamJeomCount;

                //双减分时，计分局显示的实际两边分数
                BlueScoreLabel.Text =  (int.Parse(newGameConfig.BlueAthletes.AthletesScore.CalculateScoreByDoubleGamJeomConditionToString()) + addBlueGamJeomValue + blueMaxGamJeomCount * 2).ToString();
                // The displayed score works out to the calculated value plus GamJeom plus the list
                // count. For example, a value of 10, GamJeom 3 and 2 list entries gives 10+1+4=15.
                // int.Parse throws if the calculated string is not an integer.
                RedScoreLabel.Text =  (int.Parse(newGameConfig.RedAthletes.AthletesScore.CalculateScoreByDoubleGamJeomConditionToString()) + addRedGamJeomValue + redMaxGamJeomCount * 2).ToString();
            }
        }

        /// <summary>
        /// Returns the distance between the GamJeom value in the round context's match config and
        /// the list count for "blue" or "red" (GamJeom 2 with 5 entries gives 3). Any other color
        /// string, including a different case, returns 0.
        /// </summary>
        private int JudgeBeforeDeleteBlueAndRedGamJeomOnScoreboardByChosenGamJeomCondition(String color)
        {
            int blueMaxGamJeomCount = MainWindow.pMainWindow.blueGamJeomList.Count();
            int redMaxGamJeomCount = MainWindow.pMainWindow.redGamJeomList.Count();

            int blueGamJeomCount = MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesScore.GamJeom;
            int redGamJeomCount = MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesScore.GamJeom;

            int showGamJeomValue = 0;

            if(color == "blue")
            {
                showGamJeomValue = Math.Abs(blueGamJeomCount - blueMaxGamJeomCount);
            }
            else if(color == "red")
            {
                showGamJeomValue = Math.Abs(redGamJeomCount - redMaxGamJeomCount);
            }
            return showGamJeomValue;           
        }
    }
}
