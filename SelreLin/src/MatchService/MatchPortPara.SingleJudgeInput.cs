/*
 * Handles one packet from the judge device. Byte 7 of the packet picks a branch, and that branch
 * records a punch, body, head or spinning-kick score for the red or blue side, either at once or
 * paired with a recent sensor hit. Apart from two console prints, the work runs inside one
 * Dispatcher.Invoke on the main window's UI thread. That is where the partial class's shared
 * fields are read and written: the sensor flags such as pro_blue_body, the hit times such as
 * redEquHited, the temp ScoreContent fields and getPointReason. Provisional entries have their
 * Guid passed to a removal method that is started with BeginInvoke. When no exception occurs,
 * every packet ends by refreshing both score lists and calling AutomaticDecisionContext(true).
 */
using SelreLin.Communication.SerialPortContext;
using SelreLin.IMatchService;
using SelreLin.Model.AppModel;
using SelreLin.Untiy.LogExt;
using SelreLin.Untiy.StateExt;
using SelreLin.Untiy.UtilsExt;
using System;
using System.Collections.Generic;
using SelreLin.Untiy;
using System.Media;
using System.Windows;
using SelreLin.Device;
using System.Windows.Media;
using SelreLin.MatchService;
using DMSkin;
using SelreLin.Model.AppModel.WT.Enum;

