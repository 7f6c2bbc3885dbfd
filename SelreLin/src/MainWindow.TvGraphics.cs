/*
 * Turns the shared match status and the broadcast flag into UDP text messages for the TV graphics.
 * Each message is built by WTOVR.WTUDPBroadcast and handed to SendBroadcastToWTTVG. Callers set
 * MainWindow.matchStatus and wtUDPBroadcaseFlag before calling; the clock, injury-count and rest
 * handlers either queue this method on the thread pool or call it directly. One else-if chain
 * handles match-level states, and separate blocks after it add rest, tie, video-review, penalty,
 * injury, score, hit-level and superiority messages, so one call can send several groups.
 * Per-match fields hold the TV names, flags, per-round scores, round winners and per-round
 * statistics: MATCH_LOADED fills them, round reports zero the statistics, and MATCH_END clears
 * them all.
 */
#pragma warning disable CS0169

using SelreLin.Model.AppModel.WT.Enum;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using SelreLin.Untiy.StateExt;
using System.Windows.Media.Animation;
using SelreLin.Untiy;
using System.Windows.Markup;
using System.Media;
using log4net;
using SelreLin.UI;
using SelreLin.Model;
using SelreLin.Model.AppModel;
using Newtonsoft.Json;
using WTOVR = SelreLin.Communication.WTOVR;

