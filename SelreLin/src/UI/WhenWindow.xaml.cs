/*
 * Handles the manual score-correction buttons of the point-score window and its cancel and close
 * path. Each add or reduce handler branches on the configured judge count, compared as text: "0"
 * or "1" and "2" pass the change to helper methods, while any other value edits the athlete's
 * score in newGameConfig directly. That direct path logs the signed delta through
 * AddLogParameterToList, bumps addListCount, refreshes both score labels and records an
 * AdjustScoreboard name in an adjuct field. Each side keeps a pending list of entries added in
 * this window and a main list, and a reduce takes its entry from the pending list when it has any,
 * otherwise from the main list. Cancelling, or closing while isGivePoints is false, writes the
 * score and clock snapshot fields back and notifies the main window.
 */
using DMSkin;
using SelreLin.Model;
using SelreLin.Model.AppModel;
using SelreLin.Model.EventModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using SelreLin.Untiy.EventExt;
using SelreLin.Untiy.StateExt;
using SelreLin.Model.AppModel.WT.Enum;
using System.ComponentModel;
using System.Xml.Linq;
using SelreLin.Untiy.Enum;
using Log = SelreLin.Untiy.LogExt.Log;

namespace SelreLin.UI
{
    /// <summary>
    /// PointScoreWindow.xaml 的交互逻辑
    /// </summary>
    public partial class PointScoreWindow : DMSkinWindow
    {
        /// <summary>
        /// Takes one head point from red. With zero, one or two judges the same helper handles it.
        /// For any other count the score drops only when it is at least HeadPoints, so this step
        /// cannot make it negative: HeadScores 3 with HeadPoints 3 becomes 0, while HeadScores 2 is
        /// left unchanged.
        /// </summary>
        private void Red_Head_Reduce_Click(object sender, RoutedEventArgs e)
        {
            // JudgesCount is compared as a string, so any text other than exactly "0", "1" or "2"
            // falls through to the direct-edit branch.
            if (ConfigFile.Equipment.Default.JudgesCount == "1" || ConfigFile.Equipment.Default.JudgesCount == "0")
            {
                JudgmentBeforeRemoveHeadOrBodyPoint("Red", "Head");
            }
            else if (ConfigFile.Equipment.Default.JudgesCount == "2")
            {
                JudgmentBeforeRemoveHeadOrBodyPoint("Red", "Head");
            }
            else
            {
                // int.Parse throws if HeadPoints is not an integer string. The same parse is
                // repeated for the subtraction and for the log entry.
                if (newGameConfig.RedAthletes.AthletesScore.HeadScores >= int.Parse(rulesPoints.HeadPoints))
                {
                    // The adjustment name is set only when a point is actually removed, and it is
                    // set before the score changes.
                    adjuctRedHead = AdjustScoreboard.ADJUST_REMOVE_RED_HEAD.ToString();
                    newGameConfig.RedAthletes.AthletesScore.HeadScores -= int.Parse(rulesPoints.HeadPoints);
                    // The main display list is trimmed only when nothing is pending in this
                    // window. Otherwise the pending entry is dropped further down instead.
                    if (redScoreContents.Count( ) == 0)
                    {
                        // _sc starts from red's working list and is built from scoreRedPoint only
                        // when that list is null or empty.
                        _sc = redMainScoreContents;
                        if (_sc == null || _sc.Count == 0)
                        {
                            _sc = new List<ScoreContent>();
                            // The as cast turns any item that is not a ScoreContent into a null
                            // entry rather than throwing.
                            foreach (var item in scoreRedPoint)
                            {
                                ScoreContent sc = item as ScoreContent;
                                _sc.Add(sc);
                            }
                        }
                        // FindLast picks the most recent head entry, so repeated reductions peel
                        // entries off from the end of the list.
                        ScoreContent lv = _sc.FindLast(b => b.imagepath == @"/Images/NewImages/Helmetlogopink.png");
                        // ScoreContent is a reference type, so when the list was just built from
                        // scoreRedPoint, clearing IsHead also changes the object that
                        // scoreRedPoint holds.
                        if (lv != null) lv.IsHead = false;
                        // With two or more entries the match is removed. A single remaining entry
                        // is kept with an empty image path instead, so this step never empties the
                        // list.
                        if (_sc.Count > 1)
                        {
                            _sc.Remove(lv);
                        }
                        else if (_sc.Count == 1)
                        {
                            _sc[0].imagepath = "";
                        }
                        // Storing _sc back makes a list freshly built from scoreRedPoint the main
                        // list for later reductions.
                        redMainScoreContents = _sc;
                    }

                    //金球比赛：如果是本回合是本点加减分增加扣分，那么黄金点识别总次数需扣1
                    if (MainWindow.IsGoldenMatch)
                    {
                        MatchRoundRuleDetermineContext.Instance.GoldenRedHitCount -= 1;
                    }
                    // The red hit counter drops by one on every successful head reduction, golden
                    // match or not. Init restores it from redHitCount when the window closes
                    // without giving points.
                    MatchRoundRuleDetermineContext.Instance.RedHitCount -= 1;
                    // Red's delta goes in the seventh numeric slot, here as negative HeadPoints.
                    // Blue handlers use the slot before it.
                    AddLogParameterToList("RED_HEAD_POINT", 0, 0, 0, 0, 0, 0, -int.Parse(rulesPoints.HeadPoints), "", false, 0);
                }
                // The counter and both labels are updated even when the score was too low to
                // reduce.
                addListCount++;
                BlueScoreLabel.Text = newGameConfig.BlueAthletes.AthletesScore.ToString();
                RedScoreLabel.Text = newGameConfig.RedAthletes.AthletesScore.ToString();
                // A pending red head entry added in this window is removed by image path. Find
                // returns the first match, not the last.
                if (redScoreContents.Count( ) > 0)
                {
                    ScoreContent dt = redScoreContents.Find(red => red.imagepath == @"/Images/NewImages/Helmetlogopink.png");
                    if (dt != null) dt.IsHead = false;
                    redScoreContents.Remove(dt);
                }
            }
        }

