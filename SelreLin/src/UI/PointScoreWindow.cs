/*
 * Lets an official review and correct a match's scores in a dialog, then push the result back to
 * the main match window before closing. The point, hit and sensor controls edit the shared match
 * state held in MatchRoundRuleDetermineContext.Instance, newGameConfig and the red and blue
 * score-content lists. CommitChangeScoreButton_Click compares the edited text boxes with stored
 * values to decide whether anything changed, and reports the IVR outcome through
 * JudgeIVRFinalStatus. It then forwards the queued log entries and rebuilds the main window's
 * score list views. BtnKyeShi_OnClick starts or ends a KyeShi countdown that KyeShiTimer_Tick
 * counts down, and both report through static MainWindow fields such as matchStatus, wtIVRRole and
 * IsIVR.
 */
namespace SelreLin.UI
{
    using DMSkin;
    using SelreLin.ConfigFile;
    using SelreLin.Device;
    using SelreLin.MatchService;
    using SelreLin.Model;
    using SelreLin.Model.AppModel;
    using SelreLin.Model.AppModel.WT;
    using SelreLin.Model.AppModel.WT.Enum;
    using SelreLin.Model.EventModel;
    using SelreLin.Untiy;
    using SelreLin.Untiy.Enum;
    using SelreLin.Untiy.EventExt;
    using SelreLin.Untiy.StateExt;
    using Microsoft.Win32;
    using Newtonsoft.Json;
    using NPOI.HSSF.UserModel;
    using NPOI.SS.UserModel;
    using NPOI.XSSF.UserModel;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using System.Management;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Interop;
    using System.Windows.Threading;
    using Microsoft.Practices.Unity;
    using System.Windows.Media.Media3D;
    using UI.EquTestWindow;
    using Application = System.Windows.Application;
    using System.Net.Sockets;

