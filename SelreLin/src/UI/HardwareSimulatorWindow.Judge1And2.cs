/*
 * Click handlers for referee 1's red body technical-kick button and referee 2's blue punch button.
 * Each acts only while MainWindow.matchStatus is "MATCH_TIME". Each records its click time in
 * shared timestamp fields, then branches on judgeNumOption (1, 2 or 3 referees). The branch
 * decides whether the press registers alone, pairs with another referee's press inside a 1000 or
 * 2000 ms window, or upgrades a pending mark (pro_red_body, pro_blue_punch) whose earlier press
 * time is held in lastBtnRedTrunkClick or lastBtnBluePunchClick. Unpaired or pending marks become
 * ScoreContent entries in the main window's red or blue list views, and their Guid is handed to a
 * cleanup delegate started with BeginInvoke. When a point is awarded, the handler records the
 * position, switches matchStatus to another MatchAction value for the WTTVG and WTOVR broadcasts,
 * and then restores MATCH_TIME.
 */
#pragma warning disable 1591

namespace SelreLin.UI {
    using System;
    using System.Windows;
    using System.Windows.Automation;
    using System.Windows.Controls;
    using System.Windows.Ink;
    using System.Windows.Markup;
    using System.Windows.Media;
    using System.Windows.Media.Animation;
    using System.Windows.Media.Effects;
    using System.Windows.Media.Media3D;
    using System.Windows.Media.TextFormatting;
    using SelreLin.Model.AppModel;
    using SelreLin.Model.AppModel.WT.Enum;
    using SelreLin.Untiy.StateExt;
    using SelreLin.Untiy.UtilsExt;
    using Microsoft.Practices.Unity;
    using DeleteBluePunch = SelreLin.MatchService.MatchPortPara.DeleteBluePunch;
    using DeleteRedPunch = SelreLin.MatchService.MatchPortPara.DeleteRedPunch;
    using DeleteRedTechPoint = SelreLin.MatchService.MatchPortPara.DeleteRedTechPoint;
    
    
    /// <summary>
    /// HardwareSimulatorWindow.xaml 的交互逻辑
    /// </summary>
    public partial class HardwareSimulatorWindow : Window {