        /// <summary>
        /// Takes one body technical point from blue. The direct branch follows the same steps as
        /// the red head reduction, but it matches MYT.png entries, clears no flag and leaves the
        /// hit counters alone. Two judges use AddTechPointToScoreContentListWhen2Judges rather than
        /// the shared helper.
        /// </summary>
        private void Blue_Body_Tech_Reduce_Click ( object sender, RoutedEventArgs e )
        {
            if ( ConfigFile.Equipment.Default.JudgesCount == "1" || ConfigFile.Equipment.Default.JudgesCount == "0" )
            {
                AddTechPointToScoreContentList( "Blue", "BlueBodyTech", "Remove" );
            }
            else if ( ConfigFile.Equipment.Default.JudgesCount == "2" )
            {
                AddTechPointToScoreContentListWhen2Judges( "Blue", "BlueBodyTech", "Remove" );
            }
            else
            {
                // The score is reduced only when it covers one step: BodyTechSocres 4 with
                // BodyTechPoints 2 becomes 2, while 1 with step 2 is left as is.
                if ( newGameConfig.BlueAthletes.AthletesScore.BodyTechSocres >= int.Parse( rulesPoints.BodyTechPoints ) )
                {
                    adjuctBlueTBody = AdjustScoreboard.ADJUST_REMOVE_BLUE_TBODY.ToString();
                    newGameConfig.BlueAthletes.AthletesScore.BodyTechSocres -= int.Parse( rulesPoints.BodyTechPoints );
                    if (blueScoreContents.Count( ) == 0)
                    {
                        // _sc starts from blue's working list and is rebuilt from scoreBluePoint
                        // only when that list is null or empty.
                        _sc = blueMainScoreContents;
                        if (_sc == null || _sc.Count == 0)
                        {
                            _sc = new List<ScoreContent>();
                            foreach (var item in scoreBluePoint)
                            {
                                ScoreContent sc = item as ScoreContent;
                                _sc.Add(sc);
                            }
                        }
                        //隐藏主界面图片
                        ScoreContent lv = _sc.FindLast(b => b.imagepath == @"/Images/MYT.png");
                        // As in the head case, two or more entries lose the last MYT.png match,
                        // and a lone entry has its image path blanked but stays in the list.
                        if (_sc.Count > 1)
                        {
                            _sc.Remove(lv);
                        }
                        else if (_sc.Count == 1)
                        {
                            _sc[0].imagepath = "";
                        }
                        blueMainScoreContents = _sc;
                    }
                    // Blue's delta, here negative, goes in the sixth numeric slot of the log
                    // parameters.
                    AddLogParameterToList( "BLUE_BODY_TECH_POINT", 0, 0, 0, 0, 0, -int.Parse( rulesPoints.BodyTechPoints ), 0, "", false, 0 );
                }
                addListCount++;
                BlueScoreLabel.Text = newGameConfig.BlueAthletes.AthletesScore.ToString( );
                RedScoreLabel.Text = newGameConfig.RedAthletes.AthletesScore.ToString( );
                if (blueScoreContents.Count > 0)
                {
                    // A pending blue entry matches either BlueTech.png or MYT.png, so both kinds
                    // can be taken back here.
                    ScoreContent dt = blueScoreContents.Find(blue => blue.imagepath == @"/Images/BlueTech.png" || blue.imagepath == @"/Images/MYT.png");
                    blueScoreContents.Remove(dt);
                }
            }
        }

