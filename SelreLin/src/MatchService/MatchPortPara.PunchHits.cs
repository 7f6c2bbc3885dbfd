/*
 * Handles punch-sensor and judge frames for the blue and red list views and the match log.
 * DParsingProPunch reads a sensor frame and checks its hit level against the configured threshold.
 * A hit at or above it credits the opposite side: it writes a command to the match port, logs a
 * row through AddLogParameterToList and adds a sensor ScoreContent to that side's list. The
 * Delete... methods run later, after a wait, and remove entries that did not score from a list
 * view. AddLogParameterToList builds one SQLiteParameter row per event, appends it to
 * matchProcessContext.listLogParameters, and may queue the event for SendToOVRList. Judge frames
 * are queued by SearchJudgePoints and taken off one at a time by SynchroJudgeMac1 or the
 * SynchroJudgeMac loop.
 */
using SelreLin.IMatchService;
using SelreLin.Untiy.StateExt;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using SelreLin.Communication.SerialPortContext;
using SelreLin.Untiy.UtilsExt;
using SelreLin.Untiy.LogExt;
using SelreLin.Untiy;
using SelreLin.Untiy.Enum;
using System.Linq;
using SelreLin.SerialPortContext;
using System.Data.SQLite;

namespace SelreLin.MatchService
{
    public partial class MatchPortPara:InitialPortPara,IMatchPortPara
    {
        //删除非有效击打
        private void DeleteNoEffictiveBluePunchNosynNew(Guid guid)
        {
            // Waits out the effective-punch window, then scans the blue list for entries tagged
            // with this guid. It removes the ones that did not score: a judge entry that fails
            // IsEffictive, or a sensor entry with IsGetScore still false. The wait blocks the
            // calling thread, and each list change is marshalled to the UI thread through
            // Dispatcher.Invoke.
            try
            {
                double pointStopJudge = DoubleHelper.GetPunchEffective();//获取无效击打时间
                // The window is in seconds and gets 100 ms added. For example, 0.5 s becomes 500 +
                // 100 = 600 ms of waiting before the scan.
                int tStopJudge = Convert.ToInt32(pointStopJudge * 1000) + 100;
                Task.Delay(tStopJudge).Wait();
                List<ScoreContent> scoreContentList = new List<ScoreContent>();
                for (int i = 0; i < MainWindow.pMainWindow.BlueAddScoreListView.Items.Count; i++)
                {
                    ScoreContent temp = MainWindow.pMainWindow.BlueAddScoreListView.Items[i] as ScoreContent;
                    // Only entries created with the same guid are checked, so entries from other
                    // hits are left alone.
                    if (temp == null || temp.Guid != guid) continue;
                    if (!temp.IsSensor)
                    {
                        // The argument to IsEffictive depends on judgeCounts: 1 when judgeCounts
                        // is 1, and 3 for any other value.
                        if (MainWindow.matchProcessContext.judgeCounts == 1)
                        {
                            if (!temp.IsEffictive(1))
                                MainWindow.pMainWindow.Dispatcher.Invoke(() => { MainWindow.pMainWindow.BlueAddScoreListView.Items.Remove(temp); });
                        }
                        else
                        {
                            if (!temp.IsEffictive(3))
                                MainWindow.pMainWindow.Dispatcher.Invoke(() => { MainWindow.pMainWindow.BlueAddScoreListView.Items.Remove(temp); });
                        }
                    }
                    else if (temp.IsSensor && !temp.IsGetScore) { MainWindow.pMainWindow.Dispatcher.Invoke(() => { MainWindow.pMainWindow.BlueAddScoreListView.Items.Remove(temp); }); }
                    // Runs once per visited item, matched or not, so the view is refreshed after
                    // every step of the scan.
                    MainWindow.pMainWindow.Dispatcher.Invoke(() => { MainWindow.pMainWindow.BlueAddScoreListView.Items.Refresh(); });
                }
                // Reached only when the scan finishes without an exception. The catch only logs,
                // so after a failure the flag keeps its current value.
                IsTestBluePoint = false;
            }
            catch (Exception ex)
            {
                Log.Error(MatchException.GetError(ex));
            }
        }
        /// <summary>
        /// Red counterpart of the blue method above, with the same wait, guid filter and removal
        /// rules, applied to RedAddScoreListView and resetting IsTestRedPoint.
        /// </summary>
        private void DeleteNoEffictiveRedPunchNosynNew(Guid guid)
        {
            try
            {
                double pointStopJudge = DoubleHelper.GetPunchEffective();//获取无效击打时间
                int tStopJudge = Convert.ToInt32(pointStopJudge * 1000) + 100;
                // Same timing as the blue side: the configured seconds times 1000, plus 100 ms.
                Task.Delay(tStopJudge).Wait();
                List<ScoreContent> scoreContentList = new List<ScoreContent>();
                for (int i = 0; i < MainWindow.pMainWindow.RedAddScoreListView.Items.Count; i++)
                {
                    ScoreContent temp = MainWindow.pMainWindow.RedAddScoreListView.Items[i] as ScoreContent;
                    if (temp == null || temp.Guid != guid) continue;
                    if (!temp.IsSensor)
                    {
                        if (MainWindow.matchProcessContext.judgeCounts == 1)
                        {
                            if (!temp.IsEffictive(1))
                                MainWindow.pMainWindow.Dispatcher.Invoke(() => { MainWindow.pMainWindow.RedAddScoreListView.Items.Remove(temp); });
                        }
                        else
                        {
                            if (!temp.IsEffictive(3))
                                MainWindow.pMainWindow.Dispatcher.Invoke(() => { MainWindow.pMainWindow.RedAddScoreListView.Items.Remove(temp); });
                        }
                    }
                    else if (temp.IsSensor && !temp.IsGetScore) { MainWindow.pMainWindow.Dispatcher.Invoke(() => { MainWindow.pMainWindow.RedAddScoreListView.Items.Remove(temp); }); }
                    MainWindow.pMainWindow.Dispatcher.Invoke(() => { MainWindow.pMainWindow.RedAddScoreListView.Items.Refresh(); });
                }
                // As on the blue side, this reset is skipped if the scan throws.
                IsTestRedPoint = false;
            }
            catch (Exception ex)
            {
                Log.Error(MatchException.GetError(ex));
            }
        }