    /// <summary>
    /// PointScoreWindow.xaml 的交互逻辑
    /// </summary>
    public partial class PointScoreWindow
    {
        /// <summary>
        /// 确认记分牌数据修改
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CommitChangeScoreButton_Click(object sender, RoutedEventArgs e)
        {
            // The two branches share the change check, the WTOVR status send and the adjust-status
            // recording. Only the first branch reports the IVR outcome, raises sendChangeScore and
            // may close the KyeShi state; the second sets MainWindow.isChangedFromScoreBoard
            // instead.
            if (enumQuate != ChangeScoresEnum.AutomaticAdjudication)
            {
                bool cs = false;
                // cs becomes true when any of six shown values differs from its stored copy: both
                // scores, minute, second and both hit counts. The minute and second are compared
                // as strings, so with roundMinute 1 a text box holding "01" counts as a change
                // because "1" is not equal to "01".
                if (bluedang.Equals(BlueScoreLabel.Text) && reddang.Equals(RedScoreLabel.Text) && roundMinute.ToString().Equals(CurrentMatchMinuteText.Text) && roundSecond.ToString().Equals(CurrentMatchSecondText.Text) && bluehit_prev.Equals(Bluestrike.Text)
                    && redhit_prev.Equals(Redstrike.Text))
                {
                    cs = false;
                }
                else
                {
                    cs = true;
                }

                // Runs before the change event is raised, so the accepted or rejected IVR messages
                // go out before sendChangeScore subscribers see the change.
                JudgeIVRFinalStatus(cs);

                var changeScore = new ChangeEventArgs(cs, enumQuate);
                sendChangeScore(this, changeScore);
                // isAddFromScoreBoard holds cs only while the event and status calls run and is
                // set back to false after the adjust status has been recorded and cleared.
                isAddFromScoreBoard = cs;

                if (cs)
                {
                    // matchStatus is set to the adjusted status only around the
                    // SendMatchInfoToWTOVR call and is returned to NONE straight afterwards, so
                    // later sends do not carry it.
                    MainWindow.pMainWindow.WTMatchActionPosition();
                    MainWindow.matchStatus = MatchAction.ADJUSTED_REFEREE_MATCH_STATUS.ToString();
                    MainWindow.pMainWindow.SendMatchInfoToWTOVR();
                    MainWindow.matchStatus = MatchAction.NONE.ToString();
                }

                // The adjuct fields hold AdjustScoreboard names set by the point buttons, for
                // example ADJUST_REMOVE_RED_THEAD from Red_Head_Tech_Reduce. They are recorded
                // once and then cleared, so the next commit records only its own adjustments.
                RecordAdjustScoreboardStatus(adjuctBlueHead, adjuctBlueBody, adjuctBlueTHead, adjuctBlueTBody, adjuctBluePunch,
                    adjuctRedHead, adjuctRedBody, adjuctRedTHead, adjuctRedTBody, adjuctRedPunch,
                    adjuctBlueGamJeom, adjuctRedGamJeom,
                    adjuctBluePARATBody, adjuctBluePARASBody, adjuctRedPARATBody, adjuctRedPARASBody);

                ClearAdjustScoreboardStatus();
                isAddFromScoreBoard = false;

                // When the main interface has not started KyeShi, the button text is set to the
                // EndKyeShi resource so that the string comparison in BtnKyeShi_OnClick takes its
                // end branch. That branch clears IsIVR, hides GIVRKS, resets the button, sets the
                // timer type to NoTime and logs RESUME. The null sender and args are accepted
                // because the handler does not read them.
                if (MainWindow.isMainInterfaceKyeShiStart)
                {
                }
                else
                {
                    this.BtnKyeShi.Content = TryFindResource("EndKyeShi").ToString();
                    BtnKyeShi_OnClick(null, null);
                }
            }
            else //手动点击判罚
            {
                // Same six-value comparison as the first branch, for the second branch.
                bool cs = false;
                if (bluedang.Equals(BlueScoreLabel.Text) && reddang.Equals(RedScoreLabel.Text) && roundMinute.ToString().Equals(CurrentMatchMinuteText.Text) && roundSecond.ToString().Equals(CurrentMatchSecondText.Text) && bluehit_prev.Equals(Bluestrike.Text)
                    && redhit_prev.Equals(Redstrike.Text))
                {
                    cs = false;
                }
                else
                {
                    cs = true;
                }

                // This branch calls neither JudgeIVRFinalStatus nor sendChangeScore; it only flags
                // the main window that the scoreboard changed.
                MainWindow.isChangedFromScoreBoard = cs;
                isAddFromScoreBoard = cs;
                if (cs)
                {
                    MainWindow.pMainWindow.WTMatchActionPosition();
                    MainWindow.matchStatus = MatchAction.ADJUSTED_REFEREE_MATCH_STATUS.ToString();
                    MainWindow.pMainWindow.SendMatchInfoToWTOVR();
                    MainWindow.matchStatus = MatchAction.NONE.ToString();
                }

                RecordAdjustScoreboardStatus(adjuctBlueHead,adjuctBlueBody,adjuctBlueTHead,adjuctBlueTBody,adjuctBluePunch,
                    adjuctRedHead,adjuctRedBody,adjuctRedTHead,adjuctRedTBody,adjuctRedPunch,
                    adjuctBlueGamJeom,adjuctRedGamJeom,
                    adjuctBluePARATBody,adjuctBluePARASBody,adjuctRedPARATBody,adjuctRedPARASBody);

                ClearAdjustScoreboardStatus();
                isAddFromScoreBoard = false;

            }
            // Set on both paths, so the adjusted values are treated as penalty points from here
            // on.
            isGivePoints = true; //  判罚修改的分值作为罚分

            // During rest time the previous totals and previous gam-jeom totals held by this
            // window replace the main window's copies.
            if (MainWindow.IsResttime)
            {
                MainWindow.pMainWindow.blueTotalScore_prev = this.blueTotalScore_prev;
                MainWindow.pMainWindow.redTotalScore_prev = this.redTotalScore_prev;
                MainWindow.pMainWindow.blueTotalScore_prev_gamJeom = this.blueTotalScore_prev_gamJeom;
                MainWindow.pMainWindow.redTotalScore_prev_gamJeom = this.redTotalScore_prev_gamJeom;
            }

            // The event carries roundMinute1 and roundSecond1, which are separate fields from
            // roundMinute and roundSecond used in the change check above.
            var args = new MyEventArgs(new ChangesScore(roundMinute1, roundSecond1));
            // Log entries queued in TempLogList while editing reach matchPortPara only here, on
            // commit, in the order they were queued.
            foreach (var p in TempLogList)
            {
                matchPortPara.AddLogParameterToList(p.Type, p.judgeNumber, p.judgePoints, p.equHitType, p.equHitLevel, p.footLR, p.blueGetPoints, p.redGetPoints, p.info, p.noRfid, p.plus);
            }

            //设置比赛信息
            sendNewScoreToMainWindow(this, args);

            // Hit counts are copied to the main window as the text shown here, not re-read from
            // the match model.
            MainWindow.pMainWindow.TbBlueHitsNum.Text = Bluestrike.Text;
            MainWindow.pMainWindow.TbRedHitsNum.Text = Redstrike.Text;

            // An entry whose imagepath is empty marks an entry removed during editing (see
            // Red_Head_Tech_Reduce), so it is skipped when the blue list is rebuilt. When there
            // are no main entries the list is cleared directly, without going through the
            // Dispatcher.
            if (blueMainScoreContents.Count > 0)
            {
                MainWindow.pMainWindow.Dispatcher.Invoke((Action)(() =>
                {
                    MainWindow.pMainWindow.BlueAddScoreListView.Items.Clear();
                    foreach (var scoreContent in blueMainScoreContents)
                    {
                        if (scoreContent.imagepath != "")
                        {
                            MainWindow.pMainWindow.BlueAddScoreListView.Items.Add(scoreContent);
                        }
                    }
                }));
            }
            else
            {
                MainWindow.pMainWindow.BlueAddScoreListView.Items.Clear();
            }

            // New blue entries are added after the rebuilt main entries, so they appear at the end
            // of the list view.
            if (blueScoreContents.Count() > 0)
            {
                MainWindow.pMainWindow.Dispatcher.Invoke((Action)(() =>
                {
                    foreach (var scoreContent in blueScoreContents)
                    {
                        MainWindow.pMainWindow.BlueAddScoreListView.Items.Add(scoreContent);
                    }
                }));
            }

            // Red list rebuilt the same way as the blue one, again skipping entries with an empty
            // imagepath.
            if (redMainScoreContents.Count > 0)
            {
                MainWindow.pMainWindow.Dispatcher.Invoke((Action)(() =>
                {
                    MainWindow.pMainWindow.RedAddScoreListView.Items.Clear();
                    foreach (var scoreContent in redMainScoreContents)
                    {
                        if (scoreContent.imagepath != "")
                        {
                            MainWindow.pMainWindow.RedAddScoreListView.Items.Add(scoreContent);
                        }
                    }
                }));
            }
            else
            {
                MainWindow.pMainWindow.RedAddScoreListView.Items.Clear();
            }

            // New red entries are appended after the main red entries.
            if (redScoreContents.Count() > 0)
            {
                MainWindow.pMainWindow.Dispatcher.Invoke((Action)(() =>
                {
                    foreach (var scoreContent in redScoreContents)
                    {
                        MainWindow.pMainWindow.RedAddScoreListView.Items.Add(scoreContent);
                    }
                }));
            }


            // Clearing these Lists does not remove the ScoreContent objects already added to the
            // main window's list views; those views keep their own item references.
            blueScoreContents.Clear();
            redScoreContents.Clear();

            blueMainScoreContents.Clear();
            redMainScoreContents.Clear();

            // IsIVR is cleared before the dialog closes, so IsIVR() on a later open keeps
            // BtnKyeShi disabled until IsIVR is set again.
            MainWindow.IsIVR = false;
            this.Close();
        }