        /// <summary>
        /// Adds one body technical point to blue. In the direct branch the score rises by
        /// BodyTechPoints with no upper check. An MYT.png entry is queued on blue's pending list,
        /// so a later reduce removes it before touching the main list.
        /// </summary>
        private void Blue_Body_Tech_Add_Click ( object sender, RoutedEventArgs e )
        {
            if ( ConfigFile.Equipment.Default.JudgesCount == "1" || ConfigFile.Equipment.Default.JudgesCount == "0" )
            {
                AddTechPointToScoreContentList( "Blue", "BlueBodyTech", "Add" );
            }
            else if ( ConfigFile.Equipment.Default.JudgesCount == "2" )
            {
                AddTechPointToScoreContentListWhen2Judges( "Blue", "BlueBodyTech", "Add" );
            }
            else
            {
                newGameConfig.BlueAthletes.AthletesScore.BodyTechSocres += int.Parse( rulesPoints.BodyTechPoints );
                AddLogParameterToList( "BLUE_BODY_TECH_POINT", 0, 0, 0, 0, 0, int.Parse( rulesPoints.BodyTechPoints ), 0, "", false, 0 );
                addListCount++;
                BlueScoreLabel.Text = newGameConfig.BlueAthletes.AthletesScore.ToString();
                RedScoreLabel.Text = newGameConfig.RedAthletes.AthletesScore.ToString();

                // Blue entries set IsRightJudge1 and red ones set IsJudge1. judges1 holds "2" as
                // text, and IsGetScore marks the entry as scoring.
                ScoreContent sc = new ScoreContent
                {
                    IsRightJudge1 = true, judges1 = "2", imagepath = @"/Images/MYT.png", IsGetScore = true
                };
                blueScoreContents.Add( sc );
                // On the add path the adjustment name is written after the entry has been queued.
                adjuctBlueTBody = AdjustScoreboard.ADJUST_ADD_BLUE_TBODY.ToString( );
            }
        }

        /// <summary>
        /// Same as the blue body technical add, but for red. It also appends the RedAddTechBody
        /// resource text to reasonList.
        /// </summary>
        private void Red_Body_Tech_Add_Click ( object sender, RoutedEventArgs e )
        {
            if ( ConfigFile.Equipment.Default.JudgesCount == "1" || ConfigFile.Equipment.Default.JudgesCount == "0" )
            {
                AddTechPointToScoreContentList( "Red", "RedBodyTech", "Add" );
            }
            else if ( ConfigFile.Equipment.Default.JudgesCount == "2" )
            {
                AddTechPointToScoreContentListWhen2Judges( "Red", "RedBodyTech", "Add" );
            }
            else
            {
                newGameConfig.RedAthletes.AthletesScore.BodyTechSocres += int.Parse( rulesPoints.BodyTechPoints );
                AddLogParameterToList( "RED_BODY_TECH_POINT", 0, 0, 0, 0, 0, 0, int.Parse( rulesPoints.BodyTechPoints ), "", false, 0 );
                // TryFindResource returns null for a missing key, and ToString on that result
                // would then throw.
                reasonList.Add(this.TryFindResource("RedAddTechBody").ToString());
                addListCount++;
                BlueScoreLabel.Text = newGameConfig.BlueAthletes.AthletesScore.ToString();
                RedScoreLabel.Text = newGameConfig.RedAthletes.AthletesScore.ToString();
                ScoreContent sc = new ScoreContent
                {
                    IsJudge1 = true, judges1 = "2", imagepath = @"/Images/MYT.png", IsGetScore = true
                };
                redScoreContents.Add( sc );
                adjuctRedTBody = AdjustScoreboard.ADJUST_ADD_RED_TBODY.ToString( );
            }
        }

