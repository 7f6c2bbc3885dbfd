/*
 * Undoes one awarded point for the blue or red athlete by removing the most recently recorded
 * plain (non-technical) head or body scoring entry and reversing its effect on the match totals.
 * The entry is looked for first in the side's "main" score list and, only when that list holds no
 * qualifying entry, in the side's regular score list. When a match is found, the same steps run in
 * the same order: set the side's adjust flag, subtract the rule-defined point value from the
 * athlete's score, bump addListCount, refresh the displayed scores, drop the entry from the list
 * and log a negative adjustment. If nothing qualifies, no state changes.
 */
using DMSkin;
using SelreLin.Model.AppModel;
using SelreLin.Model.AppModel.WT.Enum;
using SelreLin.Untiy;
using SelreLin.Untiy.StateExt;
using Microsoft.Practices.Unity;
using NPOI.SS.Formula.Functions;
using System.Linq;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media.Animation;

namespace SelreLin.UI
{
    /// <summary>
    /// PointScoreWindow.xaml 的交互逻辑
    /// </summary>
    public partial class PointScoreWindow : DMSkinWindow
    {
        #region 得分提示取消功能

        /// <summary>
        /// 判断移除蓝方或红方，需要移除那一分
        /// </summary>
        /// <param name="playerColor"></param>
        /// <param name="scoreSymbol"></param>
        private void JudgmentBeforeRemoveHeadOrBodyPoint(string playerColor, string scoreSymbol)
        {
            // playerColor and scoreSymbol are compared case-sensitively against fixed literals.
            // Any other value for either one falls through every branch, so the call does nothing
            // at all.
            if (playerColor == "Blue")
            {
                // Plain "Body" removal: only entries flagged IsBody and not IsBodyTech qualify.
                // IsBodyTechSKick is not checked here, so an entry carrying only that flag can
                // still be removed by this branch.
                if (scoreSymbol == "Body")
                {
                    // Where(...).LastOrDefault() and FindLastIndex below use the same predicate on
                    // the same list. They therefore point at the same newest qualifying entry: the
                    // element is used to test whether a match exists, and the index is used to
                    // remove it.
                    ScoreContent findTypeMainVal = blueMainScoreContents.Where(bsc => bsc.IsBody && !bsc.IsBodyTech).LastOrDefault();
                    int bindexMain = blueMainScoreContents.FindLastIndex(item => (item.IsBody && !item.IsBodyTech));
                    // The regular list is searched only when the main list has no qualifying
                    // entry. A main list that holds only technical entries still counts as having
                    // no match, so the lookup moves on to the regular list.
                    if (findTypeMainVal != null)
                    {
                        if (bindexMain != -1)
                        {
                            // Re-checks the flag on the entry found by index. Because the search
                            // predicate already excluded IsBodyTech entries, this check passes for
                            // any index that search returns.
                            if (!blueMainScoreContents[bindexMain].IsBodyTech)
                            {
                                // Records which kind of adjustment was made, as the enum name
                                // string. Only the blue-body flag is written, so the red and head
                                // flags keep whatever they held before.
                                adjuctBlueBody = AdjustScoreboard.ADJUST_REMOVE_BLUE_BODY.ToString();
                                // Subtracts the configured body value, not the value stored on the
                                // removed entry. For example, with BodyPoints "2" and BodyScores
                                // 6, the score becomes 4. int.Parse throws a FormatException if
                                // the rule string is not a whole number, and the throw happens
                                // before any later step runs.
                                newGameConfig.BlueAthletes.AthletesScore.BodyScores -= int.Parse(rulesPoints.BodyPoints);
                                // addListCount goes up on every successful removal, the same as
                                // for an addition, so it counts adjustments made rather than the
                                // net number of points.
                                addListCount++;
                                // The score is already reduced at this point, so the refreshed
                                // display shows the new total. The list entry is removed only
                                // after this call.
                                ShowBlueAndRedScoreOnScoreboardByChosenGamJeomCondition();
                                blueMainScoreContents.RemoveAt(bindexMain);
                                // The negative value goes in the seventh numeric argument, which
                                // is the slot used for blue in every blue branch. Red branches put
                                // their value in the eighth slot instead.
                                AddLogParameterToList("BLUE_BODY_POINT", 0, 0, 0, 0, 0, -int.Parse(rulesPoints.BodyPoints), 0, "", false, 0);
                            }
                        }
                    }
                    else
                    {
                        // Fallback search over the regular blue list, with the same predicate as
                        // the main-list search. It runs only when the main list produced no match.
                        // If this list has no match either, the method returns with scores, flags
                        // and logs unchanged.
                        ScoreContent findTypeVal = blueScoreContents.Where(bsc => bsc.IsBody && !bsc.IsBodyTech).LastOrDefault();
                        int bindex = blueScoreContents.FindLastIndex(item => (item.IsBody && !item.IsBodyTech));
                        if (findTypeVal != null)
                        {
                            if (bindex != -1)
                            {
                                if (!blueScoreContents[bindex].IsBodyTech)
                                {
                                    adjuctBlueBody = AdjustScoreboard.ADJUST_REMOVE_BLUE_BODY.ToString();
                                    newGameConfig.BlueAthletes.AthletesScore.BodyScores -= int.Parse(rulesPoints.BodyPoints);
                                    addListCount++;
                                    ShowBlueAndRedScoreOnScoreboardByChosenGamJeomCondition();
                                    // The entry is removed by the index found above, so it is the
                                    // newest qualifying blue body entry in the regular list.
                                    blueScoreContents.RemoveAt(bindex);
                                    AddLogParameterToList("BLUE_BODY_POINT", 0, 0, 0, 0, 0, -int.Parse(rulesPoints.BodyPoints), 0, "", false, 0);
                                }
                            }
                        }
                    }
                }
                else if (scoreSymbol == "Head")
                {
                    // "Head" mirrors "Body", using IsHead/IsHeadTech, HeadPoints, HeadScores and
                    // the blue-head adjust flag. The body lists and scores are left untouched.
                    ScoreContent findTypeMainVal = blueMainScoreContents.Where(bsc => bsc.IsHead && !bsc.IsHeadTech).LastOrDefault();
                    int bindexMain = blueMainScoreContents.FindLastIndex(item => (item.IsHead && !item.IsHeadTech));
                    if (findTypeMainVal != null)
                    {
                        if (bindexMain != -1)
                        {
                            if (!blueMainScoreContents[bindexMain].IsHeadTech)
                            {
                                adjuctBlueHead = AdjustScoreboard.ADJUST_REMOVE_BLUE_HEAD.ToString();
                                // HeadPoints is parsed separately from BodyPoints. A head removal
                                // subtracts the head value, for example 3 when HeadPoints is "3",
                                // even where the body value is different.
                                newGameConfig.BlueAthletes.AthletesScore.HeadScores -= int.Parse(rulesPoints.HeadPoints);
                                addListCount++;
                                ShowBlueAndRedScoreOnScoreboardByChosenGamJeomCondition();
                                blueMainScoreContents.RemoveAt(bindexMain);
                                AddLogParameterToList("BLUE_HEAD_POINT", 0, 0, 0, 0, 0, -int.Parse(rulesPoints.HeadPoints), 0, "", false, 0);
                            }
                        }
                    }
                    else
                    {
                        // Head fallback to the regular blue list. Like the body case, it runs only
                        // when no non-technical head entry exists in the main list.
                        ScoreContent findTypeVal = blueScoreContents.Where(bsc => bsc.IsHead && !bsc.IsHeadTech).LastOrDefault();
                        int bindex = blueScoreContents.FindLastIndex(item => (item.IsHead && !item.IsHeadTech));
                        if (findTypeVal != null)
                        {
                            if (bindex != -1)
                            {
                                if (!blueScoreContents[bindex].IsHeadTech)
                                {
                                    adjuctBlueHead = AdjustScoreboard.ADJUST_REMOVE_BLUE_HEAD.ToString();
                                    newGameConfig.BlueAthletes.AthletesScore.HeadScores -= int.Parse(rulesPoints.HeadPoints);
                                    addListCount++;
                                    ShowBlueAndRedScoreOnScoreboardByChosenGamJeomCondition();
                                    blueScoreContents.RemoveAt(bindex);
                                    AddLogParameterToList("BLUE_HEAD_POINT", 0, 0, 0, 0, 0, -int.Parse(rulesPoints.HeadPoints), 0, "", false, 0);
                                }
                            }
                        }
                    }
                }
                else if (scoreSymbol == "BodyTKickOrSKick")
                {
                    // "BodyTKickOrSKick" narrows the body match further: an entry also flagged
                    // IsBodyTechSKick is skipped, so only plain body entries can be removed here.
                    ScoreContent findTypeMainVal = blueMainScoreContents.Where(bsc => bsc.IsBody && !bsc.IsBodyTech && !bsc.IsBodyTechSKick).LastOrDefault();
                    int bindexMain = blueMainScoreContents.FindLastIndex(item => (item.IsBody && !item.IsBodyTech && !item.IsBodyTechSKick));
                    if (findTypeMainVal != null)
                    {
                        if (bindexMain != -1)
                        {
                            // Both technical flags are re-tested on the indexed entry, matching
                            // the extra condition in the search predicate.
                            if (!blueMainScoreContents[bindexMain].IsBodyTech && !blueMainScoreContents[bindexMain].IsBodyTechSKick)
                            {
                                adjuctBlueBody = AdjustScoreboard.ADJUST_REMOVE_BLUE_BODY.ToString();
                                newGameConfig.BlueAthletes.AthletesScore.BodyScores -= int.Parse(rulesPoints.BodyPoints);
                                addListCount++;
                                // Unlike the "Body" and "Head" branches, this one writes both
                                // score labels directly from AthletesScore.ToString() instead of
                                // calling the GamJeom-based display routine. What the labels show
                                // therefore depends on how AthletesScore formats itself.
                                BlueScoreLabel.Text = newGameConfig.BlueAthletes.AthletesScore.ToString();
                                RedScoreLabel.Text = newGameConfig.RedAthletes.AthletesScore.ToString();
                                blueMainScoreContents.RemoveAt(bindexMain);
                                // The log entry is the same one the plain "Body" branch writes, so
                                // the log does not record which removal mode was used.
                                AddLogParameterToList("BLUE_BODY_POINT", 0, 0, 0, 0, 0, -int.Parse(rulesPoints.BodyPoints), 0, "", false, 0);
                            }
                        }
                    }
                    else
                    {
                        // Regular-list fallback for the narrowed body removal. It has the same
                        // three-flag predicate and runs only when the main list had no match.
                        ScoreContent findTypeVal = blueScoreContents.Where(bsc => bsc.IsBody && !bsc.IsBodyTech && !bsc.IsBodyTechSKick).LastOrDefault();
                        int bindex = blueScoreContents.FindLastIndex(item => (item.IsBody && !item.IsBodyTech && !item.IsBodyTechSKick));
                        if (findTypeVal != null)
                        {
                            if (bindex != -1)
                            {
                                if (!blueScoreContents[bindex].IsBodyTech && !blueScoreContents[bindex].IsBodyTechSKick)
                                {
                                    adjuctBlueBody = AdjustScoreboard.ADJUST_REMOVE_BLUE_BODY.ToString();
                                    newGameConfig.BlueAthletes.AthletesScore.BodyScores -= int.Parse(rulesPoints.BodyPoints);
                                    addListCount++;
                                    BlueScoreLabel.Text = newGameConfig.BlueAthletes.AthletesScore.ToString();
                                    // Both labels are refreshed even though only the blue score
                                    // changed, so the red label is also rewritten from its current
                                    // value.
                                    RedScoreLabel.Text = newGameConfig.RedAthletes.AthletesScore.ToString();
                                    blueScoreContents.RemoveAt(bindex);
                                    AddLogParameterToList("BLUE_BODY_POINT", 0, 0, 0, 0, 0, -int.Parse(rulesPoints.BodyPoints), 0, "", false, 0);
                                }
                            }
                        }
                    }
                }
            }
            else if (playerColor == "Red")
            {
                // The red side repeats the blue logic one for one, using redMainScoreContents,
                // redScoreContents, the red adjust flags and RedAthletes scores.
                if (scoreSymbol == "Body")
                {
                    // Main red list searched first for the newest plain body entry, as on the blue
                    // side.
                    ScoreContent findTypeMainVal = redMainScoreContents.Where(rsc => rsc.IsBody && !rsc.IsBodyTech).LastOrDefault();
                    int rindexMain = redMainScoreContents.FindLastIndex(item => (item.IsBody && !item.IsBodyTech));
                    if (findTypeMainVal != null)
                    {
                        if (rindexMain != -1)
                        {
                            if (!redMainScoreContents[rindexMain].IsBodyTech)
                            {
                                adjuctRedBody = AdjustScoreboard.ADJUST_REMOVE_RED_BODY.ToString();
                                newGameConfig.RedAthletes.AthletesScore.BodyScores -= int.Parse(rulesPoints.BodyPoints);
                                addListCount++;
                                ShowBlueAndRedScoreOnScoreboardByChosenGamJeomCondition();
                                redMainScoreContents.RemoveAt(rindexMain);
                                // The red adjustment goes in the eighth numeric argument, with the
                                // seventh left at 0. This is the reverse of the blue log calls.
                                AddLogParameterToList("RED_BODY_POINT", 0, 0, 0, 0, 0, 0, -int.Parse(rulesPoints.BodyPoints), "", false, 0);
                            }
                        }
                    }
                    else
                    {
                        // Regular red list is used only when the main red list has no qualifying
                        // body entry.
                        ScoreContent findTypeVal = redScoreContents.Where(rsc => rsc.IsBody && !rsc.IsBodyTech).LastOrDefault();
                        int rindex = redScoreContents.FindLastIndex(item => (item.IsBody && !item.IsBodyTech));
                        if (findTypeVal != null)
                        {
                            if (rindex != -1)
                            {
                                if (!redScoreContents[rindex].IsBodyTech)
                                {
                                    adjuctRedBody = AdjustScoreboard.ADJUST_REMOVE_RED_BODY.ToString();
                                    newGameConfig.RedAthletes.AthletesScore.BodyScores -= int.Parse(rulesPoints.BodyPoints);
                                    addListCount++;
                                    ShowBlueAndRedScoreOnScoreboardByChosenGamJeomCondition();
                                    redScoreContents.RemoveAt(rindex);
                                    AddLogParameterToList("RED_BODY_POINT", 0, 0, 0, 0, 0, 0, -int.Parse(rulesPoints.BodyPoints), "", false, 0);
                                }
                            }
                        }
                    }
                }
                else if (scoreSymbol == "Head")
                {
                    // Red head removal: newest IsHead entry without IsHeadTech, searched in the
                    // main list first.
                    ScoreContent findTypeMainVal = redMainScoreContents.Where(rsc => rsc.IsHead && !rsc.IsHeadTech).LastOrDefault();
                    int rindexMain = redMainScoreContents.FindLastIndex(item => (item.IsHead && !item.IsHeadTech));
                    if (findTypeMainVal != null)
                    {
                        if (rindexMain != -1)
                        {
                            if (!redMainScoreContents[rindexMain].IsHeadTech)
                            {
                                adjuctRedHead = AdjustScoreboard.ADJUST_REMOVE_RED_HEAD.ToString();
                                // Subtracts the configured head value from the red score. For
                                // example, with HeadPoints "3" and HeadScores 9, the score becomes
                                // 6.
                                newGameConfig.RedAthletes.AthletesScore.HeadScores -= int.Parse(rulesPoints.HeadPoints);
                                addListCount++;
                                ShowBlueAndRedScoreOnScoreboardByChosenGamJeomCondition();
                                redMainScoreContents.RemoveAt(rindexMain);
                                AddLogParameterToList("RED_HEAD_POINT", 0, 0, 0, 0, 0, 0, -int.Parse(rulesPoints.HeadPoints), "", false, 0);
                            }
                        }
                    }
                    else
                    {
                        // Regular red list fallback for head removal. If it also finds nothing,
                        // the method makes no change.
                        ScoreContent findTypeVal = redScoreContents.Where(rsc => rsc.IsHead && !rsc.IsHeadTech).LastOrDefault();
                        int rindex = redScoreContents.FindLastIndex(item => (item.IsHead && !item.IsHeadTech));
                        if (findTypeVal != null)
                        {
                            if (rindex != -1)
                            {
                                if (!redScoreContents[rindex].IsHeadTech)
                                {
                                    adjuctRedHead = AdjustScoreboard.ADJUST_REMOVE_RED_HEAD.ToString();
                                    newGameConfig.RedAthletes.AthletesScore.HeadScores -= int.Parse(rulesPoints.HeadPoints);
                                    addListCount++;
                                    ShowBlueAndRedScoreOnScoreboardByChosenGamJeomCondition();
                                    redScoreContents.RemoveAt(rindex);
                                    AddLogParameterToList("RED_HEAD_POINT", 0, 0, 0, 0, 0, 0, -int.Parse(rulesPoints.HeadPoints), "", false, 0);
                                }
                            }
                        }
                    }
                }
                else if (scoreSymbol == "BodyTKickOrSKick")
                {
                    // Red narrowed body removal excludes both IsBodyTech and IsBodyTechSKick
                    // entries.
                    ScoreContent findTypeMainVal = redMainScoreContents.Where(rsc => rsc.IsBody && !rsc.IsBodyTech && !rsc.IsBodyTechSKick).LastOrDefault();
                    int rindexMain = redMainScoreContents.FindLastIndex(item => (item.IsBody && !item.IsBodyTech && !item.IsBodyTechSKick));
                    if (findTypeMainVal != null)
                    {
                        if (rindexMain != -1)
                        {
                            if (!redMainScoreContents[rindexMain].IsBodyTech && !redMainScoreContents[rindexMain].IsBodyTechSKick)
                            {
                                adjuctRedBody = AdjustScoreboard.ADJUST_REMOVE_RED_BODY.ToString();
                                newGameConfig.RedAthletes.AthletesScore.BodyScores -= int.Parse(rulesPoints.BodyPoints);
                                addListCount++;
                                // As in the matching blue branch, both labels are set directly
                                // here rather than through the GamJeom-based display routine.
                                BlueScoreLabel.Text = newGameConfig.BlueAthletes.AthletesScore.ToString();
                                RedScoreLabel.Text = newGameConfig.RedAthletes.AthletesScore.ToString();
                                redMainScoreContents.RemoveAt(rindexMain);
                                AddLogParameterToList("RED_BODY_POINT", 0, 0, 0, 0, 0, 0, -int.Parse(rulesPoints.BodyPoints), "", false, 0);
                            }
                        }
                    }
                    else
                    {
                        // Regular red list fallback for the narrowed body match. It runs only when
                        // the main red list yields nothing.
                        ScoreContent findTypeVal = redScoreContents.Where(rsc => rsc.IsBody && !rsc.IsBodyTech && !rsc.IsBodyTechSKick).LastOrDefault();
                        int rindex = redScoreContents.FindLastIndex(item => (item.IsBody && !item.IsBodyTech && !item.IsBodyTechSKick));
                        if (findTypeVal != null)
                        {
                            if (rindex != -1)
                            {
                                if (!redScoreContents[rindex].IsBodyTech && !redScoreContents[rindex].IsBodyTechSKick)
                                {
                                    adjuctRedBody = AdjustScoreboard.ADJUST_REMOVE_RED_BODY.ToString();
                                    newGameConfig.RedAthletes.AthletesScore.BodyScores -= int.Parse(rulesPoints.BodyPoints);
                                    addListCount++;
                                    BlueScoreLabel.Text = newGameConfig.BlueAthletes.AthletesScore.ToString();
                                    RedScoreLabel.Text = newGameConfig.RedAthletes.AthletesScore.ToString();
                                    redScoreContents.RemoveAt(rindex);
                                    // The log uses the same "RED_BODY_POINT" key and eighth-slot
                                    // value as the plain red body removal.
                                    AddLogParameterToList("RED_BODY_POINT", 0, 0, 0, 0, 0, 0, -int.Parse(rulesPoints.BodyPoints), "", false, 0);
                                }
                            }
                        }
                    }
                }
            }
        }
        #endregion
    }
}
