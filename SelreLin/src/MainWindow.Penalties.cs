/*
 * Records a penalty against one athlete and refreshes the scoreboard, and also handles the
 * next-round button state, the penalty-list helpers and the technical-review button. Each of the
 * two mirrored penalty methods follows the same steps. It snapshots both sides' previous totals
 * into shared fields, then applies a single or double penalty based on golden-round state, the
 * UseDoubleGamJeom setting, rest time and the game clock. It then logs the action and sends it out
 * with matchStatus briefly set to the action. Last, it redraws the penalty and score labels and
 * calls the win and decision checks. Double penalties are also kept in per-side lists of (running
 * index, points) pairs, and the double-penalty score display reads those lists back.
 */
using SelreLin.Data;
using SelreLin.Device;
using SelreLin.Model;
using SelreLin.Model.AppModel;
using SelreLin.Untiy.Enum;
using SelreLin.Untiy.StateExt;
using log4net;
using Microsoft.Practices.Unity;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Linq;
using System.Reflection.Emit;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Imaging;
using SelreLin.UI;
using System.Windows.Threading;
using System.Windows;
using Newtonsoft.Json.Linq;
using System.Data.SQLite;
using System.ComponentModel;
using Microsoft.Practices.Unity;
using SelreLin.Untiy;
using SelreLin.Data;
using NPOI.SS.UserModel;
using SelreLin.MatchService;
using System.Windows.Threading;
using System.Windows;
using Microsoft.Practices.Unity;
using SelreLin.Data;
using SelreLin.Untiy;
using SelreLin.Model.AppModel;
using SelreLin.Device;
using Microsoft.Practices.Unity;
using SelreLin.Data;
using log4net;
using SelreLin.Model;
using SelreLin.Model.AppModel;
using SelreLin.Untiy.Enum;