        /// <summary>
        /// Red counterpart of the blue body technical reduction. It works on redScoreContents,
        /// redMainScoreContents or scoreRedPoint, and the direct path does not touch the hit
        /// counters.
        /// </summary>
        private void Red_Body_Tech_Reduce_Click ( object sender, RoutedEventArgs e )
        {
            if ( ConfigFile.Equipment.Default.JudgesCount == "1" || ConfigFile.Equipment.Default.JudgesCount == "0" )
            {
                AddTechPointToScoreContentList( "Red", "RedBodyTech", "Remove" );
            }
            else if ( ConfigFile.Equipment.Default.JudgesCount == "2" )
            {
                AddTechPointToScoreContentListWhen2Judges( "Red", "RedBodyTech", "Remove" );
            }
            else
            {
                // Reduction happens only when BodyTechSocres is at least one BodyTechPoints step,
                // which keeps this subtraction from going below zero.
                if ( newGameConfig.RedAthletes.AthletesScore.BodyTechSocres >= int.Parse( rulesPoints.BodyTechPoints ) )
                {
                    adjuctRedTBody = AdjustScoreboard.ADJUST_REMOVE_RED_TBODY.ToString( );
                    newGameConfig.RedAthletes.AthletesScore.BodyTechSocres -= int.Parse( rulesPoints.BodyTechPoints );
                    if (redScoreContents.Count( ) == 0)
                    {
                        _sc = redMainScoreContents;
                        if (_sc == null || _sc.Count == 0)
                        {
                            _sc = new List<ScoreContent>();
                            foreach (var item in scoreRedPoint)
                            {
                                ScoreContent sc = item as ScoreContent;
                                _sc.Add(sc);
                            }
                        }
                        ScoreContent lv = _sc.FindLast(b => b.imagepath == @"/Images/MYT.png");
                        if (_sc.Count > 1)
                        {
                            _sc.Remove(lv);
                        }
                        else if (_sc.Count == 1)
                        {
                            _sc[0].imagepath = "";
                        }
                        redMainScoreContents = _sc;
                    }
                    AddLogParameterToList( "RED_BODY_TECH_POINT", 0, 0, 0, 0, 0, 0, -int.Parse( rulesPoints.BodyTechPoints ), "", false, 0 );
                }
                addListCount++;
                BlueScoreLabel.Text = newGameConfig.BlueAthletes.AthletesScore.ToString();
                RedScoreLabel.Text = newGameConfig.RedAthletes.AthletesScore.ToString();
                if (redScoreContents.Count > 0)
                {
                    // Red pending entries match RedTech.png or MYT.png.
                    ScoreContent dt = redScoreContents.Find(red => red.imagepath == @"/Images/RedTech.png" || red.imagepath == @"/Images/MYT.png");
                    redScoreContents.Remove(dt);
                }
            }
        }

