/*
 * Eight click handlers add or take back para body technical points for the blue and red corners.
 * Body_1 uses PARATurningKickPoints and PunchScores; Body_2 uses PARASpinningKickPoints and
 * BodyTechSocres. Each handler reads Equipment.Default.JudgesCount. For "0" or "1" it hands off to
 * AddTechPointToScoreContentList, and for "2" to AddTechPointToScoreContentListWhen2Judges. For
 * any other value it changes the score in place, writes a log entry, bumps addListCount, refreshes
 * both score labels and keeps the image-marker lists in step. The working list _sc and the marker
 * lists are shared window state, so the red and blue handlers all read and write the same _sc
 * field.
 */
using DMSkin;
using SelreLin.ConfigFile;
using SelreLin.Model.AppModel.WT.Enum;
using SelreLin.Untiy;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using StateExt = SelreLin.Untiy.StateExt;

namespace SelreLin.UI
{
    public partial class PointScoreWindow : DMSkinWindow
    {
        #region 蓝脚分数
        /// <summary>
        /// Takes back one Body_1 technical point from blue. A deduction happens only when
        /// PunchScores is at least PARATurningKickPoints. In that case the newest matching marker
        /// is also removed, from the pending list or, when that list is empty, from the main list.
        /// </summary>
        private void PARA_Blue_Body_1_Tech_Reduce_Click(object sender, RoutedEventArgs e)
        {
            // The judge count is compared as text, so a value such as " 1" or "3" falls through to
            // the in-place branch.
            if (Equipment.Default.JudgesCount == "1" || Equipment.Default.JudgesCount == "0")
            {
                AddTechPointToScoreContentList("Blue", "PARABlueBodyTKickTech", "Remove");

            }
            else if (Equipment.Default.JudgesCount == "2")
            {
                // The two-judge helper gets the key "BlueBodyTech", not the PARA-prefixed key used
                // in the one-judge call above.
                AddTechPointToScoreContentListWhen2Judges("Blue", "BlueBodyTech", "Remove");
            }
            else
            {
                // Worked case with PARATurningKickPoints "2": PunchScores 5 becomes 3, but
                // PunchScores 1 is left alone and nothing is logged or removed. The setting must
                // parse as an integer, because Int32.Parse throws on any other text.
                if (newGameConfig.BlueAthletes.AthletesScore.PunchScores >= Int32.Parse(rulesPoints.PARATurningKickPoints))
                {
                    // The remove flag is set only when points are actually taken, so a refused
                    // deduction leaves the previous adjust state unchanged.
                    adjuctBluePARATBody = AdjustScoreboard.ADJUST_REMOVE_BLUE_PARA_TBODY.ToString();
                    newGameConfig.BlueAthletes.AthletesScore.PunchScores -= Int32.Parse(rulesPoints.PARATurningKickPoints);
                    // At most one marker is taken per deduction. This main-list path runs only
                    // when nothing is pending, and the pending check below then finds the list
                    // still empty.
                    if (blueScoreContents.Count() == 0)
                    {
                        StateExt.ScoreContent _last;
                        // _sc starts from this corner's working list. It is rebuilt from
                        // scoreBluePoint only when that list is null or empty. Items that are not
                        // ScoreContent become null entries through the "as" cast.
                        _sc = blueMainScoreContents;
                        if (_sc == null || _sc.Count == 0)
                        {
                            _sc = new List<StateExt.ScoreContent>();
                            foreach (var item2 in scoreBluePoint)
                            {
                                StateExt.ScoreContent _s = item2 as StateExt.ScoreContent;
                                _sc.Add(_s);
                            }
                        }
                        // FindLast picks the most recent MYT marker and gives null when none
                        // exists.
                        _last = _sc.FindLast(b => b.imagepath == "/Images/MYT.png");

                        // With two or more entries the marker is removed; a lone entry is kept and
                        // only its image is cleared. That lone entry's image is cleared even when
                        // it is not an MYT marker.
                        if (_sc.Count > 1)
                        {
                            _sc.Remove(_last);
                        }
                        else if (_sc.Count == 1)
                        {
                            _sc[0].imagepath = "";
                        }

                        // The edited list becomes blue's main list, so the next deduction starts
                        // from it rather than from scoreBluePoint again.
                        this.blueMainScoreContents = _sc;
                    }
                    if (this.blueScoreContents.Count() > 0)
                    {
                        // Find returns the earliest pending entry showing either BlueTech or MYT.
                        // A pending MYT is therefore taken in the order it was added, unlike the
                        // newest-first FindLast above.
                        StateExt.ScoreContent blueBody_b = this.blueScoreContents.Find(blue => blue.imagepath == "/Images/BlueTech.png" || blue.imagepath == "/Images/MYT.png");
                        this.blueScoreContents.Remove(blueBody_b);
                    }

                    // The negative amount goes in the blue position of the log arguments, and the
                    // red position stays 0.
                    AddLogParameterToList("BLUE_BODY_T_TECH_POINT", 0, 0, 0, 0, 0, -Int32.Parse(rulesPoints.PARATurningKickPoints), 0, "", false, 0);
                }
                // This counter and the label refresh still run when no points were deducted
                // because the total was too low; a pending marker is only taken with its points.
                addListCount++;
                // Both labels are rebuilt from each AthletesScore's string form, so a change to
                // one corner redraws the pair.
                this.BlueScoreLabel.Text = $"{newGameConfig.BlueAthletes.AthletesScore}";
                this.RedScoreLabel.Text = $"{newGameConfig.RedAthletes.AthletesScore}";
            }
        }