namespace SelreLin
{
    /// <summary>
    /// MainWindow.xaml 的交互逻辑
    /// </summary>
    public partial class MainWindow : Window, INotifyPropertyChanged
    {
        /// <summary>
        /// The blue-side penalty action changes the red athlete's record. It increments
        /// RedAthletes.AthletesScore, adds double entries to redGamJeomList, and logs BLUE_* tags
        /// with the value in the last log slot. gamjeomNum asks for a single (1) or double (2)
        /// penalty, but the timing rules below can reduce a 2 to a single.
        /// </summary>
        public void BlueAddPointButtonPQ(int gamjeomNum)
        {
            // The sound plays before any score changes, so it plays even when no penalty is
            // applied later (for example, with an unrecognised UseDoubleGamJeom value).
            DeviceUtils.PlaySounds(MatchRoundRuleDetermineContext.Instance.soundsPath.WhenGameJeomPath, true);
            // Previous totals and GamJeom values for both sides are stored in shared fields before
            // any increment below. They therefore always hold the state from just before this
            // penalty.
            blueTotalScore_prev = MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesScore.ToInt();
            redTotalScore_prev = MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesScore.ToInt();
            var newMatchConfig = MatchRoundRuleDetermineContext.Instance.newMatchConfig;
            blueTotalScore_prev_gamJeom = newMatchConfig.BlueAthletes.AthletesScore.GamJeom;
            redTotalScore_prev_gamJeom = newMatchConfig.RedAthletes.AthletesScore.GamJeom;
            //加入总分模式下的感谢点判定
            if (true)
            {
                // Normal rounds update GamJeom and GamJeomCount. Golden rounds update only
                // GoldGamJeom and skip all double-penalty handling.
                if (!IsGoldenMatch)
                {
                    // With the setting at "0", every press counts as one penalty whatever
                    // gamjeomNum is. Values other than "0" or "1" apply no penalty here, but the
                    // labels below are still refreshed.
                    if (AppSettingHelper.GetSettingString("UseDoubleGamJeom") == "0")
                    {
                        // GamJeom and GamJeomCount always rise together. The label code later
                        // picks one of them depending on whether the round uses total scoring.
                        MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesScore.GamJeom += 1;
                        MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesScore.GamJeomCount += 1;
                        // The trailing integer arguments carry the amount. The blue methods put it
                        // in the last slot (1 here, 2 for a double), and the red methods use the
                        // slot before it.
                        matchPortPara.AddLogParameterToList("BLUE_ADD_GAME_JEON", 0, 0, 0, 0, 0, 0, 1);
                        pMainWindow.WTMatchActionPosition();
                        // matchStatus holds the action value only while the two messages are sent,
                        // then goes back to Normal. This way, only these OVR and TVG updates carry
                        // the penalty action.
                        matchStatus = Model.AppModel.WT.Enum.MatchAction.GamJeonYC.ToString();
                        pMainWindow.SendMatchInfoToWTOVR(null);
                        pMainWindow.SendInfoBroadcastToWTTVG(null);
                        matchStatus = Model.AppModel.WT.Enum.MatchAction.Normal.ToString();
                    }
                    else if (AppSettingHelper.GetSettingString("UseDoubleGamJeom") == "1")
                    {
                        // During rest time, the requested amount is used as given. A gamjeomNum
                        // other than 1 or 2 applies nothing in this branch.
                        if (IsResttime)
                        {
                            // Only a double penalty gets a list entry, with 2 points. The score
                            // display uses that list to add the extra point.
                            if (gamjeomNum == 2)
                            {
                                MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesScore.GamJeom += 1;
                                MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesScore.GamJeomCount += 1;
                                AddRedGamJeomList(2);
                                matchPortPara.AddLogParameterToList("BLUE_ADD_DOUBLE_GAM_JEOM", 0, 0, 0, 0, 0, 0, 2);
                                pMainWindow.WTMatchActionPosition();
                                matchStatus = Model.AppModel.WT.Enum.MatchAction.DoubleGamJeonYC.ToString();
                                pMainWindow.SendMatchInfoToWTOVR(null);
                                pMainWindow.SendInfoBroadcastToWTTVG(null);
                                matchStatus = Model.AppModel.WT.Enum.MatchAction.Normal.ToString();
                            }
                            else if (gamjeomNum == 1)
                            {
                                MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesScore.GamJeom += 1;
                                MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesScore.GamJeomCount += 1;
                                matchPortPara.AddLogParameterToList("BLUE_ADD_GAME_JEON", 0, 0, 0, 0, 0, 0, 1);
                                pMainWindow.WTMatchActionPosition();
                                matchStatus = Model.AppModel.WT.Enum.MatchAction.GamJeonYC.ToString();
                                pMainWindow.SendMatchInfoToWTOVR(null);
                                pMainWindow.SendInfoBroadcastToWTTVG(null);
                                matchStatus = Model.AppModel.WT.Enum.MatchAction.Normal.ToString();
                            }
                        }
                        else if (!IsResttime)
                        {
                            // Outside rest time, a double is allowed only at minute 0 with 10 or
                            // fewer seconds showing. For example, 0:10 or 0:03 with gamjeomNum 2
                            // gives a double. 0:11 or 1:05 with gamjeomNum 2 falls through to a
                            // single.
                            if (gameMinute == 0 && gameSecond <= 10 && gamjeomNum == 2)
                            {
                                MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesScore.GamJeom += 1;
                                MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesScore.GamJeomCount += 1;
                                AddRedGamJeomList(2);
                                matchPortPara.AddLogParameterToList("BLUE_ADD_DOUBLE_GAM_JEOM", 0, 0, 0, 0, 0, 0, 2);
                                pMainWindow.WTMatchActionPosition();
                                matchStatus = Model.AppModel.WT.Enum.MatchAction.DoubleGamJeonYC.ToString();
                                pMainWindow.SendMatchInfoToWTOVR(null);
                                pMainWindow.SendInfoBroadcastToWTTVG(null);
                                matchStatus = Model.AppModel.WT.Enum.MatchAction.Normal.ToString();
                            }
                            else
                            {
                                // Single penalty outside rest time. This covers gamjeomNum 1 and
                                // any double request made outside the final-ten-second window.
                                MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesScore.GamJeom += 1;
                                MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesScore.GamJeomCount += 1;
                                matchPortPara.AddLogParameterToList("BLUE_ADD_GAME_JEON", 0, 0, 0, 0, 0, 0, 1);
                                pMainWindow.WTMatchActionPosition();
                                matchStatus = Model.AppModel.WT.Enum.MatchAction.GamJeonYC.ToString();
                                pMainWindow.SendMatchInfoToWTOVR(null);
                                pMainWindow.SendInfoBroadcastToWTTVG(null);
                                matchStatus = Model.AppModel.WT.Enum.MatchAction.Normal.ToString();
                            }
                        }
                    }
                    // The labels are crossed: RedGamJeomLabel shows the blue athlete's value and
                    // BlueGamJeomLabel shows the red athlete's. With total scoring the per-round
                    // GamJeomCount is shown; otherwise GamJeom is shown.
                    if (MatchRoundRuleDetermineContext.Instance.roundConfig.IsTotalScore)
                        RedGamJeomLabel.Content = newMatchConfig.BlueAthletes.AthletesScore.GamJeomCount;
                    else
                        RedGamJeomLabel.Content = newMatchConfig.BlueAthletes.AthletesScore.GamJeom;
                    if (MatchRoundRuleDetermineContext.Instance.roundConfig.IsTotalScore)
                        BlueGamJeomLabel.Content = newMatchConfig.RedAthletes.AthletesScore.GamJeomCount;
                    else
                        BlueGamJeomLabel.Content = newMatchConfig.RedAthletes.AthletesScore.GamJeom;
                }
                else
                {
                    // In a golden round, gamjeomNum is ignored. Exactly one golden penalty is
                    // added, and both penalty labels switch to GoldGamJeom, crossed the same way
                    // as above.
                    MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesScore.GoldGamJeom += 1;
                    RedGamJeomLabel.Content = newMatchConfig.BlueAthletes.AthletesScore.GoldGamJeom;
                    BlueGamJeomLabel.Content = newMatchConfig.RedAthletes.AthletesScore.GoldGamJeom;
                    matchPortPara.AddLogParameterToList("BLUE_ADD_GAME_JEON", 0, 0, 0, 0, 0, 0, 1);
                    pMainWindow.WTMatchActionPosition();
                    matchStatus = Model.AppModel.WT.Enum.MatchAction.GamJeonYC.ToString();
                    pMainWindow.SendMatchInfoToWTOVR(null);
                    pMainWindow.SendInfoBroadcastToWTTVG(null);
                    matchStatus = Model.AppModel.WT.Enum.MatchAction.Normal.ToString();
                }
                // Score labels are refreshed separately from the penalty labels. With total
                // scoring, AthletesScore.ToString() supplies the text; otherwise the value is
                // computed from the penalty lists.
                if (MatchRoundRuleDetermineContext.Instance.roundConfig.IsTotalScore)// 总分模式下的count统计  
                {
                    if (IsGoldenMatch)
                    {
                        // In golden rounds, classification "0" always redraws both scores.
                        // Classification "1" redraws only when the red athlete's GoldGamJeom is
                        // exactly 2, so at 1 or 3 the previous text stays. Any other value leaves
                        // the scores untouched.
                        if (AppSettingHelper.GetSettingString("MatchClassification") == "0")
                        {
                            blueScoreLabel.Text = newMatchConfig.BlueAthletes.AthletesScore.ToString();
                            redScoreLabel.Text = newMatchConfig.RedAthletes.AthletesScore.ToString();
                        }
                        else if (AppSettingHelper.GetSettingString("MatchClassification") == "1")
                        {
                            if (MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesScore.GoldGamJeom == 2)
                            {
                                blueScoreLabel.Text = newMatchConfig.BlueAthletes.AthletesScore.ToString();
                                redScoreLabel.Text = newMatchConfig.RedAthletes.AthletesScore.ToString();
                            }
                        }
                    }
                    else
                    {
                        blueScoreLabel.Text = newMatchConfig.BlueAthletes.AthletesScore.ToString();
                        redScoreLabel.Text = newMatchConfig.RedAthletes.AthletesScore.ToString();
                    }
                }
                else//分项模式下的count统计
                {
                    // Non-total scoring with a single-penalty request. With doubles off, the plain
                    // score text is used. With doubles on, the score is rebuilt from the list.
                    if (gamjeomNum == 1)
                    {
                        if (AppSettingHelper.GetSettingString("UseDoubleGamJeom") == "0")
                        {
                            blueScoreLabel.Text = newMatchConfig.BlueAthletes.AthletesScore.ToString();
                            redScoreLabel.Text = newMatchConfig.RedAthletes.AthletesScore.ToString();
                        }
                        else if (AppSettingHelper.GetSettingString("UseDoubleGamJeom") == "1")
                        {
                            // The list count is the number of doubles, and GamJeom is the number
                            // of penalty events. For example, if the base parses to 5, GamJeom is
                            // 3 and the list holds 1 double: diff = |3 - 1| = 2, and the label
                            // shows 5 + 2 + 1*2 = 9.
                            int blueGamJeonCount = blueGamJeomList.Count();
                            int blueGamJeomCount = MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesScore.GamJeom;
                            int blueDiff = Math.Abs(blueGamJeomCount - blueGamJeonCount);
                            // int.Parse throws FormatException if
                            // CalculateScoreByDoubleGamJeomConditionToString returns text that is
                            // not an integer, which stops the rest of this method.
                            this.blueScoreLabel.Text = (int.Parse(newMatchConfig.BlueAthletes.AthletesScore.CalculateScoreByDoubleGamJeomConditionToString()) + blueDiff + blueGamJeonCount * 2).ToString();

                            int redGamJeonCount = redGamJeomList.Count();
                            int redGamJeomCount = MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesScore.GamJeom;
                            int redDiff = Math.Abs(redGamJeomCount - redGamJeonCount);
                            this.redScoreLabel.Text = (int.Parse(newMatchConfig.RedAthletes.AthletesScore.CalculateScoreByDoubleGamJeomConditionToString()) + redDiff + redGamJeonCount * 2).ToString();
                        }
                    }
                    else if (gamjeomNum == 2)
                    {
                        // For a double request, a side's label changes only if its list is
                        // non-empty and its newest entry is worth 2. Otherwise that label keeps
                        // its previous text. This path also runs when the timing rules turned the
                        // request into a single.
                        if (blueGamJeomList.Count != 0) //如果GamJeomList不为空
                        {
                            if (blueGamJeomList.Last().Value == 2)//最后一个是两个减分，即双减分
                            {
                                // tempsum adds up the point values of every entry rather than
                                // assuming 2 each. For example, entries (1,2),(2,2) give 4. With
                                // GamJeom 5, diff = |5 - 2| = 3, so the label shows base + 3 + 4.
                                int tempsum = 0;
                                foreach (var item in blueGamJeomList)
                                {
                                    tempsum += item.Value;
                                }
                                int blueGamJeonCount = blueGamJeomList.Count();
                                int blueGamJeomCount = MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesScore.GamJeom;
                                int blueDiff = Math.Abs(blueGamJeomCount - blueGamJeonCount);
                                this.blueScoreLabel.Text = (int.Parse(newMatchConfig.BlueAthletes.AthletesScore.CalculateScoreByDoubleGamJeomConditionToString()) + blueDiff + tempsum).ToString();
                            }
                        }
                        if (redGamJeomList.Count != 0)
                        {
                            if (redGamJeomList.Last().Value == 2)
                            {
                                int tempsum = 0;
                                foreach (var item in redGamJeomList)
                                {
                                    tempsum += item.Value;
                                }
                                int redGamJeonCount = redGamJeomList.Count();
                                int redGamJeomCount = MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesScore.GamJeom;
                                int redDiff = Math.Abs(redGamJeomCount - redGamJeonCount);
                                this.redScoreLabel.Text = (int.Parse(newMatchConfig.RedAthletes.AthletesScore.CalculateScoreByDoubleGamJeomConditionToString()) + redDiff + tempsum).ToString();
                            }
                        }
                    }
                }
            }
            // The closing steps run on every path, including when no penalty was applied.
            // WinStateContext is called only during rest time, while
            // AutomaticDecisionContext(true) always runs.
            BlueAddPointButton.Focusable = false;
            if (IsResttime)
            {
                WinStateContext();
            }
            AutomaticDecisionContext(true);
        }