        /// <summary>
        /// Same removal steps as the blue body technical reduce, but checked against HeadTechScores
        /// and HeadTechPoints. Both paths look for MYT.png, so a head technical reduce can remove
        /// an entry that a body technical add queued.
        /// </summary>
        private void Blue_Head_Tech_Reduce_Click ( object sender, RoutedEventArgs e )
        {
            if ( ConfigFile.Equipment.Default.JudgesCount == "1" || ConfigFile.Equipment.Default.JudgesCount == "0" )
            {
                AddTechPointToScoreContentList( "Blue", "BlueHeadTech", "Remove" );
            }
            else if ( ConfigFile.Equipment.Default.JudgesCount == "2" )
            {
                AddTechPointToScoreContentListWhen2Judges( "Blue", "BlueHeadTech", "Remove" );
            }
            else
            {
                // With HeadTechScores 6 and HeadTechPoints 3 the score becomes 3. With 2 it is
                // left unchanged and nothing is logged.
                if ( newGameConfig.BlueAthletes.AthletesScore.HeadTechScores >= int.Parse( rulesPoints.HeadTechPoints ) )
                {
                    adjuctBlueTHead = AdjustScoreboard.ADJUST_REMOVE_BLUE_THEAD.ToString( );
                    newGameConfig.BlueAthletes.AthletesScore.HeadTechScores -= int.Parse( rulesPoints.HeadTechPoints );
                    if (blueScoreContents.Count( ) == 0)
                    {
                        _sc = blueMainScoreContents;
                        if (_sc == null || _sc.Count == 0)
                        {
                            _sc = new List<ScoreContent>();
                            foreach (var item in scoreBluePoint)
                            {
                                ScoreContent sc = item as ScoreContent;
                                _sc.Add(sc);
                            }
                        }
                        //隐藏主界面图片
                        ScoreContent lv = _sc.FindLast(b => b.imagepath == @"/Images/MYT.png");
                        if (_sc.Count > 1)
                        {
                            _sc.Remove(lv);
                        }
                        else if (_sc.Count == 1)
                        {
                            _sc[0].imagepath = "";
                        }
                        blueMainScoreContents = _sc;
                    }
                    AddLogParameterToList( "BLUE_HEAD_TECH_POINT", 0, 0, 0, 0, 0, -int.Parse( rulesPoints.HeadTechPoints ), 0, "", false, 0 );
                }
                addListCount++;
                BlueScoreLabel.Text = newGameConfig.BlueAthletes.AthletesScore.ToString();
                RedScoreLabel.Text = newGameConfig.RedAthletes.AthletesScore.ToString();
                if (blueScoreContents.Count > 0)
                {
                    ScoreContent dt = blueScoreContents.Find(blue => blue.imagepath == @"/Images/BlueTech.png" || blue.imagepath == @"/Images/MYT.png");
                    blueScoreContents.Remove(dt);
                }
            }
        }

        /// <summary>
        /// Adds one head technical point to blue. The direct branch raises HeadTechScores, logs the
        /// positive delta in blue's slot and queues an MYT.png entry like the body technical add.
        /// </summary>
        private void Blue_Head_Tech_Add_Click ( object sender, RoutedEventArgs e )
        {
            if ( ConfigFile.Equipment.Default.JudgesCount == "1" || ConfigFile.Equipment.Default.JudgesCount == "0" )
            {
                AddTechPointToScoreContentList( "Blue", "BlueHeadTech", "Add" );
            }
            else if ( ConfigFile.Equipment.Default.JudgesCount == "2" )
            {
                AddTechPointToScoreContentListWhen2Judges( "Blue", "BlueHeadTech", "Add" );
            }
            else
            {
                newGameConfig.BlueAthletes.AthletesScore.HeadTechScores += int.Parse( rulesPoints.HeadTechPoints );
                AddLogParameterToList( "BLUE_HEAD_TECH_POINT", 0, 0, 0, 0, 0, int.Parse( rulesPoints.HeadTechPoints ), 0, "", false, 0 );
                addListCount++;
                BlueScoreLabel.Text = newGameConfig.BlueAthletes.AthletesScore.ToString();
                RedScoreLabel.Text = newGameConfig.RedAthletes.AthletesScore.ToString();

                ScoreContent sc = new ScoreContent
                {
                    IsRightJudge1 = true, judges1 = "2", imagepath = @"/Images/MYT.png", IsGetScore = true
                };
                blueScoreContents.Add( sc );
                adjuctBlueTHead = AdjustScoreboard.ADJUST_ADD_BLUE_THEAD.ToString( );
            }
        }

