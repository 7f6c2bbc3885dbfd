/*
 * Turns one received sensor packet into a scoring decision for a red/blue match. DParsingPro reads
 * a sensor id from bytes 3–6, a hit level from byte 8, a flag from byte 9 and a foot tag id from
 * bytes 10–13. It then compares the sensor id with the four configured body and head devices to
 * find which side was struck. A hit at or above MainWindow.BodyLevel or HeadLevel credits the
 * configured points to the opponent, logs HIT and POINT entries, plays a sound, may write a
 * vibration command, adds a row to the scoring list view and broadcasts the action. A weaker hit
 * only logs a HIT entry and raises hit counters. Shared state lives in static MainWindow fields,
 * MatchRoundRuleDetermineContext.Instance and this class's pro_* flags, and most paths end with a
 * scoreboard refresh, AutomaticDecisionContext(true) and a log of getPointReason.
 */
using SelreLin.Communication.SerialPortContext;
using SelreLin.Data;
using SelreLin.IMatchService;
using SelreLin.SerialPortContext;
using SelreLin.Untiy.LogExt;
using SelreLin.Untiy.StateExt;

using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Linq;

using SelreLin.Untiy.UtilsExt;
using SelreLin.Model.AppModel.WT.Enum;
using SelreLin.Model.AppModel.WT;
using SelreLin.Device;
using SelreLin.Untiy.Enum;
using DeviceType = SelreLin.Untiy.Enum.PssEnum.DeviceType;