        /// <summary>
        /// 下一回合，并判断是否还有有下一回合
        /// </summary>
        private void isEnableNextRound()
        {
            // Dispatcher.Invoke runs the check synchronously on the UI thread, so it can be called
            // from non-UI threads before the button is touched.
            this.Dispatcher.Invoke((Action)(() =>
            {
                // Rounds is converted with Convert.ToInt32, which throws if it is not numeric. For
                // example, with Rounds 3, currentRound 2 enables the button, while currentRound 3
                // or higher disables it.
                if (!(currentRound < Convert.ToInt32(MatchRoundRuleDetermineContext.Instance.roundConfig.Rounds)))
                {
                    NextRoundButton.IsEnabled = false;
                }
                else
                {
                    NextRoundButton.IsEnabled = true;
                }
            }));

        }

        /// <summary>
        /// The red-side penalty action mirrors the blue one but changes BlueAthletes.AthletesScore.
        /// It adds doubles to blueGamJeomList, logs RED_* tags with the amount in the
        /// second-to-last slot, and sends the Opponent variants of the match actions.
        /// </summary>
        public void RedAddPointButtonPQ(int gamjeomNum)
        {
            DeviceUtils.PlaySounds(MatchRoundRuleDetermineContext.Instance.soundsPath.WhenGameJeomPath, true);
            var newMatchConfig = MatchRoundRuleDetermineContext.Instance.newMatchConfig;
            // As in the blue method, pre-penalty totals and GamJeom values for both sides are
            // saved before anything changes.
            blueTotalScore_prev = MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesScore.ToInt();
            redTotalScore_prev = MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesScore.ToInt();
            blueTotalScore_prev_gamJeom = newMatchConfig.BlueAthletes.AthletesScore.GamJeom;
            redTotalScore_prev_gamJeom = newMatchConfig.RedAthletes.AthletesScore.GamJeom;
            //加入总分模式下的感谢点判定
            if (true)
            {
                if (!IsGoldenMatch)
                {
                    if (AppSettingHelper.GetSettingString("UseDoubleGamJeom") == "0")
                    {

                        MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesScore.GamJeom += 1;
                        MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesScore.GamJeomCount += 1;//当局计数分                               
                        matchPortPara.AddLogParameterToList("RED_ADD_GAME_JEON", 0, 0, 0, 0, 0, 1, 0);
                        pMainWindow.WTMatchActionPosition();
                        // Opponent action names distinguish a red-side penalty from a blue-side
                        // one in the OVR and TVG messages. matchStatus is reset to Normal right
                        // after sending.
                        matchStatus = Model.AppModel.WT.Enum.MatchAction.OpponentGamJeonYC.ToString();
                        pMainWindow.SendMatchInfoToWTOVR(null);
                        pMainWindow.SendInfoBroadcastToWTTVG(null);
                        matchStatus = Model.AppModel.WT.Enum.MatchAction.Normal.ToString();
                    }
                    else if (AppSettingHelper.GetSettingString("UseDoubleGamJeom") == "1")
                    {
                        // Rest-time and clock rules match the blue method. Rest time uses the
                        // requested amount directly; otherwise only gamjeomNum 2 at 0:10 or less
                        // gives a double.
                        if (IsResttime)
                        {
                            if (gamjeomNum == 2)
                            {
                                MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesScore.GamJeom += 1;
                                MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesScore.GamJeomCount += 1;
                                AddBlueGamJeomList(2);
                                matchPortPara.AddLogParameterToList("RED_ADD_DOUBLE_GAM_JEOM", 0, 0, 0, 0, 0, 2, 0);
                                pMainWindow.WTMatchActionPosition();
                                matchStatus = Model.AppModel.WT.Enum.MatchAction.OpponentDoubleGamJeonYC.ToString();
                                pMainWindow.SendMatchInfoToWTOVR(null);
                                pMainWindow.SendInfoBroadcastToWTTVG(null);
                                matchStatus = Model.AppModel.WT.Enum.MatchAction.Normal.ToString();
                            }
                            else if (gamjeomNum == 1)
                            {
                                MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesScore.GamJeom += 1;
                                MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesScore.GamJeomCount += 1;
                                matchPortPara.AddLogParameterToList("RED_ADD_GAME_JEON", 0, 0, 0, 0, 0, 1, 0);
                                pMainWindow.WTMatchActionPosition();
                                matchStatus = Model.AppModel.WT.Enum.MatchAction.OpponentGamJeonYC.ToString();
                                pMainWindow.SendMatchInfoToWTOVR(null);
                                pMainWindow.SendInfoBroadcastToWTTVG(null);
                                matchStatus = Model.AppModel.WT.Enum.MatchAction.Normal.ToString();
                            }
                        }
                        else
                        {
                            // For example, a double requested at 0:09 is recorded as a double with
                            // a blue list entry, while the same request at 0:12 becomes a single
                            // with no list entry.
                            if (gameMinute == 0 && gameSecond <= 10 && gamjeomNum == 2)
                            {
                                MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesScore.GamJeom += 1;
                                MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesScore.GamJeomCount += 1;
                                AddBlueGamJeomList(2);
                                matchPortPara.AddLogParameterToList("RED_ADD_DOUBLE_GAM_JEOM", 0, 0, 0, 0, 0, 2, 0);
                                pMainWindow.WTMatchActionPosition();
                                matchStatus = Model.AppModel.WT.Enum.MatchAction.OpponentDoubleGamJeonYC.ToString();
                                pMainWindow.SendMatchInfoToWTOVR(null);
                                pMainWindow.SendInfoBroadcastToWTTVG(null);
                                matchStatus = Model.AppModel.WT.Enum.MatchAction.Normal.ToString();
                            }
                            else
                            {
                                MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesScore.GamJeom += 1;
                                MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesScore.GamJeomCount += 1;
                                matchPortPara.AddLogParameterToList("RED_ADD_GAME_JEON", 0, 0, 0, 0, 0, 1, 0);
                                pMainWindow.WTMatchActionPosition();
                                matchStatus = Model.AppModel.WT.Enum.MatchAction.OpponentGamJeonYC.ToString();
                                pMainWindow.SendMatchInfoToWTOVR(null);
                                pMainWindow.SendInfoBroadcastToWTTVG(null);
                                matchStatus = Model.AppModel.WT.Enum.MatchAction.Normal.ToString();
                            }
                        }
                    }
                    // Penalty labels are crossed here too: RedGamJeomLabel shows BlueAthletes
                    // values. This matches the blue method, so both buttons leave the labels in
                    // the same layout.
                    if (MatchRoundRuleDetermineContext.Instance.roundConfig.IsTotalScore)
                        RedGamJeomLabel.Content = newMatchConfig.BlueAthletes.AthletesScore.GamJeomCount;
                    else
                        RedGamJeomLabel.Content = newMatchConfig.BlueAthletes.AthletesScore.GamJeom;
                    if (MatchRoundRuleDetermineContext.Instance.roundConfig.IsTotalScore)
                        BlueGamJeomLabel.Content = newMatchConfig.RedAthletes.AthletesScore.GamJeomCount;
                    else
                        BlueGamJeomLabel.Content = newMatchConfig.RedAthletes.AthletesScore.GamJeom;
                }
                else
                {
                    // The golden round adds one GoldGamJeom to the blue athlete and sends the
                    // single-penalty opponent action whatever gamjeomNum is.
                    MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesScore.GoldGamJeom += 1;
                    RedGamJeomLabel.Content = newMatchConfig.BlueAthletes.AthletesScore.GoldGamJeom;
                    BlueGamJeomLabel.Content = newMatchConfig.RedAthletes.AthletesScore.GoldGamJeom;
                    matchPortPara.AddLogParameterToList("RED_ADD_GAME_JEON", 0, 0, 0, 0, 0, 1, 0);
                    pMainWindow.WTMatchActionPosition();
                    matchStatus = Model.AppModel.WT.Enum.MatchAction.OpponentGamJeonYC.ToString();
                    pMainWindow.SendMatchInfoToWTOVR(null);
                    pMainWindow.SendInfoBroadcastToWTTVG(null);
                    matchStatus = Model.AppModel.WT.Enum.MatchAction.Normal.ToString();
                }
                if (MatchRoundRuleDetermineContext.Instance.roundConfig.IsTotalScore)// 总分模式下的count统计  
                {
                    if (IsGoldenMatch)
                    {
                        if (AppSettingHelper.GetSettingString("MatchClassification") == "0")
                        {
                            blueScoreLabel.Text = newMatchConfig.BlueAthletes.AthletesScore.ToString();
                            redScoreLabel.Text = newMatchConfig.RedAthletes.AthletesScore.ToString();
                        }
                        else if (AppSettingHelper.GetSettingString("MatchClassification") == "1")
                        {
                            // With classification "1", the score labels redraw only when the blue
                            // athlete's GoldGamJeom reaches exactly 2. This mirrors the
                            // red-athlete check in the blue method.
                            if (MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesScore.GoldGamJeom == 2)
                            {
                                blueScoreLabel.Text = newMatchConfig.BlueAthletes.AthletesScore.ToString();
                                redScoreLabel.Text = newMatchConfig.RedAthletes.AthletesScore.ToString();
                            }
                        }
                    }
                    else
                    {
                        blueScoreLabel.Text = newMatchConfig.BlueAthletes.AthletesScore.ToString();
                        redScoreLabel.Text = newMatchConfig.RedAthletes.AthletesScore.ToString();
                    }
                }
                else//分项模式下的count统计
                {
                    if (gamjeomNum == 1)
                    {
                        // Both list counts are written to the console before the labels are
                        // computed.
                        Console.WriteLine(blueGamJeomList.Count());
                        Console.WriteLine(redGamJeomList.Count());
                        if (AppSettingHelper.GetSettingString("UseDoubleGamJeom") == "0")
                        {
                            blueScoreLabel.Text = newMatchConfig.BlueAthletes.AthletesScore.ToString();
                            redScoreLabel.Text = newMatchConfig.RedAthletes.AthletesScore.ToString();
                        }
                        else if (AppSettingHelper.GetSettingString("UseDoubleGamJeom") == "1")
                        {
                            // Same formula as the blue method, for both sides. Each label is base
                            // + |GamJeom - doubles| + doubles * 2.
                            int blueGamJeonCount = blueGamJeomList.Count();
                            int blueGamJeomCount = MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesScore.GamJeom;
                            int blueDiff = Math.Abs(blueGamJeomCount - blueGamJeonCount);
                            this.blueScoreLabel.Text = (int.Parse(newMatchConfig.BlueAthletes.AthletesScore.CalculateScoreByDoubleGamJeomConditionToString()) + blueDiff + blueGamJeonCount * 2).ToString();

                            int redGamJeonCount = redGamJeomList.Count();
                            int redGamJeomCount = MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesScore.GamJeom;
                            int redDiff = Math.Abs(redGamJeomCount - redGamJeonCount);
                            this.redScoreLabel.Text = (int.Parse(newMatchConfig.RedAthletes.AthletesScore.CalculateScoreByDoubleGamJeomConditionToString()) + redDiff + redGamJeonCount * 2).ToString();
                        }
                    }
                    else if (gamjeomNum == 2)
                    {
                        // Each side is checked on its own. One label can update while the other
                        // keeps its old text if only one side's newest list entry is a double.
                        if (blueGamJeomList.Count != 0) //如果GamJeomList不为空
                        {
                            if (blueGamJeomList.Last().Value == 2)//最后一个是两个减分，即双减分
                            {
                                int tempsum = 0;
                                foreach (var item in blueGamJeomList)
                                {
                                    tempsum += item.Value;
                                }
                                int blueGamJeonCount = blueGamJeomList.Count();
                                int blueGamJeomCount = MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesScore.GamJeom;
                                int blueDiff = Math.Abs(blueGamJeomCount - blueGamJeonCount);
                                this.blueScoreLabel.Text = (int.Parse(newMatchConfig.BlueAthletes.AthletesScore.CalculateScoreByDoubleGamJeomConditionToString()) + blueDiff + tempsum).ToString();
                            }
                        }
                        if (redGamJeomList.Count != 0)
                        {
                            if (redGamJeomList.Last().Value == 2)
                            {
                                int tempsum = 0;
                                foreach (var item in redGamJeomList)
                                {
                                    tempsum += item.Value;
                                }
                                int redGamJeonCount = redGamJeomList.Count();
                                int redGamJeomCount = MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesScore.GamJeom;
                                int redDiff = Math.Abs(redGamJeomCount - redGamJeonCount);
                                this.redScoreLabel.Text = (int.Parse(newMatchConfig.RedAthletes.AthletesScore.CalculateScoreByDoubleGamJeomConditionToString()) + redDiff + tempsum).ToString();
                            }
                        }
                    }
                }
            }
            RedAddPointButton.Focusable = false;
            if (IsResttime)
            {
                WinStateContext();
            }
            AutomaticDecisionContext(true);
        }