        /// <summary>
        /// Adds one Body_1 technical point to blue. In the in-place branch it also queues an MYT
        /// marker that a later reduce can take back.
        /// </summary>
        private void PARA_Blue_Body_1_Tech_Add_Click(object sender, RoutedEventArgs e)
        {
            if (Equipment.Default.JudgesCount == "1" || Equipment.Default.JudgesCount == "0")
            {
                AddTechPointToScoreContentList("Blue", "PARABlueBodyTKickTech", "Add");

            }
            else if (Equipment.Default.JudgesCount == "2")
            {
                AddTechPointToScoreContentListWhen2Judges("Blue", "BlueBodyTech", "Add");
            }
            else
            {
                // The add has no upper bound, unlike the reduce; each click adds
                // PARATurningKickPoints again.
                newGameConfig.BlueAthletes.AthletesScore.PunchScores += Int32.Parse(rulesPoints.PARATurningKickPoints);
                // Logs the positive amount in the same blue position that the reduce uses with a
                // minus sign.
                AddLogParameterToList("BLUE_BODY_T_TECH_POINT", 0, 0, 0, 0, 0, Int32.Parse(rulesPoints.PARATurningKickPoints), 0, "", false, 0);

                addListCount++;
                this.BlueScoreLabel.Text = $"{newGameConfig.BlueAthletes.AthletesScore}";
                this.RedScoreLabel.Text = $"{newGameConfig.RedAthletes.AthletesScore}";
                // The marker is flagged on IsRightJudge1 with judges1 "2" and IsGetScore. The red
                // handlers set IsJudge1 instead.
                StateExt.ScoreContent blueBody = new StateExt.ScoreContent()
                {
                    IsRightJudge1 = true,
                    judges1 = "2",
                    imagepath = "/Images/MYT.png",
                    IsGetScore = true
                };

                // Pending markers pile up here until a reduce or other code consumes them; each
                // add queues exactly one.
                this.blueScoreContents.Add(blueBody);
                // The add flag is set after the score and marker change, replacing any earlier
                // remove flag for this button pair.
                adjuctBluePARATBody = AdjustScoreboard.ADJUST_ADD_BLUE_PARA_TBODY.ToString();
            }
        }