        /// <summary>
        /// Walks the blue list and waits one second before each index. It removes entries whose
        /// imagepath is "/Images/RedPunch.png" and that are neither scored nor sensor entries. A
        /// list of n items therefore takes at least n seconds to walk.
        /// </summary>
        private void DeleteSatisfyBluePunchNosyn()
        {
            // Count is read again on every pass, so items removed during the waits shorten the
            // loop.
            for (int i = 0; i < MainWindow.pMainWindow.BlueAddScoreListView.Items.Count; i++)
            {
                Task.Delay(1000).Wait();
                ScoreContent temp = null;
                // The list can shrink during the one-second wait, so the index is checked again
                // before the item is read.
                if (i < MainWindow.pMainWindow.BlueAddScoreListView.Items.Count)
                {
                    temp = MainWindow.pMainWindow.BlueAddScoreListView.Items[i] as ScoreContent;
                }

                if (temp == null) continue;
                if (temp.imagepath == "/Images/RedPunch.png" && !temp.IsGetScore && !temp.IsSensor)
                {
                    MainWindow.pMainWindow.Dispatcher.Invoke(() => { MainWindow.pMainWindow.BlueAddScoreListView.Items.Remove(temp); });
                }
            }
        }
        /// <summary>
        /// Red counterpart of DeleteSatisfyBluePunchNosyn: the same one-second wait per index and
        /// the same imagepath, IsGetScore and IsSensor test, applied to RedAddScoreListView.
        /// </summary>
        private void DeleteSatisfyRedPunchNosyn()
        {
            for (int i = 0; i < MainWindow.pMainWindow.RedAddScoreListView.Items.Count; i++)
            {
                Task.Delay(1000).Wait();
                ScoreContent temp = null;
                if (i < MainWindow.pMainWindow.RedAddScoreListView.Items.Count)
                {
                    temp = MainWindow.pMainWindow.RedAddScoreListView.Items[i] as ScoreContent;
                }

                if (temp == null) continue;
                if (temp.imagepath == "/Images/RedPunch.png" && !temp.IsGetScore && !temp.IsSensor)
                {
                    MainWindow.pMainWindow.Dispatcher.Invoke(() => { MainWindow.pMainWindow.RedAddScoreListView.Items.Remove(temp); });
                }
            }
        }

       