        /// <summary>
        /// IVR是否成功
        /// </summary>
        /// <param name="change"></param>
        public void JudgeIVRFinalStatus(bool change)
        {
            // Maps the requesting role and the change flag to one outcome. Athlete requests send
            // an accepted or rejected match status to WTOVR and a TVG broadcast; referee requests
            // only set a broadcast flag and broadcast. Each matched branch clears wtIVRRole, so a
            // second call does nothing, and any role value not listed, such as an empty one, does
            // nothing.
            if (change)
            {
                if (MainWindow.wtIVRRole == RequestIVRRole.ATHLETE_1.ToString())
                {
                    MainWindow.pMainWindow.WTMatchActionPosition();
                    MainWindow.matchStatus = MatchAction.ATHLETE_1_IVR_ACCEPTED.ToString();
                    MainWindow.pMainWindow.SendMatchInfoToWTOVR();
                    MainWindow.pMainWindow.SendInfoBroadcastToWTTVG();
                    // Only accepted requests add to the athlete's accepted count; the rejected
                    // branches below leave the counts unchanged.
                    MainWindow.wtAthlete1RoundIVRAcepted += 1;
                    MainWindow.wtIVRRole = "";
                    MainWindow.matchStatus = MatchAction.NONE.ToString();
                }
                else if (MainWindow.wtIVRRole == RequestIVRRole.ATHLETE_2.ToString())
                {
                    MainWindow.pMainWindow.WTMatchActionPosition();
                    MainWindow.matchStatus = MatchAction.ATHLETE_2_IVR_ACCEPTED.ToString();
                    MainWindow.pMainWindow.SendMatchInfoToWTOVR();
                    MainWindow.pMainWindow.SendInfoBroadcastToWTTVG();
                    MainWindow.wtAthlete2RoundIVRAcepted += 1;
                    MainWindow.wtIVRRole = "";
                    MainWindow.matchStatus = MatchAction.NONE.ToString();
                }
                else if (MainWindow.wtIVRRole == RequestIVRRole.REFEREE.ToString())
                {
                    // The referee outcome travels through wtUDPBroadcaseFlag rather than
                    // matchStatus and skips WTMatchActionPosition and the WTOVR send.
                    MainWindow.wtUDPBroadcaseFlag = "VR_REFEREE_ACCEPTED";
                    MainWindow.pMainWindow.SendInfoBroadcastToWTTVG();
                    MainWindow.wtIVRRole = "";
                    MainWindow.matchStatus = MatchAction.NONE.ToString();
                }
            }
            else
            {
                if (MainWindow.wtIVRRole == RequestIVRRole.ATHLETE_1.ToString())
                {
                    MainWindow.pMainWindow.WTMatchActionPosition();
                    MainWindow.matchStatus = MatchAction.ATHLETE_1_IVR_REJECTED.ToString();
                    MainWindow.pMainWindow.SendMatchInfoToWTOVR();
                    MainWindow.pMainWindow.SendInfoBroadcastToWTTVG();
                    MainWindow.wtIVRRole = "";
                    MainWindow.matchStatus = MatchAction.NONE.ToString();
                }
                else if (MainWindow.wtIVRRole == RequestIVRRole.ATHLETE_2.ToString())
                {
                    MainWindow.pMainWindow.WTMatchActionPosition();
                    MainWindow.matchStatus = MatchAction.ATHLETE_2_IVR_REJECTED.ToString();
                    MainWindow.pMainWindow.SendMatchInfoToWTOVR();
                    MainWindow.pMainWindow.SendInfoBroadcastToWTTVG();
                    MainWindow.wtIVRRole = "";
                    MainWindow.matchStatus = MatchAction.NONE.ToString();
                }
                else if (MainWindow.wtIVRRole == RequestIVRRole.REFEREE.ToString())
                {
                    MainWindow.wtUDPBroadcaseFlag = "VR_REFEREE_REJECTED";
                    MainWindow.pMainWindow.SendInfoBroadcastToWTTVG();
                    MainWindow.wtIVRRole = "";
                    MainWindow.matchStatus = MatchAction.NONE.ToString();
                }
            }
        }

