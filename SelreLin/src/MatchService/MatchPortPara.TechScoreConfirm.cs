/*
 * Records a judge's technique confirmation for blue or red on the ScoreContent entries held by
 * BlueAddScoreListView and RedAddScoreListView. A pending call (isTemp) marks the tempScoreContent
 * passed in and hands it to JudgeAddBlueTechScoreCondition or JudgeAddRedTechScoreCondition, which
 * append it to the side's list through the dispatcher. In two-judge mode a pending call first
 * tries the newest list entry instead. A direct call looks for sensor entries whose SensorsTime
 * shares a whole second with blueEquHited, redEquHited, prevBluePunchTime or prevRedPuhchTime. It
 * marks them and passes rule points on, with a log line, a scoreboard update and
 * AutomaticDecisionContext. Flags written on an entry govern what later judge calls may do, so the
 * order of calls matters.
 */
using SelreLin.Communication.SerialPortContext;
using SelreLin.IMatchService;
using SelreLin.Untiy.LogExt;
using SelreLin.Untiy.StateExt;
using SelreLin.Untiy.UtilsExt;
using Newtonsoft.Json;
using System;
using System.Windows;
using DeviceType = SelreLin.Untiy.Enum.PssEnum.DeviceType;

namespace SelreLin.MatchService
{
    public partial class MatchPortPara : InitialPortPara, IMatchPortPara
    {
        #region-->确认蓝方或红方技术加分
        /// <summary>
        /// 确认蓝方或红方技术加分
        /// </summary>
        /// <param name="playerColor">运动员颜色</param>
        /// <param name="protectorSymbol">防具标识</param>
        /// <param name="tempTechType">模糊技术类型</param>
        /// <param name="judgeNumOption">裁判人数</param>
        /// <param name="judgeNum">裁判编号</param>
        /// <param name="isTemp">是否临时列表</param>
        /// <param name="tempScoreContent">临时列表数据内容</param>
        private void ConfirmBlueOrRedAddTechScore(string playerColor, string protectorSymbol, string tempTechType, int judgeNumOption, int judgeNum, bool isTemp, ScoreContent tempScoreContent)
        {
            // Any failure below is logged by the catch at the end, for example int.Parse on a rule
            // value that is not a whole number. In that case the list refreshes are skipped, and
            // flags already set on an entry stay set.
            try
            {
                #region-->蓝方
                // Colour names are matched exactly and case-sensitively. Any other value changes
                // no entry and only reaches the list refreshes at the end.
                if (playerColor == "Blue")//蓝方
                {
                    // judgeNumOption selects the scoring mode. With 1, judge 1 alone confirms
                    // sensor entries. With 2, confirmations are split between judge 1 and judge 2.
                    // Any other value leaves every entry untouched.
                    if (judgeNumOption == 1)
                    {
                        // isTemp calls mark the pending entry passed in and award nothing here;
                        // JudgeAddBlueTechScoreCondition makes that decision. Non-temp calls mark
                        // entries already in the list and write the rule points directly.
                        if (isTemp)
                        {
                            // judgeNum picks which of the three judge slots on the pending entry
                            // is marked. A value other than 1, 2 or 3 marks nothing. The entry is
                            // still passed to JudgeAddBlueTechScoreCondition below, unmarked,
                            // because that call sits after the whole judgeNum chain.
                            if (judgeNum == 1)
                            {
                                // Blue entries record judge confirmations in the IsRightJudge
                                // flags. The red side uses the IsJudge flags of the same type.
                                tempScoreContent.IsRightJudge1 = true;
                                // judge1 is set to the text "1", just as judge2 and judge3 take
                                // "2" and "3" in their branches. The label is a string, separate
                                // from the boolean IsRightJudge1 flag set just above, and both are
                                // written together on every judge 1 mark in this method.
                                tempScoreContent.judge1 = "1";
                                // Only judge 1's pending mark takes the punch colouring. Judges 2
                                // and 3 always get the green colouring and Corner 2, whatever
                                // tempTechType holds.
                                if (tempTechType == "punch")
                                {
                                    // Every punch mark in this method pairs a yellow background
                                    // with Corner 80. Every other mark pairs a colour string with
                                    // Corner 2.
                                    tempScoreContent.judge1Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.Yellow);
                                    // Corner is a single property on the entry, not one per judge.
                                    // A later mark by another judge overwrites it: if judge 2
                                    // marks this same pending object after a judge 1 punch mark,
                                    // Corner goes from 80 back to 2 while judge1Background stays
                                    // yellow.
                                    tempScoreContent.Corner = 80;
                                }
                                else
                                {
                                    // ColorConverter.ConvertFromString returns object, so the cast
                                    // to Color is needed before the SolidColorBrush constructor
                                    // can take it. The hex text is parsed on every call, and a new
                                    // brush object is created for each mark rather than shared
                                    // between entries.
                                    tempScoreContent.judge1Background = new System.Windows.Media.SolidColorBrush((System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString("#00ff00"));
                                    tempScoreContent.Corner = 2;
                                }
                                // Both flags are reset so the condition check, not this call,
                                // decides whether the pending entry scores. A value left by an
                                // earlier judge is overwritten as well.
                                tempScoreContent.IsGetScore = false;
                                // After this line the pending entry has IsRightJudge1 set and
                                // IsGetScore clear. That is exactly the pair
                                // RemoveBlueInvalidTechPoint tests before removing a blue entry,
                                // so a judge 1 pending entry stays removable by that scan until
                                // some later step sets IsGetScore.
                                tempScoreContent.IsSensor = false;
                            }
                            else if (judgeNum == 2)
                            {
                                // Judge 2's mark in single-judge mode lands only on the pending
                                // entry. A judge 2 call without isTemp changes no list entry.
                                tempScoreContent.IsRightJudge2 = true;
                                // Only judge 2's own slot and the shared fields change here.
                                // judge1 and IsRightJudge1, if an earlier call set them on this
                                // same object, are left as they were, so one pending entry can
                                // carry marks from several judges at once.
                                tempScoreContent.judge2 = "2";
                                tempScoreContent.judge2Background = new System.Windows.Media.SolidColorBrush((System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString("#00ff00"));
                                tempScoreContent.Corner = 2;
                                tempScoreContent.IsGetScore = false;
                                tempScoreContent.IsSensor = false;
                            }
                            else if (judgeNum == 3)
                            {
                                // Judge 3 exists only in single-judge pending mode. In two-judge
                                // mode a judgeNum of 3 matches neither branch.
                                tempScoreContent.IsRightJudge3 = true;
                                // The third judge's fields are written only here on the blue side,
                                // and IsJudge3 only in the matching red single-judge branch. No
                                // two-judge path or direct confirmation in this method reads or
                                // writes a third judge slot.
                                tempScoreContent.judge3 = "3";
                                tempScoreContent.judge3Background = new System.Windows.Media.SolidColorBrush((System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString("#00ff00"));
                                tempScoreContent.Corner = 2;
                                tempScoreContent.IsGetScore = false;
                                // The JudgeAddBlueTechScoreCondition call after this block
                                // receives isTemp, which is always true on this path. That method
                                // therefore appends the entry in both of its branches, whether or
                                // not the blue list already holds items.
                                tempScoreContent.IsSensor = false;
                            }
                            //判断技术时间条件（直方显示）
                            JudgeAddBlueTechScoreCondition(isTemp, tempScoreContent);
                        }
                        else
                        {
                            // In single-judge mode only the newest entry of the blue list is
                            // checked. An older entry from the same second is never marked on this
                            // path.
                            ScoreContent tempObj = MainWindow.pMainWindow.BlueAddScoreListView.Items[MainWindow.pMainWindow.BlueAddScoreListView.Items.Count - 1] as ScoreContent;
                            // tempObj comes from an as-cast, so a last item that is not a
                            // ScoreContent leaves it null and reading SensorsTime throws. With an
                            // empty list the index is -1 and the lookup throws even earlier.
                            // Either way the catch logs it and the list refreshes are skipped.
                            // DateTime is a value type, so dtime is a copy and truncating it never
                            // changes the entry's SensorsTime.
                            DateTime dtime = tempObj.SensorsTime;
                            // Each protector block below stands on its own. protectorSymbol holds
                            // one value, so at most one of the four blocks runs per call.
                            if (protectorSymbol == "BlueHead")
                            {
                                // Head, body and spinning-kick calls compare against blueEquHited.
                                // The punch block compares against prevBluePunchTime instead. The
                                // other side of each comparison is the entry's own SensorsTime.
                                DateTime tdtime = blueEquHited;
                                // Both times are cut down to whole seconds before they are
                                // compared. A sensor entry therefore matches the latest hit only
                                // when both fall in the same clock second. With TicksPerSecond at
                                // 10,000,000, a time of 10:15:30.820 loses 8,200,000 ticks and
                                // becomes 10:15:30, and so does 10:15:30.140, so those two match.
                                // Times of 10:15:30.990 and 10:15:31.010 are only 20 ms apart, but
                                // they become 30 and 31 and do not match.
                                tdtime = tdtime.AddTicks(-(tdtime.Ticks % System.TimeSpan.TicksPerSecond));
                                // dtime is truncated again in every protector block. The cut is
                                // idempotent, and only one block runs, so the repeat does not
                                // shift the value.
                                dtime = dtime.AddTicks(-(dtime.Ticks % System.TimeSpan.TicksPerSecond));//所有传感器最终时间
                                // Three conditions must all hold: the caller's protector, the
                                // entry's sensor type and the same truncated second. A body-sensor
                                // entry never matches a head call, even in the same second.
                                if (protectorSymbol == "BlueHead" && tempObj.DeviceType == DeviceType.SENSOR_BLUE_HEAD_SCORE && dtime == tdtime)
                                {
                                    // In single-judge mode, calls from judge 2 or judge 3 reach
                                    // this point but change nothing. Only judge 1 confirms a
                                    // sensor entry here.
                                    if (judgeNum == 1)
                                    {
                                        // IsGetScore is set true a few steps below, which takes
                                        // this entry out of the set RemoveBlueInvalidTechPoint
                                        // removes. That scan drops only entries with IsRightJudge1
                                        // set and IsGetScore clear, and a confirmed sensor entry
                                        // has both set.
                                        tempObj.IsRightJudge1 = true;
                                        tempObj.judge1 = "1";
                                        tempObj.judge1Background = new System.Windows.Media.SolidColorBrush((System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString("#00ff00"));
                                        tempObj.Corner = 2;
                                        // IsGetScore and IsSensor are set before the points are
                                        // parsed and written. If the parse fails, the entry stays
                                        // flagged as scored while no points are written.
                                        tempObj.IsGetScore = true;
                                        // IsSensor set true here is one of the flags later pending
                                        // calls read. In two-judge mode, judge 1's pending
                                        // spinning-kick branch for a body-sensor entry accepts it
                                        // only when IsSensor is already true.
                                        tempObj.IsSensor = true;
                                        // IsHeadTech, IsBodyTech, IsPunchTech and IsBodyTechSKick
                                        // record which technique confirmed the entry. Only the
                                        // matching flag is set, and none is cleared in this
                                        // method.
                                        tempObj.IsHeadTech = true;
                                        //更改为裁判得分
                                        int score = int.Parse(MatchRoundRuleDetermineContext.Instance.rulesPoints.HeadTechPoints);
                                        // The score property is named by a string, so the text
                                        // must match the property on the score object exactly as
                                        // spelled. Renaming that property is not caught at compile
                                        // time. Head points are parsed from the rule text on every
                                        // confirmation.
                                        ReflectionUtils.SetValue(MatchRoundRuleDetermineContext.Instance.temp_BlueAthletesScore, "HeadTechScores", score);
                                        //添加日志
                                        AddLogParameterToList("BLUE_HEAD_TECH_POINT", 0, 0, 0, 0, 0, score, 0, "", false, 0);
                                        //显示本次得分数到主窗体
                                        MainWindow.pMainWindow.Dispatcher.Invoke(new System.Action(() => {
                                            // Dispatcher.Invoke runs synchronously, so the
                                            // scoreboard shows the new score before
                                            // AutomaticDecisionContext runs. Only this scoreboard
                                            // call goes through the dispatcher. The entry
                                            // properties above and the list refreshes at the end
                                            // are set on the calling thread.
                                            ShowBlueAndRedScoreOnScoreboardByChosenGamJeomCondition();
                                        }));
                                        //判断并记录是否是经鸣值回合
                                        MainWindow.pMainWindow.AutomaticDecisionContext(true);
                                    }
                                }
                            }
                            // A body call is matched against body-sensor entries in the same
                            // second as blueEquHited.
                            if (protectorSymbol == "BlueBody")
                            {
                                // Body hits share blueEquHited with head hits. The device type
                                // check below is what keeps the two apart.
                                DateTime tdtime = blueEquHited;
                                // tdtime is a local copy of blueEquHited, so truncating it leaves
                                // the field itself unchanged. The next call reads the field again
                                // at full precision, and each block starts from that untouched
                                // value.
                                tdtime = tdtime.AddTicks(-(tdtime.Ticks % System.TimeSpan.TicksPerSecond));
                                dtime = dtime.AddTicks(-(dtime.Ticks % System.TimeSpan.TicksPerSecond));//所有传感器最终时间
                                // Example: a body-sensor entry at 10:15:30.400 and blueEquHited at
                                // 10:15:30.950 both truncate to 10:15:30, so this test passes. A
                                // head-sensor entry at the same instant fails on DeviceType and is
                                // left alone by a BlueBody call.
                                if (protectorSymbol == "BlueBody" && tempObj.DeviceType == DeviceType.SENSOR_BLUE_BODY_SCORE && dtime == tdtime)
                                {
                                    if (judgeNum == 1)
                                    {
                                        // In single-judge mode this one flag completes the
                                        // confirmation of a body entry. No second judge flag is
                                        // checked before the points are handed over, unlike the
                                        // punch scan in two-judge mode, which waits for both.
                                        tempObj.IsRightJudge1 = true;
                                        tempObj.judge1 = "1";
                                        tempObj.judge1Background = new System.Windows.Media.SolidColorBrush((System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString("#00ff00"));
                                        tempObj.Corner = 2;
                                        // IsGetScore true is what the two-judge pending branches
                                        // require before they re-mark a head or body sensor entry.
                                        // It also keeps RemoveBlueInvalidTechPoint from dropping
                                        // this entry.
                                        tempObj.IsGetScore = true;
                                        tempObj.IsSensor = true;
                                        // IsBodyTech is set whatever the classification, even when
                                        // the branch below writes no points.
                                        tempObj.IsBodyTech = true;
                                        //更改为裁判得分
                                        if (DoubleHelper.GetMatchClassification() == 0)
                                        {
                                            // Classification 0 writes BodyTechPoints into
                                            // BodyTechSocres, and classification 1 writes
                                            // PARATurningKickPoints into PunchScores. Any other
                                            // classification flags the entry as a body technique
                                            // but writes no points. The scoreboard call and
                                            // AutomaticDecisionContext still run in that case.
                                            int score = int.Parse(MatchRoundRuleDetermineContext.Instance.rulesPoints.BodyTechPoints);
                                            // Example: with BodyTechPoints holding "2", int.Parse
                                            // gives 2 and that value is handed to SetValue for
                                            // BodyTechSocres on temp_BlueAthletesScore. Text such
                                            // as "2.5" or "" throws instead, and the catch ends
                                            // the call before the scoreboard update and
                                            // AutomaticDecisionContext.
                                            ReflectionUtils.SetValue(MatchRoundRuleDetermineContext.Instance.temp_BlueAthletesScore, "BodyTechSocres", score);
                                            //添加日志
                                            AddLogParameterToList("BLUE_BODY_TECH_POINT", 0, 0, 0, 0, 0, score, 0, "", false, 0);
                                        }
                                        else if (DoubleHelper.GetMatchClassification() == 1)
                                        {
                                            // In classification 1 a body hit is stored under
                                            // PunchScores, while its log line still uses the
                                            // body-technique code.
                                            int score = int.Parse(MatchRoundRuleDetermineContext.Instance.rulesPoints.PARATurningKickPoints);
                                            // Classification 1 takes its value from
                                            // PARATurningKickPoints instead of BodyTechPoints.
                                            // GetMatchClassification is called a second time to
                                            // reach this test, so the two checks read the
                                            // classification separately rather than sharing one
                                            // stored value.
                                            ReflectionUtils.SetValue(MatchRoundRuleDetermineContext.Instance.temp_BlueAthletesScore, "PunchScores", score);
                                            //添加日志
                                            AddLogParameterToList("BLUE_BODY_TECH_POINT", 0, 0, 0, 0, 0, score, 0, "", false, 0);
                                        }
                                        //显示本次得分数到主窗体
                                        MainWindow.pMainWindow.Dispatcher.Invoke(new System.Action(() => {
                                            ShowBlueAndRedScoreOnScoreboardByChosenGamJeomCondition();
                                        }));
                                        //判断并记录是否是经鸣值回合
                                        MainWindow.pMainWindow.AutomaticDecisionContext(true);
                                    }
                                }
                            }
                            // A punch call only matches entries from the blue punch sensor.
                            if (protectorSymbol == "BluePunch")
                            {
                                // Punch timing comes from prevBluePunchTime rather than
                                // blueEquHited. A head or body hit in the same second therefore
                                // does not satisfy a punch confirmation.
                                DateTime tdtime = prevBluePunchTime;
                                // Example: prevBluePunchTime at 10:15:30.600 and a punch entry at
                                // 10:15:31.050 truncate to 30 and 31. A punch confirmed just
                                // across a second boundary therefore finds no matching entry, and
                                // nothing is marked or awarded.
                                tdtime = tdtime.AddTicks(-(tdtime.Ticks % System.TimeSpan.TicksPerSecond));
                                dtime = dtime.AddTicks(-(dtime.Ticks % System.TimeSpan.TicksPerSecond));//所有传感器最终时间
                                if (protectorSymbol == "BluePunch" && tempObj.DeviceType == DeviceType.SENSOR_BLUE_PUNCH_SCORE && dtime == tdtime)
                                {
                                    if (judgeNum == 1)
                                    {
                                        // In single-judge mode one confirmation is enough for a
                                        // punch. The two-judge scan further down waits for both
                                        // judge flags.
                                        tempObj.IsRightJudge1 = true;
                                        tempObj.judge1 = "1";
                                        // Colors.Yellow is a predefined colour, so punch marks
                                        // need no string parsing, unlike the hex colours used for
                                        // every other mark.
                                        tempObj.judge1Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.Yellow);
                                        tempObj.Corner = 80;
                                        tempObj.IsGetScore = true;
                                        tempObj.IsSensor = true;
                                        // IsPunchTech and the other flags are set before SetValue,
                                        // the log and PlaySounds run. If any of those calls
                                        // throws, the entry keeps its yellow mark and scored
                                        // flags, and the catch only logs the failure.
                                        tempObj.IsPunchTech = true;
                                        //更改为裁判得分
                                        int score = MatchRoundRuleDetermineContext.Instance.rulesPoints.JudgeRightBottomPoints;
                                        // Punch points come from JudgeRightBottomPoints as an int,
                                        // so no parsing happens on this path, unlike the head and
                                        // body values.
                                        ReflectionUtils.SetValue(MatchRoundRuleDetermineContext.Instance.temp_BlueAthletesScore, "PunchScores", score);
                                        //添加日志
                                        AddLogParameterToList("BLUE_PUNCH_POINT", 1, 0, 0, 0, 0, score, 0, "", false, 0);
                                        //调用MP3播放引擎播放对应得分提示音
                                        Device.DeviceUtils.PlaySounds(MatchRoundRuleDetermineContext.Instance.soundsPath.punchPath, true);
                                        //显示本次得分数到主窗体
                                        MainWindow.pMainWindow.Dispatcher.Invoke(new System.Action(() => {
                                            // In single-judge mode the punch sound plays after the
                                            // points and the log line and before this scoreboard
                                            // update. The two-judge scans play it first, before
                                            // the points are read.
                                            ShowBlueAndRedScoreOnScoreboardByChosenGamJeomCondition();
                                        }));
                                        //判断并记录是否是经鸣值回合
                                        MainWindow.pMainWindow.AutomaticDecisionContext(true);
                                    }
                                }
                            }
                            // A spinning-kick call matches a body-sensor entry, the same device
                            // type a plain body call uses. Only protectorSymbol and the
                            // IsBodyTechSKick flag set below tell them apart.
                            if (protectorSymbol == "BlueBodySKick")
                            {
                                // Spinning kicks are timed against blueEquHited, like head and
                                // body hits.
                                DateTime tdtime = blueEquHited;
                                // Spinning kicks truncate blueEquHited exactly as head and body
                                // blocks do. A BlueBody call and a BlueBodySKick call arriving in
                                // the same second therefore both match the same body-sensor entry.
                                tdtime = tdtime.AddTicks(-(tdtime.Ticks % System.TimeSpan.TicksPerSecond));
                                dtime = dtime.AddTicks(-(dtime.Ticks % System.TimeSpan.TicksPerSecond));//所有传感器最终时间
                                if (protectorSymbol == "BlueBodySKick" && tempObj.DeviceType == DeviceType.SENSOR_BLUE_BODY_SCORE && dtime == tdtime)
                                {
                                    if (judgeNum == 1)
                                    {
                                        // A spinning-kick confirmation sets IsRightJudge1 and
                                        // IsBodyTechSKick but not IsBodyTech. An entry confirmed
                                        // this way carries the spinning-kick flag alone, unless a
                                        // separate body call also marked it.
                                        tempObj.IsRightJudge1 = true;
                                        tempObj.judge1 = "1";
                                        // In single-judge mode a confirmed spinning kick is
                                        // coloured like a body hit. The two-judge paths use
                                        // #da54e5 for it.
                                        tempObj.judge1Background = new System.Windows.Media.SolidColorBrush((System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString("#00ff00"));
                                        tempObj.Corner = 2;
                                        tempObj.IsGetScore = true;
                                        tempObj.IsSensor = true;
                                        // Only classification 1 awards spinning-kick points. In
                                        // other classifications the entry is flagged and coloured,
                                        // but no points, log, scoreboard update or
                                        // AutomaticDecisionContext follow.
                                        tempObj.IsBodyTechSKick = true;
                                        //更改为裁判得分
                                        if (DoubleHelper.GetMatchClassification() == 1)
                                        {
                                            // Example: with PARASpinningKickPoints holding "3",
                                            // score becomes 3. Text that is not a whole number
                                            // throws here, after the entry's flags and colour were
                                            // already set. The label update that follows reads
                                            // newMatchConfig.BlueAthletes.AthletesScore rather
                                            // than temp_BlueAthletesScore, which SetValue
                                            // received.
                                            int score = int.Parse(MatchRoundRuleDetermineContext.Instance.rulesPoints.PARASpinningKickPoints);
                                            // Spinning-kick points go into BodyTechSocres, the
                                            // same property a classification-0 body hit uses.
                                            ReflectionUtils.SetValue(MatchRoundRuleDetermineContext.Instance.temp_BlueAthletesScore, "BodyTechSocres", score);
                                            //添加日志
                                            AddLogParameterToList("BLUE_BODY_TECH_POINT", 0, 0, 0, 0, 0, score, 0, "", false, 0);
                                            //显示本次得分数到主窗体
                                            MainWindow.pMainWindow.Dispatcher.Invoke(new System.Action(() => {
                                                // This path writes the label straight from the
                                                // configured blue total instead of calling
                                                // ShowBlueAndRedScoreOnScoreboardByChosenGamJeomCondition.
                                                MainWindow.pMainWindow.blueScoreLabel.Text = MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesScore.ToString();
                                            }));
                                            //判断并记录是否是经鸣值回合
                                            MainWindow.pMainWindow.AutomaticDecisionContext(true);
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else if (judgeNumOption == 2)
                    {
                        #region-->裁判长
                        // In two-judge mode judge 1 and judge 2 take separate branches. Any other
                        // judgeNum changes nothing.
                        if (judgeNum == 1)//裁判长
                        {
                            // Pending calls in two-judge mode first try the newest list entry.
                            // They fall back to tempScoreContent only when protectorSymbol is
                            // empty.
                            if (isTemp)
                            {
                                #region-->最后一个得分
                                // Only the last list entry is considered on the pending path.
                                // Earlier entries are never marked from here.
                                ScoreContent tempObj = null;
                                // A zero count leaves tempObj null. Any of the four blue protector
                                // names then throws on the tempObj.DeviceType read, and the catch
                                // logs it. With an empty protectorSymbol every earlier test fails
                                // on its first operand, && skips the DeviceType read, and control
                                // reaches the empty-symbol branch without touching tempObj.
                                if (MainWindow.pMainWindow.BlueAddScoreListView.Items.Count != 0)
                                {
                                    // Unlike the single-judge direct path, the count is checked
                                    // before indexing, so an empty list does not fail at the
                                    // lookup itself.
                                    tempObj = MainWindow.pMainWindow.BlueAddScoreListView.Items[MainWindow.pMainWindow.BlueAddScoreListView.Items.Count - 1] as ScoreContent;
                                }
                                #endregion
                                // Head and body sensor entries are accepted here only once
                                // IsGetScore is already true. These pending branches re-mark the
                                // judge and colour, and they never award points, log or update the
                                // scoreboard.
                                if (protectorSymbol == "BlueHead" && tempObj.DeviceType == DeviceType.SENSOR_BLUE_HEAD_SCORE && tempObj.IsGetScore)
                                {
                                    // Judge 1 here only repaints an entry that an earlier
                                    // confirmation already scored. IsGetScore and IsSensor are
                                    // assigned true again, so their values do not change, and no
                                    // points are passed on.
                                    tempObj.IsRightJudge1 = true;
                                    tempObj.judge1 = "1";
                                    tempObj.judge1Background = new System.Windows.Media.SolidColorBrush((System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString("#00ff00"));
                                    tempObj.Corner = 2;
                                    tempObj.IsGetScore = true;
                                    tempObj.IsSensor = true;
                                }
                                else if (protectorSymbol == "BlueBody" && tempObj.DeviceType == DeviceType.SENSOR_BLUE_BODY_SCORE && tempObj.IsGetScore)
                                {
                                    // Example: judge 1's direct BlueBody call scores a body entry
                                    // and sets IsGetScore. A later pending BlueBody call from
                                    // judge 1 lands here while that entry is still the newest, and
                                    // it only re-marks the entry.
                                    tempObj.IsRightJudge1 = true;
                                    tempObj.judge1 = "1";
                                    tempObj.judge1Background = new System.Windows.Media.SolidColorBrush((System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString("#00ff00"));
                                    tempObj.Corner = 2;
                                    tempObj.IsGetScore = true;
                                    tempObj.IsSensor = true;
                                }
                                else if (protectorSymbol == "BluePunch" && tempObj.DeviceType == DeviceType.SENSOR_BLUE_PUNCH_SCORE && !tempObj.IsGetScore)
                                {
                                    // A punch sensor entry is accepted only while IsGetScore is
                                    // false, and marking sets it to true. The first judge to
                                    // confirm through this path marks it, and the other judge's
                                    // later call for the same entry matches no branch.
                                    tempObj.IsRightJudge1 = true;
                                    tempObj.judge1 = "1";
                                    tempObj.judge1Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.Yellow);
                                    tempObj.Corner = 80;
                                    // The direct two-judge scan tests only DeviceType and the
                                    // truncated time, never IsGetScore. A punch entry marked here
                                    // can therefore still be marked again, and scored once both
                                    // flags are set, by a later direct BluePunch call.
                                    tempObj.IsGetScore = true;
                                    tempObj.IsSensor = true;
                                }
                                else if (protectorSymbol == "BlueBodySKick" && tempObj.DeviceType == DeviceType.SENSOR_BLUE_BODY_SCORE && tempObj.IsSensor)
                                {
                                    // For a spinning kick on a body-sensor entry, judge 1 requires
                                    // IsSensor. The judge 2 branch tests IsGetScore for the same
                                    // case.
                                    tempObj.IsRightJudge1 = true;
                                    tempObj.judge1 = "1";
                                    // #da54e5 is the spinning-kick colour on every two-judge path.
                                    tempObj.judge1Background = new System.Windows.Media.SolidColorBrush((System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString("#da54e5"));
                                    tempObj.Corner = 2;
                                    tempObj.IsGetScore = true;
                                    // After this the entry has both IsSensor and IsGetScore set.
                                    // It then passes judge 1's IsSensor test and judge 2's
                                    // IsGetScore test on any later pending spinning-kick call.
                                    tempObj.IsSensor = true;
                                }
                                else if (protectorSymbol == "BlueHead" && tempObj.DeviceType == DeviceType.NONE && !tempObj.IsGetScore)
                                {
                                    // Entries with DeviceType.NONE carry no sensor reading. Each
                                    // is accepted once, while IsGetScore is false, and marking
                                    // sets that flag. A second judge's call for the same entry
                                    // then falls through every branch and marks nothing.
                                    tempObj.IsRightJudge1 = true;
                                    // NONE entries are matched by protectorSymbol alone. A
                                    // BlueHead pending call accepts the newest NONE entry whatever
                                    // technique it was added for, and it does not set IsHeadTech.
                                    tempObj.judge1 = "1";
                                    tempObj.judge1Background = new System.Windows.Media.SolidColorBrush((System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString("#00ff00"));
                                    tempObj.Corner = 2;
                                    tempObj.IsGetScore = true;
                                    tempObj.IsSensor = true;
                                }
                                else if (protectorSymbol == "BlueBody" && tempObj.DeviceType == DeviceType.NONE && !tempObj.IsGetScore)
                                {
                                    // A NONE entry marked here gets the same green colour and
                                    // flags as a head mark. Nothing on the entry records that the
                                    // call was for the body, since IsBodyTech is not set on any
                                    // pending branch.
                                    tempObj.IsRightJudge1 = true;
                                    tempObj.judge1 = "1";
                                    tempObj.judge1Background = new System.Windows.Media.SolidColorBrush((System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString("#00ff00"));
                                    tempObj.Corner = 2;
                                    tempObj.IsGetScore = true;
                                    tempObj.IsSensor = true;
                                }
                                else if (protectorSymbol == "BluePunch" && tempObj.DeviceType == DeviceType.NONE && !tempObj.IsGetScore)
                                {
                                    // On a NONE entry the punch call paints yellow with Corner 80
                                    // but sets no IsPunchTech. Like every pending branch in
                                    // two-judge mode, it passes on no points and plays no sound.
                                    tempObj.IsRightJudge1 = true;
                                    tempObj.judge1 = "1";
                                    tempObj.judge1Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.Yellow);
                                    tempObj.Corner = 80;
                                    tempObj.IsGetScore = true;
                                    tempObj.IsSensor = true;
                                }
                                else if (protectorSymbol == "BlueBodySKick" && tempObj.DeviceType == DeviceType.NONE && !tempObj.IsGetScore)
                                {
                                    // The colour is the only sign of a spinning-kick call on a
                                    // NONE entry, because IsBodyTechSKick is not set here.
                                    tempObj.IsRightJudge1 = true;
                                    tempObj.judge1 = "1";
                                    tempObj.judge1Background = new System.Windows.Media.SolidColorBrush((System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString("#da54e5"));
                                    tempObj.Corner = 2;
                                    tempObj.IsGetScore = true;
                                    tempObj.IsSensor = true;
                                }
                                else if (protectorSymbol == "")//recognize 空数据
                                {
                                    // An empty protectorSymbol means no sensor entry is being
                                    // confirmed, so judge 1's mark goes onto the pending entry
                                    // passed in. Only this branch hands work to the condition
                                    // check. A non-empty protectorSymbol that matches none of the
                                    // branches above marks nothing at all.
                                    tempScoreContent.IsRightJudge1 = true;
                                    // On this judge 1 pending path tempScoreContent is read only
                                    // in this branch. A null tempScoreContent therefore fails only
                                    // when protectorSymbol is empty, and it is ignored for any
                                    // other symbol.
                                    tempScoreContent.judge1 = "1";
                                    // tempTechType is compared exactly and case-sensitively.
                                    // "Punch" or "bodyskick" match neither test and fall to the
                                    // green mark with Corner 2.
                                    if (tempTechType == "punch")
                                    {
                                        tempScoreContent.judge1Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.Yellow);
                                        tempScoreContent.Corner = 80;
                                    }
                                    else if (tempTechType == "bodySKick")
                                    {
                                        // Only the two-judge pending paths treat bodySKick in
                                        // tempTechType separately. Any other value besides punch
                                        // takes the green mark.
                                        tempScoreContent.judge1Background = new System.Windows.Media.SolidColorBrush((System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString("#da54e5"));
                                        tempScoreContent.Corner = 2;
                                    }
                                    else
                                    {
                                        tempScoreContent.judge1Background = new System.Windows.Media.SolidColorBrush((System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString("#00ff00"));
                                        tempScoreContent.Corner = 2;
                                    }

                                    // The flags are reset so JudgeAddBlueTechScoreCondition alone
                                    // decides whether the pending entry scores.
                                    tempScoreContent.IsGetScore = false;
                                    // These resets leave IsRightJudge1 set and IsGetScore clear on
                                    // the pending entry. This is the state
                                    // RemoveBlueInvalidTechPoint removes, so a judge 1 mark made
                                    // through this branch stays open to that scan.
                                    tempScoreContent.IsSensor = false;
                                    //判断技术时间条件（直方显示）
                                    JudgeAddBlueTechScoreCondition(isTemp, tempScoreContent);
                                }
                            }
                            else
                            {
                                #region-->循环判断
                                // Every entry in the list is scanned, not just the newest. Each
                                // entry of the matching sensor type in the same truncated second
                                // is marked and scored, so two such entries write the rule points
                                // and a log line twice.
                                for (int i = 0; i < MainWindow.pMainWindow.BlueAddScoreListView.Items.Count; i++)
                                {
                                    // An item that is not a ScoreContent gives null here, and
                                    // reading SensorsTime on the next line throws. Entries earlier
                                    // in the list may already have been marked and scored by then,
                                    // and the catch leaves them that way.
                                    ScoreContent tempObj = MainWindow.pMainWindow.BlueAddScoreListView.Items[i] as ScoreContent;
                                    // In the scan, each entry's own SensorsTime is truncated and
                                    // compared, so the match is decided per entry.
                                    DateTime dtime = tempObj.SensorsTime;
                                    // The protector tests sit inside the loop, so the hit time is
                                    // copied and truncated again on every pass. Only the entry's
                                    // own SensorsTime differs from one pass to the next.
                                    if (protectorSymbol == "BlueHead")
                                    {
                                        DateTime tdtime = blueEquHited;
                                        tdtime = tdtime.AddTicks(-(tdtime.Ticks % System.TimeSpan.TicksPerSecond));
                                        dtime = dtime.AddTicks(-(dtime.Ticks % System.TimeSpan.TicksPerSecond));//所有传感器最终时间
                                        // Example: two head-sensor entries at 10:15:30.100 and
                                        // 10:15:30.700 with blueEquHited at 10:15:30.900 both
                                        // truncate to 10:15:30. Both match, so HeadTechPoints is
                                        // parsed and handed over twice, two log lines are added
                                        // and AutomaticDecisionContext runs twice.
                                        if (protectorSymbol == "BlueHead" && tempObj.DeviceType == DeviceType.SENSOR_BLUE_HEAD_SCORE && dtime == tdtime)
                                        {
                                            // This whole scan lies inside the judgeNum == 1
                                            // branch, so this inner test always passes here.
                                            if (judgeNum == 1)
                                            {
                                                tempObj.IsRightJudge1 = true;
                                                tempObj.judge1 = "1";
                                                tempObj.judge1Background = new System.Windows.Media.SolidColorBrush((System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString("#00ff00"));
                                                tempObj.Corner = 2;
                                                // IsGetScore is set without reading its old value.
                                                // If the same direct call repeats while the entry is
                                                // still in the same second as blueEquHited, the
                                                // entry is scored again.
                                                tempObj.IsGetScore = true;
                                                tempObj.IsSensor = true;
                                                // The same judge 1 head confirmation as in
                                                // single-judge mode, but applied to every matching
                                                // entry rather than the newest only.
                                                tempObj.IsHeadTech = true;
                                                //更改为裁判得分
                                                int score = int.Parse(MatchRoundRuleDetermineContext.Instance.rulesPoints.HeadTechPoints);
                                                // The value handed over is the rule points just
                                                // parsed, not a running total worked out here.
                                                ReflectionUtils.SetValue(MatchRoundRuleDetermineContext.Instance.temp_BlueAthletesScore, "HeadTechScores", score);
                                                //添加日志
                                                AddLogParameterToList("BLUE_HEAD_TECH_POINT", 0, 0, 0, 0, 0, score, 0, "", false, 0);
                                                //显示本次得分数到主窗体
                                                MainWindow.pMainWindow.Dispatcher.Invoke(new System.Action(() => {
                                                    // This line runs on the UI thread through
                                                    // Dispatcher.Invoke. If the caller is already on
                                                    // that thread, Invoke runs the delegate at once.
                                                    // From any other thread the caller waits until it
                                                    // has run.
                                                    ShowBlueAndRedScoreOnScoreboardByChosenGamJeomCondition();
                                                }));
                                                //判断并记录是否是经鸣值回合
                                                MainWindow.pMainWindow.AutomaticDecisionContext(true);
                                            }
                                        }
                                    }
                                    if (protectorSymbol == "BlueBody")
                                    {
                                        DateTime tdtime = blueEquHited;
                                        tdtime = tdtime.AddTicks(-(tdtime.Ticks % System.TimeSpan.TicksPerSecond));
                                        dtime = dtime.AddTicks(-(dtime.Ticks % System.TimeSpan.TicksPerSecond));//所有传感器最终时间
                                        if (protectorSymbol == "BlueBody" && tempObj.DeviceType == DeviceType.SENSOR_BLUE_BODY_SCORE && dtime == tdtime)
                                        {
                                            // As in the head block, judgeNum is 1 throughout this
                                            // scan, so the inner test always passes.
                                            if (judgeNum == 1)
                                            {
                                                tempObj.IsRightJudge1 = true;
                                                tempObj.judge1 = "1";
                                                tempObj.judge1Background = new System.Windows.Media.SolidColorBrush((System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString("#00ff00"));
                                                tempObj.Corner = 2;
                                                tempObj.IsGetScore = true;
                                                tempObj.IsSensor = true;
                                                tempObj.IsBodyTech = true;
                                                //更改为裁判得分
                                                if (DoubleHelper.GetMatchClassification() == 0)
                                                {
                                                    // Example: with BodyTechPoints holding "2", each
                                                    // matching body entry in the same second hands 2
                                                    // over again, one after another, with its own log
                                                    // line.
                                                    int score = int.Parse(MatchRoundRuleDetermineContext.Instance.rulesPoints.BodyTechPoints);
                                                    ReflectionUtils.SetValue(MatchRoundRuleDetermineContext.Instance.temp_BlueAthletesScore, "BodyTechSocres", score);
                                                    //添加日志
                                                    AddLogParameterToList("BLUE_BODY_TECH_POINT", 0, 0, 0, 0, 0, score, 0, "", false, 0);
                                                }
                                                else if (DoubleHelper.GetMatchClassification() == 1)
                                                {
                                                    // PARATurningKickPoints is parsed anew for each
                                                    // matching entry. A bad value throws on the first
                                                    // match and ends the scan, so later entries are
                                                    // neither marked nor scored.
                                                    int score = int.Parse(MatchRoundRuleDetermineContext.Instance.rulesPoints.PARATurningKickPoints);
                                                    ReflectionUtils.SetValue(MatchRoundRuleDetermineContext.Instance.temp_BlueAthletesScore, "PunchScores", score);
                                                    //添加日志
                                                    AddLogParameterToList("BLUE_BODY_TECH_POINT", 0, 0, 0, 0, 0, score, 0, "", false, 0);
                                                }
                                                //显示本次得分数到主窗体
                                                MainWindow.pMainWindow.Dispatcher.Invoke(new System.Action(() => {
                                                    ShowBlueAndRedScoreOnScoreboardByChosenGamJeomCondition();
                                                }));
                                                //判断并记录是否是经鸣值回合
                                                MainWindow.pMainWindow.AutomaticDecisionContext(true);
                                            }
                                        }
                                    }
                                    // Punch entries in the scan are marked on each judge's call
                                    // but scored only once both judge flags are set.
                                    if (protectorSymbol == "BluePunch")
                                    {
                                        DateTime tdtime = prevBluePunchTime;
                                        tdtime = tdtime.AddTicks(-(tdtime.Ticks % System.TimeSpan.TicksPerSecond));
                                        dtime = dtime.AddTicks(-(dtime.Ticks % System.TimeSpan.TicksPerSecond));//所有传感器最终时间
                                        // Each matching punch entry in the same second goes
                                        // through the marking on its own. With two such entries
                                        // that both have both flags set, the sound, the points and
                                        // the log line happen once for each entry.
                                        if (protectorSymbol == "BluePunch" && tempObj.DeviceType == DeviceType.SENSOR_BLUE_PUNCH_SCORE && dtime == tdtime)
                                        {
                                            if (judgeNum == 1)
                                            {
                                                tempObj.IsRightJudge1 = true;
                                                tempObj.judge1 = "1";
                                                tempObj.judge1Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.Yellow);
                                                tempObj.Corner = 80;
                                                // IsGetScore becomes true on the first judge's call,
                                                // before both flags are set. The entry then already
                                                // counts as scored for RemoveBlueInvalidTechPoint,
                                                // and the pending punch branches refuse it, even
                                                // though no punch points have been awarded yet.
                                                tempObj.IsGetScore = true;
                                                tempObj.IsSensor = true;
                                                tempObj.IsPunchTech = true;
                                                // Punch points need both blue judge flags. The judge
                                                // who confirms second triggers the sound, the points
                                                // and the log. The flags stay set, so a later
                                                // confirmation of the same entry by either judge
                                                // passes this test again and repeats all three.
                                                if (tempObj.IsRightJudge1 && tempObj.IsRightJudge2)
                                                {
                                                    //调用MP3播放引擎播放对应得分提示音
                                                    Device.DeviceUtils.PlaySounds(MatchRoundRuleDetermineContext.Instance.soundsPath.punchPath, true);
                                                    //更改为裁判得分
                                                    int score = MatchRoundRuleDetermineContext.Instance.rulesPoints.JudgeRightBottomPoints;
                                                    // JudgeRightBottomPoints is read as an int, so this
                                                    // path cannot fail on parsing. Its log call passes 0
                                                    // as the second argument, where the single-judge
                                                    // blue punch passes 1.
                                                    ReflectionUtils.SetValue(MatchRoundRuleDetermineContext.Instance.temp_BlueAthletesScore, "PunchScores", score);
                                                    //添加日志
                                                    AddLogParameterToList("BLUE_PUNCH_POINT", 0, 0, 0, 0, 0, score, 0, "", false, 0);
                                                    //显示本次得分数到主窗体
                                                    MainWindow.pMainWindow.Dispatcher.Invoke(new System.Action(() => {
                                                        ShowBlueAndRedScoreOnScoreboardByChosenGamJeomCondition();
                                                    }));
                                                    //判断并记录是否是经鸣值回合
                                                    MainWindow.pMainWindow.AutomaticDecisionContext(true);
                                                }
                                            }
                                        }
                                    }
                                    if (protectorSymbol == "BlueBodySKick")
                                    {
                                        DateTime tdtime = blueEquHited;
                                        tdtime = tdtime.AddTicks(-(tdtime.Ticks % System.TimeSpan.TicksPerSecond));
                                        dtime = dtime.AddTicks(-(dtime.Ticks % System.TimeSpan.TicksPerSecond));//所有传感器最终时间
                                        // Spinning-kick and body calls both test
                                        // SENSOR_BLUE_BODY_SCORE. One body entry can therefore be
                                        // scored once under BlueBody and again under BlueBodySKick
                                        // if both calls arrive in its second.
                                        if (protectorSymbol == "BlueBodySKick" && tempObj.DeviceType == DeviceType.SENSOR_BLUE_BODY_SCORE && dtime == tdtime)
                                        {
                                            if (judgeNum == 1)
                                            {
                                                tempObj.IsRightJudge1 = true;
                                                tempObj.judge1 = "1";
                                                // The scan colours a spinning kick #da54e5, unlike
                                                // the single-judge path.
                                                tempObj.judge1Background = new System.Windows.Media.SolidColorBrush((System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString("#da54e5"));
                                                tempObj.Corner = 2;
                                                tempObj.IsGetScore = true;
                                                tempObj.IsSensor = true;
                                                // IsBodyTechSKick is added alongside any IsBodyTech
                                                // that an earlier body call set. Neither flag is
                                                // ever cleared in this method, so an entry can carry
                                                // both.
                                                tempObj.IsBodyTechSKick = true;
                                                //更改为裁判得分
                                                if (DoubleHelper.GetMatchClassification() == 1)
                                                {
                                                    // Only classification 1 awards spinning-kick points
                                                    // here. Otherwise the flags and colour stay, and no
                                                    // points, log or scoreboard update follow.
                                                    int score = int.Parse(MatchRoundRuleDetermineContext.Instance.rulesPoints.PARASpinningKickPoints);
                                                    // Example: PARASpinningKickPoints holding "3" yields
                                                    // 3 for each matching body entry. In any
                                                    // classification other than 1 the text is never
                                                    // parsed on this path, so a bad value there goes
                                                    // unnoticed.
                                                    ReflectionUtils.SetValue(MatchRoundRuleDetermineContext.Instance.temp_BlueAthletesScore, "BodyTechSocres", score);
                                                    //添加日志
                                                    AddLogParameterToList("BLUE_BODY_TECH_POINT", 0, 0, 0, 0, 0, score, 0, "", false, 0);
                                                    //显示本次得分数到主窗体
                                                    MainWindow.pMainWindow.Dispatcher.Invoke(new System.Action(() => {
                                                        // This scan updates the scoreboard through the
                                                        // GamJeom-aware call, unlike the single-judge
                                                        // spinning-kick path.
                                                        ShowBlueAndRedScoreOnScoreboardByChosenGamJeomCondition();
                                                    }));
                                                    //判断并记录是否是经鸣值回合
                                                    MainWindow.pMainWindow.AutomaticDecisionContext(true);
                                                }
                                            }
                                        }
                                    }
                                }
                                #endregion
                            }
                        }
                        #endregion
                        #region-->位移裁判
                        else if (judgeNum == 2)//位移裁判
                        {
                            // Judge 2's pending path follows the same acceptance rules as judge
                            // 1's and writes to the IsRightJudge2 and judge2 fields.
                            if (isTemp)
                            {
                                #region-->最后一个得分
                                // Judge 2's pending path reads the newest blue entry the same way
                                // as judge 1's. An empty list leaves tempObj null, and the same &&
                                // short-circuit lets only an empty protectorSymbol get past
                                // without reading it.
                                ScoreContent tempObj = null;
                                if (MainWindow.pMainWindow.BlueAddScoreListView.Items.Count != 0)
                                {
                                    tempObj = MainWindow.pMainWindow.BlueAddScoreListView.Items[MainWindow.pMainWindow.BlueAddScoreListView.Items.Count - 1] as ScoreContent;
                                }
                                #endregion
                                // Head and body sensor entries need IsGetScore already true, so
                                // judge 2 can only re-mark an entry that has already been
                                // confirmed.
                                if (protectorSymbol == "BlueHead" && tempObj.DeviceType == DeviceType.SENSOR_BLUE_HEAD_SCORE && tempObj.IsGetScore)
                                {
                                    // Only judge 2's slot and the shared fields are written.
                                    // judge1 and IsRightJudge1 from an earlier confirmation stay,
                                    // so the entry can carry both judges' marks at once.
                                    tempObj.IsRightJudge2 = true;
                                    tempObj.judge2 = "2";
                                    tempObj.judge2Background = new System.Windows.Media.SolidColorBrush((System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString("#00ff00"));
                                    tempObj.Corner = 2;
                                    tempObj.IsGetScore = true;
                                    tempObj.IsSensor = true;
                                }
                                else if (protectorSymbol == "BlueBody" && tempObj.DeviceType == DeviceType.SENSOR_BLUE_BODY_SCORE && tempObj.IsGetScore)
                                {
                                    tempObj.IsRightJudge2 = true;
                                    tempObj.judge2 = "2";
                                    tempObj.judge2Background = new System.Windows.Media.SolidColorBrush((System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString("#00ff00"));
                                    tempObj.Corner = 2;
                                    tempObj.IsGetScore = true;
                                    tempObj.IsSensor = true;
                                }
                                else if (protectorSymbol == "BluePunch" && tempObj.DeviceType == DeviceType.SENSOR_BLUE_PUNCH_SCORE && !tempObj.IsGetScore)
                                {
                                    // If judge 1's pending call took this punch entry first,
                                    // IsGetScore is already true and this branch is skipped. The
                                    // entry then never gets IsRightJudge2 from a pending call,
                                    // only from a direct scan.
                                    tempObj.IsRightJudge2 = true;
                                    tempObj.judge2 = "2";
                                    tempObj.judge2Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.Yellow);
                                    tempObj.Corner = 80;
                                    tempObj.IsGetScore = true;
                                    tempObj.IsSensor = true;
                                }
                                else if (protectorSymbol == "BlueBodySKick" && tempObj.DeviceType == DeviceType.SENSOR_BLUE_BODY_SCORE && tempObj.IsGetScore)
                                {
                                    // For a spinning kick on a body-sensor entry, judge 2 tests
                                    // IsGetScore where judge 1 tests IsSensor.
                                    tempObj.IsRightJudge2 = true;
                                    // Judge 2 tests IsGetScore where judge 1 tests IsSensor. An
                                    // entry with only one of those two flags set can therefore be
                                    // accepted by one judge and refused by the other.
                                    tempObj.judge2 = "2";
                                    tempObj.judge2Background = new System.Windows.Media.SolidColorBrush((System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString("#da54e5"));
                                    tempObj.Corner = 2;
                                    tempObj.IsGetScore = true;
                                    tempObj.IsSensor = true;
                                }
                                else if (protectorSymbol == "BlueHead" && tempObj.DeviceType == DeviceType.NONE && !tempObj.IsGetScore)
                                {
                                    tempObj.IsRightJudge2 = true;
                                    tempObj.judge2 = "2";
                                    tempObj.judge2Background = new System.Windows.Media.SolidColorBrush((System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString("#00ff00"));
                                    tempObj.Corner = 2;
                                    tempObj.IsGetScore = true;
                                    tempObj.IsSensor = true;
                                }
                                else if (protectorSymbol == "BlueBody" && tempObj.DeviceType == DeviceType.NONE && !tempObj.IsGetScore)
                                {
                                    // A NONE entry ends with IsSensor true after this mark, even
                                    // though no sensor reading was matched. A later pending
                                    // spinning-kick call tests DeviceType first, so it does not
                                    // mistake this entry for a body sensor.
                                    tempObj.IsRightJudge2 = true;
                                    tempObj.judge2 = "2";
                                    tempObj.judge2Background = new System.Windows.Media.SolidColorBrush((System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString("#00ff00"));
                                    tempObj.Corner = 2;
                                    tempObj.IsGetScore = true;
                                    tempObj.IsSensor = true;
                                }
                                else if (protectorSymbol == "BluePunch" && tempObj.DeviceType == DeviceType.NONE && !tempObj.IsGetScore)
                                {
                                    tempObj.IsRightJudge2 = true;
                                    tempObj.judge2 = "2";
                                    tempObj.judge2Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.Yellow);
                                    tempObj.Corner = 80;
                                    tempObj.IsGetScore = true;
                                    tempObj.IsSensor = true;
                                }
                                else if (protectorSymbol == "BlueBodySKick" && tempObj.DeviceType == DeviceType.NONE && !tempObj.IsGetScore)
                                {
                                    tempObj.IsRightJudge2 = true;
                                    tempObj.judge2 = "2";
                                    tempObj.judge2Background = new System.Windows.Media.SolidColorBrush((System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString("#da54e5"));
                                    tempObj.Corner = 2;
                                    tempObj.IsGetScore = true;
                                    tempObj.IsSensor = true;
                                }
                                else if (protectorSymbol == "")//recognize 空数据
                                {
                                    // With no protector given, judge 2's mark goes onto the
                                    // pending entry, which is then handed to the blue condition
                                    // check.
                                    tempScoreContent.IsRightJudge2 = true;
                                    // On the judge 2 pending path tempScoreContent is read only
                                    // here. Any non-empty protectorSymbol leaves it untouched,
                                    // even when it is null.
                                    tempScoreContent.judge2 = "2";
                                    if (tempTechType == "punch")
                                    {
                                        tempScoreContent.judge2Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.Yellow);
                                        tempScoreContent.Corner = 80;
                                    }
                                    else if (tempTechType == "bodySKick")
                                    {
                                        tempScoreContent.judge2Background = new System.Windows.Media.SolidColorBrush((System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString("#da54e5"));
                                        tempScoreContent.Corner = 2;
                                    }
                                    else
                                    {
                                        tempScoreContent.judge2Background = new System.Windows.Media.SolidColorBrush((System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString("#00ff00"));
                                        tempScoreContent.Corner = 2;
                                    }
                                    // Judge 2's pending entry ends with IsRightJudge2 set and
                                    // IsRightJudge1 clear, unless set earlier on the same object.
                                    // RemoveBlueInvalidTechPoint tests IsRightJudge1, so judge 2's
                                    // mark alone does not make the entry removable by that scan.
                                    tempScoreContent.IsGetScore = false;
                                    tempScoreContent.IsSensor = false;
                                    //判断技术时间条件（直方显示）
                                    JudgeAddBlueTechScoreCondition(isTemp, tempScoreContent);
                                }
                            }
                            else
                            {
                                #region-->循环判断
                                // The judge 2 scan mirrors judge 1's. Head and body points are
                                // written, and a log line added, on each judge's confirmation, so
                                // one entry confirmed by both judges goes through the award steps
                                // twice.
                                for (int i = 0; i < MainWindow.pMainWindow.BlueAddScoreListView.Items.Count; i++)
                                {
                                    ScoreContent tempObj = MainWindow.pMainWindow.BlueAddScoreListView.Items[i] as ScoreContent;
                                    DateTime dtime = tempObj.SensorsTime;
                                    if (protectorSymbol == "BlueHead")
                                    {
                                        DateTime tdtime = blueEquHited;
                                        tdtime = tdtime.AddTicks(-(tdtime.Ticks % System.TimeSpan.TicksPerSecond));
                                        dtime = dtime.AddTicks(-(dtime.Ticks % System.TimeSpan.TicksPerSecond));//所有传感器最终时间
                                        // Judge 2 is matched with the same protector, sensor type
                                        // and truncated-second rule as judge 1.
                                        if (protectorSymbol == "BlueHead" && tempObj.DeviceType == DeviceType.SENSOR_BLUE_HEAD_SCORE && dtime == tdtime)
                                        {
                                            // judgeNum is 2 throughout this scan, so this inner
                                            // test always passes.
                                            if (judgeNum == 2)
                                            {
                                                tempObj.IsRightJudge2 = true;
                                                tempObj.judge2 = "2";
                                                tempObj.judge2Background = new System.Windows.Media.SolidColorBrush((System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString("#00ff00"));
                                                tempObj.Corner = 2;
                                                // IsGetScore is already true if judge 1's scan
                                                // scored this entry. It is simply set again, and the
                                                // award below still runs.
                                                tempObj.IsGetScore = true;
                                                tempObj.IsSensor = true;
                                                tempObj.IsHeadTech = true;
                                                //更改为裁判得分
                                                int score = int.Parse(MatchRoundRuleDetermineContext.Instance.rulesPoints.HeadTechPoints);
                                                // Example: judge 1's and judge 2's direct BlueHead
                                                // calls for one entry each hand HeadTechScores the
                                                // parsed value. With HeadTechPoints holding "3", the
                                                // value 3 is passed twice and two log lines are
                                                // added.
                                                ReflectionUtils.SetValue(MatchRoundRuleDetermineContext.Instance.temp_BlueAthletesScore, "HeadTechScores", score);
                                                //添加日志
                                                AddLogParameterToList("BLUE_HEAD_TECH_POINT", 0, 0, 0, 0, 0, score, 0, "", false, 0);
                                                //显示本次得分数到主窗体
                                                MainWindow.pMainWindow.Dispatcher.Invoke(new System.Action(() => {
                                                    ShowBlueAndRedScoreOnScoreboardByChosenGamJeomCondition();
                                                }));
                                                //判断并记录是否是经鸣值回合
                                                MainWindow.pMainWindow.AutomaticDecisionContext(true);
                                            }
                                        }
                                    }
                                    if (protectorSymbol == "BlueBody")
                                    {
                                        DateTime tdtime = blueEquHited;
                                        tdtime = tdtime.AddTicks(-(tdtime.Ticks % System.TimeSpan.TicksPerSecond));
                                        dtime = dtime.AddTicks(-(dtime.Ticks % System.TimeSpan.TicksPerSecond));//所有传感器最终时间
                                        if (protectorSymbol == "BlueBody" && tempObj.DeviceType == DeviceType.SENSOR_BLUE_BODY_SCORE && dtime == tdtime)
                                        {
                                            if (judgeNum == 2)
                                            {
                                                tempObj.IsRightJudge2 = true;
                                                tempObj.judge2 = "2";
                                                tempObj.judge2Background = new System.Windows.Media.SolidColorBrush((System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString("#00ff00"));
                                                tempObj.Corner = 2;
                                                tempObj.IsGetScore = true;
                                                tempObj.IsSensor = true;
                                                tempObj.IsBodyTech = true;
                                                //更改为裁判得分
                                                if (DoubleHelper.GetMatchClassification() == 0)
                                                {
                                                    // Unlike the punch block, body points here need no
                                                    // second judge flag. Judge 2's call on its own hands
                                                    // them over.
                                                    int score = int.Parse(MatchRoundRuleDetermineContext.Instance.rulesPoints.BodyTechPoints);
                                                    ReflectionUtils.SetValue(MatchRoundRuleDetermineContext.Instance.temp_BlueAthletesScore, "BodyTechSocres", score);
                                                    //添加日志
                                                    AddLogParameterToList("BLUE_BODY_TECH_POINT", 0, 0, 0, 0, 0, score, 0, "", false, 0);
                                                }
                                                else if (DoubleHelper.GetMatchClassification() == 1)
                                                {
                                                    int score = int.Parse(MatchRoundRuleDetermineContext.Instance.rulesPoints.PARATurningKickPoints);
                                                    ReflectionUtils.SetValue(MatchRoundRuleDetermineContext.Instance.temp_BlueAthletesScore, "PunchScores", score);
                                                    //添加日志
                                                    AddLogParameterToList("BLUE_BODY_TECH_POINT", 0, 0, 0, 0, 0, score, 0, "", false, 0);
                                                }
                                                //显示本次得分数到主窗体
                                                MainWindow.pMainWindow.Dispatcher.Invoke(new System.Action(() => {
                                                    ShowBlueAndRedScoreOnScoreboardByChosenGamJeomCondition();
                                                }));
                                                //判断并记录是否是经鸣值回合
                                                MainWindow.pMainWindow.AutomaticDecisionContext(true);
                                            }
                                        }
                                    }
                                    if (protectorSymbol == "BluePunch")
                                    {
                                        DateTime tdtime = prevBluePunchTime;
                                        tdtime = tdtime.AddTicks(-(tdtime.Ticks % System.TimeSpan.TicksPerSecond));
                                        dtime = dtime.AddTicks(-(dtime.Ticks % System.TimeSpan.TicksPerSecond));//所有传感器最终时间
                                        if (protectorSymbol == "BluePunch" && tempObj.DeviceType == DeviceType.SENSOR_BLUE_PUNCH_SCORE && dtime == tdtime)
                                        {
                                            if (judgeNum == 2)
                                            {
                                                // IsRightJudge2 is set before the two-flag test
                                                // below. When judge 1 has already marked the entry,
                                                // judge 2's own call completes the pair and triggers
                                                // the award.
                                                tempObj.IsRightJudge2 = true;
                                                tempObj.judge2 = "2";
                                                tempObj.judge2Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.Yellow);
                                                tempObj.Corner = 80;
                                                tempObj.IsGetScore = true;
                                                tempObj.IsSensor = true;
                                                tempObj.IsPunchTech = true;
                                                // The same two-flag rule as judge 1's scan.
                                                // Whichever judge confirms second triggers the
                                                // sound, the points and the log.
                                                if (tempObj.IsRightJudge1 && tempObj.IsRightJudge2)
                                                {
                                                    //调用MP3播放引擎播放对应得分提示音
                                                    Device.DeviceUtils.PlaySounds(MatchRoundRuleDetermineContext.Instance.soundsPath.punchPath, true);
                                                    //更改为裁判得分
                                                    int score = MatchRoundRuleDetermineContext.Instance.rulesPoints.JudgeRightBottomPoints;
                                                    // Example: with JudgeRightBottomPoints holding 1,
                                                    // the value 1 is handed over once for every call
                                                    // that finds both flags set on a matching entry.
                                                    ReflectionUtils.SetValue(MatchRoundRuleDetermineContext.Instance.temp_BlueAthletesScore, "PunchScores", score);
                                                    //添加日志
                                                    AddLogParameterToList("BLUE_PUNCH_POINT", 0, 0, 0, 0, 0, score, 0, "", false, 0);
                                                    //显示本次得分数到主窗体
                                                    MainWindow.pMainWindow.Dispatcher.Invoke(new System.Action(() => {
                                                        ShowBlueAndRedScoreOnScoreboardByChosenGamJeomCondition();
                                                    }));
                                                    //判断并记录是否是经鸣值回合
                                                    MainWindow.pMainWindow.AutomaticDecisionContext(true);
                                                }
                                            }
                                        }
                                    }
                                    if (protectorSymbol == "BlueBodySKick")
                                    {
                                        DateTime tdtime = blueEquHited;
                                        tdtime = tdtime.AddTicks(-(tdtime.Ticks % System.TimeSpan.TicksPerSecond));
                                        dtime = dtime.AddTicks(-(dtime.Ticks % System.TimeSpan.TicksPerSecond));//所有传感器最终时间
                                        if (protectorSymbol == "BlueBodySKick" && tempObj.DeviceType == DeviceType.SENSOR_BLUE_BODY_SCORE && dtime == tdtime)
                                        {
                                            if (judgeNum == 2)
                                            {
                                                tempObj.IsRightJudge2 = true;
                                                tempObj.judge2 = "2";
                                                tempObj.judge2Background = new System.Windows.Media.SolidColorBrush((System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString("#da54e5"));
                                                tempObj.Corner = 2;
                                                tempObj.IsGetScore = true;
                                                tempObj.IsSensor = true;
                                                tempObj.IsBodyTechSKick = true;
                                                //更改为裁判得分
                                                if (DoubleHelper.GetMatchClassification() == 1)
                                                {
                                                    int score = int.Parse(MatchRoundRuleDetermineContext.Instance.rulesPoints.PARASpinningKickPoints);
                                                    ReflectionUtils.SetValue(MatchRoundRuleDetermineContext.Instance.temp_BlueAthletesScore, "BodyTechSocres", score);
                                                    //添加日志
                                                    AddLogParameterToList("BLUE_BODY_TECH_POINT", 0, 0, 0, 0, 0, score, 0, "", false, 0);
                                                    //显示本次得分数到主窗体
                                                    MainWindow.pMainWindow.Dispatcher.Invoke(new System.Action(() => {
                                                        ShowBlueAndRedScoreOnScoreboardByChosenGamJeomCondition();
                                                    }));
                                                    //判断并记录是否是经鸣值回合
                                                    MainWindow.pMainWindow.AutomaticDecisionContext(true);
                                                }
                                            }
                                        }
                                    }
                                }
                                #endregion
                            }
                        }
                        #endregion
                    }
                }
                #endregion
                #region-->红方
                else if (playerColor == "Red")//红方
                {
                    // The red side repeats every blue rule on RedAddScoreListView, with
                    // redEquHited, prevRedPuhchTime and the IsJudge flags.
                    if (judgeNumOption == 1)
                    {
                        if (isTemp)
                        {
                            // A red pending call with judgeNum outside 1 to 3 marks nothing. The
                            // entry still reaches JudgeAddRedTechScoreCondition unmarked, because
                            // that call follows the whole chain.
                            if (judgeNum == 1)
                            {
                                // Red pending marks use IsJudge1 to IsJudge3, not the IsRightJudge
                                // flags used on the blue side.
                                tempScoreContent.IsJudge1 = true;
                                tempScoreContent.judge1 = "1";
                                // Only judge 1's red pending mark reads tempTechType, and "punch"
                                // must match exactly in lower case. Judges 2 and 3 always take the
                                // green mark with Corner 2.
                                if (tempTechType == "punch")
                                {
                                    tempScoreContent.judge1Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.Yellow);
                                    tempScoreContent.Corner = 80;
                                }
                                else
                                {
                                    tempScoreContent.judge1Background = new System.Windows.Media.SolidColorBrush((System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString("#00ff00"));
                                    tempScoreContent.Corner = 2;
                                }
                                // After these resets the red entry has IsJudge1 set and IsGetScore
                                // clear, which is the pair RemoveRedInvalidTechPoint removes.
                                tempScoreContent.IsGetScore = false;
                                tempScoreContent.IsSensor = false;
                            }
                            else if (judgeNum == 2)
                            {
                                tempScoreContent.IsJudge2 = true;
                                tempScoreContent.judge2 = "2";
                                tempScoreContent.judge2Background = new System.Windows.Media.SolidColorBrush((System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString("#00ff00"));
                                tempScoreContent.Corner = 2;
                                tempScoreContent.IsGetScore = false;
                                tempScoreContent.IsSensor = false;
                            }
                            else if (judgeNum == 3)
                            {
                                tempScoreContent.IsJudge3 = true;
                                tempScoreContent.judge3 = "3";
                                tempScoreContent.judge3Background = new System.Windows.Media.SolidColorBrush((System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString("#00ff00"));
                                tempScoreContent.Corner = 2;
                                tempScoreContent.IsGetScore = false;
                                // JudgeAddRedTechScoreCondition receives isTemp, which is true on
                                // this path, so it appends the entry to RedAddScoreListView
                                // whether or not the list is empty.
                                tempScoreContent.IsSensor = false;
                            }
                            //判断技术时间条件（直方显示）
                            JudgeAddRedTechScoreCondition(isTemp, tempScoreContent);
                        }
                        else
                        {
                            // Only the newest red entry is checked in single-judge mode.
                            ScoreContent tempObj = MainWindow.pMainWindow.RedAddScoreListView.Items[MainWindow.pMainWindow.RedAddScoreListView.Items.Count - 1] as ScoreContent;
                            // An empty red list makes the index -1, and the lookup throws before
                            // any red block runs. The catch logs it, and neither list is
                            // refreshed.
                            DateTime dtime = tempObj.SensorsTime;
                            if (protectorSymbol == "RedHead")
                            {
                                // Red head, body and spinning-kick calls are timed against
                                // redEquHited.
                                DateTime tdtime = redEquHited;
                                tdtime = tdtime.AddTicks(-(tdtime.Ticks % System.TimeSpan.TicksPerSecond));
                                dtime = dtime.AddTicks(-(dtime.Ticks % System.TimeSpan.TicksPerSecond));//所有传感器最终时间
                                // Example: redEquHited at 10:15:30.950 and a red head entry at
                                // 10:15:31.020 truncate to 30 and 31. Judge 1's confirmation finds
                                // no match and nothing is awarded.
                                if (protectorSymbol == "RedHead" && tempObj.DeviceType == DeviceType.SENSOR_RED_HEAD_SCORE && dtime == tdtime)
                                {
                                    if (judgeNum == 1)
                                    {
                                        // Red confirmations set IsJudge1, the flag
                                        // RemoveRedInvalidTechPoint reads, together with
                                        // IsGetScore true. A confirmed red entry is therefore not
                                        // removed by that scan.
                                        tempObj.IsJudge1 = true;
                                        tempObj.judge1 = "1";
                                        tempObj.judge1Background = new System.Windows.Media.SolidColorBrush((System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString("#00ff00"));
                                        tempObj.Corner = 2;
                                        tempObj.IsGetScore = true;
                                        tempObj.IsSensor = true;
                                        tempObj.IsHeadTech = true;
                                        //更改为裁判得分
                                        int score = int.Parse(MatchRoundRuleDetermineContext.Instance.rulesPoints.HeadTechPoints);
                                        // The red log call below puts the score in the seventh
                                        // numeric argument, while blue log calls put it in the
                                        // sixth.
                                        ReflectionUtils.SetValue(MatchRoundRuleDetermineContext.Instance.temp_RedAthletesScore, "HeadTechScores", score);
                                        //添加日志
                                        AddLogParameterToList("RED_HEAD_TECH_POINT", 0, 0, 0, 0, 0, 0, score, "", false, 0);
                                        //显示本次得分数到主窗体
                                        MainWindow.pMainWindow.Dispatcher.Invoke(new System.Action(() => {
                                            ShowBlueAndRedScoreOnScoreboardByChosenGamJeomCondition();
                                        }));
                                        //判断并记录是否是经鸣值回合
                                        MainWindow.pMainWindow.AutomaticDecisionContext(true);
                                    }
                                }
                            }
                            if (protectorSymbol == "RedBody")
                            {
                                DateTime tdtime = redEquHited;
                                tdtime = tdtime.AddTicks(-(tdtime.Ticks % System.TimeSpan.TicksPerSecond));
                                dtime = dtime.AddTicks(-(dtime.Ticks % System.TimeSpan.TicksPerSecond));//所有传感器最终时间
                                if (protectorSymbol == "RedBody" && tempObj.DeviceType == DeviceType.SENSOR_RED_BODY_SCORE && dtime == tdtime)
                                {
                                    if (judgeNum == 1)
                                    {
                                        tempObj.IsJudge1 = true;
                                        tempObj.judge1 = "1";
                                        tempObj.judge1Background = new System.Windows.Media.SolidColorBrush((System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString("#00ff00"));
                                        tempObj.Corner = 2;
                                        tempObj.IsGetScore = true;
                                        tempObj.IsSensor = true;
                                        tempObj.IsBodyTech = true;
                                        //更改为裁判得分
                                        if (DoubleHelper.GetMatchClassification() == 0)
                                        {
                                            // Example: with BodyTechPoints holding "2", the value
                                            // 2 is handed to BodyTechSocres on
                                            // temp_RedAthletesScore. The blue score object is not
                                            // touched on any red path.
                                            int score = int.Parse(MatchRoundRuleDetermineContext.Instance.rulesPoints.BodyTechPoints);
                                            ReflectionUtils.SetValue(MatchRoundRuleDetermineContext.Instance.temp_RedAthletesScore, "BodyTechSocres", score);
                                            //添加日志
                                            AddLogParameterToList("RED_BODY_TECH_POINT", 0, 0, 0, 0, 0, 0, score, "", false, 0);
                                        }
                                        else if (DoubleHelper.GetMatchClassification() == 1)
                                        {
                                            int score = int.Parse(MatchRoundRuleDetermineContext.Instance.rulesPoints.PARATurningKickPoints);
                                            ReflectionUtils.SetValue(MatchRoundRuleDetermineContext.Instance.temp_RedAthletesScore, "PunchScores", score);
                                            //添加日志
                                            AddLogParameterToList("RED_BODY_TECH_POINT", 0, 0, 0, 0, 0, 0, score, "", false, 0);
                                        }
                                        //显示本次得分数到主窗体
                                        MainWindow.pMainWindow.Dispatcher.Invoke(new System.Action(() => {
                                            ShowBlueAndRedScoreOnScoreboardByChosenGamJeomCondition();
                                        }));
                                        //判断并记录是否是经鸣值回合
                                        MainWindow.pMainWindow.AutomaticDecisionContext(true);
                                    }
                                }
                            }
                            if (protectorSymbol == "RedPunch")
                            {
                                // Red punch calls are timed against prevRedPuhchTime, so red head
                                // or body hits in the same second do not match them.
                                DateTime tdtime = prevRedPuhchTime;
                                tdtime = tdtime.AddTicks(-(tdtime.Ticks % System.TimeSpan.TicksPerSecond));
                                dtime = dtime.AddTicks(-(dtime.Ticks % System.TimeSpan.TicksPerSecond));//所有传感器最终时间
                                if (protectorSymbol == "RedPunch" && tempObj.DeviceType == DeviceType.SENSOR_RED_PUNCH_SCORE && dtime == tdtime)
                                {
                                    if (judgeNum == 1)
                                    {
                                        // In single-judge mode one red judge's direct call
                                        // completes a punch. IsJudge2 is neither set nor checked
                                        // here.
                                        tempObj.IsJudge1 = true;
                                        tempObj.judge1 = "1";
                                        tempObj.judge1Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.Yellow);
                                        tempObj.Corner = 80;
                                        tempObj.IsGetScore = true;
                                        tempObj.IsSensor = true;
                                        tempObj.IsPunchTech = true;
                                        //更改为裁判得分
                                        int score = MatchRoundRuleDetermineContext.Instance.rulesPoints.JudgeLeftBottomPoints;
                                        // Red punch points come from JudgeLeftBottomPoints,
                                        // whereas blue punch points come from
                                        // JudgeRightBottomPoints.
                                        ReflectionUtils.SetValue(MatchRoundRuleDetermineContext.Instance.temp_RedAthletesScore, "PunchScores", score);
                                        //添加日志
                                        AddLogParameterToList("RED_PUNCH_POINT", 0, 0, 0, 0, 0, 0, score, "", false, 0);
                                        //调用MP3播放引擎播放对应得分提示音
                                        Device.DeviceUtils.PlaySounds(MatchRoundRuleDetermineContext.Instance.soundsPath.punchPath, true);
                                        //显示本次得分数到主窗体
                                        MainWindow.pMainWindow.Dispatcher.Invoke(new System.Action(() => {
                                            // The red single-judge punch plays its sound after the
                                            // log line and before this scoreboard update, the same
                                            // order as the blue single-judge punch.
                                            ShowBlueAndRedScoreOnScoreboardByChosenGamJeomCondition();
                                        }));
                                        //判断并记录是否是经鸣值回合
                                        MainWindow.pMainWindow.AutomaticDecisionContext(true);
                                    }
                                }
                            }
                            // A red spinning kick matches a red body-sensor entry, so it is told
                            // apart from a body call only by protectorSymbol.
                            if (protectorSymbol == "RedBodySKick")
                            {
                                DateTime tdtime = redEquHited;
                                tdtime = tdtime.AddTicks(-(tdtime.Ticks % System.TimeSpan.TicksPerSecond));
                                dtime = dtime.AddTicks(-(dtime.Ticks % System.TimeSpan.TicksPerSecond));//所有传感器最终时间
                                if (protectorSymbol == "RedBodySKick" && tempObj.DeviceType == DeviceType.SENSOR_RED_BODY_SCORE && dtime == tdtime)
                                {
                                    if (judgeNum == 1)
                                    {
                                        tempObj.IsJudge1 = true;
                                        tempObj.judge1 = "1";
                                        // Like the blue single-judge spinning kick, the red one
                                        // takes the green colour here. The red two-judge paths
                                        // paint it #da54e5.
                                        tempObj.judge1Background = new System.Windows.Media.SolidColorBrush((System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString("#00ff00"));
                                        tempObj.Corner = 2;
                                        tempObj.IsGetScore = true;
                                        tempObj.IsSensor = true;
                                        tempObj.IsBodyTechSKick = true;
                                        //更改为裁判得分
                                        if (DoubleHelper.GetMatchClassification() == 1)
                                        {
                                            // Example: with PARASpinningKickPoints holding "3",
                                            // the value 3 goes to BodyTechSocres on the red score
                                            // object. The label update that follows reads
                                            // newMatchConfig.RedAthletes.AthletesScore.
                                            int score = int.Parse(MatchRoundRuleDetermineContext.Instance.rulesPoints.PARASpinningKickPoints);
                                            ReflectionUtils.SetValue(MatchRoundRuleDetermineContext.Instance.temp_RedAthletesScore, "BodyTechSocres", score);
                                            //添加日志
                                            AddLogParameterToList("RED_BODY_TECH_POINT", 0, 0, 0, 0, 0, 0, score, "", false, 0);
                                            //显示本次得分数到主窗体
                                            MainWindow.pMainWindow.Dispatcher.Invoke(new System.Action(() => {
                                                // This path writes the red label directly from the
                                                // configured red total instead of going through the
                                                // GamJeom-aware display call.
                                                MainWindow.pMainWindow.redScoreLabel.Text = MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesScore.ToString();
                                            }));
                                            //判断并记录是否是经鸣值回合
                                            MainWindow.pMainWindow.AutomaticDecisionContext(true);
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else if (judgeNumOption == 2)
                    {
                        #region-->裁判长
                        // Red two-judge mode splits judge 1 and judge 2 exactly as the blue side
                        // does. Any other judgeNum changes nothing.
                        if (judgeNum == 1)//裁判长
                        {
                            if (isTemp)
                            {
                                #region-->最后一个得分
                                // With a null tempObj, any of the four red protector names throws
                                // on the DeviceType read, and the catch logs it. An empty
                                // protectorSymbol never reads tempObj, and neither does a symbol
                                // that matches none of the red names.
                                ScoreContent tempObj = null;
                                if (MainWindow.pMainWindow.RedAddScoreListView.Items.Count != 0)
                                {
                                    tempObj = MainWindow.pMainWindow.RedAddScoreListView.Items[MainWindow.pMainWindow.RedAddScoreListView.Items.Count - 1] as ScoreContent;
                                }
                                #endregion
                                // Same acceptance rules as the blue pending path: head and body
                                // entries need IsGetScore true, while punch and NONE entries need
                                // it false.
                                if (protectorSymbol == "RedHead" && tempObj.DeviceType == DeviceType.SENSOR_RED_HEAD_SCORE && tempObj.IsGetScore)
                                {
                                    tempObj.IsJudge1 = true;
                                    tempObj.judge1 = "1";
                                    tempObj.judge1Background = new System.Windows.Media.SolidColorBrush((System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString("#00ff00"));
                                    tempObj.Corner = 2;
                                    tempObj.IsGetScore = true;
                                    tempObj.IsSensor = true;
                                }
                                else if (protectorSymbol == "RedBody" && tempObj.DeviceType == DeviceType.SENSOR_RED_BODY_SCORE && tempObj.IsGetScore)
                                {
                                    tempObj.IsJudge1 = true;
                                    tempObj.judge1 = "1";
                                    tempObj.judge1Background = new System.Windows.Media.SolidColorBrush((System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString("#00ff00"));
                                    tempObj.Corner = 2;
                                    tempObj.IsGetScore = true;
                                    tempObj.IsSensor = true;
                                }
                                else if (protectorSymbol == "RedPunch" && tempObj.DeviceType == DeviceType.SENSOR_RED_PUNCH_SCORE && !tempObj.IsGetScore)
                                {
                                    tempObj.IsJudge1 = true;
                                    tempObj.judge1 = "1";
                                    tempObj.judge1Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.Yellow);
                                    tempObj.Corner = 80;
                                    tempObj.IsGetScore = true;
                                    tempObj.IsSensor = true;
                                }
                                else if (protectorSymbol == "RedBodySKick" && tempObj.DeviceType == DeviceType.SENSOR_RED_BODY_SCORE && tempObj.IsGetScore)
                                {
                                    // This branch is reached only when IsGetScore was already
                                    // true. For a spinning kick on a body sensor, red judge 1
                                    // tests IsGetScore where blue judge 1 tests IsSensor.
                                    tempObj.IsJudge1 = true;
                                    tempObj.judge1 = "1";
                                    tempObj.judge1Background = new System.Windows.Media.SolidColorBrush((System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString("#da54e5"));
                                    tempObj.Corner = 2;
                                    tempObj.IsGetScore = true;
                                    tempObj.IsSensor = true;
                                }
                                else if (protectorSymbol == "RedHead" && tempObj.DeviceType == DeviceType.NONE && !tempObj.IsGetScore)
                                {
                                    // As on the blue side, the newest red NONE entry is accepted
                                    // for any red protector name while IsGetScore is false.
                                    // Marking it sets IsGetScore, which shuts out the other
                                    // judge's later pending call.
                                    tempObj.IsJudge1 = true;
                                    tempObj.judge1 = "1";
                                    tempObj.judge1Background = new System.Windows.Media.SolidColorBrush((System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString("#00ff00"));
                                    tempObj.Corner = 2;
                                    tempObj.IsGetScore = true;
                                    tempObj.IsSensor = true;
                                }
                                else if (protectorSymbol == "RedBody" && tempObj.DeviceType == DeviceType.NONE && !tempObj.IsGetScore)
                                {
                                    tempObj.IsJudge1 = true;
                                    tempObj.judge1 = "1";
                                    tempObj.judge1Background = new System.Windows.Media.SolidColorBrush((System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString("#00ff00"));
                                    tempObj.Corner = 2;
                                    tempObj.IsGetScore = true;
                                    tempObj.IsSensor = true;
                                }
                                else if (protectorSymbol == "RedPunch" && tempObj.DeviceType == DeviceType.NONE && !tempObj.IsGetScore)
                                {
                                    tempObj.IsJudge1 = true;
                                    tempObj.judge1 = "1";
                                    tempObj.judge1Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.Yellow);
                                    tempObj.Corner = 80;
                                    tempObj.IsGetScore = true;
                                    tempObj.IsSensor = true;
                                }
                                else if (protectorSymbol == "RedBodySKick" && tempObj.DeviceType == DeviceType.NONE && !tempObj.IsGetScore)
                                {
                                    tempObj.IsJudge1 = true;
                                    tempObj.judge1 = "1";
                                    tempObj.judge1Background = new System.Windows.Media.SolidColorBrush((System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString("#da54e5"));
                                    tempObj.Corner = 2;
                                    tempObj.IsGetScore = true;
                                    tempObj.IsSensor = true;
                                }
                                else if (protectorSymbol == "")//recognize 空数据
                                {

                                    // With an empty protectorSymbol, the red pending entry takes
                                    // judge 1's mark and goes to JudgeAddRedTechScoreCondition.
                                    tempScoreContent.IsJudge1 = true;
                                    // On the red judge 1 pending path tempScoreContent is read
                                    // only in this branch. A null value fails only with an empty
                                    // protectorSymbol.
                                    tempScoreContent.judge1 = "1";
                                    if (tempTechType == "punch")
                                    {
                                        tempScoreContent.judge1Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.Yellow);
                                        tempScoreContent.Corner = 80;
                                    }
                                    else if (tempTechType == "bodySKick")
                                    {
                                        tempScoreContent.judge1Background = new System.Windows.Media.SolidColorBrush((System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString("#da54e5"));
                                        tempScoreContent.Corner = 2;
                                    }
                                    else
                                    {
                                        tempScoreContent.judge1Background = new System.Windows.Media.SolidColorBrush((System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString("#00ff00"));
                                        tempScoreContent.Corner = 2;
                                    }
                                    tempScoreContent.IsGetScore = false;
                                    tempScoreContent.IsSensor = false;
                                    //判断技术时间条件（直方显示）
                                    JudgeAddRedTechScoreCondition(isTemp, tempScoreContent);
                                }
                            }
                            else
                            {
                                #region-->循环判断
                                // The red scan marks and scores every matching entry in the same
                                // second, just as the blue scan does.
                                for (int i = 0; i < MainWindow.pMainWindow.RedAddScoreListView.Items.Count; i++)
                                {
                                    // A null from the as-cast stops the red scan at this entry.
                                    // Points already handed over for earlier red entries stay.
                                    ScoreContent tempObj = MainWindow.pMainWindow.RedAddScoreListView.Items[i] as ScoreContent;
                                    DateTime dtime = tempObj.SensorsTime;
                                    if (protectorSymbol == "RedHead")
                                    {
                                        DateTime tdtime = redEquHited;
                                        tdtime = tdtime.AddTicks(-(tdtime.Ticks % System.TimeSpan.TicksPerSecond));
                                        dtime = dtime.AddTicks(-(dtime.Ticks % System.TimeSpan.TicksPerSecond));//所有传感器最终时间
                                        if (protectorSymbol == "RedHead" && tempObj.DeviceType == DeviceType.SENSOR_RED_HEAD_SCORE && dtime == tdtime)
                                        {
                                            if (judgeNum == 1)
                                            {
                                                tempObj.IsJudge1 = true;
                                                tempObj.judge1 = "1";
                                                tempObj.judge1Background = new System.Windows.Media.SolidColorBrush((System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString("#00ff00"));
                                                tempObj.Corner = 2;
                                                tempObj.IsGetScore = true;
                                                tempObj.IsSensor = true;
                                                tempObj.IsHeadTech = true;
                                                //更改为裁判得分
                                                int score = int.Parse(MatchRoundRuleDetermineContext.Instance.rulesPoints.HeadTechPoints);
                                                // Each matching red head entry in the same second
                                                // hands HeadTechScores the parsed value again. Each
                                                // one also gets its own log line and
                                                // AutomaticDecisionContext call.
                                                ReflectionUtils.SetValue(MatchRoundRuleDetermineContext.Instance.temp_RedAthletesScore, "HeadTechScores", score);
                                                //添加日志
                                                AddLogParameterToList("RED_HEAD_TECH_POINT", 0, 0, 0, 0, 0, 0, score, "", false, 0);
                                                //显示本次得分数到主窗体
                                                MainWindow.pMainWindow.Dispatcher.Invoke(new System.Action(() => {
                                                    ShowBlueAndRedScoreOnScoreboardByChosenGamJeomCondition();
                                                }));
                                                //判断并记录是否是经鸣值回合
                                                MainWindow.pMainWindow.AutomaticDecisionContext(true);
                                            }
                                        }
                                    }
                                    if (protectorSymbol == "RedBody")
                                    {
                                        DateTime tdtime = redEquHited;
                                        tdtime = tdtime.AddTicks(-(tdtime.Ticks % System.TimeSpan.TicksPerSecond));
                                        dtime = dtime.AddTicks(-(dtime.Ticks % System.TimeSpan.TicksPerSecond));//所有传感器最终时间
                                        if (protectorSymbol == "RedBody" && tempObj.DeviceType == DeviceType.SENSOR_RED_BODY_SCORE && dtime == tdtime)
                                        {
                                            if (judgeNum == 1)
                                            {
                                                tempObj.IsJudge1 = true;
                                                tempObj.judge1 = "1";
                                                tempObj.judge1Background = new System.Windows.Media.SolidColorBrush((System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString("#00ff00"));
                                                tempObj.Corner = 2;
                                                tempObj.IsGetScore = true;
                                                tempObj.IsSensor = true;
                                                tempObj.IsBodyTech = true;
                                                //更改为裁判得分
                                                if (DoubleHelper.GetMatchClassification() == 0)
                                                {
                                                    int score = int.Parse(MatchRoundRuleDetermineContext.Instance.rulesPoints.BodyTechPoints);
                                                    ReflectionUtils.SetValue(MatchRoundRuleDetermineContext.Instance.temp_RedAthletesScore, "BodyTechSocres", score);
                                                    //添加日志
                                                    AddLogParameterToList("RED_BODY_TECH_POINT", 0, 0, 0, 0, 0, 0, score, "", false, 0);
                                                }
                                                else if (DoubleHelper.GetMatchClassification() == 1)
                                                {
                                                    int score = int.Parse(MatchRoundRuleDetermineContext.Instance.rulesPoints.PARATurningKickPoints);
                                                    ReflectionUtils.SetValue(MatchRoundRuleDetermineContext.Instance.temp_RedAthletesScore, "PunchScores", score);
                                                    //添加日志
                                                    AddLogParameterToList("RED_BODY_TECH_POINT", 0, 0, 0, 0, 0, 0, score, "", false, 0);
                                                }
                                                //显示本次得分数到主窗体
                                                MainWindow.pMainWindow.Dispatcher.Invoke(new System.Action(() => {
                                                    ShowBlueAndRedScoreOnScoreboardByChosenGamJeomCondition();
                                                }));
                                                //判断并记录是否是经鸣值回合
                                                MainWindow.pMainWindow.AutomaticDecisionContext(true);
                                            }
                                        }
                                    }
                                    if (protectorSymbol == "RedPunch")
                                    {
                                        // Red punches in the scan are timed against
                                        // prevRedPuhchTime.
                                        DateTime tdtime = prevRedPuhchTime;
                                        tdtime = tdtime.AddTicks(-(tdtime.Ticks % System.TimeSpan.TicksPerSecond));
                                        dtime = dtime.AddTicks(-(dtime.Ticks % System.TimeSpan.TicksPerSecond));//所有传感器最终时间
                                        if (protectorSymbol == "RedPunch" && tempObj.DeviceType == DeviceType.SENSOR_RED_PUNCH_SCORE && dtime == tdtime)
                                        {
                                            if (judgeNum == 1)
                                            {
                                                // The first red judge's direct punch call sets
                                                // IsGetScore before IsJudge2 exists. The entry
                                                // therefore counts as scored while no red punch
                                                // points have been awarded yet.
                                                tempObj.IsJudge1 = true;
                                                tempObj.judge1 = "1";
                                                tempObj.judge1Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.Yellow);
                                                tempObj.Corner = 80;
                                                tempObj.IsGetScore = true;
                                                tempObj.IsSensor = true;
                                                tempObj.IsPunchTech = true;
                                                // Red punch points need both IsJudge1 and IsJudge2.
                                                // Any later confirmation of the same entry passes
                                                // this test again.
                                                if (tempObj.IsJudge1 && tempObj.IsJudge2)
                                                {
                                                    //调用MP3播放引擎播放对应得分提示音
                                                    Device.DeviceUtils.PlaySounds(MatchRoundRuleDetermineContext.Instance.soundsPath.punchPath, true);
                                                    //更改为裁判得分
                                                    int score = MatchRoundRuleDetermineContext.Instance.rulesPoints.JudgeLeftBottomPoints;
                                                    // JudgeLeftBottomPoints is an int read directly, so
                                                    // the red two-judge punch cannot fail on parsing.
                                                    ReflectionUtils.SetValue(MatchRoundRuleDetermineContext.Instance.temp_RedAthletesScore, "PunchScores", score);
                                                    //添加日志
                                                    AddLogParameterToList("RED_PUNCH_POINT", 0, 0, 0, 0, 0, 0, score, "", false, 0);
                                                    //显示本次得分数到主窗体
                                                    MainWindow.pMainWindow.Dispatcher.Invoke(new System.Action(() => {
                                                        ShowBlueAndRedScoreOnScoreboardByChosenGamJeomCondition();
                                                    }));
                                                    //判断并记录是否是经鸣值回合
                                                    MainWindow.pMainWindow.AutomaticDecisionContext(true);
                                                }
                                            }
                                        }
                                    }
                                    if (protectorSymbol == "RedBodySKick")
                                    {
                                        DateTime tdtime = redEquHited;
                                        tdtime = tdtime.AddTicks(-(tdtime.Ticks % System.TimeSpan.TicksPerSecond));
                                        dtime = dtime.AddTicks(-(dtime.Ticks % System.TimeSpan.TicksPerSecond));//所有传感器最终时间
                                        if (protectorSymbol == "RedBodySKick" && tempObj.DeviceType == DeviceType.SENSOR_RED_BODY_SCORE && dtime == tdtime)
                                        {
                                            if (judgeNum == 1)
                                            {
                                                tempObj.IsJudge1 = true;
                                                tempObj.judge1 = "1";
                                                tempObj.judge1Background = new System.Windows.Media.SolidColorBrush((System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString("#da54e5"));
                                                tempObj.Corner = 2;
                                                tempObj.IsGetScore = true;
                                                tempObj.IsSensor = true;
                                                tempObj.IsBodyTechSKick = true;
                                                //更改为裁判得分
                                                if (DoubleHelper.GetMatchClassification() == 1)
                                                {
                                                    // PARASpinningKickPoints is parsed only in
                                                    // classification 1. Other classifications never read
                                                    // it on the red scan.
                                                    int score = int.Parse(MatchRoundRuleDetermineContext.Instance.rulesPoints.PARASpinningKickPoints);
                                                    ReflectionUtils.SetValue(MatchRoundRuleDetermineContext.Instance.temp_RedAthletesScore, "BodyTechSocres", score);
                                                    //添加日志
                                                    AddLogParameterToList("RED_BODY_TECH_POINT", 0, 0, 0, 0, 0, 0, score, "", false, 0);
                                                    //显示本次得分数到主窗体
                                                    MainWindow.pMainWindow.Dispatcher.Invoke(new System.Action(() => {
                                                        ShowBlueAndRedScoreOnScoreboardByChosenGamJeomCondition();
                                                    }));
                                                    //判断并记录是否是经鸣值回合
                                                    MainWindow.pMainWindow.AutomaticDecisionContext(true);
                                                }
                                            }
                                        }
                                    }
                                }
                                #endregion
                            }
                        }
                        #endregion
                        #region-->位移裁判
                        else if (judgeNum == 2)//位移裁判
                        {
                            // Red judge 2 pending calls follow judge 1's acceptance rules, except
                            // that a spinning kick on a body sensor is tested against IsGetScore.
                            if (isTemp)
                            {
                                #region-->最后一个得分
                                ScoreContent tempObj = null;
                                if (MainWindow.pMainWindow.RedAddScoreListView.Items.Count != 0)
                                {
                                    tempObj = MainWindow.pMainWindow.RedAddScoreListView.Items[MainWindow.pMainWindow.RedAddScoreListView.Items.Count - 1] as ScoreContent;
                                }
                                #endregion
                                // Judge 2 re-marks a red head entry only after it has already been
                                // confirmed.
                                if (protectorSymbol == "RedHead" && tempObj.DeviceType == DeviceType.SENSOR_RED_HEAD_SCORE && tempObj.IsGetScore)
                                {
                                    // Red judge 2 writes only IsJudge2 and judge2 among the judge
                                    // fields. A judge 1 mark already on the entry stays.
                                    tempObj.IsJudge2 = true;
                                    tempObj.judge2 = "2";
                                    tempObj.judge2Background = new System.Windows.Media.SolidColorBrush((System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString("#00ff00"));
                                    tempObj.Corner = 2;
                                    tempObj.IsGetScore = true;
                                    tempObj.IsSensor = true;
                                }
                                else if (protectorSymbol == "RedBody" && tempObj.DeviceType == DeviceType.SENSOR_RED_BODY_SCORE && tempObj.IsGetScore)
                                {
                                    tempObj.IsJudge2 = true;
                                    tempObj.judge2 = "2";
                                    tempObj.judge2Background = new System.Windows.Media.SolidColorBrush((System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString("#00ff00"));
                                    tempObj.Corner = 2;
                                    tempObj.IsGetScore = true;
                                    tempObj.IsSensor = true;
                                }
                                else if (protectorSymbol == "RedPunch" && tempObj.DeviceType == DeviceType.SENSOR_RED_PUNCH_SCORE && !tempObj.IsGetScore)
                                {
                                    tempObj.IsJudge2 = true;
                                    tempObj.judge2 = "2";
                                    tempObj.judge2Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.Yellow);
                                    tempObj.Corner = 80;
                                    tempObj.IsGetScore = true;
                                    tempObj.IsSensor = true;
                                }
                                else if (protectorSymbol == "RedBodySKick" && tempObj.DeviceType == DeviceType.SENSOR_RED_BODY_SCORE && tempObj.IsGetScore)
                                {
                                    // Red judge 2 uses IsGetScore as its spinning-kick test, as
                                    // red judge 1 does, so both red judges accept the same
                                    // body-sensor entries here.
                                    tempObj.IsJudge2 = true;
                                    tempObj.judge2 = "2";
                                    tempObj.judge2Background = new System.Windows.Media.SolidColorBrush((System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString("#da54e5"));
                                    tempObj.Corner = 2;
                                    tempObj.IsGetScore = true;
                                    tempObj.IsSensor = true;
                                }
                                else if (protectorSymbol == "RedHead" && tempObj.DeviceType == DeviceType.NONE && !tempObj.IsGetScore)
                                {
                                    tempObj.IsJudge2 = true;
                                    tempObj.judge2 = "2";
                                    tempObj.judge2Background = new System.Windows.Media.SolidColorBrush((System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString("#00ff00"));
                                    tempObj.Corner = 2;
                                    tempObj.IsGetScore = true;
                                    tempObj.IsSensor = true;
                                }
                                else if (protectorSymbol == "RedBody" && tempObj.DeviceType == DeviceType.NONE && !tempObj.IsGetScore)
                                {
                                    tempObj.IsJudge2 = true;
                                    tempObj.judge2 = "2";
                                    tempObj.judge2Background = new System.Windows.Media.SolidColorBrush((System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString("#00ff00"));
                                    tempObj.Corner = 2;
                                    tempObj.IsGetScore = true;
                                    tempObj.IsSensor = true;
                                }
                                else if (protectorSymbol == "RedPunch" && tempObj.DeviceType == DeviceType.NONE && !tempObj.IsGetScore) {
                                    tempObj.IsJudge2 = true;
                                    tempObj.judge2 = "2";
                                    tempObj.judge2Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.Yellow);
                                    tempObj.Corner = 80;
                                    tempObj.IsGetScore = true;
                                    tempObj.IsSensor = true;
                                }
                                else if (protectorSymbol == "RedBodySKick" && tempObj.DeviceType == DeviceType.NONE && !tempObj.IsGetScore) {
                                    tempObj.IsJudge2 = true;
                                    tempObj.judge2 = "2";
                                    tempObj.judge2Background = new System.Windows.Media.SolidColorBrush((System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString("#da54e5"));
                                    tempObj.Corner = 2;
                                    tempObj.IsGetScore = true;
                                    tempObj.IsSensor = true;
                                }
                                else if (protectorSymbol == "")//recognize 空数据
                                {

                                    // With no protector given, judge 2's mark goes onto the red
                                    // pending entry, which is then sent to the red condition
                                    // check.
                                    tempScoreContent.IsJudge2 = true;
                                    // A red judge 2 pending entry ends with IsJudge2 set and
                                    // IsJudge1 clear, unless set before on the same object.
                                    // RemoveRedInvalidTechPoint tests IsJudge1, so this mark alone
                                    // does not make the entry removable.
                                    tempScoreContent.judge2 = "2";
                                    if (tempTechType == "punch")
                                    {
                                        tempScoreContent.judge2Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.Yellow);
                                        tempScoreContent.Corner = 80;
                                    }
                                    else if (tempTechType == "bodySKick")
                                    {
                                        tempScoreContent.judge2Background = new System.Windows.Media.SolidColorBrush((System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString("#da54e5"));
                                        tempScoreContent.Corner = 2;
                                    }
                                    else
                                    {
                                        tempScoreContent.judge2Background = new System.Windows.Media.SolidColorBrush((System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString("#00ff00"));
                                        tempScoreContent.Corner = 2;
                                    }
                                    tempScoreContent.IsGetScore = false;
                                    tempScoreContent.IsSensor = false;
                                    //判断技术时间条件（直方显示）
                                    JudgeAddRedTechScoreCondition(isTemp, tempScoreContent);
                                }
                            }
                            else
                            {
                                #region-->循环判断
                                // The red judge 2 scan writes head and body points again for an
                                // entry judge 1 has already confirmed.
                                for (int i = 0; i < MainWindow.pMainWindow.RedAddScoreListView.Items.Count; i++)
                                {
                                    ScoreContent tempObj = MainWindow.pMainWindow.RedAddScoreListView.Items[i] as ScoreContent;
                                    DateTime dtime = tempObj.SensorsTime;
                                    if (protectorSymbol == "RedHead")
                                    {
                                        DateTime tdtime = redEquHited;
                                        tdtime = tdtime.AddTicks(-(tdtime.Ticks % System.TimeSpan.TicksPerSecond));
                                        dtime = dtime.AddTicks(-(dtime.Ticks % System.TimeSpan.TicksPerSecond));//所有传感器最终时间
                                        if (protectorSymbol == "RedHead" && tempObj.DeviceType == DeviceType.SENSOR_RED_HEAD_SCORE && dtime == tdtime)
                                        {
                                            if (judgeNum == 2)
                                            {
                                                tempObj.IsJudge2 = true;
                                                tempObj.judge2 = "2";
                                                tempObj.judge2Background = new System.Windows.Media.SolidColorBrush((System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString("#00ff00"));
                                                tempObj.Corner = 2;
                                                // IsGetScore may already be true from red judge 1's
                                                // scan. It is set again, and the award below runs
                                                // regardless of its old value.
                                                tempObj.IsGetScore = true;
                                                tempObj.IsSensor = true;
                                                tempObj.IsHeadTech = true;
                                                //更改为裁判得分
                                                int score = int.Parse(MatchRoundRuleDetermineContext.Instance.rulesPoints.HeadTechPoints);
                                                // Example: with HeadTechPoints holding "3", this
                                                // call hands 3 over even when red judge 1's scan has
                                                // already passed 3 for the same entry.
                                                ReflectionUtils.SetValue(MatchRoundRuleDetermineContext.Instance.temp_RedAthletesScore, "HeadTechScores", score);
                                                //添加日志
                                                AddLogParameterToList("RED_HEAD_TECH_POINT", 0, 0, 0, 0, 0, 0, score, "", false, 0);
                                                //显示本次得分数到主窗体
                                                MainWindow.pMainWindow.Dispatcher.Invoke(new System.Action(() => {
                                                    ShowBlueAndRedScoreOnScoreboardByChosenGamJeomCondition();
                                                }));
                                                //判断并记录是否是经鸣值回合
                                                MainWindow.pMainWindow.AutomaticDecisionContext(true);
                                            }
                                        }
                                    }
                                    if (protectorSymbol == "RedBody")
                                    {
                                        DateTime tdtime = redEquHited;
                                        tdtime = tdtime.AddTicks(-(tdtime.Ticks % System.TimeSpan.TicksPerSecond));
                                        dtime = dtime.AddTicks(-(dtime.Ticks % System.TimeSpan.TicksPerSecond));//所有传感器最终时间
                                        if (protectorSymbol == "RedBody" && tempObj.DeviceType == DeviceType.SENSOR_RED_BODY_SCORE && dtime == tdtime)
                                        {
                                            if (judgeNum == 2)
                                            {
                                                tempObj.IsJudge2 = true;
                                                tempObj.judge2 = "2";
                                                tempObj.judge2Background = new System.Windows.Media.SolidColorBrush((System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString("#00ff00"));
                                                tempObj.Corner = 2;
                                                tempObj.IsGetScore = true;
                                                tempObj.IsSensor = true;
                                                tempObj.IsBodyTech = true;
                                                //更改为裁判得分
                                                if (DoubleHelper.GetMatchClassification() == 0)
                                                {
                                                    int score = int.Parse(MatchRoundRuleDetermineContext.Instance.rulesPoints.BodyTechPoints);
                                                    ReflectionUtils.SetValue(MatchRoundRuleDetermineContext.Instance.temp_RedAthletesScore, "BodyTechSocres", score);
                                                    //添加日志
                                                    AddLogParameterToList("RED_BODY_TECH_POINT", 0, 0, 0, 0, 0, 0, score, "", false, 0);
                                                }
                                                else if (DoubleHelper.GetMatchClassification() == 1)
                                                {
                                                    int score = int.Parse(MatchRoundRuleDetermineContext.Instance.rulesPoints.PARATurningKickPoints);
                                                    ReflectionUtils.SetValue(MatchRoundRuleDetermineContext.Instance.temp_RedAthletesScore, "PunchScores", score);
                                                    //添加日志
                                                    AddLogParameterToList("RED_BODY_TECH_POINT", 0, 0, 0, 0, 0, 0, score, "", false, 0);
                                                }
                                                //显示本次得分数到主窗体
                                                MainWindow.pMainWindow.Dispatcher.Invoke(new System.Action(() => {
                                                    ShowBlueAndRedScoreOnScoreboardByChosenGamJeomCondition();
                                                }));
                                                //判断并记录是否是经鸣值回合
                                                MainWindow.pMainWindow.AutomaticDecisionContext(true);
                                            }
                                        }
                                    }
                                    if (protectorSymbol == "RedPunch")
                                    {
                                        DateTime tdtime = prevRedPuhchTime;
                                        tdtime = tdtime.AddTicks(-(tdtime.Ticks % System.TimeSpan.TicksPerSecond));
                                        dtime = dtime.AddTicks(-(dtime.Ticks % System.TimeSpan.TicksPerSecond));//所有传感器最终时间
                                        if (protectorSymbol == "RedPunch" && tempObj.DeviceType == DeviceType.SENSOR_RED_PUNCH_SCORE && dtime == tdtime)
                                        {
                                            if (judgeNum == 2)
                                            {
                                                // IsJudge2 is set before the two-flag test below.
                                                // This call therefore completes the pair when red
                                                // judge 1 has marked the entry earlier.
                                                tempObj.IsJudge2 = true;
                                                tempObj.judge2 = "2";
                                                tempObj.judge2Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.Yellow);
                                                tempObj.Corner = 80;
                                                tempObj.IsGetScore = true;
                                                tempObj.IsSensor = true;
                                                tempObj.IsPunchTech = true;
                                                // The red judge 2 punch check reads the same IsJudge
                                                // flags as judge 1's, so whichever judge confirms
                                                // second triggers the award.
                                                if (tempObj.IsJudge1 && tempObj.IsJudge2)
                                                {
                                                    //调用MP3播放引擎播放对应得分提示音
                                                    Device.DeviceUtils.PlaySounds(MatchRoundRuleDetermineContext.Instance.soundsPath.punchPath, true);
                                                    //更改为裁判得分
                                                    int score = MatchRoundRuleDetermineContext.Instance.rulesPoints.JudgeLeftBottomPoints;
                                                    // JudgeLeftBottomPoints feeds every red punch award
                                                    // in this method, in both single-judge and two-judge
                                                    // mode.
                                                    ReflectionUtils.SetValue(MatchRoundRuleDetermineContext.Instance.temp_RedAthletesScore, "PunchScores", score);
                                                    //添加日志
                                                    AddLogParameterToList("RED_PUNCH_POINT", 0, 0, 0, 0, 0, 0, score, "", false, 0);
                                                    //显示本次得分数到主窗体
                                                    MainWindow.pMainWindow.Dispatcher.Invoke(new System.Action(() => {
                                                        ShowBlueAndRedScoreOnScoreboardByChosenGamJeomCondition();
                                                    }));
                                                    //判断并记录是否是经鸣值回合
                                                    MainWindow.pMainWindow.AutomaticDecisionContext(true);
                                                }
                                            }
                                        }
                                    }
                                    if (protectorSymbol == "RedBodySKick")
                                    {
                                        DateTime tdtime = redEquHited;
                                        tdtime = tdtime.AddTicks(-(tdtime.Ticks % System.TimeSpan.TicksPerSecond));
                                        dtime = dtime.AddTicks(-(dtime.Ticks % System.TimeSpan.TicksPerSecond));//所有传感器最终时间
                                        if (protectorSymbol == "RedBodySKick" && tempObj.DeviceType == DeviceType.SENSOR_RED_BODY_SCORE && dtime == tdtime)
                                        {
                                            if (judgeNum == 2)
                                            {
                                                tempObj.IsJudge2 = true;
                                                tempObj.judge2 = "2";
                                                tempObj.judge2Background = new System.Windows.Media.SolidColorBrush((System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString("#da54e5"));
                                                tempObj.Corner = 2;
                                                tempObj.IsGetScore = true;
                                                tempObj.IsSensor = true;
                                                tempObj.IsBodyTechSKick = true;
                                                //更改为裁判得分
                                                if (DoubleHelper.GetMatchClassification() == 1)
                                                {
                                                    // Example: with PARASpinningKickPoints holding "3",
                                                    // this judge 2 call yields 3 even when judge 1's
                                                    // scan already passed 3 for the same entry.
                                                    int score = int.Parse(MatchRoundRuleDetermineContext.Instance.rulesPoints.PARASpinningKickPoints);
                                                    ReflectionUtils.SetValue(MatchRoundRuleDetermineContext.Instance.temp_RedAthletesScore, "BodyTechSocres", score);
                                                    //添加日志
                                                    AddLogParameterToList("RED_BODY_TECH_POINT", 0, 0, 0, 0, 0, 0, score, "", false, 0);
                                                    //显示本次得分数到主窗体
                                                    MainWindow.pMainWindow.Dispatcher.Invoke(new System.Action(() => {
                                                        ShowBlueAndRedScoreOnScoreboardByChosenGamJeomCondition();
                                                    }));
                                                    //判断并记录是否是经鸣值回合
                                                    MainWindow.pMainWindow.AutomaticDecisionContext(true);
                                                }
                                            }
                                        }
                                    }
                                }
                                #endregion
                            }
                        }
                        #endregion
                    }
                }
                #endregion
                // Both views are refreshed whatever the colour, so marks set on either side are
                // redrawn. A call that matched nothing still refreshes both.
                MainWindow.pMainWindow.BlueAddScoreListView.Items.Refresh();
                // If the try block threw anywhere above, neither refresh runs. Marks already
                // written to entries may then stay undrawn until some later refresh.
                MainWindow.pMainWindow.RedAddScoreListView.Items.Refresh();
            }
            catch (Exception ex)
            {
                // The failure is only logged and the caller is not told. Marks and flags set
                // before the failure remain on the entries.
                Log.Error(MatchException.GetError(ex));
            }
        }
        #endregion
    }
}