        /// <summary>
        /// 左侧按钮点击加感谢点
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RedAddPointButton_Click(object sender, RoutedEventArgs e)
        {

            // In non-total scoring during rest time, a confirmation dialog decides the action.
            // Elsewhere, the match-running flags decide it.
            if (!MatchRoundRuleDetermineContext.Instance.roundConfig.IsTotalScore && IsResttime)
            {
                WarnDialog warnDialog = new WarnDialog();
                warnDialog.Owner = this;
                // ShowDialog blocks until the dialog closes. A false or null result skips both
                // branches, so rednext is not incremented.
                if (warnDialog.ShowDialog() == true)
                {
                    // Only num 1 applies a penalty, and it is always a single one.
                    if (warnDialog.num == 1)
                    {
                        RedAddPointButtonPQ(1);
                    }
                    else//1.取消 2.扣一点
                    {
                        // Any num other than 1 only increments rednext.
                        rednext++;//取消点击不进去，不执行任何代码块。
                    }
                }
            }
            else
            {
                // Both StartGame and isStartMatchRoundForGamJeom must be true for the click to
                // count. Otherwise the click only increments rednext. This handler only ever asks
                // for a single penalty.
                if (!StartGame || (!isStartMatchRoundForGamJeom)) rednext++;
                else
                {
                    RedAddPointButtonPQ(1);
                }
            }
        }