        #endregion
        #region 红脚分数
        /// <summary>
        /// Red twin of the blue Body_1 reduce. It checks and lowers red's PunchScores and searches
        /// for RedTech or MYT markers in red's lists.
        /// </summary>
        private void PARA_Red_Body_1_Tech_Reduce_Click(object sender, RoutedEventArgs e)
        {
            if (Equipment.Default.JudgesCount == "1" || Equipment.Default.JudgesCount == "0")
            {
                AddTechPointToScoreContentList("Red", "PARARedBodyTKickTech", "Remove");
            }
            else if (Equipment.Default.JudgesCount == "2")
            {
                // The two-judge key is "RedBodyTech", which mirrors blue's non-PARA key.
                AddTechPointToScoreContentListWhen2Judges("Red", "RedBodyTech", "Remove");
            }
            else
            {
                // The same threshold rule applies: red's PunchScores must be at least the
                // turning-kick points, or only the counter and labels change.
                if (newGameConfig.RedAthletes.AthletesScore.PunchScores >= Int32.Parse(rulesPoints.PARATurningKickPoints))
                {
                    adjuctRedPARATBody = AdjustScoreboard.ADJUST_REMOVE_RED_PARA_TBODY.ToString();
                    newGameConfig.RedAthletes.AthletesScore.PunchScores -= Int32.Parse(rulesPoints.PARATurningKickPoints);
                    if (redScoreContents.Count() == 0)
                    {
                        StateExt.ScoreContent _last;
                        // _sc starts from red's working list, filled from scoreRedPoint only when
                        // it is null or empty.
                        _sc = redMainScoreContents;
                        if (_sc == null || _sc.Count == 0)
                        {
                            _sc = new List<StateExt.ScoreContent>();
                            foreach (var item2 in scoreRedPoint)
                            {
                                StateExt.ScoreContent _s = item2 as StateExt.ScoreContent;
                                _sc.Add(_s);
                            }
                        }
                        // FindLast looks for the same MYT image that blue uses; the corners differ
                        // only by which list is searched.
                        _last = _sc.FindLast(b => b.imagepath == "/Images/MYT.png");

                        if (_sc.Count > 1)
                        {
                            _sc.Remove(_last);
                        }
                        else if (_sc.Count == 1)
                        {
                            _sc[0].imagepath = "";
                        }

                        // The result is stored as red's main list. It still passes through the
                        // shared _sc field that the blue handlers also overwrite.
                        this.redMainScoreContents = _sc;
                    }

                    if (this.redScoreContents.Count() > 0)
                    {
                        // The local named blueBody_b holds a red entry here; the first RedTech or
                        // MYT pending entry is removed.
                        StateExt.ScoreContent blueBody_b = this.redScoreContents.Find(red => red.imagepath == "/Images/RedTech.png" || red.imagepath == "/Images/MYT.png");
                        this.redScoreContents.Remove(blueBody_b);
                    }

                    // The negative amount sits one position later than in the blue log call, in
                    // red's slot.
                    AddLogParameterToList("RED_BODY_T_TECH_POINT", 0, 0, 0, 0, 0, 0, -Int32.Parse(rulesPoints.PARATurningKickPoints), "", false, 0);
                }
                addListCount++;
                this.BlueScoreLabel.Text = $"{newGameConfig.BlueAthletes.AthletesScore}";
                this.RedScoreLabel.Text = $"{newGameConfig.RedAthletes.AthletesScore}";
            }
        }

