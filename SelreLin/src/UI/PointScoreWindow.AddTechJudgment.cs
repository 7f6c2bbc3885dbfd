/*
 * Adds a technique bonus on top of a score entry one side has already earned. It finds the latest
 * body or head entry in that side's score list that does not yet carry the matching technique
 * flag, marks that entry, adds the configured points to the athlete's score totals, writes a log
 * entry and stores an adjustment name. The main score list is searched first. The second list is
 * searched only when the main one has no candidate, and a localized message box appears only when
 * neither list has one. Each successful add increments addListCount and refreshes the blue and red
 * score text.
 */
using SelreLin.Model.AppModel;
using SelreLin.Model.AppModel.WT.Enum;
using SelreLin.Untiy.StateExt;
using SelreLin.Untiy.UtilsExt;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using DMSkin;

namespace SelreLin.UI
{
    /// <summary>
    /// PointScoreWindow.xaml 的交互逻辑
    /// </summary>
    public partial class PointScoreWindow : DMSkinWindow
    {
        /// <summary>
        /// playerColor must be exactly "Blue" or "Red", and scoreSymbol exactly "Body", "Head" or
        /// "BodySKick", because the comparisons are case-sensitive. Any other value falls through
        /// every branch and changes nothing. At most one entry is marked per call, so repeated
        /// calls walk backwards through earlier unmarked entries one at a time.
        /// </summary>
        private void JudgmentBeforeAddTechPoint(string playerColor, string scoreSymbol)
        {
            // The blue and red halves follow the same steps. They differ in the lists they read,
            // the judge flag they set, which logging argument carries the value, and the
            // adjustment names they store.
            if (playerColor == "Blue")
            {
                // "Body" is keyed on IsBodyTech. An entry that already holds a spinning-kick flag
                // can still receive this bonus, because the two flags are tracked separately.
                if (scoreSymbol == "Body")
                {
                    // LastOrDefault returns null when no body entry is still without the flag, and
                    // that null sends control to the fallback list below.
                    var inheritBlueBodyScore = blueMainScoreContents.Where(bsc => bsc.IsBody && !bsc.IsBodyTech).LastOrDefault();
                    // This uses the same predicate as the query above, so it finds the index of
                    // that same last entry. For example, with entries [body with tech, body,
                    // head], it returns 1, the plain body entry.
                    var num = blueMainScoreContents.FindLastIndex(item => item.IsBody && !item.IsBodyTech);
                    // This null check decides whether the main list handles the request. If the
                    // main list has any candidate, blueScoreContents is never consulted.
                    if (inheritBlueBodyScore != null)
                    {
                        // The index is -1 only when there is no match, which the null check above
                        // has already excluded. The entry is therefore updated in place through
                        // the list indexer.
                        if (num != -1)
                        {
                            var bodyTechBool = blueMainScoreContents[num].IsBodyTech;
                            // The predicate already guarantees the flag is false here, so this
                            // branch runs whenever a candidate was found.
                            if (bodyTechBool == false)
                            {
                                // Blue entries record the judge mark in IsRightJudge1, while the
                                // red branches use IsJudge1 instead.
                                blueMainScoreContents[num].IsRightJudge1 = true;
                                // The hex string parses to pure green. A new brush is created for
                                // each entry rather than shared.
                                blueMainScoreContents[num].judge1Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#00ff00"));
                                // Corner is set to 2 and IsGetScore to true, the same values every
                                // branch in this method assigns.
                                blueMainScoreContents[num].Corner = 2;
                                blueMainScoreContents[num].IsGetScore = true;
                                // Setting the flag before anything else can fail removes this
                                // entry from later searches, so the next call moves to an earlier
                                // body entry.
                                blueMainScoreContents[num].IsBodyTech = true;
                                // The classification is read again for each comparison. Only
                                // values 0 and 1 lead to a score change; the entry flags above are
                                // set either way.
                                if (DoubleHelper.GetMatchClassification() == 0)
                                {
                                    // BodyTechPoints is a string parsed at each use. For example,
                                    // "2" added to a BodyTechSocres of 3 gives 5. int.Parse throws
                                    // FormatException on non-numeric text, after the entry has
                                    // already been flagged.
                                    newGameConfig.BlueAthletes.AthletesScore.BodyTechSocres += int.Parse(rulesPoints.BodyTechPoints);
                                    // For blue, the point value goes in the seventh argument and
                                    // the eighth stays 0. The red calls reverse this.
                                    AddLogParameterToList("BLUE_BODY_TECH_POINT", 0, 0, 0, 0, 0, int.Parse(rulesPoints.BodyTechPoints), 0, "", false, 0);
                                    // addListCount is incremented exactly once per successful add,
                                    // together with the log call above it.
                                    addListCount++;
                                    // The display refresh runs after the total changes, so the
                                    // scoreboard shows the new sum.
                                    ShowBlueAndRedScoreOnScoreboardByChosenGamJeomCondition();
                                    // Storing the enum member's name as a string records which
                                    // kind of adjustment was last made for blue body technique.
                                    this.adjuctBlueTBody = AdjustScoreboard.ADJUST_ADD_BLUE_TBODY.ToString();
                                }
                                else if (DoubleHelper.GetMatchClassification() == 1)
                                {
                                    // In classification 1, the value comes from the shared
                                    // MatchRoundRuleDetermineContext instance's
                                    // PARATurningKickPoints rather than from this window's
                                    // rulesPoints field.
                                    var punchValue02 = int.Parse(MatchRoundRuleDetermineContext.Instance.rulesPoints.PARATurningKickPoints);
                                    // In this classification the bonus goes into PunchScores, not
                                    // BodyTechSocres, even though it is logged under the same
                                    // body-technique tag.
                                    newGameConfig.BlueAthletes.AthletesScore.PunchScores += punchValue02;
                                    AddLogParameterToList("BLUE_BODY_TECH_POINT", 0, 0, 0, 0, 0, punchValue02, 0, "", false, 0);
                                    addListCount++;
                                    ShowBlueAndRedScoreOnScoreboardByChosenGamJeomCondition();
                                    // A separate adjustment field is set for this classification,
                                    // so adjuctBlueTBody stays unchanged on this path.
                                    this.adjuctBluePARATBody = AdjustScoreboard.ADJUST_ADD_BLUE_PARA_TBODY.ToString();
                                }
                                

                            }
                        }
                    }
                    else
                    {
                        // This fallback repeats the whole procedure on blueScoreContents. It is
                        // reached only when the main list held no untagged body entry.
                        var inheritBlueBodyScore02 = blueScoreContents.Where(bsc => bsc.IsBody && !bsc.IsBodyTech).LastOrDefault();
                        var num02 = blueScoreContents.FindLastIndex(item => item.IsBody && !item.IsBodyTech);
                        // The fallback list's null result is the only path that shows a message.
                        // An empty main list with a matching fallback list adds points silently.
                        if (inheritBlueBodyScore02 != null)
                        {
                            if (num02 != -1)
                            {
                                var bodyTechBool02 = blueScoreContents[num02].IsBodyTech;
                                if (bodyTechBool02 == false)
                                {
                                    // These are the same mutations as in the main-list branch,
                                    // applied to the fallback list's entry.
                                    blueScoreContents[num02].IsRightJudge1 = true;
                                    blueScoreContents[num02].judge1Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#00ff00"));
                                    blueScoreContents[num02].Corner = 2;
                                    blueScoreContents[num02].IsGetScore = true;
                                    blueScoreContents[num02].IsBodyTech = true;
                                    // Classification is dispatched the same way as in the
                                    // main-list branch, with the same two recognized values.
                                    if (DoubleHelper.GetMatchClassification() == 0)
                                    {
                                        newGameConfig.BlueAthletes.AthletesScore.BodyTechSocres += int.Parse(rulesPoints.BodyTechPoints);
                                        AddLogParameterToList("BLUE_BODY_TECH_POINT", 0, 0, 0, 0, 0, int.Parse(rulesPoints.BodyTechPoints), 0, "", false, 0);
                                        addListCount++;
                                        ShowBlueAndRedScoreOnScoreboardByChosenGamJeomCondition();
                                        this.adjuctBlueTBody = AdjustScoreboard.ADJUST_ADD_BLUE_TBODY.ToString();
                                    }
                                    else if (DoubleHelper.GetMatchClassification() == 1)
                                    {
                                        // This reads the same shared PARATurningKickPoints value
                                        // and adds it to PunchScores, mirroring the main-list
                                        // branch.
                                        var punchTBodyTechValue02 = int.Parse(MatchRoundRuleDetermineContext.Instance.rulesPoints.PARATurningKickPoints);
                                        newGameConfig.BlueAthletes.AthletesScore.PunchScores += punchTBodyTechValue02;
                                        AddLogParameterToList("BLUE_BODY_TECH_POINT", 0, 0, 0, 0, 0, punchTBodyTechValue02, 0, "", false, 0);
                                        addListCount++;
                                        ShowBlueAndRedScoreOnScoreboardByChosenGamJeomCondition();
                                        this.adjuctBluePARATBody = AdjustScoreboard.ADJUST_ADD_BLUE_PARA_TBODY.ToString();
                                    }              

                                }
                            }
                        }
                        else
                        {
                            // The text is looked up as a window resource by key. TryFindResource
                            // returns null for a missing key, and calling ToString on null throws
                            // NullReferenceException.
                            MessageBox.Show(TryFindResource("AdviceThereIsNoRecordOfTrunkPointsFromTheBlueSideSoTrunkTechniquePointsCannotBeAdded").ToString());
                        }
                    }
                }
                else if (scoreSymbol == "Head")
                {
                    // Head bonuses are keyed on IsHeadTech, so a head entry can be given this
                    // bonus once, separately from any body flags.
                    var inheritBlueHeadScore = blueMainScoreContents.Where(bsc => bsc.IsHead && !bsc.IsHeadTech).LastOrDefault();
                    var num = blueMainScoreContents.FindLastIndex(item => item.IsHead && !item.IsHeadTech);
                    if (inheritBlueHeadScore != null)
                    {
                        if (num != -1)
                        {
                            // As in the body branch, the predicate already ensures this flag is
                            // false for the found index.
                            var headTechBool = blueMainScoreContents[num].IsHeadTech;
                            if (headTechBool == false)
                            {
                                blueMainScoreContents[num].IsRightJudge1 = true;
                                blueMainScoreContents[num].judge1Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#00ff00"));
                                blueMainScoreContents[num].Corner = 2;
                                blueMainScoreContents[num].IsGetScore = true;
                                // Unlike the body case, the head bonus does not depend on the
                                // match classification and always goes to HeadTechScores.
                                blueMainScoreContents[num].IsHeadTech = true;
                                // HeadTechPoints is parsed from its string form at each use, so a
                                // configuration change takes effect on the next call.
                                newGameConfig.BlueAthletes.AthletesScore.HeadTechScores
                                    += int.Parse(rulesPoints.HeadTechPoints);
                                // This is logged under the head tag with the parsed value in the
                                // blue position.
                                AddLogParameterToList("BLUE_HEAD_TECH_POINT", 0, 0, 0, 0, 0, int.Parse(rulesPoints.HeadTechPoints), 0, "", false, 0);
                                addListCount++;
                                ShowBlueAndRedScoreOnScoreboardByChosenGamJeomCondition();
                                // Only adjuctBlueTHead is set here, since head bonuses have no
                                // classification-specific variant.
                                this.adjuctBlueTHead = AdjustScoreboard.ADJUST_ADD_BLUE_THEAD.ToString();
                            }
                        }
                    }
                    else
                    {
                        // This is the fallback to blueScoreContents, reached only when the main
                        // list has no head entry still missing IsHeadTech.
                        var inheritBlueHeadScore02 = blueScoreContents.Where(bsc => bsc.IsHead && !bsc.IsHeadTech).LastOrDefault();
                        var num02 = blueScoreContents.FindLastIndex(item => item.IsHead && !item.IsHeadTech);
                        if (inheritBlueHeadScore02 != null)
                        {
                            if (num02 != -1)
                            {
                                var headTechBool02 = blueScoreContents[num02].IsHeadTech;
                                if (headTechBool02 == false)
                                {
                                    // The mutations match the main-list head branch, so both lists
                                    // end up flagged in the same way.
                                    blueScoreContents[num02].IsRightJudge1 = true;
                                    blueScoreContents[num02].judge1Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#00ff00"));
                                    blueScoreContents[num02].Corner = 2;
                                    blueScoreContents[num02].IsGetScore = true;
                                    blueScoreContents[num02].IsHeadTech = true;
                                    // The head bonus from the fallback list goes into the same
                                    // HeadTechScores total as one from the main list.
                                    newGameConfig.BlueAthletes.AthletesScore.HeadTechScores
                                        += int.Parse(rulesPoints.HeadTechPoints);
                                    AddLogParameterToList("BLUE_HEAD_TECH_POINT", 0, 0, 0, 0, 0, int.Parse(rulesPoints.HeadTechPoints), 0, "", false, 0);
                                    addListCount++;
                                    ShowBlueAndRedScoreOnScoreboardByChosenGamJeomCondition();
                                    this.adjuctBlueTHead = AdjustScoreboard.ADJUST_ADD_BLUE_THEAD.ToString();
                                }
                            }
                        }
                        else
                        {
                            // Shown only when neither blue list holds a head entry without the
                            // head technique flag.
                            MessageBox.Show(TryFindResource("AdviceThereIsNoRecordOfHeadPointsFromTheBlueSideSoHeadTechniquePointsCannotBeAdded").ToString());
                        }
                    }
                }
                else if (scoreSymbol == "BodySKick")
                {
                    // "BodySKick" uses its own IsBodyTechSKick flag. A body entry that already has
                    // IsBodyTech can still receive this bonus, and the reverse is also true.
                    var inheritBlueBodyScore = blueMainScoreContents.Where(bsc => bsc.IsBody && !bsc.IsBodyTechSKick).LastOrDefault();
                    var num = blueMainScoreContents.FindLastIndex(item => item.IsBody && !item.IsBodyTechSKick);
                    if (inheritBlueBodyScore != null)
                    {
                        if (num != -1)
                        {
                            var bodyTechBool = blueMainScoreContents[num].IsBodyTechSKick;
                            if (bodyTechBool == false)
                            {
                                blueMainScoreContents[num].IsRightJudge1 = true;
                                blueMainScoreContents[num].judge1Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#00ff00"));
                                blueMainScoreContents[num].Corner = 2;
                                blueMainScoreContents[num].IsGetScore = true;
                                // Marking IsBodyTechSKick leaves IsBodyTech as it was, so the two
                                // body bonuses are tracked independently on the same entry.
                                blueMainScoreContents[num].IsBodyTechSKick = true;
                                // The spinning-kick value is added to BodyTechSocres, the same
                                // total the classification 0 body bonus uses, and it does not
                                // depend on classification.
                                newGameConfig.BlueAthletes.AthletesScore.BodyTechSocres += int.Parse(rulesPoints.PARASpinningKickPoints);
                                // This uses its own log tag, so the two kinds of body technique
                                // can be told apart in the log.
                                AddLogParameterToList("BLUE_BODY_S_TECH_POINT", 0, 0, 0, 0, 0, int.Parse(rulesPoints.PARASpinningKickPoints), 0, "", false, 0);
                                addListCount++;
                                // Instead of the shared refresh method, both labels are set from
                                // the AthletesScore objects' string conversion. The text is
                                // whatever that type's ToString produces.
                                this.BlueScoreLabel.Text = newGameConfig.BlueAthletes.AthletesScore + "";
                                this.RedScoreLabel.Text = newGameConfig.RedAthletes.AthletesScore + "";
                                // This records the spinning-kick adjustment name in its own field,
                                // separate from the turning-kick field.
                                this.adjuctBluePARASBody = AdjustScoreboard.ADJUST_ADD_BLUE_PARA_SBODY.ToString();
                            }
                        }
                    }
                    else
                    {
                        // This is the fallback for spinning-kick bonuses, searched only when the
                        // main list has no body entry missing IsBodyTechSKick.
                        var inheritBlueBodyScore02 = blueScoreContents.Where(bsc => bsc.IsBody && !bsc.IsBodyTechSKick).LastOrDefault();
                        var num02 = blueScoreContents.FindLastIndex(item => item.IsBody && !item.IsBodyTechSKick);
                        if (inheritBlueBodyScore02 != null)
                        {
                            if (num02 != -1)
                            {
                                var bodyTechBool = blueScoreContents[num02].IsBodyTechSKick;
                                if (bodyTechBool == false)
                                {
                                    blueScoreContents[num02].IsRightJudge1 = true;
                                    blueScoreContents[num02].judge1Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#00ff00"));
                                    blueScoreContents[num02].Corner = 2;
                                    blueScoreContents[num02].IsGetScore = true;
                                    blueScoreContents[num02].IsBodyTechSKick = true;
                                    // The same spinning-kick points and the same BodyTechSocres
                                    // total are used as in the main-list branch.
                                    newGameConfig.BlueAthletes.AthletesScore.BodyTechSocres += int.Parse(rulesPoints.PARASpinningKickPoints);
                                    AddLogParameterToList("BLUE_BODY_S_TECH_POINT", 0, 0, 0, 0, 0, int.Parse(rulesPoints.PARASpinningKickPoints), 0, "", false, 0);
                                    addListCount++;
                                    // Both labels are rewritten, even though only blue's total
                                    // changed, so the two sides stay in step on screen.
                                    this.BlueScoreLabel.Text = newGameConfig.BlueAthletes.AthletesScore + "";
                                    this.RedScoreLabel.Text = newGameConfig.RedAthletes.AthletesScore + "";
                                    this.adjuctBluePARASBody = AdjustScoreboard.ADJUST_ADD_BLUE_PARA_SBODY.ToString();
                                }
                            }
                        }
                        else
                        {
                            // This reuses the body-points message, since the spinning-kick bonus
                            // also needs an existing body entry.
                            MessageBox.Show(TryFindResource("AdviceThereIsNoRecordOfTrunkPointsFromTheBlueSideSoTrunkTechniquePointsCannotBeAdded").ToString());
                        }
                    }
                }
            }
            else if (playerColor == "Red")
            {
                // The red branch follows the blue steps, reading redMainScoreContents first and
                // redScoreContents as the fallback.
                if (scoreSymbol == "Body")
                {
                    // As on blue, a null result here sends the search to redScoreContents.
                    var inheritRedBodyScore = redMainScoreContents.Where(rsc => rsc.IsBody && !rsc.IsBodyTech).LastOrDefault();
                    var num = redMainScoreContents.FindLastIndex(item => item.IsBody && !item.IsBodyTech);
                    if (inheritRedBodyScore != null)
                    {
                        if (num != -1)
                        {
                            var bodyTechBool = redMainScoreContents[num].IsBodyTech;
                            if (bodyTechBool == false)
                            {
                                // Red entries record the judge mark in IsJudge1, where blue
                                // entries use IsRightJudge1.
                                redMainScoreContents[num].IsJudge1 = true;
                                redMainScoreContents[num].judge1Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#00ff00"));
                                redMainScoreContents[num].Corner = 2;
                                redMainScoreContents[num].IsGetScore = true;
                                redMainScoreContents[num].IsBodyTech = true;
                                // Classification dispatch is the same as blue: 0 adds to
                                // BodyTechSocres and 1 adds to PunchScores.
                                if (DoubleHelper.GetMatchClassification() == 0)
                                {
                                    newGameConfig.RedAthletes.AthletesScore.BodyTechSocres += int.Parse(rulesPoints.BodyTechPoints);
                                    // For red, the value goes in the eighth argument with the
                                    // seventh left at 0, the reverse of the blue calls.
                                    AddLogParameterToList("RED_BODY_TECH_POINT", 0, 0, 0, 0, 0, 0, int.Parse(rulesPoints.BodyTechPoints), "", false, 0);
                                    addListCount++;
                                    ShowBlueAndRedScoreOnScoreboardByChosenGamJeomCondition();
                                    this.adjuctRedTBody = AdjustScoreboard.ADJUST_ADD_RED_TBODY.ToString();
                                }
                                else if (DoubleHelper.GetMatchClassification() == 1)
                                {
                                    // The value comes from the shared context's
                                    // PARATurningKickPoints, exactly as in the blue branch.
                                    var punchTBodyTechValue = int.Parse(MatchRoundRuleDetermineContext.Instance.rulesPoints.PARATurningKickPoints);
                                    newGameConfig.RedAthletes.AthletesScore.PunchScores += punchTBodyTechValue;
                                    AddLogParameterToList("RED_BODY_TECH_POINT", 0, 0, 0, 0, 0, 0, punchTBodyTechValue, "", false, 0);
                                    addListCount++;
                                    ShowBlueAndRedScoreOnScoreboardByChosenGamJeomCondition();
                                    // This stores the red turning-kick adjustment name, leaving
                                    // adjuctRedTBody unchanged.
                                    this.adjuctRedPARATBody = AdjustScoreboard.ADJUST_ADD_RED_PARA_TBODY.ToString();
                                }                                

                            }
                        }
                    }
                    else
                    {
                        // This fallback to redScoreContents is reached only when the main red list
                        // has no body entry missing IsBodyTech.
                        var inheritRedBodyScore02 = redScoreContents.Where(rsc => rsc.IsBody && !rsc.IsBodyTech).LastOrDefault();
                        var num02 = redScoreContents.FindLastIndex(item => item.IsBody && !item.IsBodyTech);
                        if (inheritRedBodyScore02 != null)
                        {
                            if (num02 != -1)
                            {
                                var bodyTechBool = redScoreContents[num02].IsBodyTech;
                                if (bodyTechBool == false)
                                {
                                    // The fallback entry gets the same red judge flag, colour,
                                    // corner and score flags as a main-list entry.
                                    redScoreContents[num02].IsJudge1 = true;
                                    redScoreContents[num02].judge1Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#00ff00"));
                                    redScoreContents[num02].Corner = 2;
                                    redScoreContents[num02].IsGetScore = true;
                                    redScoreContents[num02].IsBodyTech = true;
                                    if (DoubleHelper.GetMatchClassification() == 0)
                                    {
                                        // Classification 0 from the fallback list adds the parsed
                                        // BodyTechPoints to red's BodyTechSocres.
                                        newGameConfig.RedAthletes.AthletesScore.BodyTechSocres += int.Parse(rulesPoints.BodyTechPoints);
                                        AddLogParameterToList("RED_BODY_TECH_POINT", 0, 0, 0, 0, 0, 0, int.Parse(rulesPoints.BodyTechPoints), "", false, 0);
                                        addListCount++;
                                        ShowBlueAndRedScoreOnScoreboardByChosenGamJeomCondition();
                                        this.adjuctRedTBody = AdjustScoreboard.ADJUST_ADD_RED_TBODY.ToString();
                                    }
                                    else if (DoubleHelper.GetMatchClassification() == 1)
                                    {
                                        var punchTBodyTechValue02 = int.Parse(MatchRoundRuleDetermineContext.Instance.rulesPoints.PARATurningKickPoints);
                                        // Classification 1 from the fallback list adds the
                                        // turning-kick value to red's PunchScores.
                                        newGameConfig.RedAthletes.AthletesScore.PunchScores += punchTBodyTechValue02;
                                        AddLogParameterToList("RED_BODY_TECH_POINT", 0, 0, 0, 0, 0, 0, punchTBodyTechValue02, "", false, 0);
                                        addListCount++;
                                        ShowBlueAndRedScoreOnScoreboardByChosenGamJeomCondition();
                                        this.adjuctRedPARATBody = AdjustScoreboard.ADJUST_ADD_RED_PARA_TBODY.ToString();
                                    }                                   
                                    
                                }
                            }
                        }
                        else
                        {
                            // Shown only when neither red list holds a body entry without
                            // IsBodyTech.
                            MessageBox.Show(TryFindResource("AdviceThereIsNoRecordOfTrunkPointsFromTheRedSideSoTrunkTechniquePointsCannotBeAdded").ToString());
                        }
                    }
                }
                else if (scoreSymbol == "Head")
                {
                    // Red head bonuses are keyed on IsHeadTech, matching the blue head branch.
                    var inheritRedHeadScore = redMainScoreContents.Where(rsc => rsc.IsHead && !rsc.IsHeadTech).LastOrDefault();
                    var num = redMainScoreContents.FindLastIndex(item => item.IsHead && !item.IsHeadTech);
                    if (inheritRedHeadScore != null)
                    {
                        if (num != -1)
                        {
                            var headTechBool = redMainScoreContents[num].IsHeadTech;
                            if (headTechBool == false)
                            {
                                // These mutations mirror the blue head branch, with IsJudge1 in
                                // place of IsRightJudge1.
                                redMainScoreContents[num].IsJudge1 = true;
                                redMainScoreContents[num].judge1Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#00ff00"));
                                redMainScoreContents[num].Corner = 2;
                                redMainScoreContents[num].IsGetScore = true;
                                redMainScoreContents[num].IsHeadTech = true;
                                newGameConfig.RedAthletes.AthletesScore.HeadTechScores
                                    += int.Parse(rulesPoints.HeadTechPoints);
                                // The head value goes in the eighth argument because this is a red
                                // entry.
                                AddLogParameterToList("RED_HEAD_TECH_POINT", 0, 0, 0, 0, 0, 0, int.Parse(rulesPoints.HeadTechPoints), "", false, 0);
                                addListCount++;
                                ShowBlueAndRedScoreOnScoreboardByChosenGamJeomCondition();
                                this.adjuctRedTHead = AdjustScoreboard.ADJUST_ADD_RED_THEAD.ToString();
                            }
                        }
                    }
                    else
                    {
                        // This is the fallback to redScoreContents for head bonuses, used only
                        // when the main red list has no candidate.
                        var inheritRedHeadScore02 = redScoreContents.Where(rsc => rsc.IsHead && !rsc.IsHeadTech).LastOrDefault();
                        var num02 = redScoreContents.FindLastIndex(item => item.IsHead && !item.IsHeadTech);
                        if (inheritRedHeadScore02 != null)
                        {
                            if (num02 != -1)
                            {
                                var headTechBool = redScoreContents[num02].IsHeadTech;
                                if (headTechBool == false)
                                {
                                    // The fallback head entry is marked the same way as a
                                    // main-list one before the total changes.
                                    redScoreContents[num02].IsJudge1 = true;
                                    redScoreContents[num02].judge1Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#00ff00"));
                                    redScoreContents[num02].Corner = 2;
                                    redScoreContents[num02].IsGetScore = true;
                                    redScoreContents[num02].IsHeadTech = true;
                                    newGameConfig.RedAthletes.AthletesScore.HeadTechScores
                                        += int.Parse(rulesPoints.HeadTechPoints);
                                    AddLogParameterToList("RED_HEAD_TECH_POINT", 0, 0, 0, 0, 0, 0, int.Parse(rulesPoints.HeadTechPoints), "", false, 0);
                                    addListCount++;
                                    ShowBlueAndRedScoreOnScoreboardByChosenGamJeomCondition();
                                    this.adjuctRedTHead = AdjustScoreboard.ADJUST_ADD_RED_THEAD.ToString();
                                }
                            }
                        }
                        else
                        {
                            // Shown only when neither red list has a head entry missing
                            // IsHeadTech.
                            MessageBox.Show(TryFindResource("AdviceThereIsNoRecordOfHeadPointsFromTheRedSideSoHeadTechniquePointsCannotBeAdded").ToString());
                        }
                    }
                }
                else if (scoreSymbol == "BodySKick")
                {
                    // The red spinning-kick search uses IsBodyTechSKick, independent of the
                    // IsBodyTech flag.
                    var inheritRedBodyScore = redMainScoreContents.Where(rsc => rsc.IsBody && !rsc.IsBodyTechSKick).LastOrDefault();
                    var num = redMainScoreContents.FindLastIndex(item => item.IsBody && !item.IsBodyTechSKick);
                    if (inheritRedBodyScore != null)
                    {
                        if (num != -1)
                        {
                            var bodyTechBool = redMainScoreContents[num].IsBodyTechSKick;
                            if (bodyTechBool == false)
                            {
                                // The entry is flagged before int.Parse runs below, so it stays
                                // marked even if parsing throws.
                                redMainScoreContents[num].IsJudge1 = true;
                                redMainScoreContents[num].judge1Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#00ff00"));
                                redMainScoreContents[num].Corner = 2;
                                redMainScoreContents[num].IsGetScore = true;
                                redMainScoreContents[num].IsBodyTechSKick = true;
                                // Red's spinning-kick points are added to BodyTechSocres
                                // regardless of classification, as on the blue side.
                                newGameConfig.RedAthletes.AthletesScore.BodyTechSocres
                                    += int.Parse(rulesPoints.PARASpinningKickPoints);
                                // This is logged under the red spinning-kick tag with the value in
                                // the red position.
                                AddLogParameterToList("RED_BODY_S_TECH_POINT", 0, 0, 0, 0, 0, 0, int.Parse(rulesPoints.PARASpinningKickPoints), "", false, 0);
                                addListCount++;
                                // Both labels are refreshed directly here instead of through the
                                // shared scoreboard method.
                                this.BlueScoreLabel.Text = newGameConfig.BlueAthletes.AthletesScore + "";
                                this.RedScoreLabel.Text = newGameConfig.RedAthletes.AthletesScore + "";
                                this.adjuctRedPARASBody = AdjustScoreboard.ADJUST_ADD_RED_PARA_SBODY.ToString();
                            }
                        }
                    }
                    else
                    {
                        // This fallback to redScoreContents runs only when the main red list has
                        // no body entry missing IsBodyTechSKick.
                        var inheritRedBodyScore02 = redScoreContents.Where(rsc => rsc.IsBody && !rsc.IsBodyTechSKick).LastOrDefault();
                        var num02 = redScoreContents.FindLastIndex(item => item.IsBody && !item.IsBodyTechSKick);
                        if (inheritRedBodyScore02 != null)
                        {
                            if (num02 != -1)
                            {
                                var bodyTechBool = redScoreContents[num02].IsBodyTechSKick;
                                if (bodyTechBool == false)
                                {
                                    // These are the same red mutations as the main-list
                                    // spinning-kick branch.
                                    redScoreContents[num02].IsJudge1 = true;
                                    redScoreContents[num02].judge1Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#00ff00"));
                                    redScoreContents[num02].Corner = 2;
                                    redScoreContents[num02].IsGetScore = true;
                                    redScoreContents[num02].IsBodyTechSKick = true;
                                    newGameConfig.RedAthletes.AthletesScore.BodyTechSocres
                                        += int.Parse(rulesPoints.PARASpinningKickPoints);
                                    // Each successful fallback add also produces one log entry and
                                    // one addListCount increment.
                                    AddLogParameterToList("RED_BODY_S_TECH_POINT", 0, 0, 0, 0, 0, 0, int.Parse(rulesPoints.PARASpinningKickPoints), "", false, 0);
                                    addListCount++;
                                    // Label text again comes from the AthletesScore objects'
                                    // string conversion for both sides.
                                    this.BlueScoreLabel.Text = newGameConfig.BlueAthletes.AthletesScore + "";
                                    this.RedScoreLabel.Text = newGameConfig.RedAthletes.AthletesScore + "";
                                    this.adjuctRedPARASBody = AdjustScoreboard.ADJUST_ADD_RED_PARA_SBODY.ToString();
                                }
                            }
                        }
                        else
                        {
                            // This reuses the red body-points message, since spinning-kick bonuses
                            // also require an existing body entry.
                            MessageBox.Show(TryFindResource("AdviceThereIsNoRecordOfTrunkPointsFromTheRedSideSoTrunkTechniquePointsCannotBeAdded").ToString());
                        }
                    }

                }
            }
        }
    }
}
