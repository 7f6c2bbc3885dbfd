/*
 * Keeps the simulator window's scoreboard lists in step with judge approvals and records match
 * events for logging. The methods work on MainWindow.pMainWindow's blue and red score ListViews,
 * whose items are StateExt.ScoreContent objects. They set judge flags, labels, backgrounds and
 * score flags on those items, or remove items, and most of these writes go through the main
 * window's Dispatcher. AddLogParameterToList turns each event into a MatchInfo and a SQLite
 * parameter array: the array is appended to matchProcessContext.listLogParameters, and the
 * MatchInfo can be queued to SendToOVRList. loadData restores the hit levels and referee count
 * from the simulator hit level row with id 1 and enables the judge buttons to match. The
 * StartProcess methods run endless background sweeps that drop unscored punch icons.
 */
using SelreLin.Data.Core.DataService;
using SelreLin.MatchService;
using SelreLin.Model.AppModel;
using SelreLin.Untiy;
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using StateExt = SelreLin.Untiy.StateExt;
using LogExt = SelreLin.Untiy.LogExt;
using UtilsExt = SelreLin.Untiy.UtilsExt;

namespace SelreLin.UI
{
    /// <summary>
    /// HardwareSimulatorWindow.xaml 的交互逻辑
    /// </summary>
    public partial class HardwareSimulatorWindow : Window
    {
        /// <summary>
        /// Waits one second, then walks every red score item. Technique hits are marked as approved
        /// by judges 1 and 2, with a colour and Corner value for each kind. Head and trunk icons
        /// without a technique flag have their approvals cleared. When UsePunch is 1, punch icons
        /// not approved by both judges are removed. Because it is async void, callers cannot await
        /// it.
        /// </summary>
        private async void ReviewRedScoreRecordWhen2Judges()
        {
            // The delay runs before any item is read, so items added during that second are
            // included in the walk.
            await Task.Delay(1000);
            // Count is re-read on every pass, so removals made in the punch branch shorten the
            // loop.
            for (int i = 0; i < MainWindow.pMainWindow.RedAddScoreListView.Items.Count; i++)
            {
                // Items are expected to be StateExt.ScoreContent; any other item gives null here,
                // and the flag checks below would then throw.
                var redScoreItemNeedReview = MainWindow.pMainWindow.RedAddScoreListView.Items[i] as StateExt.ScoreContent;
                // The branches are checked in order: head, body, punch, then four-point. An item
                // flagged as both head and body technique takes only the head branch.
                if (redScoreItemNeedReview.IsHeadTech || redScoreItemNeedReview.IsBodyTech || redScoreItemNeedReview.IsPunchTech || redScoreItemNeedReview.IsBodyTechSKick)
                {
                    if (redScoreItemNeedReview.IsHeadTech)//头部旋转击打复审
                    {
                        // Each branch writes its fields inside Dispatcher.Invoke, so bound
                        // properties change on the UI thread. Invoke blocks until the update is
                        // done, so the next item is handled only after this one.
                        MainWindow.pMainWindow.Dispatcher.Invoke(new Action(() =>
                        {
                            redScoreItemNeedReview.IsJudge1 = true;
                            redScoreItemNeedReview.IsJudge2 = true;
                            redScoreItemNeedReview.judge1 = "1";
                            redScoreItemNeedReview.judge2 = "2";
                            redScoreItemNeedReview.judge1Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#00ff00"));
                            redScoreItemNeedReview.judge2Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#00ff00"));
                            // Corner is 2 for head, body and four-point technique hits; the punch
                            // technique branch uses 80 instead.
                            redScoreItemNeedReview.Corner = 2;
                            redScoreItemNeedReview.IsGetScore = true;
                            redScoreItemNeedReview.IsSensor = true;
                        }));

                    }
                    else if (redScoreItemNeedReview.IsBodyTech)//躯干旋转击打得分显示
                    {
                        MainWindow.pMainWindow.Dispatcher.Invoke(new Action(() =>
                        {
                            redScoreItemNeedReview.IsJudge1 = true;
                            redScoreItemNeedReview.IsJudge2 = true;
                            redScoreItemNeedReview.judge1 = "1";
                            redScoreItemNeedReview.judge2 = "2";
                            redScoreItemNeedReview.judge1Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#00ff00"));
                            redScoreItemNeedReview.judge2Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#00ff00"));
                            redScoreItemNeedReview.Corner = 2;
                            redScoreItemNeedReview.IsGetScore = true;
                            redScoreItemNeedReview.IsSensor = true;
                        }));

                    }
                    else if (redScoreItemNeedReview.IsPunchTech)//拳技术击打得分显示
                    {
                        MainWindow.pMainWindow.Dispatcher.Invoke(new Action(() =>
                        {
                            redScoreItemNeedReview.IsJudge1 = true;
                            redScoreItemNeedReview.IsJudge2 = true;
                            redScoreItemNeedReview.judge1 = "1";
                            redScoreItemNeedReview.judge2 = "2";
                            // Punch technique uses yellow backgrounds, where head and body use
                            // "#00ff00" and four-point hits use "#da54e5".
                            redScoreItemNeedReview.judge1Background = new SolidColorBrush(Colors.Yellow);
                            redScoreItemNeedReview.judge2Background = new SolidColorBrush(Colors.Yellow);
                            redScoreItemNeedReview.Corner = 80;
                            redScoreItemNeedReview.IsGetScore = true;
                            redScoreItemNeedReview.IsSensor = true;
                        }));
                    }
                    else if (redScoreItemNeedReview.IsBodyTechSKick)//腰身四分击打得分显示显示
                    {
                        MainWindow.pMainWindow.Dispatcher.Invoke(new Action(() =>
                        {
                            redScoreItemNeedReview.IsJudge1 = true;
                            redScoreItemNeedReview.IsJudge2 = true;
                            redScoreItemNeedReview.judge1 = "1";
                            redScoreItemNeedReview.judge2 = "2";
                            redScoreItemNeedReview.judge1Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#da54e5"));
                            redScoreItemNeedReview.judge2Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#da54e5"));
                            redScoreItemNeedReview.Corner = 2;
                            redScoreItemNeedReview.IsGetScore = true;
                            redScoreItemNeedReview.IsSensor = true;
                        }));
                    }
                }
                else if (!redScoreItemNeedReview.IsHeadTech && !redScoreItemNeedReview.IsBodyTech && !redScoreItemNeedReview.IsPunchTech && !redScoreItemNeedReview.IsBodyTechSKick)//其他情况显示
                {
                    MainWindow.pMainWindow.Dispatcher.Invoke(new Action(() =>
                    {//判断头部图标且未被检测为旋转旋转图标清零
                        // A head or trunk icon without a technique flag loses its approvals,
                        // labels, backgrounds and Corner. IsGetScore and IsSensor are still set
                        // true, as on technique hits.
                        if (redScoreItemNeedReview.imagepath == "/Images/NewImages/Helmetlogopink.png" || redScoreItemNeedReview.imagepath == "/Images/NewImages/trunklogobluesky.png")
                        {
                            redScoreItemNeedReview.IsJudge1 = false;
                            redScoreItemNeedReview.IsJudge2 = false;
                            redScoreItemNeedReview.judge1 = "";
                            redScoreItemNeedReview.judge2 = "";
                            redScoreItemNeedReview.judge1Background = null;
                            redScoreItemNeedReview.judge2Background = null;
                            redScoreItemNeedReview.Corner = 0;
                            redScoreItemNeedReview.IsGetScore = true;
                            redScoreItemNeedReview.IsSensor = true;
                        }//判断拳图标且非拳技术击打
                        else if (redScoreItemNeedReview.imagepath == "/Images/punch.png" && !redScoreItemNeedReview.IsPunchTech)
                        {
                            // The UsePunch setting is parsed on each matching item; a non-numeric
                            // value throws FormatException. Only the value 1 enables removal, and
                            // any other value leaves punch items untouched.
                            if (int.Parse(AppSettingHelper.GetSettingString("UsePunch")) == 1)
                            {
                                // An item approved by both judges is kept. The return leaves only
                                // the dispatched lambda, and the for loop goes on with the next
                                // index.
                                if (redScoreItemNeedReview.IsJudge1 == true && redScoreItemNeedReview.IsJudge2 == true)
                                {
                                    return;
                                }
                                else
                                {
                                    // Removing an item at index i moves the next item down into
                                    // that slot, so i is stepped back to review it.
                                    MainWindow.pMainWindow.RedAddScoreListView.Items.Remove(redScoreItemNeedReview);
                                    // Refresh makes the ListView re-render its items after the
                                    // removal.
                                    MainWindow.pMainWindow.RedAddScoreListView.Items.Refresh();
                                    i--;
                                }
                            }
                        }
                    }));
                }
            }
        }
        /// <summary>
        /// Looks at the last blue score record. If only one of the two right judges approved it,
        /// all approvals and the score flags on it are reset, unless it is a technique hit.
        /// </summary>
        private async void TraverseBlueScoreRecord()
        {
            // An empty list does nothing and skips the one-second wait.
            if (MainWindow.pMainWindow.BlueAddScoreListView.Items.Count != 0)
            {
                Console.WriteLine("++++++++++获取最后一个青方得分记录++++++++++");
                // Only the last record is inspected; earlier records are never changed here.
                var blueScoreRecord = MainWindow.pMainWindow.BlueAddScoreListView.Items[MainWindow.pMainWindow.BlueAddScoreListView.Items.Count - 1] as StateExt.ScoreContent;
                // The console dump shows the state before the delay, so the printed values can
                // differ from the ones tested afterwards.
                Console.WriteLine("1边是否存在：" + blueScoreRecord.IsRightJudge1.ToString());
                Console.WriteLine("2边是否存在：" + blueScoreRecord.IsRightJudge2.ToString());
                Console.WriteLine("1边名称：" + blueScoreRecord.judge1);
                Console.WriteLine("2边名称：" + blueScoreRecord.judge2);
                Console.WriteLine("1边背景色：" + blueScoreRecord.judge1Background?.ToString());
                Console.WriteLine("2边背景色：" + blueScoreRecord.judge2Background?.ToString());
                Console.WriteLine("是否得分：" + blueScoreRecord.IsGetScore.ToString());
                Console.WriteLine("是否感应：" + blueScoreRecord.IsSensor.ToString());
                Console.WriteLine("是否头部旋转：" + blueScoreRecord.IsHeadTech.ToString());
                Console.WriteLine("是否躯干旋转：" + blueScoreRecord.IsBodyTech.ToString());
                Console.WriteLine("是否残疾人4分旋转：" + blueScoreRecord.IsBodyTechSKick.ToString());
                Console.WriteLine("图标的路径：" + blueScoreRecord.imagepath);
                // The test below runs one second later. If the second judge approves within that
                // second, both flags are true and the record is kept.
                await Task.Delay(1000);
                // This is an exclusive-or on the two judge flags. For example, IsRightJudge1 true
                // and IsRightJudge2 false resets the record, while both true or both false leaves
                // it alone. IsPunchTech is not part of the exemption below.
                if ((blueScoreRecord.IsRightJudge1 && !blueScoreRecord.IsRightJudge2) || (!blueScoreRecord.IsRightJudge1 && blueScoreRecord.IsRightJudge2))
                {
                    // Technique hits (head, body or spinning) keep their approval and score.
                    if (!(blueScoreRecord.IsHeadTech || blueScoreRecord.IsBodyTech || blueScoreRecord.IsBodyTechSKick))
                    {
                        // Unlike the red review, this reset also sets IsGetScore and IsSensor to
                        // false, so the record counts as neither sensed nor scored.
                        MainWindow.pMainWindow.Dispatcher.Invoke(new Action(() =>
                        {
                            blueScoreRecord.IsRightJudge1 = false;
                            blueScoreRecord.IsRightJudge2 = false;
                            blueScoreRecord.judge1 = "";
                            blueScoreRecord.judge2 = "";
                            blueScoreRecord.judge1Background = null;
                            blueScoreRecord.judge2Background = null;

                            blueScoreRecord.Corner = 0;
                            blueScoreRecord.IsGetScore = false;
                            blueScoreRecord.IsSensor = false;
                        }));
                    }

                }
            }
        }
        private async void TraverseRedScoreRecord()
        {
        }
        /// <summary>
        /// Sets the fourteen stored click times back to null, meaning no recorded click. They are
        /// the shared blue and red judge buttons plus the J1 to J3 TKick and SKick buttons on both
        /// sides.
        /// </summary>
        private void ClearTimeRecord()
        {
            lastBtnBlueJudgeClick = null;
            lastBtnRedJudgeClick = null;
            lastBtnJ1BlueTKickClick = null;
            lastBtnJ2BlueTKickClick = null;
            lastBtnJ3BlueTKickClick = null;
            lastBtnJ1RedTKickClick = null;
            lastBtnJ2RedTKickClick = null;
            lastBtnJ3RedTKickClick = null;
            lastBtnJ1BlueSKickClick = null;
            lastBtnJ2BlueSKickClick = null;
            lastBtnJ3BlueSKickClick = null;
            lastBtnJ1RedSKickClick = null;
            lastBtnJ2RedSKickClick = null;
            lastBtnJ3RedSKickClick = null;
        }