namespace SelreLin.MatchService
{
   public partial class MatchPortPara : InitialPortPara, IMatchPortPara
   {
      /// <summary>
      /// 读取裁判机发送过来的信息
      /// </summary>
      /// <param name="judgePointLs"></param>
      public void ReadJudgePointsWithOne(List<byte> judgePointLs)
      {
         // Dispatcher.Invoke passes on exceptions thrown inside its delegate, so a short packet or
         // a non-numeric rule value lands in this catch. It is logged and not passed to the
         // caller.
         try
         {
            // These two console prints run on the calling thread, before the dispatch, and show
            // the raw rule strings that are parsed with int.Parse below.
            Console.WriteLine("头部技术：" + MatchRoundRuleDetermineContext.Instance.rulesPoints.HeadTechPoints);
            Console.WriteLine("躯干技术：" + MatchRoundRuleDetermineContext.Instance.rulesPoints.BodyTechPoints);
            // The whole decision runs synchronously on the UI thread, and the caller blocks until
            // it ends. The flags and timestamps shared with the sensor handling are therefore read
            // and changed on the same thread as the list views.
            MainWindow.pMainWindow.Dispatcher.Invoke(() =>
            {
               //获取间隔时间
               double time = DoubleHelper.GetTeachEffective();
               // Only the byte at index 7 is used, so the list must hold at least eight bytes. A
               // shorter list throws here, and the exception reaches the outer catch with no score
               // change.
               byte b = judgePointLs[7];
               // Both temp contents are recreated for every packet, so case 7, case 3 and the
               // default branch always fill fresh objects. Entries added to a list view by earlier
               // packets keep their own instances.
               tempRedJudgeScoreContent = new ScoreContent();
               tempBlueJudgeScoreContent = new ScoreContent();
               //头部技术
               int HeadPoint = int.Parse(MatchRoundRuleDetermineContext.Instance.rulesPoints.HeadTechPoints);
               //躯干技术
               int BodyPoint = int.Parse(MatchRoundRuleDetermineContext.Instance.rulesPoints.BodyTechPoints);
               // Cases 5 and 7 drive red scoring and cases 1 and 3 drive blue scoring. Any other
               // byte goes to default, which acts only when MainWindow.DeviceCounts is 0.
               switch (b)
               {
                  // Case 5 branches first on DoubleHelper.GetPunchMode() (1, 2 or 3) and then, in
                  // mode 1, on the match classification. A mode outside 1–3 does nothing here, but
                  // the refresh and AutomaticDecisionContext after the switch still run.
                  case 5:
                     if (DoubleHelper.GetPunchMode() == 1)    // 获取拳头击打还是瞬间触碰,拳头击打
                     {
                        // Classification 0 awards the red punch straight from the judge input,
                        // with no sensor pairing and no removal delegate.
                        if (DoubleHelper.GetMatchClassification() == 0)//平常级别
                        {
                           // Red punch value comes from JudgeLeftBottomPoints. The blue branch
                           // uses JudgeRightBottomPoints.
                           int RedHandPoint = MatchRoundRuleDetermineContext.Instance.rulesPoints.JudgeLeftBottomPoints;    //红方下拳分值
                           // The input is logged with flag 1 and no point value. The awarded
                           // points are logged separately after the list update.
                           this.AddLogParameterToList("RED_JUDGE_PUNCH", 1, 0, 0, 0, 0, 0, 0, ""); //输入红方拳头击打的日志
                           DeviceUtils.PlaySounds(MatchRoundRuleDetermineContext.Instance.soundsPath.punchPath, true);  //播放拳打声音
                           //裁判获得拳头的分值
                           tempRedJudgePunchScoreContent = new ScoreContent()
                           {
                              IsSensor = true,
                              Guid = Guid.NewGuid(),
                           };
                           // IsJudge1 marks the entry on the red-side judge column. Blue entries
                           // use IsRightJudge1 instead.
                           tempRedJudgePunchScoreContent.IsJudge1 = true;
                           tempRedJudgePunchScoreContent.imagepath = "/Images/punch.png";
                           tempRedJudgePunchScoreContent.Corner = 2;
                           // IsGetScore true marks the entry as counted. Mode 3's unpaired entries
                           // keep it false.
                           tempRedJudgePunchScoreContent.IsGetScore = true;
                           tempRedJudgePunchScoreContent.IsSensor = false;
                           tempRedJudgePunchScoreContent.IsPunch = true;

                           // The punch points are written through ReflectionUtils into the
                           // property named "PunchScores" of the temporary red score object. The
                           // label below reads the total from newMatchConfig.RedAthletes.
                           ReflectionUtils.SetValue(MatchRoundRuleDetermineContext.Instance.temp_RedAthletesScore, "PunchScores", RedHandPoint);

                           // Already on the UI thread, so this nested Invoke runs inline and the
                           // entry is in the list before the logging below.
                           MainWindow.pMainWindow.Dispatcher.Invoke(() =>
                           {
                              MainWindow.pMainWindow.RedAddScoreListView.Items.Add(tempRedJudgePunchScoreContent);
                              MainWindow.pMainWindow.redScoreLabel.Text = MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesScore.ToString();
                           });
                           // The red point value goes in the seventh integer slot of the log
                           // entry. Blue point logs put theirs in the sixth slot, so the columns
                           // stay separate per side.
                           AddLogParameterToList("RED_PUNCH_POINT", 0, 0, 0, 0, 0, 0, RedHandPoint, "");


                           // getPointReason is a shared field, and later Log.Info calls in other
                           // branches write out whatever it holds at that moment.
                           getPointReason = "Reason:Red_Punch(红方用拳击中对方得分) Points:" + RedHandPoint;
                           //延迟0.8秒等待传感器更新，拳击得分，击打信号，WT录像定位
                           MainWindow.pMainWindow.WTMatchActionPosition();

                           // matchStatus carries the action only while the two broadcasts run. It
                           // is reset to 平静状态 right after, so later sends report the idle status.
                           MainWindow.matchStatus = MatchAction.第二红方头部拳击.ToString();
                           MainWindow.pMainWindow.SendInfoBroadcastToWTTVG();
                           MainWindow.pMainWindow.SendMatchInfoToWTOVR();

                           MainWindow.matchStatus = MatchAction.平静状态.ToString();

                        }
                        else if (DoubleHelper.GetMatchClassification() == 1) //电子护具
                        {
                           // heightPos 1 is used both as the area value in the log and as the
                           // position argument to ConfirmBlueOrRedAddTechScore.
                           int heightPos = 1;  //将裁判的对方方位点的分值
                           this.AddLogParameterToList("RED_JUDGE_TECH", 1, heightPos, 0, 0, 0, 0, 0, "");
                           // sc is passed into ConfirmBlueOrRedAddTechScore and then read for its
                           // Guid, its IsEffictive(1) result and its IsGetScore state. The same
                           // object must therefore flow through all three steps below.
                           ScoreContent sc = new ScoreContent();
                           // A provisional score is recorded when no blue sensor flag is set, or
                           // when the flag is older than the window. Example: with time 0.2 and
                           // redEquHited 0.5 s ago, 0.5 > 0.2 gives a provisional entry. A hit 0.1
                           // s ago skips it and is paired in the block below.
                           if (!pro_blue_body && !pro_blue_head)  //如果没有被踢到信号
                           {
                              //获取技术分值
                              ConfirmBlueOrRedAddTechScore("Red", "", @"", heightPos, 1, true, sc);
                           }
                           else if (pro_blue_body && ((TimeSpan)(redEquHited.Subtract(DateTime.Now)).Duration()).TotalSeconds > time)
                           {
                              //获取技术分值
                              ConfirmBlueOrRedAddTechScore("Red", "", @"", heightPos, 1, true, sc);
                           }
                           else if (pro_blue_head && ((TimeSpan)(redEquHited.Subtract(DateTime.Now)).Duration()).TotalSeconds > time)
                           {
                              //获取技术分值
                              ConfirmBlueOrRedAddTechScore("Red", "", @"", heightPos, 1, true, sc);
                           }
                           // The handler is reassigned each time, so this branch's handler is the
                           // one invoked.
                           deleteRedPunch = new DeleteRedPunch(this.RemoveRedInvalidTechPoint);
                           if (deleteRedPunch != null)
                           {
                              // BeginInvoke starts RemoveRedInvalidTechPoint asynchronously on a
                              // thread-pool thread with sc's Guid. This method does not wait for
                              // it, and it runs even when none of the three calls above touched
                              // sc.
                              deleteRedPunch.BeginInvoke(sc.Guid, null, null);
                           }

                           //添加逻辑防止得分
                           //e1被击中,判断
                           if ((((TimeSpan)(redEquHited.Subtract(DateTime.Now)).Duration()).TotalSeconds <= time) || MainWindow.DeviceCounts == 0)    //满足绘制的击中间隔的约束判断
                           {
                              //为裁判打分的对方绘制打击
                              if (sc.IsEffictive(1) && !sc.IsGetScore)
                              {
                                 // Only a body flag adds a confirmed score in this branch. With
                                 // just the head flag set, the label refresh, log and flag reset
                                 // below still run, but no ConfirmBlueOrRedAddTechScore call is
                                 // made.
                                 if (pro_blue_body)
                                 {
                                    // Called with the sensor tag "RedBody" and false, while the
                                    // provisional calls above pass an empty tag and true. It
                                    // reuses sc so the pairing acts on the same entry.
                                    ConfirmBlueOrRedAddTechScore("Red", "RedBody", @"", heightPos, 1, false, sc);
                                    // The reason text uses BodyPoint, parsed from
                                    // rulesPoints.BodyTechPoints at the start of the packet.
                                    getPointReason = "Reason:" + redFootStr + " Points:" + BodyPoint + "说明:red_body_tech_point(红方旋转踢踢中青方躯干得分) red_leftfoot_tech_body_point(红方左脚旋转踢踢中青方躯干得分) red_rightfoot_tech_body_point(红方右脚旋转踢踢中青方躯干得分)";
                                    //延迟0.8秒等待传感器更新，脚踢得分，击打信号，WT录像定位
                                    MainWindow.pMainWindow.WTMatchActionPosition();

                                    MainWindow.matchStatus = MatchAction.第二红方身体技术.ToString();
                                    MainWindow.pMainWindow.SendInfoBroadcastToWTTVG();
                                    MainWindow.pMainWindow.SendMatchInfoToWTOVR();

                                    MainWindow.matchStatus = MatchAction.平静状态.ToString();
                                 }
                                 //保证两加此判断
                                 MainWindow.pMainWindow.Dispatcher.Invoke(() => MainWindow.pMainWindow.redScoreLabel.Text =
                                 MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesScore.ToString());
                                 // Logs the current getPointReason field, which this block only
                                 // sets when the body flag was set.
                                 Log.Info(getPointReason);
                                 // Both flags are cleared so that one sensor hit pairs with at
                                 // most one judge input.
                                 pro_blue_body = false;
                                 pro_blue_head = false;
                              }
                           }
                           else//未到绘制时间，需要等待传感器信号
                           {
                              // Reached only outside the window while devices are present. The
                              // stale flags are cleared so that a later judge input cannot pair
                              // with an old sensor hit.
                              if (((TimeSpan)(redEquHited.Subtract(DateTime.Now)).Duration()).TotalSeconds > time)   //大于0.2
                              {
                                 //由于该防护装备的被击中的依然任然是一块区域信号，目前只绘制上去，但是不执行任何加减分,被击中后数据置空
                                 pro_blue_body = false;
                                 pro_blue_head = false;
                              }
                           }
                        }
                     }
                     else if (DoubleHelper.GetPunchMode() == 2)
                     {
                        //保存日志
                        this.AddLogParameterToList("RED_JUDGE_PUNCH", 1, 0, 0, 0, 0, 0, 0, "");
                        // Mode 2 pairs against the red side's own flag pro_red_bodyBypunchNew and
                        // its time prevRedPuhchTime, not the equipment-hit flags used in mode 1.
                        ScoreContent sc = new ScoreContent();
                        // The same two-way pattern as mode 1: no flag, or a flag older than the
                        // window, gives a provisional "punch" entry through
                        // ConfirmBlueOrRedAddTechScore.
                        if (!pro_red_bodyBypunchNew)//如果没有被踢到信号
                        {
                           //获取技术分值
                           ConfirmBlueOrRedAddTechScore("Red", "", @"punch", 1, 1, true, sc);
                        }
                        else if (pro_red_bodyBypunchNew && ((TimeSpan)(prevRedPuhchTime.Subtract(DateTime.Now)).Duration()).TotalSeconds > time)
                        {
                           //获取技术分值
                           ConfirmBlueOrRedAddTechScore("Red", "", @"punch", 1, 1, true, sc);
                        }
                        // The removal method gets the Guid of the provisional sc before sc may be
                        // replaced below. The cleanup is tied to that first object.
                        deleteRedPunch = new DeleteRedPunch(this.RemoveRedInvalidTechPoint);
                        if (deleteRedPunch != null)
                        {
                           deleteRedPunch.BeginInvoke(sc.Guid, null, null);
                        }
                        //添加逻辑防止得分
                        if (((TimeSpan)(prevRedPuhchTime.Subtract(DateTime.Now)).Duration()).TotalSeconds <= time)
                        {
                           //被击中
                           if (pro_red_bodyBypunchNew)
                           {

                              // A new ScoreContent with IsSensor true and its own Guid is created
                              // for the paired punch. The confirmed entry is therefore a separate
                              // record from any provisional one handed to the removal method.
                              sc = new ScoreContent()
                              {
                                 IsSensor = true,
                                 Guid = Guid.NewGuid()
                              };
                              // The "RedPunch" tag with false marks the sensor-paired path, in
                              // contrast to the provisional "punch" calls above.
                              ConfirmBlueOrRedAddTechScore("Red", "RedPunch", @"", 1, 1, false, sc);
                              // The flag is consumed here so that the same sensor punch cannot
                              // confirm a second judge input.
                              pro_red_bodyBypunchNew = false;

                              // Position recording, status change, two broadcasts and status reset
                              // run in this order, as in the other scoring paths.
                              MainWindow.pMainWindow.WTMatchActionPosition();

                              MainWindow.matchStatus = MatchAction.第二红方头部拳击.ToString();
                              MainWindow.pMainWindow.SendInfoBroadcastToWTTVG();
                              MainWindow.pMainWindow.SendMatchInfoToWTOVR();

                              MainWindow.matchStatus = MatchAction.平静状态.ToString();
                           }
                        }
                     }
                     //模拟器获取分值,监听模拟器方位的话
                     else if (DoubleHelper.GetPunchMode() == 3)
                     {
                        // Mode 3 uses the same JudgeLeftBottomPoints value for both outcomes. Only
                        // the paired outcome writes it into the score.
                        int handPoint = MatchRoundRuleDetermineContext.Instance.rulesPoints.JudgeLeftBottomPoints;    //红方下拳分值
                        //裁判获得拳头的分值
                        tempRedJudgePunchScoreContent = new ScoreContent()
                        {
                           IsSensor = true,
                           Guid = Guid.NewGuid()

                        };
                        // With the red punch flag set, the judge input is counted. Without it, the
                        // entry is only shown and queued for removal.
                        if (pro_red_bodyBypunchNew)
                        {
                           DeviceUtils.PlaySounds(MatchRoundRuleDetermineContext.Instance.soundsPath.punchPath, true);  //播放拳打声音
                           tempRedJudgePunchScoreContent.IsJudge1 = true;
                           // judges1 holds the point value as text and judge1 the judge count "1",
                           // for display in the list entry.
                           tempRedJudgePunchScoreContent.judges1 = "" + handPoint;
                           tempRedJudgePunchScoreContent.judge1 = "1";
                           // BrushConverter parses the hex text into a Brush. The cast to
                           // SolidColorBrush relies on a plain colour string yielding that type.
                           tempRedJudgePunchScoreContent.judge1Background = (SolidColorBrush)new BrushConverter().ConvertFromString("#00ff00");
                           // The counted entry uses Corner 2, green and IsGetScore true. The
                           // uncounted entry below uses Corner 80, yellow and IsGetScore false.
                           tempRedJudgePunchScoreContent.Corner = 2;
                           tempRedJudgePunchScoreContent.imagepath = "/Images/punch.png";
                           tempRedJudgePunchScoreContent.IsGetScore = true;
                           tempRedJudgePunchScoreContent.IsSensor = false;
                           // The points go into "PunchScores" only in this paired branch. The else
                           // branch below changes no score.
                           ReflectionUtils.SetValue(MatchRoundRuleDetermineContext.Instance.temp_RedAthletesScore, "PunchScores", handPoint);
                           // Runs inline on the UI thread, and it reads the field
                           // tempRedJudgePunchScoreContent, which was just assigned above.
                           MainWindow.pMainWindow.Dispatcher.Invoke(() =>
                           {
                              MainWindow.pMainWindow.RedAddScoreListView.Items.Add(tempRedJudgePunchScoreContent);
                              MainWindow.pMainWindow.redScoreLabel.Text = MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesScore.ToString();
                           });
                           // Prints every entry of the red list to the console after the add.
                           foreach (var item in MainWindow.pMainWindow.RedAddScoreListView.Items)
                           {
                              Console.WriteLine(item);
                           }
                           // The red points are logged in the seventh integer slot, matching the
                           // other red point logs.
                           AddLogParameterToList("RED_PUNCH_POINT", 0, 0, 0, 0, 0, 0, handPoint, "");
                           getPointReason = "Reason:Red_Punch(红方用拳击中对方得分) Points:" + handPoint;
                           // The flag is consumed so that the sensor punch is counted once.
                           pro_red_bodyBypunchNew = false;
                        }
                        else
                        {
                           // Without a sensor punch, the entry is added for display only. No
                           // reflection write and no label update take place.
                           tempRedJudgePunchScoreContent.IsJudge1 = true;
                           tempRedJudgePunchScoreContent.judges1 = "" + handPoint;
                           tempRedJudgePunchScoreContent.judge1 = "1";
                           tempRedJudgePunchScoreContent.judge1Background = new SolidColorBrush(Colors.Yellow);
                           tempRedJudgePunchScoreContent.Corner = 80;
                           tempRedJudgePunchScoreContent.imagepath = "/Images/punch.png";
                           //添加拳头扣分日志
                           tempRedJudgePunchScoreContent.IsGetScore = false;
                           // Prints the unconfirmed entry and then the whole red list to the
                           // console.
                           Console.WriteLine(tempRedJudgePunchScoreContent);
                           MainWindow.pMainWindow.Dispatcher.Invoke(() =>
                           {
                              MainWindow.pMainWindow.RedAddScoreListView.Items.Add(tempRedJudgePunchScoreContent);
                           });
                           foreach (var item in MainWindow.pMainWindow.RedAddScoreListView.Items)
                           {
                              Console.WriteLine(item);
                           }
                           // IsTestRedPoint is set only on this unpaired path.
                           IsTestRedPoint = true;
                           // Logged as a judge punch with handPoint in the first integer slot.
                           // Paired punches log into the point slot instead.
                           AddLogParameterToList("RED_JUDGE_PUNCH", 1, handPoint, 0, 0, 0, 0, 0, "");
                           // This path queues DeleteNoEffictiveRedPunchNosyn, not
                           // RemoveRedInvalidTechPoint. It gets the Guid set in the initializer
                           // above, so it targets the exact entry just added.
                           deleteRedPunch = new DeleteRedPunch(this.DeleteNoEffictiveRedPunchNosyn);
                           if (deleteRedPunch != null)
                           {
                              deleteRedPunch.BeginInvoke(tempRedJudgePunchScoreContent.Guid, null, null);
                           }

                        }
                     }

                     break;
                  // Case 1 mirrors case 5 for the blue side. It uses JudgeRightBottomPoints,
                  // IsRightJudge1, the blue list and label, the red-side sensor flags with
                  // blueEquHited in mode 1, and the 第一蓝方 MatchAction values.
                  case 1://蓝方
                     if (DoubleHelper.GetPunchMode() == 1)    // 获取拳头击打还是瞬间触碰,拳头击打
                     {
                        if (DoubleHelper.GetMatchClassification() == 0)//平常级别
                        {
                           // Blue punch value comes from JudgeRightBottomPoints.
                           int BlueHandPoint = MatchRoundRuleDetermineContext.Instance.rulesPoints.JudgeRightBottomPoints;    //青方下拳分值
                           this.AddLogParameterToList("BLUE_JUDGE_PUNCH", 1, 0, 0, 0, 0, 0, 0, ""); //输入青方拳头击打的日志
                           DeviceUtils.PlaySounds(MatchRoundRuleDetermineContext.Instance.soundsPath.punchPath, true);  //播放拳打声音
                           //裁判获得拳头的分值
                           tempBlueJudgePunchScoreContent = new ScoreContent()
                           {
                              IsSensor = true,
                              Guid = Guid.NewGuid()
                           };
                           // IsRightJudge1 places the entry on the blue judge column, where red
                           // entries use IsJudge1.
                           tempBlueJudgePunchScoreContent.IsRightJudge1 = true;
                           tempBlueJudgePunchScoreContent.imagepath = "/Images/punch.png";
                           tempBlueJudgePunchScoreContent.Corner = 2;
                           tempBlueJudgePunchScoreContent.IsGetScore = true;
                           tempBlueJudgePunchScoreContent.IsSensor = false;
                           //添加拳打得分的数据
                           tempBlueJudgePunchScoreContent.IsPunch = true;
                           // The blue points go into "PunchScores" of temp_BlueAthletesScore. The
                           // label then reads the BlueAthletes total.
                           ReflectionUtils.SetValue(MatchRoundRuleDetermineContext.Instance.temp_BlueAthletesScore, "PunchScores", BlueHandPoint);

                           MainWindow.pMainWindow.Dispatcher.Invoke(() =>
                           {
                              MainWindow.pMainWindow.BlueAddScoreListView.Items.Add(tempBlueJudgePunchScoreContent);
                              MainWindow.pMainWindow.blueScoreLabel.Text = MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesScore.ToString();
                           });
                           // The blue point value sits in the sixth integer slot, one before the
                           // red slot.
                           AddLogParameterToList("BLUE_PUNCH_POINT", 0, 0, 0, 0, 0, BlueHandPoint, 0, "");
                           getPointReason = "Reason:Blue_Punch(青方用拳击中对方得分) Points:" + BlueHandPoint;
                           //延迟0.8秒等待传感器更新，拳击得分，击打信号，WT录像定位
                           MainWindow.pMainWindow.WTMatchActionPosition();

                           // The blue action is broadcast between setting and resetting
                           // matchStatus, as on the red side.
                           MainWindow.matchStatus = MatchAction.第一蓝方头部拳击.ToString();
                           MainWindow.pMainWindow.SendInfoBroadcastToWTTVG();
                           MainWindow.pMainWindow.SendMatchInfoToWTOVR();

                           MainWindow.matchStatus = MatchAction.平静状态.ToString();
                        }
                        else if (DoubleHelper.GetMatchClassification() == 1) //电子护具
                        {
                           // Same heightPos role as in the red branch: the log area value and the
                           // position argument.
                           int heightPos = 1;  //将裁判的对方方位点的分值
                           this.AddLogParameterToList("BLUE_JUDGE_TECH", 1, heightPos, 0, 0, 0, 0, 0, "");
                           ScoreContent sc = new ScoreContent();
                           // A provisional blue score is recorded when neither red sensor flag is
                           // set, or when blueEquHited is older than the window.
                           if (!pro_red_body && !pro_red_head)  //如果没有被踢到信号
                           {
                              //获取技术分值
                              ConfirmBlueOrRedAddTechScore("Blue", "", @"", heightPos, 1, true, sc);
                           }
                           else if (pro_red_body && ((TimeSpan)(blueEquHited.Subtract(DateTime.Now)).Duration()).TotalSeconds > time)
                           {
                              //重新赋值，反应时间没有已经进入超时，所以直接获取得分
                              ConfirmBlueOrRedAddTechScore("Blue", "", @"", heightPos, 1, true, sc);
                           }
                           else if (pro_red_head && ((TimeSpan)(blueEquHited.Subtract(DateTime.Now)).Duration()).TotalSeconds > time)
                           {
                              //重新赋值
                              ConfirmBlueOrRedAddTechScore("Blue", "", @"", heightPos, 1, true, sc);
                           }
                           deleteBluePunch = new DeleteBluePunch(this.RemoveBlueInvalidTechPoint);
                           if (deleteBluePunch != null)
                           {
                              // The asynchronous RemoveBlueInvalidTechPoint receives sc's Guid,
                              // whichever of the three calls above ran.
                              deleteBluePunch.BeginInvoke(sc.Guid, null, null);
                           }

                           //添加逻辑防止得分
                           //e1被击中
                           if ((((TimeSpan)(blueEquHited.Subtract(DateTime.Now)).Duration()).TotalSeconds <= time) || MainWindow.DeviceCounts == 0)   //满足0.2
                           {
                              //为裁判打分的对方绘制打击
                              if (sc.IsRightEffictive(1) && !sc.IsGetScore)
                              {
                                 // Only the red body flag leads to a confirmed "BlueBody" score
                                 // here. A head flag alone just reaches the refresh, log and
                                 // reset.
                                 if (pro_red_body)
                                 {
                                    // Reuses sc, the object just passed to the provisional call,
                                    // so effectiveness and pairing act on one entry.
                                    ConfirmBlueOrRedAddTechScore("Blue", "BlueBody", @"", heightPos, 1, false, sc);
                                    getPointReason = "Reason:" + redFootStr + " Points:" + BodyPoint + "说明:blue_body_tech_point(青方旋转踢踢中红方躯干得分) blue_leftfoot_tech_body_point(青方左脚旋转踢踢中红方躯干得分) blue_rightfoot_tech_body_point(青方右脚旋转踢踢中红方躯干得分)";
                                    //延迟0.8秒等待传感器更新，脚踢得分，击打信号，WT录像定位
                                    MainWindow.pMainWindow.WTMatchActionPosition();

                                    MainWindow.matchStatus = MatchAction.第一蓝方身体技术.ToString();
                                    MainWindow.pMainWindow.SendInfoBroadcastToWTTVG();
                                    MainWindow.pMainWindow.SendMatchInfoToWTOVR();

                                    MainWindow.matchStatus = MatchAction.平静状态.ToString();
                                 }
                                 //保证两加此判断
                                 MainWindow.pMainWindow.Dispatcher.Invoke(() => MainWindow.pMainWindow.blueScoreLabel.Text =
                                 MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesScore.ToString());
                                 // Writes the getPointReason field as it stands.
                                 Log.Info(getPointReason);
                                 // Both red flags are cleared so that the sensor hit is used once.
                                 pro_red_body = false;
                                 pro_red_head = false;
                              }
                           }
                           else//未到绘制时间，需要等待传感器信号
                           {
                              // Outside the window with devices present, the red flags are dropped
                              // so that they cannot pair later.
                              if (((TimeSpan)(blueEquHited.Subtract(DateTime.Now)).Duration()).TotalSeconds > time)   //大于0.2
                              {
                                 //由于该防护装备的被击中的依然任然是一块区域信号，目前只绘制上去，但是不执行任何加减分
                                 pro_red_body = false;
                                 pro_red_head = false;
                              }
                           }


                        }
                     }
                     else if (DoubleHelper.GetPunchMode() == 2)
                     {
                        //保存日志
                        this.AddLogParameterToList("BLUE_JUDGE_PUNCH", 1, 0, 0, 0, 0, 0, 0, "");
                        // Blue mode 2 pairs against pro_blue_bodyBypunchNew and prevBluePunchTime,
                        // the blue side's own punch flag and time.
                        ScoreContent sc = new ScoreContent();
                        // No flag, or a flag older than the window, gives a provisional blue
                        // "punch" entry.
                        if (!pro_blue_bodyBypunchNew)//如果没有被踢到信号
                        {
                           //获取技术分值
                           ConfirmBlueOrRedAddTechScore("Blue", "", @"punch", 1, 1, true, sc);
                        }
                        else if (pro_blue_bodyBypunchNew && ((TimeSpan)(prevBluePunchTime.Subtract(DateTime.Now)).Duration()).TotalSeconds > time)
                        {
                           //获取技术分值
                           ConfirmBlueOrRedAddTechScore("Blue", "", @"punch", 1, 1, true, sc);
                        }
                        // The removal is queued with the provisional sc's Guid before sc can be
                        // replaced.
                        deleteBluePunch = new DeleteBluePunch(this.RemoveBlueInvalidTechPoint);
                        if (deleteBluePunch != null)
                        {
                           deleteBluePunch.BeginInvoke(sc.Guid, null, null);
                        }
                        //添加逻辑防止得分
                        if (((TimeSpan)(prevBluePunchTime.Subtract(DateTime.Now)).Duration()).TotalSeconds <= time)
                        {
                           //被击中
                           if (pro_blue_bodyBypunchNew)
                           {

                              // The paired punch gets a fresh ScoreContent with its own Guid,
                              // separate from the provisional one.
                              sc = new ScoreContent()
                              {
                                 IsSensor = true,
                                 Guid = Guid.NewGuid()
                              };
                              // "BluePunch" with false selects the sensor-paired handling in
                              // ConfirmBlueOrRedAddTechScore.
                              ConfirmBlueOrRedAddTechScore("Blue", "BluePunch", @"", 1, 1, false, sc);
                              // The flag is consumed so that the sensor punch confirms only one
                              // judge input.
                              pro_blue_bodyBypunchNew = false;
                              //延迟0.8秒等待传感器更新，脚踢得分，击打信号，WT录像定位
                              MainWindow.pMainWindow.WTMatchActionPosition();

                              // 第一蓝方头部拳击 is broadcast for the paired blue punch and then reset.
                              MainWindow.matchStatus = MatchAction.第一蓝方头部拳击.ToString();
                              MainWindow.pMainWindow.SendInfoBroadcastToWTTVG();
                              MainWindow.pMainWindow.SendMatchInfoToWTOVR();

                              MainWindow.matchStatus = MatchAction.平静状态.ToString();
                           }
                        }
                     }
                     else if (DoubleHelper.GetPunchMode() == 3)
                     {
                        //减分模式
                        int BLueHandPoint = MatchRoundRuleDetermineContext.Instance.rulesPoints.JudgeRightBottomPoints;    //青方下拳分值
                        //裁判获得拳头的分值
                        tempBlueJudgePunchScoreContent = new ScoreContent()
                        {
                           IsSensor = true,
                           Guid = Guid.NewGuid()
                        };

                        // With the blue punch flag set, the judge input counts. Otherwise it is
                        // shown as unconfirmed and queued for removal.
                        if (pro_blue_bodyBypunchNew)
                        {
                           DeviceUtils.PlaySounds(MatchRoundRuleDetermineContext.Instance.soundsPath.punchPath, true);  //播放拳打声音

                           // The counted blue entry is marked on the right-hand judge column, with
                           // points as text in judges1.
                           tempBlueJudgePunchScoreContent.IsRightJudge1 = true;
                           tempBlueJudgePunchScoreContent.judges1 = "" + BLueHandPoint;
                           tempBlueJudgePunchScoreContent.judge1 = "1";
                           // Same hex-to-brush conversion as on the red side, for the counted
                           // entry's background.
                           tempBlueJudgePunchScoreContent.judge1Background = (SolidColorBrush)new BrushConverter().ConvertFromString("#00ff00");
                           tempBlueJudgePunchScoreContent.Corner = 2;
                           tempBlueJudgePunchScoreContent.imagepath = "/Images/punch.png";
                           tempBlueJudgePunchScoreContent.IsGetScore = true;
                           tempBlueJudgePunchScoreContent.IsSensor = false;

                           // The points are written into "PunchScores" of the blue temporary score
                           // before the log and label update.
                           ReflectionUtils.SetValue(MatchRoundRuleDetermineContext.Instance.temp_BlueAthletesScore, "PunchScores", BLueHandPoint);
                           // Blue points are logged in the sixth integer slot.
                           AddLogParameterToList("BLUE_PUNCH_POINT", 0, 0, 0, 0, 0, BLueHandPoint, 0, "");
                           MainWindow.pMainWindow.Dispatcher.Invoke(() =>
                           {
                              MainWindow.pMainWindow.BlueAddScoreListView.Items.Add(tempBlueJudgePunchScoreContent);
                              MainWindow.pMainWindow.blueScoreLabel.Text = MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesScore.ToString();
                           });
                           // Only the reason field is set here. This branch does not call
                           // Log.Info.
                           getPointReason = "Reason:blue_punch_point(青方用拳击中对方得分) Points:" + BLueHandPoint;
                           // The flag is consumed so that the sensor punch counts once.
                           pro_blue_bodyBypunchNew = false;
                        }
                        else
                        {
                           // The unconfirmed blue entry uses the yellow background, Corner 80 and
                           // IsGetScore false, and sets no score.
                           tempBlueJudgePunchScoreContent.IsRightJudge1 = true;
                           tempBlueJudgePunchScoreContent.judges1 = "" + BLueHandPoint;
                           tempBlueJudgePunchScoreContent.judge1 = "1";
                           tempBlueJudgePunchScoreContent.judge1Background = new SolidColorBrush(Colors.Yellow);
                           tempBlueJudgePunchScoreContent.Corner = 80;
                           tempBlueJudgePunchScoreContent.imagepath = "/Images/punch.png";
                           tempBlueJudgePunchScoreContent.IsGetScore = false;
                           MainWindow.pMainWindow.Dispatcher.Invoke(() =>
                           {
                              MainWindow.pMainWindow.BlueAddScoreListView.Items.Add(tempBlueJudgePunchScoreContent);
                           });
                           // IsTestBluePoint is set only on this unpaired path.
                           IsTestBluePoint = true;
                           AddLogParameterToList("BLUE_JUDGE_PUNCH", 1, BLueHandPoint, 0, 0, 0, 0, 0, "");
                           // DeleteNoEffectiveBluePunchNosyn receives the Guid of the entry just
                           // added to the blue list.
                           deleteBluePunch = new DeleteBluePunch(this.DeleteNoEffectiveBluePunchNosyn);
                           if (deleteBluePunch != null)
                           {
                              deleteBluePunch.BeginInvoke(tempBlueJudgePunchScoreContent.Guid, null, null);
                           }
                        }
                     }
                     break;
                  // Red spinning-kick input. It uses tempRedJudgeScoreContent from the start of
                  // the packet in place of a local sc.
                  case 7:  //红方旋转踢记录
                     // JudgeLeftTechPoints is used only as the area value in the log, not as a
                     // score.
                     int redLeftFootPointArea = MatchRoundRuleDetermineContext.Instance.rulesPoints.JudgeLeftTechPoints;
                     this.AddLogParameterToList("RED_JUDGE_TECH", 1, redLeftFootPointArea, 0, 0, 0, 0, 0, "");

                     //添加逻辑防止得分
                     //e1被击中
                     if (!pro_blue_body && !pro_blue_head)  //如果没有被踢到信号
                     {
                        // No blue sensor flag gives a provisional red entry built into
                        // tempRedJudgeScoreContent.
                        ConfirmBlueOrRedAddTechScore("Red", "", "", 1, 1, true, tempRedJudgeScoreContent);
                     }
                     else if (pro_blue_body && ((TimeSpan)(redEquHited.Subtract(DateTime.Now)).Duration()).TotalSeconds > time)
                     {
                        //获取得分：传感器获取得分之前，判断机传送信号直接得分
                        ConfirmBlueOrRedAddTechScore("Red", "", "", 1, 1, true, tempRedJudgeScoreContent);
                     }
                     else if (pro_blue_head && ((TimeSpan)(redEquHited.Subtract(DateTime.Now)).Duration()).TotalSeconds > time)
                     {
                        ConfirmBlueOrRedAddTechScore("Red", "", "", 1, 1, true, tempRedJudgeScoreContent);
                     }
                     deleteRedPunch = new DeleteRedPunch(this.RemoveRedInvalidTechPoint);
                     if (deleteRedPunch != null)
                     {
                        // The asynchronous RemoveRedInvalidTechPoint gets the Guid of
                        // tempRedJudgeScoreContent.
                        deleteRedPunch.BeginInvoke(tempRedJudgeScoreContent.Guid, null, null);
                     }

                     // Pairing is allowed within the window, or always when
                     // MainWindow.DeviceCounts is 0. With no devices, a provisional entry that
                     // passes the check below can still take the confirmed path.
                     if (((TimeSpan)(redEquHited.Subtract(DateTime.Now)).Duration()).TotalSeconds <= time || MainWindow.DeviceCounts == 0)  //已经得到关于蓝方信号触发后，里面存储相关的数据
                     {
                        //为裁判打分的对方绘制打击
                        if (tempRedJudgeScoreContent.IsEffictive(1) && !tempRedJudgeScoreContent.IsGetScore)
                        {
                           // Body is checked before head. If both flags are set, only the body
                           // score is confirmed, and both flags are cleared after.
                           if (pro_blue_body)
                           {
                              // Classification 0 confirms with "RedBody" and 第二红方身体技术,
                              // classification 1 with "RedBodySKick" and 第二红方身体旋转技术. Any other
                              // classification confirms nothing for the body.
                              if (DoubleHelper.GetMatchClassification() == 0) //平常级别
                              {
                                 ConfirmBlueOrRedAddTechScore("Red", "RedBody", "", 1, 1, false, tempRedJudgeScoreContent);
                                 getPointReason = "Reason:" + redFootStr + " Points:" + BodyPoint + "说明:red_body_tech_point(红方旋转踢踢中青方躯干得分) red_leftfoot_tech_body_point(红方左脚旋转踢踢中青方躯干得分) red_rightfoot_tech_body_point(红方右脚旋转踢踢中青方躯干得分)";
                                 //延迟0.8秒等待传感器更新，脚踢得分，击打信号，WT录像定位
                                 MainWindow.pMainWindow.WTMatchActionPosition();

                                 MainWindow.matchStatus = MatchAction.第二红方身体技术.ToString();
                                 MainWindow.pMainWindow.SendInfoBroadcastToWTTVG();
                                 MainWindow.pMainWindow.SendMatchInfoToWTOVR();

                                 MainWindow.matchStatus = MatchAction.平静状态.ToString();
                              }
                              else if (DoubleHelper.GetMatchClassification() == 1)//电子护具
                              {
                                 // The "RedBodySKick" tag sends the body hit through the
                                 // spinning-kick handling of ConfirmBlueOrRedAddTechScore.
                                 ConfirmBlueOrRedAddTechScore("Red", "RedBodySKick", "", 1, 1, false, tempRedJudgeScoreContent);
                                 getPointReason = "Reason:" + redFootStr + " Points:" + BodyPoint + "说明:red_body_tech_point(红方旋转踢踢中青方躯干得分) red_leftfoot_tech_body_point(红方左脚旋转踢踢中青方躯干得分) red_rightfoot_tech_body_point(红方右脚旋转踢踢中青方躯干得分)";
                                 //延迟0.8秒等待传感器更新，脚踢得分，击打信号，WT录像定位
                                 MainWindow.pMainWindow.WTMatchActionPosition();

                                 MainWindow.matchStatus = MatchAction.第二红方身体旋转技术.ToString();
                                 MainWindow.pMainWindow.SendInfoBroadcastToWTTVG();
                                 MainWindow.pMainWindow.SendMatchInfoToWTOVR();

                                 MainWindow.matchStatus = MatchAction.平静状态.ToString();
                              }
                           }
                           else if (pro_blue_head)
                           {
                              // A head hit is confirmed with "RedHead", whatever the
                              // classification.
                              ConfirmBlueOrRedAddTechScore("Red", "RedHead", "", 1, 1, false, tempRedJudgeScoreContent);
                              // The reason uses HeadPoint, parsed from rulesPoints.HeadTechPoints.
                              getPointReason = "Reason:" + redFootStr + " Points:" + HeadPoint + "说明:red_head_tech_point(红方旋转踢踢中青方护头得分) red_leftfoot_tech_head_point(红方左脚旋转踢踢中青方护头得分) red_rightfoot_tech_head_point(红方右脚旋转踢踢中青方护头得分)";
                              //延迟0.8秒等待传感器更新，脚踢得分，击打信号，WT录像定位
                              MainWindow.pMainWindow.WTMatchActionPosition();

                              // 第一红方头部技术 is broadcast between setting and resetting matchStatus.
                              MainWindow.matchStatus = MatchAction.第一红方头部技术.ToString();
                              MainWindow.pMainWindow.SendInfoBroadcastToWTTVG();
                              MainWindow.pMainWindow.SendMatchInfoToWTOVR();

                              MainWindow.matchStatus = MatchAction.平静状态.ToString();
                           }
                           //保证两加此判断
                           MainWindow.pMainWindow.Dispatcher.Invoke(() => MainWindow.pMainWindow.redScoreLabel.Text =
                           MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesScore.ToString());
                           // Logs getPointReason after the label refresh.
                           Log.Info(getPointReason);
                           // Both blue flags are cleared so that a sensor hit pairs with one
                           // spinning-kick input at most.
                           pro_blue_body = false;
                           pro_blue_head = false;
                        }
                     }
                     else//未到绘制时间，需要等待传感器信号
                     {
                        //添加逻辑如果0.2时间到了，还没出现判断信号或者传感器信号就不添加任何分数
                        if (((TimeSpan)(redEquHited.Subtract(DateTime.Now)).Duration()).TotalSeconds > time)   //大于0.2
                        {
                           //由于该防护装备的被击中的依然任然是一块区域信号，目前只绘制上去，但是不执行任何加减分
                           pro_blue_body = false;
                           // An expired sensor hit is dropped without scoring.
                           pro_blue_head = false;
                        }

                     }
                     break;
                  // Blue spinning-kick input. It mirrors case 7 with tempBlueJudgeScoreContent,
                  // the red sensor flags and blueEquHited.
                  case 3://蓝方旋转踢记录
                     // JudgeRightTechPoints only feeds the log's area value.
                     int blueLeftFootPointArea = MatchRoundRuleDetermineContext.Instance.rulesPoints.JudgeRightTechPoints;
                     this.AddLogParameterToList("BLUE_JUDGE_TECH", 1, blueLeftFootPointArea, 0, 0, 0, 0, 0, "");
                     //添加逻辑防止得分
                     if (!pro_red_body && !pro_red_head)  //如果没有被踢到信号
                     {
                        // No red sensor flag gives a provisional blue entry in
                        // tempBlueJudgeScoreContent.
                        ConfirmBlueOrRedAddTechScore("Blue", "", "", 1, 1, true, tempBlueJudgeScoreContent);
                     }
                     else if (pro_red_body && ((TimeSpan)(blueEquHited.Subtract(DateTime.Now)).Duration()).TotalSeconds > time)
                     {
                        //获取得分：传感器获取得分之前，判断机传送信号直接得分
                        ConfirmBlueOrRedAddTechScore("Blue", "", "", 1, 1, true, tempBlueJudgeScoreContent);
                     }
                     else if (pro_red_head && ((TimeSpan)(blueEquHited.Subtract(DateTime.Now)).Duration()).TotalSeconds > time)
                     {
                        ConfirmBlueOrRedAddTechScore("Blue", "", "", 1, 1, true, tempBlueJudgeScoreContent);
                     }
                     deleteBluePunch = new DeleteBluePunch(this.RemoveBlueInvalidTechPoint);
                     if (deleteBluePunch != null)
                     {
                        // The removal for the blue spinning-kick entry runs asynchronously with
                        // its Guid.
                        deleteBluePunch.BeginInvoke(tempBlueJudgeScoreContent.Guid, null, null);
                     }

                     // Same pairing rule as the red side: within the window, or always when no
                     // devices are counted.
                     if (((TimeSpan)(blueEquHited.Subtract(DateTime.Now)).Duration()).TotalSeconds <= time || MainWindow.DeviceCounts == 0) //已经得到关于红方信号触发后
                     {
                        //为裁判打分的对方绘制打击
                        if (tempBlueJudgeScoreContent.IsRightEffictive(1) && !tempBlueJudgeScoreContent.IsGetScore)
                        {
                           // Body is checked before head, so a packet with both red flags confirms
                           // only the body score.
                           if (pro_red_body)
                           {
                              // Classification picks "BlueBody" with 第一蓝方身体技术, or "BlueBodySKick"
                              // with 第一蓝方身体旋转技术.
                              if (DoubleHelper.GetMatchClassification() == 0) //平常级别
                              {
                                 ConfirmBlueOrRedAddTechScore("Blue", "BlueBody", "", 1, 1, false, tempBlueJudgeScoreContent);
                                 getPointReason = "Reason:" + redFootStr + " Points:" + BodyPoint + "说明:blue_body_tech_point(青方旋转踢踢中红方躯干得分) blue_leftfoot_tech_body_point(青方左脚旋转踢踢中红方躯干得分) blue_rightfoot_tech_body_point(青方右脚旋转踢踢中红方躯干得分)";
                                 //延迟0.8秒等待传感器更新，脚踢得分，击打信号，WT录像定位
                                 MainWindow.pMainWindow.WTMatchActionPosition();

                                 MainWindow.matchStatus = MatchAction.第一蓝方身体技术.ToString();
                                 MainWindow.pMainWindow.SendInfoBroadcastToWTTVG();
                                 MainWindow.pMainWindow.SendMatchInfoToWTOVR();

                                 MainWindow.matchStatus = MatchAction.平静状态.ToString();
                              }
                              else if (DoubleHelper.GetMatchClassification() == 1) //电子护具
                              {
                                 // "BlueBodySKick" routes the paired blue body hit through the
                                 // spinning-kick handling.
                                 ConfirmBlueOrRedAddTechScore("Blue", "BlueBodySKick", "", 1, 1, false, tempBlueJudgeScoreContent);
                                 getPointReason = "Reason:" + redFootStr + " Points:" + BodyPoint + "说明:blue_body_tech_point(青方旋转踢踢中红方躯干得分) blue_leftfoot_tech_body_point(青方左脚旋转踢踢中红方躯干得分) blue_rightfoot_tech_body_point(青方右脚旋转踢踢中红方躯干得分)";
                                 //延迟0.8秒等待传感器更新，脚踢得分，击打信号，WT录像定位
                                 MainWindow.pMainWindow.WTMatchActionPosition();

                                 // The spinning body action is broadcast and then reset to idle.
                                 MainWindow.matchStatus = MatchAction.第一蓝方身体旋转技术.ToString();
                                 MainWindow.pMainWindow.SendInfoBroadcastToWTTVG();
                                 MainWindow.pMainWindow.SendMatchInfoToWTOVR();

                                 MainWindow.matchStatus = MatchAction.平静状态.ToString();
                              }
                           }
                           else if (pro_red_head)
                           {
                              // The blue head hit is confirmed with "BlueHead" regardless of
                              // classification.
                              ConfirmBlueOrRedAddTechScore("Blue", "BlueHead", "", 1, 1, false, tempBlueJudgeScoreContent);
                              getPointReason = "Reason:" + redFootStr + " Points:" + HeadPoint + "说明:blue_head_tech_point(青方旋转踢踢中红方护头得分) blue_leftfoot_tech_head_point(青方左脚旋转踢踢中红方护头得分) blue_rightfoot_tech_head_point(青方右脚旋转踢踢中红方护头得分)";
                              //延迟0.8秒等待传感器更新，脚踢得分，击打信号，WT录像定位
                              MainWindow.pMainWindow.WTMatchActionPosition();

                              // 第一蓝方头部技术 is broadcast between setting and resetting matchStatus.
                              MainWindow.matchStatus = MatchAction.第一蓝方头部技术.ToString();
                              MainWindow.pMainWindow.SendInfoBroadcastToWTTVG();
                              MainWindow.pMainWindow.SendMatchInfoToWTOVR();

                              MainWindow.matchStatus = MatchAction.平静状态.ToString();
                           }
                           //保证两加此判断
                           MainWindow.pMainWindow.Dispatcher.Invoke(() => MainWindow.pMainWindow.blueScoreLabel.Text =
                           MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesScore.ToString());
                           // Writes the current reason field to the log.
                           Log.Info(getPointReason);
                           // The red flags are cleared so that the sensor hit is consumed.
                           pro_red_body = false;
                           pro_red_head = false;
                        }
                     }
                     else//未到绘制时间，需要等待传感器信号
                     {
                        //添加逻辑如果0.2时间到了，还没出现判断信号或者传感器信号就不添加任何分数
                        if (((TimeSpan)(blueEquHited.Subtract(DateTime.Now)).Duration()).TotalSeconds > time)
                        {
                           //由于该防护装备的被击中的依然任然是一块区域信号，目前只绘制上去，但是不执行任何加减分
                           pro_red_body = false;
                           // An expired sensor hit is dropped without scoring.
                           pro_red_head = false;
                        }
                     }
                     break;
                  // Covers every byte not matched by a case, including bytes none of the inner
                  // tests match. Those bytes change nothing but still reach the refresh and
                  // AutomaticDecisionContext after the switch.
                  default:
                     // Judge-only scoring happens only when no devices are counted. Each inner
                     // test also needs the matching body or head sensor switch off on the main
                     // window.
                     if (MainWindow.DeviceCounts == 0)
                     {

                        // Red trunk point from JudgeLeftCenterPoints, scored straight from the
                        // judge with no pairing or removal delegate.
                        if (b == 6 && !MainWindow.pMainWindow.isEnableBodySensor)//红方身体击中
                        {
                           //裁判判断分值
                           int Trunk = MatchRoundRuleDetermineContext.Instance.rulesPoints.JudgeLeftCenterPoints;
                           //裁判的日志记录
                           this.AddLogParameterToList("RED_BODY_HIT_BYJUDGE", 1, Trunk, 0, 0, 0, 0, 0, "");
                           // Fills the tempRedJudgeScoreContent created at the start of this
                           // packet, so each packet adds a distinct list entry.
                           tempRedJudgeScoreContent.IsJudge1 = true;
                           tempRedJudgeScoreContent.judge1 = "1";
                           tempRedJudgeScoreContent.judge1Background = new SolidColorBrush(Colors.Yellow);
                           tempRedJudgeScoreContent.Corner = 80;
                           // Uses the yellow background and Corner 80 like the unconfirmed punch
                           // entries, but IsGetScore is true here because the score is awarded.
                           tempRedJudgeScoreContent.imagepath = "/Images/NewImages/trunklogobluesky.png";
                           tempRedJudgeScoreContent.IsGetScore = true;
                           tempRedJudgeScoreContent.IsSensor = false;
                           //裁判只给分
                           ReflectionUtils.SetValue(MatchRoundRuleDetermineContext.Instance.temp_RedAthletesScore, "BodyScores", Trunk);
                           // The red trunk points are logged in the seventh integer slot.
                           this.AddLogParameterToList("RED_BODY_JUDGE_TO_POINTS", 0, 0, 0, 0, 0, 0, Trunk, "");
                           // Adds the entry and refreshes the red label in one inline UI call.
                           MainWindow.pMainWindow.Dispatcher.Invoke(() =>
                           {
                              MainWindow.pMainWindow.RedAddScoreListView.Items.Add(tempRedJudgeScoreContent);
                              MainWindow.pMainWindow.redScoreLabel.Text = MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesScore.ToString();
                           });
                           // The reason is set and logged at once in this judge-only path.
                           getPointReason = "Reason:redbody_judge_topoints Points:" + Trunk;
                           Log.Info(getPointReason);
                        }
                        else if (b == 2 && !MainWindow.pMainWindow.isEnableBodySensor)//蓝方身体击中
                        {
                           //裁判判断分值
                           int Trunk = MatchRoundRuleDetermineContext.Instance.rulesPoints.JudgeRightCenterPoints;
                           //裁判的日志记录
                           this.AddLogParameterToList("BLUE_BODY_HIT_BYJUDGE", 1, Trunk, 0, 0, 0, 0, 0, "");
                           // Blue trunk point from JudgeRightCenterPoints on the right-hand judge
                           // column.
                           tempBlueJudgeScoreContent.IsRightJudge1 = true;
                           tempBlueJudgeScoreContent.judge1 = "1";
                           tempBlueJudgeScoreContent.judge1Background = new SolidColorBrush(Colors.Yellow);
                           tempBlueJudgeScoreContent.Corner = 80;
                           tempBlueJudgeScoreContent.imagepath = "/Images/NewImages/trunklogobluesky.png";
                           tempBlueJudgeScoreContent.IsGetScore = true;
                           tempBlueJudgeScoreContent.IsSensor = false;
                           //裁判只给分
                           ReflectionUtils.SetValue(MatchRoundRuleDetermineContext.Instance.temp_BlueAthletesScore, "BodyScores", Trunk);
                           // Blue trunk points use the sixth integer slot.
                           this.AddLogParameterToList("BLUE_BODY_GET_POINTS_JUDGE", 0, 0, 0, 0, 0, Trunk, 0, "");
                           MainWindow.pMainWindow.Dispatcher.Invoke(() =>
                           {
                              MainWindow.pMainWindow.BlueAddScoreListView.Items.Add(tempBlueJudgeScoreContent);
                              MainWindow.pMainWindow.blueScoreLabel.Text = MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesScore.ToString();
                           });
                           // The reason is set and logged in the same step.
                           getPointReason = "Reason:bluebody_judge_getpoints Points:" + Trunk;
                           Log.Info(getPointReason);
                        }
                        else if (b == 7 && !MainWindow.pMainWindow.isEnableHeadSensor)//红方头部击中
                        {
                           // Red head points come from JudgeLeftTopPoints and go into
                           // "HeadScores". This test depends on the head sensor switch being off.
                           int HeadMask = MatchRoundRuleDetermineContext.Instance.rulesPoints.JudgeLeftTopPoints;
                           //添加日志记录
                           this.AddLogParameterToList("RED_HEAD_HIT_BYJUDGE", 1, HeadMask, 0, 0, 0, 0, 0, "");
                           tempRedJudgeScoreContent.IsJudge1 = true;
                           tempRedJudgeScoreContent.judge1 = "1";
                           tempRedJudgeScoreContent.judge1Background = new SolidColorBrush(Colors.Yellow);
                           tempRedJudgeScoreContent.Corner = 80;
                           // The helmet image distinguishes head entries from trunk entries in the
                           // list.
                           tempRedJudgeScoreContent.imagepath = "/Images/NewImages/Helmetlogopink.png";
                           tempRedJudgeScoreContent.IsGetScore = true;
                           tempRedJudgeScoreContent.IsSensor = false;
                           // The reflection write targets "HeadScores" on the red temporary score.
                           ReflectionUtils.SetValue(MatchRoundRuleDetermineContext.Instance.temp_RedAthletesScore, "HeadScores", HeadMask);
                           // Red head points are logged in the seventh integer slot.
                           this.AddLogParameterToList("RED_HEAD_GET_POINTS_JUDGE", 0, 0, 0, 0, 0, 0, HeadMask, "");
                           MainWindow.pMainWindow.Dispatcher.Invoke(() =>
                           {
                              MainWindow.pMainWindow.RedAddScoreListView.Items.Add(tempRedJudgeScoreContent);
                              MainWindow.pMainWindow.redScoreLabel.Text = MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesScore.ToString();
                           });
                           // The reason is set and written to the log in this branch.
                           getPointReason = "Reason:redhead_judge_getpoints Points:" + HeadMask;
                           Log.Info(getPointReason);
                        }
                        else if (b == 3 && !MainWindow.pMainWindow.isEnableHeadSensor)//蓝方头部击中
                        {
                           //裁判判断分值
                           int HeadMask = MatchRoundRuleDetermineContext.Instance.rulesPoints.JudgeRightTopPoints;
                           // Blue head points come from JudgeRightTopPoints, logged first as a
                           // judge hit with flag 1.
                           this.AddLogParameterToList("BLUE_HEAD_HIT_BYJUDGE", 1, HeadMask, 0, 0, 0, 0, 0, "");
                           tempBlueJudgeScoreContent.IsRightJudge1 = true;
                           tempBlueJudgeScoreContent.judge1 = "1";
                           tempBlueJudgeScoreContent.judge1Background = new SolidColorBrush(Colors.Yellow);
                           tempBlueJudgeScoreContent.Corner = 80;
                           tempBlueJudgeScoreContent.imagepath = "/Images/NewImages/Helmetlogopink.png";
                           tempBlueJudgeScoreContent.IsGetScore = false;
                           tempBlueJudgeScoreContent.IsGetScore = true;
                           tempBlueJudgeScoreContent.IsSensor = false;
                           // Writes the blue head points into "HeadScores" of the blue temporary
                           // score.
                           ReflectionUtils.SetValue(MatchRoundRuleDetermineContext.Instance.temp_BlueAthletesScore, "HeadScores", HeadMask);
                           // Blue head points are logged in the sixth integer slot.
                           this.AddLogParameterToList("BLUE_HEAD_GET_POINTS_JUDGE", 0, 0, 0, 0, 0, HeadMask, 0, "");
                           MainWindow.pMainWindow.Dispatcher.Invoke(() =>
                           {
                              MainWindow.pMainWindow.BlueAddScoreListView.Items.Add(tempBlueJudgeScoreContent);
                              MainWindow.pMainWindow.blueScoreLabel.Text = MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesScore.ToString();
                           });
                           // The reason is set and logged.
                           getPointReason = "Reason:bluehead_judge_getpoints Points:" + HeadMask;
                           Log.Info(getPointReason);
                        }
                     }
                     break;
               }
               // Both lists are refreshed whichever side changed, so property changes on entries
               // already in the lists are redrawn.
               MainWindow.pMainWindow.BlueAddScoreListView.Items.Refresh();
               MainWindow.pMainWindow.RedAddScoreListView.Items.Refresh();
               // Runs once per packet after any branch, including packets that changed nothing.
               MainWindow.pMainWindow.AutomaticDecisionContext(true);
            });
         }
         catch (Exception e)
         {
            // The error is logged through MatchException.GetError. Any changes made before the
            // exception are not rolled back.
            Log.Error(MatchException.GetError(e));
         }
      }
   }
}
