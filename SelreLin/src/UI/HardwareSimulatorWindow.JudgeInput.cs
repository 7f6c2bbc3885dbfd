/*
 * Applies one simulated judge input to the match state shared with the main window. Display state
 * lives in the partial class's tempBlueJudgeScoreContent and tempRedJudgeScoreContent. What gets
 * stored depends on judgeNumOption, on the pro_blue and pro_red head and body flags, and on the
 * match classification from DoubleHelper. Rule points, sound paths, temp athlete scores and the
 * match config all come from the MatchRoundRuleDetermineContext singleton, and the main window is
 * reached through MainWindow.pMainWindow. In every scoring branch the judge cells are set first,
 * then the score is stored, and only after that is the label read and the winner check run.
 */
using SelreLin.Device;
using SelreLin.Model;
using SelreLin.Untiy.LogExt;
using SelreLin.Untiy.StateExt;
using SelreLin.Untiy.UtilsExt;
using System;
using System.Net.Sockets;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Threading;

namespace SelreLin.UI
{
    /// <summary>
    /// HardwareSimulatorWindow.xaml 的交互逻辑
    /// </summary>
    public partial class HardwareSimulatorWindow : Window
    {
        /// <summary>
        /// Records one simulated judge input. The type picks the athlete side and the kind of
        /// score: "bluePunch", "redPunch", "blueTKick", "redTKick", "blueSKick" or "redSKick". The
        /// judgeNumber picks judge 1, 2 or 3. Any other type, or any other judge number, matches no
        /// branch, so nothing is recorded and only the two list refreshes at the end run. Every
        /// branch that scores writes into the shared temp athlete score through ReflectionUtils,
        /// refreshes the scoreboard label on the main window's dispatcher, and then asks for the
        /// automatic winner check.
        /// </summary>
        private void JudgePoint(string type, int judgeNumber)
        {
            // Any exception is logged and swallowed, so one bad input cannot stop later inputs
            // from being simulated. A failure partway through can leave the judge display updated
            // while the score, the label or the winner check is not.
            try
            {
                // Punch branches are the only ones here that play the hit sound and add a log
                // entry. Kick branches do neither.
                if (type == "bluePunch")
                {
                    // Judges 1 and 2 score whenever they are named, whatever judgeNumOption holds;
                    // only judge 3 checks it. In a two-judge setup, a call for judge 1 or 2 still
                    // stores a score and runs the winner check.
                    if (judgeNumber == 1)
                    {
                        // Blue punches score with JudgeRightBottomPoints. Red punches use
                        // JudgeLeftBottomPoints, so blue maps to the right-hand rule values and
                        // red to the left-hand ones.
                        int score = MatchRoundRuleDetermineContext.Instance.rulesPoints.JudgeRightBottomPoints;//拳击分
                        // For a blue punch, judge 1 lights IsRightJudge1, and judge 2 below lights
                        // IsRightJudge2. The blue kick branches and all red branches set IsJudge1,
                        // IsJudge2 and IsJudge3 instead.
                        tempBlueJudgeScoreContent.IsRightJudge1 = true;
                        // judges1 carries the score as text for judge 1's cell, while judge1 on
                        // the next line carries the judge's own number as text. For example, with
                        // JudgeRightBottomPoints at 2, judges1 becomes "2" and judge1 is still
                        // "1".
                        tempBlueJudgeScoreContent.judges1 = score.ToString();
                        tempBlueJudgeScoreContent.judge1 = "1";
                        // A fresh SolidColorBrush is built on each call and assigned to the shared
                        // content object. The colour of a judge's cell therefore shows the kind of
                        // the last score that judge gave on this side, not the first.
                        tempBlueJudgeScoreContent.judge1Background = new SolidColorBrush(Colors.Yellow);
                        // Punches use corner 80 with a yellow background. Kicks use corner 2, with
                        // green for turning kicks and purple for the other kind, so each kind of
                        // score can be told apart on the judge display.
                        tempBlueJudgeScoreContent.Corner = 80;
                        // Corner and imagepath are single fields on the side's content, not one
                        // per judge, so they follow the latest score on that side. A kick after a
                        // punch turns the corner back to 2 and swaps the image, while the punch
                        // judge's yellow cell stays as it was.
                        tempBlueJudgeScoreContent.imagepath = "/Images/punch.png";
                        // IsGetScore is set on every scoring branch and nothing in this method
                        // sets it back to false. Once one score on this side has been simulated,
                        // it stays true here.
                        tempBlueJudgeScoreContent.IsGetScore = true;
                        // The hit sound starts before the score is stored. It therefore plays for
                        // every accepted punch, even one whose store step or log entry fails
                        // afterwards.
                        DeviceUtils.PlaySounds(MatchRoundRuleDetermineContext.Instance.soundsPath.punchPath, true);
                        // The property name is passed as a string, so renaming PunchScores on the
                        // score type would only fail at run time, inside the catch below.
                        ReflectionUtils.SetValue(MatchRoundRuleDetermineContext.Instance.temp_BlueAthletesScore, "PunchScores", score);
                        // The punch value goes in the blue slot of the log parameters. Red punches
                        // put it in the slot after this one.
                        AddLogParameterToList("BLUE_PUNCH_POINT", 0, 0, 0, 0, 0, score, 0, "", false, 0);//添加日志
                        // The label is written through Invoke, which blocks until the main
                        // window's thread has run it. The winner check below therefore sees the
                        // label already updated. The text comes from the athlete's match total
                        // rather than from this score.
                        MainWindow.pMainWindow.Dispatcher.Invoke(new Action(() =>
                        {
                            // The label reads newMatchConfig.BlueAthletes.AthletesScore, which is
                            // a different object from temp_BlueAthletesScore written above. The
                            // label only moves if that total reflects the new write by the time
                            // the lambda runs.
                            MainWindow.pMainWindow.blueScoreLabel.Text = MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesScore.ToString();
                        }));
                        // This runs after the score is stored, so the automatic decision sees the
                        // points just added.
                        MainWindow.pMainWindow.AutomaticDecisionContext(true);//自动胜利判定
                    }
                    else if (judgeNumber == 2)
                    {
                        // Judge 2's punch repeats judge 1's steps with the judge 2 fields. It
                        // reads the same JudgeRightBottomPoints rule value, so two judges giving a
                        // blue punch write the same amount, once per call.
                        int score = MatchRoundRuleDetermineContext.Instance.rulesPoints.JudgeRightBottomPoints;//拳击分
                        // Only IsRightJudge2 is set here and IsJudge2 is left as it was. Once
                        // judge 2 has given both a punch and a kick, the blue judge 2 cell can
                        // carry both flags.
                        tempBlueJudgeScoreContent.IsRightJudge2 = true;
                        tempBlueJudgeScoreContent.judges2 = score.ToString();
                        tempBlueJudgeScoreContent.judge2 = "2";
                        tempBlueJudgeScoreContent.judge2Background = new SolidColorBrush(Colors.Yellow);
                        tempBlueJudgeScoreContent.Corner = 80;
                        tempBlueJudgeScoreContent.imagepath = "/Images/punch.png";
                        tempBlueJudgeScoreContent.IsGetScore = true;
                        DeviceUtils.PlaySounds(MatchRoundRuleDetermineContext.Instance.soundsPath.punchPath, true);
                        // Every judge's punch writes the same PunchScores property. How three
                        // punch calls combine in that property depends on ReflectionUtils.SetValue
                        // and the score type, not on anything in this method.
                        ReflectionUtils.SetValue(MatchRoundRuleDetermineContext.Instance.temp_BlueAthletesScore, "PunchScores", score);
                        AddLogParameterToList("BLUE_PUNCH_POINT", 0, 0, 0, 0, 0, score, 0, "", false, 0);//添加日志
                        MainWindow.pMainWindow.Dispatcher.Invoke(new Action(() =>
                        {
                            MainWindow.pMainWindow.blueScoreLabel.Text = MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesScore.ToString();
                        }));
                        // The winner check runs once per accepted judge input, so three judge
                        // calls in a row run it three times.
                        MainWindow.pMainWindow.AutomaticDecisionContext(true);//自动胜利判定
                    }
                    else if (judgeNumber == 3)
                    {
                        // Judge 3 only counts when the match is set up with three judges. With any
                        // other judgeNumOption, a judge 3 punch does nothing at all.
                        if(judgeNumOption==3)
                        {
                            // Inside the three-judge check, judge 3's blue punch writes only its
                            // own cells. The judge 3 kick branches also copy their score into
                            // judges 1 and 2; this punch does not.
                            int score = MatchRoundRuleDetermineContext.Instance.rulesPoints.JudgeRightBottomPoints;//拳击分
                            tempBlueJudgeScoreContent.IsRightJudge3 = true;
                            tempBlueJudgeScoreContent.judges3 = score.ToString();
                            tempBlueJudgeScoreContent.judge3 = "3";
                            tempBlueJudgeScoreContent.judge3Background = new SolidColorBrush(Colors.Yellow);
                            tempBlueJudgeScoreContent.Corner = 80;
                            // Judge 3 punches use a side-specific image. Judges 1 and 2 use the
                            // shared punch image.
                            tempBlueJudgeScoreContent.imagepath = "/Images/NewImages/BluePunch.png";
                            tempBlueJudgeScoreContent.IsGetScore = true;
                            // Past the image, the judge 3 punch follows the judge 1 and 2 steps
                            // unchanged: the same sound, the same PunchScores write, the same
                            // BLUE_PUNCH_POINT log entry, then the label and the winner check.
                            DeviceUtils.PlaySounds(MatchRoundRuleDetermineContext.Instance.soundsPath.punchPath, true);
                            ReflectionUtils.SetValue(MatchRoundRuleDetermineContext.Instance.temp_BlueAthletesScore, "PunchScores", score);
                            AddLogParameterToList("BLUE_PUNCH_POINT", 0, 0, 0, 0, 0, score, 0, "", false, 0);//添加日志
                            MainWindow.pMainWindow.Dispatcher.Invoke(new Action(() =>
                            {
                                MainWindow.pMainWindow.blueScoreLabel.Text = MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesScore.ToString();
                            }));
                            MainWindow.pMainWindow.AutomaticDecisionContext(true);//自动胜利判定
                        }
                       
                    }

                }
                else if (type == "redPunch")
                {
                    // Red punches follow the same three judge branches as blue punches, using
                    // red's temp content, temp_RedAthletesScore, redScoreLabel and
                    // JudgeLeftBottomPoints.
                    if (judgeNumber == 1)
                    {
                        // The rule value is read fresh on each call, so a change to rulesPoints
                        // between two inputs applies to the very next input.
                        int score = MatchRoundRuleDetermineContext.Instance.rulesPoints.JudgeLeftBottomPoints;//拳击分
                        // Red punches set IsJudge1 rather than a right-hand flag. Red kicks set
                        // the same field, so on the red side only the colour, corner and image
                        // tell the kinds apart.
                        tempRedJudgeScoreContent.IsJudge1 = true;
                        tempRedJudgeScoreContent.judges1 = score.ToString();
                        tempRedJudgeScoreContent.judge1 = "1";
                        tempRedJudgeScoreContent.judge1Background = new SolidColorBrush(Colors.Yellow);
                        tempRedJudgeScoreContent.Corner = 80;
                        tempRedJudgeScoreContent.imagepath = "/Images/punch.png";
                        tempRedJudgeScoreContent.IsGetScore = true;
                        // Red punches play the same punchPath sound as blue punches, so the sound
                        // alone does not show which side scored.
                        DeviceUtils.PlaySounds(MatchRoundRuleDetermineContext.Instance.soundsPath.punchPath, true);
                        ReflectionUtils.SetValue(MatchRoundRuleDetermineContext.Instance.temp_RedAthletesScore, "PunchScores", score);
                        // For red, the blue slot stays 0. A judge 2 or judge 3 red punch writes an
                        // identical entry, so the log does not record which judge gave the point.
                        AddLogParameterToList("RED_PUNCH_POINT", 0, 0, 0, 0, 0, 0, score, "", false, 0);//添加日志
                        MainWindow.pMainWindow.Dispatcher.Invoke(new Action(() =>
                        {
                            // Only the red label is redrawn, from the red total in newMatchConfig;
                            // the blue label is left as it is.
                            MainWindow.pMainWindow.redScoreLabel.Text = MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesScore.ToString();
                        }));
                        MainWindow.pMainWindow.AutomaticDecisionContext(true);//自动胜利判定
                    }
                    else if (judgeNumber == 2)
                    {
                        // Judge 2's red punch mirrors judge 1's, with the judge 2 fields, the same
                        // image and the same log entry.
                        int score = MatchRoundRuleDetermineContext.Instance.rulesPoints.JudgeLeftBottomPoints;//拳击分
                        tempRedJudgeScoreContent.IsJudge2 = true;
                        tempRedJudgeScoreContent.judges2 = score.ToString();
                        tempRedJudgeScoreContent.judge2 = "2";
                        tempRedJudgeScoreContent.judge2Background = new SolidColorBrush(Colors.Yellow);
                        tempRedJudgeScoreContent.Corner = 80;
                        tempRedJudgeScoreContent.imagepath = "/Images/punch.png";
                        tempRedJudgeScoreContent.IsGetScore = true;
                        DeviceUtils.PlaySounds(MatchRoundRuleDetermineContext.Instance.soundsPath.punchPath, true);
                        ReflectionUtils.SetValue(MatchRoundRuleDetermineContext.Instance.temp_RedAthletesScore, "PunchScores", score);
                        AddLogParameterToList("RED_PUNCH_POINT", 0, 0, 0, 0, 0, 0, score, "", false, 0);//添加日志
                        MainWindow.pMainWindow.Dispatcher.Invoke(new Action(() =>
                        {
                            MainWindow.pMainWindow.redScoreLabel.Text = MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesScore.ToString();
                        }));
                        MainWindow.pMainWindow.AutomaticDecisionContext(true);//自动胜利判定
                    }
                    else if (judgeNumber == 3)
                    {
                        // The red judge 3 punch has the same judgeNumOption guard. Outside it, the
                        // call changes nothing and only reaches the list refreshes at the end.
                        if (judgeNumOption == 3)
                        {
                            int score = MatchRoundRuleDetermineContext.Instance.rulesPoints.JudgeLeftBottomPoints;//拳击分
                            tempRedJudgeScoreContent.IsJudge3 = true;
                            tempRedJudgeScoreContent.judges3 = score.ToString();
                            tempRedJudgeScoreContent.judge3 = "3";
                            tempRedJudgeScoreContent.judge3Background = new SolidColorBrush(Colors.Yellow);
                            tempRedJudgeScoreContent.Corner = 80;
                            // Same rule as the blue judge 3 punch, using the red punch image.
                            tempRedJudgeScoreContent.imagepath = "/Images/NewImages/redquan.png";
                            tempRedJudgeScoreContent.IsGetScore = true;
                            DeviceUtils.PlaySounds(MatchRoundRuleDetermineContext.Instance.soundsPath.punchPath, true);
                            ReflectionUtils.SetValue(MatchRoundRuleDetermineContext.Instance.temp_RedAthletesScore, "PunchScores", score);
                            AddLogParameterToList("RED_PUNCH_POINT", 0, 0, 0, 0, 0, 0, score, "", false, 0);//添加日志
                            // As on the blue side, the red label is set through a blocking Invoke
                            // before the winner check reads the state.
                            MainWindow.pMainWindow.Dispatcher.Invoke(new Action(() =>
                            {
                                MainWindow.pMainWindow.redScoreLabel.Text = MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesScore.ToString();
                            }));
                            MainWindow.pMainWindow.AutomaticDecisionContext(true);//自动胜利判定
                        }
                    }
                }
                else if (type == "blueTKick")
                {
                    // Kick scores for a single judge keep the judge 3 display in step when three
                    // judges are configured. Punch scores never do this.
                    if (judgeNumber == 1)
                    {

                        // For turning kicks, score holds the technical rule value, and that value
                        // is what the judge cells show, whichever property it ends up stored
                        // under.
                        int score = MatchRoundRuleDetermineContext.Instance.rulesPoints.JudgeRightTechPoints;//技术分
                        // Turning kicks set IsJudge1 on blue, the flag that red uses for every
                        // kind of score. A blue judge 1 who gives a punch and later a turning kick
                        // ends up with both IsRightJudge1 and IsJudge1 set.
                        tempBlueJudgeScoreContent.IsJudge1 = true;
                        tempBlueJudgeScoreContent.judges1 = score.ToString();
                        tempBlueJudgeScoreContent.judge1 = "1";
                        tempBlueJudgeScoreContent.judge1Background = new SolidColorBrush(Colors.Green);
                        tempBlueJudgeScoreContent.Corner = 2;
                        tempBlueJudgeScoreContent.imagepath = "/Images/MYT.png";
                        // The display fields are all set before any store step, so the cell shows
                        // the kick even when the checks below write nothing.
                        tempBlueJudgeScoreContent.IsGetScore = true;
                        // With three judges configured, judge 3's cell shows the same score and
                        // colour as the judge who scored. This only changes the display; the score
                        // is still stored once.
                        if (judgeNumOption == 3)
                        {
                            // The copy into judge 3 only touches display fields. For any
                            // judgeNumOption other than 3, judge 3's cell is left as it was.
                            tempBlueJudgeScoreContent.IsJudge3 = true;
                            tempBlueJudgeScoreContent.judges3 = score.ToString();
                            tempBlueJudgeScoreContent.judge3 = "3";
                            tempBlueJudgeScoreContent.judge3Background = new SolidColorBrush(Colors.Green);
                        }
                        // Classification 0 stores a turning kick by target. It goes to
                        // HeadTechScores when pro_blue_head is set, otherwise to BodyTechSocres
                        // when pro_blue_body is set. If neither flag is set, no score is stored,
                        // yet the label refresh and winner check still run.
                        if (DoubleHelper.GetMatchClassification() == 0)
                        {
                            // pro_blue_head is tested first, so when both flags are set the score
                            // goes to HeadTechScores only. For example, head and body both true
                            // writes HeadTechScores and leaves BodyTechSocres unwritten.
                            if (pro_blue_head)
                            {
                                ReflectionUtils.SetValue(MatchRoundRuleDetermineContext.Instance.temp_BlueAthletesScore, "HeadTechScores", score);
                            }
                            else if (pro_blue_body)
                            {
                                // The string must match the property name on the score type
                                // exactly, spelling included, for the reflective write to find it.
                                ReflectionUtils.SetValue(MatchRoundRuleDetermineContext.Instance.temp_BlueAthletesScore, "BodyTechSocres", score);
                            }
                        }
                        else if (DoubleHelper.GetMatchClassification() == 1)
                        {
                            // The rule value is read again here because score holds
                            // JudgeRightTechPoints, not the punch points.
                            int pscore = MatchRoundRuleDetermineContext.Instance.rulesPoints.JudgeRightBottomPoints;//拳击分
                            // Under classification 1, a turning kick is stored as punch points
                            // while the judge cell still shows score. With JudgeRightTechPoints at
                            // 2 and JudgeRightBottomPoints at 1, for example, the cell reads "2"
                            // but PunchScores is written with 1.
                            ReflectionUtils.SetValue(MatchRoundRuleDetermineContext.Instance.temp_BlueAthletesScore, "PunchScores", pscore);
                        }
                        // When GetMatchClassification returns neither 0 nor 1, no score is written
                        // at all, yet the label is still redrawn from the current total and the
                        // winner check still runs.
                        MainWindow.pMainWindow.Dispatcher.Invoke(new Action(() =>
                        {
                            MainWindow.pMainWindow.blueScoreLabel.Text = MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesScore.ToString();
                        }));
                        MainWindow.pMainWindow.AutomaticDecisionContext(true);//自动胜利判定
                    }
                    else if (judgeNumber == 2)
                    {
                        // Judge 2 uses the same rule value and image as judge 1, and it also
                        // mirrors into judge 3's cell when three judges are configured. If judges
                        // 1 and 2 both score, judge 3's cell shows whichever came last.
                        int score = MatchRoundRuleDetermineContext.Instance.rulesPoints.JudgeRightTechPoints;//技术分
                        tempBlueJudgeScoreContent.IsJudge2 = true;
                        tempBlueJudgeScoreContent.judges2 = score.ToString();
                        tempBlueJudgeScoreContent.judge2 = "2";
                        tempBlueJudgeScoreContent.judge2Background = new SolidColorBrush(Colors.Green);
                        tempBlueJudgeScoreContent.Corner = 2;
                        tempBlueJudgeScoreContent.imagepath = "/Images/MYT.png";
                        tempBlueJudgeScoreContent.IsGetScore = true;
                        if (judgeNumOption == 3)
                        {
                            tempBlueJudgeScoreContent.IsJudge3 = true;
                            tempBlueJudgeScoreContent.judges3 = score.ToString();
                            tempBlueJudgeScoreContent.judge3 = "3";
                            tempBlueJudgeScoreContent.judge3Background = new SolidColorBrush(Colors.Green);
                        }
                        // Same classification rules as judge 1. GetMatchClassification is called
                        // once per comparison, so a change between the two calls could fall
                        // through both branches.
                        if (DoubleHelper.GetMatchClassification() == 0)
                        {
                            if (pro_blue_head)
                            {
                                ReflectionUtils.SetValue(MatchRoundRuleDetermineContext.Instance.temp_BlueAthletesScore, "HeadTechScores", score);
                            }
                            else if (pro_blue_body)
                            {
                                ReflectionUtils.SetValue(MatchRoundRuleDetermineContext.Instance.temp_BlueAthletesScore, "BodyTechSocres", score);
                            }
                        }
                        else if (DoubleHelper.GetMatchClassification() == 1)
                        {
                            int pscore = MatchRoundRuleDetermineContext.Instance.rulesPoints.JudgeRightBottomPoints;//拳击分
                            ReflectionUtils.SetValue(MatchRoundRuleDetermineContext.Instance.temp_BlueAthletesScore, "PunchScores", pscore);
                        }
                        // Like judge 1, judge 2 redraws the blue label and runs the winner check
                        // whatever the classification branch stored.
                        MainWindow.pMainWindow.Dispatcher.Invoke(new Action(() =>
                        {
                            MainWindow.pMainWindow.blueScoreLabel.Text = MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesScore.ToString();
                        }));
                        MainWindow.pMainWindow.AutomaticDecisionContext(true);//自动胜利判定
                    }
                    else if (judgeNumber == 3)
                    {
                        // A judge 3 turning kick only counts with three judges configured. It then
                        // fills all three judge cells with the same score and colour. The score
                        // itself is stored once.
                        if(judgeNumOption==3)
                        {
                            // This branch sets all three cells itself, so it is the only
                            // turning-kick input that lights judges 1 and 2 from a single call.
                            // With JudgeRightTechPoints at 3, judges1, judges2 and judges3 all
                            // become "3", while each judgeN keeps its own number.
                            int score = MatchRoundRuleDetermineContext.Instance.rulesPoints.JudgeRightTechPoints;//技术分
                            tempBlueJudgeScoreContent.IsJudge3 = true;
                            tempBlueJudgeScoreContent.judges3 = score.ToString();
                            tempBlueJudgeScoreContent.judge3 = "3";
                            tempBlueJudgeScoreContent.judge3Background = new SolidColorBrush(Colors.Green);
                            tempBlueJudgeScoreContent.Corner = 2;
                            tempBlueJudgeScoreContent.imagepath = "/Images/MYT.png";
                            tempBlueJudgeScoreContent.IsGetScore = true;
                            // The judge 1 and 2 cells are written after the corner and image. Any
                            // background they held from an earlier punch, yellow included, is
                            // replaced with green; IsRightJudge1 and IsRightJudge2 are not
                            // touched.
                            tempBlueJudgeScoreContent.IsJudge1 = true;
                            tempBlueJudgeScoreContent.judges1 = score.ToString();
                            tempBlueJudgeScoreContent.judge1 = "1";
                            tempBlueJudgeScoreContent.judge1Background = new SolidColorBrush(Colors.Green);
                            tempBlueJudgeScoreContent.IsJudge2 = true;
                            tempBlueJudgeScoreContent.judges2 = score.ToString();
                            tempBlueJudgeScoreContent.judge2 = "2";
                            tempBlueJudgeScoreContent.judge2Background = new SolidColorBrush(Colors.Green);
                            // The store rules match the judge 1 and 2 branches and run once for
                            // the whole three-cell update, so filling three cells does not triple
                            // the write.
                            if (DoubleHelper.GetMatchClassification() == 0)
                            {
                                if (pro_blue_head)
                                {
                                    ReflectionUtils.SetValue(MatchRoundRuleDetermineContext.Instance.temp_BlueAthletesScore, "HeadTechScores", score);
                                }
                                else if (pro_blue_body)
                                {
                                    ReflectionUtils.SetValue(MatchRoundRuleDetermineContext.Instance.temp_BlueAthletesScore, "BodyTechSocres", score);
                                }
                            }
                            else if (DoubleHelper.GetMatchClassification() == 1)
                            {
                                int pscore = MatchRoundRuleDetermineContext.Instance.rulesPoints.JudgeRightBottomPoints;//拳击分
                                ReflectionUtils.SetValue(MatchRoundRuleDetermineContext.Instance.temp_BlueAthletesScore, "PunchScores", pscore);
                            }
                            MainWindow.pMainWindow.Dispatcher.Invoke(new Action(() =>
                            {
                                // The blue label is redrawn only inside the judgeNumOption guard;
                                // without three judges, a judge 3 turning kick leaves the label
                                // unchanged.
                                MainWindow.pMainWindow.blueScoreLabel.Text = MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesScore.ToString();
                            }));
                            MainWindow.pMainWindow.AutomaticDecisionContext(true);//自动胜利判定
                        }
                        
                    }
                }
                else if (type == "redTKick")
                {
                    // Red turning kicks mirror the blue rules using JudgeLeftTechPoints, and
                    // JudgeLeftBottomPoints for classification 1. The pro_red_head and
                    // pro_red_body flags choose the target.
                    if (judgeNumber == 1)
                    {

                        //技术分
                        int score = MatchRoundRuleDetermineContext.Instance.rulesPoints.JudgeLeftTechPoints;
                        // The display steps match the blue turning kick exactly, apart from
                        // writing to tempRedJudgeScoreContent.
                        tempRedJudgeScoreContent.IsJudge1 = true;
                        tempRedJudgeScoreContent.judges1 = score.ToString();
                        tempRedJudgeScoreContent.judge1 = "1";
                        tempRedJudgeScoreContent.judge1Background = new SolidColorBrush(Colors.Green);
                        tempRedJudgeScoreContent.Corner = 2;
                        tempRedJudgeScoreContent.imagepath = "/Images/MYT.png";
                        tempRedJudgeScoreContent.IsGetScore = true;
                        // The judge 3 cell on red is mirrored under the same three-judge condition
                        // as on blue.
                        if (judgeNumOption == 3)
                        {
                            tempRedJudgeScoreContent.IsJudge3 = true;
                            tempRedJudgeScoreContent.judges3 = score.ToString();
                            tempRedJudgeScoreContent.judge3 = "3";
                            tempRedJudgeScoreContent.judge3Background = new SolidColorBrush(Colors.Green);
                        }
                        // If neither pro_red_head nor pro_red_body is set under classification 0,
                        // nothing is stored, but the label refresh and winner check still run.
                        if (DoubleHelper.GetMatchClassification() == 0)
                        {
                            // pro_red_head wins over pro_red_body when both are set, as on the
                            // blue side.
                            if (pro_red_head)
                            {
                                ReflectionUtils.SetValue(MatchRoundRuleDetermineContext.Instance.temp_RedAthletesScore, "HeadTechScores", score);
                            }
                            else if (pro_red_body)
                            {
                                ReflectionUtils.SetValue(MatchRoundRuleDetermineContext.Instance.temp_RedAthletesScore, "BodyTechSocres", score);
                            }
                        }
                        else if (DoubleHelper.GetMatchClassification() == 1)
                        {
                            // Classification 1 stores the red punch value, JudgeLeftBottomPoints,
                            // and not the technical value shown in the cell.
                            int pscore = MatchRoundRuleDetermineContext.Instance.rulesPoints.JudgeLeftBottomPoints;//拳击分
                            ReflectionUtils.SetValue(MatchRoundRuleDetermineContext.Instance.temp_RedAthletesScore, "PunchScores", pscore);
                        }
                        MainWindow.pMainWindow.Dispatcher.Invoke(new Action(() =>
                        {
                            MainWindow.pMainWindow.redScoreLabel.Text = MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesScore.ToString();
                        }));
                        // Classification 0 with neither red flag set, or any classification other
                        // than 0 or 1, still reaches the redraw above and this winner check.
                        MainWindow.pMainWindow.AutomaticDecisionContext(true);//自动胜利判定
                    }
                    else if (judgeNumber == 2)
                    {
                        //技术分
                        int score = MatchRoundRuleDetermineContext.Instance.rulesPoints.JudgeLeftTechPoints;
                        // Judge 2's red turning kick mirrors judge 1's, including the copy into
                        // judge 3's cell.
                        tempRedJudgeScoreContent.IsJudge2 = true;
                        tempRedJudgeScoreContent.judges2 = score.ToString();
                        tempRedJudgeScoreContent.judge2 = "2";
                        tempRedJudgeScoreContent.judge2Background = new SolidColorBrush(Colors.Green);
                        tempRedJudgeScoreContent.Corner = 2;
                        tempRedJudgeScoreContent.imagepath = "/Images/MYT.png";
                        tempRedJudgeScoreContent.IsGetScore = true;
                        if (judgeNumOption == 3)
                        {
                            tempRedJudgeScoreContent.IsJudge3 = true;
                            tempRedJudgeScoreContent.judges3 = score.ToString();
                            tempRedJudgeScoreContent.judge3 = "3";
                            tempRedJudgeScoreContent.judge3Background = new SolidColorBrush(Colors.Green);
                        }
                        if (DoubleHelper.GetMatchClassification() == 0)
                        {
                            if (pro_red_head)
                            {
                                ReflectionUtils.SetValue(MatchRoundRuleDetermineContext.Instance.temp_RedAthletesScore, "HeadTechScores", score);
                            }
                            else if (pro_red_body)
                            {
                                ReflectionUtils.SetValue(MatchRoundRuleDetermineContext.Instance.temp_RedAthletesScore, "BodyTechSocres", score);
                            }
                        }
                        else if (DoubleHelper.GetMatchClassification() == 1)
                        {
                            int pscore = MatchRoundRuleDetermineContext.Instance.rulesPoints.JudgeLeftBottomPoints;//拳击分
                            ReflectionUtils.SetValue(MatchRoundRuleDetermineContext.Instance.temp_RedAthletesScore, "PunchScores", pscore);
                        }
                        MainWindow.pMainWindow.Dispatcher.Invoke(new Action(() =>
                        {
                            // Only the red label is redrawn; the blue side is left untouched by
                            // any red input.
                            MainWindow.pMainWindow.redScoreLabel.Text = MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesScore.ToString();
                        }));
                        MainWindow.pMainWindow.AutomaticDecisionContext(true);//自动胜利判定
                    }
                    else if (judgeNumber == 3)
                    {
                        // Only scores with three judges configured. It marks judges 1, 2 and 3
                        // with the same value.
                        if(judgeNumOption==3)
                        {
                            //技术分
                            int score = MatchRoundRuleDetermineContext.Instance.rulesPoints.JudgeLeftTechPoints;
                            // The three red cells are filled before anything is stored, so the
                            // cells change even if the write below throws.
                            tempRedJudgeScoreContent.IsJudge3 = true;
                            tempRedJudgeScoreContent.judges3 = score.ToString();
                            tempRedJudgeScoreContent.judge3 = "3";
                            tempRedJudgeScoreContent.judge3Background = new SolidColorBrush(Colors.Green);
                            tempRedJudgeScoreContent.Corner = 2;
                            tempRedJudgeScoreContent.imagepath = "/Images/MYT.png";
                            tempRedJudgeScoreContent.IsGetScore = true;
                            tempRedJudgeScoreContent.IsJudge1 = true;
                            tempRedJudgeScoreContent.judges1 = score.ToString();
                            tempRedJudgeScoreContent.judge1 = "1";
                            tempRedJudgeScoreContent.judge1Background = new SolidColorBrush(Colors.Green);
                            tempRedJudgeScoreContent.IsJudge2 = true;
                            tempRedJudgeScoreContent.judges2 = score.ToString();
                            tempRedJudgeScoreContent.judge2 = "2";
                            tempRedJudgeScoreContent.judge2Background = new SolidColorBrush(Colors.Green);
                            // The store rules match the red judge 1 and 2 branches, applied once.
                            if (DoubleHelper.GetMatchClassification() == 0)
                            {
                                if (pro_red_head)
                                {
                                    ReflectionUtils.SetValue(MatchRoundRuleDetermineContext.Instance.temp_RedAthletesScore, "HeadTechScores", score);
                                }
                                else if (pro_red_body)
                                {
                                    ReflectionUtils.SetValue(MatchRoundRuleDetermineContext.Instance.temp_RedAthletesScore, "BodyTechSocres", score);
                                }
                            }
                            else if (DoubleHelper.GetMatchClassification() == 1)
                            {
                                int pscore = MatchRoundRuleDetermineContext.Instance.rulesPoints.JudgeLeftBottomPoints;//拳击分
                                ReflectionUtils.SetValue(MatchRoundRuleDetermineContext.Instance.temp_RedAthletesScore, "PunchScores", pscore);
                            }
                            MainWindow.pMainWindow.Dispatcher.Invoke(new Action(() =>
                            {
                                // As with every branch, the red total shown is read inside the
                                // dispatcher call, after the write above.
                                MainWindow.pMainWindow.redScoreLabel.Text = MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesScore.ToString();
                            }));
                            MainWindow.pMainWindow.AutomaticDecisionContext(true);//自动胜利判定
                        }
                        
                    }
                }
                else if (type == "blueSKick")
                {
                    // The blueSKick branches use the same technical rule value as turning kicks,
                    // but they never consult GetMatchClassification or the pro_blue flags.
                    if (judgeNumber == 1)
                    {

                        //技术分
                        int score = MatchRoundRuleDetermineContext.Instance.rulesPoints.JudgeRightTechPoints;
                        tempBlueJudgeScoreContent.IsJudge1 = true;
                        tempBlueJudgeScoreContent.judges1 = score.ToString();
                        tempBlueJudgeScoreContent.judge1 = "1";
                        tempBlueJudgeScoreContent.judge1Background = new SolidColorBrush(Colors.Purple);
                        tempBlueJudgeScoreContent.Corner = 2;
                        // STECH1.png is shared by both sides for this kind, and MYT.png is shared
                        // the same way for turning kicks. Only judge 3 punches use side-specific
                        // images.
                        tempBlueJudgeScoreContent.imagepath = "/Images/STECH1.png";
                        tempBlueJudgeScoreContent.IsGetScore = true;
                        // With three judges configured, judge 3's cell mirrors the scoring judge,
                        // as it does for turning kicks.
                        if (judgeNumOption == 3)
                        {
                            // Judge 3's cell is mirrored here under the same judgeNumOption check
                            // as for turning kicks, with a purple background.
                            tempBlueJudgeScoreContent.IsJudge3 = true;
                            tempBlueJudgeScoreContent.judges3 = score.ToString();
                            tempBlueJudgeScoreContent.judge3 = "3";
                            tempBlueJudgeScoreContent.judge3Background = new SolidColorBrush(Colors.Purple);
                        }

                        // The score always goes to BodyTechSocres for this kind: there is no head
                        // or body choice and no classification 1 rewrite to PunchScores. With
                        // JudgeRightTechPoints at 2, BodyTechSocres is written with 2 whatever
                        // pro_blue_head holds.
                        ReflectionUtils.SetValue(MatchRoundRuleDetermineContext.Instance.temp_BlueAthletesScore, "BodyTechSocres", score);
                        MainWindow.pMainWindow.Dispatcher.Invoke(new Action(() =>
                        {
                            MainWindow.pMainWindow.blueScoreLabel.Text = MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesScore.ToString();
                        }));
                        // No classification branch comes before this point, so the label refresh
                        // and winner check here always follow an actual write.
                        MainWindow.pMainWindow.AutomaticDecisionContext(true);//自动胜利判定
                    }
                    else if (judgeNumber == 2)
                    {

                        // Judge 2 follows judge 1 for this kind, using the judge 2 fields, and it
                        // also mirrors into judge 3 when three judges are configured.
                        int score = MatchRoundRuleDetermineContext.Instance.rulesPoints.JudgeRightTechPoints;//技术分
                        tempBlueJudgeScoreContent.IsJudge2 = true;
                        tempBlueJudgeScoreContent.judges2 = score.ToString();
                        tempBlueJudgeScoreContent.judge2 = "2";
                        tempBlueJudgeScoreContent.judge2Background = new SolidColorBrush(Colors.Purple);
                        tempBlueJudgeScoreContent.Corner = 2;
                        tempBlueJudgeScoreContent.imagepath = "/Images/STECH1.png";
                        tempBlueJudgeScoreContent.IsGetScore = true;
                        if (judgeNumOption == 3)
                        {
                            tempBlueJudgeScoreContent.IsJudge3 = true;
                            tempBlueJudgeScoreContent.judges3 = score.ToString();
                            tempBlueJudgeScoreContent.judge3 = "3";
                            tempBlueJudgeScoreContent.judge3Background = new SolidColorBrush(Colors.Purple);
                        }

                        // As for judge 1, the store target is fixed as BodyTechSocres.
                        ReflectionUtils.SetValue(MatchRoundRuleDetermineContext.Instance.temp_BlueAthletesScore, "BodyTechSocres", score);
                        MainWindow.pMainWindow.Dispatcher.Invoke(new Action(() =>
                        {
                            MainWindow.pMainWindow.blueScoreLabel.Text = MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesScore.ToString();
                        }));
                        MainWindow.pMainWindow.AutomaticDecisionContext(true);//自动胜利判定
                    }
                    else if (judgeNumber == 3)
                    {
                        // Only scores with three judges configured. All three judge cells are
                        // filled in purple, and the value is stored once under BodyTechSocres.
                        if(judgeNumOption==3)
                        {
                            int score = MatchRoundRuleDetermineContext.Instance.rulesPoints.JudgeRightTechPoints;//技术分
                            tempBlueJudgeScoreContent.IsJudge3 = true;
                            tempBlueJudgeScoreContent.judges3 = score.ToString();
                            tempBlueJudgeScoreContent.judge3 = "3";
                            // The purple brushes replace any earlier background in all three
                            // cells, including a yellow one left from a punch.
                            tempBlueJudgeScoreContent.judge3Background = new SolidColorBrush(Colors.Purple);
                            tempBlueJudgeScoreContent.Corner = 2;
                            tempBlueJudgeScoreContent.imagepath = "/Images/STECH1.png";
                            tempBlueJudgeScoreContent.IsGetScore = true;
                            tempBlueJudgeScoreContent.IsJudge1 = true;
                            tempBlueJudgeScoreContent.judges1 = score.ToString();
                            tempBlueJudgeScoreContent.judge1 = "1";
                            tempBlueJudgeScoreContent.judge1Background = new SolidColorBrush(Colors.Purple);
                            tempBlueJudgeScoreContent.IsJudge2 = true;
                            tempBlueJudgeScoreContent.judges2 = score.ToString();
                            tempBlueJudgeScoreContent.judge2 = "2";
                            tempBlueJudgeScoreContent.judge2Background = new SolidColorBrush(Colors.Purple);
                            // The single write happens after all three cells are filled.
                            ReflectionUtils.SetValue(MatchRoundRuleDetermineContext.Instance.temp_BlueAthletesScore, "BodyTechSocres", score);
                            MainWindow.pMainWindow.Dispatcher.Invoke(new Action(() =>
                            {
                                MainWindow.pMainWindow.blueScoreLabel.Text = MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes.AthletesScore.ToString();
                            }));
                            MainWindow.pMainWindow.AutomaticDecisionContext(true);//自动胜利判定
                        }
                        
                    }
                }
                else if (type == "redSKick")
                {
                    // Red uses JudgeLeftTechPoints for this kind, writes BodyTechSocres on
                    // temp_RedAthletesScore and redraws redScoreLabel; otherwise it matches the
                    // blue branch.
                    if (judgeNumber == 1)
                    {


                        int score = MatchRoundRuleDetermineContext.Instance.rulesPoints.JudgeLeftTechPoints;//技术分
                        tempRedJudgeScoreContent.IsJudge1 = true;
                        tempRedJudgeScoreContent.judges1 = score.ToString();
                        tempRedJudgeScoreContent.judge1 = "1";
                        tempRedJudgeScoreContent.judge1Background = new SolidColorBrush(Colors.Purple);
                        tempRedJudgeScoreContent.Corner = 2;
                        tempRedJudgeScoreContent.imagepath = "/Images/STECH1.png";
                        tempRedJudgeScoreContent.IsGetScore = true;
                        if (judgeNumOption == 3)
                        {
                            tempRedJudgeScoreContent.IsJudge3 = true;
                            tempRedJudgeScoreContent.judges3 = score.ToString();
                            tempRedJudgeScoreContent.judge3 = "3";
                            tempRedJudgeScoreContent.judge3Background = new SolidColorBrush(Colors.Purple);
                        }
                        // As on blue, neither the pro_red flags nor the classification affect
                        // where this score is stored.
                        ReflectionUtils.SetValue(MatchRoundRuleDetermineContext.Instance.temp_RedAthletesScore, "BodyTechSocres", score);
                        MainWindow.pMainWindow.Dispatcher.Invoke(new Action(() =>
                        {
                            MainWindow.pMainWindow.redScoreLabel.Text = MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesScore.ToString();
                        }));
                        MainWindow.pMainWindow.AutomaticDecisionContext(true);//自动胜利判定
                    }
                    else if (judgeNumber == 2)
                    {

                        // Judge 2 for this red kind mirrors judge 1, including the judge 3 copy
                        // when three judges are configured.
                        int score = MatchRoundRuleDetermineContext.Instance.rulesPoints.JudgeLeftTechPoints;//技术分
                        tempRedJudgeScoreContent.IsJudge2 = true;
                        tempRedJudgeScoreContent.judges2 = score.ToString();
                        tempRedJudgeScoreContent.judge2 = "2";
                        tempRedJudgeScoreContent.judge2Background = new SolidColorBrush(Colors.Purple);
                        tempRedJudgeScoreContent.Corner = 2;
                        tempRedJudgeScoreContent.imagepath = "/Images/STECH1.png";
                        tempRedJudgeScoreContent.IsGetScore = true;
                        if (judgeNumOption == 3)
                        {
                            tempRedJudgeScoreContent.IsJudge3 = true;
                            tempRedJudgeScoreContent.judges3 = score.ToString();
                            tempRedJudgeScoreContent.judge3 = "3";
                            tempRedJudgeScoreContent.judge3Background = new SolidColorBrush(Colors.Purple);
                        }
                        // The same fixed BodyTechSocres target applies to judge 2.
                        ReflectionUtils.SetValue(MatchRoundRuleDetermineContext.Instance.temp_RedAthletesScore, "BodyTechSocres", score);
                        MainWindow.pMainWindow.Dispatcher.Invoke(new Action(() =>
                        {
                            MainWindow.pMainWindow.redScoreLabel.Text = MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesScore.ToString();
                        }));
                        MainWindow.pMainWindow.AutomaticDecisionContext(true);//自动胜利判定
                    }
                    else if (judgeNumber == 3)
                    {
                        // Same three-judge rule as the blue kick above: all three cells are
                        // filled, and the score is stored once.
                        if(judgeNumOption==3)
                        {
                            // Inside the guard, judge 3 fills all three red cells with the same
                            // JudgeLeftTechPoints value; outside it, nothing changes.
                            int score = MatchRoundRuleDetermineContext.Instance.rulesPoints.JudgeLeftTechPoints;//技术分
                            tempRedJudgeScoreContent.IsJudge3 = true;
                            tempRedJudgeScoreContent.judges3 = score.ToString();
                            tempRedJudgeScoreContent.judge3 = "3";
                            tempRedJudgeScoreContent.judge3Background = new SolidColorBrush(Colors.Purple);
                            tempRedJudgeScoreContent.Corner = 2;
                            tempRedJudgeScoreContent.imagepath = "/Images/STECH1.png";
                            tempRedJudgeScoreContent.IsGetScore = true;
                            tempRedJudgeScoreContent.IsJudge1 = true;
                            tempRedJudgeScoreContent.judges1 = score.ToString();
                            tempRedJudgeScoreContent.judge1 = "1";
                            tempRedJudgeScoreContent.judge1Background = new SolidColorBrush(Colors.Purple);
                            tempRedJudgeScoreContent.IsJudge2 = true;
                            tempRedJudgeScoreContent.judges2 = score.ToString();
                            tempRedJudgeScoreContent.judge2 = "2";
                            tempRedJudgeScoreContent.judge2Background = new SolidColorBrush(Colors.Purple);
                            ReflectionUtils.SetValue(MatchRoundRuleDetermineContext.Instance.temp_RedAthletesScore, "BodyTechSocres", score);
                            MainWindow.pMainWindow.Dispatcher.Invoke(new Action(() =>
                            {
                                MainWindow.pMainWindow.redScoreLabel.Text = MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes.AthletesScore.ToString();
                            }));
                            // After this last branch, control falls through to the list refreshes
                            // that follow.
                            MainWindow.pMainWindow.AutomaticDecisionContext(true);//自动胜利判定
                        }
                        
                    }
                }
                // Both lists are refreshed after every call, including calls that matched no
                // branch. The refresh runs on the calling thread rather than through the
                // dispatcher, so it assumes this method runs on the main window's thread.
                MainWindow.pMainWindow.BlueAddScoreListView.Items.Refresh();
                // Items.Refresh rebuilds the view over its current source. The red list therefore
                // redraws whatever its source holds, even when this call only touched the blue
                // side.
                MainWindow.pMainWindow.RedAddScoreListView.Items.Refresh();
            } 
            catch (Exception ex)
            {
                // MatchException.GetError formats the exception for the log. The method then
                // returns normally, so callers never see the failure.
                Log.Error(MatchException.GetError(ex));
            }
        }
    }
}