namespace SelreLin
{
    /// <summary>
    /// MainWindow.xaml 的交互逻辑
    /// </summary>
    public partial class MainWindow : Window,System.ComponentModel.INotifyPropertyChanged
    {
// WTUDP Broadcast S
        public void SendInfoBroadcastToWTTVG(object _matchInfo = null)
        {
            // The local variable hides the static MainWindow.matchStatus. Every string test below
            // therefore compares the value returned by WTMatchActionName.Of for the shared status,
            // not the raw field. wtUDPBroadcaseFlag is not hidden: it is the shared field, and
            // clearing it below is seen by every later caller.
            string matchStatus = WTMatchActionName.Of(MainWindow.matchStatus);
            // Runs only when the WT data protocol is switched on or at least one UDP target has
            // supplier "WT". Otherwise no message is built and no statistic or round score is
            // updated.
            if (pMainWindow.isUseWTDataProtocol || wtUDPUrlList.Any(item => item.supplier == "WT"))
            {
                // These two console lines only trace the status and flag for this call. No message
                // depends on them, so they can be removed without changing what the graphics
                // receive.
                Console.WriteLine("-------------"+matchStatus);
                Console.WriteLine("*************"+ wtUDPBroadcaseFlag);

                // This config is read once per call. The score, penalty and injury blocks below
                // all read the current athlete scores from this same object.
                NewGameConfig config = MatchRoundRuleDetermineContext.Instance.newMatchConfig;
                // Only one branch of this chain runs per call, chosen by the status alone or by
                // the status together with the flag. The blocks after the chain are separate ifs,
                // so a MATCH_TIME call can also send, for example, a hit level for a kick below
                // the threshold.
                if (matchStatus=="MATCH_LOADED")
                {
                    // The preload message is the first one sent for a new match. It goes out
                    // before the names, the match details, the cleared score tables, the clock,
                    // the round number and the ready message, in that order.
                    string strMatchPreload = WTOVR.WTUDPBroadcast.MatchPreload();
                    SendBroadcastToWTTVG(strMatchPreload);
                    // The console lines down to the blank check are traces only. They print the
                    // red name and the two TV short names as they stand before the empty ones are
                    // filled below, so an empty line shows a name that is not yet set.
                    Console.WriteLine("运动员信息-------------------");
                    Console.WriteLine();
                    Console.WriteLine(config.RedAthletes.AthletesName);
                    Console.WriteLine(wtBlueTVShortName);
                    Console.WriteLine(wtRedTVShortName);
                    // An empty TV name is filled from the configured athlete name, and the short
                    // and long names get the same text. MATCH_END clears these fields, so the next
                    // MATCH_LOADED fills them again from the new match's config.
                    if (wtBlueTVShortName=="")
                    {
                        // Only the short name is tested. When it is empty, the long name is
                        // overwritten with the same athlete name, even if a long name had been set
                        // on its own.
                        wtBlueTVShortName = config.BlueAthletes.AthletesName;
                        wtBlueTVLongName = config.BlueAthletes.AthletesName;
                    }
                    if (wtRedTVShortName=="")
                    {
                        wtRedTVShortName = config.RedAthletes.AthletesName;
                        wtRedTVLongName = config.RedAthletes.AthletesName;
                    }
                    // The flag falls back to the configured FlagName only while it is still empty.
                    // A value set earlier in the match is kept.
                    if (wtBlueFlag=="")
                    {
                        wtBlueFlag = config.BlueAthletes.FlagName;
                    }
                    if (wtRedFlag=="")
                    {
                        wtRedFlag = config.RedAthletes.FlagName;
                    }
                   
                    // Names are sent before the match-load message, so the graphics know the
                    // athletes before the match details arrive.
                    string strAthletesSend = WTOVR.WTUDPBroadcast.AthletesSend(wtBlueTVShortName, wtBlueTVLongName, wtBlueFlag, wtRedTVShortName, wtRedTVLongName, wtRedFlag);
                    // Console trace of the finished athletes message; it changes nothing that is
                    // sent.
                    Console.WriteLine(strAthletesSend);
                    SendBroadcastToWTTVG(strAthletesSend);

                    RoundConfig roundConfig = MatchRoundRuleDetermineContext.Instance.roundConfig;
                    NewGameConfig newGameConfig = MatchRoundRuleDetermineContext.Instance.newMatchConfig;
                    // The round length is sent in whole seconds. For example, RoundMinute "2" and
                    // RoundSecond "0" give 2*60+0 = 120. int.Parse throws if either field is empty
                    // or not numeric.
                    int roundDuration = int.Parse(roundConfig.RoundMinute) * 60 + int.Parse(roundConfig.RoundSecond);
                    // The four colour literals and the "GUID" and "cntDown" texts are the same in
                    // every load message; only the match number, phase, division, mat, contest,
                    // round count, duration and the two levels vary. Calling ToString on a string
                    // literal returns the same text.
                    string strMatchLoad = WTOVR.WTUDPBroadcast.MatchLoadSend(newGameConfig.MatchNumber,newGameConfig.Phase , newGameConfig.WeightDivision, wtMat, "#000000".ToString(), "#FFFFFF".ToString(), "#000000".ToString(), "#FFFFFF".ToString(), "GUID".ToString(), newGameConfig.Contest, roundConfig.Rounds, roundDuration.ToString(), "cntDown".ToString(),newGameConfig.BodyLevel.ToString(),newGameConfig.headLevel.ToString());
                    Console.WriteLine(strMatchLoad);
                    SendBroadcastToWTTVG(strMatchLoad);

                    // IsTotalScore chooses which penalty counter is sent: GamJeomCount when it is
                    // true, GamJeom when it is false. Every penalty message in this method uses
                    // the same rule.
                    int redGamJeom = MatchRoundRuleDetermineContext.Instance.roundConfig.IsTotalScore ? MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesScore.GamJeomCount : MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesScore.GamJeom;
                    int blueGamJeom = MatchRoundRuleDetermineContext.Instance.roundConfig.IsTotalScore ? MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesScore.GamJeomCount : MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesScore.GamJeom;
                    // The red value is passed as the first argument and the blue value as the
                    // second. The penalty and invalidate blocks further down use the same argument
                    // order.
                    string strGamJeom = WTOVR.WTUDPBroadcast.MatchGamJeom(redGamJeom, blueGamJeom);
                    SendBroadcastToWTTVG(strGamJeom);

                    // After loading, the round winners, the per-round scores, the total score and
                    // "avt" are all set back to empty or zero. This stops the graphics from still
                    // showing values from the previous match.
                    string strRoundWinner = WTOVR.WTUDPBroadcast.RoundWinner(null,null,null);
                    // All three round-winner slots are sent as null here. After MATCH_END the
                    // stored winners are "" instead, so later round-winner messages carry empty
                    // strings for rounds without a result, not nulls.
                    SendBroadcastToWTTVG(strRoundWinner);

                    // The six values run blue round 1, red round 1, blue round 2, red round 2,
                    // blue round 3, red round 3. Every MatchScores call in this method uses that
                    // order.
                    string strMatchScores = WTOVR.WTUDPBroadcast.MatchScores("0", "0","0","0","0","0");
                    SendBroadcastToWTTVG(strMatchScores);

                    string strMatchScore = WTOVR.WTUDPBroadcast.MatchScore("0", "0");
                    SendBroadcastToWTTVG(strMatchScore);

                    // This literal is sent as it stands, with its own line ending, instead of
                    // going through a WTUDPBroadcast builder.
                    SendBroadcastToWTTVG("avt;0;\r\n");

                    // The loaded clock pads minutes and seconds to two digits. For example, "2"
                    // and "5" become "02:05". This differs from the running clock below, which
                    // leaves the minute unpadded.
                    int rint = int.Parse(roundConfig.RoundMinute);
                    string rintStr = rint.ToString("00");
                    // RoundSecond is padded as text and never parsed here. For example, "5"
                    // becomes "05" and "30" stays as it is, while the minute went through
                    // int.Parse and the "00" format, so " 2" would also come out as "02".
                    string timeVal = rintStr+":" + roundConfig.RoundSecond.PadLeft(2,'0');
                    string strMatchClock = WTOVR.WTUDPBroadcast.MatchClock(timeVal, null);
                    SendBroadcastToWTTVG(strMatchClock);
 
                    // After a load the round is always shown as 1, and match-ready is sent last.
                    string strMatchRound = WTOVR.WTUDPBroadcast.MatchRound(1);
                    SendBroadcastToWTTVG(strMatchRound);

                    string strMatchReady = WTOVR.WTUDPBroadcast.MatchReady();
                    SendBroadcastToWTTVG(strMatchReady);
                }
                else if (matchStatus == "ROUND_START")
                {
                    // Only rounds 1 to 3 send a round number and a starting clock. For any other
                    // currentRound value, ROUND_START sends nothing here.
                    if (currentRound == 1)
                    {
                        // The three round branches differ only in the round number they send.
                        // Rounds 1 to 3 are the only ones handled, as the existing note says.
                        string strMatchRound = WTOVR.WTUDPBroadcast.MatchRound(1);
                        pMainWindow.SendBroadcastToWTTVG(strMatchRound);
                        // The running clock pads only the seconds. For example, minute 1 and
                        // second 5 give "1:05".
                        string timeVal = gameMinute.ToString() + ":" + gameSecond.ToString().PadLeft(2, '0');
                        // The second MatchClock argument depends on the case: null for loads and
                        // running ticks, "start" here and on resume, "stop" on a timeout, and
                        // "stopEnd" when a round closes or a tie is decided.
                        string strMatchClock = WTOVR.WTUDPBroadcast.MatchClock(timeVal, "start");
                        SendBroadcastToWTTVG(strMatchClock);
                    }
                    else if (currentRound == 2)
                    {
                        string strMatchRound = WTOVR.WTUDPBroadcast.MatchRound(2);
                        pMainWindow.SendBroadcastToWTTVG(strMatchRound);
                        // gameSecond is a float, so a fractional value is printed with its
                        // decimals. For example, minute 1 and 5.5 seconds give "1:5.5", because
                        // "5.5" is already longer than two characters and PadLeft adds nothing.
                        string timeVal = gameMinute.ToString() + ":" + gameSecond.ToString().PadLeft(2, '0');
                        string strMatchClock = WTOVR.WTUDPBroadcast.MatchClock(timeVal, "start");
                        SendBroadcastToWTTVG(strMatchClock);
                    }
                    else if (currentRound == 3)
                    {
                        string strMatchRound = WTOVR.WTUDPBroadcast.MatchRound(3);
                        pMainWindow.SendBroadcastToWTTVG(strMatchRound);
                        string timeVal = gameMinute.ToString() + ":" + gameSecond.ToString().PadLeft(2, '0');
                        string strMatchClock = WTOVR.WTUDPBroadcast.MatchClock(timeVal, "start");
                        SendBroadcastToWTTVG(strMatchClock);
                    }
                }
                else if ((matchStatus == "MATCH_TIME") &&
                      (matchStatus != "VR_HOME_REQUEST") && (matchStatus != "VR_HOME_ACCEPTED") && (matchStatus != "VR_HOME_REJECTED") &&
                      (matchStatus != "VR_AWAY_REQUEST") && (matchStatus != "VR_AWAY_ACCEPTED") && (matchStatus != "VR_AWAY_REJECTED") &&
                      (wtUDPBroadcaseFlag != "HIDE_BLUE_IVR_GRAPHIC") && (wtUDPBroadcaseFlag != "HIDE_RED_IVR_GRAPHIC") && (wtUDPBroadcaseFlag != "HIDE_REFEREE_IVR_GRAPHIC")
                     )
                {
                    // Console trace of the clock on every MATCH_TIME call, including the
                    // fractional calls that return below.
                    Console.WriteLine(gameMinute.ToString() + ":" + gameSecond.ToString().PadLeft(2, '0'));
                    int intValue;
                    // If gameSecond does not parse as an integer, the method returns at once. In
                    // that case none of the later blocks run on this call, including the score,
                    // penalty, video-review and injury blocks, and the round-score bookkeeping.
                    if (int.TryParse(gameSecond.ToString(),out intValue))
                    {
                        // gameSecond is parsed from its text. For example, 59 gives "59" and
                        // parses, while 58.95 gives "58.95" and fails. OnTimedEvent_mill takes
                        // 0.05 off per call, so only one call in twenty, the one on a whole
                        // second, sends a clock and goes on to the later blocks.
                        string timeVal = gameMinute.ToString() + ":" + gameSecond.ToString().PadLeft(2, '0');
                        string strMatchClock = WTOVR.WTUDPBroadcast.MatchClock(timeVal, null);
                        SendBroadcastToWTTVG(strMatchClock);
                    }else
                    {
                        // The early return also skips the rest, tie and superiority blocks. A
                        // one-shot flag that is set during fractional ticks stays set and is
                        // handled on the next call that gets past this point.
                        return;
                    }
                }
                else if (matchStatus == "MATCH_RESUME" && wtUDPBroadcaseFlag == "")
                {
                    // The resume clock is sent only when the flag is empty. A flag left over from
                    // an earlier step, such as "CONFIRM" or "REST", makes a resume send no clock
                    // on that call.
                    string timeVal = gameMinute.ToString() + ":" + gameSecond.ToString().PadLeft(2, '0');
                    string strMatchClock = WTOVR.WTUDPBroadcast.MatchClock(timeVal, "start");
                    SendBroadcastToWTTVG(strMatchClock);
                }
                else if ((matchStatus == "MATCH_TIMEOUT") &&
                          (matchStatus != "VR_HOME_REQUEST") && (matchStatus != "VR_HOME_ACCEPTED") && (matchStatus != "VR_HOME_REJECTED") &&
                          (matchStatus != "VR_AWAY_REQUEST") && (matchStatus != "VR_AWAY_ACCEPTED") && (matchStatus != "VR_AWAY_REJECTED") &&
                          (wtUDPBroadcaseFlag != "INJURY_SHOW") && (wtUDPBroadcaseFlag != "INJURY_TIME") && (wtUDPBroadcaseFlag != "INJURY_HIDE") &&
                          (wtUDPBroadcaseFlag != "VR_REFEREE_REQUEST") && (wtUDPBroadcaseFlag != "VR_REFEREE_ACCEPTED") && (wtUDPBroadcaseFlag != "VR_REFEREE_REJECTED")
                         )
                {
                    // While an injury or referee video-review flag is set, this stop clock is not
                    // sent. The injury or review messages further down are then the only output
                    // for the timeout on that call.
                    string timeVal = gameMinute.ToString() + ":" + gameSecond.ToString().PadLeft(2, '0');
                    string strMatchClock = WTOVR.WTUDPBroadcast.MatchClock(timeVal, "stop");
                    pMainWindow.SendBroadcastToWTTVG(strMatchClock);
                }
                else if (matchStatus == "MATCH_TIMEOUT" && wtIsTie == true && wtUDPBroadcaseFlag == "TIECHOOSEWINNER")
                {

                }
                else if (matchStatus == "ROUND_END"&& wtIsTie== false && wtUDPBroadcaseFlag== "CONFIRM")
                {
                    // The round-end report needs both a non-tie state and the "CONFIRM" flag. This
                    // branch does not clear the flag, so it stays "CONFIRM" until some other
                    // caller changes it.
                    string timeVal = gameMinute.ToString() + ":" + gameSecond.ToString().PadLeft(2, '0');
                    string strMatchClock = WTOVR.WTUDPBroadcast.MatchClock(timeVal, "stopEnd");
                    pMainWindow.SendBroadcastToWTTVG(strMatchClock);

                    if (currentRound==1)
                    {
                        // GetSuperiorityRoundWinner returns 1 for blue and 2 for red. Any other
                        // value leaves the stored winner for that round unchanged. Each message
                        // repeats the winners of all earlier rounds, so those fields must stay set
                        // until MATCH_END clears them.
                        int temp = GetSuperiorityRoundWinner();
                        // GetSuperiorityRoundWinner is called once per round-end report, and its
                        // result decides only the slot for the current round. The earlier slots
                        // are resent as they are stored.
                        if (temp == 1)
                        {
                            wtRound1Winner = "blue";
                        }else if (temp == 2)
                        {
                           wtRound1Winner = "red";
                        }
                        // In round 1 the later slots are sent as null, so a winner stored for
                        // rounds 2 or 3 from an earlier match is not shown.
                        string strRoundWinner = WTOVR.WTUDPBroadcast.RoundWinner(wtRound1Winner, null, null);
                        pMainWindow.SendBroadcastToWTTVG(strRoundWinner);
                    }else if (currentRound == 2)
                    {
                        int temp = GetSuperiorityRoundWinner();
                        if (temp == 1)
                        {
                            wtRound2Winner = "blue";
                        }else if (temp == 2)
                        {
                            wtRound2Winner = "red";
                        }
                        // Round 2 repeats the stored round-1 winner and leaves the round-3 slot
                        // null.
                        string strRoundWinner = WTOVR.WTUDPBroadcast.RoundWinner(wtRound1Winner, wtRound2Winner, null);
                        pMainWindow.SendBroadcastToWTTVG(strRoundWinner);
                    }else if (currentRound == 3)
                    {
                        int temp = GetSuperiorityRoundWinner();
                        if (temp == 1)
                        {
                            wtRound3Winner = "blue";
                        }else if (temp == 2)
                        {
                            wtRound3Winner = "red";
                        }
                        string strRoundWinner = WTOVR.WTUDPBroadcast.RoundWinner(wtRound1Winner, wtRound2Winner, wtRound3Winner);
                        pMainWindow.SendBroadcastToWTTVG(strRoundWinner);
                    }

                    // All six per-round scores are sent together. Rounds that have not been played
                    // yet are sent as 0.
                    string strMatchScores = WTOVR.WTUDPBroadcast.MatchScores(wtBlueRound1Score.ToString(), wtRedRound1Score.ToString(), wtBlueRound2Score.ToString(), wtRedRound2Score.ToString(), wtBlueRound3Score.ToString(), wtRedRound3Score.ToString());
                    pMainWindow.SendBroadcastToWTTVG(strMatchScores);

                    // WTRoundStatistics must run before the statistics message is built, because
                    // the message reads the per-round counters. The counters are then zeroed so
                    // the next round starts counting from 0. The IVR counters are zeroed too, even
                    // though they are not part of this message.
                    WTRoundStatistics();
                    // The statistics message takes the round number first, then five action counts
                    // and the GamJeom count for athlete 1, then the same six fields for athlete 2.
                    string strMatchRoundStatistics = WTOVR.WTUDPBroadcast.MatchRoundStatistics(currentRound, wtAthlete1RoundBodyKicks, wtAthlete1RoundHeadKicks, wtAthlete1RoundPunches, wtAthlete1RoundBackKicks,
                    wtAthlete1RoundSpinningKicks, wtAthlete1RoundGamJeom, wtAthlete2RoundBodyKicks, wtAthlete2RoundHeadKicks, wtAthlete2RoundPunches, wtAthlete2RoundBackKicks, wtAthlete2RoundSpinningKicks, wtAthlete2RoundGamJeom);
                    pMainWindow.SendBroadcastToWTTVG(strMatchRoundStatistics);
                    wtAthlete1RoundBodyKicks = 0;
                    wtAthlete1RoundHeadKicks = 0;
                    wtAthlete1RoundPunches = 0;
                    wtAthlete1RoundBackKicks = 0;
                    wtAthlete1RoundSpinningKicks = 0;
                    wtAthlete1RoundIVRTotal = 0;
                    wtAthlete1RoundIVRAcepted = 0;
                    wtAthlete1RoundGamJeom = 0;

                    wtAthlete2RoundBodyKicks = 0;
                    wtAthlete2RoundHeadKicks = 0;
                    wtAthlete2RoundPunches = 0;
                    wtAthlete2RoundBackKicks = 0;
                    wtAthlete2RoundSpinningKicks = 0;
                    wtAthlete2RoundIVRTotal = 0;
                    wtAthlete2RoundIVRAcepted = 0;
                    wtAthlete2RoundGamJeom = 0;

                    // The round-result message has no fields of its own. It follows the
                    // statistics, so receivers get the counts before the result marker.
                    string strMatchRoundResult = WTOVR.WTUDPBroadcast.MatchRoundResult();
                    pMainWindow.SendBroadcastToWTTVG(strMatchRoundResult);

                    // The tie marker is cleared after each round result, so a tie in one round
                    // does not carry into the next.
                    wtIsTie = false;
                }
                else if (matchStatus == "MATCH_END" && wtUDPBroadcaseFlag == "NOTPTFRESULT")
                {
                    // With the "NOTPTFRESULT" flag, match end sends only the statistics and the
                    // round result. No stop clock, round winners, score table, winner colour or
                    // winner message go out, and no names, flags or round scores are cleared.
                    WTRoundStatistics();
                    string strMatchRoundStatistics = WTOVR.WTUDPBroadcast.MatchRoundStatistics(currentRound, wtAthlete1RoundBodyKicks, wtAthlete1RoundHeadKicks, wtAthlete1RoundPunches, wtAthlete1RoundBackKicks,
                    wtAthlete1RoundSpinningKicks, wtAthlete1RoundGamJeom, wtAthlete2RoundBodyKicks, wtAthlete2RoundHeadKicks, wtAthlete2RoundPunches, wtAthlete2RoundBackKicks, wtAthlete2RoundSpinningKicks, wtAthlete2RoundGamJeom);
                    pMainWindow.SendBroadcastToWTTVG(strMatchRoundStatistics);
                    wtAthlete1RoundBodyKicks = 0;
                    wtAthlete1RoundHeadKicks = 0;
                    wtAthlete1RoundPunches = 0;
                    wtAthlete1RoundBackKicks = 0;
                    wtAthlete1RoundSpinningKicks = 0;
                    wtAthlete1RoundIVRTotal = 0;
                    wtAthlete1RoundIVRAcepted = 0;
                    wtAthlete1RoundGamJeom = 0;

                    wtAthlete2RoundBodyKicks = 0;
                    wtAthlete2RoundHeadKicks = 0;
                    wtAthlete2RoundPunches = 0;
                    wtAthlete2RoundBackKicks = 0;
                    wtAthlete2RoundSpinningKicks = 0;
                    wtAthlete2RoundIVRTotal = 0;
                    wtAthlete2RoundIVRAcepted = 0;
                    wtAthlete2RoundGamJeom = 0;

                    string strMatchRoundResult = WTOVR.WTUDPBroadcast.MatchRoundResult();
                    pMainWindow.SendBroadcastToWTTVG(strMatchRoundResult);
                    // Clearing the flag here means the next call with MATCH_END status reaches the
                    // plain MATCH_END branch below, which sends the winner and clears the
                    // per-match state.
                    wtUDPBroadcaseFlag = "";

                    wtIsTie = false;

                }
                else if (matchStatus == "MATCH_END")
                {
                    // When Winner matches neither colour, colorStr stays "" and the empty string
                    // is still passed to SendBroadcastToWTTVG.
                    string colorStr = "";
                    // Winner may be either the literal "Blue"/"Red" or the text of the
                    // "Blue"/"Red" window resource. Both forms map to the same winner colour.
                    if (Winner == "Blue" || Winner == this.TryFindResource("Blue").ToString())
                    {
                        // The literal is compared first, and || stops there on a match, so the
                        // window resource is looked up only when Winner is not the literal text.
                        colorStr = WTOVR.WTUDPBroadcast.WinnerColor("Blue");
                    }
                    else if (Winner == "Red" || Winner == this.TryFindResource("Red").ToString())
                    {
                        colorStr = WTOVR.WTUDPBroadcast.WinnerColor("Red");
                    }
                    pMainWindow.SendBroadcastToWTTVG(colorStr);

                    // The winner message carries the round counts for each side and the win type.
                    string strWinner = WTOVR.WTUDPBroadcast.Winner(wtWinner,blueWinRoundCount.ToString(),redWinRoundCount.ToString(), wtWinBy);
                    // wtWinner and wtWinBy are filled elsewhere, and both are cleared below. They
                    // have to be set again before the next match end or the winner message goes
                    // out with empty fields.
                    pMainWindow.SendBroadcastToWTTVG(strWinner);
                    // All per-match state is cleared here. This is what lets the next MATCH_LOADED
                    // fill in names and flags afresh and start the round scores and statistics
                    // from zero.
                    wtBlueTVShortName = "";
                    wtBlueTVLongName = "";
                    wtBlueFlag = "";
                    wtRedTVShortName = "";
                    wtRedTVLongName = "";
                    wtRedFlag = "";
                    wtWinBy = "";

                    // Zeroing the six round scores here means the next match's score table starts
                    // from 0 even before MATCH_LOADED sends its own zeros.
                    wtBlueRound1Score = 0;
                    wtRedRound1Score = 0;
                    wtBlueRound2Score = 0;
                    wtRedRound2Score = 0;
                    wtBlueRound3Score = 0;
                    wtRedRound3Score = 0;
                    // The round winners become "" here, not null. A round for which
                    // GetSuperiorityRoundWinner or PQWin gives neither 1 nor 2 is then sent as an
                    // empty string.
                    wtRound1Winner = "";
                    wtRound2Winner = "";
                    wtRound3Winner = "";

                    // The statistics counters are cleared here too, so a match that ends without a
                    // round-end report does not carry its counts into the next match.
                    wtAthlete1RoundBodyKicks = 0;
                    wtAthlete1RoundHeadKicks = 0;
                    wtAthlete1RoundPunches = 0;
                    wtAthlete1RoundBackKicks = 0;
                    wtAthlete1RoundSpinningKicks = 0;
                    wtAthlete1RoundIVRTotal = 0;
                    wtAthlete1RoundIVRAcepted = 0;
                    wtAthlete1RoundGamJeom = 0;


                    wtAthlete2RoundBodyKicks = 0;
                    wtAthlete2RoundHeadKicks = 0;
                    wtAthlete2RoundPunches = 0;
                    wtAthlete2RoundBackKicks = 0;
                    wtAthlete2RoundSpinningKicks = 0;
                    wtAthlete2RoundIVRTotal = 0;
                    wtAthlete2RoundIVRAcepted = 0;
                    wtAthlete2RoundGamJeom = 0;

                    // The flag is cleared last, after all messages for this call have been chosen,
                    // so none of the later flag blocks fire on this call.
                    wtUDPBroadcaseFlag = "";
                    wtWinner = "";
                }


                // The rest-break countdown is kept in seconds. For example, 75 seconds gives 75/60
                // = 1 and 75%60 = 15, shown as "1:15". This block runs independently of the
                // matchStatus chain above.
                if (wtUDPBroadcaseFlag == "REST")
                {
                    string timeVal = (RestDownCount / 60).ToString() + ":" + (RestDownCount%60).ToString().PadLeft(2, '0');
                    // The "REST" flag is not cleared here, so every call while it is set sends the
                    // break clock again. RestTimer_Click sets the flag and calls this method once
                    // per rest tick.
                    string strMatchBreak= WTOVR.WTUDPBroadcast.MatchBreak(timeVal);
                    Console.WriteLine(strMatchBreak);
                    pMainWindow.SendBroadcastToWTTVG(strMatchBreak);
                }
                else if (wtUDPBroadcaseFlag == "TIECHOOSEWINNER")
                {
                    // When a tie is decided, the clock is stopped and the round result is sent
                    // here, since the tie case is not handled by the ROUND_END branch.
                    string timeVal = gameMinute.ToString() + ":" + gameSecond.ToString().PadLeft(2, '0');
                    // The tie report sends the same sequence as a normal round end: stop clock,
                    // round winners, score table, statistics and round result. The only difference
                    // is that the current round's winner comes from PQWin.
                    string strMatchClock = WTOVR.WTUDPBroadcast.MatchClock(timeVal, "stopEnd");
                    pMainWindow.SendBroadcastToWTTVG(strMatchClock);

                    if (currentRound == 1)
                    {
                        // Console trace of PQWin for round 1 only; it changes nothing that is
                        // sent.
                        Console.WriteLine(PQWin);
                        // PQWin uses the same coding as the superiority winner: 1 means blue and 2
                        // means red. Any other value leaves the stored round winner unchanged.
                        int t = PQWin;
                        // PQWin is read once into t, so both tests in this branch see the same
                        // value.
                        if (t == 1)
                        {
                            wtRound1Winner = "blue";
                        }
                        else if (t == 2)
                        {
                            wtRound1Winner = "red";
                        }
                        // As in the round-end branch, round 1 sends nulls for the later slots and
                        // round 2 repeats the stored round-1 winner.
                        string strRoundWinner = WTOVR.WTUDPBroadcast.RoundWinner(wtRound1Winner, null, null);
                        pMainWindow.SendBroadcastToWTTVG(strRoundWinner);
                    }
                    else if (currentRound == 2)
                    {
                        int t = PQWin;
                        if (t == 1)
                        {
                            wtRound2Winner = "blue";
                        }
                        else if (t == 2)
                        {
                            wtRound2Winner = "red";
                        }
                        string strRoundWinner = WTOVR.WTUDPBroadcast.RoundWinner(wtRound1Winner, wtRound2Winner, null);
                        pMainWindow.SendBroadcastToWTTVG(strRoundWinner);
                    }
                    else if (currentRound == 3)
                    {
                        int t = PQWin;
                        if (t == 1)
                        {
                            wtRound3Winner = "blue";
                        }
                        else if (t == 2)
                        {
                            wtRound3Winner = "red";
                        }
                        string strRoundWinner = WTOVR.WTUDPBroadcast.RoundWinner(wtRound1Winner, wtRound2Winner, wtRound3Winner);
                        pMainWindow.SendBroadcastToWTTVG(strRoundWinner);
                    }

                    // The score table uses the stored round scores, which the refresh block
                    // further down updates on every call.
                    string strMatchScores = WTOVR.WTUDPBroadcast.MatchScores(wtBlueRound1Score.ToString(), wtRedRound1Score.ToString(), wtBlueRound2Score.ToString(), wtRedRound2Score.ToString(), wtBlueRound3Score.ToString(), wtRedRound3Score.ToString());
                    pMainWindow.SendBroadcastToWTTVG(strMatchScores);

                    // As in the ROUND_END branch, statistics are computed and sent first, then the
                    // counters are zeroed for the next round.
                    WTRoundStatistics();
                    string strMatchRoundStatistics = WTOVR.WTUDPBroadcast.MatchRoundStatistics(currentRound, wtAthlete1RoundBodyKicks, wtAthlete1RoundHeadKicks, wtAthlete1RoundPunches, wtAthlete1RoundBackKicks,
                    wtAthlete1RoundSpinningKicks, wtAthlete1RoundGamJeom, wtAthlete2RoundBodyKicks, wtAthlete2RoundHeadKicks, wtAthlete2RoundPunches, wtAthlete2RoundBackKicks, wtAthlete2RoundSpinningKicks, wtAthlete2RoundGamJeom);
                    pMainWindow.SendBroadcastToWTTVG(strMatchRoundStatistics);
                    wtAthlete1RoundBodyKicks = 0;
                    wtAthlete1RoundHeadKicks = 0;
                    wtAthlete1RoundPunches = 0;
                    wtAthlete1RoundBackKicks = 0;
                    wtAthlete1RoundSpinningKicks = 0;
                    wtAthlete1RoundIVRTotal = 0;
                    wtAthlete1RoundIVRAcepted = 0;
                    wtAthlete1RoundGamJeom = 0;

                    wtAthlete2RoundBodyKicks = 0;
                    wtAthlete2RoundHeadKicks = 0;
                    wtAthlete2RoundPunches = 0;
                    wtAthlete2RoundBackKicks = 0;
                    wtAthlete2RoundSpinningKicks = 0;
                    wtAthlete2RoundIVRTotal = 0;
                    wtAthlete2RoundIVRAcepted = 0;
                    wtAthlete2RoundGamJeom = 0;

                    string strMatchRoundResult = WTOVR.WTUDPBroadcast.MatchRoundResult();
                    pMainWindow.SendBroadcastToWTTVG(strMatchRoundResult);

                    // Only wtIsTie is reset. The "TIECHOOSEWINNER" flag stays set, so every later
                    // call with that flag sends the whole tie report again until a caller changes
                    // the flag.
                    wtIsTie = false;
                }

                // The video-review result codes are: "" for a request, "0" for accepted, "1" for
                // rejected and "-1" for hiding the graphic. HOME is shown as blue and AWAY as red.
                if (matchStatus == "VR_HOME_REQUEST")
                {
                    // Status tests and flag tests share one else-if chain, and the first match
                    // wins. When the status is one of the home review states, the blue hide flag
                    // is not acted on in that call.
                    string strMatchIVR = WTOVR.WTUDPBroadcast.MatchIVR("blue", "");
                    pMainWindow.SendBroadcastToWTTVG(strMatchIVR);
                }
                else if (matchStatus == "VR_HOME_ACCEPTED")
                {
                    string strMatchIVR = WTOVR.WTUDPBroadcast.MatchIVR("blue", "0");
                    pMainWindow.SendBroadcastToWTTVG(strMatchIVR);
                }
                else if (matchStatus == "VR_HOME_REJECTED")
                {
                    string strMatchIVR = WTOVR.WTUDPBroadcast.MatchIVR("blue", "1");
                    pMainWindow.SendBroadcastToWTTVG(strMatchIVR);
                }
                else if (wtUDPBroadcaseFlag == "HIDE_BLUE_IVR_GRAPHIC")
                {
                    // The hide flag is cleared after sending, so the hide message goes out once.
                    // The request, accepted and rejected states repeat on each call while the
                    // status holds.
                    string strMatchIVR = WTOVR.WTUDPBroadcast.MatchIVR("blue", "-1");
                    pMainWindow.SendBroadcastToWTTVG(strMatchIVR);
                    wtUDPBroadcaseFlag = "";
                }
                else if (matchStatus == "VR_AWAY_REQUEST")
                {
                    // The away side is always shown as red, the same mapping as the home-to-blue
                    // cases above.
                    string strMatchIVR = WTOVR.WTUDPBroadcast.MatchIVR("red", "");
                    pMainWindow.SendBroadcastToWTTVG(strMatchIVR);
                }
                else if (matchStatus == "VR_AWAY_ACCEPTED")
                {
                    string strMatchIVR = WTOVR.WTUDPBroadcast.MatchIVR("red", "0");
                    pMainWindow.SendBroadcastToWTTVG(strMatchIVR);
                }
                else if (matchStatus == "VR_AWAY_REJECTED")
                {
                    string strMatchIVR = WTOVR.WTUDPBroadcast.MatchIVR("red", "1");
                    pMainWindow.SendBroadcastToWTTVG(strMatchIVR);
                }
                else if (wtUDPBroadcaseFlag == "HIDE_RED_IVR_GRAPHIC")
                {
                    string strMatchIVR = WTOVR.WTUDPBroadcast.MatchIVR("red", "-1");
                    pMainWindow.SendBroadcastToWTTVG(strMatchIVR);
                    wtUDPBroadcaseFlag = "";
                }

                // A referee video review has no side, so the colour is null. Accepted and rejected
                // are sent only when wtIVRRole is "REFEREE". A referee request is sent whatever
                // the role.
                if (wtUDPBroadcaseFlag == "VR_REFEREE_REQUEST")
                {
                    // The referee request flag is not cleared here, so the request is sent again
                    // on each call while it holds. The accepted and rejected flags are not cleared
                    // either.
                    string strMatchIVR = WTOVR.WTUDPBroadcast.MatchIVR(null, "");
                    pMainWindow.SendBroadcastToWTTVG(strMatchIVR);
                }
                else if (wtUDPBroadcaseFlag == "VR_REFEREE_ACCEPTED" && wtIVRRole == "REFEREE")
                {
                    // With any other wtIVRRole, accepted and rejected send nothing, and the
                    // else-if chain moves on to the hide flag test.
                    string strMatchIVR = WTOVR.WTUDPBroadcast.MatchIVR(null, "0");
                    pMainWindow.SendBroadcastToWTTVG(strMatchIVR);
                }
                else if (wtUDPBroadcaseFlag == "VR_REFEREE_REJECTED" && wtIVRRole== "REFEREE")
                {
                    string strMatchIVR = WTOVR.WTUDPBroadcast.MatchIVR(null, "1");
                    pMainWindow.SendBroadcastToWTTVG(strMatchIVR);
                }
                else if (wtUDPBroadcaseFlag == "HIDE_REFEREE_IVR_GRAPHIC")
                {
                    // Hiding is not tied to the role, and the flag is cleared so the hide message
                    // is sent once.
                    string strMatchIVR = WTOVR.WTUDPBroadcast.MatchIVR(null, "-1");
                    pMainWindow.SendBroadcastToWTTVG(strMatchIVR);
                    wtUDPBroadcaseFlag = "";
                }

                // After a penalty, the total score is sent first. Then the current round's stored
                // score is refreshed from config before all six round scores are sent, so the
                // round table includes the penalty. The penalty counters are sent last.
                if (matchStatus == "PENALTY_HOME"|| matchStatus == "DOUBLE_PENALTY_HOME")
                {
                    // Both penalty counters are read before any message is built and are sent
                    // last, after the total score and the round table.
                    int redGamJeom = MatchRoundRuleDetermineContext.Instance.roundConfig.IsTotalScore ? MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesScore.GamJeomCount : MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesScore.GamJeom;
                    int blueGamJeom = MatchRoundRuleDetermineContext.Instance.roundConfig.IsTotalScore ? MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesScore.GamJeomCount : MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesScore.GamJeom;
                    // The total score is sent as the AthletesScore text, while the round slots
                    // below store ToInt values. In this message athlete 1 is the blue score and
                    // athlete 2 the red score.
                    string strAthlete1 = config.BlueAthletes.AthletesScore.ToString();
                    string strAthlete2 = config.RedAthletes.AthletesScore.ToString();
                    string strMatchScore = WTOVR.WTUDPBroadcast.MatchScore(strAthlete1, strAthlete2);
                    pMainWindow.SendBroadcastToWTTVG(strMatchScore);
                    // A currentRound above 3 updates no slot, so the table sent below keeps its
                    // round-3 values.
                    if (currentRound == 1)
                    {
                        // The general refresh further down writes these same fields again from
                        // config on this call.
                        wtBlueRound1Score = config.BlueAthletes.AthletesScore.ToInt();
                        wtRedRound1Score = config.RedAthletes.AthletesScore.ToInt();
                    }
                    else if (currentRound == 2)
                    {
                        wtBlueRound2Score = config.BlueAthletes.AthletesScore.ToInt();
                        wtRedRound2Score = config.RedAthletes.AthletesScore.ToInt();
                    }
                    else if (currentRound == 3)
                    {
                        wtBlueRound3Score = config.BlueAthletes.AthletesScore.ToInt();
                        wtRedRound3Score = config.RedAthletes.AthletesScore.ToInt();
                    }

                    string strMatchScores = WTOVR.WTUDPBroadcast.MatchScores(wtBlueRound1Score.ToString(), wtRedRound1Score.ToString(), wtBlueRound2Score.ToString(), wtRedRound2Score.ToString(), wtBlueRound3Score.ToString(), wtRedRound3Score.ToString());
                    pMainWindow.SendBroadcastToWTTVG(strMatchScores);

                    // As in the load message, the red counter is the first argument.
                    string strOnTheSpotPoints = WTOVR.WTUDPBroadcast.MatchGamJeom(redGamJeom, blueGamJeom);
                    pMainWindow.SendBroadcastToWTTVG(strOnTheSpotPoints);
                }
                else if (matchStatus == "PENALTY_AWAY" || matchStatus == "DOUBLE_PENALTY_AWAY")
                {
                    // This branch is the same as the home penalty branch; only the status names
                    // that select it differ.
                    int redGamJeom = MatchRoundRuleDetermineContext.Instance.roundConfig.IsTotalScore ? MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesScore.GamJeomCount : MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesScore.GamJeom;
                    int blueGamJeom = MatchRoundRuleDetermineContext.Instance.roundConfig.IsTotalScore ? MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesScore.GamJeomCount : MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesScore.GamJeom;
                    string strAthlete1 = config.BlueAthletes.AthletesScore.ToString();
                    string strAthlete2 = config.RedAthletes.AthletesScore.ToString();
                    string strMatchScore = WTOVR.WTUDPBroadcast.MatchScore(strAthlete1, strAthlete2);
                    pMainWindow.SendBroadcastToWTTVG(strMatchScore);
                    if (currentRound == 1)
                    {
                        wtBlueRound1Score = config.BlueAthletes.AthletesScore.ToInt();
                        wtRedRound1Score = config.RedAthletes.AthletesScore.ToInt();
                    }
                    else if (currentRound == 2)
                    {
                        wtBlueRound2Score = config.BlueAthletes.AthletesScore.ToInt();
                        wtRedRound2Score = config.RedAthletes.AthletesScore.ToInt();
                    }
                    else if (currentRound == 3)
                    {
                        wtBlueRound3Score = config.BlueAthletes.AthletesScore.ToInt();
                        wtRedRound3Score = config.RedAthletes.AthletesScore.ToInt();
                    }
                    string strMatchScores = WTOVR.WTUDPBroadcast.MatchScores(wtBlueRound1Score.ToString(), wtRedRound1Score.ToString(), wtBlueRound2Score.ToString(), wtRedRound2Score.ToString(), wtBlueRound3Score.ToString(), wtRedRound3Score.ToString());
                    pMainWindow.SendBroadcastToWTTVG(strMatchScores);

                    string strOnTheSpotPoints = WTOVR.WTUDPBroadcast.MatchGamJeom(redGamJeom, blueGamJeom);
                    pMainWindow.SendBroadcastToWTTVG(strOnTheSpotPoints);
                }

                // The injury show and hide messages are sent only once, because their flags are
                // cleared after sending. INJURY_TIME is not cleared, so the injury clock is sent
                // again on every call while the timeout lasts.
                if (wtUDPBroadcaseFlag == "INJURY_SHOW" && matchStatus == "MATCH_TIMEOUT")
                {
                    // The injury clock is padded the same way as the match clock. For example,
                    // kyeshiMinute 0 and kyeshiSecond 7 give "0:07".
                    string timeVal = kyeshiMinute.ToString() + ":" + kyeshiSecond.ToString().PadLeft(2, '0');
                    // Besides clearing the flag, the show message is also the only injury message
                    // with the "show" marker.
                    string strMatchInjuryTime = WTOVR.WTUDPBroadcast.MatchInjury(timeVal, "show");
                    pMainWindow.SendBroadcastToWTTVG(strMatchInjuryTime);
                    wtUDPBroadcaseFlag = "";
                }
                else if (wtUDPBroadcaseFlag == "INJURY_TIME" && matchStatus == "MATCH_TIMEOUT")
                {
                    // Console trace of the status on every injury-clock call.
                    Console.WriteLine(matchStatus);
                    string timeVal = kyeshiMinute.ToString() + ":" + kyeshiSecond.ToString().PadLeft(2, '0');
                    // The running injury clock passes null as the second argument. The "show" and
                    // "hide" markers appear only in the one-shot messages.
                    string strMatchInjuryTime = WTOVR.WTUDPBroadcast.MatchInjury(timeVal, null);
                    pMainWindow.SendBroadcastToWTTVG(strMatchInjuryTime);
                }else if (wtUDPBroadcaseFlag == "INJURY_HIDE" && matchStatus == "MATCH_TIMEOUT")
                {
                    // The hide message still carries the current count, formatted the same way as
                    // the show and running messages.
                    string timeVal = kyeshiMinute.ToString() + ":" + kyeshiSecond.ToString().PadLeft(2, '0');
                    string strMatchInjuryTime = WTOVR.WTUDPBroadcast.MatchInjury(timeVal, "hide");
                    pMainWindow.SendBroadcastToWTTVG(strMatchInjuryTime);
                    wtUDPBroadcaseFlag = "";
                }

                // On every call, the current round's score is copied from the running athlete
                // score. The score messages below rely on this having already happened.
                if (currentRound == 1)
                {
                    // Round 1 and 2 also reset the later slots on every call. A currentRound
                    // outside 1 to 3 leaves all six slots untouched.
                    wtBlueRound1Score = config.BlueAthletes.AthletesScore.ToInt();
                    wtRedRound1Score = config.RedAthletes.AthletesScore.ToInt();
                    // During round 1, the round 2 and 3 slots are forced to 0, and during round 2
                    // the round 3 slot is forced to 0. This clears any values left from an earlier
                    // match or from a replayed round.
                    wtBlueRound2Score = 0;
                    wtRedRound2Score = 0;
                    wtBlueRound3Score = 0;
                    wtRedRound3Score = 0;
                }
                else if (currentRound == 2)
                {
                    // In round 2 the round-1 slots are kept as stored, and the round-3 slots are
                    // forced to 0.
                    wtBlueRound2Score = config.BlueAthletes.AthletesScore.ToInt();
                    wtRedRound2Score = config.RedAthletes.AthletesScore.ToInt();
                    wtBlueRound3Score = 0;
                    wtRedRound3Score = 0;
                }
                else if (currentRound == 3)
                {
                    // In round 3, the earlier rounds' scores are left exactly as they were.
                    wtBlueRound3Score = config.BlueAthletes.AthletesScore.ToInt();
                    wtRedRound3Score = config.RedAthletes.AthletesScore.ToInt();
                }

                // The points sent for each action are: head 3, kick 2, punch 1, THEAD 5, TKICK 4
                // and SKICK 4. Each one is followed by the round table and the total score.
                if (matchStatus == "SCORE_HOME_HEAD")
                {
                    // The points value is fixed by the status, not read from config. The table and
                    // total that follow use the values refreshed just above, so they already
                    // include this hit.
                    string strMatchPoints = WTOVR.WTUDPBroadcast.MatchPoints("blue", 3);
                    pMainWindow.SendBroadcastToWTTVG(strMatchPoints);
                    string strMatchScores = WTOVR.WTUDPBroadcast.MatchScores(wtBlueRound1Score.ToString(), wtRedRound1Score.ToString(), wtBlueRound2Score.ToString(), wtRedRound2Score.ToString(), wtBlueRound3Score.ToString(), wtRedRound3Score.ToString());
                    pMainWindow.SendBroadcastToWTTVG(strMatchScores);
                    string strMatchScore = WTOVR.WTUDPBroadcast.MatchScore(config.BlueAthletes.AthletesScore.ToString(), config.RedAthletes.AthletesScore.ToString());
                    pMainWindow.SendBroadcastToWTTVG(strMatchScore);
                }
                else if (matchStatus == "SCORE_AWAY_HEAD")
                {
                    // The away statuses use "red", matching the home-to-blue mapping used for
                    // video review.
                    string strMatchPoints = WTOVR.WTUDPBroadcast.MatchPoints("red", 3);
                    pMainWindow.SendBroadcastToWTTVG(strMatchPoints);
                    
                    string strMatchScores = WTOVR.WTUDPBroadcast.MatchScores(wtBlueRound1Score.ToString(), wtRedRound1Score.ToString(), wtBlueRound2Score.ToString(), wtRedRound2Score.ToString(), wtBlueRound3Score.ToString(), wtRedRound3Score.ToString());
                    pMainWindow.SendBroadcastToWTTVG(strMatchScores);
                    
                    string strMatchScore = WTOVR.WTUDPBroadcast.MatchScore(config.BlueAthletes.AthletesScore.ToString(), config.RedAthletes.AthletesScore.ToString());
                    pMainWindow.SendBroadcastToWTTVG(strMatchScore);
                }
                else if (matchStatus == "SCORE_HOME_KICK")
                {
                    // A kick is the only scoring action in this chain that can add a hit-level
                    // message.
                    string strMatchPoints = WTOVR.WTUDPBroadcast.MatchPoints("blue", 2);
                    pMainWindow.SendBroadcastToWTTVG(strMatchPoints);
                    // A hit-level message goes with a kick only when the point did not come from
                    // the scoreboard window.
                    if (PointScoreWindow.isAddFromScoreBoard == false)
                    {
                        // wtHitLevel is a shared field set elsewhere before this call, and this
                        // method does not reset it after use.
                        string strMatchHitLevel = WTOVR.WTUDPBroadcast.MatchHitLevel("blue", wtHitLevel);
                        pMainWindow.SendBroadcastToWTTVG(strMatchHitLevel);
                    }
                    
                    string strMatchScores = WTOVR.WTUDPBroadcast.MatchScores(wtBlueRound1Score.ToString(), wtRedRound1Score.ToString(), wtBlueRound2Score.ToString(), wtRedRound2Score.ToString(), wtBlueRound3Score.ToString(), wtRedRound3Score.ToString());
                    pMainWindow.SendBroadcastToWTTVG(strMatchScores);
                    
                    string strMatchScore = WTOVR.WTUDPBroadcast.MatchScore(config.BlueAthletes.AthletesScore.ToString(), config.RedAthletes.AthletesScore.ToString());
                    pMainWindow.SendBroadcastToWTTVG(strMatchScore);
                }
                else if (matchStatus == "SCORE_AWAY_KICK")
                {
                    // Same as the home kick, with the hit level sent for red when the point did
                    // not come from the scoreboard window.
                    string strMatchPoints = WTOVR.WTUDPBroadcast.MatchPoints("red", 2);
                    pMainWindow.SendBroadcastToWTTVG(strMatchPoints);
                    
                    if (PointScoreWindow.isAddFromScoreBoard == false)
                    {
                        string strMatchHitLevel = WTOVR.WTUDPBroadcast.MatchHitLevel("red", wtHitLevel);
                        pMainWindow.SendBroadcastToWTTVG(strMatchHitLevel);
                    }
                    string strMatchScores = WTOVR.WTUDPBroadcast.MatchScores(wtBlueRound1Score.ToString(), wtRedRound1Score.ToString(), wtBlueRound2Score.ToString(), wtRedRound2Score.ToString(), wtBlueRound3Score.ToString(), wtRedRound3Score.ToString());
                    pMainWindow.SendBroadcastToWTTVG(strMatchScores);
                    
                    string strMatchScore = WTOVR.WTUDPBroadcast.MatchScore(config.BlueAthletes.AthletesScore.ToString(), config.RedAthletes.AthletesScore.ToString());
                    pMainWindow.SendBroadcastToWTTVG(strMatchScore);
                }
                else if (matchStatus == "SCORE_HOME_PUNCH")
                {
                    // A punch sends 1 point and no hit-level message.
                    string strMatchPoints = WTOVR.WTUDPBroadcast.MatchPoints("blue", 1);
                    pMainWindow.SendBroadcastToWTTVG(strMatchPoints);
                    
                    string strMatchScores = WTOVR.WTUDPBroadcast.MatchScores(wtBlueRound1Score.ToString(), wtRedRound1Score.ToString(), wtBlueRound2Score.ToString(), wtRedRound2Score.ToString(), wtBlueRound3Score.ToString(), wtRedRound3Score.ToString());
                    pMainWindow.SendBroadcastToWTTVG(strMatchScores);

                    string strMatchScore = WTOVR.WTUDPBroadcast.MatchScore(config.BlueAthletes.AthletesScore.ToString(), config.RedAthletes.AthletesScore.ToString());
                    pMainWindow.SendBroadcastToWTTVG(strMatchScore);
                }
                else if (matchStatus == "SCORE_AWAY_PUNCH")
                {
                    string strMatchPoints = WTOVR.WTUDPBroadcast.MatchPoints("red", 1);
                    pMainWindow.SendBroadcastToWTTVG(strMatchPoints);

                    string strMatchScores = WTOVR.WTUDPBroadcast.MatchScores(wtBlueRound1Score.ToString(), wtRedRound1Score.ToString(), wtBlueRound2Score.ToString(), wtRedRound2Score.ToString(), wtBlueRound3Score.ToString(), wtRedRound3Score.ToString());
                    pMainWindow.SendBroadcastToWTTVG(strMatchScores);

                    string strMatchScore = WTOVR.WTUDPBroadcast.MatchScore(config.BlueAthletes.AthletesScore.ToString(), config.RedAthletes.AthletesScore.ToString());
                    pMainWindow.SendBroadcastToWTTVG(strMatchScore);
                }
                else if (matchStatus == "SCORE_HOME_THEAD")
                {
                    // THEAD sends 5 points, the highest fixed value in this chain.
                    string strMatchPoints = WTOVR.WTUDPBroadcast.MatchPoints("blue", 5);
                    pMainWindow.SendBroadcastToWTTVG(strMatchPoints);

                    string strMatchScores = WTOVR.WTUDPBroadcast.MatchScores(wtBlueRound1Score.ToString(), wtRedRound1Score.ToString(), wtBlueRound2Score.ToString(), wtRedRound2Score.ToString(), wtBlueRound3Score.ToString(), wtRedRound3Score.ToString());
                    pMainWindow.SendBroadcastToWTTVG(strMatchScores);

                    string strMatchScore = WTOVR.WTUDPBroadcast.MatchScore(config.BlueAthletes.AthletesScore.ToString(), config.RedAthletes.AthletesScore.ToString());
                    pMainWindow.SendBroadcastToWTTVG(strMatchScore);
                }
                else if (matchStatus == "SCORE_AWAY_THEAD")
                {
                    string strMatchPoints = WTOVR.WTUDPBroadcast.MatchPoints("red", 5);
                    pMainWindow.SendBroadcastToWTTVG(strMatchPoints);
                    string strMatchScores = WTOVR.WTUDPBroadcast.MatchScores(wtBlueRound1Score.ToString(), wtRedRound1Score.ToString(), wtBlueRound2Score.ToString(), wtRedRound2Score.ToString(), wtBlueRound3Score.ToString(), wtRedRound3Score.ToString());
                    pMainWindow.SendBroadcastToWTTVG(strMatchScores);

                    string strMatchScore = WTOVR.WTUDPBroadcast.MatchScore(config.BlueAthletes.AthletesScore.ToString(), config.RedAthletes.AthletesScore.ToString());
                    pMainWindow.SendBroadcastToWTTVG(strMatchScore);
                }
                else if (matchStatus == "SCORE_HOME_TKICK")
                {
                    // TKICK and SKICK both send 4 points and differ only in the status that
                    // selects them.
                    string strMatchPoints = WTOVR.WTUDPBroadcast.MatchPoints("blue", 4);
                    pMainWindow.SendBroadcastToWTTVG(strMatchPoints);
                    string strMatchScores = WTOVR.WTUDPBroadcast.MatchScores(wtBlueRound1Score.ToString(), wtRedRound1Score.ToString(), wtBlueRound2Score.ToString(), wtRedRound2Score.ToString(), wtBlueRound3Score.ToString(), wtRedRound3Score.ToString());
                    pMainWindow.SendBroadcastToWTTVG(strMatchScores);

                    string strMatchScore = WTOVR.WTUDPBroadcast.MatchScore(config.BlueAthletes.AthletesScore.ToString(), config.RedAthletes.AthletesScore.ToString());
                    pMainWindow.SendBroadcastToWTTVG(strMatchScore);
                }
                else if (matchStatus == "SCORE_AWAY_TKICK")
                {
                    string strMatchPoints = WTOVR.WTUDPBroadcast.MatchPoints("red", 4);
                    pMainWindow.SendBroadcastToWTTVG(strMatchPoints);
                    string strMatchScores = WTOVR.WTUDPBroadcast.MatchScores(wtBlueRound1Score.ToString(), wtRedRound1Score.ToString(), wtBlueRound2Score.ToString(), wtRedRound2Score.ToString(), wtBlueRound3Score.ToString(), wtRedRound3Score.ToString());
                    pMainWindow.SendBroadcastToWTTVG(strMatchScores);

                    string strMatchScore = WTOVR.WTUDPBroadcast.MatchScore(config.BlueAthletes.AthletesScore.ToString(), config.RedAthletes.AthletesScore.ToString());
                    pMainWindow.SendBroadcastToWTTVG(strMatchScore);
                }
                else if (matchStatus == "SCORE_HOME_SKICK")
                {
                    // Same value and sequence as TKICK for blue.
                    string strMatchPoints = WTOVR.WTUDPBroadcast.MatchPoints("blue", 4);
                    pMainWindow.SendBroadcastToWTTVG(strMatchPoints);
                    string strMatchScores = WTOVR.WTUDPBroadcast.MatchScores(wtBlueRound1Score.ToString(), wtRedRound1Score.ToString(), wtBlueRound2Score.ToString(), wtRedRound2Score.ToString(), wtBlueRound3Score.ToString(), wtRedRound3Score.ToString());
                    pMainWindow.SendBroadcastToWTTVG(strMatchScores);

                    string strMatchScore = WTOVR.WTUDPBroadcast.MatchScore(config.BlueAthletes.AthletesScore.ToString(), config.RedAthletes.AthletesScore.ToString());
                    pMainWindow.SendBroadcastToWTTVG(strMatchScore);
                }
                else if (matchStatus == "SCORE_AWAY_SKICK")
                {
                    string strMatchPoints = WTOVR.WTUDPBroadcast.MatchPoints("red", 4);
                    pMainWindow.SendBroadcastToWTTVG(strMatchPoints);
                    string strMatchScores = WTOVR.WTUDPBroadcast.MatchScores(wtBlueRound1Score.ToString(), wtRedRound1Score.ToString(), wtBlueRound2Score.ToString(), wtRedRound2Score.ToString(), wtBlueRound3Score.ToString(), wtRedRound3Score.ToString());
                    pMainWindow.SendBroadcastToWTTVG(strMatchScores);

                    string strMatchScore = WTOVR.WTUDPBroadcast.MatchScore(config.BlueAthletes.AthletesScore.ToString(), config.RedAthletes.AthletesScore.ToString());
                    pMainWindow.SendBroadcastToWTTVG(strMatchScore);
                }

                // A kick below the hit threshold sends only its hit level, and only while the
                // clock is running. The flag is cleared so the message is sent once.
                if (wtUDPBroadcaseFlag == "SCORE_HOME_KICK_NOT_REACH_HIT_VALUE" && matchStatus== "MATCH_TIME")
                {
                    // The flag is cleared only when the status is MATCH_TIME. Under any other
                    // status it stays set and is sent on the next MATCH_TIME call that gets past
                    // the whole-second check.
                    string strMatchHitLevel = WTOVR.WTUDPBroadcast.MatchHitLevel("blue", wtHitLevel);
                    pMainWindow.SendBroadcastToWTTVG(strMatchHitLevel);
                    wtUDPBroadcaseFlag = "";
                }else if (wtUDPBroadcaseFlag == "SCORE_AWAY_KICK_NOT_REACH_HIT_VALUE" && matchStatus == "MATCH_TIME")
                {
                    string strMatchHitLevel = WTOVR.WTUDPBroadcast.MatchHitLevel("red", wtHitLevel);
                    pMainWindow.SendBroadcastToWTTVG(strMatchHitLevel);
                    wtUDPBroadcaseFlag = "";
                }

                // When a penalty is cancelled, the round table, the total score and the penalty
                // counters are all sent again. This uses the same IsTotalScore rule as the penalty
                // blocks.
                if (matchStatus == "INVALIDATE_PENALTY_HOME"|| matchStatus == "INVALIDATE_PENALTY_AWAY"|| matchStatus == "INVALIDATE_DOUBLE_PENALTY_HOME"||
                    matchStatus== "INVALIDATE_DOUBLE_PENALTY_AWAY")
                {
                    // No points message is sent for a cancelled penalty. The table and total come
                    // first, from the values refreshed above, and the penalty counters last.
                    string strMatchScores = WTOVR.WTUDPBroadcast.MatchScores(wtBlueRound1Score.ToString(), wtRedRound1Score.ToString(), wtBlueRound2Score.ToString(), wtRedRound2Score.ToString(), wtBlueRound3Score.ToString(), wtRedRound3Score.ToString());
                    pMainWindow.SendBroadcastToWTTVG(strMatchScores);
                    string strMatchScore = WTOVR.WTUDPBroadcast.MatchScore(config.BlueAthletes.AthletesScore.ToString(), config.RedAthletes.AthletesScore.ToString());
                    pMainWindow.SendBroadcastToWTTVG(strMatchScore);
                    // The counters are read from config at this point, so they reflect the penalty
                    // count as it stands when this call is made.
                    int redGamJeom = MatchRoundRuleDetermineContext.Instance.roundConfig.IsTotalScore ? MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesScore.GamJeomCount : MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesScore.GamJeom;
                    int blueGamJeom = MatchRoundRuleDetermineContext.Instance.roundConfig.IsTotalScore ? MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesScore.GamJeomCount : MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesScore.GamJeom;
                    string strOnTheSpotPoints = WTOVR.WTUDPBroadcast.MatchGamJeom(redGamJeom, blueGamJeom);
                    SendBroadcastToWTTVG(strOnTheSpotPoints);
                    
                }

                // When a point is cancelled, the round table and total score are sent again, using
                // the values refreshed above.
                if (matchStatus == "INVALIDATE_SCORE_HOME_HEAD" || matchStatus == "INVALIDATE_SCORE_HOME_KICK" || matchStatus == "INVALIDATE_SCORE_HOME_THEAD" ||
                    matchStatus == "INVALIDATE_SCORE_HOME_TKICK" || matchStatus == "INVALIDATE_SCORE_HOME_SKICK" || matchStatus == "INVALIDATE_SCORE_HOME_PUNCH" || matchStatus == "INVALIDATE_SCORE_AWAY_HEAD" ||
                    matchStatus == "INVALIDATE_SCORE_AWAY_KICK" || matchStatus == "INVALIDATE_SCORE_AWAY_THEAD" || matchStatus == "INVALIDATE_SCORE_AWAY_TKICK" || matchStatus == "INVALIDATE_SCORE_AWAY_SKICK" ||
                    matchStatus == "INVALIDATE_SCORE_AWAY_PUNCH")
                {
                    // Cancelled points send no MatchPoints message. Only the round table and the
                    // total go out again, both already refreshed from config on this call.
                    string strMatchScores = WTOVR.WTUDPBroadcast.MatchScores(wtBlueRound1Score.ToString(), wtRedRound1Score.ToString(), wtBlueRound2Score.ToString(), wtRedRound2Score.ToString(), wtBlueRound3Score.ToString(), wtRedRound3Score.ToString());
                    pMainWindow.SendBroadcastToWTTVG(strMatchScores);
                    string strMatchScore = WTOVR.WTUDPBroadcast.MatchScore(config.BlueAthletes.AthletesScore.ToString(), config.RedAthletes.AthletesScore.ToString());
                    pMainWindow.SendBroadcastToWTTVG(strMatchScore);
                }

                // Only superiority values 0, 1 and 2 are sent. Whatever the value, the flag and
                // wtSuperiority are reset to their defaults afterwards, so the message is sent
                // once.
                if (wtUDPBroadcaseFlag == "SUPERIORITY")
                {
                    if (wtSuperiority==0)
                    {
                        string strMatchSuperiority = WTOVR.WTUDPBroadcast.MatchSuperiority(wtSuperiority);
                        SendBroadcastToWTTVG(strMatchSuperiority);
                    }else if (wtSuperiority == 1)
                    {
                        string strMatchSuperiority = WTOVR.WTUDPBroadcast.MatchSuperiority(wtSuperiority);
                        SendBroadcastToWTTVG(strMatchSuperiority);
                    }else if (wtSuperiority == 2)
                    {
                        string strMatchSuperiority = WTOVR.WTUDPBroadcast.MatchSuperiority(wtSuperiority);
                        SendBroadcastToWTTVG(strMatchSuperiority);
                    }
                    wtUDPBroadcaseFlag = "";
                    wtSuperiority = 0;
                }
            }
        }
// WTUDP Broadcast E
    }

}