        /// <summary>
        /// 专业击打解析
        /// </summary>
        /// <param name="ls"></param>
        private void DParsingProPunch(List<byte> ls)
        {
            // A frame whose hit level is at or above this configured threshold counts as a punch.
            // For example, with a threshold of 20, level 25 scores and level 15 only logs a
            // reason.
            int PunchHitLevel = MatchRoundRuleDetermineContext.Instance.newMatchConfig.PunchHitLevel;
            // Bytes 3–6 identify the body protector that was hit. These reads and the one for byte
            // 8 sit outside the try, so a frame shorter than 9 bytes throws to the caller instead
            // of being logged here.
            byte[] bodAvyRFID = new byte[] { ls[3], ls[4], ls[5], ls[6] };//穿着节目的护具編號
            // Byte 8 is the hit level, byte 9 is the tag-read flag and bytes 10–13 are the
            // striking tag; the later reads need at least 14 bytes.
            byte hitLevel = ls[8];
            bool isPlay = true;

            try
            {
                // A level of 0 returns at once, which also skips the score-label refresh and
                // AutomaticDecisionContext below.
                if (hitLevel == 0) return;
                // The red-side entry below carries this Guid, which is the key
                // DeleteNoEffictiveRedPunchNosynNew filters on.
                Guid PunchGuid = Guid.NewGuid();
                // Hex form of the striking tag, compared against the athletes' left- and
                // right-foot RFID lists when the hit is too weak.
                string tempRFID = SelreLin.Untiy.UtilsExt.CRC.ByteToHexStr(new byte[] { ls[10], ls[11], ls[12], ls[13] });
                string bodyRFID = SelreLin.Untiy.UtilsExt.CRC.ByteToHexStr(bodAvyRFID);
                if (ls[9] == 1)//读取到标签
                {
                    // A hit on the blue athlete's body device is credited to red, so this branch
                    // logs RED_ types and adds to the red list.
                    if (MainWindow.pMainWindow.blueUseBodyDevice.getDeviceName() == bodyRFID)//蓝方
                    {
                        if (hitLevel >= PunchHitLevel)
                        {
                            // Writes a command string made from a fixed prefix, judge 1's device
                            // name and a trailing byte to the match port.
                            ProtocolResolve.WriteToPort(MainWindow.matchPort, "a5160a" + MainWindow.pMainWindow.judge1Device.getDeviceName() + "03");
                            // RED_PUNCH_HIT is not one of the switch cases in
                            // AddLogParameterToList, so no level field is set on its MatchInfo. It
                            // is also not among the types counted for the golden-round total.
                            AddLogParameterToList("RED_PUNCH_HIT", 0, 0, 2, ls[8], 0, 0, 0);
                            if (isPlay)
                            {
                                prevRedPuhchTime = DateTime.Now;
                                // Holding psscontent0 keeps this addition from interleaving with
                                // other code that locks the same object, while Invoke runs the
                                // change on the UI thread.
                                lock (psscontent0)
                                {
                                    MainWindow.pMainWindow.RedAddScoreListView.Dispatcher.Invoke(() =>
                                    {
                                        MainWindow.pMainWindow.RedAddScoreListView.Items.Add(new ScoreContent { Guid = PunchGuid, imagepath = "/Images/punch.png", IsGetScore = false, SensorsTime = DateTime.Now, IsSensor = true, DeviceType = SelreLin.Untiy.Enum.PssEnum.DeviceType.Red, IsPunchTech = false });
                                        RedScrollIntoViewToLastItem();
                                    });
                                }
                                // Set only when the punch counted and its entry was added.
                                pro_red_bodyBypunchNew = true;
                            }
                        }
                        else
                        {
                            // Picks the reason text by which of red's foot-RFID lists contains the
                            // tag, falling back to a generic text when neither does.
                            if (MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.LeftFootRFIDs.Contains(tempRFID))
                            {
                                getPointReason = "Reason:RedLeft_NotHitBody(红方左脚击中青方躯干未得分) HitLevel<DefaultHitLevel:" + ls[8].ToString();
                            }
                            else if (MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.RightFootRFIDs.Contains(tempRFID))
                            {
                                getPointReason = "Reason:RedRight_NotHitBody(红方右脚击中青方躯干未得分) HitLevel<DefaultHitLevel:" + ls[8].ToString();
                            }
                            else
                            {
                                getPointReason = "Reason:Red_NotHitBody(红方脚部击中青方躯干未得分) HitLevel<DefaultHitLevel:" + ls[8].ToString();
                            }
                            pro_blue_body = false;
                            // The same type is logged for all three reason branches, with footLR 1
                            // and the raw level. Because the level is above 0 here, this row is
                            // counted in the golden-round total for red.
                            AddLogParameterToList("RED_LEFTFOOT_BODY_HIT", 0, 0, 2, ls[8], 1, 0, 0);
                        }
                        // The last argument is 2 on the blue-body branch and 1 on the red-body
                        // branch.
                        MainWindow.pMainWindow.DisplayHitLevel("Images/NewImages/trunklogobluesky.png", hitLevel, 2);
                        // In a golden match, red's hit count is recomputed from every log row so
                        // far, not incremented. Rows count when r[5] (Type) is a red body or head
                        // type, r[3] (Round) equals the current round and r[9] (EquHitLevel) is
                        // greater than 0.
                        if (MainWindow.IsGoldenMatch)
                        {
                            MainWindow.pMainWindow.Dispatcher.Invoke(
                                () =>
                                {
                                    var RedBodyHitsNum = MainWindow.matchProcessContext.listLogParameters.Count(r =>
                                    {
                                        return
                                        (r[5].Value.ToString() == "RED_BODY_HIT" ||
                                        r[5].Value.ToString() == "RED_LEFTFOOT_BODY_HIT" ||
                                        r[5].Value.ToString() == "RED_RIGHTFOOT_BODY_HIT" ||
                                        r[5].Value.ToString() == "RED_HEAD_HIT" ||
                                        r[5].Value.ToString() == "RED_LEFTFOOT_HEAD_HIT" ||
                                        r[5].Value.ToString() == "RED_RIGHTFOOT_HEAD_HIT")
                                         && r[3].Value.ToString() == MainWindow.pMainWindow.currentRound.ToString() &&
                                         Convert.ToInt32(r[9].Value.ToString()) > 0;
                                    });
                                    // Runs inside the Dispatcher.Invoke call, so the TextBlock is
                                    // set on the UI thread.
                                    MainWindow.pMainWindow.TbRedHitsNum.Text = RedBodyHitsNum.ToString();
                                }
                                );
                        }
                        else
                        {

                        }
                    }
                    else if (MainWindow.pMainWindow.redUseBodyDevice.getDeviceName() == bodyRFID)//红方
                    {
                        // A hit on the red athlete's body device is credited to blue, mirroring
                        // the branch above.
                        if (hitLevel >= PunchHitLevel)
                        {
                            ProtocolResolve.WriteToPort(MainWindow.matchPort, "a5160a" + MainWindow.pMainWindow.judge1Device.getDeviceName() + "03");
                            // This code sits inside the ls[9] == 1 branch, so this test holds and
                            // isPlay stays true.
                            if (ls[9] == 1)
                            {
                                blueFootStr = "BLUE_BODY_TECH_POINT";
                                AddLogParameterToList("BLUE_PUNCH_HIT", 0, 0, 2, ls[8], 0, 0, 0);
                            }
                            else
                            {
                                isPlay = false;
                            }
                            if (isPlay)
                            {
                                prevBluePunchTime = DateTime.Now;
                                lock (psscontent0)
                                {

                                    MainWindow.pMainWindow.BlueAddScoreListView.Dispatcher.Invoke(() =>
                                    {
                                        // This entry is created without a Guid, unlike the red
                                        // entry, so it is not tagged with PunchGuid.
                                        MainWindow.pMainWindow.BlueAddScoreListView.Items.Add(new ScoreContent { imagepath = "/Images/punch.png", IsGetScore = false, SensorsTime = DateTime.Now, IsSensor = true, DeviceType = SelreLin.Untiy.Enum.PssEnum.DeviceType.Blue, IsPunchTech = false });
                                        BlueScrollIntoViewToLastItem();
                                    });
                                }
                                pro_blue_bodyBypunchNew = true;
                            }
                        }
                        else
                        {
                            if (MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.LeftFootRFIDs.Contains(tempRFID))
                            {
                                getPointReason = "Reason:BlueLeft_NotHitBody(青方左脚击中红方躯干未得分) HitLevel<DefaultHitLevel:" + ls[8].ToString();
                            }
                            else if (MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.RightFootRFIDs.Contains(tempRFID))
                            {
                                getPointReason = "Reason:BlueRight_NotHitBody(青方右脚击中红方躯干未得分) HitLevel<DefaultHitLevel:" + ls[8].ToString();
                            }
                            else
                            {
                                getPointReason = "Reason:Blue_NotHitBody(青方脚部击中红方躯干未得分) HitLevel<DefaultHitLevel:" + ls[8].ToString();
                            }
                            pro_red_body = false;
                            // As on the red side, the same type is logged whatever the foot lookup
                            // found, and it is counted in blue's golden-round total.
                            AddLogParameterToList("BLUE_LEFTFOOT_BODY_HIT", 0, 0, 2, ls[8], 1, 0, 0);
                        }
                        MainWindow.pMainWindow.DisplayHitLevel("Images/NewImages/trunklogobluesky.png", hitLevel, 1);
                        if (MainWindow.IsGoldenMatch)
                        {
                            MainWindow.pMainWindow.Dispatcher.Invoke(
                                () =>
                                {
                                    var BlueBodyHitsNum = MainWindow.matchProcessContext.listLogParameters.Count(r =>
                                    {
                                        return
                                        (r[5].Value.ToString() == "BLUE_BODY_HIT" ||
                                        r[5].Value.ToString() == "BLUE_LEFTFOOT_BODY_HIT" ||
                                        r[5].Value.ToString() == "BLUE_RIGHTFOOT_BODY_HIT" ||
                                        r[5].Value.ToString() == "BLUE_HEAD_HIT" ||
                                        r[5].Value.ToString() == "BLUE_LEFTFOOT_HEAD_HIT" ||
                                        r[5].Value.ToString() == "BLUE_RIGHTFOOT_HEAD_HIT") && r[3].Value.ToString() == MainWindow.pMainWindow.currentRound.ToString() &&
                                         Convert.ToInt32(r[9].Value.ToString()) > 0;
                                    });
                                    // Set on the UI thread from the count taken over the whole log
                                    // list.
                                    MainWindow.pMainWindow.TbBlueHitsNum.Text = BlueBodyHitsNum.ToString();
                                }
                                );
                        }
                        else
                        {
                        }
                    }


                }
                else if (ls[9] == 0)
                {
                    // No-tag frames are logged only when matchLogWriteLevel is 0, and the
                    // protector id decides which type is written.
                    if (MainWindow.matchLogWriteLevel == 0)
                    {
                        if (MainWindow.pMainWindow.blueUseBodyDevice.getDeviceName() == bodyRFID)
                        {
                            AddLogParameterToList("BLUE_BODY_NO_READ_TAG", 0, 0, 0, 0, 0, 0, 0);
                        }
                        else if (MainWindow.pMainWindow.redUseBodyDevice.getDeviceName() == bodyRFID)
                        {
                            AddLogParameterToList("RED_BODY_NO_READ_TAG", 0, 0, 0, 0, 0, 0, 0);
                        }
                        else if (MainWindow.pMainWindow.blueUseHeadDevice.getDeviceName() == bodyRFID)
                        {
                            AddLogParameterToList("BLUE_HEAD_NO_READ_TAG", 0, 0, 0, 0, 0, 0, 0);
                        }
                        else if (MainWindow.pMainWindow.redUseBodyDevice.getDeviceName() == bodyRFID)
                        {
                            AddLogParameterToList("RED_HEAD_NO_READ_TAG", 0, 0, 0, 0, 0, 0, 0);
                        }
                    }
                }
                // Refreshes both score labels from the config: the blue one through BeginInvoke
                // without waiting, the red one through Invoke, which waits. A failure here is
                // logged and does not stop the calls below.
                try
                {
                    MainWindow.pMainWindow.blueScoreLabel.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        MainWindow.pMainWindow.blueScoreLabel.Text = MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesScore.ToString();
                    }));
                    MainWindow.pMainWindow.redScoreLabel.Dispatcher.Invoke(new Action(() =>
                    {
                        MainWindow.pMainWindow.redScoreLabel.Text = MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesScore.ToString();
                    }));
                    MainWindow.pMainWindow.Dispatcher.Invoke(new Action(() =>
                    {
                    }));
                }
                catch (Exception ex)
                {
                    Log.Error(MatchException.GetError(ex));
                }
                // Runs for every frame with a non-zero level, whether it scored, missed the
                // threshold or read no tag.
                MainWindow.pMainWindow.AutomaticDecisionContext(true);