        /// <summary>
        /// The running index is incremented before use, so each new entry's key is one above the
        /// previous key, and the point value is stored as the pair's Value.
        /// </summary>
        public void AddBlueGamJeomList(int penaltyPoint)
        {
            blueGamJeomIndex++;
            blueGamJeomList.Add(new KeyValuePair<int, int>(blueGamJeomIndex, penaltyPoint));
        }
        public void AddRedGamJeomList(int penaltyPoint)
        {
            redGamJeomIndex++;
            redGamJeomList.Add(new KeyValuePair<int, int>(redGamJeomIndex, penaltyPoint));
        }
        /// <summary>
        /// Only the newest entry is removed, and nothing happens on an empty list. The index is not
        /// rolled back: with keys 1 and 2, removing one and adding again gives key 3.
        /// </summary>
        public void RemoveBlueGamJeomList()
        {
            if (blueGamJeomList.Count > 0)
            {
                blueGamJeomList.RemoveAt(blueGamJeomList.Count - 1);
                Console.WriteLine(blueGamJeomList);
            }
        }
        public void RemoveRedGamJeomList()
        {
            if (redGamJeomList.Count > 0)
            {
                redGamJeomList.RemoveAt(redGamJeomList.Count - 1);
                Console.WriteLine(redGamJeomList);
            }
        }
        /// <summary>
        /// Clearing empties the list but leaves blueGamJeomIndex as it was, so keys keep counting
        /// from the last value.
        /// </summary>
        private void ClearBlueGamJeomList()
        {
            blueGamJeomList.Clear();
        }
        private void ClearRedGamJeomList()
        {
            redGamJeomList.Clear();
        }
        private void BlueChangeButton_Click(object sender, RoutedEventArgs e)
        {

        }