        /// <summary>
        /// Moves a round win when the edit changes who leads, by comparing the previous totals with
        /// the new AthletesScore values. For example, previous blue 5 and red 3 with new blue 3 and
        /// red 4 gives blue one fewer win and red one more. Previous 4 and 4 with new 5 and 4 gives
        /// blue one win. Previous blue ahead with a new tie only takes the win away from blue.
        /// </summary>
        private void CalculationWin()
        {
            // The ToInt() results of the two AthletesScore objects serve as the new totals
            // compared below.
            int resultBlue = newGameConfig.BlueAthletes.AthletesScore.ToInt();
            int resultRed = newGameConfig.RedAthletes.AthletesScore.ToInt();

            if (blueTotalScore_prev > redTotalScore_prev)
            {
                if (resultBlue > resultRed)
                {

                }
                else if (resultBlue < resultRed)
                {
                    MainWindow.blueWinRoundCount -= 1;
                    MainWindow.redWinRoundCount += 1;
                }
                else
                {
                    MainWindow.blueWinRoundCount -= 1;
                }
            }
            else if (blueTotalScore_prev < redTotalScore_prev)
            {
                if (resultBlue > resultRed)
                {
                    MainWindow.blueWinRoundCount += 1;
                    MainWindow.redWinRoundCount -= 1;
                }
                else if (resultBlue < resultRed)
                {

                }
                else
                {
                    MainWindow.redWinRoundCount -= 1;
                }

            }
            else
            {
                if (resultBlue > resultRed)
                {
                    MainWindow.blueWinRoundCount += 1;

                }
                else if (resultBlue < resultRed)
                {
                    MainWindow.redWinRoundCount += 1;
                }
            }

        }

        //List显示列表
        public static void ShowDataInListView(DataTable dt, System.Windows.Forms.ListView lst)
        {
            // The WinForms ListView is emptied before the null check, so a null table leaves it
            // empty with no columns.
            lst.Clear();
            lst.AllowColumnReorder = true;
            lst.GridLines = true;
            int rows;
            int columns;
            DataRow dr = null;

            if (dt == null) return;

            rows = dt.Rows.Count;
            columns = dt.Columns.Count;
            for (int j = 0; j < columns; j++)
            {
                // Each column gets an equal share of the list width, using integer division: a
                // width of 400 with 3 columns gives 133 pixels per column.
                lst.Columns.Add(dt.Columns[j].Caption.Trim(), lst.Width / columns, System.Windows.Forms.HorizontalAlignment.Left);
            }
            if (rows == 0) return;
            for (int i = 0; i < rows; i++)
            {
                dr = dt.Rows[i];
                // The first cell becomes the item text and the other cells become sub-items.
                // Items[i] matches row i because the list was cleared above.
                lst.Items.Add(dr[0].ToString().Trim());
                for (int j = 1; j < columns; j++)
                {
                    lst.Items[i].SubItems.Add(dr[j].ToString().Trim());
                }
            }
        }

