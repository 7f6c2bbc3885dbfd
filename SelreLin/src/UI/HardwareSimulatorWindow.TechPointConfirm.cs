/*
 * Applies a judge's confirmation of a head, body, punch or spinning-kick technique to the blue or
 * red side. The method branches on player color, on one- or two-judge scoring, on which judge
 * pressed and on whether the call is temporary. Temporary calls mark the supplied entry and pass
 * it to JudgeAddBlueTechScoreCondition or JudgeAddRedTechScoreCondition. In two-judge mode with a
 * named type, they mark the newest list entry instead. Other calls compare the stored click time
 * for the zone with entries in the main window's list views to the second, mark each match, write
 * the rule value by reflection, log it, redraw the scoreboard and run the automatic decision.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using SelreLin.Untiy.StateExt;
using RadioButton = System.Windows.Controls.RadioButton;
using MessageBox = System.Windows.MessageBox;
using SelreLin.Untiy.UtilsExt;
using SelreLin.Device;
using SelreLin.Untiy.LogExt;
using DeviceType = SelreLin.Untiy.Enum.PssEnum.DeviceType;
using static System.Net.Mime.MediaTypeNames;

namespace SelreLin.UI
{
    /// <summary>
    /// HardwareSimulatorWindow.xaml 的交互逻辑
    /// </summary>
    public partial class HardwareSimulatorWindow : Window
    {
        /// <summary>
        /// 裁判评分规则
        /// </summary>
        private void JudgeConfirmTechPoint(string playerColor, string type, string tempTechType, int judgeNumOption, int judgeNumber, bool isTemp, ScoreContent tempScoreContent)
        {
            // Any exception in the branches below, including a missing click time or a rule value
            // that is not an integer, is only logged by the catch at the end. Flags already set on
            // an entry before the throw stay set.
            try
            {
                // Blue entries use IsRightJudge1/IsRightJudge2 and the Blue list view. Red entries
                // use IsJudge1/IsJudge2 and the Red list view, so the two halves are not
                // interchangeable.
                if (playerColor == "Blue")
                {
                    // With judgeNumOption 1, a single confirmation from judge 1 adds the points at
                    // once. With option 2, punches also need the second judge's flag before they
                    // score.
                    if (judgeNumOption == 1)
                    {
                        // In one-judge mode only judge 1 is handled. A call with judgeNumber 2, or
                        // any other value, under option 1 changes no entry. It goes straight to
                        // the refresh of both list views after the color branch, so the caller
                        // sees no error and nothing is marked.
                        if (judgeNumber == 1)
                        {
                            // The temporary path only marks the supplied entry as a judge-only
                            // candidate. Scoring is left to JudgeAddBlueTechScoreCondition.
                            if (isTemp)
                            {
                                // The entry comes from the caller, not from the list view. This
                                // path therefore needs neither a list item nor a recorded click
                                // time, and it works when BlueAddScoreListView is empty. A null
                                // tempScoreContent throws on this assignment and ends in the
                                // catch, before any list refresh.
                                tempScoreContent.IsRightJudge1 = true;

                                // Corner 80 with yellow marks a punch entry. Every other technique
                                // uses Corner 2, with green here or purple for spinning kicks in
                                // other branches.
                                if (tempTechType == "punch")
                                {
                                    // The test is an exact, case-sensitive string comparison. Only
                                    // "punch" takes this branch. "Punch", "bodySKick", an empty
                                    // string or null all fall to the green brush and Corner 2
                                    // below, so a spinning kick in one-judge temporary mode looks
                                    // like any other kick.
                                    tempScoreContent.judge1Background = new SolidColorBrush(Colors.Yellow);//#FFFF00
                                    tempScoreContent.Corner = 80;
                                }
                                else
                                {
                                    // ConvertFromString returns an object, which is unboxed to
                                    // Color here. A new brush is built on every call, so entries
                                    // never share a brush instance through this code.
                                    tempScoreContent.judge1Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#00ff00"));
                                    tempScoreContent.Corner = 2;
                                }
                                // Both flags are cleared so the entry counts as judge-given, not
                                // sensor-confirmed, when the condition method evaluates it.
                                tempScoreContent.IsGetScore = false;
                                tempScoreContent.IsSensor = false;

                                // isTemp is always true when this line runs, because it sits
                                // inside the isTemp branch. What follows for the judge-only mark
                                // is decided by the condition method, not by this method.
                                JudgeAddBlueTechScoreCondition(isTemp, tempScoreContent);
                            }
                            else
                            {
                                // With one judge, only the newest entry in the list is matched
                                // against the click. Older entries are never revisited here.
                                ScoreContent tempScoreContnet = MainWindow.pMainWindow.BlueAddScoreListView.Items[MainWindow.pMainWindow.BlueAddScoreListView.Items.Count - 1] as ScoreContent;
                                // Requires at least one item in the list and a ScoreContent at
                                // that position. Otherwise the index or member access throws into
                                // the catch.
                                DateTime BlueScoreItemDataTime = tempScoreContnet.SensorsTime;

                                // The four type tests are separate ifs, not an else-if chain. type
                                // can equal only one of the strings, so at most one block runs per
                                // call. A red type string passed with "Blue", or any unknown
                                // string, matches none of them, and the newest entry is read but
                                // left untouched.
                                if (type == "BlueHead")
                                {
                                    // Value throws if no head click has been recorded yet. The
                                    // catch then logs it and nothing is marked.
                                    DateTime BlueHeadHitDateTime = lastBtnBlueHeadClick.Value;
                                    // Both times are truncated to the whole second, so a click and
                                    // a sensor hit match when they fall in the same second. For
                                    // example, 10:00:05.900 and 10:00:05.100 both become 10:00:05
                                    // and match, while 10:00:05.900 and 10:00:06.050 do not.
                                    BlueHeadHitDateTime = BlueHeadHitDateTime.AddTicks(-(BlueHeadHitDateTime.Ticks % TimeSpan.TicksPerSecond));
                                    // The entry's time is truncated inside each type block, not
                                    // once before them. Because only one block runs per call, it
                                    // is still truncated only once.
                                    BlueScoreItemDataTime = BlueScoreItemDataTime.AddTicks(-(BlueScoreItemDataTime.Ticks % TimeSpan.TicksPerSecond));

                                    // A blue head hit is paired only with an entry whose device
                                    // type is Chest.
                                    if (type == "BlueHead" && tempScoreContnet.DeviceType == DeviceType.Chest && BlueScoreItemDataTime == BlueHeadHitDateTime)
                                    {
                                        // This repeats the enclosing judgeNumber test and holds
                                        // whenever this line is reached.
                                        if (judgeNumber == 1)
                                        {
                                            // Unlike the temporary path, a matched sensor entry
                                            // has IsGetScore and IsSensor set to true. This is the
                                            // state the two-judge temporary head and body branches
                                            // require before they accept a judge mark on Chest or
                                            // Body entries.
                                            tempScoreContnet.IsRightJudge1 = true;
                                            tempScoreContnet.judge1Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#00ff00"));
                                            tempScoreContnet.Corner = 2;
                                            tempScoreContnet.IsGetScore = true;
                                            tempScoreContnet.IsSensor = true;
                                            // IsHeadTech tags the entry's technique for later
                                            // display and decisions, separately from the judge
                                            // flags.
                                            tempScoreContnet.IsHeadTech = true;

                                            // int.Parse throws on a non-numeric rule string, which
                                            // leaves the entry already marked but no points added.
                                            int value = int.Parse(MatchRoundRuleDetermineContext.Instance.rulesPoints.HeadTechPoints);
                                            // The property is set by its name through reflection,
                                            // so this string must match the score model's property
                                            // name exactly.
                                            ReflectionUtils.SetValue(MatchRoundRuleDetermineContext.Instance.temp_BlueAthletesScore, "HeadTechScores", value);
                                            // The value goes in the blue slot of the log
                                            // parameters. Red calls put it one position later.
                                            AddLogParameterToList("BLUE_HEAD_TECH_POINT", 0, 0, 0, 0, 0, value, 0, "", false, 0);

                                            // The scoreboard is redrawn on the main window's
                                            // dispatcher because it touches UI elements. This call
                                            // runs before the automatic decision so the decision
                                            // sees the new total.
                                            MainWindow.pMainWindow.Dispatcher.Invoke(() =>
                                            {
                                                // Dispatcher.Invoke is synchronous. It returns only
                                                // after the scoreboard method has finished on the
                                                // main window's thread, so the decision call that
                                                // follows never runs ahead of the redraw. If this
                                                // method already runs on that thread, the delegate
                                                // runs inline.
                                                ShowBlueAndRedScoreOnScoreboardByChosenGamJeomCondition();
                                            });

                                            // In this one-judge branch the decision runs at most
                                            // once per call, because only the newest entry is
                                            // examined. It runs only after the entry is marked and
                                            // the value is written.
                                            MainWindow.pMainWindow.AutomaticDecisionContext(true);
                                        }
                                    }

                                    // The time comparison in this predicate uses only captured
                                    // values, not the item itself. Whenever the second matched,
                                    // this selects the last Chest entry in the style control's
                                    // list. If it did not match, this returns null.
                                    ScoreContent tempScore = MainWindow.pMainWindow.SSROneRefereeStyleForBlueControl.blueScoreItemsList.LastOrDefault(ssror => type == "BlueHead" && ssror.DeviceType == DeviceType.Chest && BlueScoreItemDataTime == BlueHeadHitDateTime);
                                    // This mirrors the mark onto the item in the one-referee style
                                    // control so both views show the same state. No points are
                                    // added here.
                                    if (judgeNumber == 1)
                                    {
                                        // LastOrDefault yields null when the style control's list
                                        // is empty, when it holds no Chest item, or when the
                                        // seconds did not match. The mirror step is skipped in
                                        // each of those cases, and the list entry above keeps
                                        // whatever state it already got.
                                        if (tempScore != null)
                                        {
                                            // The Chest test for this mirror item is separate from
                                            // the device test on the newest list entry. If the
                                            // seconds matched but the newest entry was not a Chest
                                            // entry, the last Chest item in the style list is
                                            // still marked here, while the list entry and the
                                            // score stay unchanged.
                                            tempScore.IsRightJudge1 = true;
                                            tempScore.judge1Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#00ff00"));
                                            tempScore.Corner = 2;
                                            tempScore.IsGetScore = true;
                                            tempScore.IsSensor = true;
                                            tempScore.IsHeadTech = true;
                                        }
                                    }
                                }

                                // Body and spinning-kick confirmations both compare against the
                                // trunk click time.
                                if (type == "BlueBody")
                                {
                                    // TimeSpan.TicksPerSecond is 10,000,000. A trunk click
                                    // 4,500,000 ticks past a whole second loses exactly those
                                    // ticks. A click already on the second is unchanged, because
                                    // the remainder is zero.
                                    DateTime BlueTrunkHitDateTime = lastBtnBlueTrunkClick.Value;
                                    BlueTrunkHitDateTime = BlueTrunkHitDateTime.AddTicks(-(BlueTrunkHitDateTime.Ticks % TimeSpan.TicksPerSecond));
                                    BlueScoreItemDataTime = BlueScoreItemDataTime.AddTicks(-(BlueScoreItemDataTime.Ticks % TimeSpan.TicksPerSecond));

                                    // DateTime equality compares ticks only. After truncation, two
                                    // times match when they share the same whole second, whatever
                                    // their DateTimeKind is. Clicks and sensor times must
                                    // therefore come from the same clock for the comparison to
                                    // mean anything.
                                    if (type == "BlueBody" && tempScoreContnet.DeviceType == DeviceType.Body && BlueScoreItemDataTime == BlueTrunkHitDateTime)
                                    {
                                        if (judgeNumber == 1)
                                        {
                                            tempScoreContnet.IsRightJudge1 = true;
                                            tempScoreContnet.judge1Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#00ff00"));
                                            tempScoreContnet.Corner = 2;
                                            tempScoreContnet.IsGetScore = true;
                                            tempScoreContnet.IsSensor = true;
                                            // IsBodyTech is set before the classification test.
                                            // The entry carries it even when neither
                                            // classification branch runs and nothing is written.
                                            tempScoreContnet.IsBodyTech = true;

                                            // Classification 0 scores the standard body technique.
                                            // Classification 1 scores the PARA turning kick
                                            // instead. Any other value marks the entry but adds no
                                            // points.
                                            if (DoubleHelper.GetMatchClassification() == 0)
                                            {
                                                // With BodyTechPoints "2", value becomes 2.
                                                // int.Parse accepts leading and trailing spaces, but
                                                // an empty string or text such as "2.5" throws. The
                                                // entry then stays marked and no redraw or decision
                                                // follows.
                                                int value = int.Parse(MatchRoundRuleDetermineContext.Instance.rulesPoints.BodyTechPoints);
                                                // "BodyTechSocres" is written as it appears here
                                                // because reflection looks the property up by this
                                                // exact name.
                                                ReflectionUtils.SetValue(MatchRoundRuleDetermineContext.Instance.temp_BlueAthletesScore, "BodyTechSocres", value);
                                                // Both classification branches log under the same
                                                // BLUE_BODY_TECH_POINT code, so the log alone does
                                                // not show which rule value was used.
                                                AddLogParameterToList("BLUE_BODY_TECH_POINT", 0, 0, 0, 0, 0, value, 0, "", false, 0);
                                            }
                                            else if (DoubleHelper.GetMatchClassification() == 1)
                                            {
                                                // GetMatchClassification is called a second time for
                                                // this test rather than reusing the first result.
                                                // PARATurningKickPoints is read only when the second
                                                // call returns 1.
                                                int value = int.Parse(MatchRoundRuleDetermineContext.Instance.rulesPoints.PARATurningKickPoints);
                                                // Under classification 1 the turning-kick points are
                                                // stored in the PunchScores property, not the body
                                                // one, even though the log code says body.
                                                ReflectionUtils.SetValue(MatchRoundRuleDetermineContext.Instance.temp_BlueAthletesScore, "PunchScores", value);
                                                AddLogParameterToList("BLUE_BODY_TECH_POINT", 0, 0, 0, 0, 0, value, 0, "", false, 0);
                                            }

                                            MainWindow.pMainWindow.Dispatcher.Invoke(() =>
                                            {
                                                // The redraw and decision calls sit outside the
                                                // classification branches. They also run when the
                                                // classification is neither 0 nor 1, when no value
                                                // was written for the hit.
                                                ShowBlueAndRedScoreOnScoreboardByChosenGamJeomCondition();
                                            });

                                            MainWindow.pMainWindow.AutomaticDecisionContext(true);
                                        }
                                    }

                                    // The mirror for a body kick uses the trunk click captured
                                    // above. A Body item that is still the last Body item in the
                                    // style list is marked again on every later matching
                                    // confirmation.
                                    ScoreContent tempScore = MainWindow.pMainWindow.SSROneRefereeStyleForBlueControl.blueScoreItemsList.LastOrDefault(ssror => type == "BlueBody" && ssror.DeviceType == DeviceType.Body && BlueScoreItemDataTime == BlueTrunkHitDateTime);
                                    if (judgeNumber == 1)
                                    {
                                        if (tempScore != null)
                                        {
                                            // These assignments repeat the ones on the list entry,
                                            // so both lists carry the same background, Corner and
                                            // flags for one confirmation.
                                            tempScore.IsRightJudge1 = true;
                                            tempScore.judge1Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#00ff00"));
                                            tempScore.Corner = 2;
                                            tempScore.IsGetScore = true;
                                            tempScore.IsSensor = true;
                                            tempScore.IsBodyTech = true;
                                        }
                                    }
                                }

                                // The punch block reads its own click field,
                                // lastBtnBluePunchClick. A punch confirmation does not depend on
                                // any head or trunk click having been recorded.
                                if (type == "BluePunch")
                                {
                                    DateTime BluePunchHitDateTime = lastBtnBluePunchClick.Value;
                                    BluePunchHitDateTime = BluePunchHitDateTime.AddTicks(-(BluePunchHitDateTime.Ticks % TimeSpan.TicksPerSecond));
                                    BlueScoreItemDataTime = BlueScoreItemDataTime.AddTicks(-(BlueScoreItemDataTime.Ticks % TimeSpan.TicksPerSecond));

                                    // A blue punch is paired only with an entry whose device type
                                    // is Vest.
                                    if (type == "BluePunch" && tempScoreContnet.DeviceType == DeviceType.Vest && BlueScoreItemDataTime == BluePunchHitDateTime)
                                    {
                                        if (judgeNumber == 1)
                                        {
                                            // Corner 80 and the yellow brush here match what the
                                            // temporary path sets for tempTechType "punch".
                                            // Judge-given and sensor-matched punches therefore
                                            // share the same Corner and background values.
                                            tempScoreContnet.IsRightJudge1 = true;
                                            tempScoreContnet.judge1Background = new SolidColorBrush(Colors.Yellow);//#FFFF00
                                            tempScoreContnet.Corner = 80;
                                            tempScoreContnet.IsGetScore = true;
                                            tempScoreContnet.IsSensor = true;
                                            tempScoreContnet.IsPunchTech = true;
                                            // Console.WriteLine prints the Corner value, which is
                                            // 80 at this point, to standard output. It has no
                                            // effect on scoring or on the list.
                                            Console.WriteLine(tempScoreContnet.Corner);

                                            // The punch sound plays only here, when points are
                                            // actually added for a punch.
                                            DeviceUtils.PlaySounds(MatchRoundRuleDetermineContext.Instance.soundsPath.punchPath, true);

                                            // Blue punches take their value from
                                            // JudgeRightBottomPoints. Red punches use
                                            // JudgeLeftBottomPoints, and this value is used
                                            // without parsing.
                                            int value = MatchRoundRuleDetermineContext.Instance.rulesPoints.JudgeRightBottomPoints;
                                            // The punch value goes to PunchScores. This is the
                                            // same property that receives the PARA turning-kick
                                            // value under classification 1.
                                            ReflectionUtils.SetValue(MatchRoundRuleDetermineContext.Instance.temp_BlueAthletesScore, "PunchScores", value);
                                            AddLogParameterToList("BLUE_PUNCH_POINT", 0, 0, 0, 0, 0, value, 0, "", false, 0);

                                            MainWindow.pMainWindow.Dispatcher.Invoke(() =>
                                            {
                                                ShowBlueAndRedScoreOnScoreboardByChosenGamJeomCondition();
                                            });
                                            MainWindow.pMainWindow.AutomaticDecisionContext(true);
                                        }
                                    }

                                    // The mirror search for punches looks for Vest items, matching
                                    // the device test applied to the newest list entry.
                                    ScoreContent tempScore = MainWindow.pMainWindow.SSROneRefereeStyleForBlueControl.blueScoreItemsList.LastOrDefault(ssror => type == "BluePunch" && ssror.DeviceType == DeviceType.Vest && BlueScoreItemDataTime == BluePunchHitDateTime);
                                    if (judgeNumber == 1)
                                    {
                                        if (tempScore != null)
                                        {
                                            tempScore.IsRightJudge1 = true;
                                            tempScore.judge1Background = new SolidColorBrush(Colors.Yellow);//#FFFF00
                                            tempScore.Corner = 80;
                                            tempScore.IsGetScore = true;
                                            tempScore.IsSensor = true;
                                            tempScore.IsPunchTech = true;
                                        }
                                    }
                                }

                                // A spinning kick is matched against a Body entry and the trunk
                                // click, the same as a normal body kick. Only the technique flag
                                // and the points differ.
                                if (type == "BlueBodySKick")
                                {
                                    // The spinning kick reuses lastBtnBlueTrunkClick, because
                                    // there is no separate click field for it. A body-kick
                                    // confirmation and a spinning-kick confirmation of one hit are
                                    // compared with the same time.
                                    DateTime SpinningKickBlueTrunkHitDateTime = lastBtnBlueTrunkClick.Value;
                                    SpinningKickBlueTrunkHitDateTime = SpinningKickBlueTrunkHitDateTime.AddTicks(-(SpinningKickBlueTrunkHitDateTime.Ticks % TimeSpan.TicksPerSecond));
                                    BlueScoreItemDataTime = BlueScoreItemDataTime.AddTicks(-(BlueScoreItemDataTime.Ticks % TimeSpan.TicksPerSecond));

                                    if (type == "BlueBodySKick" && tempScoreContnet.DeviceType == DeviceType.Body && BlueScoreItemDataTime == SpinningKickBlueTrunkHitDateTime)
                                    {
                                        if (judgeNumber == 1)
                                        {
                                            // In one-judge mode the spinning kick gets the green
                                            // brush. Only the two-judge branches use the purple
                                            // one for it. Unlike the head, body and punch blocks,
                                            // no mirror onto the style control's list follows this
                                            // block.
                                            tempScoreContnet.IsRightJudge1 = true;
                                            tempScoreContnet.judge1Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#00ff00"));
                                            tempScoreContnet.Corner = 2;
                                            tempScoreContnet.IsGetScore = true;
                                            tempScoreContnet.IsSensor = true;
                                            tempScoreContnet.IsBodyTechSKick = true;

                                            // Spinning-kick points exist only under classification
                                            // 1. In other classifications the entry is marked but
                                            // nothing is added and the score label is not touched.
                                            if (DoubleHelper.GetMatchClassification() == 1)
                                            {
                                                // With classification 1 and PARASpinningKickPoints
                                                // "3", value is 3 and is written to BodyTechSocres.
                                                // Under the same classification, the turning kick
                                                // goes to PunchScores instead.
                                                int value = int.Parse(MatchRoundRuleDetermineContext.Instance.rulesPoints.PARASpinningKickPoints);
                                                // The PARA spinning-kick value is stored in the body
                                                // score property.
                                                ReflectionUtils.SetValue(MatchRoundRuleDetermineContext.Instance.temp_BlueAthletesScore, "BodyTechSocres", value);
                                                AddLogParameterToList("BLUE_BODY_TECH_POINT", 0, 0, 0, 0, 0, value, 0, "", false, 0);

                                                MainWindow.pMainWindow.Dispatcher.Invoke(() =>
                                                {
                                                    // This branch writes the blue total straight into
                                                    // the label instead of calling the scoreboard method
                                                    // used elsewhere. The label therefore shows
                                                    // AthletesScore as it stands.
                                                    MainWindow.pMainWindow.blueScoreLabel.Text = MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesScore + "";
                                                });

                                                // Here the decision call sits inside the
                                                // classification test. Under any other
                                                // classification neither the label nor the decision
                                                // is touched, and the marked entry shows only after
                                                // the refresh at the end.
                                                MainWindow.pMainWindow.AutomaticDecisionContext(true);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else if (judgeNumOption == 2)
                    {
                        // With two judges, judge 1 and judge 2 follow separate blocks that differ
                        // only in which flag, text and background they set.
                        if (judgeNumber == 1)
                        {
                            // In two-judge mode the temporary path can act on the newest list
                            // entry instead of the supplied one. The supplied entry is used only
                            // when type is the empty string.
                            if (isTemp)
                            {
                                // Only the newest list entry is considered for the temporary
                                // confirmation.
                                ScoreContent tempScoreContent2 = null;
                                // When the list is empty, tempScoreContent2 stays null. A call
                                // with type "" still reaches the last branch safely, because each
                                // earlier condition fails on its type test before reading the
                                // entry. A named type with an empty list throws into the catch as
                                // soon as the device type is read.
                                if (MainWindow.pMainWindow.BlueAddScoreListView.Items.Count != 0)
                                {
                                    tempScoreContent2 = MainWindow.pMainWindow.BlueAddScoreListView.Items[MainWindow.pMainWindow.BlueAddScoreListView.Items.Count - 1] as ScoreContent;
                                }
                                // A sensor Chest entry must already have IsGetScore set to accept
                                // a head confirmation. Punch and Mock entries must not have it set
                                // yet. The first matching branch wins.
                                if (type == "BlueHead" && tempScoreContent2.DeviceType == DeviceType.Chest && tempScoreContent2.IsGetScore)  //确定有效击打
                                {
                                    // Worked case: the newest entry is a Chest hit that already
                                    // scored, so IsGetScore is true. A BlueHead call from judge 1
                                    // lands here and sets the judge flag and text. IsGetScore and
                                    // IsSensor were already true and stay true.
                                    tempScoreContent2.IsRightJudge1 = true;
                                    // The judge text "1" is what the list cell shows for this
                                    // judge's mark.
                                    tempScoreContent2.judge1 = "1";
                                    tempScoreContent2.judge1Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#00ff00"));
                                    tempScoreContent2.Corner = 2;

                                    tempScoreContent2.IsGetScore = true;
                                    tempScoreContent2.IsSensor = true;
                                }
                                else if (type == "BlueBody" && tempScoreContent2.DeviceType == DeviceType.Body && tempScoreContent2.IsGetScore) //确定有效击打
                                {
                                    tempScoreContent2.IsRightJudge1 = true;
                                    tempScoreContent2.judge1 = "1";
                                    tempScoreContent2.judge1Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#00ff00"));
                                    tempScoreContent2.Corner = 2;

                                    tempScoreContent2.IsGetScore = true;
                                    tempScoreContent2.IsSensor = true;
                                }
                                else if (type == "BluePunch" && tempScoreContent2.DeviceType == DeviceType.Vest && !tempScoreContent2.IsGetScore) //确定有效击打
                                {
                                    // A Vest entry passes only while IsGetScore is false, and this
                                    // branch sets it to true. A second temporary BluePunch call on
                                    // the same entry, for example from judge 2, no longer passes
                                    // this test. It matches no other branch and changes nothing.
                                    tempScoreContent2.IsRightJudge1 = true;
                                    tempScoreContent2.judge1 = "1";
                                    tempScoreContent2.judge1Background = new SolidColorBrush(Colors.Yellow);//#FFFF00
                                    tempScoreContent2.Corner = 80;

                                    tempScoreContent2.IsGetScore = true;
                                    tempScoreContent2.IsSensor = true;
                                }
                                else if (type == "BlueBodySKick" && tempScoreContent2.DeviceType == DeviceType.Body && tempScoreContent2.IsGetScore) //PARA特有
                                {
                                    // The spinning kick shares the Body device with the body kick.
                                    // Only the type string "BlueBodySKick" separates the two
                                    // branches, and this one uses the purple brush.
                                    tempScoreContent2.IsRightJudge1 = true;
                                    tempScoreContent2.judge1 = "1";
                                    tempScoreContent2.judge1Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#da54e5"));
                                    tempScoreContent2.Corner = 2;

                                    tempScoreContent2.IsGetScore = true;
                                    tempScoreContent2.IsSensor = true;
                                }
                                else if (type == "BlueHead" && tempScoreContent2.DeviceType == DeviceType.Mock && !tempScoreContent2.IsGetScore)
                                {
                                    // Mock entries are accepted for every technique, but only
                                    // before IsGetScore is set. The first accepted call on a Mock
                                    // entry sets it, so later named temporary calls on that entry
                                    // fall through every branch.
                                    tempScoreContent2.IsRightJudge1 = true;
                                    tempScoreContent2.judge1 = "1";
                                    tempScoreContent2.judge1Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#00ff00"));
                                    tempScoreContent2.Corner = 2;

                                    tempScoreContent2.IsGetScore = true;
                                    tempScoreContent2.IsSensor = true;
                                }
                                else if (type == "BlueBody" && tempScoreContent2.DeviceType == DeviceType.Mock && !tempScoreContent2.IsGetScore)
                                {
                                    tempScoreContent2.IsRightJudge1 = true;
                                    tempScoreContent2.judge1 = "1";
                                    tempScoreContent2.judge1Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#00ff00"));
                                    tempScoreContent2.Corner = 2;

                                    tempScoreContent2.IsGetScore = true;
                                    tempScoreContent2.IsSensor = true;
                                }
                                else if (type == "BluePunch" && tempScoreContent2.DeviceType == DeviceType.Mock && !tempScoreContent2.IsGetScore)
                                {
                                    tempScoreContent2.IsRightJudge1 = true;
                                    tempScoreContent2.judge1 = "1";
                                    tempScoreContent2.judge1Background = new SolidColorBrush(Colors.Yellow);//#FFFF00
                                    tempScoreContent2.Corner = 80;

                                    tempScoreContent2.IsGetScore = true;
                                    tempScoreContent2.IsSensor = true;
                                }
                                else if (type == "BlueBodySKick" && tempScoreContent2.DeviceType == DeviceType.Mock && !tempScoreContent2.IsGetScore)
                                {
                                    tempScoreContent2.IsRightJudge1 = true;
                                    tempScoreContent2.judge1 = "1";
                                    tempScoreContent2.judge1Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#da54e5"));
                                    tempScoreContent2.Corner = 2;

                                    tempScoreContent2.IsGetScore = true;
                                    tempScoreContent2.IsSensor = true;
                                }
                                else if (type == "")
                                {
                                    // With an empty type the supplied entry is marked and the
                                    // newest list entry is ignored, even when the list holds
                                    // items.
                                    tempScoreContent.IsRightJudge1 = true;
                                    tempScoreContent.judge1 = "1";

                                    // Three tempTechType values are told apart here. "punch" gives
                                    // yellow and Corner 80, "bodySKick" gives purple and Corner 2,
                                    // and any other value, including null, gives green and Corner
                                    // 2.
                                    if (tempTechType == "punch")
                                    {
                                        tempScoreContent.judge1Background = new SolidColorBrush(Colors.Yellow);//#FFFFFF00
                                        tempScoreContent.Corner = 80;
                                    }
                                    else if (tempTechType == "bodySKick")
                                    {
                                        tempScoreContent.judge1Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#da54e5"));
                                        tempScoreContent.Corner = 2;
                                    }
                                    else
                                    {
                                        tempScoreContent.judge1Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#00ff00"));
                                        tempScoreContent.Corner = 2;
                                    }
                                    // These are cleared here, as in the one-judge path, so the
                                    // condition method treats the entry as not sensor-scored.
                                    tempScoreContent.IsGetScore = false;
                                    tempScoreContent.IsSensor = false;

                                    // Only this empty-type branch calls the condition method. The
                                    // named-type branches above end without writing a score or
                                    // calling it.
                                    JudgeAddBlueTechScoreCondition(isTemp, tempScoreContent);
                                }
                            }
                            else
                            {
                                // With two judges, every entry in the list is checked. Each entry
                                // whose second matches the click and whose device fits is marked,
                                // and for head and body each one adds points.
                                for (int i = 0; i < MainWindow.pMainWindow.BlueAddScoreListView.Items.Count; i++)
                                {
                                    // The loop walks the list from index 0 to the newest item. It
                                    // can mark and score more than one entry in a single call, and
                                    // items are neither added nor removed while it runs.
                                    ScoreContent tempScoreContnet = MainWindow.pMainWindow.BlueAddScoreListView.Items[i] as ScoreContent;
                                    // Every item must be a ScoreContent. A different item type
                                    // makes this null and throws into the catch.
                                    DateTime BlueScoreItemDataTime = tempScoreContnet.SensorsTime;

                                    if (type == "BlueHead")
                                    {
                                        // The click time is reread and truncated on every pass.
                                        // This is redundant but harmless, since it does not change
                                        // within the loop.
                                        DateTime BlueHeadHitDateTime = lastBtnBlueHeadClick.Value;
                                        // The item's time is truncated into a local declared
                                        // inside the loop body. Truncating one item never affects
                                        // the next item's comparison.
                                        BlueHeadHitDateTime = BlueHeadHitDateTime.AddTicks(-(BlueHeadHitDateTime.Ticks % TimeSpan.TicksPerSecond));
                                        BlueScoreItemDataTime = BlueScoreItemDataTime.AddTicks(-(BlueScoreItemDataTime.Ticks % TimeSpan.TicksPerSecond));

                                        if (type == "BlueHead" && tempScoreContnet.DeviceType == DeviceType.Chest && BlueScoreItemDataTime == BlueHeadHitDateTime)
                                        {
                                            // Worked case: Chest entries at 10:00:05.2 and
                                            // 10:00:05.8 with a head click at 10:00:05.5 all
                                            // truncate to 10:00:05. Both entries are marked, and
                                            // HeadTechPoints is written twice in one call.
                                            if (judgeNumber == 1)
                                            {
                                                tempScoreContnet.IsRightJudge1 = true;
                                                // The judge text "1" is set only in two-judge mode.
                                                // The one-judge branches do not assign judge1.
                                                tempScoreContnet.judge1 = "1";
                                                tempScoreContnet.judge1Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#00ff00"));
                                                tempScoreContnet.Corner = 2;

                                                tempScoreContnet.IsGetScore = true;
                                                tempScoreContnet.IsSensor = true;
                                                tempScoreContnet.IsHeadTech = true;

                                                // Head and body points are added on a single judge's
                                                // mark even in two-judge mode. Only punches below
                                                // wait for both judges.
                                                int value = int.Parse(MatchRoundRuleDetermineContext.Instance.rulesPoints.HeadTechPoints);
                                                ReflectionUtils.SetValue(MatchRoundRuleDetermineContext.Instance.temp_BlueAthletesScore, "HeadTechScores", value);
                                                AddLogParameterToList("BLUE_HEAD_TECH_POINT", 0, 0, 0, 0, 0, value, 0, "", false, 0);

                                                // The redraw and decision run inside the loop, once
                                                // for each matching entry, not once after the loop
                                                // ends.
                                                MainWindow.pMainWindow.Dispatcher.Invoke(() =>
                                                {
                                                    ShowBlueAndRedScoreOnScoreboardByChosenGamJeomCondition();
                                                });

                                                MainWindow.pMainWindow.AutomaticDecisionContext(true);
                                            }
                                        }
                                    }

                                    if (type == "BlueBody")
                                    {
                                        DateTime BlueTrunkHitDateTime = lastBtnBlueTrunkClick.Value;
                                        BlueTrunkHitDateTime = BlueTrunkHitDateTime.AddTicks(-(BlueTrunkHitDateTime.Ticks % TimeSpan.TicksPerSecond));
                                        BlueScoreItemDataTime = BlueScoreItemDataTime.AddTicks(-(BlueScoreItemDataTime.Ticks % TimeSpan.TicksPerSecond));

                                        if (type == "BlueBody" && tempScoreContnet.DeviceType == DeviceType.Body && BlueScoreItemDataTime == BlueTrunkHitDateTime)
                                        {
                                            if (judgeNumber == 1)
                                            {
                                                // The body branch marks the entry for judge 1
                                                // whatever judge 2 has done. In this loop,
                                                // IsRightJudge2 is read only by the punch branch.
                                                tempScoreContnet.IsRightJudge1 = true;
                                                tempScoreContnet.judge1 = "1";
                                                tempScoreContnet.judge1Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#00ff00"));
                                                tempScoreContnet.Corner = 2;

                                                tempScoreContnet.IsGetScore = true;
                                                tempScoreContnet.IsSensor = true;
                                                tempScoreContnet.IsBodyTech = true;

                                                // GetMatchClassification is called again for each
                                                // matching entry. When the first test fails, it is
                                                // called once more for the else-if test.
                                                if (DoubleHelper.GetMatchClassification() == 0)
                                                {
                                                    int value = int.Parse(MatchRoundRuleDetermineContext.Instance.rulesPoints.BodyTechPoints);
                                                    ReflectionUtils.SetValue(MatchRoundRuleDetermineContext.Instance.temp_BlueAthletesScore, "BodyTechSocres", value);
                                                    AddLogParameterToList("BLUE_BODY_TECH_POINT", 0, 0, 0, 0, 0, value, 0, "", false, 0);
                                                }
                                                else if (DoubleHelper.GetMatchClassification() == 1)
                                                {
                                                    int value = int.Parse(MatchRoundRuleDetermineContext.Instance.rulesPoints.PARATurningKickPoints);
                                                    ReflectionUtils.SetValue(MatchRoundRuleDetermineContext.Instance.temp_BlueAthletesScore, "PunchScores", value);
                                                    AddLogParameterToList("BLUE_BODY_TECH_POINT", 0, 0, 0, 0, 0, value, 0, "", false, 0);
                                                }

                                                MainWindow.pMainWindow.Dispatcher.Invoke(() =>
                                                {
                                                    ShowBlueAndRedScoreOnScoreboardByChosenGamJeomCondition();
                                                });

                                                MainWindow.pMainWindow.AutomaticDecisionContext(true);
                                            }
                                        }
                                    }

                                    if (type == "BluePunch")
                                    {
                                        DateTime BluePunchHitDateTime = lastBtnBluePunchClick.Value;
                                        BluePunchHitDateTime = BluePunchHitDateTime.AddTicks(-(BluePunchHitDateTime.Ticks % TimeSpan.TicksPerSecond));
                                        BlueScoreItemDataTime = BlueScoreItemDataTime.AddTicks(-(BlueScoreItemDataTime.Ticks % TimeSpan.TicksPerSecond));

                                        if (type == "BluePunch" && tempScoreContnet.DeviceType == DeviceType.Vest && BlueScoreItemDataTime == BluePunchHitDateTime)
                                        {
                                            if (judgeNumber == 1)
                                            {
                                                // IsRightJudge1 is set before the combined check
                                                // below. That order lets the check pass in judge 1's
                                                // call when judge 2 has already marked this entry.
                                                tempScoreContnet.IsRightJudge1 = true;
                                                tempScoreContnet.judge1 = "1";
                                                tempScoreContnet.judge1Background = new SolidColorBrush(Colors.Yellow);//#FFFF00
                                                tempScoreContnet.Corner = 80;

                                                tempScoreContnet.IsGetScore = true;
                                                tempScoreContnet.IsSensor = true;
                                                tempScoreContnet.IsPunchTech = true;

                                                // A punch scores only once both judges have marked
                                                // the same entry. The judge who confirms second
                                                // triggers the sound and the points.
                                                if (tempScoreContnet.IsRightJudge1 && tempScoreContnet.IsRightJudge2)
                                                {
                                                    DeviceUtils.PlaySounds(MatchRoundRuleDetermineContext.Instance.soundsPath.punchPath, true);

                                                    int value = MatchRoundRuleDetermineContext.Instance.rulesPoints.JudgeRightBottomPoints;
                                                    ReflectionUtils.SetValue(MatchRoundRuleDetermineContext.Instance.temp_BlueAthletesScore, "PunchScores", value);
                                                    AddLogParameterToList("BLUE_PUNCH_POINT", 0, 0, 0, 0, 0, value, 0, "", false, 0);

                                                    MainWindow.pMainWindow.Dispatcher.Invoke(() =>
                                                    {
                                                        ShowBlueAndRedScoreOnScoreboardByChosenGamJeomCondition();
                                                    });
                                                    MainWindow.pMainWindow.AutomaticDecisionContext(true);
                                                }
                                            }
                                        }
                                    }

                                    if (type == "BlueBodySKick")
                                    {
                                        DateTime SpinningKickBlueTrunkHitDateTime = lastBtnBlueTrunkClick.Value;
                                        SpinningKickBlueTrunkHitDateTime = SpinningKickBlueTrunkHitDateTime.AddTicks(-(SpinningKickBlueTrunkHitDateTime.Ticks % TimeSpan.TicksPerSecond));
                                        BlueScoreItemDataTime = BlueScoreItemDataTime.AddTicks(-(BlueScoreItemDataTime.Ticks % TimeSpan.TicksPerSecond));

                                        if (type == "BlueBodySKick" && tempScoreContnet.DeviceType == DeviceType.Body && BlueScoreItemDataTime == SpinningKickBlueTrunkHitDateTime)
                                        {
                                            if (judgeNumber == 1)
                                            {
                                                tempScoreContnet.IsRightJudge1 = true;
                                                tempScoreContnet.judge1 = "1";
                                                // The spinning-kick entry still gets IsGetScore,
                                                // IsSensor and IsBodyTechSKick set under
                                                // classification 0, where no value is written.
                                                tempScoreContnet.judge1Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#da54e5"));
                                                tempScoreContnet.Corner = 2;

                                                tempScoreContnet.IsGetScore = true;
                                                tempScoreContnet.IsSensor = true;
                                                tempScoreContnet.IsBodyTechSKick = true;

                                                // Under classification 1 the value goes to
                                                // BodyTechSocres and the redraw and decision run.
                                                // Under any other classification the loop moves on
                                                // with the entry only marked.
                                                if (DoubleHelper.GetMatchClassification() == 1)
                                                {
                                                    int value = int.Parse(MatchRoundRuleDetermineContext.Instance.rulesPoints.PARASpinningKickPoints);
                                                    ReflectionUtils.SetValue(MatchRoundRuleDetermineContext.Instance.temp_BlueAthletesScore, "BodyTechSocres", value);
                                                    // The dispatcher call follows the log call on the
                                                    // same line. The scoreboard still updates only when
                                                    // classification is 1.
                                                    AddLogParameterToList("BLUE_BODY_TECH_POINT", 0, 0, 0, 0, 0, value, 0, "", false, 0); MainWindow.pMainWindow.Dispatcher.Invoke(() =>
                                                    {
                                                        ShowBlueAndRedScoreOnScoreboardByChosenGamJeomCondition();
                                                    });
                                                    MainWindow.pMainWindow.AutomaticDecisionContext(true);
                                                }
                                            }
                                        }
                                    }

                                }
                            }
                        }
                        else if (judgeNumber == 2)
                        {
                            // Judge 2's temporary confirmation follows the same entry rules as
                            // judge 1's but sets the second judge's flag, text and background.
                            if (isTemp)
                            {
                                ScoreContent tempScoreContent2 = null;
                                if (MainWindow.pMainWindow.BlueAddScoreListView.Items.Count != 0)
                                {
                                    // This reads the newest entry at the time of judge 2's call.
                                    // If a hit is added between the two judges' calls, judge 2
                                    // marks the new one, not the one judge 1 marked.
                                    tempScoreContent2 = MainWindow.pMainWindow.BlueAddScoreListView.Items[MainWindow.pMainWindow.BlueAddScoreListView.Items.Count - 1] as ScoreContent;
                                }
                                // Same acceptance rules as for judge 1: sensor head and body
                                // entries must already have scored, while punch and Mock entries
                                // must not have.
                                if (type == "BlueHead" && tempScoreContent2.DeviceType == DeviceType.Chest && tempScoreContent2.IsGetScore)  //确定有效击打
                                {
                                    // Only judge 2's fields change here. IsRightJudge1, judge1 and
                                    // judge1Background from an earlier judge 1 call keep their
                                    // values.
                                    tempScoreContent2.IsRightJudge2 = true;
                                    tempScoreContent2.judge2 = "2";
                                    tempScoreContent2.judge2Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#00ff00"));
                                    tempScoreContent2.Corner = 2;

                                    tempScoreContent2.IsGetScore = true;
                                    tempScoreContent2.IsSensor = true;
                                }
                                else if (type == "BlueBody" && tempScoreContent2.DeviceType == DeviceType.Body && tempScoreContent2.IsGetScore) //确定有效击打
                                {
                                    tempScoreContent2.IsRightJudge2 = true;
                                    tempScoreContent2.judge2 = "2";
                                    tempScoreContent2.judge2Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#00ff00"));
                                    tempScoreContent2.Corner = 2;

                                    tempScoreContent2.IsGetScore = true;
                                    tempScoreContent2.IsSensor = true;
                                }
                                else if (type == "BluePunch" && tempScoreContent2.DeviceType == DeviceType.Vest && !tempScoreContent2.IsGetScore) //确定有效击打
                                {
                                    // This branch takes a Vest entry only while IsGetScore is
                                    // still false, which holds when no earlier temporary punch
                                    // call has marked it.
                                    tempScoreContent2.IsRightJudge2 = true;
                                    tempScoreContent2.judge2 = "2";
                                    tempScoreContent2.judge2Background = new SolidColorBrush(Colors.Yellow);//#FFFFFF00
                                    tempScoreContent2.Corner = 80;

                                    tempScoreContent2.IsGetScore = true;
                                    tempScoreContent2.IsSensor = true;
                                }
                                else if (type == "BlueBodySKick" && tempScoreContent2.DeviceType == DeviceType.Body && tempScoreContent2.IsGetScore) //PARA特有
                                {
                                    tempScoreContent2.IsRightJudge2 = true;
                                    tempScoreContent2.judge2 = "2";
                                    tempScoreContent2.judge2Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#da54e5"));
                                    tempScoreContent2.Corner = 2;

                                    tempScoreContent2.IsGetScore = true;
                                    tempScoreContent2.IsSensor = true;
                                }
                                else if (type == "BlueHead" && tempScoreContent2.DeviceType == DeviceType.Mock && !tempScoreContent2.IsGetScore)
                                {
                                    tempScoreContent2.IsRightJudge2 = true;
                                    tempScoreContent2.judge2 = "2";
                                    tempScoreContent2.judge2Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#00ff00"));
                                    tempScoreContent2.Corner = 2;

                                    tempScoreContent2.IsGetScore = true;
                                    tempScoreContent2.IsSensor = true;
                                }
                                else if (type == "BlueBody" && tempScoreContent2.DeviceType == DeviceType.Mock && !tempScoreContent2.IsGetScore)
                                {
                                    tempScoreContent2.IsRightJudge2 = true;
                                    tempScoreContent2.judge2 = "2";
                                    tempScoreContent2.judge2Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#00ff00"));
                                    tempScoreContent2.Corner = 2;

                                    tempScoreContent2.IsGetScore = true;
                                    tempScoreContent2.IsSensor = true;
                                }
                                else if (type == "BluePunch" && tempScoreContent2.DeviceType == DeviceType.Mock && !tempScoreContent2.IsGetScore)
                                {
                                    tempScoreContent2.IsRightJudge2 = true;
                                    tempScoreContent2.judge2 = "2";
                                    tempScoreContent2.judge2Background = new SolidColorBrush(Colors.Yellow);//#FFFF00
                                    tempScoreContent2.Corner = 80;

                                    tempScoreContent2.IsGetScore = true;
                                    tempScoreContent2.IsSensor = true;
                                }
                                else if (type == "BlueBodySKick" && tempScoreContent2.DeviceType == DeviceType.Mock && !tempScoreContent2.IsGetScore)
                                {
                                    tempScoreContent2.IsRightJudge2 = true;
                                    tempScoreContent2.judge2 = "2";
                                    tempScoreContent2.judge2Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#da54e5"));
                                    tempScoreContent2.Corner = 2;

                                    tempScoreContent2.IsGetScore = true;
                                    tempScoreContent2.IsSensor = true;
                                }
                                else if (type == "")
                                {
                                    // The supplied entry gets judge 2's flag and text. IsGetScore
                                    // and IsSensor are cleared the same way as in judge 1's
                                    // empty-type branch, so the condition method sees the same
                                    // state from either judge.
                                    tempScoreContent.IsRightJudge2 = true;
                                    tempScoreContent.judge2 = "2";

                                    if (tempTechType == "punch")
                                    {
                                        tempScoreContent.judge2Background = new SolidColorBrush(Colors.Yellow);//#FFFFFF00
                                        tempScoreContent.Corner = 80;
                                    }
                                    else if (tempTechType == "bodySKick")
                                    {
                                        tempScoreContent.judge2Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#da54e5"));
                                        tempScoreContent.Corner = 2;
                                    }
                                    else
                                    {
                                        tempScoreContent.judge2Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#00ff00"));
                                        tempScoreContent.Corner = 2;
                                    }
                                    tempScoreContent.IsGetScore = false;
                                    tempScoreContent.IsSensor = false;

                                    // The condition method receives isTemp true here, the same as
                                    // in judge 1's empty-type branch.
                                    JudgeAddBlueTechScoreCondition(isTemp, tempScoreContent);
                                }
                            }
                            else
                            {
                                // The non-temporary judge 2 path scans the whole list like judge 1
                                // does, and adds head and body points on judge 2's mark alone.
                                for (int i = 0; i < MainWindow.pMainWindow.BlueAddScoreListView.Items.Count; i++)
                                {
                                    // Judge 2's loop reads the same list and the same click fields
                                    // as judge 1's. Both judges' confirmations of one hit are
                                    // matched against the latest click time stored for that zone,
                                    // not one click per judge.
                                    ScoreContent tempScoreContnet = MainWindow.pMainWindow.BlueAddScoreListView.Items[i] as ScoreContent;
                                    DateTime BlueScoreItemDataTime = tempScoreContnet.SensorsTime;

                                    if (type == "BlueHead")
                                    {
                                        DateTime BlueHeadHitDateTime = lastBtnBlueHeadClick.Value;
                                        BlueHeadHitDateTime = BlueHeadHitDateTime.AddTicks(-(BlueHeadHitDateTime.Ticks % TimeSpan.TicksPerSecond));
                                        BlueScoreItemDataTime = BlueScoreItemDataTime.AddTicks(-(BlueScoreItemDataTime.Ticks % TimeSpan.TicksPerSecond));

                                        if (type == "BlueHead" && tempScoreContnet.DeviceType == DeviceType.Chest && BlueScoreItemDataTime == BlueHeadHitDateTime)
                                        {
                                            // This repeats the outer judgeNumber check, so it
                                            // always holds inside this block.
                                            if (judgeNumber == 2)
                                            {
                                                // Nothing here reads IsRightJudge1. Judge 2's mark
                                                // writes HeadTechPoints whether or not judge 1 has
                                                // marked this entry.
                                                tempScoreContnet.IsRightJudge2 = true;
                                                tempScoreContnet.judge2 = "2";
                                                tempScoreContnet.judge2Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#00ff00"));
                                                tempScoreContnet.Corner = 2;

                                                tempScoreContnet.IsGetScore = true;
                                                tempScoreContnet.IsSensor = true;
                                                tempScoreContnet.IsHeadTech = true;

                                                int value = int.Parse(MatchRoundRuleDetermineContext.Instance.rulesPoints.HeadTechPoints);
                                                ReflectionUtils.SetValue(MatchRoundRuleDetermineContext.Instance.temp_BlueAthletesScore, "HeadTechScores", value);
                                                AddLogParameterToList("BLUE_HEAD_TECH_POINT", 0, 0, 0, 0, 0, value, 0, "", false, 0);

                                                MainWindow.pMainWindow.Dispatcher.Invoke(() =>
                                                {
                                                    ShowBlueAndRedScoreOnScoreboardByChosenGamJeomCondition();
                                                });

                                                MainWindow.pMainWindow.AutomaticDecisionContext(true);
                                            }
                                        }
                                    }

                                    if (type == "BlueBody")
                                    {
                                        DateTime BlueTrunkHitDateTime = lastBtnBlueTrunkClick.Value;
                                        BlueTrunkHitDateTime = BlueTrunkHitDateTime.AddTicks(-(BlueTrunkHitDateTime.Ticks % TimeSpan.TicksPerSecond));
                                        BlueScoreItemDataTime = BlueScoreItemDataTime.AddTicks(-(BlueScoreItemDataTime.Ticks % TimeSpan.TicksPerSecond));

                                        if (type == "BlueBody" && tempScoreContnet.DeviceType == DeviceType.Body && BlueScoreItemDataTime == BlueTrunkHitDateTime)
                                        {
                                            if (judgeNumber == 2)
                                            {
                                                // As with head hits, judge 2's body mark writes the
                                                // classification's value without reading judge 1's
                                                // flag.
                                                tempScoreContnet.IsRightJudge2 = true;
                                                tempScoreContnet.judge2 = "2";
                                                tempScoreContnet.judge2Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#00ff00"));
                                                tempScoreContnet.Corner = 2;

                                                tempScoreContnet.IsGetScore = true;
                                                tempScoreContnet.IsSensor = true;
                                                tempScoreContnet.IsBodyTech = true;

                                                if (DoubleHelper.GetMatchClassification() == 0)
                                                {
                                                    int value = int.Parse(MatchRoundRuleDetermineContext.Instance.rulesPoints.BodyTechPoints);
                                                    ReflectionUtils.SetValue(MatchRoundRuleDetermineContext.Instance.temp_BlueAthletesScore, "BodyTechSocres", value);
                                                    AddLogParameterToList("BLUE_BODY_TECH_POINT", 0, 0, 0, 0, 0, value, 0, "", false, 0);
                                                }
                                                else if (DoubleHelper.GetMatchClassification() == 1)
                                                {
                                                    int value = int.Parse(MatchRoundRuleDetermineContext.Instance.rulesPoints.PARATurningKickPoints);
                                                    ReflectionUtils.SetValue(MatchRoundRuleDetermineContext.Instance.temp_BlueAthletesScore, "PunchScores", value);
                                                    AddLogParameterToList("BLUE_BODY_TECH_POINT", 0, 0, 0, 0, 0, value, 0, "", false, 0);
                                                }

                                                MainWindow.pMainWindow.Dispatcher.Invoke(() =>
                                                {
                                                    ShowBlueAndRedScoreOnScoreboardByChosenGamJeomCondition();
                                                });

                                                MainWindow.pMainWindow.AutomaticDecisionContext(true);
                                            }
                                        }
                                    }

                                    if (type == "BluePunch")
                                    {
                                        DateTime BluePunchHitDateTime = lastBtnBluePunchClick.Value;
                                        BluePunchHitDateTime = BluePunchHitDateTime.AddTicks(-(BluePunchHitDateTime.Ticks % TimeSpan.TicksPerSecond));
                                        BlueScoreItemDataTime = BlueScoreItemDataTime.AddTicks(-(BlueScoreItemDataTime.Ticks % TimeSpan.TicksPerSecond));

                                        if (type == "BluePunch" && tempScoreContnet.DeviceType == DeviceType.Vest && BlueScoreItemDataTime == BluePunchHitDateTime)
                                        {
                                            if (judgeNumber == 2)
                                            {
                                                tempScoreContnet.IsRightJudge2 = true;
                                                tempScoreContnet.judge2 = "2";
                                                tempScoreContnet.judge2Background = new SolidColorBrush(Colors.Yellow);//#FFFFFF00
                                                tempScoreContnet.Corner = 80;

                                                tempScoreContnet.IsGetScore = true;
                                                tempScoreContnet.IsSensor = true;
                                                tempScoreContnet.IsPunchTech = true;

                                                // The points are added only when judge 1's flag is
                                                // already on this entry. A punch marked by judge 2
                                                // alone waits for judge 1.
                                                if (tempScoreContnet.IsRightJudge1 && tempScoreContnet.IsRightJudge2)
                                                {
                                                    DeviceUtils.PlaySounds(MatchRoundRuleDetermineContext.Instance.soundsPath.punchPath, true);

                                                    // Both judges' punch branches read
                                                    // JudgeRightBottomPoints for blue. The written value
                                                    // is the same whichever judge confirms second.
                                                    int value = MatchRoundRuleDetermineContext.Instance.rulesPoints.JudgeRightBottomPoints;
                                                    ReflectionUtils.SetValue(MatchRoundRuleDetermineContext.Instance.temp_BlueAthletesScore, "PunchScores", value);
                                                    AddLogParameterToList("BLUE_PUNCH_POINT", 0, 0, 0, 0, 0, value, 0, "", false, 0);

                                                    MainWindow.pMainWindow.Dispatcher.Invoke(() =>
                                                    {
                                                        ShowBlueAndRedScoreOnScoreboardByChosenGamJeomCondition();
                                                    });
                                                    MainWindow.pMainWindow.AutomaticDecisionContext(true);
                                                }
                                            }
                                        }
                                    }

                                    if (type == "BlueBodySKick")
                                    {
                                        DateTime SpinningKickBlueTrunkHitDateTime = lastBtnBlueTrunkClick.Value;
                                        SpinningKickBlueTrunkHitDateTime = SpinningKickBlueTrunkHitDateTime.AddTicks(-(SpinningKickBlueTrunkHitDateTime.Ticks % TimeSpan.TicksPerSecond));
                                        BlueScoreItemDataTime = BlueScoreItemDataTime.AddTicks(-(BlueScoreItemDataTime.Ticks % TimeSpan.TicksPerSecond));

                                        if (type == "BlueBodySKick" && tempScoreContnet.DeviceType == DeviceType.Body && BlueScoreItemDataTime == SpinningKickBlueTrunkHitDateTime)
                                        {
                                            if (judgeNumber == 2)
                                            {
                                                tempScoreContnet.IsRightJudge2 = true;
                                                tempScoreContnet.judge2 = "2";
                                                tempScoreContnet.judge2Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#da54e5"));
                                                tempScoreContnet.Corner = 2;

                                                tempScoreContnet.IsGetScore = true;
                                                tempScoreContnet.IsSensor = true;
                                                tempScoreContnet.IsBodyTechSKick = true;

                                                // Under classification 0, judge 2's spinning kick
                                                // marks the entry and writes nothing, the same as
                                                // judge 1's.
                                                if (DoubleHelper.GetMatchClassification() == 1)
                                                {
                                                    int value = int.Parse(MatchRoundRuleDetermineContext.Instance.rulesPoints.PARASpinningKickPoints);
                                                    ReflectionUtils.SetValue(MatchRoundRuleDetermineContext.Instance.temp_BlueAthletesScore, "BodyTechSocres", value);
                                                    AddLogParameterToList("BLUE_BODY_TECH_POINT", 0, 0, 0, 0, 0, value, 0, "", false, 0); MainWindow.pMainWindow.Dispatcher.Invoke(() =>
                                                    {
                                                        ShowBlueAndRedScoreOnScoreboardByChosenGamJeomCondition();
                                                    });
                                                    MainWindow.pMainWindow.AutomaticDecisionContext(true);
                                                }
                                            }
                                        }
                                    }

                                }
                            }
                        }
                    }
                }
                else if (playerColor == "Red")
                {
                    // The Red one-judge path mirrors Blue, but matches RedHead, RedBody and Belt
                    // device types and writes to the red score and the red log slot.
                    if (judgeNumOption == 1)
                    {
                        if (judgeNumber == 1)
                        {

                            // The supplied red entry is marked without any list lookup, so an
                            // empty RedAddScoreListView does not matter on this path.
                            if (isTemp)
                            {
                                // Red entries record judge marks in IsJudge1, where Blue uses
                                // IsRightJudge1.
                                tempScoreContent.IsJudge1 = true;

                                if (tempTechType == "punch")
                                {
                                    tempScoreContent.judge1Background = new SolidColorBrush(Colors.Yellow);//#FFFFFF00
                                    tempScoreContent.Corner = 80;
                                }
                                else
                                {
                                    tempScoreContent.judge1Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#00ff00"));
                                    tempScoreContent.Corner = 2;
                                }

                                tempScoreContent.IsGetScore = false;
                                tempScoreContent.IsSensor = false;

                                // The red entry goes to JudgeAddRedTechScoreCondition, the
                                // counterpart of the blue condition method, with isTemp true.
                                JudgeAddRedTechScoreCondition(isTemp, tempScoreContent);
                            }
                            else
                            {

                                // Only the newest red entry is compared with the click. An empty
                                // list or a non-ScoreContent item throws into the catch.
                                ScoreContent tempScoreContnet = MainWindow.pMainWindow.RedAddScoreListView.Items[MainWindow.pMainWindow.RedAddScoreListView.Items.Count - 1] as ScoreContent;
                                DateTime RedScoreItemDataTime = tempScoreContnet.SensorsTime;

                                if (type == "RedHead")
                                {
                                    // lastBtnRedHeadClick is separate from the blue head click
                                    // field, so a blue click never confirms a red entry.
                                    DateTime RedHeadHitDateTime = lastBtnRedHeadClick.Value;
                                    RedHeadHitDateTime = RedHeadHitDateTime.AddTicks(-(RedHeadHitDateTime.Ticks % TimeSpan.TicksPerSecond));
                                    RedScoreItemDataTime = RedScoreItemDataTime.AddTicks(-(RedScoreItemDataTime.Ticks % TimeSpan.TicksPerSecond));

                                    // A red head hit pairs only with a RedHead device entry.
                                    if (type == "RedHead" && tempScoreContnet.DeviceType == DeviceType.RedHead && RedScoreItemDataTime == RedHeadHitDateTime)
                                    {
                                        if (judgeNumber == 1)
                                        {
                                            // Red one-judge marks set IsJudge1 but not the judge1
                                            // text, like the blue one-judge path.
                                            tempScoreContnet.IsJudge1 = true;
                                            tempScoreContnet.judge1Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#00ff00"));
                                            tempScoreContnet.Corner = 2;

                                            tempScoreContnet.IsGetScore = true;
                                            tempScoreContnet.IsSensor = true;
                                            tempScoreContnet.IsHeadTech = true;
                                            int value = int.Parse(MatchRoundRuleDetermineContext.Instance.rulesPoints.HeadTechPoints);
                                            // The value goes into temp_RedAthletesScore under the
                                            // same HeadTechScores property name used for blue.
                                            ReflectionUtils.SetValue(MatchRoundRuleDetermineContext.Instance.temp_RedAthletesScore, "HeadTechScores", value);
                                            // The red value goes one position after the blue slot
                                            // in the log parameters.
                                            AddLogParameterToList("RED_HEAD_TECH_POINT", 0, 0, 0, 0, 0, 0, value, "", false, 0);

                                            MainWindow.pMainWindow.Dispatcher.Invoke(() =>
                                            {
                                                ShowBlueAndRedScoreOnScoreboardByChosenGamJeomCondition();
                                            });
                                            MainWindow.pMainWindow.AutomaticDecisionContext(true);
                                        }
                                    }
                                }

                                if (type == "RedBody")
                                {
                                    // Red body and spinning-kick confirmations both compare with
                                    // lastBtnRedTrunkClick.
                                    DateTime RedTrunkHitDateTime = lastBtnRedTrunkClick.Value;
                                    RedTrunkHitDateTime = RedTrunkHitDateTime.AddTicks(-(RedTrunkHitDateTime.Ticks % TimeSpan.TicksPerSecond));
                                    RedScoreItemDataTime = RedScoreItemDataTime.AddTicks(-(RedScoreItemDataTime.Ticks % TimeSpan.TicksPerSecond));

                                    // A red body kick pairs only with a RedBody device entry,
                                    // where blue uses Body.
                                    if (type == "RedBody" && tempScoreContnet.DeviceType == DeviceType.RedBody && RedScoreItemDataTime == RedTrunkHitDateTime)
                                    {
                                        if (judgeNumber == 1)
                                        {
                                            tempScoreContnet.IsJudge1 = true;
                                            tempScoreContnet.judge1Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#00ff00"));
                                            tempScoreContnet.Corner = 2;

                                            tempScoreContnet.IsGetScore = true;
                                            tempScoreContnet.IsSensor = true;
                                            tempScoreContnet.IsBodyTech = true;
                                            // Classification 0 writes BodyTechPoints, and
                                            // classification 1 writes the PARA turning-kick value
                                            // into PunchScores, the same split as on the blue
                                            // side.
                                            if (DoubleHelper.GetMatchClassification() == 0)
                                            {
                                                int value = int.Parse(MatchRoundRuleDetermineContext.Instance.rulesPoints.BodyTechPoints);
                                                ReflectionUtils.SetValue(MatchRoundRuleDetermineContext.Instance.temp_RedAthletesScore, "BodyTechSocres", value);
                                                AddLogParameterToList("RED_BODY_TECH_POINT", 0, 0, 0, 0, 0, 0, value, "", false, 0);
                                            }
                                            else if (DoubleHelper.GetMatchClassification() == 1)
                                            {
                                                int value = int.Parse(MatchRoundRuleDetermineContext.Instance.rulesPoints.PARATurningKickPoints);
                                                ReflectionUtils.SetValue(MatchRoundRuleDetermineContext.Instance.temp_RedAthletesScore, "PunchScores", value);
                                                AddLogParameterToList("RED_BODY_TECH_POINT", 0, 0, 0, 0, 0, 0, value, "", false, 0);
                                            }

                                            MainWindow.pMainWindow.Dispatcher.Invoke(() =>
                                            {
                                                ShowBlueAndRedScoreOnScoreboardByChosenGamJeomCondition();
                                            });
                                            MainWindow.pMainWindow.AutomaticDecisionContext(true);
                                        }
                                    }
                                }

                                if (type == "RedPunch")
                                {
                                    DateTime RedPunchHitDateTime = lastBtnRedPunchClick.Value;
                                    RedPunchHitDateTime = RedPunchHitDateTime.AddTicks(-(RedPunchHitDateTime.Ticks % TimeSpan.TicksPerSecond));
                                    RedScoreItemDataTime = RedScoreItemDataTime.AddTicks(-(RedScoreItemDataTime.Ticks % TimeSpan.TicksPerSecond));

                                    // A red punch pairs only with a Belt device entry.
                                    if (type == "RedPunch" && tempScoreContnet.DeviceType == DeviceType.Belt && RedScoreItemDataTime == RedPunchHitDateTime)
                                    {
                                        if (judgeNumber == 1)
                                        {
                                            // The red punch uses the same yellow brush and Corner
                                            // 80 as the blue punch.
                                            tempScoreContnet.IsJudge1 = true;
                                            tempScoreContnet.judge1Background = new SolidColorBrush(Colors.Yellow);//#FFFFFF00
                                            tempScoreContnet.Corner = 80;

                                            tempScoreContnet.IsGetScore = true;
                                            tempScoreContnet.IsSensor = true;
                                            tempScoreContnet.IsPunchTech = true;
                                            // The punch sound is requested before the value is
                                            // written. It is played even if the reflection or log
                                            // step after it throws.
                                            DeviceUtils.PlaySounds(MatchRoundRuleDetermineContext.Instance.soundsPath.punchPath, true);

                                            // Red punches are valued from JudgeLeftBottomPoints,
                                            // the counterpart of the blue side's
                                            // JudgeRightBottomPoints.
                                            int value = MatchRoundRuleDetermineContext.Instance.rulesPoints.JudgeLeftBottomPoints;
                                            ReflectionUtils.SetValue(MatchRoundRuleDetermineContext.Instance.temp_RedAthletesScore, "PunchScores", value);
                                            AddLogParameterToList("RED_PUNCH_POINT", 0, 0, 0, 0, 0, 0, value, "", false, 0);

                                            MainWindow.pMainWindow.Dispatcher.Invoke(() =>
                                            {
                                                ShowBlueAndRedScoreOnScoreboardByChosenGamJeomCondition();
                                            });
                                            MainWindow.pMainWindow.AutomaticDecisionContext(true);
                                        }
                                    }
                                }

                                if (type == "RedBodySKick")
                                {
                                    DateTime SpinningKickRedTrunkHitDateTime = lastBtnRedTrunkClick.Value;
                                    SpinningKickRedTrunkHitDateTime = SpinningKickRedTrunkHitDateTime.AddTicks(-(SpinningKickRedTrunkHitDateTime.Ticks % TimeSpan.TicksPerSecond));
                                    RedScoreItemDataTime = RedScoreItemDataTime.AddTicks(-(RedScoreItemDataTime.Ticks % TimeSpan.TicksPerSecond));

                                    // The red spinning kick matches a RedBody entry against the
                                    // trunk click, like a red body kick.
                                    if (type == "RedBodySKick" && tempScoreContnet.DeviceType == DeviceType.RedBody && RedScoreItemDataTime == SpinningKickRedTrunkHitDateTime)
                                    {
                                        if (judgeNumber == 1)
                                        {
                                            // As in the blue one-judge path, the spinning kick
                                            // gets the green brush here.
                                            tempScoreContnet.IsJudge1 = true;
                                            tempScoreContnet.judge1Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#00ff00"));
                                            tempScoreContnet.Corner = 2;

                                            tempScoreContnet.IsGetScore = true;
                                            tempScoreContnet.IsSensor = true;
                                            tempScoreContnet.IsBodyTechSKick = true;
                                            // Points are added only under classification 1, but
                                            // the label refresh and the automatic decision below
                                            // run in every classification.
                                            if (DoubleHelper.GetMatchClassification() == 1)
                                            {
                                                int value = int.Parse(MatchRoundRuleDetermineContext.Instance.rulesPoints.PARASpinningKickPoints);
                                                ReflectionUtils.SetValue(MatchRoundRuleDetermineContext.Instance.temp_RedAthletesScore, "BodyTechSocres", value);
                                                AddLogParameterToList("RED_BODY_TECH_POINT", 0, 0, 0, 0, 0, 0, value, "", false, 0);
                                            }
                                            MainWindow.pMainWindow.Dispatcher.Invoke(() =>
                                            {
                                                // The label is set straight from the red
                                                // AthletesScore instead of through the scoreboard
                                                // method.
                                                MainWindow.pMainWindow.redScoreLabel.Text = MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesScore + "";
                                            });

                                            // Blue's one-judge spinning kick calls the decision
                                            // only under classification 1. Red calls it here
                                            // whatever the classification.
                                            MainWindow.pMainWindow.AutomaticDecisionContext(true);
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else if (judgeNumOption == 2)
                    {
                        // The Red two-judge path mirrors Blue's, with the red device types and the
                        // IsJudge flags.
                        if (judgeNumber == 1)
                        {
                            if (isTemp)
                            {
                                // The red temporary lookup works like the blue one. An empty red
                                // list leaves the entry null, and only type "" can then proceed
                                // without a throw.
                                ScoreContent tempScoreContent2 = null;
                                if (MainWindow.pMainWindow.RedAddScoreListView.Items.Count != 0)
                                {
                                    tempScoreContent2 = MainWindow.pMainWindow.RedAddScoreListView.Items[MainWindow.pMainWindow.RedAddScoreListView.Items.Count - 1] as ScoreContent;
                                }
                                // First matching branch wins. Sensor RedHead and RedBody entries
                                // must already have scored, while Belt and Mock entries must not
                                // have.
                                if (type == "RedHead" && tempScoreContent2.DeviceType == DeviceType.RedHead && tempScoreContent2.IsGetScore)  //确定有效击打
                                {
                                    // Red two-judge temporary marks set IsJudge1 and the same text
                                    // "1" that blue entries get.
                                    tempScoreContent2.IsJudge1 = true;
                                    tempScoreContent2.judge1 = "1";
                                    tempScoreContent2.judge1Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#00ff00"));
                                    tempScoreContent2.Corner = 2;

                                    tempScoreContent2.IsGetScore = true;
                                    tempScoreContent2.IsSensor = true;
                                }
                                else if (type == "RedBody" && tempScoreContent2.DeviceType == DeviceType.RedBody && tempScoreContent2.IsGetScore) //确定有效击打
                                {
                                    tempScoreContent2.IsJudge1 = true;
                                    tempScoreContent2.judge1 = "1";
                                    tempScoreContent2.judge1Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#00ff00"));
                                    tempScoreContent2.Corner = 2;

                                    tempScoreContent2.IsGetScore = true;
                                    tempScoreContent2.IsSensor = true;
                                }
                                else if (type == "RedPunch" && tempScoreContent2.DeviceType == DeviceType.Belt && !tempScoreContent2.IsGetScore) //确定有效击打
                                {
                                    // A Belt entry accepts judge 1's temporary punch only while
                                    // IsGetScore is false. After this it is true, so a later
                                    // temporary RedPunch call on that entry matches no branch.
                                    tempScoreContent2.IsJudge1 = true;
                                    tempScoreContent2.judge1 = "1";
                                    tempScoreContent2.judge1Background = new SolidColorBrush(Colors.Yellow);//#FFFF00
                                    tempScoreContent2.Corner = 80;

                                    tempScoreContent2.IsGetScore = true;
                                    tempScoreContent2.IsSensor = true;
                                }
                                else if (type == "RedBodySKick" && tempScoreContent2.DeviceType == DeviceType.RedBody && tempScoreContent2.IsGetScore) //PARA特有
                                {
                                    // The red spinning kick shares the RedBody device with the red
                                    // body kick, and only the type string and the purple brush set
                                    // it apart.
                                    tempScoreContent2.IsJudge1 = true;
                                    tempScoreContent2.judge1 = "1";
                                    tempScoreContent2.judge1Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#da54e5"));
                                    tempScoreContent2.Corner = 2;

                                    tempScoreContent2.IsGetScore = true;
                                    tempScoreContent2.IsSensor = true;
                                }
                                else if (type == "RedHead" && tempScoreContent2.DeviceType == DeviceType.Mock && !tempScoreContent2.IsGetScore)
                                {
                                    // Red Mock entries follow the same rule as blue ones. The
                                    // first accepted named call sets IsGetScore, and later named
                                    // calls fall through.
                                    tempScoreContent2.IsJudge1 = true;
                                    tempScoreContent2.judge1 = "1";
                                    tempScoreContent2.judge1Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#00ff00"));
                                    tempScoreContent2.Corner = 2;

                                    tempScoreContent2.IsGetScore = true;
                                    tempScoreContent2.IsSensor = true;
                                }
                                else if (type == "RedBody" && tempScoreContent2.DeviceType == DeviceType.Mock && !tempScoreContent2.IsGetScore)
                                {
                                    tempScoreContent2.IsJudge1 = true;
                                    tempScoreContent2.judge1 = "1";
                                    tempScoreContent2.judge1Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#00ff00"));
                                    tempScoreContent2.Corner = 2;

                                    tempScoreContent2.IsGetScore = true;
                                    tempScoreContent2.IsSensor = true;
                                }
                                else if (type == "RedPunch" && tempScoreContent2.DeviceType == DeviceType.Mock && !tempScoreContent2.IsGetScore)
                                {
                                    tempScoreContent2.IsJudge1 = true;
                                    tempScoreContent2.judge1 = "1";
                                    tempScoreContent2.judge1Background = new SolidColorBrush(Colors.Yellow);//#FFFF00
                                    tempScoreContent2.Corner = 80;

                                    tempScoreContent2.IsGetScore = true;
                                    tempScoreContent2.IsSensor = true;
                                }
                                else if (type == "RedBodySKick" && tempScoreContent2.DeviceType == DeviceType.Mock && !tempScoreContent2.IsGetScore)
                                {
                                    tempScoreContent2.IsJudge1 = true;
                                    tempScoreContent2.judge1 = "1";
                                    tempScoreContent2.judge1Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#da54e5"));
                                    tempScoreContent2.Corner = 2;

                                    tempScoreContent2.IsGetScore = true;
                                    tempScoreContent2.IsSensor = true;
                                }
                                else if (type == "")
                                {
                                    // With an empty type the supplied red entry is marked and the
                                    // newest red list entry is ignored.
                                    tempScoreContent.IsJudge1 = true;
                                    tempScoreContent.judge1 = "1";

                                    if (tempTechType == "punch")
                                    {
                                        tempScoreContent.judge1Background = new SolidColorBrush(Colors.Yellow);//#FFFFFF00
                                        tempScoreContent.Corner = 80;
                                    }
                                    else if (tempTechType == "bodySKick")
                                    {
                                        tempScoreContent.judge1Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#da54e5"));
                                        tempScoreContent.Corner = 2;
                                    }
                                    else
                                    {
                                        tempScoreContent.judge1Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#00ff00"));
                                        tempScoreContent.Corner = 2;
                                    }
                                    tempScoreContent.IsGetScore = false;
                                    tempScoreContent.IsSensor = false;

                                    // Only this empty-type branch hands the red entry to the
                                    // condition method.
                                    JudgeAddRedTechScoreCondition(isTemp, tempScoreContent);
                                }
                            }
                            else
                            {
                                // Every red entry in the list is checked. Each match in the same
                                // second is marked and, for head and body, scored separately.
                                for (int i = 0; i < MainWindow.pMainWindow.RedAddScoreListView.Items.Count; i++)
                                {
                                    // Each pass uses its own entry's time, and the red click
                                    // fields are reread on every pass, as on the blue side.
                                    ScoreContent tempScoreContnet = MainWindow.pMainWindow.RedAddScoreListView.Items[i] as ScoreContent;
                                    DateTime RedScoreItemDataTime = tempScoreContnet.SensorsTime;

                                    if (type == "RedHead")
                                    {
                                        DateTime RedHeadHitDateTime = lastBtnRedHeadClick.Value;
                                        RedHeadHitDateTime = RedHeadHitDateTime.AddTicks(-(RedHeadHitDateTime.Ticks % TimeSpan.TicksPerSecond));
                                        RedScoreItemDataTime = RedScoreItemDataTime.AddTicks(-(RedScoreItemDataTime.Ticks % TimeSpan.TicksPerSecond));

                                        if (type == "RedHead" && tempScoreContnet.DeviceType == DeviceType.RedHead && RedScoreItemDataTime == RedHeadHitDateTime)
                                        {
                                            if (judgeNumber == 1)
                                            {
                                                // Worked case: two RedHead entries in the same
                                                // second as the head click are both marked here, and
                                                // HeadTechPoints is written once for each.
                                                tempScoreContnet.IsJudge1 = true;
                                                tempScoreContnet.judge1 = "1";
                                                tempScoreContnet.judge1Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#00ff00"));
                                                tempScoreContnet.Corner = 2;

                                                tempScoreContnet.IsGetScore = true;
                                                tempScoreContnet.IsSensor = true;
                                                tempScoreContnet.IsHeadTech = true;
                                                int value = int.Parse(MatchRoundRuleDetermineContext.Instance.rulesPoints.HeadTechPoints);
                                                ReflectionUtils.SetValue(MatchRoundRuleDetermineContext.Instance.temp_RedAthletesScore, "HeadTechScores", value);
                                                AddLogParameterToList("RED_HEAD_TECH_POINT", 0, 0, 0, 0, 0, 0, value, "", false, 0);

                                                MainWindow.pMainWindow.Dispatcher.Invoke(() =>
                                                {
                                                    ShowBlueAndRedScoreOnScoreboardByChosenGamJeomCondition();
                                                });
                                                MainWindow.pMainWindow.AutomaticDecisionContext(true);
                                            }
                                        }
                                    }

                                    if (type == "RedBody")
                                    {
                                        DateTime RedTrunkHitDateTime = lastBtnRedTrunkClick.Value;
                                        RedTrunkHitDateTime = RedTrunkHitDateTime.AddTicks(-(RedTrunkHitDateTime.Ticks % TimeSpan.TicksPerSecond));
                                        RedScoreItemDataTime = RedScoreItemDataTime.AddTicks(-(RedScoreItemDataTime.Ticks % TimeSpan.TicksPerSecond));

                                        if (type == "RedBody" && tempScoreContnet.DeviceType == DeviceType.RedBody && RedScoreItemDataTime == RedTrunkHitDateTime)
                                        {
                                            if (judgeNumber == 1)
                                            {
                                                // Judge 1's red body mark writes the
                                                // classification's value without reading IsJudge2.
                                                tempScoreContnet.IsJudge1 = true;
                                                tempScoreContnet.judge1 = "1";
                                                tempScoreContnet.judge1Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#00ff00"));
                                                tempScoreContnet.Corner = 2;

                                                tempScoreContnet.IsGetScore = true;
                                                tempScoreContnet.IsSensor = true;
                                                tempScoreContnet.IsBodyTech = true;

                                                if (DoubleHelper.GetMatchClassification() == 0)
                                                {
                                                    int value = int.Parse(MatchRoundRuleDetermineContext.Instance.rulesPoints.BodyTechPoints);
                                                    ReflectionUtils.SetValue(MatchRoundRuleDetermineContext.Instance.temp_RedAthletesScore, "BodyTechSocres", value);
                                                    AddLogParameterToList("RED_BODY_TECH_POINT", 0, 0, 0, 0, 0, 0, value, "", false, 0);
                                                }
                                                else if (DoubleHelper.GetMatchClassification() == 1)
                                                {
                                                    int value = int.Parse(MatchRoundRuleDetermineContext.Instance.rulesPoints.PARATurningKickPoints);
                                                    ReflectionUtils.SetValue(MatchRoundRuleDetermineContext.Instance.temp_RedAthletesScore, "PunchScores", value);
                                                    AddLogParameterToList("RED_BODY_TECH_POINT", 0, 0, 0, 0, 0, 0, value, "", false, 0);
                                                }

                                                MainWindow.pMainWindow.Dispatcher.Invoke(() =>
                                                {
                                                    ShowBlueAndRedScoreOnScoreboardByChosenGamJeomCondition();
                                                });
                                                MainWindow.pMainWindow.AutomaticDecisionContext(true);
                                            }
                                        }
                                    }

                                    if (type == "RedPunch")
                                    {
                                        DateTime RedPunchHitDateTime = lastBtnRedPunchClick.Value;
                                        RedPunchHitDateTime = RedPunchHitDateTime.AddTicks(-(RedPunchHitDateTime.Ticks % TimeSpan.TicksPerSecond));
                                        RedScoreItemDataTime = RedScoreItemDataTime.AddTicks(-(RedScoreItemDataTime.Ticks % TimeSpan.TicksPerSecond));

                                        if (type == "RedPunch" && tempScoreContnet.DeviceType == DeviceType.Belt && RedScoreItemDataTime == RedPunchHitDateTime)
                                        {
                                            if (judgeNumber == 1)
                                            {
                                                // IsJudge1 is set before the combined test. If judge
                                                // 2 marked this Belt entry earlier, this call scores
                                                // it.
                                                tempScoreContnet.IsJudge1 = true;
                                                tempScoreContnet.judge1 = "1";
                                                tempScoreContnet.judge1Background = new SolidColorBrush(Colors.Yellow);//#FFFFFF00
                                                tempScoreContnet.Corner = 80;

                                                tempScoreContnet.IsGetScore = true;
                                                tempScoreContnet.IsSensor = true;
                                                tempScoreContnet.IsPunchTech = true;

                                                // A red punch scores only when both judges have
                                                // marked the same entry.
                                                if (tempScoreContnet.IsJudge1 && tempScoreContnet.IsJudge2)
                                                {
                                                    DeviceUtils.PlaySounds(MatchRoundRuleDetermineContext.Instance.soundsPath.punchPath, true);

                                                    // Red punch values come from JudgeLeftBottomPoints
                                                    // in both judges' branches.
                                                    int value = MatchRoundRuleDetermineContext.Instance.rulesPoints.JudgeLeftBottomPoints;
                                                    ReflectionUtils.SetValue(MatchRoundRuleDetermineContext.Instance.temp_RedAthletesScore, "PunchScores", value);
                                                    AddLogParameterToList("RED_PUNCH_POINT", 0, 0, 0, 0, 0, 0, value, "", false, 0);

                                                    MainWindow.pMainWindow.Dispatcher.Invoke(() =>
                                                    {
                                                        ShowBlueAndRedScoreOnScoreboardByChosenGamJeomCondition();
                                                    });
                                                    MainWindow.pMainWindow.AutomaticDecisionContext(true);
                                                }
                                            }
                                        }
                                    }

                                    if (type == "RedBodySKick")
                                    {
                                        DateTime SpinningKickRedTrunkHitDateTime = lastBtnRedTrunkClick.Value;
                                        SpinningKickRedTrunkHitDateTime = SpinningKickRedTrunkHitDateTime.AddTicks(-(SpinningKickRedTrunkHitDateTime.Ticks % TimeSpan.TicksPerSecond));
                                        RedScoreItemDataTime = RedScoreItemDataTime.AddTicks(-(RedScoreItemDataTime.Ticks % TimeSpan.TicksPerSecond));

                                        if (type == "RedBodySKick" && tempScoreContnet.DeviceType == DeviceType.RedBody && RedScoreItemDataTime == SpinningKickRedTrunkHitDateTime)
                                        {
                                            if (judgeNumber == 1)
                                            {
                                                // Two-judge red spinning kicks use the purple brush,
                                                // while the red one-judge path uses green.
                                                tempScoreContnet.IsJudge1 = true;
                                                tempScoreContnet.judge1 = "1";
                                                tempScoreContnet.judge1Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#da54e5"));
                                                tempScoreContnet.Corner = 2;

                                                tempScoreContnet.IsGetScore = true;
                                                tempScoreContnet.IsSensor = true;
                                                tempScoreContnet.IsBodyTechSKick = true;

                                                // Under classification 0 the red spinning kick is
                                                // marked and nothing is written, redrawn or decided
                                                // in this loop.
                                                if (DoubleHelper.GetMatchClassification() == 1)
                                                {
                                                    int value = int.Parse(MatchRoundRuleDetermineContext.Instance.rulesPoints.PARASpinningKickPoints);
                                                    ReflectionUtils.SetValue(MatchRoundRuleDetermineContext.Instance.temp_RedAthletesScore, "BodyTechSocres", value);
                                                    AddLogParameterToList("RED_BODY_TECH_POINT", 0, 0, 0, 0, 0, 0, value, "", false, 0);

                                                    MainWindow.pMainWindow.Dispatcher.Invoke(() =>
                                                    {
                                                        ShowBlueAndRedScoreOnScoreboardByChosenGamJeomCondition();
                                                    });
                                                    MainWindow.pMainWindow.AutomaticDecisionContext(true);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        else if (judgeNumber == 2)
                        {
                            if (isTemp)
                            {
                                ScoreContent tempScoreContent2 = null;
                                if (MainWindow.pMainWindow.RedAddScoreListView.Items.Count != 0)
                                {
                                    // This reads the newest red entry when judge 2 calls. A hit
                                    // added after judge 1's call becomes the one judge 2 marks.
                                    tempScoreContent2 = MainWindow.pMainWindow.RedAddScoreListView.Items[MainWindow.pMainWindow.RedAddScoreListView.Items.Count - 1] as ScoreContent;
                                }
                                if (type == "RedHead" && tempScoreContent2.DeviceType == DeviceType.RedHead && tempScoreContent2.IsGetScore)  //确定有效击打
                                {
                                    // Only judge 2's red fields change here. IsJudge1, judge1 and
                                    // judge1Background keep whatever judge 1 set.
                                    tempScoreContent2.IsJudge2 = true;
                                    tempScoreContent2.judge2 = "2";
                                    tempScoreContent2.judge2Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#00ff00"));
                                    tempScoreContent2.Corner = 2;

                                    tempScoreContent2.IsGetScore = true;
                                    tempScoreContent2.IsSensor = true;
                                }
                                else if (type == "RedBody" && tempScoreContent2.DeviceType == DeviceType.RedBody && tempScoreContent2.IsGetScore) //确定有效击打
                                {
                                    tempScoreContent2.IsJudge2 = true;
                                    tempScoreContent2.judge2 = "2";
                                    tempScoreContent2.judge2Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#00ff00"));
                                    tempScoreContent2.Corner = 2;

                                    tempScoreContent2.IsGetScore = true;
                                    tempScoreContent2.IsSensor = true;
                                }
                                else if (type == "RedPunch" && tempScoreContent2.DeviceType == DeviceType.Belt && !tempScoreContent2.IsGetScore) //确定有效击打
                                {
                                    // A Belt entry already marked by a temporary judge 1 call has
                                    // IsGetScore true and does not reach this branch.
                                    tempScoreContent2.IsJudge2 = true;
                                    tempScoreContent2.judge2 = "2";
                                    tempScoreContent2.judge2Background = new SolidColorBrush(Colors.Yellow);//#FFFFFF00
                                    tempScoreContent2.Corner = 80;

                                    tempScoreContent2.IsGetScore = true;
                                    tempScoreContent2.IsSensor = true;
                                }
                                else if (type == "RedBodySKick" && tempScoreContent2.DeviceType == DeviceType.RedBody && tempScoreContent2.IsGetScore) //PARA特有
                                {
                                    tempScoreContent2.IsJudge2 = true;
                                    tempScoreContent2.judge2 = "2";
                                    tempScoreContent2.judge2Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#da54e5"));
                                    tempScoreContent2.Corner = 2;

                                    tempScoreContent2.IsGetScore = true;
                                    tempScoreContent2.IsSensor = true;
                                }
                                else if (type == "RedHead" && tempScoreContent2.DeviceType == DeviceType.Mock && !tempScoreContent2.IsGetScore)
                                {
                                    tempScoreContent2.IsJudge2 = true;
                                    tempScoreContent2.judge2 = "2";
                                    tempScoreContent2.judge2Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#00ff00"));
                                    tempScoreContent2.Corner = 2;

                                    tempScoreContent2.IsGetScore = true;
                                    tempScoreContent2.IsSensor = true;
                                }
                                else if (type == "RedBody" && tempScoreContent2.DeviceType == DeviceType.Mock && !tempScoreContent2.IsGetScore)
                                {
                                    tempScoreContent2.IsJudge2 = true;
                                    tempScoreContent2.judge2 = "2";
                                    tempScoreContent2.judge2Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#00ff00"));
                                    tempScoreContent2.Corner = 2;

                                    tempScoreContent2.IsGetScore = true;
                                    tempScoreContent2.IsSensor = true;
                                }
                                else if (type == "RedPunch" && tempScoreContent2.DeviceType == DeviceType.Mock && !tempScoreContent2.IsGetScore)
                                {
                                    tempScoreContent2.IsJudge2 = true;
                                    tempScoreContent2.judge2 = "2";
                                    tempScoreContent2.judge2Background = new SolidColorBrush(Colors.Yellow);//#FFFF00
                                    tempScoreContent2.Corner = 80;

                                    tempScoreContent2.IsGetScore = true;
                                    tempScoreContent2.IsSensor = true;
                                }
                                else if (type == "RedBodySKick" && tempScoreContent2.DeviceType == DeviceType.Mock && !tempScoreContent2.IsGetScore)
                                {
                                    tempScoreContent2.IsJudge2 = true;
                                    tempScoreContent2.judge2 = "2";
                                    tempScoreContent2.judge2Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#da54e5"));
                                    tempScoreContent2.Corner = 2;

                                    tempScoreContent2.IsGetScore = true;
                                    tempScoreContent2.IsSensor = true;
                                }
                                else if (type == "")
                                {
                                    // The supplied red entry gets judge 2's flag and text. Its
                                    // IsGetScore and IsSensor are cleared as in judge 1's
                                    // empty-type branch.
                                    tempScoreContent.IsJudge2 = true;
                                    tempScoreContent.judge2 = "2";

                                    if (tempTechType == "punch")
                                    {
                                        tempScoreContent.judge2Background = new SolidColorBrush(Colors.Yellow);//#FFFFFF00
                                        tempScoreContent.Corner = 80;
                                    }
                                    else if (tempTechType == "bodySKick")
                                    {
                                        tempScoreContent.judge2Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#da54e5"));
                                        tempScoreContent.Corner = 2;
                                    }
                                    else
                                    {
                                        tempScoreContent.judge2Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#00ff00"));
                                        tempScoreContent.Corner = 2;
                                    }
                                    tempScoreContent.IsGetScore = false;
                                    tempScoreContent.IsSensor = false;

                                    JudgeAddRedTechScoreCondition(isTemp, tempScoreContent);
                                }
                            }
                            else
                            {
                                // Judge 2's red scan follows judge 1's rules, adding head and body
                                // points on its own mark and punch points only after both marks.
                                for (int i = 0; i < MainWindow.pMainWindow.RedAddScoreListView.Items.Count; i++)
                                {
                                    // Judge 2's red loop reads the same click fields as judge 1's,
                                    // so both judges' marks are compared with the latest click for
                                    // the zone.
                                    ScoreContent tempScoreContnet = MainWindow.pMainWindow.RedAddScoreListView.Items[i] as ScoreContent;
                                    DateTime RedScoreItemDataTime = tempScoreContnet.SensorsTime;

                                    if (type == "RedHead")
                                    {
                                        DateTime RedHeadHitDateTime = lastBtnRedHeadClick.Value;
                                        RedHeadHitDateTime = RedHeadHitDateTime.AddTicks(-(RedHeadHitDateTime.Ticks % TimeSpan.TicksPerSecond));
                                        RedScoreItemDataTime = RedScoreItemDataTime.AddTicks(-(RedScoreItemDataTime.Ticks % TimeSpan.TicksPerSecond));

                                        if (type == "RedHead" && tempScoreContnet.DeviceType == DeviceType.RedHead && RedScoreItemDataTime == RedHeadHitDateTime)
                                        {
                                            if (judgeNumber == 2)
                                            {
                                                // Judge 2's red head mark writes HeadTechPoints
                                                // without reading IsJudge1.
                                                tempScoreContnet.IsJudge2 = true;
                                                tempScoreContnet.judge2 = "2";
                                                tempScoreContnet.judge2Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#00ff00"));
                                                tempScoreContnet.Corner = 2;

                                                tempScoreContnet.IsGetScore = true;
                                                tempScoreContnet.IsSensor = true;
                                                tempScoreContnet.IsHeadTech = true;
                                                int value = int.Parse(MatchRoundRuleDetermineContext.Instance.rulesPoints.HeadTechPoints);
                                                ReflectionUtils.SetValue(MatchRoundRuleDetermineContext.Instance.temp_RedAthletesScore, "HeadTechScores", value);
                                                AddLogParameterToList("RED_HEAD_TECH_POINT", 0, 0, 0, 0, 0, 0, value, "", false, 0);

                                                MainWindow.pMainWindow.Dispatcher.Invoke(() =>
                                                {
                                                    ShowBlueAndRedScoreOnScoreboardByChosenGamJeomCondition();
                                                });
                                                MainWindow.pMainWindow.AutomaticDecisionContext(true);
                                            }
                                        }
                                    }

                                    if (type == "RedBody")
                                    {
                                        DateTime RedTrunkHitDateTime = lastBtnRedTrunkClick.Value;
                                        RedTrunkHitDateTime = RedTrunkHitDateTime.AddTicks(-(RedTrunkHitDateTime.Ticks % TimeSpan.TicksPerSecond));
                                        RedScoreItemDataTime = RedScoreItemDataTime.AddTicks(-(RedScoreItemDataTime.Ticks % TimeSpan.TicksPerSecond));

                                        if (type == "RedBody" && tempScoreContnet.DeviceType == DeviceType.RedBody && RedScoreItemDataTime == RedTrunkHitDateTime)
                                        {
                                            if (judgeNumber == 2)
                                            {
                                                // Judge 2's red body mark writes the
                                                // classification's value without reading IsJudge1.
                                                tempScoreContnet.IsJudge2 = true;
                                                tempScoreContnet.judge2 = "2";
                                                tempScoreContnet.judge2Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#00ff00"));
                                                tempScoreContnet.Corner = 2;

                                                tempScoreContnet.IsGetScore = true;
                                                tempScoreContnet.IsSensor = true;
                                                tempScoreContnet.IsBodyTech = true;
                                                if (DoubleHelper.GetMatchClassification() == 0)
                                                {
                                                    int value = int.Parse(MatchRoundRuleDetermineContext.Instance.rulesPoints.BodyTechPoints);
                                                    ReflectionUtils.SetValue(MatchRoundRuleDetermineContext.Instance.temp_RedAthletesScore, "BodyTechSocres", value);
                                                    AddLogParameterToList("RED_BODY_TECH_POINT", 0, 0, 0, 0, 0, 0, value, "", false, 0);
                                                }
                                                else if (DoubleHelper.GetMatchClassification() == 1)
                                                {
                                                    int value = int.Parse(MatchRoundRuleDetermineContext.Instance.rulesPoints.PARATurningKickPoints);
                                                    ReflectionUtils.SetValue(MatchRoundRuleDetermineContext.Instance.temp_RedAthletesScore, "PunchScores", value);
                                                    AddLogParameterToList("RED_BODY_TECH_POINT", 0, 0, 0, 0, 0, 0, value, "", false, 0);
                                                }

                                                MainWindow.pMainWindow.Dispatcher.Invoke(() =>
                                                {
                                                    ShowBlueAndRedScoreOnScoreboardByChosenGamJeomCondition();
                                                });
                                                MainWindow.pMainWindow.AutomaticDecisionContext(true);
                                            }
                                        }
                                    }

                                    if (type == "RedPunch")
                                    {
                                        DateTime RedPunchHitDateTime = lastBtnRedPunchClick.Value;
                                        RedPunchHitDateTime = RedPunchHitDateTime.AddTicks(-(RedPunchHitDateTime.Ticks % TimeSpan.TicksPerSecond));
                                        RedScoreItemDataTime = RedScoreItemDataTime.AddTicks(-(RedScoreItemDataTime.Ticks % TimeSpan.TicksPerSecond));

                                        if (type == "RedPunch" && tempScoreContnet.DeviceType == DeviceType.Belt && RedScoreItemDataTime == RedPunchHitDateTime)
                                        {
                                            if (judgeNumber == 2)
                                            {
                                                // IsJudge2 is set before the combined test, so the
                                                // outcome depends only on whether judge 1 marked
                                                // this entry earlier.
                                                tempScoreContnet.IsJudge2 = true;
                                                tempScoreContnet.judge2 = "2";
                                                tempScoreContnet.judge2Background = new SolidColorBrush(Colors.Yellow);//#FFFFFF00
                                                tempScoreContnet.Corner = 80;

                                                tempScoreContnet.IsGetScore = true;
                                                tempScoreContnet.IsSensor = true;
                                                tempScoreContnet.IsPunchTech = true;

                                                // This is reached on judge 2's mark, so the punch
                                                // scores here only if judge 1 marked this entry
                                                // earlier.
                                                if (tempScoreContnet.IsJudge1 && tempScoreContnet.IsJudge2)
                                                {
                                                    DeviceUtils.PlaySounds(MatchRoundRuleDetermineContext.Instance.soundsPath.punchPath, true);

                                                    // The red value is the same whichever judge confirms
                                                    // second, because both branches read
                                                    // JudgeLeftBottomPoints.
                                                    int value = MatchRoundRuleDetermineContext.Instance.rulesPoints.JudgeLeftBottomPoints;
                                                    ReflectionUtils.SetValue(MatchRoundRuleDetermineContext.Instance.temp_RedAthletesScore, "PunchScores", value);
                                                    AddLogParameterToList("RED_PUNCH_POINT", 0, 0, 0, 0, 0, 0, value, "", false, 0);

                                                    MainWindow.pMainWindow.Dispatcher.Invoke(() =>
                                                    {
                                                        ShowBlueAndRedScoreOnScoreboardByChosenGamJeomCondition();
                                                    });
                                                    MainWindow.pMainWindow.AutomaticDecisionContext(true);
                                                }
                                            }
                                        }
                                    }

                                    if (type == "RedBodySKick")
                                    {
                                        DateTime SpinningKickRedTrunkHitDateTime = lastBtnRedTrunkClick.Value;
                                        SpinningKickRedTrunkHitDateTime = SpinningKickRedTrunkHitDateTime.AddTicks(-(SpinningKickRedTrunkHitDateTime.Ticks % TimeSpan.TicksPerSecond));
                                        RedScoreItemDataTime = RedScoreItemDataTime.AddTicks(-(RedScoreItemDataTime.Ticks % TimeSpan.TicksPerSecond));

                                        if (type == "RedBodySKick" && tempScoreContnet.DeviceType == DeviceType.RedBody && RedScoreItemDataTime == SpinningKickRedTrunkHitDateTime)
                                        {
                                            if (judgeNumber == 2)
                                            {
                                                // The red spinning kick from judge 2 gets the purple
                                                // brush and the spinning-kick flag even under
                                                // classification 0.
                                                tempScoreContnet.IsJudge2 = true;
                                                tempScoreContnet.judge2 = "2";
                                                tempScoreContnet.judge2Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#da54e5"));
                                                tempScoreContnet.Corner = 2;

                                                tempScoreContnet.IsGetScore = true;
                                                tempScoreContnet.IsSensor = true;
                                                tempScoreContnet.IsBodyTechSKick = true;

                                                if (DoubleHelper.GetMatchClassification() == 1)
                                                {
                                                    // With classification 1, the PARA spinning-kick
                                                    // value is written to BodyTechSocres for red, as for
                                                    // blue.
                                                    int value = int.Parse(MatchRoundRuleDetermineContext.Instance.rulesPoints.PARASpinningKickPoints);
                                                    ReflectionUtils.SetValue(MatchRoundRuleDetermineContext.Instance.temp_RedAthletesScore, "BodyTechSocres", value);
                                                    AddLogParameterToList("RED_BODY_TECH_POINT", 0, 0, 0, 0, 0, 0, value, "", false, 0);

                                                    MainWindow.pMainWindow.Dispatcher.Invoke(() =>
                                                    {
                                                        ShowBlueAndRedScoreOnScoreboardByChosenGamJeomCondition();
                                                    });
                                                    MainWindow.pMainWindow.AutomaticDecisionContext(true);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // Both lists are refreshed after any branch, so in-place flag and background
                // changes show even if no points were added.
                MainWindow.pMainWindow.BlueAddScoreListView.Items.Refresh();
                // The red list is refreshed after a blue confirmation and the blue list after a
                // red one. Both refreshes are skipped when any step above throws, because control
                // goes straight to the catch.
                MainWindow.pMainWindow.RedAddScoreListView.Items.Refresh();
            }
            catch (Exception ex)
            {
                // Errors are logged rather than rethrown, so one bad confirmation does not stop
                // the simulator window.
                Log.Error(MatchException.GetError(ex));
            }
        }
    }
}