        /// <summary>
        /// 记分牌显示列表滚动到最后一条记录
        /// </summary>
        private void BlueScoreListViewToLast()
        {

            try
            {
                // Count - 1 selects the last record; on an empty list it is -1, which WPF treats
                // as no selection.
                MainWindow.pMainWindow.BlueAddScoreListView.SelectedIndex = MainWindow.pMainWindow.BlueAddScoreListView.Items.Count - 1;
                MainWindow.pMainWindow.BlueAddScoreListView.SelectedItem = MainWindow.pMainWindow.BlueAddScoreListView.SelectedIndex;
                MainWindow.pMainWindow.BlueAddScoreListView.ScrollIntoView(MainWindow.pMainWindow.BlueAddScoreListView.SelectedItem);

            }
            catch (Exception e)
            {
                // Any exception is logged rather than rethrown, so a failed scroll does not stop
                // the caller.
                LogExt.Log.Error(UtilsExt.MatchException.GetError(e));
            }

        }
        //红方得分滚动到最后一个
        private void RedScoreListViewToLast()
        {
            try
            {
                // Same steps as the blue version, applied to the red list.
                MainWindow.pMainWindow.RedAddScoreListView.SelectedIndex = MainWindow.pMainWindow.RedAddScoreListView.Items.Count - 1;
                MainWindow.pMainWindow.RedAddScoreListView.SelectedItem = MainWindow.pMainWindow.RedAddScoreListView.SelectedIndex;
                MainWindow.pMainWindow.RedAddScoreListView.ScrollIntoView(MainWindow.pMainWindow.RedAddScoreListView.SelectedItem);

            }
            catch (Exception e)
            {
                LogExt.Log.Error(UtilsExt.MatchException.GetError(e));
            }
        }

