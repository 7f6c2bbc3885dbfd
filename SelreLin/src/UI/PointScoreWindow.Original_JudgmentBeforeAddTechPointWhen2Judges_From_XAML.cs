/*
 * Upgrades an already recorded plain score of the blue or red athlete. A body or head score can
 * become a technique, and a body score can become a spinning kick. The method is one part of the
 * score window's partial class and works on state the window holds: a working and a main score
 * list per colour, the athlete totals in newGameConfig, the rule point strings, the addListCount
 * counter and one adjust marker string per score kind. Control goes from colour to score kind,
 * then to the choice of list, the search for the newest eligible entry and an in-place swap. After
 * a swap the total rises, a log entry is added, the counter goes up, the scoreboard is redrawn and
 * the adjust marker is stored, in that order on every path that makes these changes.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using SelreLin.Untiy.StateExt;
using AppModel = SelreLin.Model.AppModel;
using StateExt = SelreLin.Untiy.StateExt;

namespace SelreLin.UI
{
    public partial class PointScoreWindow
    {
        /// <summary>
        /// Turns the newest plain score of one athlete into a technical score once two judges
        /// agree. playerColor must be "Blue" or "Red" and scoreSymbol must be "Body", "Head" or
        /// "BodySKick"; any other value does nothing. Each path has the same shape: look in the
        /// working list first, fall back to the main list only when the working list is empty, swap
        /// the matched entry in place, add points, log, count and refresh the scoreboard.
        /// </summary>
        private void JudgmentBeforeAddTechPointWhen2Judges(String playerColor, string scoreSymbol)
        {
            // String equality here is ordinal and case sensitive, so "blue" or "BLUE" matches
            // neither colour branch, and the call returns without touching any list or total.
            if (playerColor == "Blue")//如果是青色方
                {
                // The three score kinds are tested in turn. A symbol outside them, such as
                // "Punch", falls through every else-if of the blue branch and nothing changes.
                if (scoreSymbol == "Body")//躯干技
                {
                    // An empty working list means nothing has been scored since it was last
                    // cleared, so the base score can only be in the main list.
                    if (blueScoreContents.Count == 0)
                    {
                        // A body score that is already a body technique is skipped, so the same
                        // kick can never be upgraded twice.
                        var isTechPoint = blueMainScoreContents.Where(bsc => bsc.IsBody && !bsc.IsBodyTech).LastOrDefault();
                        // The search runs from the end, so the newest plain body score is the one
                        // upgraded. For example, with entries [Body, Head, Body] it picks index 2.
                        var scIndex = blueMainScoreContents.FindLastIndex(item => item.IsBody && !item.IsBodyTech);
                        // This null check and the -1 check below test the same predicate, so they
                        // either both pass or both fail.
                        if (isTechPoint != null)
                        {
                            // Given the shared predicate, scIndex is -1 only when the main list
                            // holds no plain body score. Since isTechPoint was non-null, this test
                            // passes here.
                            if (scIndex != -1)
                            {
                                // scIndex was found with a predicate that already requires
                                // IsBodyTech to be false, and nothing runs between the search and
                                // this test, so it passes for every index found.
                                if (!blueMainScoreContents[scIndex].IsBodyTech)
                                {
                                    // Both judge flags are set and both judge cells are painted
                                    // green, because this entry only exists once two judges have
                                    // confirmed it.
                                    var tbbTech = new StateExt.ScoreContent()
                                    {
                                        IsRightJudge1 = true,
                                        IsRightJudge2 = true,
                                        judge1 = "1",
                                        judge2 = "2",
                                        judge1Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#00ff00")),
                                        judge2Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#00ff00")),
                                        Corner = 2, imagepath = "/Images/NewImages/trunklogobluesky.png",
                                        IsGetScore = true,
                                        IsBodyTech = true
                                    };
                                    // When the match is the last entry, removing it and adding the
                                    // new one keeps the same position. Otherwise the new entry is
                                    // inserted at the old index so that later entries keep their
                                    // order.
                                    if (scIndex == blueMainScoreContents.Count - 1)
                                    {
                                        // Trace with three entries [Head, Body, Body]: scIndex is
                                        // 2, equal to Count - 1, so index 2 is removed and the new
                                        // entry is appended back at index 2.
                                        blueMainScoreContents.RemoveAt(blueMainScoreContents.Count - 1);
                                        // Add puts tbbTech at the tail, in the slot the removed
                                        // entry just left, so the list has the same length as
                                        // before the call.
                                        blueMainScoreContents.Add(tbbTech);
                                    }
                                    else
                                    {
                                        // Trace with four entries [Body, Body, Head, Head]:
                                        // scIndex is 1, so RemoveAt(1) shifts the two head entries
                                        // down to indexes 1 and 2.
                                        blueMainScoreContents.RemoveAt(scIndex);
                                        // Insert(1) pushes the two head entries back to 2 and 3,
                                        // leaving [Body, BodyTech, Head, Head] with the original
                                        // length of four.
                                        blueMainScoreContents.Insert(scIndex, tbbTech);
                                    }
                                    // Classification 0 adds the normal body-technique points, and
                                    // 1 adds the para turning-kick points. For any other value the
                                    // entry is still replaced, but no points are added, nothing is
                                    // logged and the scoreboard is not refreshed.
                                    if (Untiy.UtilsExt.DoubleHelper.GetMatchClassification() == 0)
                                    {
                                        // rulesPoints holds the values as strings. A value that is
                                        // not an integer throws here, after the list has already
                                        // been changed.
                                        newGameConfig.BlueAthletes.AthletesScore.BodyTechSocres += int.Parse(rulesPoints.BodyTechPoints);
                                        // The blue value goes in the seventh argument and the red
                                        // slot stays 0. The red paths use the mirror order.
                                        AddLogParameterToList("BLUE_BODY_TECH_POINT", 0, 0, 0, 0, 0, int.Parse(rulesPoints.BodyTechPoints), 0, "", false, 0);

                                        // The counter goes up once per logged change, so it stays
                                        // in step with the entries added by AddLogParameterToList.
                                        addListCount++;

                                        // The refresh has to come after the score field changes,
                                        // or the board would show the old total.
                                        ShowBlueAndRedScoreOnScoreboardByChosenGamJeomCondition();

                                        //3號是青色方身體得分  
                                        adjuctBlueTBody = AppModel.WT.Enum.AdjustScoreboard.ADJUST_ADD_BLUE_TBODY.ToString();

                                    }
                                    else if (Untiy.UtilsExt.DoubleHelper.GetMatchClassification() == 1)//如果是残障级
                                    {
                                        // The para value is read from the shared rule context and
                                        // not from the window's rulesPoints field.
                                        int ParaTKValue = int.Parse(MatchRoundRuleDetermineContext.Instance.rulesPoints.PARATurningKickPoints);

                                        // In para matches the turning-kick points are added to
                                        // PunchScores rather than BodyTechSocres, although the log
                                        // label is the same.
                                        newGameConfig.BlueAthletes.AthletesScore.PunchScores += ParaTKValue;
                                        // The logged amount is the same ParaTKValue that was just
                                        // added to PunchScores, so the log and the total agree on
                                        // this path.
                                        AddLogParameterToList("BLUE_BODY_TECH_POINT", 0, 0, 0, 0, 0, ParaTKValue, 0, "", false, 0);
                                        //刷新记分板上的蓝红方分数
                                        addListCount++;

                                        // As on the classification 0 path, this refresh follows
                                        // the score change and the log entry. The adjust marker
                                        // below is stored only after the refresh has run, so this
                                        // refresh runs before the marker changes.
                                        ShowBlueAndRedScoreOnScoreboardByChosenGamJeomCondition();

                                        //蓝方残障级躯干技得分
                                        adjuctBluePARATBody = AppModel.WT.Enum.AdjustScoreboard.ADJUST_ADD_BLUE_PARA_TBODY.ToString();
                                    }
                                }
                            }
                        }
                        else
                        {

                            // This branch runs only when the working list is empty, so this search
                            // over blueScoreContents finds nothing and the warning below is shown.
                            var csbFromTW = blueScoreContents.Where(bsc => bsc.IsBody && !bsc.IsBodyTech).LastOrDefault();
                            // cssinbsc and csbFromTW test the same predicate on the working list,
                            // so a non-null csbFromTW always pairs with an index of at least 0.
                            var cssinbsc = blueScoreContents.FindLastIndex(item => item.IsBody && !item.IsBodyTech);
                            // A null result means no entry of the working list meets the
                            // predicate. Control then goes to the warning in the else branch, and
                            // no total, log or counter changes.
                            if (csbFromTW != null)
                            {
                                if (cssinbsc != -1)
                                {
                                    // The predicate already excluded body techniques, so this test
                                    // passes whenever the index is valid.
                                    if (!blueScoreContents[cssinbsc].IsBodyTech)
                                    {
                                        // The entry built here carries the same flags, judge
                                        // labels, brushes and trunk image as the one built for the
                                        // main list, so a body technique looks the same whichever
                                        // list holds it.
                                        var cbts = new StateExt.ScoreContent()
                                        {
                                            IsRightJudge1 = true,
                                            IsRightJudge2 = true,
                                            judge1 = "1",
                                            judge2 = "2",
                                            judge1Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#00ff00")),
                                            judge2Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#00ff00")),
                                            Corner = 2, imagepath = "/Images/NewImages/trunklogobluesky.png",
                                            IsGetScore = true,
                                            IsBodyTech = true
                                        };

                                        // The last entry is swapped out here rather than the one
                                        // at cssinbsc.
                                        blueScoreContents.RemoveAt(blueScoreContents.Count - 1);
                                        // Removing first and then adding keeps the length
                                        // unchanged. With five working entries, the count is 5
                                        // before and after.
                                        blueScoreContents.Add(cbts);
                                        // GetMatchClassification is called again in the else-if
                                        // below when this test fails, so each comparison reads its
                                        // own result of the call.
                                        if (Untiy.UtilsExt.DoubleHelper.GetMatchClassification() == 0)
                                        {
                                            // Example: with BodyTechSocres at 4 and BodyTechPoints
                                            // holding "2", the total becomes 6. The same string is
                                            // parsed again for the log call on the next line.
                                            newGameConfig.BlueAthletes.AthletesScore.BodyTechSocres += int.Parse(rulesPoints.BodyTechPoints);
                                            // The points are parsed a second time here rather than
                                            // reused from the line above. The log call receives
                                            // that integer in the blue slot.
                                            AddLogParameterToList("BLUE_BODY_TECH_POINT", 0, 0, 0, 0, 0, int.Parse(rulesPoints.BodyTechPoints), 0, "", false, 0);

                                            // addListCount is raised only after
                                            // AddLogParameterToList has returned, so the increment
                                            // never runs for a log call that throws.
                                            addListCount++;

                                            ShowBlueAndRedScoreOnScoreboardByChosenGamJeomCondition();

                                            //3號是青色方身體得分  
                                            adjuctBlueTBody = AppModel.WT.Enum.AdjustScoreboard.ADJUST_ADD_BLUE_TBODY.ToString();

                                        }
                                        else if (Untiy.UtilsExt.DoubleHelper.GetMatchClassification() == 1)//如果是残障级
                                        {
                                            //刷新记分板上的蓝红方分数                                  
                                            int ParaTKValue = int.Parse(MatchRoundRuleDetermineContext.Instance.rulesPoints.PARATurningKickPoints);

                                            // ParaTKValue is parsed once and used for both the
                                            // total and the log, while the classification 0 branch
                                            // parses BodyTechPoints twice.
                                            newGameConfig.BlueAthletes.AthletesScore.PunchScores += ParaTKValue;
                                            AddLogParameterToList("BLUE_BODY_TECH_POINT", 0, 0, 0, 0, 0, ParaTKValue, 0, "", false, 0);

                                            // As in every scoring branch of this method, the
                                            // counter rises exactly once, right after the single
                                            // log call.
                                            addListCount++;

                                            ShowBlueAndRedScoreOnScoreboardByChosenGamJeomCondition();

                                            //蓝方残障级躯干技得分
                                            adjuctBluePARATBody = AppModel.WT.Enum.AdjustScoreboard.ADJUST_ADD_BLUE_PARA_TBODY.ToString();
                                        }
                                    }
                                }
                            }
                            else
                            {

                                // The message text comes from a window resource looked up by key.
                                // ToString throws if the key resolves to nothing.
                                MessageBox.Show(TryFindResource("AdviceThereIsNoRecordOfTrunkPointsFromTheBlueSideSoTrunkTechniquePointsCannotBeAdded").ToString());
                            }
                        }

                    }
                    else
                    {
                        // The working list is not empty, so only it is searched and the main list
                        // is left as it is. If nothing matches, no warning is shown and the call
                        // does nothing.
                        var csbFromTW = blueScoreContents.Where(bsc => bsc.IsBody && !bsc.IsBodyTech).LastOrDefault();
                        // Both searches run from the tail. With working entries [Body, Body,
                        // Head], the index found is 1, the later of the two plain body scores.
                        var cssinbsc = blueScoreContents.FindLastIndex(item => item.IsBody && !item.IsBodyTech);
                        if (csbFromTW != null)
                        {
                            if (cssinbsc != -1)
                            {
                                if (!blueScoreContents[cssinbsc].IsBodyTech)
                                {
                                    // The replacement has IsBodyTech set, so the search predicate
                                    // rejects it on the next call, and that call upgrades the next
                                    // older plain body score instead. Example: working [Body,
                                    // Body]; the first call upgrades index 1, the second index 0,
                                    // and a third finds nothing and returns quietly.
                                    var cbts = new StateExt.ScoreContent()
                                    {
                                        IsRightJudge1 = true,
                                        IsRightJudge2 = true,
                                        judge1 = "1",
                                        judge2 = "2",
                                        judge1Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#00ff00")),
                                        judge2Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#00ff00")),
                                        Corner = 2, imagepath = "/Images/NewImages/trunklogobluesky.png",
                                        IsGetScore = true,
                                        IsBodyTech = true
                                    };

                                    // The removal and insertion at the same index keep every later
                                    // entry in place.
                                    blueScoreContents.RemoveAt(cssinbsc);
                                    // With working entries [Body, Head], cssinbsc is 0.
                                    // RemoveAt(0) leaves [Head], and Insert(0) gives [BodyTech,
                                    // Head].
                                    blueScoreContents.Insert(cssinbsc, cbts);
                                    // The same three-way choice as on the main-list path applies
                                    // here: 0, 1, or no score change at all, although the
                                    // working-list entry has already been swapped.
                                    if (Untiy.UtilsExt.DoubleHelper.GetMatchClassification() == 0)
                                    {
                                        // The working-list path adds to the same athlete total as
                                        // the main-list path, so the list that held the base score
                                        // does not change the points awarded.
                                        newGameConfig.BlueAthletes.AthletesScore.BodyTechSocres += int.Parse(rulesPoints.BodyTechPoints);
                                        // The log label and argument slot match the main-list
                                        // path, so the log entries do not record which of the two
                                        // lists was changed.
                                        AddLogParameterToList("BLUE_BODY_TECH_POINT", 0, 0, 0, 0, 0, int.Parse(rulesPoints.BodyTechPoints), 0, "", false, 0);

                                        // Every branch that logs also raises addListCount exactly
                                        // once right after, and this method keeps that pairing
                                        // throughout.
                                        addListCount++;

                                        ShowBlueAndRedScoreOnScoreboardByChosenGamJeomCondition();

                                        //3號是青色方身體得分  
                                        adjuctBlueTBody = AppModel.WT.Enum.AdjustScoreboard.ADJUST_ADD_BLUE_TBODY.ToString();

                                    }
                                    else if (Untiy.UtilsExt.DoubleHelper.GetMatchClassification() == 1)//如果是残障级
                                    {
                                        // The para value is read through the static Instance
                                        // member at call time, so each call uses whatever rule
                                        // values that instance holds at that moment.
                                        int ParaTKValue = int.Parse(MatchRoundRuleDetermineContext.Instance.rulesPoints.PARATurningKickPoints);

                                        // Example: PunchScores at 3 and a para turning-kick value
                                        // of "2" give 5. BodyTechSocres is left as it was.
                                        newGameConfig.BlueAthletes.AthletesScore.PunchScores += ParaTKValue;
                                        AddLogParameterToList("BLUE_BODY_TECH_POINT", 0, 0, 0, 0, 0, ParaTKValue, 0, "", false, 0);
                                        //刷新记分板上的蓝红方分数
                                        addListCount++;

                                        ShowBlueAndRedScoreOnScoreboardByChosenGamJeomCondition();

                                        //蓝方残障级躯干技得分
                                        adjuctBluePARATBody = AppModel.WT.Enum.AdjustScoreboard.ADJUST_ADD_BLUE_PARA_TBODY.ToString();
                                    }
                                }
                            }
                        }
                    }
                }                
                else if (scoreSymbol == "Head")//头部技
                {
                    // For a head technique the same fallback applies: search the main list only
                    // while the working list is empty.
                    if (blueScoreContents.Count == 0)
                    {
                        // A head score that is already a head technique is excluded, so each head
                        // score can be upgraded at most once.
                        var isTechPoint = blueMainScoreContents.Where(bsc => bsc.IsHead && !bsc.IsHeadTech).LastOrDefault();
                        // With main entries [Head, Body, HeadTech, Head], the search skips the
                        // HeadTech at index 2 and returns index 3. After that upgrade, a second
                        // call returns index 0.
                        var hdIndex = blueMainScoreContents.FindLastIndex(item => item.IsHead && !item.IsHeadTech);
                        if (isTechPoint != null)
                        {
                            if (hdIndex != -1)
                            {
                                // Nothing runs between the search and this test, and the head
                                // predicate already excluded IsHeadTech, so this passes for every
                                // index found.
                                if (!blueMainScoreContents[hdIndex].IsHeadTech)
                                {
                                    // Head technique entries use the helmet image, while both body
                                    // kinds use the trunk image.
                                    var hdbTech = new StateExt.ScoreContent()
                                    {
                                        IsRightJudge1 = true,
                                        IsRightJudge2 = true,
                                        judge1 = "1",
                                        judge2 = "2",
                                        judge1Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#00ff00")),
                                        judge2Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#00ff00")),
                                        Corner = 2, imagepath = "/Images/NewImages/Helmetlogopink.png",
                                        IsGetScore = true,
                                        IsHeadTech = true
                                    };
                                    // Both branches leave the same list shape. For a one-entry
                                    // list [Head], hdIndex 0 equals Count - 1, so the head score
                                    // is removed and the technique appended, leaving [HeadTech].
                                    if (hdIndex == blueMainScoreContents.Count - 1)
                                    {
                                        blueMainScoreContents.RemoveAt(blueMainScoreContents.Count - 1);
                                        blueMainScoreContents.Add(hdbTech);
                                    }
                                    else
                                    {
                                        // For [Head, Body], hdIndex is 0, which is not the last
                                        // index, so the head score is removed and the technique
                                        // reinserted at 0, ahead of the body score.
                                        blueMainScoreContents.RemoveAt(hdIndex);
                                        blueMainScoreContents.Insert(hdIndex, hdbTech);
                                    }

                                    //加分
                                    newGameConfig.BlueAthletes.AthletesScore.HeadTechScores += int.Parse(rulesPoints.HeadTechPoints);
                                    // Head techniques add the same rule value in every match
                                    // classification, because this path does not check the
                                    // classification.
                                    AddLogParameterToList("BLUE_HEAD_TECH_POINT", 0, 0, 0, 0, 0, int.Parse(rulesPoints.HeadTechPoints), 0, "", false, 0);

                                    // The head paths raise the counter with no classification test
                                    // in between, so it rises on every successful head upgrade,
                                    // unlike the body paths.
                                    addListCount++;

                                    // Once the swap is done, this refresh is never skipped,
                                    // because no classification branch sits in front of it.
                                    ShowBlueAndRedScoreOnScoreboardByChosenGamJeomCondition();

                                    //2號是青色方頭部得分  
                                    adjuctBlueTHead = AppModel.WT.Enum.AdjustScoreboard.ADJUST_ADD_BLUE_THEAD.ToString();
                                }
                            }
                        }
                        else
                        {

                            // The working list is empty on this path, so the lookup finds nothing
                            // and the head warning is shown.
                            var hsbFromTW = blueScoreContents.Where(bsc => bsc.IsHead && !bsc.IsHeadTech).LastOrDefault();
                            // hssinbsc is computed from the same head predicate as hsbFromTW, so
                            // the two always agree on whether a match exists.
                            var hssinbsc = blueScoreContents.FindLastIndex(item => item.IsHead && !item.IsHeadTech);
                            if (hsbFromTW != null)
                            {
                                if (hssinbsc != -1)
                                {
                                    if (!blueScoreContents[hssinbsc].IsHeadTech)
                                    {
                                        // The working-list head entry uses the same helmet image,
                                        // judge flags and green brushes as the main-list head
                                        // entry.
                                        var hbts = new StateExt.ScoreContent()
                                        {
                                            IsRightJudge1 = true,
                                            IsRightJudge2 = true,
                                            judge1 = "1",
                                            judge2 = "2",
                                            judge1Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#00ff00")),
                                            judge2Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#00ff00")),
                                            Corner = 2, imagepath = "/Images/NewImages/Helmetlogopink.png",
                                            IsGetScore = true,
                                            IsHeadTech = true
                                        };
                                        // The last entry is replaced here, not the one at
                                        // hssinbsc.
                                        blueScoreContents.RemoveAt(blueScoreContents.Count - 1);
                                        // After RemoveAt and Add, the working list keeps its
                                        // length, and the head technique sits at the tail.
                                        blueScoreContents.Add(hbts);

                                        //加分
                                        newGameConfig.BlueAthletes.AthletesScore.HeadTechScores += int.Parse(rulesPoints.HeadTechPoints);
                                        // The log records the parsed head points in the blue slot,
                                        // the same amount that was just added to HeadTechScores.
                                        AddLogParameterToList("BLUE_HEAD_TECH_POINT", 0, 0, 0, 0, 0, int.Parse(rulesPoints.HeadTechPoints), 0, "", false, 0);

                                        addListCount++;

                                        ShowBlueAndRedScoreOnScoreboardByChosenGamJeomCondition();

                                        //2號是青色方頭部得分  
                                        adjuctBlueTHead = AppModel.WT.Enum.AdjustScoreboard.ADJUST_ADD_BLUE_THEAD.ToString();
                                    }
                                }
                            }
                            else
                            {

                                // MessageBox.Show blocks until the dialog is closed. This warning
                                // is the only outcome of this branch, and no total, log or counter
                                // changes.
                                MessageBox.Show(TryFindResource("AdviceThereIsNoRecordOfHeadPointsFromTheBlueSideSoHeadTechniquePointsCannotBeAdded").ToString());
                            }
                        }

                    }
                    else
                    {
                        // If nothing matches in a non-empty working list, the call ends quietly
                        // without a warning.
                        var hsbFromTW = blueScoreContents.Where(bsc => bsc.IsHead && !bsc.IsHeadTech).LastOrDefault();
                        // Searching from the end picks the latest plain head score in the working
                        // list, and earlier head scores stay untouched until later calls reach
                        // them.
                        var hssinbsc = blueScoreContents.FindLastIndex(item => item.IsHead && !item.IsHeadTech);
                        if (hsbFromTW != null)
                        {
                            if (hssinbsc != -1)
                            {
                                if (!blueScoreContents[hssinbsc].IsHeadTech)
                                {
                                    // The new head entry sets IsHeadTech, so the predicate used
                                    // above rejects it on the next call.
                                    var hbts = new StateExt.ScoreContent()
                                    {
                                        IsRightJudge1 = true,
                                        IsRightJudge2 = true,
                                        judge1 = "1",
                                        judge2 = "2",
                                        judge1Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#00ff00")),
                                        judge2Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#00ff00")),
                                        Corner = 2, imagepath = "/Images/NewImages/Helmetlogopink.png",
                                        IsGetScore = true,
                                        IsHeadTech = true
                                    };

                                    // The match is replaced in place so that later entries keep
                                    // their order.
                                    blueScoreContents.RemoveAt(hssinbsc);
                                    // For working entries [Head, Body, Head], hssinbsc is 2.
                                    // RemoveAt(2) and Insert(2) produce [Head, Body, HeadTech].
                                    blueScoreContents.Insert(hssinbsc, hbts);

                                    //加分
                                    newGameConfig.BlueAthletes.AthletesScore.HeadTechScores += int.Parse(rulesPoints.HeadTechPoints);
                                    AddLogParameterToList("BLUE_HEAD_TECH_POINT", 0, 0, 0, 0, 0, int.Parse(rulesPoints.HeadTechPoints), 0, "", false, 0);

                                    addListCount++;

                                    ShowBlueAndRedScoreOnScoreboardByChosenGamJeomCondition();

                                    //2號是青色方頭部得分  
                                    adjuctBlueTHead = AppModel.WT.Enum.AdjustScoreboard.ADJUST_ADD_BLUE_THEAD.ToString();
                                }
                            }
                        }
                    }
                }
                else if (scoreSymbol == "BodySKick")//旋风踢
                {
                    // The spinning-kick path chooses its list the same way as the body and head
                    // paths: the state of the working list decides, and the main list is used only
                    // as a fallback.
                    if (blueScoreContents.Count == 0)
                    {
                        // A spinning kick may only upgrade a body score that is neither a body
                        // technique nor already a spinning kick, so the two upgrades exclude each
                        // other on the same entry.
                        var isTechPoint = blueMainScoreContents.Where(bsc => bsc.IsBody && !bsc.IsBodyTech && !bsc.IsBodyTechSKick).LastOrDefault();
                        // With main entries [Body, Head, Body], scIndex is 2. After that entry is
                        // upgraded its IsBodyTechSKick is true, so a second call picks index 0.
                        var scIndex = blueMainScoreContents.FindLastIndex(item => item.IsBody && !item.IsBodyTech && !item.IsBodyTechSKick);
                        if (isTechPoint != null)
                        {
                            if (scIndex != -1)
                            {
                                // The double test matches the predicate used to find scIndex, so
                                // for any index found both flags are already false.
                                if (!blueMainScoreContents[scIndex].IsBodyTech && !blueMainScoreContents[scIndex].IsBodyTechSKick)
                                {
                                    // Spinning-kick entries are painted a different colour from
                                    // the green of ordinary techniques, so they stand apart on the
                                    // scoreboard.
                                    var tbbTech = new StateExt.ScoreContent()
                                    {
                                        IsRightJudge1 = true,
                                        IsRightJudge2 = true,
                                        judge1 = "1",
                                        judge2 = "2",
                                        judge1Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#da54e5")),
                                        judge2Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#da54e5")),
                                        Corner = 2, imagepath = "/Images/NewImages/trunklogobluesky.png",
                                        IsGetScore = true,
                                        IsBodyTechSKick = true
                                    };
                                    // Trace with [Body] only: scIndex 0 equals Count - 1, so the
                                    // single entry is removed and the spinning kick appended,
                                    // leaving one entry.
                                    if (scIndex == blueMainScoreContents.Count - 1)
                                    {
                                        blueMainScoreContents.RemoveAt(blueMainScoreContents.Count - 1);
                                        blueMainScoreContents.Add(tbbTech);
                                    }
                                    else
                                    {
                                        // Trace with [Body, Head]: scIndex is 0. RemoveAt(0) gives
                                        // [Head], and Insert(0, tbbTech) restores the length with
                                        // the spinning kick first.
                                        blueMainScoreContents.RemoveAt(scIndex);
                                        blueMainScoreContents.Insert(scIndex, tbbTech);
                                    }
                                    // The logged value comes from the shared rule context, while
                                    // the added score below reads the window's rulesPoints field.
                                    // Both fields hold the para spinning-kick value.
                                    int ParaTKValue = int.Parse(MatchRoundRuleDetermineContext.Instance.rulesPoints.PARASpinningKickPoints);

                                    // The para spinning-kick value is added in every
                                    // classification, because this path does not check it.
                                    newGameConfig.BlueAthletes.AthletesScore.BodyTechSocres += int.Parse(rulesPoints.PARASpinningKickPoints);
                                    // ParaTKValue was parsed before the total line. A value that
                                    // fails to parse in the shared context stops the call after
                                    // the swap and before any total changes. A value that fails in
                                    // rulesPoints stops it after the parse and before the log.
                                    AddLogParameterToList("BLUE_BODY_TECH_POINT", 0, 0, 0, 0, 0, ParaTKValue, 0, "", false, 0);

                                    // addListCount rises here on every spinning-kick upgrade,
                                    // since no classification test sits on this path.
                                    addListCount++;

                                    ShowBlueAndRedScoreOnScoreboardByChosenGamJeomCondition();

                                    //蓝方躯干旋风踢得分
                                    adjuctBluePARASBody = AppModel.WT.Enum.AdjustScoreboard.ADJUST_ADD_BLUE_PARA_SBODY.ToString();
                                }
                            }
                        }
                        else
                        {

                            // The working list is empty on this path, so the trunk warning is
                            // shown.
                            var csbFromTW = blueScoreContents.Where(bsc => bsc.IsBody && !bsc.IsBodyTech && !bsc.IsBodyTechSKick).LastOrDefault();
                            // The working-list search uses the same three-part predicate as the
                            // main-list search above, so body techniques and earlier spinning
                            // kicks are both skipped.
                            var cssinbsc = blueScoreContents.FindLastIndex(item => item.IsBody && !item.IsBodyTech && !item.IsBodyTechSKick);
                            if (csbFromTW != null)
                            {
                                if (cssinbsc != -1)
                                {
                                    if (!blueScoreContents[cssinbsc].IsBodyTech && !blueScoreContents[cssinbsc].IsBodyTechSKick)
                                    {
                                        // This entry repeats the spinning-kick look of the
                                        // main-list entry: the same judge colour, the trunk image
                                        // and IsBodyTechSKick set.
                                        var cbts = new StateExt.ScoreContent()
                                        {
                                            IsRightJudge1 = true,
                                            IsRightJudge2 = true,
                                            judge1 = "1",
                                            judge2 = "2",
                                            judge1Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#da54e5")),
                                            judge2Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#da54e5")),
                                            Corner = 2, imagepath = "/Images/NewImages/trunklogobluesky.png",
                                            IsGetScore = true,
                                            IsBodyTechSKick = true
                                        };

                                        // The last entry is replaced here, not the one at
                                        // cssinbsc.
                                        blueScoreContents.RemoveAt(blueScoreContents.Count - 1);
                                        // Remove-then-add keeps the count. With two working
                                        // entries there are still two afterwards, and the second
                                        // is the spinning kick.
                                        blueScoreContents.Add(cbts);
                                        // Unlike the body path, the spinning kick parses its
                                        // context value right after the swap and before any total
                                        // changes.
                                        int ParaTKValue = int.Parse(MatchRoundRuleDetermineContext.Instance.rulesPoints.PARASpinningKickPoints);


                                        // Example: BodyTechSocres at 2 and PARASpinningKickPoints
                                        // holding "4" give 6. Spinning kicks feed the same
                                        // BodyTechSocres total as ordinary body techniques.
                                        newGameConfig.BlueAthletes.AthletesScore.BodyTechSocres += int.Parse(rulesPoints.PARASpinningKickPoints);
                                        AddLogParameterToList("BLUE_BODY_TECH_POINT", 0, 0, 0, 0, 0, ParaTKValue, 0, "", false, 0);

                                        addListCount++;

                                        ShowBlueAndRedScoreOnScoreboardByChosenGamJeomCondition();

                                        //蓝方躯干旋风踢得分
                                        adjuctBluePARASBody = AppModel.WT.Enum.AdjustScoreboard.ADJUST_ADD_BLUE_PARA_SBODY.ToString();
                                    }
                                }
                            }
                            else
                            {

                                // The spinning-kick path reuses the blue trunk warning resource of
                                // the body path, so the user sees the same message for both.
                                MessageBox.Show(TryFindResource("AdviceThereIsNoRecordOfTrunkPointsFromTheBlueSideSoTrunkTechniquePointsCannotBeAdded").ToString());
                            }
                        }

                    }
                    else
                    {
                        // If nothing matches in a non-empty working list, the call ends without a
                        // warning.
                        var csbFromTW = blueScoreContents.Where(bsc => bsc.IsBody && !bsc.IsBodyTech && !bsc.IsBodyTechSKick).LastOrDefault();
                        // From the tail, with working entries [Body, Body] where the later one is
                        // already a spinning kick, cssinbsc is 0.
                        var cssinbsc = blueScoreContents.FindLastIndex(item => item.IsBody && !item.IsBodyTech && !item.IsBodyTechSKick);
                        if (csbFromTW != null)
                        {
                            if (cssinbsc != -1)
                            {
                                if (!blueScoreContents[cssinbsc].IsBodyTech && !blueScoreContents[cssinbsc].IsBodyTechSKick)
                                {
                                    // Each upgrade builds new SolidColorBrush objects for both
                                    // judge cells, so no brush object is shared between entries.
                                    var cbts = new StateExt.ScoreContent()
                                    {
                                        IsRightJudge1 = true,
                                        IsRightJudge2 = true,
                                        judge1 = "1",
                                        judge2 = "2",
                                        judge1Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#da54e5")),
                                        judge2Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#da54e5")),
                                        Corner = 2, imagepath = "/Images/NewImages/trunklogobluesky.png",
                                        IsGetScore = true,
                                        IsBodyTechSKick = true
                                    };

                                    // The match is replaced at its own index, so the order of the
                                    // list is kept.
                                    blueScoreContents.RemoveAt(cssinbsc);
                                    // Insert at cssinbsc restores the original length. With three
                                    // working entries and cssinbsc at 1, the entry at 2 moves to 1
                                    // and then back to 2.
                                    blueScoreContents.Insert(cssinbsc, cbts);
                                    int ParaTKValue = int.Parse(MatchRoundRuleDetermineContext.Instance.rulesPoints.PARASpinningKickPoints);


                                    newGameConfig.BlueAthletes.AthletesScore.BodyTechSocres += int.Parse(rulesPoints.PARASpinningKickPoints);
                                    AddLogParameterToList("BLUE_BODY_TECH_POINT", 0, 0, 0, 0, 0, ParaTKValue, 0, "", false, 0);

                                    addListCount++;

                                    ShowBlueAndRedScoreOnScoreboardByChosenGamJeomCondition();

                                    //蓝方躯干旋风踢得分
                                    adjuctBluePARASBody = AppModel.WT.Enum.AdjustScoreboard.ADJUST_ADD_BLUE_PARA_SBODY.ToString();
                                }
                            }
                        }
                    }
                }
            }
            else if (playerColor == "Red")//如果是红色方
                {
                // The red paths mirror the blue ones but set IsJudge1 and IsJudge2 instead of the
                // Right variants. They also log into the eighth argument of AddLogParameterToList.
                if (scoreSymbol == "Body")
                {
                    // The main list is searched only when the red working list is empty.
                    if (redScoreContents.Count == 0)
                    {
                        // Red body scores that are already body techniques are skipped, so no
                        // score is upgraded twice.
                        var isTechPoint = redMainScoreContents.Where(bsc => bsc.IsBody && !bsc.IsBodyTech).LastOrDefault();
                        // With red main entries [Body, Body, Head], scIndex is 1, the later plain
                        // body score.
                        var scIndex = redMainScoreContents.FindLastIndex(item => item.IsBody && !item.IsBodyTech);
                        if (isTechPoint != null)
                        {
                            if (scIndex != -1)
                            {
                                if (!redMainScoreContents[scIndex].IsBodyTech)
                                {
                                    // Apart from the judge flags, this entry matches the blue body
                                    // technique field for field, including the trunk image path.
                                    var tbbTech = new StateExt.ScoreContent()
                                    {
                                        IsJudge1 = true,
                                        IsJudge2 = true,
                                        judge1 = "1",
                                        judge2 = "2",
                                        judge1Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#00ff00")),
                                        judge2Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#00ff00")),
                                        Corner = 2, imagepath = "/Images/NewImages/trunklogobluesky.png",
                                        IsGetScore = true,
                                        IsBodyTech = true
                                    };
                                    // Whether the match is last or not, it keeps its position in
                                    // the list.
                                    if (scIndex == redMainScoreContents.Count - 1)
                                    {
                                        // For [Body, Head, Body], scIndex is 2, the last index, so
                                        // the tail is removed and the red technique appended.
                                        redMainScoreContents.RemoveAt(redMainScoreContents.Count - 1);
                                        redMainScoreContents.Add(tbbTech);
                                    }
                                    else
                                    {
                                        // For [Body, Head], scIndex 0 is not the last index.
                                        // RemoveAt(0) and Insert(0) keep the head score at index
                                        // 1.
                                        redMainScoreContents.RemoveAt(scIndex);
                                        redMainScoreContents.Insert(scIndex, tbbTech);
                                    }

                                    // Classification 0 adds the body-technique points and 1 adds
                                    // the para turning-kick points. Any other value replaces the
                                    // entry but adds nothing and does not refresh the scoreboard.
                                    if (Untiy.UtilsExt.DoubleHelper.GetMatchClassification() == 0)
                                    {
                                        // Example: a red BodyTechSocres of 1 with BodyTechPoints
                                        // holding "2" becomes 3. The blue totals are not touched.
                                        newGameConfig.RedAthletes.AthletesScore.BodyTechSocres += int.Parse(rulesPoints.BodyTechPoints);
                                        AddLogParameterToList("RED_BODY_TECH_POINT", 0, 0, 0, 0, 0, 0, int.Parse(rulesPoints.BodyTechPoints), "", false, 0);

                                        addListCount++;

                                        ShowBlueAndRedScoreOnScoreboardByChosenGamJeomCondition();

                                        //13紅色方身體得分
                                        adjuctRedTBody = AppModel.WT.Enum.AdjustScoreboard.ADJUST_ADD_RED_TBODY.ToString();
                                    }
                                    else if (Untiy.UtilsExt.DoubleHelper.GetMatchClassification() == 1)//如果是残障级
                                    {
                                        // The para turning-kick value is parsed before the red
                                        // total changes, so a value that does not parse throws
                                        // when only the list has been swapped.
                                        int ParaTKValue = int.Parse(MatchRoundRuleDetermineContext.Instance.rulesPoints.PARATurningKickPoints);

                                        // In para matches the red turning-kick points go to
                                        // PunchScores.
                                        newGameConfig.RedAthletes.AthletesScore.PunchScores += ParaTKValue;

                                        // The logged red amount is the same ParaTKValue that was
                                        // added to PunchScores.
                                        AddLogParameterToList("RED_BODY_TECH_POINT", 0, 0, 0, 0, 0, 0, ParaTKValue, "", false, 0);

                                        addListCount++;

                                        ShowBlueAndRedScoreOnScoreboardByChosenGamJeomCondition();

                                        //紅色方残障级躯干技得分
                                        adjuctRedPARATBody = AppModel.WT.Enum.AdjustScoreboard.ADJUST_ADD_RED_PARA_TBODY.ToString();
                                    }
                                }
                            }
                        }
                        else
                        {

                            // This runs only when the red working list is empty, so nothing is
                            // found and the warning is shown.
                            var rsbFromTW = redScoreContents.Where(rsc => rsc.IsBody && !rsc.IsBodyTech).LastOrDefault();
                            // rssinbsc comes from the same predicate as rsbFromTW, so a null
                            // rsbFromTW always pairs with -1.
                            var rssinbsc = redScoreContents.FindLastIndex(item => item.IsBody && !item.IsBodyTech);
                            if (rsbFromTW != null)
                            {
                                if (rssinbsc != -1)
                                {
                                    if (!redScoreContents[rssinbsc].IsBodyTech)
                                    {
                                        var rbts = new StateExt.ScoreContent()
                                        {
                                            IsJudge1 = true,
                                            IsJudge2 = true,
                                            judge1 = "1",
                                            judge2 = "2",
                                            judge1Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#00ff00")),
                                            judge2Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#00ff00")),
                                            Corner = 2, imagepath = "/Images/NewImages/trunklogobluesky.png",
                                            IsGetScore = true,
                                            IsBodyTech = true
                                        };

                                        // The last entry is replaced here rather than the one at
                                        // rssinbsc.
                                        redScoreContents.RemoveAt(redScoreContents.Count - 1);
                                        redScoreContents.Add(rbts);
                                        // The classification is tested after the swap, so a
                                        // classification outside 0 and 1 still leaves the swapped
                                        // entry in the list.
                                        if (Untiy.UtilsExt.DoubleHelper.GetMatchClassification() == 0)
                                        {
                                            newGameConfig.RedAthletes.AthletesScore.BodyTechSocres += int.Parse(rulesPoints.BodyTechPoints);
                                            AddLogParameterToList("RED_BODY_TECH_POINT", 0, 0, 0, 0, 0, 0, int.Parse(rulesPoints.BodyTechPoints), "", false, 0);

                                            addListCount++;

                                            ShowBlueAndRedScoreOnScoreboardByChosenGamJeomCondition();

                                            //13紅色方身體得分   
                                            adjuctRedTBody = AppModel.WT.Enum.AdjustScoreboard.ADJUST_ADD_RED_TBODY.ToString();
                                        }
                                        else if (Untiy.UtilsExt.DoubleHelper.GetMatchClassification() == 1)//如果是残障级
                                        {
                                            //刷新记分板上的蓝红方分数                                   
                                            int ParaTKValue = int.Parse(MatchRoundRuleDetermineContext.Instance.rulesPoints.PARATurningKickPoints);

                                            // PunchScores rises by ParaTKValue. For example, 0
                                            // with a value of 2 becomes 2.
                                            newGameConfig.RedAthletes.AthletesScore.PunchScores += ParaTKValue;
                                            AddLogParameterToList("RED_BODY_TECH_POINT", 0, 0, 0, 0, 0, 0, ParaTKValue, "", false, 0);

                                            addListCount++;

                                            ShowBlueAndRedScoreOnScoreboardByChosenGamJeomCondition();

                                            //紅色方残障级躯干技得分
                                            adjuctRedPARATBody = AppModel.WT.Enum.AdjustScoreboard.ADJUST_ADD_RED_PARA_TBODY.ToString();
                                        }
                                    }
                                }
                            }
                            else
                            {

                                // ToString throws if the resource key is missing.
                                MessageBox.Show(TryFindResource("AdviceThereIsNoRecordOfTrunkPointsFromTheRedSideSoTrunkTechniquePointsCannotBeAdded").ToString());
                            }
                        }

                    }
                    else
                    {
                        // If nothing matches, no warning is shown here.
                        var rsbFromTW = redScoreContents.Where(rsc => rsc.IsBody && !rsc.IsBodyTech).LastOrDefault();
                        // The red working list is searched from the end, so with [Body, Head,
                        // Body] rssinbsc is 2.
                        var rssinbsc = redScoreContents.FindLastIndex(item => item.IsBody && !item.IsBodyTech);
                        if (rsbFromTW != null)
                        {
                            if (rssinbsc != -1)
                            {
                                if (!redScoreContents[rssinbsc].IsBodyTech)
                                {
                                    // Each replacement is a fresh ScoreContent, so no property of
                                    // the replaced entry carries over except its position in the
                                    // list.
                                    var rbts = new StateExt.ScoreContent()
                                    {
                                        IsJudge1 = true,
                                        IsJudge2 = true,
                                        judge1 = "1",
                                        judge2 = "2",
                                        judge1Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#00ff00")),
                                        judge2Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#00ff00")),
                                        Corner = 2, imagepath = "/Images/NewImages/trunklogobluesky.png",
                                        IsGetScore = true,
                                        IsBodyTech = true
                                    };

                                    // The match is replaced in place, so later entries keep their
                                    // order.
                                    redScoreContents.RemoveAt(rssinbsc);
                                    // With [Body, Head], rssinbsc is 0. RemoveAt(0) and Insert(0)
                                    // give [BodyTech, Head], and a later call then finds no match
                                    // and returns quietly.
                                    redScoreContents.Insert(rssinbsc, rbts);
                                    if (Untiy.UtilsExt.DoubleHelper.GetMatchClassification() == 0)
                                    {
                                        // Only RedAthletes changes here. No red branch touches the
                                        // blue totals or lists.
                                        newGameConfig.RedAthletes.AthletesScore.BodyTechSocres += int.Parse(rulesPoints.BodyTechPoints);
                                        AddLogParameterToList("RED_BODY_TECH_POINT", 0, 0, 0, 0, 0, 0, int.Parse(rulesPoints.BodyTechPoints), "", false, 0);

                                        addListCount++;

                                        ShowBlueAndRedScoreOnScoreboardByChosenGamJeomCondition();


                                        //13紅色方身體得分   
                                        adjuctRedTBody = AppModel.WT.Enum.AdjustScoreboard.ADJUST_ADD_RED_TBODY.ToString();
                                    }
                                    else if (Untiy.UtilsExt.DoubleHelper.GetMatchClassification() == 1)//如果是残障级
                                    {
                                        //刷新记分板上的蓝红方分数                                   
                                        int ParaTKValue = int.Parse(MatchRoundRuleDetermineContext.Instance.rulesPoints.PARATurningKickPoints);

                                        newGameConfig.RedAthletes.AthletesScore.PunchScores += ParaTKValue;
                                        AddLogParameterToList("RED_BODY_TECH_POINT", 0, 0, 0, 0, 0, 0, ParaTKValue, "", false, 0);

                                        addListCount++;

                                        ShowBlueAndRedScoreOnScoreboardByChosenGamJeomCondition();

                                        //紅色方残障级躯干技得分
                                        adjuctRedPARATBody = AppModel.WT.Enum.AdjustScoreboard.ADJUST_ADD_RED_PARA_TBODY.ToString();
                                    }
                                }
                            }
                        }
                    }
                }
                else if (scoreSymbol == "Head")
                {
                    // For a red head technique the main list is used only while the working list
                    // is empty.
                    if (redScoreContents.Count == 0)
                    {
                        // Like the blue head search, this one ignores head scores already marked
                        // IsHeadTech, so repeated calls work backwards through the older head
                        // scores.
                        var isTechPoint = redMainScoreContents.Where(bsc => bsc.IsHead && !bsc.IsHeadTech).LastOrDefault();
                        var scIndex = redMainScoreContents.FindLastIndex(item => item.IsHead && !item.IsHeadTech);
                        if (isTechPoint != null)
                        {
                            if (scIndex != -1)
                            {
                                if (!redMainScoreContents[scIndex].IsHeadTech)
                                {
                                    // The red head entry uses the helmet image and green judge
                                    // brushes, the same as the blue head technique.
                                    var hdbTech = new StateExt.ScoreContent()
                                    {
                                        IsJudge1 = true,
                                        IsJudge2 = true,
                                        judge1 = "1",
                                        judge2 = "2",
                                        judge1Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#00ff00")),
                                        judge2Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#00ff00")),
                                        Corner = 2, imagepath = "/Images/NewImages/Helmetlogopink.png",
                                        IsGetScore = true,
                                        IsHeadTech = true
                                    };
                                    // With one entry [Head], scIndex 0 equals Count - 1, and the
                                    // list becomes [HeadTech].
                                    if (scIndex == redMainScoreContents.Count - 1)
                                    {
                                        redMainScoreContents.RemoveAt(redMainScoreContents.Count - 1);
                                        redMainScoreContents.Add(hdbTech);
                                    }
                                    else
                                    {
                                        // For [Head, Head], scIndex is 1, the last index. This
                                        // branch runs only when a later entry follows the match,
                                        // as in [Head, Body].
                                        redMainScoreContents.RemoveAt(scIndex);
                                        redMainScoreContents.Insert(scIndex, hdbTech);
                                    }

                                    //加分
                                    newGameConfig.RedAthletes.AthletesScore.HeadTechScores += int.Parse(rulesPoints.HeadTechPoints);
                                    // The red head points are logged once, right after the total
                                    // is raised from the same rule string.
                                    AddLogParameterToList("RED_HEAD_TECH_POINT", 0, 0, 0, 0, 0, 0, int.Parse(rulesPoints.HeadTechPoints), "", false, 0);

                                    addListCount++;

                                    // No classification check sits before this refresh, so every
                                    // red head upgrade redraws the board.
                                    ShowBlueAndRedScoreOnScoreboardByChosenGamJeomCondition();

                                    //12号是红色方头部得分 
                                    adjuctRedTHead = AppModel.WT.Enum.AdjustScoreboard.ADJUST_ADD_RED_THEAD.ToString();
                                }
                            }
                        }
                        else
                        {

                            // The working list is empty here, so the head warning follows.
                            var hrbFromTW = redScoreContents.Where(bsc => bsc.IsHead && !bsc.IsHeadTech).LastOrDefault();
                            // hrssinbsc and hrbFromTW test the same head predicate on the red
                            // working list.
                            var hrssinbsc = redScoreContents.FindLastIndex(item => item.IsHead && !item.IsHeadTech);
                            if (hrbFromTW != null)
                            {
                                if (hrssinbsc != -1)
                                {
                                    if (!redScoreContents[hrssinbsc].IsHeadTech)
                                    {
                                        var hrbts = new StateExt.ScoreContent()
                                        {
                                            IsJudge1 = true,
                                            IsJudge2 = true,
                                            judge1 = "1",
                                            judge2 = "2",
                                            judge1Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#00ff00")),
                                            judge2Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#00ff00")),
                                            Corner = 2, imagepath = "/Images/NewImages/Helmetlogopink.png",
                                            IsGetScore = true,
                                            IsHeadTech = true
                                        };
                                        // The last entry is replaced rather than the one at
                                        // hrssinbsc.
                                        redScoreContents.RemoveAt(redScoreContents.Count - 1);
                                        // Add places the new head technique at the tail, so the
                                        // working count stays the same.
                                        redScoreContents.Add(hrbts);


                                        //加分
                                        newGameConfig.RedAthletes.AthletesScore.HeadTechScores += int.Parse(rulesPoints.HeadTechPoints);
                                        AddLogParameterToList("RED_HEAD_TECH_POINT", 0, 0, 0, 0, 0, 0, int.Parse(rulesPoints.HeadTechPoints), "", false, 0);

                                        addListCount++;

                                        ShowBlueAndRedScoreOnScoreboardByChosenGamJeomCondition();

                                        //12号是红色方头部得分 
                                        adjuctRedTHead = AppModel.WT.Enum.AdjustScoreboard.ADJUST_ADD_RED_THEAD.ToString();
                                    }
                                }
                            }
                            else
                            {

                                // The red head warning uses its own resource key, so its text can
                                // differ from the blue head warning and from the trunk warnings.
                                MessageBox.Show(TryFindResource("AdviceThereIsNoRecordOfHeadPointsFromTheRedSideSoHeadTechniquePointsCannotBeAdded").ToString());
                            }
                        }
                    }
                    else
                    {
                        // If nothing matches, the call ends without a warning.
                        var hrbFromTW = redScoreContents.Where(bsc => bsc.IsHead && !bsc.IsHeadTech).LastOrDefault();
                        // With red working entries [Head, Body], hrssinbsc is 0, even though that
                        // is not the last entry.
                        var hrssinbsc = redScoreContents.FindLastIndex(item => item.IsHead && !item.IsHeadTech);
                        if (hrbFromTW != null)
                        {
                            if (hrssinbsc != -1)
                            {
                                if (!redScoreContents[hrssinbsc].IsHeadTech)
                                {
                                    var hrbts = new StateExt.ScoreContent()
                                    {
                                        IsJudge1 = true,
                                        IsJudge2 = true,
                                        judge1 = "1",
                                        judge2 = "2",
                                        judge1Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#00ff00")),
                                        judge2Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#00ff00")),
                                        Corner = 2, imagepath = "/Images/NewImages/Helmetlogopink.png",
                                        IsGetScore = true,
                                        IsHeadTech = true
                                    };

                                    // RemoveAt(0) on [Head, Body] gives [Body], and the Insert
                                    // below restores the list as [HeadTech, Body].
                                    redScoreContents.RemoveAt(hrssinbsc);
                                    redScoreContents.Insert(hrssinbsc, hrbts);


                                    //加分
                                    newGameConfig.RedAthletes.AthletesScore.HeadTechScores += int.Parse(rulesPoints.HeadTechPoints);
                                    AddLogParameterToList("RED_HEAD_TECH_POINT", 0, 0, 0, 0, 0, 0, int.Parse(rulesPoints.HeadTechPoints), "", false, 0);

                                    addListCount++;

                                    ShowBlueAndRedScoreOnScoreboardByChosenGamJeomCondition();

                                    //12号是红色方头部得分 
                                    adjuctRedTHead = AppModel.WT.Enum.AdjustScoreboard.ADJUST_ADD_RED_THEAD.ToString();
                                }
                            }
                        }
                    }
                }
                else if (scoreSymbol == "BodySKick")//旋风踢
                {
                    // For a red spinning kick the main list is searched only when the working list
                    // is empty.
                    if (redScoreContents.Count == 0)
                    {
                        // Only body scores that are neither a technique nor already a spinning
                        // kick qualify.
                        var isTechPoint = redMainScoreContents.Where(bsc => bsc.IsBody && !bsc.IsBodyTech && !bsc.IsBodyTechSKick).LastOrDefault();
                        // scIndex and isTechPoint share the three-part predicate, so both find the
                        // newest body score that is neither a technique nor a spinning kick.
                        var scIndex = redMainScoreContents.FindLastIndex(item => item.IsBody && !item.IsBodyTech && !item.IsBodyTechSKick);
                        if (isTechPoint != null)
                        {
                            if (scIndex != -1)
                            {
                                if (!redMainScoreContents[scIndex].IsBodyTech && !redMainScoreContents[scIndex].IsBodyTechSKick)
                                {
                                    // The red spinning-kick entry uses the same judge colour and
                                    // trunk image as the blue spinning kick. Only the judge flags
                                    // differ.
                                    var tbbTech = new StateExt.ScoreContent()
                                    {
                                        IsJudge1 = true,
                                        IsJudge2 = true,
                                        judge1 = "1",
                                        judge2 = "2",
                                        judge1Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#da54e5")),
                                        judge2Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#da54e5")),
                                        Corner = 2, imagepath = "/Images/NewImages/trunklogobluesky.png",
                                        IsGetScore = true,
                                        IsBodyTechSKick = true
                                    };
                                    // For [Body, Body], scIndex is 1, the last index, so the tail
                                    // is removed and the spinning kick appended.
                                    if (scIndex == redMainScoreContents.Count - 1)
                                    {
                                        redMainScoreContents.RemoveAt(redMainScoreContents.Count - 1);
                                        redMainScoreContents.Add(tbbTech);
                                    }
                                    else
                                    {
                                        redMainScoreContents.RemoveAt(scIndex);
                                        redMainScoreContents.Insert(scIndex, tbbTech);
                                    }


                                    int ParaTKValue = int.Parse(MatchRoundRuleDetermineContext.Instance.rulesPoints.PARASpinningKickPoints);

                                    // The para spinning-kick points are added without any check of
                                    // the classification.
                                    newGameConfig.RedAthletes.AthletesScore.BodyTechSocres += int.Parse(rulesPoints.PARASpinningKickPoints);
                                    // Unlike the blue path, the logged value is read from the
                                    // window's rulesPoints field, the same source as the added
                                    // score.
                                    AddLogParameterToList("RED_BODY_TECH_POINT", 0, 0, 0, 0, 0, 0, int.Parse(rulesPoints.PARASpinningKickPoints), "", false, 0);

                                    // The counter is raised here without any classification test,
                                    // as on the blue spinning-kick path.
                                    addListCount++;

                                    ShowBlueAndRedScoreOnScoreboardByChosenGamJeomCondition();

                                    //躯干旋风踢得分
                                    adjuctRedPARASBody = AppModel.WT.Enum.AdjustScoreboard.ADJUST_ADD_RED_PARA_SBODY.ToString();
                                }
                            }
                        }
                        else
                        {

                            // The working list is empty on this path, so the red trunk warning is
                            // shown.
                            var rsbFromTW = redScoreContents.Where(rsc => rsc.IsBody && !rsc.IsBodyTech && !rsc.IsBodyTechSKick).LastOrDefault();
                            var rssinbsc = redScoreContents.FindLastIndex(item => item.IsBody && !item.IsBodyTech && !item.IsBodyTechSKick);
                            if (rsbFromTW != null)
                            {
                                if (rssinbsc != -1)
                                {
                                    if (!redScoreContents[rssinbsc].IsBodyTech && !redScoreContents[rssinbsc].IsBodyTechSKick)
                                    {
                                        var rbts = new StateExt.ScoreContent()
                                        {
                                            IsJudge1 = true,
                                            IsJudge2 = true,
                                            judge1 = "1",
                                            judge2 = "2",
                                            judge1Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#da54e5")),
                                            judge2Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#da54e5")),
                                            Corner = 2, imagepath = "/Images/NewImages/trunklogobluesky.png",
                                            IsGetScore = true,
                                            IsBodyTechSKick = true
                                        };

                                        // The last entry is replaced rather than the one at
                                        // rssinbsc.
                                        redScoreContents.RemoveAt(redScoreContents.Count - 1);
                                        // After the tail entry is removed, the spinning kick takes
                                        // the tail slot of the working list.
                                        redScoreContents.Add(rbts);

                                        int ParaTKValue = int.Parse(MatchRoundRuleDetermineContext.Instance.rulesPoints.PARASpinningKickPoints);

                                        // Example: with BodyTechSocres at 0 and
                                        // PARASpinningKickPoints holding "4", the total becomes 4.
                                        // The log below records 4 as well, because it parses the
                                        // same member.
                                        newGameConfig.RedAthletes.AthletesScore.BodyTechSocres += int.Parse(rulesPoints.PARASpinningKickPoints);
                                        AddLogParameterToList("RED_BODY_TECH_POINT", 0, 0, 0, 0, 0, 0, int.Parse(rulesPoints.PARASpinningKickPoints), "", false, 0);

                                        addListCount++;

                                        ShowBlueAndRedScoreOnScoreboardByChosenGamJeomCondition();

                                        //躯干旋风踢得分
                                        adjuctRedPARASBody = AppModel.WT.Enum.AdjustScoreboard.ADJUST_ADD_RED_PARA_SBODY.ToString();
                                    }
                                }
                            }
                            else
                            {

                                // The red spinning-kick warning reuses the red trunk resource key,
                                // as the red body path does.
                                MessageBox.Show(TryFindResource("AdviceThereIsNoRecordOfTrunkPointsFromTheRedSideSoTrunkTechniquePointsCannotBeAdded").ToString());
                            }
                        }

                    }
                    else
                    {
                        // If nothing matches in a non-empty working list, the call does nothing.
                        var rsbFromTW = redScoreContents.Where(rsc => rsc.IsBody && !rsc.IsBodyTech && !rsc.IsBodyTechSKick).LastOrDefault();
                        // Searching from the end, red working entries [Body, Head, Body] give
                        // rssinbsc 2.
                        var rssinbsc = redScoreContents.FindLastIndex(item => item.IsBody && !item.IsBodyTech && !item.IsBodyTechSKick);
                        if (rsbFromTW != null)
                        {
                            if (rssinbsc != -1)
                            {
                                if (!redScoreContents[rssinbsc].IsBodyTech && !redScoreContents[rssinbsc].IsBodyTechSKick)
                                {
                                    var rbts = new StateExt.ScoreContent()
                                    {
                                        IsJudge1 = true,
                                        IsJudge2 = true,
                                        judge1 = "1",
                                        judge2 = "2",
                                        judge1Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#da54e5")),
                                        judge2Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#da54e5")),
                                        Corner = 2, imagepath = "/Images/NewImages/trunklogobluesky.png",
                                        IsGetScore = true,
                                        IsBodyTechSKick = true
                                    };

                                    // The match is replaced at its own index.
                                    redScoreContents.RemoveAt(rssinbsc);
                                    // For [Body, Head] with rssinbsc 0, RemoveAt gives [Head] and
                                    // Insert gives the spinning kick followed by [Head].
                                    redScoreContents.Insert(rssinbsc, rbts);

                                    int ParaTKValue = int.Parse(MatchRoundRuleDetermineContext.Instance.rulesPoints.PARASpinningKickPoints);

                                    newGameConfig.RedAthletes.AthletesScore.BodyTechSocres += int.Parse(rulesPoints.PARASpinningKickPoints);
                                    // The log and the total both parse PARASpinningKickPoints from
                                    // the rulesPoints member, so they record the same amount.
                                    AddLogParameterToList("RED_BODY_TECH_POINT", 0, 0, 0, 0, 0, 0, int.Parse(rulesPoints.PARASpinningKickPoints), "", false, 0);

                                    // addListCount rises once per spinning-kick upgrade, matching
                                    // the single log entry above.
                                    addListCount++;

                                    // This refresh is the last step that touches scores or lists.
                                    // Only the adjust marker is stored after it.
                                    ShowBlueAndRedScoreOnScoreboardByChosenGamJeomCondition();

                                    //躯干旋风踢得分
                                    adjuctRedPARASBody = AppModel.WT.Enum.AdjustScoreboard.ADJUST_ADD_RED_PARA_SBODY.ToString();
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