        /// <summary>
        /// 念裁判按键
        /// </summary>
        /// <param name="sender"></param>
        private void BtnJ1RedSKick_Click(object sender, RoutedEventArgs e)
        {

            // Every branch below is skipped unless the state is MATCH_TIME, so presses outside it
            // change no timestamps, flags or list entries.
            if (MainWindow.matchStatus == "MATCH_TIME")
            {
                //送裁判技术登记
                if (DoubleHelper.GetMatchClassification() == 1)//2人制情况下
                {
                    // Here referee 1, key 2 is reported, and only in classification 1; in other
                    // classifications this press sends no judge-side log.
                    this.AddLogParameterToList("RED_JUDGE_BODY_S_TECH", 1, 2, 0, 0, 0, 0, 0, "", false, 0);//传给裁判端的参数，第一个参数是服务端的方法名，第二个参数是哪个裁判，第三个参数是第几个按键
                }

                DateTime clickTime = DateTime.Now;
                // lastBtnRedJudgeClick gets its own DateTime.Now reading; judge1Time below is a
                // second reading, and only judge1Time is used for the window checks in this
                // method.
                lastBtnRedJudgeClick = clickTime;

                DateTime judge1Time = DateTime.Now;

                // Two-referee mode first registers this press against any pending body mark, then
                // checks whether referee 2 or 3 pressed within 1000 ms to upgrade that mark.
                if (judgeNumOption == 2)
                {
                    // This object is passed to JudgeConfirmTechPoint, and its Guid is then handed
                    // to the cleanup delegate even when none of the three branches runs.
                    ScoreContent scoreContent = new ScoreContent();
                    // 1) 第一段
                    if (!pro_red_body)
                    {
                        JudgeConfirmTechPoint("Red", "", "bodySKick", 2, 1, true, scoreContent);
                    }
                    // 2) 第二段
                    else if (pro_red_body
                     && lastBtnRedTrunkClick.HasValue
                     && (judge1Time - lastBtnRedTrunkClick.Value).TotalMilliseconds > 1000)
                    {
                        // A pending mark whose trunk press is more than 1000 ms old is treated as
                        // stale and registered like the first case. Exactly 1000 ms matches
                        // neither this branch nor the next, and a pending mark with no trunk
                        // timestamp registers nothing.
                        JudgeConfirmTechPoint("Red", "", "bodySKick", 2, 1, true, scoreContent);
                    }
                    // 3) 第三段：只有“上一次是过渡分数 && 这次点击还没有任何裁判点过”，才补上过渡分数
                    else if (pro_red_body
                             && lastBtnRedTrunkClick.HasValue
                             && (judge1Time - lastBtnRedTrunkClick.Value).TotalMilliseconds < 1000
                             && lastBtnJ2RedSKickClick == null
                             )
                    {
                        // Inside the window with no stored referee-2 press, the entry is
                        // registered as RedBodySKick instead of bodySKick. Example: trunk press at
                        // t=0 and this press at t=600 with lastBtnJ2RedSKickClick null lands here.
                        JudgeConfirmTechPoint("Red", "RedBodySKick", "", 2, 1, true, scoreContent);
                    }

                    // The delegate is attached only when the field is empty. Using += on a
                    // non-null delegate would build a multicast delegate, and BeginInvoke requires
                    // a delegate with exactly one target.
                    if (deleteRedTechPoint == null)
                    {
                        deleteRedTechPoint += new DeleteRedTechPoint(RemoveRedInvalidTechPointWhen2Judges);
                    }
                    if (deleteRedTechPoint != null)
                    {
                        // BeginInvoke starts the two-judge cleanup asynchronously, so the click
                        // handler returns without waiting for it.
                        deleteRedTechPoint.BeginInvoke(scoreContent.Guid, null, null);
                    }

                    // Stored after the cleanup is started and before the pairing test, so that
                    // test compares only against the other referees' stamps.
                    lastBtnJ1RedSKickClick = judge1Time;
                    // One partner within 1000 ms, either referee 2 or 3, is enough in two-referee
                    // mode. Example: referee 2 at t=0 and this press at t=800 passes; at t=1100 it
                    // fails and the mark stays pending.
                    if ((lastBtnJ2RedSKickClick != null && (judge1Time - lastBtnJ2RedSKickClick.Value).TotalMilliseconds <= 1000) 
                    || (lastBtnJ3RedSKickClick != null && (judge1Time - lastBtnJ3RedSKickClick.Value).TotalMilliseconds <= 1000))
                    {// 加点

                            // 修复三个裁判同时点击身体技术染色失败
                            if (pro_red_body)
                            {
                                // A fresh clock reading is used for the trunk window here,
                                // separate from judge1Time.
                                DateTime time = DateTime.Now;
                                // 判断是否超过1秒
                                if (lastBtnRedTrunkClick != null && (time - lastBtnRedTrunkClick.Value).TotalMilliseconds <= 1000)
                                {
                                      // 创建一个新的ScoreContent对象
                                    scoreContent = new ScoreContent { IsSensor=true,Guid=Guid.NewGuid()};
                                    // The upgrade gets a new sensor-flagged entry with its own
                                    // Guid, apart from the entry whose Guid went to the cleanup
                                    // delegate. Its final argument is false, unlike the
                                    // registration calls above.
                                    JudgeConfirmTechPoint("Red", "RedBodySKick", "", 2, 1, false, scoreContent);
                                    
                                    // 直接重置两个时间变量，而不是重新赋值合法的裁判时间
                                    lastBtnJ1RedSKickClick = null;
                                    // Referee 3's stamp is left as it is; clearing referees 1 and
                                    // 2 means the next press from either has no partner stamp to
                                    // pair with.
                                    lastBtnJ2RedSKickClick = null;
                                    
                                    // Clearing the pending flag ends the upgrade window, so the
                                    // next press takes the first registration branch.
                                    pro_red_body = false;
                                    //修复三个裁判同时点击身体技术染色失败
                                    MainWindow.pMainWindow.WTMatchActionPosition();//点击加分后计位，并广播
	      		                  // matchStatus is READY_TO_FIGHT only for the two broadcasts, so
	      		                  // receivers read that state. It is then set back to MATCH_TIME
	      		                  // so the guard at the top of these handlers still admits
	      		                  // presses.
	      		                  MainWindow.matchStatus = MatchAction.READY_TO_FIGHT.ToString();
		                          MainWindow.pMainWindow.SendInfoBroadcastToWTTVG(null);
		                          MainWindow.pMainWindow.SendMatchInfoToWTOVR(null);
	      		                  MainWindow.matchStatus = MatchAction.MATCH_TIME.ToString();

                        }
                    }  
                  }
                }
                else if (judgeNumOption == 3)
                {
                    // Three-referee mode needs both other referees within 1000 ms of this press.
                    // Example: referee 2 at t=0, referee 3 at t=400 and this press at t=700
                    // passes; with referee 2 at t=-500 the gap is 1200 ms and the press falls to
                    // the else branch.
                    if (lastBtnJ2RedSKickClick != null && (judge1Time - lastBtnJ2RedSKickClick.Value).TotalMilliseconds <= 1000 && lastBtnJ3RedSKickClick != null && (judge1Time - lastBtnJ3RedSKickClick.Value).TotalMilliseconds <= 1000)
                    {//加点
                        // 修复三个裁判同时点击身体技术染色失败
                        if (pro_red_body)
                        {
                            // The trunk window on this path is 2000 ms, twice the two-referee
                            // value.
                            DateTime time = DateTime.Now;
                            // 判断是否超过2秒
                            if (lastBtnRedTrunkClick != null && (time - lastBtnRedTrunkClick.Value).TotalMilliseconds <= 2000)
                            {
                                // 应该只加过渡分
                                JudgePoint("redSKick", 1);
                                // On this path the point is added through JudgePoint and the log
                                // entry, not through JudgeConfirmTechPoint.
                                AddLogParameterToList("RED_BODY_S_TECH_POINT",0,0,0,0,0,0,2,"",false,0);
                                pro_red_body = false;
	      		                MainWindow.pMainWindow.WTMatchActionPosition();//点击加分后计位，并广播
	      		                MainWindow.matchStatus = MatchAction.READY_TO_FIGHT.ToString();
		                        MainWindow.pMainWindow.SendInfoBroadcastToWTTVG(null);
		                        MainWindow.pMainWindow.SendMatchInfoToWTOVR(null);
	      		                MainWindow.matchStatus = MatchAction.MATCH_TIME.ToString();
                            }
                        }
                        // 重置所有时间变量
                        lastBtnJ1RedSKickClick = null;
                        // All three stamps are cleared whether or not a pending mark was upgraded,
                        // so a matched trio is consumed either way.
                        lastBtnJ2RedSKickClick = null;
                        lastBtnJ3RedSKickClick = null;
                    }
                    else {lastBtnJ1RedSKickClick = judge1Time;
                    // 获取规则决定的小点数
                    int judgeLeftTechPoints =MatchRoundRuleDetermineContext.Instance.rulesPoints.JudgeLeftTechPoints;
                    // 修改1号裁判左上角的分数
                    tempRedJudgeScoreContent = new ScoreContent { IsSensor = true,Guid=Guid.NewGuid() };
                    // The chip carries referee 1's number and the rule set's JudgeLeftTechPoints
                    // value, and IsGetScore false marks it as not yet scored.
                    tempRedJudgeScoreContent.IsJudge1=true;
                    tempRedJudgeScoreContent.judges1 = judgeLeftTechPoints.ToString(); // 修改分数
                    tempRedJudgeScoreContent.judge1 = "1"; // 裁判编号
                    tempRedJudgeScoreContent.judge1Background = new SolidColorBrush(Colors.Purple); // 背景颜色
                    tempRedJudgeScoreContent.Corner = 2; // 角落位置
                    tempRedJudgeScoreContent.imagepath = "/Images/STECH1.png"; // 图片路径
                    tempRedJudgeScoreContent.IsGetScore=false;
                    // 添加到红色得分列表的UI中
                    MainWindow.pMainWindow.Dispatcher.Invoke(() =>
                    {
                        // tempRedJudgeScoreContent is a field read when the lambda runs.
                        // Dispatcher.Invoke waits for the lambda, so the list receives the object
                        // just built.
                        MainWindow.pMainWindow.RedAddScoreListView.Items.Add(tempRedJudgeScoreContent);
                    });
                    // Assigning a new delegate replaces whatever the field held, so it has a
                    // single target for BeginInvoke. The chip's Guid identifies this entry to the
                    // cleanup.
                    deleteRedPunch = new DeleteRedPunch(DeleteNoEffectiveRedPunchNosyn);
                    if (deleteRedPunch != null)
                    {
                        deleteRedPunch.BeginInvoke(tempRedJudgeScoreContent.Guid, null, null);
                    }
                    }
                    
                }
                else if (judgeNumOption == 1)
                {
                    // One-referee mode registers a press on its own unless a pending head or body
                    // mark has a trunk press within the last 1000 ms.
                    ScoreContent scoreContent = new ScoreContent();
                    
                        // 点击按键只进行一种操作，不在一起进行，要分先后
                        if (!pro_red_head && !pro_red_body)
                        {
                            JudgeConfirmTechPoint("Red", "", "", 1, 1, true, scoreContent);
                        }
                        else if (pro_red_head && lastBtnRedTrunkClick != null && (judge1Time - lastBtnRedTrunkClick.Value).TotalMilliseconds > 1000)
                        // 此处加上 pro_red_head 判断 或者pro_red_body判断 判断是否1秒内是否
                        {
                            // A pending head or body mark whose trunk press is more than 1000 ms
                            // old is ignored, and the press registers as normal. A pending mark
                            // with no trunk stamp, or one inside the window, registers nothing in
                            // this chain.
                            JudgeConfirmTechPoint("Red", "", "", 1, 1, true, scoreContent);
                            
                        }
                        else if (pro_red_body && lastBtnRedTrunkClick != null && (judge1Time - lastBtnRedTrunkClick.Value).TotalMilliseconds > 1000)
                        // 此处加上 pro_red_head 判断 或者pro_red_body判断 判断是否1秒内是否
                        {
                            JudgeConfirmTechPoint("Red", "", "", 1, 1, true, scoreContent);

                        }

                        // deleteRedPunch is reused here with the one-referee cleanup
                        // RemoveRedInvalidTechPoint, replacing any earlier target.
                        deleteRedPunch = new DeleteRedPunch(RemoveRedInvalidTechPoint);
                        if (deleteRedPunch != null)
                        {
                            deleteRedPunch.BeginInvoke(scoreContent.Guid, null, null);
                        }

                        // Within 1000 ms of the trunk press, a pending body mark is upgraded; a
                        // pending head mark alone is left unchanged.
                        if (lastBtnRedTrunkClick != null && (judge1Time - lastBtnRedTrunkClick.Value).TotalMilliseconds <= 1000)
                        {  // 颜色变换, 可以加分
                            if (pro_red_body)
                            {
                            // 创建一个新的ScoreContent对象
                            scoreContent = new ScoreContent { IsSensor = true,Guid=Guid.NewGuid()};
                            // The upgrade uses a new entry with its own Guid, and its final false
                            // argument matches the two-referee upgrade.
                            JudgeConfirmTechPoint("Red", "RedBodySKick", "", 1, 1, false, scoreContent);
                            // With no other referee stamps to consume in this mode, the trunk
                            // stamp itself is cleared.
                            lastBtnRedTrunkClick = null;
                            pro_red_body = false;
                                
	      		             MainWindow.pMainWindow.WTMatchActionPosition();//点击加分后计位，并广播
	      		             MainWindow.matchStatus = MatchAction.READY_TO_FIGHT.ToString();
		                     MainWindow.pMainWindow.SendInfoBroadcastToWTTVG(null);
		                     MainWindow.pMainWindow.SendMatchInfoToWTOVR(null);
	      		             MainWindow.matchStatus = MatchAction.MATCH_TIME.ToString();
                            }

                        }else{//避免无效染色导致染色出现漂浮
                            // Outside the window the pending body flag is dropped, so a later
                            // press is not measured against an old mark.
                            pro_red_body = false;
                        }
                }
            }
        }