        /// <summary>
        /// 设置分数
        /// </summary>
        /// <param name="round">第几回</param>
        /// <param name="roundtime">回合时间</param>
        /// <param name="name">加分or减分</param>
        /// <param name="points">加分点数</param>
        /// <returns></returns>
        private string SetMatchMessage(string round, string roundtime, string name, string points)
        {
            // Example: round "2", roundtime "1:30", name "+" and points "1" give "●R2  1:30  +
            // 1", with two spaces between each part.
            return "●R" + round + "  " + roundtime + "  " + name + "  " + points;
        }

        /// <summary>
        /// 蓝色运动员加分按钮状态
        /// </summary>
        /// <param name="status"></param>
        private void BlueAddPointButtonStatus(bool status)
        {
            // Besides the blue point buttons, this group includes Red_Gam_Add and Blue_Gam_Reduce.
            // RedReducePointButtonStatus also sets these two buttons, so whichever of the two
            // methods runs last decides their state.
            Blue_Body_Add.IsEnabled = status;
            Blue_Head_Add.IsEnabled = status;
            Blue_Head_Tech_Add.IsEnabled = status;
            Blue_Body_Tech_Add.IsEnabled = status;
            Blue_Punch_Add.IsEnabled = status;
            Red_Gam_Add.IsEnabled = status;
            Blue_Gam_Reduce.IsEnabled = status;
        }
        /// <summary>
        /// 蓝色运动员减分按钮状态
        /// </summary>
        /// <param name="status"></param>
        private void BlueReducePointStatus(bool status)
        {
            // Blue_Gam_Add and Red_Gam_Reduce are shared with RedAddPointButtonStatus, so the
            // later of the two calls decides those buttons.
            Blue_Body_Reduce.IsEnabled = status;
            Blue_Head_Reduce.IsEnabled = status;
            Blue_Body_Tech_Reduce.IsEnabled = status;
            Blue_Head_Tech_Reduce.IsEnabled = status;
            Blue_Punch_Reduce.IsEnabled = status;
            Red_Gam_Reduce.IsEnabled = status;
            Blue_Gam_Add.IsEnabled = status;
        }

        /// <summary>
        /// 红色运动员加分按钮状态
        /// </summary>
        /// <param name="status"></param>
        private void RedAddPointButtonStatus(bool status)
        {
            // Shares Blue_Gam_Add and Red_Gam_Reduce with BlueReducePointStatus.
            Red_Body_Add.IsEnabled = status;
            Red_Head_Add.IsEnabled = status;
            Red_Head_Tech_Add.IsEnabled = status;
            Red_Body_Tech_Add.IsEnabled = status;
            Red_Punch_Add.IsEnabled = status;
            Blue_Gam_Add.IsEnabled = status;
            Red_Gam_Reduce.IsEnabled = status;
        }
        /// <summary>
        /// 红色运动员减分按钮状态
        /// </summary>
        /// <param name="status"></param>
        private void RedReducePointButtonStatus(bool status)
        {
            // Shares Blue_Gam_Reduce and Red_Gam_Add with BlueAddPointButtonStatus.
            Red_Body_Reduce.IsEnabled = status;
            Red_Head_Reduce.IsEnabled = status;
            Red_Body_Tech_Reduce.IsEnabled = status;
            Red_Head_Tech_Reduce.IsEnabled = status;
            Red_Punch_Reduce.IsEnabled = status;
            Blue_Gam_Reduce.IsEnabled = status;
            Red_Gam_Add.IsEnabled = status;
        }
        /// <summary>
        /// 开启传感器
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RoundTimeCommitButton_Copy_Click(object sender, RoutedEventArgs e) //检测传感器
        {
            // Without a connected receiver the handler shows a message and returns before
            // IsSensors is set.
            if (MainWindow.matchProcessContext.receiverOnlineStateEnum == ReceiverOnlineStateEnum.NoConnect)
            {
                MessageBox.Show(TryFindResource("UnConnectReceiver").ToString());
                return;
            }
            // IsSensors is set before the check window opens. ShowDialog blocks here until the
            // modal EquCheckWindow, centred on and owned by this window, is closed.
            MainWindow.IsSensors = true;
            EquCheckWindow equCheckWindow = new EquCheckWindow();
            equCheckWindow.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterOwner;
            equCheckWindow.Owner = this;
            equCheckWindow.ShowDialog();
        }
        /// <summary>
        /// 传感器回放成功
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RoundTimeCommitButton_Copy1_Click(object sender, RoutedEventArgs e)
        {
            // Several buttons and radio buttons write the same IsSensorsVideoSuccess flag, so the
            // last control used decides the value.
            MainWindow.IsSensorsVideoSuccess = true;
        }
        private void RoundTimeCommitButton_Copy3_MouseDown(object sender, MouseButtonEventArgs e)
        {
            MainWindow.IsSensorsVideoSuccess = true;
        }