        private void RedChangeButton_Click(object sender, RoutedEventArgs e)
        {

        }

        private void blueVideoQuate_Click(object sender, RoutedEventArgs e)
        {

        }

        private void BtnTechnicalReview_Click(object sender, RoutedEventArgs e)
        {

            // Technical review plays its sound, sets IsIVR and switches the replay icon through a
            // relative image URI. It also sets the static PointScoreWindow.enumQuate to Indexes
            // before anything else reads it.
            DeviceUtils.PlaySounds(MatchRoundRuleDetermineContext.Instance.soundsPath.TechMettingPath, true);
            IsIVR = true;
            ITechnicalReviewReplayIcon.Source = new BitmapImage(new Uri(@"/Images/NewImages/luxiang.png", UriKind.Relative));
            PointScoreWindow.enumQuate = ChangeScoresEnum.Indexes;
            // The review panels are made visible synchronously through the dispatcher, so they are
            // shown before logging and button creation go on.
            pMainWindow.Dispatcher.Invoke(new Action(() =>
            {
                BuMu.Visibility = Visibility.Visible;
                SpTechnicalReview.Visibility = Visibility.Visible;
            }));
            matchPortPara.AddLogParameterToList("TECHNICAL_REVIEW", 0, 0, 0, 0, 0, 0, 0);
            BtnTechnicalReview.Focusable = false;
            // CreatePointScoreButton runs last, after the panels are visible and the
            // TECHNICAL_REVIEW log entry has been added.
            CreatePointScoreButton();
        }
    }
}