        /// <summary>
        /// Adds one Body_1 technical point to red and, in the in-place branch, queues an MYT marker
        /// on red's pending list.
        /// </summary>
        private void PARA_Red_Body_1_Tech_Add_Click(object sender, RoutedEventArgs e)
        {
            if (Equipment.Default.JudgesCount == "1" || Equipment.Default.JudgesCount == "0")
            {
                AddTechPointToScoreContentList("Red", "PARARedBodyTKickTech", "Add");
            }
            else if (Equipment.Default.JudgesCount == "2")
            {
                AddTechPointToScoreContentListWhen2Judges("Red", "RedBodyTech", "Add");
            }
            else
            {
                newGameConfig.RedAthletes.AthletesScore.PunchScores += Int32.Parse(rulesPoints.PARATurningKickPoints);
                AddLogParameterToList("RED_BODY_T_TECH_POINT", 0, 0, 0, 0, 0, 0, Int32.Parse(rulesPoints.PARATurningKickPoints), "", false, 0);
                addListCount++;
                this.BlueScoreLabel.Text = $"{newGameConfig.BlueAthletes.AthletesScore}";
                this.RedScoreLabel.Text = $"{newGameConfig.RedAthletes.AthletesScore}";
                // Red markers set IsJudge1 where blue markers set IsRightJudge1; judges1,
                // imagepath and IsGetScore match blue's.
                StateExt.ScoreContent redBody = new StateExt.ScoreContent()
                {
                    IsJudge1 = true,
                    judges1 = "2",
                    imagepath = "/Images/MYT.png",
                    IsGetScore = true
                };
                this.redScoreContents.Add(redBody);
                // Marks red's Body_1 adjust state as an add once the point and marker are in
                // place.
                adjuctRedPARATBody = AdjustScoreboard.ADJUST_ADD_RED_PARA_TBODY.ToString();
            }
        }
        #endregion

        #region 蓝脚分数
        /// <summary>
        /// Blue Body_2 reduce. It follows the Body_1 steps but tests and lowers BodyTechSocres by
        /// PARASpinningKickPoints and hunts STECH1 markers instead of MYT.
        /// </summary>
        private void PARA_Blue_Body_2_Tech_Reduce_Click(object sender, RoutedEventArgs e)
        {
            if (Equipment.Default.JudgesCount == "1" || Equipment.Default.JudgesCount == "0")
            {
                AddTechPointToScoreContentList("Blue", "PARABlueBodySKickTech", "Remove");

            }
            else if (Equipment.Default.JudgesCount == "2")
            {
                // The two-judge key for this button is "BlueBodySKickTech".
                AddTechPointToScoreContentListWhen2Judges("Blue", "BlueBodySKickTech", "Remove");
            }
            else
            {
                // Worked case with PARASpinningKickPoints "3": BodyTechSocres 4 becomes 1, while 2
                // is left unchanged.
                if (newGameConfig.BlueAthletes.AthletesScore.BodyTechSocres >= Int32.Parse(rulesPoints.PARASpinningKickPoints))
                {
                    adjuctBluePARASBody = AdjustScoreboard.ADJUST_REMOVE_BLUE_PARA_SBODY.ToString();
                    newGameConfig.BlueAthletes.AthletesScore.BodyTechSocres -= Int32.Parse(rulesPoints.PARASpinningKickPoints);
                    if (blueScoreContents.Count() == 0)
                    {
                        StateExt.ScoreContent _last;
                        _sc = blueMainScoreContents;
                        if (_sc == null || _sc.Count == 0)
                        {
                            _sc = new List<StateExt.ScoreContent>();
                            foreach (var item2 in scoreBluePoint)
                            {
                                StateExt.ScoreContent _s = item2 as StateExt.ScoreContent;
                                _sc.Add(_s);
                            }
                        }
                        // Only STECH1 markers count here, so an MYT marker left by a Body_1 add
                        // stays in the main list.
                        _last = _sc.FindLast(b => b.imagepath == "/Images/STECH1.png");

                        if (_sc.Count > 1)
                        {
                            _sc.Remove(_last);
                        }
                        else if (_sc.Count == 1)
                        {
                            _sc[0].imagepath = "";
                        }

                        this.blueMainScoreContents = _sc;
                    }
                    if (this.blueScoreContents.Count() > 0)
                    {
                        // The pending search accepts BlueTech or STECH1, so a pending BlueTech
                        // entry can be taken by either Body reduce button.
                        StateExt.ScoreContent blueBody_b = this.blueScoreContents.Find(blue => blue.imagepath == "/Images/BlueTech.png" || blue.imagepath == "/Images/STECH1.png");
                        this.blueScoreContents.Remove(blueBody_b);
                    }

                    // Logs under the Body_2 key with the spinning-kick amount negated in the blue
                    // slot.
                    AddLogParameterToList("BLUE_BODY_S_TECH_POINT", 0, 0, 0, 0, 0, -Int32.Parse(rulesPoints.PARASpinningKickPoints), 0, "", false, 0);
                }
                addListCount++;
                this.BlueScoreLabel.Text = $"{newGameConfig.BlueAthletes.AthletesScore}";
                this.RedScoreLabel.Text = $"{newGameConfig.RedAthletes.AthletesScore}";
            }
        }