        /// <summary>
        /// Mouse-down counterpart of the failed-replay choice.
        /// </summary>
        private void RoundTimeCommitButton_Copy4_MouseDown(object sender, MouseButtonEventArgs e)
        {
            MainWindow.IsSensorsVideoSuccess = false;
        }
        /// <summary>
        /// Radio-button counterparts of the success and failed choices; each writes the same static
        /// flag.
        /// </summary>
        private void SensorReplaySuccessRadio_Checked(object sender, RoutedEventArgs e)
        {
            MainWindow.IsSensorsVideoSuccess = true;
        }

        private void SensorReplayfailedRadio_Checked(object sender, RoutedEventArgs e)
        {
            MainWindow.IsSensorsVideoSuccess = false;
        }

        private void Red_Head_Tech_Reduce_Click(object sender, RoutedEventArgs e)
        {
            // JudgesCount is a setting string: "0" or "1" uses the single-list helper, "2" uses
            // the two-judge helper, and any other value is handled inline below.
            if (Equipment.Default.JudgesCount == "1" || Equipment.Default.JudgesCount == "0")
            {
                AddTechPointToScoreContentList(ScoreBoardEnum.Red.ToString(), ScoreBoardEnum.RedHeadTech.ToString(), AddReduceCutPointsEnum.Remove.ToString());
            }
            else if (Equipment.Default.JudgesCount == "2")//2裁判按照屏数判断判罚类型
            {
                AddTechPointToScoreContentListWhen2Judges(ScoreBoardEnum.Red.ToString(),ScoreBoardEnum.RedHeadTech.ToString(),AddReduceCutPointsEnum.Remove.ToString());
            }
            else
            {
                // A tech point is taken off only when the red head-tech score is at least one tech
                // value, so this path cannot push it below zero. With HeadTechScores 4 and
                // HeadTechPoints "2" the score becomes 2; with a score of 1 nothing is taken off.
                // The setting is parsed with int.Parse each time.
                if (newGameConfig.RedAthletes.AthletesScore.HeadTechScores >= int.Parse(rulesPoints.HeadTechPoints))
                {
                    adjuctRedTHead = AdjustScoreboard.ADJUST_REMOVE_RED_THEAD.ToString();
                    newGameConfig.RedAthletes.AthletesScore.HeadTechScores -= int.Parse(rulesPoints.HeadTechPoints);

                    // When no new red entries exist, the removal applies to the main entries. If
                    // redMainScoreContents is empty, a List is first built from the items in
                    // scoreRedPoint.
                    if (redScoreContents.Count() == 0)
                    {
                        _sc = redMainScoreContents;
                        if (_sc == null || _sc.Count == 0)
                        {
                            _sc = new List<ScoreContent>();
                            foreach (object s in scoreRedPoint)
                            {
                                _sc.Add(s as ScoreContent);
                            }
                        }

                        // Takes the most recent entry shown with the MYT image.
                        ScoreContent r = _sc.FindLast(b => b.imagepath == "/Images/MYT.png");

                        // With more than one entry the found entry is removed. With a single
                        // entry, that entry's imagepath is set to empty instead, and the commit
                        // handler skips it when rebuilding RedAddScoreListView.
                        if (_sc.Count > 1)
                        {
                            _sc.Remove(r);
                        }
                        else if (_sc.Count == 1)
                        {
                            _sc[0].imagepath = "";
                        }
                        // Storing _sc back makes a list built from scoreRedPoint the new main
                        // list.
                        redMainScoreContents = _sc;
                    }

                    // Queues a log entry whose red points are the negative of the head-tech value,
                    // for example -2 when HeadTechPoints is "2".
                    AddLogParameterToList(SetPoint.RED_HEAD_TECH_POINT.ToString(), 0, 0, 0, 0, 0, 0, -int.Parse(rulesPoints.HeadTechPoints), "", false, 0);
                }
                // Counts every press handled in this branch, including presses where the score was
                // too low to change.
                addListCount += 1;
                BlueScoreLabel.Text = newGameConfig.BlueAthletes.AthletesScore.ToString();
                RedScoreLabel.Text = newGameConfig.RedAthletes.AthletesScore.ToString();
                // Runs whether or not the score check passed. It removes the first new red entry
                // shown with the red tech or MYT image, so each press touches at most one of the
                // two lists.
                if (redScoreContents.Count() > 0)
                {
                    ScoreContent sc = redScoreContents.Find(red => red.imagepath == "/Images/RedTech.png" || red.imagepath == "/Images/MYT.png");
                    redScoreContents.Remove(sc);
                }
            }
        }
        /// <summary>
        /// 传感器回放失败
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RoundTimeCommitButton_Copy2_Click(object sender, RoutedEventArgs e)
        {
            MainWindow.IsSensorsVideoSuccess = false;
        }