        /// <summary>
        /// Red head technical add. Unlike the red body technical add, it writes nothing to
        /// reasonList.
        /// </summary>
        private void Red_Head_Tech_Add_Click ( object sender, RoutedEventArgs e )
        {
            if ( ConfigFile.Equipment.Default.JudgesCount == "1" || ConfigFile.Equipment.Default.JudgesCount == "0" )
            {
                AddTechPointToScoreContentList( "Red", "RedHeadTech", "Add" );
            }
            else if ( ConfigFile.Equipment.Default.JudgesCount == "2" )
            {
                AddTechPointToScoreContentListWhen2Judges( "Red", "RedHeadTech", "Add" );
            }
            else
            {
                newGameConfig.RedAthletes.AthletesScore.HeadTechScores += int.Parse( rulesPoints.HeadTechPoints );
                AddLogParameterToList( "RED_HEAD_TECH_POINT", 0, 0, 0, 0, 0, 0, int.Parse( rulesPoints.HeadTechPoints ), "", false, 0 );
                addListCount++;
                BlueScoreLabel.Text = newGameConfig.BlueAthletes.AthletesScore.ToString();
                RedScoreLabel.Text = newGameConfig.RedAthletes.AthletesScore.ToString();

                ScoreContent sc = new ScoreContent
                {
                    IsJudge1 = true, judges1 = "2", imagepath = @"/Images/MYT.png", IsGetScore = true
                };
                redScoreContents.Add( sc );
                adjuctRedTHead = AdjustScoreboard.ADJUST_ADD_RED_THEAD.ToString( );
            }
        }


        /// <summary>
        /// Discards every change made in this window. It clears the temporary log list, resets
        /// isGivePoints and writes each snapshot field back onto both athletes and the main window
        /// clock.
        /// </summary>
        private void CancelChangeScoreButton_Click(object sender, RoutedEventArgs e)
        {
            TempLogList.Clear();
            isGivePoints = false;
            MainWindow.gameMinute = roundMinute;
            MainWindow.gameSecond = roundSecond;
            newGameConfig.BlueAthletes.AthletesScore.BodyScores = blueBodyScore;
            newGameConfig.BlueAthletes.AthletesScore.BodyTechSocres = blueBodyTechScore;
            newGameConfig.BlueAthletes.AthletesScore.HeadScores = blueHeadScore;
            newGameConfig.BlueAthletes.AthletesScore.HeadTechScores = blueHeadTechScore;
            newGameConfig.BlueAthletes.AthletesScore.PunchScores = bluePunchScore;
            // This must run before GamJeom is restored, because it uses the current value. With
            // GamJeomCount 5, GamJeom 3 and snapshot 1, the count becomes 5 - (3 - 1) = 3 and
            // GamJeom then becomes 1.
            newGameConfig.BlueAthletes.AthletesScore.GamJeomCount -= newGameConfig.BlueAthletes.AthletesScore.GamJeom - blueGamJeomScore;
            newGameConfig.BlueAthletes.AthletesScore.GamJeom = blueGamJeomScore;
            newGameConfig.BlueAthletes.AthletesScore.GoldGamJeom = blueGoldGamJeomScore;
            newGameConfig.RedAthletes.AthletesScore.BodyScores = redBodyScore;
            newGameConfig.RedAthletes.AthletesScore.BodyTechSocres = redBodyTechScore;
            newGameConfig.RedAthletes.AthletesScore.HeadScores = redHeadScore;
            newGameConfig.RedAthletes.AthletesScore.HeadTechScores = redHeadTechScore;
            newGameConfig.RedAthletes.AthletesScore.PunchScores = redPunchScore;
            // Same order rule for red. If GamJeom already equals the snapshot, the difference is
            // zero and the count is left unchanged.
            newGameConfig.RedAthletes.AthletesScore.GamJeomCount -= newGameConfig.RedAthletes.AthletesScore.GamJeom - redGamJeomScore;
            newGameConfig.RedAthletes.AthletesScore.GamJeom = redGamJeomScore;
            newGameConfig.RedAthletes.AthletesScore.GoldGamJeom = redGoldGamJeomScore;

            // When no KyeShi is running on the main interface, the button gets the EndKyeShi text
            // and its click handler is called directly with null sender and args. That handler
            // therefore has to accept nulls.
            if ( MainWindow.isMainInterfaceKyeShiStart )
            {
            }
            else
            {
                BtnKyeShi.Content = this.TryFindResource( "EndKyeShi" ).ToString( );
                BtnKyeShi_OnClick(null, null);
            }

            // The main window receives the restored round time before the IVR flag is cleared and
            // the window closes.
            MyEventArgs e1 = new MyEventArgs(new ChangesScore(roundMinute, roundSecond));
            sendNewScoreToMainWindow(this, e1);
            MainWindow.IsIVR = false;
            JudgeIVRFinalStatus(false);
            this.Close( );
        }