        /// <summary>
        /// Builds one match event. It fills a MatchInfo, sets the level field that matches Type,
        /// builds the Score text and adds the SQLite parameter set to the log list. AddType takes
        /// blueGetPoints when Type contains "BLUE", and redGetPoints otherwise.
        /// </summary>
        public void AddLogParameterToList(string Type, int judgeNumber, int judgePoints, int equHitType = 0, int equHitLevel = 0, int footLR = 0, int blueGetPoints = 0, int redGetPoints = 0, string info = "", bool noRfid = false, int plus = 0)
        {
            string Score = "";
            string WebLog = "";
            MatchInfo matchInfo = new MatchInfo()
            {
                type = Type,
                winner = "",
                winnerby = "",
                RoundWinner = judgeNumber,
                AddType = Type.Contains("BLUE") ? blueGetPoints : redGetPoints
            };
            // Only body, head and punch hit types set a level field, and the left-foot and
            // right-foot variants share the body or head field. Any other Type leaves all level
            // fields at their defaults.
            switch (Type)
            {
                case "BLUE_BODY_HIT":
                case "BLUE_LEFTFOOT_BODY_HIT":
                case "BLUE_RIGHTFOOT_BODY_HIT":
                    matchInfo.blueBodyLevel = equHitLevel;
                    break;

                case "RED_BODY_HIT":
                case "RED_LEFTFOOT_BODY_HIT":
                case "RED_RIGHTFOOT_BODY_HIT":
                    matchInfo.redBodyLevel = equHitLevel;
                    break;

                case "BLUE_HEAD_HIT":
                case "BLUE_LEFTFOOT_HEAD_HIT":
                case "BLUE_RIGHTFOOT_HEAD_HIT":
                    matchInfo.blueHeadLevel = equHitLevel;
                    break;

                case "RED_HEAD_HIT":
                case "RED_LEFTFOOT_HEAD_HIT":
                case "RED_RIGHTFOOT_HEAD_HIT":
                    matchInfo.redHeadLevel = equHitLevel;
                    break;

                case "BLUE_PUNCH_HIT":
                    matchInfo.bluePunchHitLevel = equHitLevel;
                    break;

                case "RED_PUNCH_HIT":
                    matchInfo.redPunchHitLevel = equHitLevel;
                    break;
            }

            // info is split on '-': element 0 becomes winner and element 1 becomes winnerby. For
            // example, "A-B" gives winner "A", winnerby "B" and WebLog "(A-B)". A non-empty info
            // with no dash throws IndexOutOfRangeException at infoArr[1].
            if (info != "")
            {
                string[] infoArr = null;
                WebLog = "(" + info + ")";
                infoArr = info.Split('-');

                matchInfo.type = Type;
                matchInfo.winner = infoArr[0];
                matchInfo.winnerby = infoArr[1];
            }

            // MATCH_FINISHED with total-score mode off records rounds won; for example, blue 2 and
            // red 1 gives "2-1" plus WebLog. Every other case joins the two AthletesScore values
            // through their string conversion.
            if (Type == "MATCH_FINISHED" && !StateExt.MatchRoundRuleDetermineContext.Instance.newMatchConfig.IsTotalScore)
            {
                Score = MainWindow.blueWinRoundCount + "-" + MainWindow.redWinRoundCount + WebLog;
            }
            else
            {
                Score = StateExt.MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesScore + "-" + StateExt.MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesScore + WebLog;
            }

            // The set has 15 parameters. EventTime keeps milliseconds after a colon. RoundTime
            // pads seconds to two digits, so minute 1 and second 5 gives "1:05".
            SQLiteParameter[] parameterTest = {
                    new SQLiteParameter("@id",null),
                    new SQLiteParameter("@p_id", StateExt.MatchRoundRuleDetermineContext.Instance.CURRENT_MATCH_ID),
                    new SQLiteParameter("@EventTime",  DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss:fff")),
                    new SQLiteParameter("@Round",  MainWindow.pMainWindow.currentRound),
                    new SQLiteParameter("@RoundTime",  MainWindow.gameMinute + ":" + MainWindow.gameSecond.ToString("00")),
                    new SQLiteParameter("@Type",  Type),
                    new SQLiteParameter("@JudgeNumber", judgeNumber),
                    new SQLiteParameter("@JudgePoints", judgePoints),
                    new SQLiteParameter("@EquHitType", equHitType),
                    new SQLiteParameter("@EquHitLevel", equHitLevel),
                    new SQLiteParameter("@FootLR", footLR),
                    new SQLiteParameter("@BlueScore", blueGetPoints),
                    new SQLiteParameter("@RedScore", redGetPoints),
                    new SQLiteParameter("@Score", Score),
                    new SQLiteParameter("@NotRfid",  noRfid),
                };

            // MATCH_FINISHED events are not sent to the OVR list from here, and no event is sent
            // while isUseWTDataProtocol is set. The log entry below is added in every case.
            if (Type != "MATCH_FINISHED")
            {
                if (!MainWindow.pMainWindow.isUseWTDataProtocol)
                {
                    // SendToOVRList runs on a thread-pool thread with matchInfo as its state, so
                    // this method returns without waiting for it.
                    System.Threading.ThreadPool.QueueUserWorkItem(MainWindow.pMainWindow.SendToOVRList, matchInfo);
                }
            }

            // The parameter array is only queued in memory here; nothing in this method runs a
            // database command.
            MainWindow.matchProcessContext.listLogParameters.Add(parameterTest);
        }

        private void loadData()
        {
            SimulatorHitLevelService service = new SimulatorHitLevelService();
            // Each column comes from a separate query for id 1. Rows[0] throws if that row does
            // not exist.
            var head = service.SelectSimulatorHitLevelById(1).Rows[0]["head"].ToString();
            var trunk = service.SelectSimulatorHitLevelById(1).Rows[0]["trunk"].ToString();
            var punch = service.SelectSimulatorHitLevelById(1).Rows[0]["punch"].ToString();
            // refereeNum must parse as an int; otherwise int.Parse throws before any text box is
            // filled.
            var refereeNumber = int.Parse(service.SelectSimulatorHitLevelById(1).Rows[0]["refereeNum"].ToString());
            this.TbHead.Text = head;
            this.TbTrunk.Text = trunk;
            this.TbPunch.Text = punch;
            judgeNumOption = refereeNumber;
            // Value 1 enables judge 1's buttons, value 2 enables judges 1 and 2, and value 3
            // enables all three. Each judge has punch, TKick and SKick buttons on both sides. Any
            // other value leaves the buttons and the radio-option flags as they were.
            switch (refereeNumber)
            {
                case 1:
                    IsjudgeNumOption1Checked = true;
                    BtnJ1BluePunch.IsEnabled = true;
                    BtnJ1BlueTKick.IsEnabled = true;
                    BtnJ1BlueSKick.IsEnabled = true;
                    BtnJ1RedPunch.IsEnabled = true;
                    BtnJ1RedTKick.IsEnabled = true;
                    BtnJ1RedSKick.IsEnabled = true;
                    BtnJ2BluePunch.IsEnabled = false;
                    BtnJ2BlueTKick.IsEnabled = false;
                    BtnJ2BlueSKick.IsEnabled = false;
                    BtnJ2RedPunch.IsEnabled = false;
                    BtnJ2RedTKick.IsEnabled = false;
                    BtnJ2RedSKick.IsEnabled = false;
                    BtnJ3BluePunch.IsEnabled = false;
                    BtnJ3BlueTKick.IsEnabled = false;
                    BtnJ3BlueSKick.IsEnabled = false;
                    BtnJ3RedPunch.IsEnabled = false;
                    BtnJ3RedTKick.IsEnabled = false;
                    BtnJ3RedSKick.IsEnabled = false;
                    break;
                case 2:
                    IsjudgeNumOption2Checked = true;
                    BtnJ1BluePunch.IsEnabled = true;
                    BtnJ1BlueTKick.IsEnabled = true;
                    BtnJ1BlueSKick.IsEnabled = true;
                    BtnJ1RedPunch.IsEnabled = true;
                    BtnJ1RedTKick.IsEnabled = true;
                    BtnJ1RedSKick.IsEnabled = true;
                    BtnJ2BluePunch.IsEnabled = true;
                    BtnJ2BlueTKick.IsEnabled = true;
                    BtnJ2BlueSKick.IsEnabled = true;
                    BtnJ2RedPunch.IsEnabled = true;
                    BtnJ2RedTKick.IsEnabled = true;
                    BtnJ2RedSKick.IsEnabled = true;
                    BtnJ3BluePunch.IsEnabled = false;
                    BtnJ3BlueTKick.IsEnabled = false;
                    BtnJ3BlueSKick.IsEnabled = false;
                    BtnJ3RedPunch.IsEnabled = false;
                    BtnJ3RedTKick.IsEnabled = false;
                    BtnJ3RedSKick.IsEnabled = false;
                    break;
                case 3:
                    IsjudgeNumOption3Checked = true;
                    BtnJ1BluePunch.IsEnabled = true;
                    BtnJ1BlueTKick.IsEnabled = true;
                    BtnJ1BlueSKick.IsEnabled = true;
                    BtnJ1RedPunch.IsEnabled = true;
                    BtnJ1RedTKick.IsEnabled = true;
                    BtnJ1RedSKick.IsEnabled = true;
                    BtnJ2BluePunch.IsEnabled = true;
                    BtnJ2BlueTKick.IsEnabled = true;
                    BtnJ2BlueSKick.IsEnabled = true;
                    BtnJ2RedPunch.IsEnabled = true;
                    BtnJ2RedTKick.IsEnabled = true;
                    BtnJ2RedSKick.IsEnabled = true;
                    BtnJ3BluePunch.IsEnabled = true;
                    BtnJ3BlueTKick.IsEnabled = true;
                    BtnJ3BlueSKick.IsEnabled = true;
                    BtnJ3RedPunch.IsEnabled = true;
                    BtnJ3RedTKick.IsEnabled = true;
                    BtnJ3RedSKick.IsEnabled = true;
                    break;
            }
            //初始化单选框，用户刚进去界面时为最后一次选择的单选框（在设置 IsjudgeNumOption*Checked 之后绑定，绑定才读到它们）
            this.DataContext = this;
            // LoadRulesBtn runs only after the DataContext binding is in place.
            LoadRulesBtn();
        }

        //检查三个判定器是否在2秒内同时被击打
        private void CheckAllBtnPressedInOneTime(string typeJ1, string typeJ2, string typeJ3, DateTime? lastBtnJ1Click, DateTime? lastBtnJ2Click, DateTime? lastBtnJ3Click)
        {
            // All three type strings must be non-empty and equal; a null type throws on Length.
            if (typeJ1.Length != 0 && typeJ2.Length != 0 && typeJ3.Length != 0 && (typeJ1 == typeJ2 && typeJ2 == typeJ3))//判断是否是同一个得分类型       
            {
                if (lastBtnJ1Click.HasValue && lastBtnJ2Click.HasValue && lastBtnJ3Click.HasValue)
                {
                    // The window is measured from the earliest click to the latest, whatever order
                    // the judges pressed in.
                    var clickTimes = new[] { lastBtnJ1Click.Value, lastBtnJ2Click.Value, lastBtnJ3Click.Value };
                    var earliestClick = clickTimes.Min();
                    var latestClick = clickTimes.Max();
                    // Example: clicks at 0.1 s, 1.5 s and 2.0 s span 1900 ms and show the message.
                    // A last click at 2.2 s spans 2100 ms and shows nothing.
                    if ((latestClick - earliestClick).TotalMilliseconds <= 2000)//判断是否在2秒内同时按下
                    {
                        MessageBox.Show("三个按钮在1秒内被按下！");
                        lastBtnJ1Click = null;
                        lastBtnJ2Click = null;
                        lastBtnJ3Click = null;
                    }
                }
            }
        }

        //拳模式删除没有击打受到裁判认可的图标
        private void RemovePunchModePunchIcon(string playerColor)
        {
            // Only the exact strings "Blue" and "Red" match; any other colour does nothing.
            if (playerColor == "Blue")
            {
                for (int i = 0; i < MainWindow.pMainWindow.BlueAddScoreListView.Items.Count; i++)
                {
                    StateExt.ScoreContent temp = null;
                    // The bound is checked again before indexing. An index outside the list leaves
                    // temp null, and the item is skipped.
                    if (i < MainWindow.pMainWindow.BlueAddScoreListView.Items.Count)
                    {
                        temp = MainWindow.pMainWindow.BlueAddScoreListView.Items[i] as StateExt.ScoreContent;
                    }
                    if (temp == null)
                    {
                        continue;
                    }
                    if (temp.imagepath == "/Images/punch.png")
                    {
                        // Each punch icon blocks the calling thread for one second before its
                        // flags are read, so a list with n punch icons takes about n seconds.
                        Task.Delay(1000).Wait();
                    }
                    // A punch icon that was sensed but not scored is removed, whether or not it is
                    // a punch technique. The removal goes through the Dispatcher, but the read at
                    // the top of the loop does not.
                    if (temp.imagepath == "/Images/punch.png" && temp.IsSensor == true && temp.IsGetScore == false)
                    {
                        MainWindow.pMainWindow.Dispatcher.Invoke(new Action(() =>
                        {
                            MainWindow.pMainWindow.BlueAddScoreListView.Items.Remove(temp);
                        }));
                        // Stepping i back makes the item that moved into slot i the next one read.
                        i--;
                    }
                }
            }
            else if (playerColor == "Red")
            {
                for (int i = 0; i < MainWindow.pMainWindow.RedAddScoreListView.Items.Count; i++)
                {
                    StateExt.ScoreContent temp = null;
                    if (i < MainWindow.pMainWindow.RedAddScoreListView.Items.Count)
                    {
                        // Same bound check and null skip as in the blue loop.
                        temp = MainWindow.pMainWindow.RedAddScoreListView.Items[i] as StateExt.ScoreContent;
                    }

                    if (temp == null)
                    {
                        continue;
                    }
                    if (temp.imagepath == "/Images/punch.png")
                    {
                        Task.Delay(1000).Wait();
                    }
                    // Same removal rule as for blue: sensed, unscored punch icons are removed.
                    if (temp.imagepath == "/Images/punch.png" && temp.IsSensor == true && temp.IsGetScore == false)
                    {
                        MainWindow.pMainWindow.Dispatcher.Invoke(new Action(() =>
                        {
                            MainWindow.pMainWindow.RedAddScoreListView.Items.Remove(temp);
                        }));
                        // Stepping i back keeps the shifted item from being skipped.
                        i--;
                    }
                }
            }
        }

        //开始线程删除记分板未得分的拳图标
        private async void StartProcessRemovePunchModeBluePunchIcon()
        {
            // The loop runs on a thread-pool thread and has no exit, so the awaiting method never
            // resumes after the await.
            await Task.Run(async () =>
            {
                while (true)
                {
                    // Pauses 100 ms between full sweeps of the list.
                    Thread.Sleep(100);
                    StateExt.ScoreContent temp = null;
                    // Count is fetched through the Dispatcher on every loop check, because the
                    // list belongs to the UI thread.
                    for (int i = 0; i < MainWindow.pMainWindow.Dispatcher.Invoke(() => MainWindow.pMainWindow.BlueAddScoreListView.Items.Count); i++)
                    {
                        // The list is read through the dispatcher. An index that is no longer in
                        // the list gives null and is skipped.
                        temp = MainWindow.pMainWindow.Dispatcher.Invoke(() => i < MainWindow.pMainWindow.BlueAddScoreListView.Items.Count ? MainWindow.pMainWindow.BlueAddScoreListView.Items[i] as StateExt.ScoreContent : null);
                        if (temp == null)
                        {
                            continue;
                        }
                        // Prints the index, icon path and the three flags of each item on every
                        // sweep.
                        Console.WriteLine("拳图标下标" + i + temp.imagepath);
                        Console.WriteLine(temp.IsSensor);
                        Console.WriteLine(temp.IsPunchTech);
                        Console.WriteLine(temp.IsGetScore);
                        // Unlike RemovePunchModePunchIcon, punch-technique items are excluded. A
                        // candidate is checked again after one second, so an item that is scored
                        // or marked as technique in that second is kept.
                        if (temp.imagepath == "/Images/punch.png" && temp.IsSensor == true && temp.IsGetScore == false && temp.IsPunchTech == false)
                        {
                            Task.Delay(1000).Wait();
                            if (temp.IsSensor == true && temp.IsGetScore == false && temp.IsPunchTech == false)
                            {
                                MainWindow.pMainWindow.Dispatcher.Invoke(new Action(() =>
                                {
                                    // i is not stepped back after the removal, so the item that
                                    // shifts into slot i is skipped in this sweep and examined in
                                    // the next one.
                                    MainWindow.pMainWindow.BlueAddScoreListView.Items.Remove(temp);
                                }));
                            }
                        }
                    }
                }
            });
        }
        //开始线程删除记分板未得分的拳图标
        private async void StartProcessRemovePunchModeRedPunchIcon()
        {
            // Same endless sweep as the blue version, on the red list and without the console
            // output.
            await Task.Run(async () =>
            {
                while (true)
                {
                    Thread.Sleep(100);

                    StateExt.ScoreContent temp = null;
                    for (int i = 0; i < MainWindow.pMainWindow.Dispatcher.Invoke(() => MainWindow.pMainWindow.RedAddScoreListView.Items.Count); i++)
                    {
                        // Items are read through the Dispatcher; an index outside the list gives
                        // null and is skipped.
                        temp = MainWindow.pMainWindow.Dispatcher.Invoke(() => i < MainWindow.pMainWindow.RedAddScoreListView.Items.Count ? MainWindow.pMainWindow.RedAddScoreListView.Items[i] as StateExt.ScoreContent : null);
                        if (temp == null)
                        {
                            continue;
                        }

                        // Same candidate test as for blue: a sensed, unscored, non-technique punch
                        // icon.
                        if (temp.imagepath == "/Images/punch.png" && temp.IsSensor == true && temp.IsGetScore == false && temp.IsPunchTech == false)
                        {
                            Task.Delay(1000).Wait();
                            // Checked again after the one-second wait, so an item that changed
                            // during it is kept.
                            if (temp.IsSensor == true && temp.IsGetScore == false && temp.IsPunchTech == false)
                            {
                                MainWindow.pMainWindow.Dispatcher.Invoke(new Action(() =>
                                {
                                    MainWindow.pMainWindow.RedAddScoreListView.Items.Remove(temp);
                                }));
                            }
                        }
                    }
                }
            });
        }


        /// <summary>
        /// Writes both athletes' scores to the main window labels. With UseDoubleGamJeom "0" the
        /// AthletesScore text is shown as is, and with "1" it is recomputed below. Any other value
        /// leaves both labels unchanged.
        /// </summary>
        private void ShowBlueAndRedScoreOnScoreboardByChosenGamJeomCondition()
        {

            var matchResult = StateExt.MatchRoundRuleDetermineContext.Instance.newMatchConfig;
            //判断参数是否开启双减点
            if (AppSettingHelper.GetSettingString("UseDoubleGamJeom") == "0")
            {
                MainWindow.pMainWindow.blueScoreLabel.Text = matchResult.BlueAthletes.AthletesScore + "";
                MainWindow.pMainWindow.redScoreLabel.Text = matchResult.RedAthletes.AthletesScore + "";
            }
            else if (AppSettingHelper.GetSettingString("UseDoubleGamJeom") == "1")
            {
                int bluegamjeom = MainWindow.pMainWindow.blueGamJeomList.Count();
                int redgamjeom = MainWindow.pMainWindow.redGamJeomList.Count();
                int blueResultGamjeom = matchResult.BlueAthletes.AthletesScore.GamJeom;
                int redResultGamjeom = matchResult.RedAthletes.AthletesScore.GamJeom;
                // This is the GamJeom total in the score minus the number of entries in the
                // window's GamJeom list.
                int blueEachGamJeom = blueResultGamjeom - bluegamjeom;
                int redEachGamJeom = redResultGamjeom - redgamjeom;
                // Example: the double-GamJeom string is "10", GamJeom is 3 and the list holds 2,
                // so each = 1 and the label shows 10 + 1 + 2*2 = 15. The string must parse as an
                // int.
                MainWindow.pMainWindow.blueScoreLabel.Text = (int.Parse(matchResult.BlueAthletes.AthletesScore.CalculateScoreByDoubleGamJeomConditionToString()) + blueEachGamJeom + bluegamjeom * 2).ToString();
                MainWindow.pMainWindow.redScoreLabel.Text = (int.Parse(matchResult.RedAthletes.AthletesScore.CalculateScoreByDoubleGamJeomConditionToString()) + redEachGamJeom + redgamjeom * 2).ToString();
            }
        }
    }
}