        /// <summary>
        /// 蓝方Hit +1
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // When the round does not use total scoring, the hit goes to the athlete's HitCount in
            // newMatchConfig. Otherwise it goes to GoldenBlueHitCount, and only if
            // MatchClassification is "0" or a golden match is running; any other case changes
            // nothing.
            if (!MatchRoundRuleDetermineContext.Instance.roundConfig.IsTotalScore)
            {
                MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesScore.HitCount += 1;
                Bluestrike.Text = MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesScore.HitCount.ToString();
            }
            else
            {
                if (AppSettingHelper.GetSettingString("MatchClassification") == "0")//常规赛
                {
                    MatchRoundRuleDetermineContext.Instance.GoldenBlueHitCount += 1;
                    Bluestrike.Text = MatchRoundRuleDetermineContext.Instance.GoldenBlueHitCount.ToString();
                }
                else if (MainWindow.IsGoldenMatch)//金点赛=常规赛第一回合出现平局的情况
                {
                    MatchRoundRuleDetermineContext.Instance.GoldenBlueHitCount += 1;
                    Bluestrike.Text = MatchRoundRuleDetermineContext.Instance.GoldenBlueHitCount.ToString();
                }
                else
                {
                    return;
                }
            }
        }

        /// <summary>
        /// Decrements have no classification check and stop at zero, so the count never goes
        /// negative.
        /// </summary>
        private void Button_Click_1(object sender, RoutedEventArgs e)//蓝方Hit -1
        {
            if (!MatchRoundRuleDetermineContext.Instance.roundConfig.IsTotalScore)
            {
                if (MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesScore.HitCount > 0)
                {
                    MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesScore.HitCount -= 1;
                    Bluestrike.Text = MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesScore.HitCount.ToString();
                }
            }
            else
            {
                if (MatchRoundRuleDetermineContext.Instance.GoldenBlueHitCount > 0)
                {
                    MatchRoundRuleDetermineContext.Instance.GoldenBlueHitCount -= 1;
                    Bluestrike.Text = MatchRoundRuleDetermineContext.Instance.GoldenBlueHitCount.ToString();
                }
            }
        }
        /// <summary>
        /// Red Hit -1: same zero floor as the blue decrement, using the red counters.
        /// </summary>
        private void Button_Click_2(object sender, RoutedEventArgs e)
        {
            if (!MatchRoundRuleDetermineContext.Instance.roundConfig.IsTotalScore)
            {
                if (MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesScore.HitCount > 0)
                {
                    MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesScore.HitCount -= 1;
                    Redstrike.Text = MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesScore.HitCount.ToString();
                }
            }
            else
            {
                if (MatchRoundRuleDetermineContext.Instance.GoldenRedHitCount > 0)
                {
                    MatchRoundRuleDetermineContext.Instance.GoldenRedHitCount -= 1;
                    Redstrike.Text = MatchRoundRuleDetermineContext.Instance.GoldenRedHitCount.ToString();
                }
            }
        }
        /// <summary>
        /// 红方Hit +1
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Button_Click_3(object sender, RoutedEventArgs e)
        {
            // Mirror of the blue Hit +1, with the same classification and golden-match conditions.
            if (!MatchRoundRuleDetermineContext.Instance.roundConfig.IsTotalScore)
            {
                MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesScore.HitCount += 1;
                Redstrike.Text = MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesScore.HitCount.ToString();
            }
            else
            {
                if (AppSettingHelper.GetSettingString("MatchClassification") == "0")//常规赛
                {
                    MatchRoundRuleDetermineContext.Instance.GoldenRedHitCount += 1;
                    Redstrike.Text = MatchRoundRuleDetermineContext.Instance.GoldenRedHitCount.ToString();
                }
                else if (MainWindow.IsGoldenMatch) //金点赛
                {
                    MatchRoundRuleDetermineContext.Instance.GoldenRedHitCount += 1;
                    Redstrike.Text = MatchRoundRuleDetermineContext.Instance.GoldenRedHitCount.ToString();
                }
                else
                {
                    return;
                }
            }
        }

        /// <summary>
        /// BtnKyeShi is enabled only when an IVR is active and the main interface has not already
        /// started KyeShi.
        /// </summary>
        private void IsIVR()
        {
            if (MainWindow.IsIVR)
            {
                if (MainWindow.isMainInterfaceKyeShiStart)
                {
                    this.BtnKyeShi.IsEnabled = false;
                }
                else
                {
                    this.BtnKyeShi.IsEnabled = true;
                }
            }
            else
            {
                this.BtnKyeShi.IsEnabled = false;
            }
        }