        /// <summary>
        /// Referee 2's blue punch button. Unlike the red kick handler, it sends the judge-side log
        /// for every press in MATCH_TIME, and its two-referee path depends on
        /// DoubleHelper.GetPunchMode().
        /// </summary>
        private void BtnJ2BluePunch_Click(object sender, RoutedEventArgs e)
        {
            if (MainWindow.matchStatus == "MATCH_TIME")
            {
                //发给裁判的分数
                this.AddLogParameterToList("BLUE_JUDGE_PUNCH", 2, 1, 0, 0, 0, 0, 0, "", false, 0);//传给裁判端的参数，第一个参数是服务端的方法名，第二个参数是哪个裁判，第三个参数是第几个按键

                // clickTime is the clock reading for the window checks in this handler, except for
                // the fresh reading taken before the mode 2 upgrade.
                DateTime clickTime = DateTime.Now;
                // Stamped before any check, so the window tests below compare only with referees 1
                // and 3.
                lastBtnJ2BluePunchClick = clickTime;
                if (judgeNumOption == 2)
                {
                    ////2人制时，1代表脸 2代表拳
                    if (DoubleHelper.GetPunchMode() == 1)
                    {
                        // In mode 1, a press from referee 1 or 3 within 1000 ms awards the point
                        // directly. Example: referee 1 at t=0 and this press at t=900 scores; at
                        // t=1001 it adds an unpaired chip instead.
                        if (lastBtnJ1BluePunchClick != null && (clickTime - lastBtnJ1BluePunchClick.Value).TotalMilliseconds <= 1000 || lastBtnJ3BluePunchClick != null && (clickTime - lastBtnJ3BluePunchClick.Value).TotalMilliseconds <= 1000)
                        {
                            // 为了两人制辅助裁判有效打击2次后加分
                            lastBtnJ1BluePunchClick = null;
                            lastBtnJ2BluePunchClick = null;
                            lastBtnJ3BluePunchClick = null;
                            // All three stamps are cleared first so this pair cannot score again.
                            // The point then goes through JudgePoint, followed by the broadcast
                            // sequence with ROUND_COUNTED as the interim status.
                            JudgePoint("bluePunch", 2);
                            MainWindow.pMainWindow.WTMatchActionPosition();
                            MainWindow.matchStatus = MatchAction.ROUND_COUNTED.ToString();
                            MainWindow.pMainWindow.SendInfoBroadcastToWTTVG(null);
                            MainWindow.pMainWindow.SendMatchInfoToWTOVR(null);
                            MainWindow.matchStatus = MatchAction.MATCH_TIME.ToString();
                            // 就看BluePunch似乎就没后续节目了 我就把delegate整成null了
                            deleteBluePunch = null;
                            System.Console.WriteLine(deleteBluePunch);
                        }
                        else
                        {
                            // This repeats the stamp set above with the same value.
                            lastBtnJ2BluePunchClick = clickTime;
                            // 获取规则决定的小点数
                            int judgeRightBottomPoints = MatchRoundRuleDetermineContext.Instance.rulesPoints.JudgeRightBottomPoints;
                            // 修改2号裁判右下角的分数
                            tempBlueJudgeScoreContent = new ScoreContent { IsSensor = true,Guid=Guid.NewGuid()};
                            // A yellow referee-2 chip with the JudgeRightBottomPoints value and
                            // IsGetScore false records an unpaired press in the blue list.
                            tempBlueJudgeScoreContent.IsRightJudge2 = true;
                            tempBlueJudgeScoreContent.judges2 = judgeRightBottomPoints.ToString(); // 修改分数
                            tempBlueJudgeScoreContent.judge2 = "2"; // 裁判编号
                            tempBlueJudgeScoreContent.judge2Background = new SolidColorBrush(Colors.Yellow); // 背景颜色
                            tempBlueJudgeScoreContent.Corner = 80; // 角落位置
                            tempBlueJudgeScoreContent.imagepath = "/Images/punch.png"; // 图片路径
                            tempBlueJudgeScoreContent.IsGetScore=false;
                            // 添加到蓝色得分列表的UI中
                            MainWindow.pMainWindow.Dispatcher.Invoke(() =>
                            {
                                MainWindow.pMainWindow.BlueAddScoreListView.Items.Add(tempBlueJudgeScoreContent);
                            });
                            // The chip's Guid is passed to DeleteNoEffectiveBluePunchNosyn so the
                            // cleanup can locate this unpaired entry.
                            deleteBluePunch = new DeleteBluePunch(DeleteNoEffectiveBluePunchNosyn);
                            if (deleteBluePunch != null)
                            {
                                deleteBluePunch.BeginInvoke(tempBlueJudgeScoreContent.Guid, null, null);
                            }
                        }
                    }
                    else if (DoubleHelper.GetPunchMode() == 2)
                    {
                        // Mode 2 follows the red two-referee kick flow, keyed on pro_blue_punch
                        // and lastBtnBluePunchClick.
                        ScoreContent scoreContent = new ScoreContent();
                        if (!pro_blue_punch)
                        {
                            JudgeConfirmTechPoint("Blue", "", "punch", 2, 2, true, scoreContent);
                        }
                        else if (pro_blue_punch && lastBtnBluePunchClick != null && (clickTime - lastBtnBluePunchClick.Value).TotalMilliseconds > 1000)
                        {
                            JudgeConfirmTechPoint("Blue", "", "punch", 2, 2, true, scoreContent);
                        }
                        else if (pro_blue_punch && lastBtnBluePunchClick != null && (clickTime - lastBtnBluePunchClick.Value).TotalMilliseconds < 1000 && (lastBtnJ1BluePunchClick == null || (clickTime - lastBtnJ1BluePunchClick.Value).TotalMilliseconds > 1000))
                        {
                            // This branch requires that referee 1 has no press within 1000 ms; a
                            // null stamp or an older one both qualify. Example: pending punch at
                            // t=0, referee 1 at t=-2000 and this press at t=500 lands here.
                            JudgeConfirmTechPoint("Blue", "BluePunch", "punch", 2, 2, true, scoreContent);
                        }

                         // This attaches the two-judge cleanup. A delegate left over from mode 1
                         // or the three-judge system is replaced.
                         deleteBluePunch = new DeleteBluePunch(RemoveBlueInvalidTechPointWhen2Judges);
                         if (deleteBluePunch != null)
                         {
                             deleteBluePunch.BeginInvoke(scoreContent.Guid, null, null);
                         }
                         System.Console.WriteLine($"1号拳时间：{lastBtnJ1BluePunchClick}");
                         System.Console.WriteLine($"2号拳时间：{lastBtnJ2BluePunchClick}");
                        // The pairing rule is the same as mode 1. A pair upgrades only when a
                        // punch mark is pending and its press is at most 1000 ms old by a fresh
                        // clock reading.
                        if (lastBtnJ1BluePunchClick != null && (clickTime - lastBtnJ1BluePunchClick.Value).TotalMilliseconds <= 1000 || lastBtnJ3BluePunchClick != null && (clickTime - lastBtnJ3BluePunchClick.Value).TotalMilliseconds <= 1000)
                        {
                            // 拳法加点转色
                            if (pro_blue_punch)
                            {
                                DateTime time = DateTime.Now;
                                // 判断是否超过1秒
                                if (lastBtnBluePunchClick != null && (time - lastBtnBluePunchClick.Value).TotalMilliseconds <= 1000)
                                {
                                    // 创建一个新的ScoreContent对象
                                    scoreContent = new ScoreContent { IsSensor = true,Guid=Guid.NewGuid() };
                                    JudgeConfirmTechPoint("Blue", "BluePunch", "", 2, 2, false, scoreContent);
                                    
                                    // 直接重置两个时间变量，而不是重新赋值合法的裁判时间
                                    lastBtnJ1BluePunchClick = null;
                                    // Referee 3's stamp is kept; clearing referees 1 and 2 leaves
                                    // the next press from either without a partner stamp.
                                    lastBtnJ2BluePunchClick = null ;
                                    
                                    pro_blue_punch = false;
                                    
                                    MainWindow.pMainWindow.WTMatchActionPosition();//点击加分后计位，并广播
	      		                    // Punch broadcasts use ROUND_COUNTED as the interim status,
	      		                    // where the red kick uses READY_TO_FIGHT.
	      		                    MainWindow.matchStatus = MatchAction.ROUND_COUNTED.ToString();
		                            MainWindow.pMainWindow.SendInfoBroadcastToWTTVG(null);
		                            MainWindow.pMainWindow.SendMatchInfoToWTOVR(null);
	      		                    MainWindow.matchStatus = MatchAction.MATCH_TIME.ToString();
                                }
                            }
                        }
                    }


                }
                else if (judgeNumOption == 3)
                {
                    // Three-referee mode widens the window to 2000 ms and needs both referee 1 and
                    // referee 3 inside it. Example: referee 1 at t=0, referee 3 at t=1500 and this
                    // press at t=1900 scores; referee 1 at t=-200 gives 2100 ms and does not.
                    if (lastBtnJ1BluePunchClick != null && (clickTime - lastBtnJ1BluePunchClick.Value).TotalMilliseconds <= 2000
                        && lastBtnJ3BluePunchClick != null && (clickTime - lastBtnJ3BluePunchClick.Value).TotalMilliseconds <= 2000)
                    {
                        // 为了三人制辅助裁判有效打击后加分
                        lastBtnJ1BluePunchClick = null;
                        lastBtnJ2BluePunchClick = null;
                        lastBtnJ3BluePunchClick = null;
                        // The point is awarded here without checking pro_blue_punch, unlike the
                        // mode 2 upgrade.
                        JudgePoint("bluePunch", 2);
                        MainWindow.pMainWindow.WTMatchActionPosition();
                        MainWindow.matchStatus = MatchAction.ROUND_COUNTED.ToString();
                        MainWindow.pMainWindow.SendInfoBroadcastToWTTVG(null);
                        MainWindow.pMainWindow.SendMatchInfoToWTOVR(null);
                        MainWindow.matchStatus = MatchAction.MATCH_TIME.ToString();
                    }
                    else
                    {
                        // 为了3人制辅助裁判可以有效点按3次
                        // 这是第2次点击
                        lastBtnJ2BluePunchClick = clickTime;
                        // tempBlueJudgeScoreContent is a field kept between presses. When it is
                        // empty, a new unscored chip is created and its cleanup started.
                        if (tempBlueJudgeScoreContent == null)
                        {
                            // 这是第2次点击且之前没有染色
                            // 获取规则决定的小点数
                            int judgeRightBottomPoints = MatchRoundRuleDetermineContext.Instance.rulesPoints.JudgeRightBottomPoints;
                            // 修改2号裁判右下角的分数
                            tempBlueJudgeScoreContent = new ScoreContent { IsSensor = true,Guid=Guid.NewGuid() };
                            tempBlueJudgeScoreContent.IsRightJudge2 = true;
                            tempBlueJudgeScoreContent.judges2 = judgeRightBottomPoints.ToString(); // 修改分数
                            tempBlueJudgeScoreContent.judge2 = "2"; // 裁判编号
                            //橙黄色
                            tempBlueJudgeScoreContent.judge2Background = new SolidColorBrush(Colors.Yellow); // 背景颜色
                            tempBlueJudgeScoreContent.Corner = 80; // 角落位置
                            tempBlueJudgeScoreContent.imagepath = "/Images/NewImages/BluePunch.png"; // 图片路径
                            tempBlueJudgeScoreContent.IsGetScore = false;
                            // 添加到蓝色得分列表的UI中
                            MainWindow.pMainWindow.Dispatcher.Invoke(() =>
                            {
                                MainWindow.pMainWindow.BlueAddScoreListView.Items.Add(tempBlueJudgeScoreContent);
                            });
                            deleteBluePunch = new DeleteBluePunch(DeleteNoEffectiveBluePunchNosyn);
                            if (deleteBluePunch != null)
                            {
                                deleteBluePunch.BeginInvoke(tempBlueJudgeScoreContent.Guid, null, null);
                            }
                        }
                        else
                        {
                            // A held chip is reused only when it is still unscored and shows
                            // BluePunch.png. Example: a chip left by the two-referee mode 1 path
                            // has /Images/punch.png, so this test is true and a new chip is
                            // created.
                            if (tempBlueJudgeScoreContent.IsGetScore || tempBlueJudgeScoreContent.imagepath != "/Images/NewImages/BluePunch.png")
                            {
                                // 这是第2次点击且且之前有染色且是有效的，所以需要染新的色
                                // 获取规则决定的小点数
                                int judgeRightBottomPoints = MatchRoundRuleDetermineContext.Instance.rulesPoints.JudgeRightBottomPoints;
                                // 修改2号裁判右下角的分数
                                tempBlueJudgeScoreContent = new ScoreContent { IsSensor = true ,Guid=Guid.NewGuid()};
                                tempBlueJudgeScoreContent.IsRightJudge2 = true;
                                tempBlueJudgeScoreContent.judges2 = judgeRightBottomPoints.ToString(); // 修改分数
                                tempBlueJudgeScoreContent.judge2 = "2"; // 裁判编号
                                tempBlueJudgeScoreContent.judge2Background = new SolidColorBrush(Colors.Yellow); // 背景颜色
                                tempBlueJudgeScoreContent.Corner = 80; // 角落位置
                                tempBlueJudgeScoreContent.imagepath = "/Images/NewImages/BluePunch.png"; // 图片路径
                                tempBlueJudgeScoreContent.IsGetScore = false;
                                // 添加到蓝色得分列表的UI中
                                MainWindow.pMainWindow.Dispatcher.Invoke(() =>
                                {
                                    MainWindow.pMainWindow.BlueAddScoreListView.Items.Add(tempBlueJudgeScoreContent);
                                });
                                deleteBluePunch = new DeleteBluePunch(DeleteNoEffectiveBluePunchNosyn);
                                if (deleteBluePunch != null)
                                {
                                    deleteBluePunch.BeginInvoke(tempBlueJudgeScoreContent.Guid, null, null);
                                }
                            }
                            else
                            {
                                // 这是第2次点击且之前有染色但是无效的，所以在弃用原来的2个小点的基础上染了新色
                                int judgeRightBottomPoints = MatchRoundRuleDetermineContext.Instance.rulesPoints.JudgeRightBottomPoints;
                                // The held chip is rewritten in place and marked IsGetScore true,
                                // so the next press takes the branch above and creates a new chip.
                                // No cleanup delegate is started for this edit.
                                tempBlueJudgeScoreContent.IsRightJudge2 = true;
                                tempBlueJudgeScoreContent.judges2 = judgeRightBottomPoints.ToString(); // 修改分数
                                tempBlueJudgeScoreContent.judge2 = "2"; // 裁判编号
                                tempBlueJudgeScoreContent.judge2Background = new SolidColorBrush(Colors.Yellow); // 背景颜色
                                tempBlueJudgeScoreContent.Corner = 80; // 角落位置
                                tempBlueJudgeScoreContent.imagepath = "/Images/NewImages/BluePunch.png"; // 图片路径
                                tempBlueJudgeScoreContent.IsGetScore = true;
                                // 进行数据绑定失败后的刷新
                                MainWindow.pMainWindow.BlueAddScoreListView.Items.Refresh();
                                // The object is edited, not re-added, so both list views are
                                // refreshed to regenerate their items; this runs on the calling
                                // thread rather than through Dispatcher.Invoke.
                                MainWindow.pMainWindow.RedAddScoreListView.Items.Refresh();
                            }
                        }
                    }
                }
            }
        }
        
    }
}

#pragma warning restore 1591