namespace SelreLin.MatchService
{
    public partial class MatchPortPara : InitialPortPara, IMatchPortPara
    {
        /// <summary>
        /// The list must hold at least 14 bytes, because indices 3 to 13 are read. Indices 3–6 and
        /// 8 are read before the try block, so a shorter list throws an out-of-range exception to
        /// the caller instead of reaching the catch at the end of this method.
        /// </summary>
        private void DParsingPro(List<byte> ls)
        {

            // The four sensor-id bytes become a hex string through CRC.ByteToHexStr. That string
            // is compared with getDeviceName() using plain string equality, so a device matches
            // only when both sides produce the same text, letter case included.
            byte[] devinceBytes = new byte[] { ls[3], ls[4], ls[5], ls[6] };
            // The hit level is a single byte (0–255). It is compared with the thresholds using >=,
            // so a level equal to the threshold scores. For example, with BodyLevel 20 a level of
            // 20 scores and 19 does not.
            byte hitLevel = ls[8];
            System.Console.WriteLine("击打的力度111111111：" + hitLevel.ToString());
            // This flag starts true and is cleared when the foot tag belongs to the struck
            // athlete's own feet. While it stays true, a hit that passes the threshold runs the
            // sound, list-row and broadcast block.
            bool decidePointFlag = true;
            try
            {
                // A zero level returns inside the try block. The scoreboard refresh,
                // AutomaticDecisionContext and the reason log at the end are all skipped for such
                // a packet.
                if (hitLevel == 0)
                {
                    return;
                }
                // Bytes 10–13 identify the foot tag that touched the sensor. The resulting hex
                // text is looked up in the athletes' LeftFootRFIDs and RightFootRFIDs lists.
                string idcardHeX = CRC.ByteToHexStr(new byte[] { ls[10], ls[11], ls[12], ls[13] });
                string deviceHeX = CRC.ByteToHexStr(devinceBytes);
                // Point values are parsed from the rule strings on every packet, so a changed rule
                // takes effect on the next hit. A non-numeric or null value makes int.Parse throw;
                // the outer catch logs it, and that packet is then neither scored nor refreshed.
                // Example: a BodyPoints value of "2" adds 2 to the credited total.
                int bodyPoints = int.Parse(MatchRoundRuleDetermineContext.Instance.rulesPoints.BodyPoints);
                int headPonints = int.Parse(MatchRoundRuleDetermineContext.Instance.rulesPoints.HeadPoints);
                //red_body 红色脚上击中青蓝色躯干

                if (ls[9] == 1)
                {
                    // The four device checks run in order: blue body, red body, blue head, red
                    // head, and the first match wins. An id that matches none of them scores
                    // nothing, but the scoreboard refresh and AutomaticDecisionContext still run.
                    // A hit on blue's body sensor is credited to red.
                    if (MainWindow.pMainWindow.blueUseBodyDevice.getDeviceName() == deviceHeX)
                    {//red_body 红色脚上击中青蓝色躯干
                        // Everything below the threshold goes to the else branch, which logs and
                        // counts the hit but awards no points.
                        if (hitLevel >= MainWindow.BodyLevel)
                        {
                            // The foot tag is checked in this order: red left foot, red right
                            // foot, then blue's own feet (a self hit), and otherwise any other
                            // tag. In the HIT log calls, the fourth argument is 2 for body and 1
                            // for head, and the sixth is 1 for the left foot, 2 for the right foot
                            // and 0 for an unlisted tag.
                            if (MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.LeftFootRFIDs.Contains(idcardHeX))
                            {
                                redFootStr = "RED_LEFTFOOT_TECH_BODY_POINT";
                                // Points go into the red side's temp score under a per-foot body
                                // field. In red POINT log entries the points are passed as the
                                // eighth argument; blue POINT entries pass them as the seventh.
                                MatchRoundRuleDetermineContext.Instance.temp_RedAthletesScore.LeftFootScores_Body += bodyPoints;
                                AddLogParameterToList("RED_LEFTFOOT_BODY_HIT", 0, 0, 2, hitLevel, 1, 0, 0, "", false, 0);
                                AddLogParameterToList("RED_LEFTFOOT_BODY_POINT", 0, 0, 0, 0, 0, 0, bodyPoints, "", false, 0);
                                getPointReason = "Reason:RedLeft_HitBody   Points:" + bodyPoints.ToString();
                            }

                            else if (MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.RightFootRFIDs.Contains(idcardHeX))
                            {
                                // Right-foot counterpart of the left-foot credit: same points,
                                // with the RightFootScores_Body field and 2 as the foot code in
                                // the log.
                                redFootStr = "RED_RIGHTFOOT_TECH_BODY_POINT";
                                MatchRoundRuleDetermineContext.Instance.temp_RedAthletesScore.RightFootScores_Body += bodyPoints;
                                AddLogParameterToList("RED_RIGHTFOOT_BODY_HIT", 0, 0, 2, hitLevel, 2, 0, 0, "", false, 0);
                                AddLogParameterToList("RED_RIGHTFOOT_BODY_POINT", 0, 0, 0, 0, 0, 0, bodyPoints, "", false, 0);
                                getPointReason = "Reason:RedRight_HitBody   Points:" + bodyPoints.ToString();
                            }

                            else
                            {
                                // The tag belongs to blue, the athlete who owns this sensor, so
                                // the hit is treated as self-contact. No points are added and the
                                // feedback block is skipped. RedHitCount and DisplayHitLevel below
                                // still run for this packet.
                                if (MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.LeftFootRFIDs.Contains(idcardHeX))
                                {
                                    decidePointFlag = false;
                                    pro_blue_body = false;
                                    getPointReason = "Reason:BlueLeftHitOneSelf   Points:0";
                                }
                                else if (MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.RightFootRFIDs.Contains(idcardHeX))
                                {
                                    decidePointFlag = false;
                                    pro_blue_body = false;
                                    getPointReason = "Reason:BlueRightHitOneSelf   Points:0";
                                }
                                else
                                {
                                    // A tag that is in none of the four lists is still credited to
                                    // red, into BodyScores rather than a per-foot field, and is
                                    // logged with foot code 0.
                                    redFootStr = "RED_BODY_TECH_POINT";
                                    MatchRoundRuleDetermineContext.Instance.temp_RedAthletesScore.BodyScores += bodyPoints;
                                    AddLogParameterToList("RED_BODY_HIT", 0, 0, 2, hitLevel, 0, 0, 0, "", false, 0);
                                    AddLogParameterToList("RED_BODY_POINT", 0, 0, 0, 0, 0, 0, bodyPoints, "", false, 0);
                                    getPointReason = "Reason:Red_HitBody   Points:" + bodyPoints.ToString();
                                }

                            }
                            // Runs only for credited hits. The steps are: timestamp, sound,
                            // optional vibration, list row, state flags, then broadcasts.
                            if (decidePointFlag)
                            {
                                // redEquHited records when red's last credited hit was accepted.
                                redEquHited = DateTime.Now;

                                DeviceUtils.PlaySounds(MatchRoundRuleDetermineContext.Instance.soundsPath.WhenBodyHitPath, true);
                                // Vibration is sent only when the UseVibration setting is exactly
                                // the string "1". The command is a fixed hex text with
                                // judge1Device's name inserted, written to MainWindow.matchPort.
                                if(AppSettingHelper.GetSettingString("UseVibration")=="1"){

                                    ProtocolResolve.WriteToPort(MainWindow.matchPort, "a5160a" + MainWindow.pMainWindow.judge1Device.getDeviceName() + "03");
                                }
                                // Dispatcher.Invoke is synchronous, so the psscontent0 lock is
                                // held until the UI thread has added the row and scrolled. Any
                                // other code locking psscontent0 waits for the whole UI update.
                                lock (psscontent0) {

                                    MainWindow.pMainWindow.RedAddScoreListView.Dispatcher.Invoke(() =>
                                    {

                                        // The row's DeviceType and icon name the struck sensor
                                        // (blue body), and the row sits in the attacker's (red)
                                        // list.
                                        MainWindow.pMainWindow.RedAddScoreListView.Items.Add(new ScoreContent()
                                        {
                                            imagepath = "/Images/NewImages/trunklogobluesky.png",
                                            IsGetScore = true,
                                            SensorsTime = DateTime.Now,
                                            IsSensor = true,
                                            DeviceType = DeviceType.BlueBody,
                                            IsBody = true
                                        });
                                        RedScrollIntoViewToLastItem();
                                    });
                                }
                               
                                // These flags record that the latest credited red attack on blue
                                // was a body kick. The head and punch flags are cleared so only
                                // one kind is marked at a time.
                                pro_blue_body = true;
                                pro_blue_head = false;
                                pro_blue_bodyBypunch = false;

                                // wtHitLevel and matchStatus hold this hit's values only while
                                // WTMatchActionPosition and the two Send calls run. Afterwards
                                // they return to 0 and FIGHT, so later broadcasts do not repeat
                                // this hit.
                                MainWindow.wtHitLevel = hitLevel;
                                MainWindow.pMainWindow.WTMatchActionPosition();
                                MainWindow.matchStatus = MatchAction.RED_LEFTFOOT_BODY_ATTACK_BLUE.ToString();
                                MainWindow.pMainWindow.SendInfoBroadcastToWTTVG(null);
                                MainWindow.pMainWindow.SendMatchInfoToWTOVR(null);
                                MainWindow.wtHitLevel = 0;
                                MainWindow.matchStatus = MatchAction.FIGHT.ToString();
                            }
                        }
                        else
                        {
                            // A below-threshold hit only sets the reason text, chosen by which red
                            // foot list holds the tag, with a generic text when no red list holds
                            // it.
                            if (MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.LeftFootRFIDs.Contains(idcardHeX))
                            {
                                getPointReason = "Reason:RedLeft_NotHitBody(红方左脚击中青方躯干未得分) HitLevel<DefaultHitLevel:" + hitLevel.ToString();
                            }
                            else if (MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.RightFootRFIDs.Contains(idcardHeX))
                            {
                                getPointReason = "Reason:RedRight_NotHitBody(红方右脚击中青方躯干未得分) HitLevel<DefaultHitLevel:" + hitLevel.ToString();
                            }
                            else
                            {
                                getPointReason = "Reason:Red_NotHitBody(红方脚部击中青方躯干未得分) HitLevel<DefaultHitLevel:" + hitLevel.ToString();
                            }
                            // A weak hit clears the blue-body flag, so it no longer shows a
                            // body-kick mark for blue.
                            pro_blue_body = false;

                            // A weak hit writes one HIT log entry carrying its level and no POINT
                            // entry. The athlete's HitCount still rises.
                            AddLogParameterToList("RED_LEFTFOOT_BODY_HIT", 0, 0, 2, hitLevel, 1, 0, 0, "", false, 0);
                            MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesScore.HitCount++;

                            // During a golden match the golden counter rises and the red hit count
                            // on screen is recomputed from the log rather than incremented.
                            if (MainWindow.IsGoldenMatch)
                            {
                                MatchRoundRuleDetermineContext.Instance.GoldenRedHitCount++;
                                MainWindow.pMainWindow.Dispatcher.Invoke(() =>
                                {

                                    // Runs on the UI thread. It counts log rows whose column 5 is
                                    // one of the six red HIT names, whose column 3 equals the
                                    // current round, and whose column 9 parses to a value above 0.
                                    // Example: two qualifying rows from round 2 and one from round
                                    // 1 show 2 during round 2. A non-numeric column 9 makes
                                    // Convert.ToInt32 throw; Invoke passes that exception back to
                                    // the outer catch.
                                    var rHitCount = MainWindow.matchProcessContext.listLogParameters.Count(r => (r[5].Value.ToString() == "RED_BODY_HIT" || r[5].Value.ToString() == "RED_LEFTFOOT_BODY_HIT" || r[5].Value.ToString() == "RED_RIGHTFOOT_BODY_HIT" || r[5].Value.ToString() == "RED_HEAD_HIT" || r[5].Value.ToString() == "RED_LEFTFOOT_HEAD_HIT" || r[5].Value.ToString() == "RED_RIGHTFOOT_HEAD_HIT") && r[3].Value.ToString() == MainWindow.pMainWindow.currentRound.ToString() && Convert.ToInt32(r[9].Value.ToString()) > 0);
                                    MainWindow.pMainWindow.TbRedHitsNum.Text = rHitCount.ToString();
                                });
                            }

                            // The not-reached flag is broadcast together with the hit level. Only
                            // wtHitLevel is reset afterwards; wtUDPBroadcaseFlag keeps its new
                            // value.
                            MainWindow.wtHitLevel = hitLevel;
                            MainWindow.wtUDPBroadcaseFlag = "SCORE_AWAY_KICK_NOT_REACH_HIT_VALUE";
                            MainWindow.pMainWindow.SendInfoBroadcastToWTTVG(null);
                            MainWindow.wtHitLevel = 0;
                        }

                        // The third argument is 2 on the paths where red attacks and 1 where blue
                        // attacks. Each path passes the icon of the struck sensor type.
                        MainWindow.pMainWindow.DisplayHitLevel("Images/NewImages/trunklogobluesky.png", hitLevel, 2);

                        // RedHitCount rises for every non-zero hit on blue's body sensor, whether
                        // it scored, was weak or was a self hit.
                        MatchRoundRuleDetermineContext.Instance.RedHitCount++;
                    }
                    else if (MainWindow.pMainWindow.redUseBodyDevice.getDeviceName() == deviceHeX)
                    {
                        // Mirror of the blue-body path: a hit on red's body sensor is credited to
                        // blue, with the red and blue roles swapped throughout.
                        if (hitLevel >= MainWindow.BodyLevel)
                        {
                            if (ls[9] == 1)
                            {
                                // Blue's foot lists credit blue. Red's own tags count as a self
                                // hit. Any other tag is credited to blue's BodyScores with foot
                                // code 0.
                                if (MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.LeftFootRFIDs.Contains(idcardHeX))
                                {
                                    blueFootStr = "BLUE_LEFTFOOT_TECH_BODY_POINT";
                                    MatchRoundRuleDetermineContext.Instance.temp_BlueAthletesScore.LeftFootScores_Body += bodyPoints;
                                    AddLogParameterToList("BLUE_LEFTFOOT_BODY_HIT", 0, 0, 2, hitLevel, 1, 0, 0, "", false, 0);
                                    // Blue POINT entries pass the points as the seventh argument,
                                    // one position before where red entries put them.
                                    AddLogParameterToList("BLUE_LEFTFOOT_BODY_POINT", 0, 0, 0, 0, 0, bodyPoints, 0, "", false, 0);
                                    getPointReason = "Reason:BlueLeft_HitBody(青方左脚踢中红方躯干得分) Points:" + bodyPoints.ToString();
                                }

                                else if (MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.RightFootRFIDs.Contains(idcardHeX))
                                {
                                    blueFootStr = "BLUE_RIGHTFOOT_TECH_BODY_POINT";
                                    MatchRoundRuleDetermineContext.Instance.temp_BlueAthletesScore.RightFootScores_Body += bodyPoints;
                                    AddLogParameterToList("BLUE_RIGHTFOOT_BODY_HIT", 0, 0, 2, hitLevel, 2, 0, 0, "", false, 0);
                                    AddLogParameterToList("BLUE_RIGHTFOOT_BODY_POINT", 0, 0, 0, 0, 0, bodyPoints, 0, "", false, 0);
                                    getPointReason = "Reason:BlueRight_HitBody(青方右脚踢中红方躯干得分) Points:" + bodyPoints.ToString();
                                }
                                else
                                {
                                    // Self-contact by red on red's own body sensor: no points, and
                                    // the pro_red_body flag is cleared.
                                    if (MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.LeftFootRFIDs.Contains(idcardHeX))
                                    {
                                        decidePointFlag = false;
                                        pro_red_body = false;
                                        getPointReason = "Reason:RedLeftHitOneSelf Points:0";
                                    }
                                    else if (MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.RightFootRFIDs.Contains(idcardHeX))
                                    {
                                        decidePointFlag = false;
                                        pro_red_body = false;
                                        getPointReason = "Reason:RedRightHitOneSelf Points:0";
                                    }
                                    else
                                    {
                                        blueFootStr = "BLUE_BODY_TECH_POINT";
                                        MatchRoundRuleDetermineContext.Instance.temp_BlueAthletesScore.BodyScores += bodyPoints;

                                        AddLogParameterToList("BLUE_BODY_HIT", 0, 0, 2, hitLevel, 0, 0, 0, "", false, 0);
                                        AddLogParameterToList("BLUE_BODY_POINT", 0, 0, 0, 0, 0, bodyPoints, 0, "", false, 0);
                                        getPointReason = "原因:Blue_HitBody(青方踢中红方躯干得分)    得分" + bodyPoints.ToString();
                                    }
                                }
                            }
                            else
                            {
                                // When decidePointFlag is cleared here, the feedback and broadcast
                                // block below is skipped.
                                decidePointFlag = false;
                            }
                            if (decidePointFlag)
                            {

                                // blueEquHited records when blue's last credited hit was accepted.
                                blueEquHited = DateTime.Now;
                                DeviceUtils.PlaySounds(MatchRoundRuleDetermineContext.Instance.soundsPath.WhenBodyHitPath, true);
                                if (AppSettingHelper.GetSettingString("UseVibration") == "1")
                                {

                                    ProtocolResolve.WriteToPort(MainWindow.matchPort, "a5160a" + MainWindow.pMainWindow.judge1Device.getDeviceName() + "03");
                                }
                                // Same locking as the red path: psscontent0 is held until the UI
                                // thread has added the row to BlueAddScoreListView and scrolled.
                                lock (psscontent0) {

                                    MainWindow.pMainWindow.BlueAddScoreListView.Dispatcher.Invoke(() =>
                                    {

                                        MainWindow.pMainWindow.BlueAddScoreListView.Items.Add(new ScoreContent()
                                        {
                                            imagepath = "/Images/NewImages/trunklogobluesky.png",
                                            IsGetScore = true,
                                            SensorsTime = DateTime.Now,
                                            IsSensor = true,
                                            DeviceType = DeviceType.RedBody,
                                            IsBody = true
                                        });
                                        BlueScrollIntoViewToLastItem();
                                    });
                                }
                               
                                // These flags mark the latest credited blue attack on red as a
                                // body kick. The head and punch flags are cleared.
                                pro_red_head = false;

                                pro_red_body = true;
                                pro_red_bodyBypunch = false;

                                // As in the red path, the shared statics carry this hit only
                                // during the position and broadcast calls, then return to 0 and
                                // FIGHT.
                                MainWindow.wtHitLevel = hitLevel;
                                MainWindow.pMainWindow.WTMatchActionPosition();
                                MainWindow.matchStatus = MatchAction.BLUE_LEFFOOT_BODY_ATTACK_RED.ToString();
                                MainWindow.pMainWindow.SendInfoBroadcastToWTTVG(null);
                                MainWindow.pMainWindow.SendMatchInfoToWTOVR(null);
                                MainWindow.wtHitLevel = 0;
                                MainWindow.matchStatus = MatchAction.FIGHT.ToString();
                            }
                        }
                        else
                        {
                            // The weak-hit reason text is chosen by which blue foot list holds the
                            // tag.
                            if (MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.LeftFootRFIDs.Contains(idcardHeX))
                            {
                                getPointReason = "Reason:BlueLeft_NotHitBody(青方左脚击中红方躯干未得分) HitLevel<DefaultHitLevel:" + hitLevel.ToString();
                            }
                            else if (MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.RightFootRFIDs.Contains(idcardHeX))
                            {
                                getPointReason = "Reason:BlueRight_NotHitBody(青方右脚击中红方躯干未得分) HitLevel<DefaultHitLevel:" + hitLevel.ToString();
                            }
                            else
                            {
                                getPointReason = "Reason:Blue_NotHitBody(青方脚部击中红方躯干未得分) HitLevel<DefaultHitLevel:" + hitLevel.ToString();
                            }

                            pro_red_body = false;

                            AddLogParameterToList("BLUE_LEFTFOOT_BODY_HIT", 0, 0, 2, hitLevel, 1, 0, 0, "", false, 0);
                            // A weak blue kick raises blue's athlete HitCount even though no
                            // points are given.
                            MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesScore.HitCount++;
                            if (MainWindow.IsGoldenMatch)
                            {
                                MatchRoundRuleDetermineContext.Instance.GoldenBlueHitCount++;
                                MainWindow.pMainWindow.Dispatcher.Invoke(() =>
                                {

                                    // Same recount as the red side, restricted to the six blue HIT
                                    // names and the current round.
                                    var bHitCount = MainWindow.matchProcessContext.listLogParameters.Count(r => (r[5].Value.ToString() == "BLUE_BODY_HIT" || r[5].Value.ToString() == "BLUE_LEFTFOOT_BODY_HIT" || r[5].Value.ToString() == "BLUE_RIGHTFOOT_BODY_HIT" || r[5].Value.ToString() == "BLUE_HEAD_HIT" || r[5].Value.ToString() == "BLUE_LEFTFOOT_HEAD_HIT" || r[5].Value.ToString() == "BLUE_RIGHTFOOT_HEAD_HIT") && r[3].Value.ToString() == MainWindow.pMainWindow.currentRound.ToString() && Convert.ToInt32(r[9].Value.ToString()) > 0);
                                    MainWindow.pMainWindow.TbBlueHitsNum.Text = bHitCount.ToString();
                                });
                            }

                            MainWindow.wtHitLevel = hitLevel;
                            // Broadcast for a weak blue body kick. The flag text is the home
                            // variant, where the red side uses the away variant.
                            MainWindow.wtUDPBroadcaseFlag = "SCORE_HOME_KICK_NOT_REACH_HIT_VALUE";
                            MainWindow.pMainWindow.SendInfoBroadcastToWTTVG(null);
                            MainWindow.wtHitLevel = 0;
                        }

                        // Shows the level with side code 1 (blue attacking), using the body-sensor
                        // icon.
                        MainWindow.pMainWindow.DisplayHitLevel("Images/NewImages/trunklogobluesky.png", hitLevel, 1);

                        // BlueHitCount rises for every non-zero hit on red's body sensor, whatever
                        // its outcome.
                        MatchRoundRuleDetermineContext.Instance.BlueHitCount++;

                    }
                    else if (MainWindow.pMainWindow.blueUseHeadDevice.getDeviceName() == deviceHeX)
                    {
                        // Head scoring runs only when the classification is 0. A value of 1
                        // returns at once, skipping the display, counters, refresh, decision and
                        // log. Any other value skips scoring but still shows the level and counts
                        // the hit.
                        if (DoubleHelper.GetMatchClassification() == 0)
                        {
                            // Head hits use the separate HeadLevel threshold and HeadPoints value,
                            // not the body ones.
                            if (hitLevel >= MainWindow.HeadLevel)
                            {
                                // Head HIT entries pass 1 as the fourth argument (body entries
                                // pass 2). Foot codes follow the same 1, 2, 0 scheme.
                                if (MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.LeftFootRFIDs.Contains(idcardHeX))
                                {
                                    redFootStr = "RED_LEFTFOOT_TECH_HEAD_POINT";
                                    MatchRoundRuleDetermineContext.Instance.temp_RedAthletesScore.LeftFootScores_Head += headPonints;
                                    AddLogParameterToList("RED_LEFTFOOT_HEAD_HIT", 0, 0, 1, hitLevel, 1, 0, 0, "", false, 0);
                                    AddLogParameterToList("RED_LEFTFOOT_HEAD_POINT", 0, 0, 0, 0, 0, 0, headPonints, "", false, 0);
                                    getPointReason = "Reason:RedLeft_HitHead(红方左脚踢中青方头部得分) Points:" + headPonints.ToString();
                                }

                                else if (MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.RightFootRFIDs.Contains(idcardHeX))
                                {
                                    redFootStr = "RED_RIGHTFOOT_TECH_HEAD_POINT";
                                    MatchRoundRuleDetermineContext.Instance.temp_RedAthletesScore.RightFootScores_Head += headPonints;
                                    AddLogParameterToList("RED_RIGHTFOOT_HEAD_HIT", 0, 0, 1, hitLevel, 2, 0, 0, "", false, 0);
                                    AddLogParameterToList("RED_RIGHTFOOT_HEAD_POINT", 0, 0, 0, 0, 0, 0, headPonints, "", false, 0);
                                    getPointReason = "Reason:RedRight_HitHead(红方右脚踢中青方头部得分) Points:" + headPonints.ToString();
                                }
                                else
                                {
                                    // A hit by blue's own foot tag on blue's head sensor is a self
                                    // hit: no points, and the head flag is cleared.
                                    if (MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.LeftFootRFIDs.Contains(idcardHeX))
                                    {
                                        decidePointFlag = false;
                                        pro_blue_head = false;
                                        getPointReason = "Reason:BlueLeftHitOneSelf Points:0";
                                    }
                                    else if (MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.RightFootRFIDs.Contains(idcardHeX))
                                    {
                                        decidePointFlag = false;
                                        pro_blue_head = false;
                                        getPointReason = "Reason:BlueRightHitOneSelf Points:0";
                                    }
                                    else
                                    {
                                        // An unlisted tag is credited to red's HeadScores as a
                                        // generic head point.
                                        redFootStr = "RED_HEAD_TECH_POINT";
                                        MatchRoundRuleDetermineContext.Instance.temp_RedAthletesScore.HeadScores += headPonints;
                                        AddLogParameterToList("RED_HEAD_HIT", 0, 0, 1, hitLevel, 0, 0, 0, "", false, 0);
                                        AddLogParameterToList("RED_HEAD_POINT", 0, 0, 0, 0, 0, 0, headPonints, "", false, 0);
                                        getPointReason = "Reason:Red_HitHead(红方踢中青方头部得分) Points:" + headPonints.ToString();
                                    }
                                }



                                if (decidePointFlag)
                                {
                                    redEquHited = DateTime.Now;
                                    // Head hits play WhenHeadHitPath instead of the body sound.
                                    DeviceUtils.PlaySounds(MatchRoundRuleDetermineContext.Instance.soundsPath.WhenHeadHitPath, true);
                                    if (AppSettingHelper.GetSettingString("UseVibration") == "1")
                                    {

                                        ProtocolResolve.WriteToPort(MainWindow.matchPort, "a5160a" + MainWindow.pMainWindow.judge1Device.getDeviceName() + "03");
                                    }
                                    lock (psscontent0){  //注意这里是锁了psscontent0对象

                    MainWindow.pMainWindow.RedAddScoreListView.Dispatcher.Invoke(() =>
                    {

                        MainWindow.pMainWindow.RedAddScoreListView.Items.Add(new ScoreContent()
                        {
                            imagepath = "/Images/NewImages/Helmetlogopink.png",
                            IsGetScore = true,
                            SensorsTime = DateTime.Now,
                            IsSensor = true,
                            DeviceType = DeviceType.BlueHead,
                            IsHead = true
                        });
                        RedScrollIntoViewToLastItem();
                    });}
                                    
                                   
                                    // Marks the latest credited red attack on blue as a head kick,
                                    // and clears the body and punch flags.
                                    pro_blue_body = false;
                                    pro_blue_head = true;
                                    pro_blue_bodyBypunch = false;

                                    // Shared statics are set for the broadcasts and restored to 0
                                    // and FIGHT right after.
                                    MainWindow.wtHitLevel = hitLevel;
                                    MainWindow.pMainWindow.WTMatchActionPosition();
                                    MainWindow.matchStatus = MatchAction.RED_LEFTFOOT_HEAD_ATTACK_BLUE.ToString();
                                    MainWindow.pMainWindow.SendInfoBroadcastToWTTVG(null);
                                    MainWindow.pMainWindow.SendMatchInfoToWTOVR(null);
                                    MainWindow.wtHitLevel = 0;
                                    MainWindow.matchStatus = MatchAction.FIGHT.ToString();
                                }
                            }
                            else
                            {
                                // Unlike the body path, a weak head hit sends no not-reached
                                // broadcast. It only sets the reason, clears the flag, logs the
                                // HIT and raises HitCount.
                                if (MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.LeftFootRFIDs.Contains(idcardHeX))
                                {
                                    getPointReason = "Reason:RedLeft_NotHitHead(红方左脚踢中青方头部未得分) HitLevel<DefaultHitLevel:" + hitLevel.ToString();
                                }
                                else if (MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.RightFootRFIDs.Contains(idcardHeX))
                                {
                                    getPointReason = "Reason:RedRight_NotHitHead(红方右脚踢中青方头部未得分) HitLevel<DefaultHitLevel:" + hitLevel.ToString();
                                }
                                else
                                {
                                    getPointReason = "Reason:Red_NotHitHead(红方脚部踢中青方头部未得分) HitLevel<DefaultHitLevel:" + hitLevel.ToString();
                                }
                                pro_blue_head = false;
                                AddLogParameterToList("RED_LEFTFOOT_HEAD_HIT", 0, 0, 1, hitLevel, 1, 0, 0, "", false, 0);
                                MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesScore.HitCount++;

                            }
                        }
                        else if (DoubleHelper.GetMatchClassification() == 1)
                        {
                            // Classification 1 ends processing here. The refresh and
                            // AutomaticDecisionContext at the end of the method do not run for
                            // this packet.
                            return;

                        }

                        // Reached after any classification other than 1, so the level is shown and
                        // RedHitCount rises whether the head hit scored, was weak or was a self
                        // hit.
                        MainWindow.pMainWindow.DisplayHitLevel("Images/NewImages/Helmetlogopink.png", hitLevel, 2);

                        MatchRoundRuleDetermineContext.Instance.RedHitCount++;
                        // The golden-match recount here runs for every head outcome. In the body
                        // path it runs only for weak hits.
                        if (MainWindow.IsGoldenMatch)
                        {
                            MatchRoundRuleDetermineContext.Instance.GoldenRedHitCount++;
                            MainWindow.pMainWindow.Dispatcher.Invoke(() =>
                            {

                                var rHitCount = MainWindow.matchProcessContext.listLogParameters.Count(r => (r[5].Value.ToString() == "RED_BODY_HIT" || r[5].Value.ToString() == "RED_LEFTFOOT_BODY_HIT" || r[5].Value.ToString() == "RED_RIGHTFOOT_BODY_HIT" || r[5].Value.ToString() == "RED_HEAD_HIT" || r[5].Value.ToString() == "RED_LEFTFOOT_HEAD_HIT" || r[5].Value.ToString() == "RED_RIGHTFOOT_HEAD_HIT") && r[3].Value.ToString() == MainWindow.pMainWindow.currentRound.ToString() && Convert.ToInt32(r[9].Value.ToString()) > 0);
                                MainWindow.pMainWindow.TbRedHitsNum.Text = rHitCount.ToString();
                            });
                        }
                    }
                    else if (MainWindow.pMainWindow.redUseHeadDevice.getDeviceName() == deviceHeX)
                    {
                        // Mirror of the blue-head path: a hit on red's head sensor is credited to
                        // blue.
                        if (DoubleHelper.GetMatchClassification() == 0)
                        {
                            if (hitLevel >= MainWindow.HeadLevel)
                            {
                                if (MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.LeftFootRFIDs.Contains(idcardHeX))
                                {
                                    blueFootStr = "BLUE_LEFTFOOT_TECH_HEAD_POINT";
                                    ReflectionUtils.SetValue(MatchRoundRuleDetermineContext.Instance.temp_BlueAthletesScore, "LeftFootScores_Head", headPonints);
                                    AddLogParameterToList("BLUE_LEFTFOOT_HEAD_HIT", 0, 0, 1, hitLevel, 1, 0, 0, "", false, 0);
                                    AddLogParameterToList("BLUE_LEFTFOOT_HEAD_POINT", 0, 0, 0, 0, 0, headPonints, 0, "", false, 0);
                                    getPointReason = "Reason:BlueLeft_HitHead(青方左脚踢中红方头部得分) Points:" + headPonints.ToString();
                                }

                                else if (MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.RightFootRFIDs.Contains(idcardHeX))
                                {
                                    blueFootStr = "BLUE_RIGHTFOOT_TECH_HEAD_POINT";
                                    MatchRoundRuleDetermineContext.Instance.temp_BlueAthletesScore.RightFootScores_Head += headPonints;
                                    AddLogParameterToList("BLUE_RIGHTFOOT_HEAD_HIT", 0, 0, 1, hitLevel, 2, 0, 0, "", false, 0);
                                    AddLogParameterToList("BLUE_RIGHTFOOT_HEAD_POINT", 0, 0, 0, 0, 0, headPonints, 0, "", false, 0);
                                    getPointReason = "Reason:BlueRight_HitHead(青方右脚踢中红方头部得分) Points:" + headPonints.ToString();
                                }
                                else
                                {
                                    // Red's own foot tag on red's head sensor is a self hit: no
                                    // points, and pro_red_head is cleared.
                                    if (MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.LeftFootRFIDs.Contains(idcardHeX))
                                    {
                                        decidePointFlag = false;
                                        pro_red_head = false;
                                        getPointReason = "Reason:RedLeftHitOneSelf Points:0";
                                    }
                                    else if (MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.RightFootRFIDs.Contains(idcardHeX))
                                    {
                                        decidePointFlag = false;
                                        pro_red_head = false;
                                        getPointReason = "Reason:RedRightHitOneSelf Points:0";
                                    }
                                    else
                                    {
                                        // An unlisted tag is credited to blue's HeadScores, logged
                                        // with foot code 0, and the points are passed as the
                                        // seventh argument.
                                        blueFootStr = "BLUE_HEAD_TECH_POINT";
                                        MatchRoundRuleDetermineContext.Instance.temp_BlueAthletesScore.HeadScores += headPonints;
                                        AddLogParameterToList("BLUE_HEAD_HIT", 0, 0, 1, hitLevel, 0, 0, 0, "", false, 0);
                                        AddLogParameterToList("BLUE_HEAD_POINT", 0, 0, 0, 0, 0, headPonints, 0, "", false, 0);
                                        getPointReason = "Reason:Blue_HitHead(青方踢中红方头部得分) Points:" + headPonints.ToString();
                                    }
                                }


                                if (decidePointFlag)
                                {
                                    // Feedback order matches the other credited paths: timestamp,
                                    // head sound, optional vibration, then the list row under the
                                    // psscontent0 lock.
                                    blueEquHited = DateTime.Now;
                                    DeviceUtils.PlaySounds(MatchRoundRuleDetermineContext.Instance.soundsPath.WhenHeadHitPath, true);
                                    if (AppSettingHelper.GetSettingString("UseVibration") == "1")
                                    {
                                        ProtocolResolve.WriteToPort(MainWindow.matchPort, "a5160a" + MainWindow.pMainWindow.judge1Device.getDeviceName() + "03");
                                    }
                                    lock (psscontent0) {  //注意这里是锁了psscontent0对象

                    MainWindow.pMainWindow.BlueAddScoreListView.Dispatcher.Invoke(() =>
                    {

                        MainWindow.pMainWindow.BlueAddScoreListView.Items.Add(new ScoreContent()
                        {
                            imagepath = "/Images/NewImages/Helmetlogopink.png",
                            IsGetScore = true,
                            SensorsTime = DateTime.Now,
                            IsSensor = true,
                            DeviceType = DeviceType.RedHead,
                            IsHead = true
                        });
                        BlueScrollIntoViewToLastItem();
                    });}
                                    
                                    // Marks the latest credited blue attack on red as a head kick,
                                    // and clears the body and punch flags.
                                    pro_red_head = true;
                                    pro_red_body = false;
                                    pro_red_bodyBypunch = false;

                                    // wtHitLevel and matchStatus hold this hit only for the
                                    // position and broadcast calls, then return to 0 and FIGHT.
                                    MainWindow.wtHitLevel = hitLevel;
                                    MainWindow.pMainWindow.WTMatchActionPosition();
                                    MainWindow.matchStatus = MatchAction.BLUE_LEFTFOOT_HEAD_ATTACK_RED.ToString();
                                    MainWindow.pMainWindow.SendInfoBroadcastToWTTVG(null);
                                    MainWindow.pMainWindow.SendMatchInfoToWTOVR(null);
                                    MainWindow.wtHitLevel = 0;
                                    MainWindow.matchStatus = MatchAction.FIGHT.ToString();
                                }
                            }
                            else
                            {
                                if (MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.LeftFootRFIDs.Contains(idcardHeX))
                                {
                                    getPointReason = "Reason:BlueLeft_NotHitHead(青方左脚踢中红方头部未得分) HitLevel<DefaultHitLevel:" + hitLevel.ToString();
                                }
                                else if (MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.RightFootRFIDs.Contains(idcardHeX))
                                {
                                    getPointReason = "Reason:BlueRight_NotHitHead(青方右脚踢中红方头部未得分) HitLevel<DefaultHitLevel:" + hitLevel.ToString();
                                }
                                else
                                {
                                    getPointReason = "Reason:Blue_NotHitHead(青方脚部踢中红方头部未得分) HitLevel<DefaultHitLevel:" + hitLevel.ToString();
                                }

                                // A weak blue head kick clears pro_red_head, logs a HIT entry with
                                // its level and raises blue's HitCount, with no broadcast.
                                pro_red_head = false;

                                AddLogParameterToList("BLUE_LEFTFOOT_HEAD_HIT", 0, 0, 1, hitLevel, 1, 0, 0, "", false, 0);
                                MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesScore.HitCount++;

                            }
                        }
                        else if (DoubleHelper.GetMatchClassification() == 1)
                        {
                            // Same early exit as the blue-head branch when the classification is
                            // 1.
                            return;

                        }

                        MainWindow.pMainWindow.DisplayHitLevel("Images/NewImages/Helmetlogopink.png", hitLevel, 1);

                        // BlueHitCount rises for every red-head packet that gets past the
                        // classification check.
                        MatchRoundRuleDetermineContext.Instance.BlueHitCount++;
                        if (MainWindow.IsGoldenMatch)
                        {
                            MatchRoundRuleDetermineContext.Instance.GoldenBlueHitCount++;
                            MainWindow.pMainWindow.Dispatcher.Invoke(() =>
                            {

                                // Recounts blue HIT rows for the current round on the UI thread
                                // and writes the count to TbBlueHitsNum.
                                var bHitCount = MainWindow.matchProcessContext.listLogParameters.Count(r => (r[5].Value.ToString() == "BLUE_BODY_HIT" || r[5].Value.ToString() == "BLUE_LEFTFOOT_BODY_HIT" || r[5].Value.ToString() == "BLUE_RIGHTFOOT_BODY_HIT" || r[5].Value.ToString() == "BLUE_HEAD_HIT" || r[5].Value.ToString() == "BLUE_LEFTFOOT_HEAD_HIT" || r[5].Value.ToString() == "BLUE_RIGHTFOOT_HEAD_HIT") && r[3].Value.ToString() == MainWindow.pMainWindow.currentRound.ToString() && Convert.ToInt32(r[9].Value.ToString()) > 0);
                                MainWindow.pMainWindow.TbBlueHitsNum.Text = bHitCount.ToString();
                            });
                        }
                    }
                }
                else if (ls[9] == 0)
                {
                    // A flag value of 0 never scores, counts or broadcasts. Only when
                    // matchLogWriteLevel is 0 does it add a NO_READ_TAG entry named after the
                    // struck sensor. Flag values other than 0 and 1 skip straight to the refresh.
                    if (MainWindow.matchLogWriteLevel == 0)
                    {
                        if (MainWindow.pMainWindow.blueUseBodyDevice.getDeviceName() == deviceHeX)
                        {

                            AddLogParameterToList("BLUE_BODY_NO_READ_TAG", 0, 0, 0, 0, 0, 0, 0, "", false, 0);

                        }
                        else if (MainWindow.pMainWindow.redUseBodyDevice.getDeviceName() == deviceHeX)
                        {

                            AddLogParameterToList("RED_BODY_NO_READ_TAG", 0, 0, 0, 0, 0, 0, 0, "", false, 0);
                        }
                        else if (MainWindow.pMainWindow.blueUseHeadDevice.getDeviceName() == deviceHeX)
                        {
                            AddLogParameterToList("BLUE_HEAD_NO_READ_TAG", 0, 0, 0, 0, 0, 0, 0, "", false, 0);
                        }
                        else if (MainWindow.pMainWindow.redUseHeadDevice.getDeviceName() == deviceHeX)
                        {
                            AddLogParameterToList("RED_HEAD_NO_READ_TAG", 0, 0, 0, 0, 0, 0, 0, "", false, 0);
                        }

                    }

                }
                // The refresh has its own try block, so a failure in it is logged and
                // AutomaticDecisionContext and the reason log still run.
                try
                {
                    // Invoke blocks until the UI thread has redrawn both scores from the updated
                    // temp scores.
                    MainWindow.pMainWindow.Dispatcher.Invoke(() =>
                    {
                        ShowBlueAndRedScoreOnScoreboardByChosenGamJeomCondition();
                    });
                }
                catch (Exception ex)
                {
                    Log.Error(MatchException.GetError(ex));
                }
                // Runs for every packet that is not stopped by an early return or an exception,
                // including weak hits, self hits and unmatched devices.
                MainWindow.pMainWindow.AutomaticDecisionContext(true);

                // getPointReason is a field. Paths that never assign it (flag 0, unmatched
                // devices, classifications other than 0 and 1) log whatever text it already held.
                Log.Info(getPointReason);
            }
            catch (Exception ex)
            {
                // Any exception from parsing, lookups or UI calls ends processing of this packet
                // here. Updates applied before the failure are kept, and later steps do not run.
                Log.Error(MatchException.GetError(ex));
            }
        }
    }
}