        /// <summary>
        /// 开始结束经过按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void BtnKyeShi_OnClick(object sender, RoutedEventArgs e)
        {
            // The sound plays on every press, and then the button's current text decides whether
            // KyeShi starts or ends. Text matching neither resource plays the sound but changes no
            // state.
            DeviceUtils.PlaySounds(MatchRoundRuleDetermineContext.Instance.soundsPath.WhenKyongGoPath, true);
            if (BtnKyeShi.Content.ToString() == TryFindResource("KyeShi").ToString())//开始经过
            {
                // The label switches to EndKyeShi, so the next press of the same button takes the
                // end branch.
                this.BtnKyeShi.SetResourceReference(ContentProperty, "EndKyeShi");
                MainWindow.pMainWindow.GIVRKS.Visibility = Visibility.Visible;
                MainWindow.TimerStatus(PssEnum.TimeType.KyeShiTime);
                // The countdown starts from the configured KyeShi minute and second. TbIVRKSTime
                // first shows the minute alone, and updateIVRKyeShiUI replaces it at once with the
                // m:ss form.
                kyeshiMinute = Convert.ToInt32(MatchRoundRuleDetermineContext.Instance.roundConfig.KyeShiMinute);
                kyeshiSecond = Convert.ToInt32(MatchRoundRuleDetermineContext.Instance.roundConfig.KyeShiSecond);
                MainWindow.pMainWindow.TbIVRKSTime.Text = Convert.ToInt32(MatchRoundRuleDetermineContext.Instance.roundConfig.KyeShiMinute).ToString();
                updateIVRKyeShiUI();
                matchPortPara.AddLogParameterToList(SetPoint.KYE_SHI.ToString(), 0, 0, 0, 0, 0, 0, 0, "", false, 0);

                // IsKyeshi is written under a lock on _kyeshiStatus in both branches.
                lock (_kyeshiStatus)  IsKyeshi = true;
            }
            else if (BtnKyeShi.Content.ToString() == TryFindResource("EndKyeShi").ToString())//结束经过
            {
                // Ending KyeShi clears IsIVR, hides the panel, restores the KyeShi label and sets
                // the timer type to NoTime.
                MainWindow.IsIVR = false;
                MainWindow.pMainWindow.GIVRKS.Visibility = Visibility.Hidden;
                BtnKyeShi.SetResourceReference(ContentProperty, "KyeShi");
                lock (_kyeshiStatus)  IsKyeshi = false;
                MainWindow.TimerStatus(PssEnum.TimeType.NoTime);
                matchPortPara.AddLogParameterToList(SetPoint.RESUME.ToString(), 0, 0, 0, 0, 0, 0, 0, "", false, 0);
            }

            // Focusable is turned off after either branch.
            BtnKyeShi.Focusable = false;
        }

        //经过倒计时中UI显示
        private void updateIVRKyeShiUI()//经过倒计时UI刷新
        {
            // Minutes are shown without padding and seconds padded to two digits, so 1 minute 5
            // seconds shows as "1:05". The same text goes to the model and to the main window.
            KyeShiTimeIVRModel.roundTime.Time = (kyeshiMinute.ToString() + ":" + kyeshiSecond.ToString().PadLeft(2, '0')).ToString();
            MainWindow.pMainWindow.TbIVRKSTime.Text = kyeshiMinute.ToString() +":" + kyeshiSecond.ToString().PadLeft(2, '0');
        }

        private void KyeShiTimer_Tick(object sender, EventArgs e)//经过计时
        {
            // Counts down one second per tick. At 0:00 the tick ends KyeShi through
            // BtnKyeShi_OnClick on the Dispatcher and leaves both values at 0.
            RoundConfig roundConfig = MatchRoundRuleDetermineContext.Instance.roundConfig;
            if (kyeshiSecond == 0)
            {
                if (kyeshiMinute == 0)
                {
                    Dispatcher.Invoke(() =>
                    {
                        BtnKyeShi_OnClick(null, null);
                    });
                }
                else
                {
                    // A minute is borrowed when the seconds reach zero: 1:00 becomes 0:59.
                    kyeshiSecond = 59;
                    kyeshiMinute -= 1;
                }
            }
            else
            {
                kyeshiSecond -= 1;
            }

            // The warning sound plays whenever the seconds reach 15, whatever the minute, so a
            // countdown from 1:20 plays it at 1:15 and again at 0:15.
            if (kyeshiSecond == 15)
            {
                DeviceUtils.PlaySounds(MatchRoundRuleDetermineContext.Instance.soundsPath.Du, true);
            }

            // The display is refreshed on every tick through the Dispatcher, including the final
            // 0:00 tick.
            this.Dispatcher.Invoke(DispatcherPriority.Normal, new TimerDispatcherDelegate(this.updateIVRKyeShiUI));
        }
    }
}