        /// <summary>
        /// Takes CancelEventArgs, the shape of a window Closing handler, and never sets Cancel.
        /// When no points were given, it rolls back the same snapshots as the cancel button and
        /// also the four hit counters that the head reduce changes. A second run after a cancel
        /// leaves GamJeomCount as it is, because the subtracted difference is then zero.
        /// </summary>
        private void Init(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (!isGivePoints)
            {
                // The normal and golden hit counters for both sides return to the values saved in
                // the window's fields.
                MatchRoundRuleDetermineContext.Instance.BlueHitCount = blueHitCount;
                MatchRoundRuleDetermineContext.Instance.RedHitCount = redHitCount;
                MatchRoundRuleDetermineContext.Instance.GoldenBlueHitCount = goldenBlueHitCount;
                MatchRoundRuleDetermineContext.Instance.GoldenRedHitCount = goldenRedHitCount;
                MainWindow.gameMinute = roundMinute;
                MainWindow.gameSecond = roundSecond;
                newGameConfig.BlueAthletes.AthletesScore.BodyScores = blueBodyScore;
                newGameConfig.BlueAthletes.AthletesScore.BodyTechSocres = blueBodyTechScore;
                newGameConfig.BlueAthletes.AthletesScore.HeadScores = blueHeadScore;
                newGameConfig.BlueAthletes.AthletesScore.HeadTechScores = blueHeadTechScore;
                newGameConfig.BlueAthletes.AthletesScore.PunchScores = bluePunchScore;
                newGameConfig.BlueAthletes.AthletesScore.GamJeomCount -= newGameConfig.BlueAthletes.AthletesScore.GamJeom - blueGamJeomScore;
                newGameConfig.BlueAthletes.AthletesScore.GamJeom = blueGamJeomScore;
                newGameConfig.BlueAthletes.AthletesScore.GoldGamJeom = blueGoldGamJeomScore;

                newGameConfig.RedAthletes.AthletesScore.BodyScores = redBodyScore;
                newGameConfig.RedAthletes.AthletesScore.BodyTechSocres = redBodyTechScore;
                newGameConfig.RedAthletes.AthletesScore.HeadScores = redHeadScore;
                newGameConfig.RedAthletes.AthletesScore.HeadTechScores = redHeadTechScore;
                newGameConfig.RedAthletes.AthletesScore.PunchScores = redPunchScore;
                newGameConfig.RedAthletes.AthletesScore.GamJeomCount -= newGameConfig.RedAthletes.AthletesScore.GamJeom - redGamJeomScore;
                newGameConfig.RedAthletes.AthletesScore.GamJeom = redGamJeomScore;
                newGameConfig.RedAthletes.AthletesScore.GoldGamJeom = redGoldGamJeomScore;
                if (MainWindow.isMainInterfaceKyeShiStart)
                {
                }
                else
                {
                    this.BtnKyeShi.Content = this.TryFindResource("EndKyeShi").ToString();
                    this.BtnKyeShi_OnClick(null, null);
                }
                MyEventArgs e1 = new MyEventArgs(new ChangesScore(roundMinute, roundSecond));
                sendNewScoreToMainWindow(this, e1);
                // Unless enumQuate is Second, the main window is sent false with the current
                // enumQuate, which asks it not to show the change-score control.
                if (enumQuate != ChangeScoresEnum.Second)
                {
                    bool isShowChangeScoreControl = false;
                    ChangeEventArgs ce = new ChangeEventArgs(isShowChangeScoreControl, enumQuate);
                    sendChangeScore(this, ce);
                }
                // The IVR flag and final status are cleared last, after both notifications have
                // gone out.
                MainWindow.IsIVR = false;
                JudgeIVRFinalStatus(false);
            }
        }
    }
}