        /// <summary>
        /// Blue Body_2 add: it raises BodyTechSocres and queues an STECH1 marker in the in-place
        /// branch.
        /// </summary>
        private void PARA_Blue_Body_2_Tech_Add_Click(object sender, RoutedEventArgs e)
        {
            if (Equipment.Default.JudgesCount == "1" || Equipment.Default.JudgesCount == "0")
            {
                AddTechPointToScoreContentList("Blue", "PARABlueBodySKickTech", "Add");
            }
            else if (Equipment.Default.JudgesCount == "2")
            {
                AddTechPointToScoreContentListWhen2Judges("Blue", "BlueBodySKickTech", "Add");
            }
            else
            {
                // Each click adds the spinning-kick points again, with no cap.
                newGameConfig.BlueAthletes.AthletesScore.BodyTechSocres += Int32.Parse(rulesPoints.PARASpinningKickPoints);
                AddLogParameterToList("BLUE_BODY_S_TECH_POINT", 0, 0, 0, 0, 0, Int32.Parse(rulesPoints.PARASpinningKickPoints), 0, "", false, 0);

                addListCount++;
                this.BlueScoreLabel.Text = $"{newGameConfig.BlueAthletes.AthletesScore}";
                this.RedScoreLabel.Text = $"{newGameConfig.RedAthletes.AthletesScore}";
                StateExt.ScoreContent blueBody = new StateExt.ScoreContent()
                {
                    IsRightJudge1 = true,
                    judges1 = "2",
                    imagepath = "/Images/STECH1.png",
                    IsGetScore = true
                };
                // This STECH1 marker is the one the Body_2 reduce looks for in the pending list.
                this.blueScoreContents.Add(blueBody);
                adjuctBluePARASBody = AdjustScoreboard.ADJUST_ADD_BLUE_PARA_SBODY.ToString();
            }
        }