                // getPointReason is a field set only in the below-threshold branches, so this logs
                // whatever value it holds at this point.
                Log.Info(getPointReason);
            }
            catch (Exception ex)
            {
                Log.Error(MatchException.GetError(ex));
            }
        }

        /// <summary>
        /// Selects the last blue item and scrolls it into view. It is called from inside a
        /// Dispatcher.Invoke, so it runs on the UI thread.
        /// </summary>
        private void BlueScrollIntoViewToLastItem()
        {
            try
            {
                // On an empty list this sets SelectedIndex to -1, and the guard below skips
                // setting SelectedItem.
                MainWindow.pMainWindow.BlueAddScoreListView.SelectedIndex = MainWindow.pMainWindow.BlueAddScoreListView.Items.Count - 1;
                if (MainWindow.pMainWindow.BlueAddScoreListView.SelectedIndex >= 0)
                    MainWindow.pMainWindow.BlueAddScoreListView.SelectedItem = MainWindow.pMainWindow.BlueAddScoreListView.Items[MainWindow.pMainWindow.BlueAddScoreListView.SelectedIndex];
                MainWindow.pMainWindow.BlueAddScoreListView.ScrollIntoView(MainWindow.pMainWindow.BlueAddScoreListView.SelectedItem);
            }
            catch (Exception ex)
            {
                Log.Error(MatchException.GetError(ex));
            }
        }

        /// <summary>
        /// Red counterpart of BlueScrollIntoViewToLastItem, with the same empty-list behaviour.
        /// </summary>
        private void RedScrollIntoViewToLastItem()
        {
            try
            {
                MainWindow.pMainWindow.RedAddScoreListView.SelectedIndex = MainWindow.pMainWindow.RedAddScoreListView.Items.Count - 1;
                if (MainWindow.pMainWindow.RedAddScoreListView.SelectedIndex >= 0)
                    MainWindow.pMainWindow.RedAddScoreListView.SelectedItem = MainWindow.pMainWindow.RedAddScoreListView.Items[MainWindow.pMainWindow.RedAddScoreListView.SelectedIndex];
                MainWindow.pMainWindow.RedAddScoreListView.ScrollIntoView(MainWindow.pMainWindow.RedAddScoreListView.SelectedItem);
            }
            catch (Exception ex)
            {
                Log.Error(MatchException.GetError(ex));
            }
        }

        /// <summary>
        /// 添加成绩到列表中
        /// </summary>
        /// <param name="Type"></param>
        /// <param name="judgeNumber"></param>
        /// <param name="judgePoints"></param>
        /// <param name="equHitType"></param>
        /// <param name="equHitLevel"></param>
        /// <param name="blueGetPoints"></param>
        /// <param name="redGetPoints"></param>
        /// <param name="footLR"></param>
        public void AddLogParameterToList(string Type, int judgeNumber = 0, int judgePoints = 0, int equHitType = 0,
            int equHitLevel = 0, int footLR = 0, int blueGetPoints = 0, int redGetPoints = 0, string info = "", bool noRfid = false, int plus = 0)
        {
            // Builds one log row and an OVR message for a match event. The row's parameter order
            // fixes the indexes that the golden-round counts read.
            string scoreStr = "";
            string resultInfo = "";
            // AddType uses blueGetPoints when Type contains "BLUE" and redGetPoints otherwise. For
            // example, "BLUE_PUNCH_HIT" takes blueGetPoints, while "MATCH_FINISHED" takes
            // redGetPoints.
            MatchInfo matchInfo = new MatchInfo()
            {
                type = Type,
                winner = "",
                winnerby = "",
                RoundWinner = judgeNumber,
                AddType = Type.Contains("BLUE") ? blueGetPoints : redGetPoints
            };
            #region 判断等级
            // At most one of the four level fields is set. Types outside these cases, such as the
            // punch types, leave all four unset.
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
            }
            #endregion
            // info must hold at least one '-'. For example, "A-B" gives winner "A", winnerby "B"
            // and the score suffix "(A-B)". Text with no '-' makes strarray[1] throw.
            if (info != "")
            {
                string[] strarray = null;
                resultInfo = "(" + info + ")";
                strarray = info.Split('-');
                matchInfo.type = Type;
                matchInfo.winner = strarray[0];
                matchInfo.winnerby = strarray[1];
            }
            // For MATCH_FINISHED in a rounds-based match, the score is rounds won, e.g. "2-1".
            // Every other case uses the athletes' running scores, e.g. "5-3", in blue-red order
            // with any "(info)" appended.
            if (Type == "MATCH_FINISHED" && !MatchRoundRuleDetermineContext.Instance.newMatchConfig.IsTotalScore)
                scoreStr = MainWindow.blueWinRoundCount.ToString() + "-" + MainWindow.redWinRoundCount.ToString() + resultInfo;
            else
                scoreStr = MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesScore.ToString() + "-" + MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesScore.ToString() + resultInfo;
            // The parameter order is fixed. Column 3 is Round, column 5 is Type and column 9 is
            // EquHitLevel, and the golden-round counts read those indexes.
            SQLiteParameter[] para =
                       {
                             new SQLiteParameter("@id",null),
                             new SQLiteParameter("@p_id",MatchRoundRuleDetermineContext.Instance.CURRENT_MATCH_ID),
                                     new SQLiteParameter("@EventTime",DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss:fff")),
                                     new SQLiteParameter("@Round",MainWindow.pMainWindow.currentRound),
                                     new SQLiteParameter("@RoundTime",MainWindow.gameMinute.ToString()+":"+MainWindow.gameSecond.ToString("00")),
                                     new SQLiteParameter("@Type",Type),
                                     new SQLiteParameter("@JudgeNumber",judgeNumber),
                                     new SQLiteParameter("@JudgePoints",judgePoints),
                                     new SQLiteParameter("@EquHitType",equHitType),
                                     new SQLiteParameter("@EquHitLevel",equHitLevel),
                                     new SQLiteParameter("@FootLR",footLR),
                                     new SQLiteParameter("@BlueScore",blueGetPoints),
                                     new SQLiteParameter("@RedScore",redGetPoints),//原始分数
                                     new SQLiteParameter("@Score",scoreStr),//组合分数
                                     new SQLiteParameter("@NotRfid",noRfid)
                        };

            // MATCH_FINISHED is never sent. Other events are sent only when the WT data protocol
            // is off, on a thread-pool thread, so the order in which queued sends run is not
            // guaranteed.
            if (Type != "MATCH_FINISHED")
            {
                if (!MainWindow.pMainWindow.isUseWTDataProtocol)
                {
                    //如果使用WT数据协议就不弹分
                    //执行队列方法
                    System.Threading.ThreadPool.QueueUserWorkItem(MainWindow.pMainWindow.SendToOVRList, matchInfo);
                }
            }
            // The row is appended to the in-memory list, which is the list the golden-round counts
            // scan.
            MainWindow.matchProcessContext.listLogParameters.Add(para);
           

        }

        #region 拳击有效打击


        /// <summary>
        /// 取出裁判信息
        /// </summary>
        /// <param name="ls"></param>
        public void SearchJudgePoints(List<byte> judgePointLs)
        {
            // Only queues the frame; it is decoded later by SynchroJudgeMac or SynchroJudgeMac1.
            judgePortLs.Add(judgePointLs);
        }
        /// <summary>
        /// 解析裁判信息
        /// </summary>
        /// <param name="ls"></param>
        public void GetJudgeInfo(List<byte> judgePointLs)
        {
            // Bytes 3–6 are the judge device id and byte 7 is passed to ReadJudgePoints_old, so
            // the frame needs at least 8 bytes.
            string judgeStr = CRC.ByteArrayToHexString(new byte[] { judgePointLs[3], judgePointLs[4], judgePointLs[5], judgePointLs[6] });
            ReadJudgePoints_old((byte)judgePointLs[7], judgeStr);
        }

        /// <summary>
        /// 同步裁判信息设备1
        /// </summary>
        public void SynchroJudgeMac1()
        {
            // Single-shot form of SynchroJudgeMac: when something is queued, it prints the queue,
            // takes one frame and decodes it the same way as GetJudgeInfo.
            if (judgePortLs.Count > 0)
            {
                Console.WriteLine("数量2：" + judgePortLs.Count.ToString());
                Console.WriteLine("截取裁判号1步：" + judgePortLs?.ToString());
                foreach (var ArrList in judgePortLs)
                {
                    //使用 string.Join 方法，以 ", " 作为分隔符连接 byte 类型对象的字符串表示形式
                    string result = string.Join(", ", ArrList);
                    Console.WriteLine("输出字符list进入1:::::" + result);
                }
                string ccs = string.Join(", ", judgePortLs);
                Console.WriteLine("输出字符进入1" + ccs);
                // Which frame TryTake returns depends on the collection type of judgePortLs, and
                // the shared byteModelTemp field holds it for the lines below.
                judgePortLs.TryTake(out byteModelTemp);
                string judgeStr = CRC.ByteArrayToHexString(new byte[] { byteModelTemp[3], byteModelTemp[4], byteModelTemp[5], byteModelTemp[6] });
                Console.WriteLine("截取裁判号2步：" + judgeStr);
                ReadJudgePoints_old((byte)byteModelTemp[7], judgeStr);
                string tString = "";
                for (int i = 0; i < byteModelTemp.Count; i++)
                {
                    tString += byteModelTemp[i].ToString();
                }
                Console.WriteLine("trainPortLs:" + tString);
            }
        }
        /// <summary>
        /// 同步裁判信息设备
        /// </summary>
        public void SynchroJudgeMac()
        {

            // Consumer loop: each pass checks for cancellation, blocks on judgeEvent until it is
            // signalled, then handles at most one queued frame.
            while (true)
            {
                // Cancellation is checked only at the top of each pass, before the wait, so a
                // thread blocked in WaitOne exits only after judgeEvent is signalled again.
                if (judgeToken.Token.IsCancellationRequested)
                    return;

                //如果上锁，阻塞，如果不上锁就执行
                judgeEvent.WaitOne();
                if (judgePortLs.Count > 0)
                {
                    Console.WriteLine("数量2：" + judgePortLs.Count.ToString());
                    Console.WriteLine("截取裁判号1步：" + judgePortLs?.ToString());
                    foreach (var ArrList in judgePortLs)
                    {
                        //使用 string.Join 方法，以 ", " 作为分隔符连接 byte 类型对象的字符串表示形式
                        string result = string.Join(", ", ArrList);
                        Console.WriteLine("输出字符list进入1:::::" + result);
                    }
                    string ccs = string.Join(", ", judgePortLs);
                    Console.WriteLine("输出字符进入1" + ccs);
                    // Same decoding as SynchroJudgeMac1: bytes 3–6 become the judge id, byte 7
                    // goes to ReadJudgePoints_old, and the raw bytes are then printed.
                    judgePortLs.TryTake(out byteModelTemp);
                    string judgeStr = CRC.ByteArrayToHexString(new byte[] { byteModelTemp[3], byteModelTemp[4], byteModelTemp[5], byteModelTemp[6] });
                    Console.WriteLine("截取裁判号2步：" + judgeStr);
                    ReadJudgePoints_old((byte)byteModelTemp[7], judgeStr);
                    string tString = "";
                    for (int i = 0; i < byteModelTemp.Count; i++)
                    {
                        tString += byteModelTemp[i].ToString();
                    }
                    Console.WriteLine("trainPortLs:" + tString);
                }

            }
        }

        /// <summary>
        /// 删除蓝方拳击无效有冲击波
        /// </summary>
        public void PQdeleteBluePunch()
        {
            // The handler is assigned, not added, which stops repeated calls from stacking
            // handlers.
            deleteBluePunch = DeleteNoEffectiveBluePunchNosyn;
            //如果委托不为空就执行
            if (deleteBluePunch != null)
            {
                // Starts DeleteNoEffectiveBluePunchNosyn asynchronously with the Guid of
                // tempBlueJudgePunchScoreContent, so the caller does not block for that method's
                // run.
                deleteBluePunch.BeginInvoke(tempBlueJudgePunchScoreContent.Guid, null, null);
            }
        }
        #endregion
    }
}