        #endregion
        #region 红脚分数
        /// <summary>
        /// Red Body_2 reduce, mirroring the blue version on red's BodyTechSocres, scoreRedPoint and
        /// red's lists.
        /// </summary>
        private void PARA_Red_Body_2_Tech_Reduce_Click(object sender, RoutedEventArgs e)
        {
            if (Equipment.Default.JudgesCount == "1" || Equipment.Default.JudgesCount == "0")
            {
                AddTechPointToScoreContentList("Red", "PARARedBodySKickTech", "Remove");
            }
            else if (Equipment.Default.JudgesCount == "2")
            {
                AddTechPointToScoreContentListWhen2Judges("Red", "RedBodySKickTech", "Remove");
            }
            else
            {
                // Red's BodyTechSocres must cover the spinning-kick points; otherwise only the
                // counter and labels run.
                if (newGameConfig.RedAthletes.AthletesScore.BodyTechSocres >= Int32.Parse(rulesPoints.PARASpinningKickPoints))
                {
                    adjuctRedPARASBody = AdjustScoreboard.ADJUST_REMOVE_RED_PARA_SBODY.ToString();
                    newGameConfig.RedAthletes.AthletesScore.BodyTechSocres -= Int32.Parse(rulesPoints.PARASpinningKickPoints);
                    if (redScoreContents.Count() == 0)
                    {
                        StateExt.ScoreContent _last;
                        // _sc starts from red's working list, filled from scoreRedPoint only when
                        // it is null or empty.
                        _sc = redMainScoreContents;
                        if (_sc == null || _sc.Count == 0)
                        {
                            _sc = new List<StateExt.ScoreContent>();
                            foreach (var item2 in scoreRedPoint)
                            {
                                StateExt.ScoreContent _s = item2 as StateExt.ScoreContent;
                                _sc.Add(_s);
                            }
                        }
                        // The newest STECH1 marker in red's main list is the one targeted.
                        _last = _sc.FindLast(b => b.imagepath == "/Images/STECH1.png");

                        if (_sc.Count > 1)
                        {
                            _sc.Remove(_last);
                        }
                        else if (_sc.Count == 1)
                        {
                            // A single remaining entry keeps its place but loses its image, so the
                            // main list never shrinks to empty here.
                            _sc[0].imagepath = "";
                        }
                        this.redMainScoreContents = _sc;
                    }

                    if (this.redScoreContents.Count() > 0)
                    {
                        // Takes the first pending RedTech or STECH1 entry; the local is again
                        // named blueBody_b.
                        StateExt.ScoreContent blueBody_b = this.redScoreContents.Find(red => red.imagepath == "/Images/RedTech.png" || red.imagepath == "/Images/STECH1.png");
                        this.redScoreContents.Remove(blueBody_b);
                    }

                    // The negative spinning-kick amount is logged in red's position.
                    AddLogParameterToList("RED_BODY_S_TECH_POINT", 0, 0, 0, 0, 0, 0, -Int32.Parse(rulesPoints.PARASpinningKickPoints), "", false, 0);
                }
                addListCount++;
                this.BlueScoreLabel.Text = $"{newGameConfig.BlueAthletes.AthletesScore}";
                this.RedScoreLabel.Text = $"{newGameConfig.RedAthletes.AthletesScore}";
            }
        }

        /// <summary>
        /// Red Body_2 add: it raises red's BodyTechSocres, logs, refreshes the labels and queues an
        /// STECH1 marker.
        /// </summary>
        private void PARA_Red_Body_2_Tech_Add_Click(object sender, RoutedEventArgs e)
        {
            if (Equipment.Default.JudgesCount == "1" || Equipment.Default.JudgesCount == "0")
            {
                AddTechPointToScoreContentList("Red", "PARARedBodySKickTech", "Add");
            }
            else if (Equipment.Default.JudgesCount == "2")
            {
                AddTechPointToScoreContentListWhen2Judges("Red", "RedBodySKickTech", "Add");
            }
            else
            {
                newGameConfig.RedAthletes.AthletesScore.BodyTechSocres += Int32.Parse(rulesPoints.PARASpinningKickPoints);
                AddLogParameterToList("RED_BODY_S_TECH_POINT", 0, 0, 0, 0, 0, 0, Int32.Parse(rulesPoints.PARASpinningKickPoints), "", false, 0);
                addListCount++;
                this.BlueScoreLabel.Text = $"{newGameConfig.BlueAthletes.AthletesScore}";
                this.RedScoreLabel.Text = $"{newGameConfig.RedAthletes.AthletesScore}";
                StateExt.ScoreContent redBody = new StateExt.ScoreContent()
                {
                    IsJudge1 = true,
                    judges1 = "2",
                    imagepath = "/Images/STECH1.png",
                    IsGetScore = true
                };
                // The queued STECH1 marker can later be removed by the red Body_2 reduce while it
                // is still pending.
                this.redScoreContents.Add(redBody);
                // Records an add for red's Body_2 adjust state, after the score and marker update.
                adjuctRedPARASBody = AdjustScoreboard.ADJUST_ADD_RED_PARA_SBODY.ToString();
            }
        }
        #endregion
    }
}
