/*
 * Routes a two-judge technical-point request by corner colour, technique symbol and action. An
 * "Add" is handed straight to JudgmentBeforeAddTechPointWhen2Judges, while a "Remove" undoes the
 * newest matching technical entry here. A removal searches the corner's main entry list first and
 * uses the secondary list only when the main list has no matching entry. On a match, the corner's
 * score in newGameConfig drops by the rule points, a negative log record is queued, addListCount
 * grows, the scoreboard is redrawn, and the entry is swapped in place for a plain hit on the same
 * area. The matching adjuct field then receives the name of an AdjustScoreboard value.
 */
using System.Linq;

namespace SelreLin.UI
{
	public partial class PointScoreWindow : DMSkin.DMSkinWindow, System.Windows.Markup.IComponentConnector
	{
		/// <summary>
		/// All three arguments are compared with ==, so matching is exact and case-sensitive. A
		/// null or unknown colour, a symbol whose colour prefix differs from playerColor, or an
		/// action other than "Add" or "Remove" falls through every branch and changes nothing. One
		/// call removes at most one technical entry, so undoing several needs several calls.
		/// </summary>
		private void AddTechPointToScoreContentListWhen2Judges(string playerColor, string scoreSymbol, string action)
		{
			if (playerColor == "Blue")
			{
				// Body-tech removal depends on the match classification; the head-tech branch
				// below does not.
				if (scoreSymbol == "BlueBodyTech")
				{
					if (action == "Add")
					{
						// Adding changes no list here; the second argument names the technique
						// kind ("Body", "Head" or "BodySKick") that the helper receives.
						this.JudgmentBeforeAddTechPointWhen2Judges("Blue", "Body");
					}
					else if (action == "Remove")
					{
						// LastOrDefault and FindLastIndex scan the same list with the same
						// predicate, so together they give the newest body-tech entry and its
						// position. For entries [body tech, head, body tech], both point at index
						// 2, and only that entry is undone.
						SelreLin.Untiy.StateExt.ScoreContent scoreContent = this.blueMainScoreContents.LastOrDefault((SelreLin.Untiy.StateExt.ScoreContent item) => item.IsBodyTech);
						int num = this.blueMainScoreContents.FindLastIndex((SelreLin.Untiy.StateExt.ScoreContent item) => item.IsBodyTech);
						// The else-if below belongs to this null check, so the secondary list is
						// searched only when the main list has no body-tech entry at all, never
						// after a successful main-list removal.
						if (scoreContent != null)
						{
							if (num != -1)
							{
								// GetMatchClassification is called again for each test. Value 0
								// uses the body-tech counter and points, and 1 uses the punch
								// counter with turning-kick points. Any other value changes no
								// score, but the entry below is still swapped and the counter
								// still incremented.
								if (SelreLin.Untiy.UtilsExt.DoubleHelper.GetMatchClassification() == 0)
								{
									// int.Parse runs before any state changes, so a non-numeric
									// rule value throws here and leaves lists and scores as they
									// were. With BodyTechPoints "2" and a counter of 4, the
									// counter ends at 2.
									this.newGameConfig.BlueAthletes.AthletesScore.BodyTechSocres -= int.Parse(this.rulesPoints.BodyTechPoints);
									// The negated points go in the seventh argument for blue; red
									// calls put them in the eighth, so the argument slot
									// identifies the corner in the log record.
									this.AddLogParameterToList("BLUE_BODY_TECH_POINT", 0, 0, 0, 0, 0, -int.Parse(this.rulesPoints.BodyTechPoints), 0, "", false, 0);
								}
								else if (SelreLin.Untiy.UtilsExt.DoubleHelper.GetMatchClassification() == 1)
								{
									this.newGameConfig.BlueAthletes.AthletesScore.PunchScores -= int.Parse(this.rulesPoints.PARATurningKickPoints);
									this.AddLogParameterToList("BLUE_BODY_TECH_POINT", 0, 0, 0, 0, 0, -int.Parse(this.rulesPoints.PARATurningKickPoints), 0, "", false, 0);
								}
								// addListCount grows by one for each successful removal, whichever
								// classification branch ran.
								this.addListCount++;
								// The redraw runs after the score change but before the list swap
								// below.
								this.ShowBlueAndRedScoreOnScoreboardByChosenGamJeomCondition();
								// The replacement keeps IsGetScore and describes a plain body hit.
								// Judge names are emptied, judge flags and backgrounds cleared,
								// Corner set to 0 and IsBodyTech false, so a later removal does
								// not find this entry again.
								SelreLin.Untiy.StateExt.ScoreContent scoreContent2 = new SelreLin.Untiy.StateExt.ScoreContent
								{
									IsRightJudge1 = false,
									IsRightJudge2 = false,
									judge1 = "",
									judge2 = "",
									judge1Background = null,
									judge2Background = null,
									Corner = 0,
									imagepath = "/Images/NewImages/trunklogobluesky.png",
									IsGetScore = true,
									IsBodyTech = false,
									IsBody = true
								};
								// Both branches leave the replacement at index num and keep the
								// list length unchanged. Removing the last element and appending
								// gives the same result as RemoveAt followed by Insert at that
								// index.
								if (num == this.blueMainScoreContents.Count - 1)
								{
									this.blueMainScoreContents.RemoveAt(this.blueMainScoreContents.Count - 1);
									this.blueMainScoreContents.Add(scoreContent2);
								}
								else
								{
									this.blueMainScoreContents.RemoveAt(num);
									this.blueMainScoreContents.Insert(num, scoreContent2);
								}
								// Enum ToString stores the member name, such as
								// "ADJUST_REMOVE_BLUE_TBODY", rather than its numeric value.
								this.adjuctBlueTBody = (SelreLin.Model.AppModel.WT.Enum.AdjustScoreboard.ADJUST_REMOVE_BLUE_TBODY).ToString();
							}
						}
						else if (this.blueScoreContents.Count() > 0)
						{
							// Same last-match search, now on the secondary list. The Count() guard
							// above skips this search when that list is empty, and then nothing is
							// removed.
							SelreLin.Untiy.StateExt.ScoreContent scoreContent3 = this.blueScoreContents.LastOrDefault((SelreLin.Untiy.StateExt.ScoreContent item) => item.IsBodyTech);
							int num2 = this.blueScoreContents.FindLastIndex((SelreLin.Untiy.StateExt.ScoreContent item) => item.IsBodyTech);
							if (scoreContent3 != null)
							{
								if (num2 != -1)
								{
									// Same classification split as the main-list path: 0 subtracts
									// body-tech points, 1 subtracts turning-kick points from the
									// punch counter, and any other value changes no score.
									if (SelreLin.Untiy.UtilsExt.DoubleHelper.GetMatchClassification() == 0)
									{
										this.newGameConfig.BlueAthletes.AthletesScore.BodyTechSocres -= int.Parse(this.rulesPoints.BodyTechPoints);
										this.AddLogParameterToList("BLUE_BODY_TECH_POINT", 0, 0, 0, 0, 0, -int.Parse(this.rulesPoints.BodyTechPoints), 0, "", false, 0);
									}
									else if (SelreLin.Untiy.UtilsExt.DoubleHelper.GetMatchClassification() == 1)
									{
										this.newGameConfig.BlueAthletes.AthletesScore.PunchScores -= int.Parse(this.rulesPoints.PARATurningKickPoints);
										this.AddLogParameterToList("BLUE_BODY_TECH_POINT", 0, 0, 0, 0, 0, -int.Parse(this.rulesPoints.PARATurningKickPoints), 0, "", false, 0);
									}
									this.addListCount++;
									this.ShowBlueAndRedScoreOnScoreboardByChosenGamJeomCondition();
									SelreLin.Untiy.StateExt.ScoreContent scoreContent2 = new SelreLin.Untiy.StateExt.ScoreContent
									{
										IsRightJudge1 = false,
										IsRightJudge2 = false,
										judge1 = "",
										judge2 = "",
										judge1Background = null,
										judge2Background = null,
										Corner = 0,
										imagepath = "/Images/NewImages/trunklogobluesky.png",
										IsGetScore = true,
										IsBodyTech = false,
										IsBody = true
									};
									// On this fallback list too the tech entry found by the
									// search is replaced in place by the plain hit.
									this.blueScoreContents.RemoveAt(num2);
									this.blueScoreContents.Insert(num2, scoreContent2);
									// The same adjustment name is recorded whichever list supplied
									// the entry.
									this.adjuctBlueTBody = (SelreLin.Model.AppModel.WT.Enum.AdjustScoreboard.ADJUST_REMOVE_BLUE_TBODY).ToString();
								}
							}
						}
					}
				}
				else if (scoreSymbol == "BlueHeadTech")
				{
					// Head tech follows the body-tech pattern, but with no classification split.
					if (action == "Add")
					{
						this.JudgmentBeforeAddTechPointWhen2Judges("Blue", "Head");
					}
					else if (action == "Remove")
					{
						// Finds the newest IsHeadTech entry and its index on the main list. Both
						// must be found before anything changes.
						SelreLin.Untiy.StateExt.ScoreContent scoreContent = this.blueMainScoreContents.LastOrDefault((SelreLin.Untiy.StateExt.ScoreContent item) => item.IsHeadTech);
						int num = this.blueMainScoreContents.FindLastIndex((SelreLin.Untiy.StateExt.ScoreContent item) => item.IsHeadTech);
						if (scoreContent != null)
						{
							if (num != -1)
							{
								// Head removals always subtract HeadTechPoints from
								// HeadTechScores, whatever the classification. For example, "3"
								// points on a total of 6 leave 3, and the log gets -3.
								this.newGameConfig.BlueAthletes.AthletesScore.HeadTechScores -= int.Parse(this.rulesPoints.HeadTechPoints);
								this.AddLogParameterToList("BLUE_HEAD_TECH_POINT", 0, 0, 0, 0, 0, -int.Parse(this.rulesPoints.HeadTechPoints), 0, "", false, 0);
								this.addListCount++;
								this.ShowBlueAndRedScoreOnScoreboardByChosenGamJeomCondition();
								// The replacement is a plain head hit: helmet image, IsHeadTech
								// cleared and IsHead set, so the entry stays in the list but is no
								// longer counted as technical.
								SelreLin.Untiy.StateExt.ScoreContent scoreContent2 = new SelreLin.Untiy.StateExt.ScoreContent
								{
									IsRightJudge1 = false,
									IsRightJudge2 = false,
									judge1 = "",
									judge2 = "",
									judge1Background = null,
									judge2Background = null,
									Corner = 0,
									imagepath = "/Images/NewImages/Helmetlogopink.png",
									IsGetScore = true,
									IsHeadTech = false,
									IsHead = true
								};
								// As on the body path, either branch leaves the list length
								// unchanged, with the plain hit at the index where the tech entry
								// was.
								if (num == this.blueMainScoreContents.Count - 1)
								{
									this.blueMainScoreContents.RemoveAt(this.blueMainScoreContents.Count - 1);
									this.blueMainScoreContents.Add(scoreContent2);
								}
								else
								{
									this.blueMainScoreContents.RemoveAt(num);
									this.blueMainScoreContents.Insert(num, scoreContent2);
								}
								// Records the head-tech adjustment name for the blue corner.
								this.adjuctBlueTHead = (SelreLin.Model.AppModel.WT.Enum.AdjustScoreboard.ADJUST_REMOVE_BLUE_THEAD).ToString();
							}
						}
						else if (this.blueScoreContents.Count() > 0)
						{
							// Secondary-list search, reached only when the main list holds no
							// head-tech entry and the secondary list is not empty.
							SelreLin.Untiy.StateExt.ScoreContent scoreContent3 = this.blueScoreContents.LastOrDefault((SelreLin.Untiy.StateExt.ScoreContent item) => item.IsHeadTech);
							int num2 = this.blueScoreContents.FindLastIndex((SelreLin.Untiy.StateExt.ScoreContent item) => item.IsHeadTech);
							if (scoreContent3 != null)
							{
								if (num2 != -1)
								{
									// Same fixed subtraction and log key as the main-list path.
									this.newGameConfig.BlueAthletes.AthletesScore.HeadTechScores -= int.Parse(this.rulesPoints.HeadTechPoints);
									this.AddLogParameterToList("BLUE_HEAD_TECH_POINT", 0, 0, 0, 0, 0, -int.Parse(this.rulesPoints.HeadTechPoints), 0, "", false, 0);
									this.addListCount++;
									this.ShowBlueAndRedScoreOnScoreboardByChosenGamJeomCondition();
									SelreLin.Untiy.StateExt.ScoreContent scoreContent2 = new SelreLin.Untiy.StateExt.ScoreContent
									{
										IsRightJudge1 = false,
										IsRightJudge2 = false,
										judge1 = "",
										judge2 = "",
										judge1Background = null,
										judge2Background = null,
										Corner = 0,
										imagepath = "/Images/NewImages/Helmetlogopink.png",
										IsGetScore = true,
										IsHeadTech = false,
										IsHead = true
									};
									this.blueScoreContents.RemoveAt(num2);
									this.blueScoreContents.Insert(num2, scoreContent2);
									this.adjuctBlueTHead = (SelreLin.Model.AppModel.WT.Enum.AdjustScoreboard.ADJUST_REMOVE_BLUE_THEAD).ToString();
								}
							}
						}
					}
				}
				else if (scoreSymbol == "BlueBodySKickTech")
				{
					// This symbol searches by IsBodyTechSKick rather than IsBodyTech, and it has
					// its own adjustment field.
					if (action == "Add")
					{
						this.JudgmentBeforeAddTechPointWhen2Judges("Blue", "BodySKick");
					}
					else if (action == "Remove")
					{
						// Finds the newest spinning-kick body entry and its position on the main
						// list.
						SelreLin.Untiy.StateExt.ScoreContent scoreContent = this.blueMainScoreContents.LastOrDefault((SelreLin.Untiy.StateExt.ScoreContent item) => item.IsBodyTechSKick);
						int num = this.blueMainScoreContents.FindLastIndex((SelreLin.Untiy.StateExt.ScoreContent item) => item.IsBodyTechSKick);
						if (scoreContent != null)
						{
							if (num != -1)
							{
								// The spinning-kick points come off BodyTechSocres, the counter
								// that regular body tech uses under classification 0. The log
								// reuses the BLUE_BODY_TECH_POINT key, and this path has no
								// classification check.
								this.newGameConfig.BlueAthletes.AthletesScore.BodyTechSocres -= int.Parse(this.rulesPoints.PARASpinningKickPoints);
								this.AddLogParameterToList("BLUE_BODY_TECH_POINT", 0, 0, 0, 0, 0, -int.Parse(this.rulesPoints.PARASpinningKickPoints), 0, "", false, 0);
								this.addListCount++;
								this.ShowBlueAndRedScoreOnScoreboardByChosenGamJeomCondition();
								// The replacement clears IsBodyTechSKick and sets IsBody, leaving
								// a plain trunk hit with the same image as the body-tech case.
								SelreLin.Untiy.StateExt.ScoreContent scoreContent2 = new SelreLin.Untiy.StateExt.ScoreContent
								{
									IsRightJudge1 = false,
									IsRightJudge2 = false,
									judge1 = "",
									judge2 = "",
									judge1Background = null,
									judge2Background = null,
									Corner = 0,
									imagepath = "/Images/NewImages/trunklogobluesky.png",
									IsGetScore = true,
									IsBodyTechSKick = false,
									IsBody = true
								};
								if (num == this.blueMainScoreContents.Count - 1)
								{
									this.blueMainScoreContents.RemoveAt(this.blueMainScoreContents.Count - 1);
									this.blueMainScoreContents.Add(scoreContent2);
								}
								else
								{
									this.blueMainScoreContents.RemoveAt(num);
									this.blueMainScoreContents.Insert(num, scoreContent2);
								}
								// adjuctBluePARASBody, not adjuctBlueTBody, records this removal.
								this.adjuctBluePARASBody = (SelreLin.Model.AppModel.WT.Enum.AdjustScoreboard.ADJUST_REMOVE_BLUE_PARA_SBODY).ToString();
							}
						}
						else if (this.blueScoreContents.Count() > 0)
						{
							// Fallback search for a spinning-kick entry on the secondary list.
							SelreLin.Untiy.StateExt.ScoreContent scoreContent3 = this.blueScoreContents.LastOrDefault((SelreLin.Untiy.StateExt.ScoreContent item) => item.IsBodyTechSKick);
							int num2 = this.blueScoreContents.FindLastIndex((SelreLin.Untiy.StateExt.ScoreContent item) => item.IsBodyTechSKick);
							if (scoreContent3 != null)
							{
								if (num2 != -1)
								{
									// Same counter, points and log key as the main-list
									// spinning-kick path.
									this.newGameConfig.BlueAthletes.AthletesScore.BodyTechSocres -= int.Parse(this.rulesPoints.PARASpinningKickPoints);
									this.AddLogParameterToList("BLUE_BODY_TECH_POINT", 0, 0, 0, 0, 0, -int.Parse(this.rulesPoints.PARASpinningKickPoints), 0, "", false, 0);
									this.addListCount++;
									this.ShowBlueAndRedScoreOnScoreboardByChosenGamJeomCondition();
									SelreLin.Untiy.StateExt.ScoreContent scoreContent2 = new SelreLin.Untiy.StateExt.ScoreContent
									{
										IsRightJudge1 = false,
										IsRightJudge2 = false,
										judge1 = "",
										judge2 = "",
										judge1Background = null,
										judge2Background = null,
										Corner = 0,
										imagepath = "/Images/NewImages/trunklogobluesky.png",
										IsGetScore = true,
										IsBodyTechSKick = false,
										IsBody = true
									};
									this.blueScoreContents.RemoveAt(num2);
									this.blueScoreContents.Insert(num2, scoreContent2);
									this.adjuctBluePARASBody = (SelreLin.Model.AppModel.WT.Enum.AdjustScoreboard.ADJUST_REMOVE_BLUE_PARA_SBODY).ToString();
								}
							}
						}
					}
				}
			}
			else if (playerColor == "Red")
			{
				// Red mirrors blue but works on redMainScoreContents, redScoreContents and
				// RedAthletes, and uses the RED_ log keys and adjustment names.
				if (scoreSymbol == "RedBodyTech")
				{
					if (action == "Add")
					{
						this.JudgmentBeforeAddTechPointWhen2Judges("Red", "Body");
					}
					else if (action == "Remove")
					{
						// Newest red body-tech entry and its index on the main list; the secondary
						// list is used only if none is found.
						SelreLin.Untiy.StateExt.ScoreContent scoreContent = this.redMainScoreContents.LastOrDefault((SelreLin.Untiy.StateExt.ScoreContent item) => item.IsBodyTech);
						int num = this.redMainScoreContents.FindLastIndex((SelreLin.Untiy.StateExt.ScoreContent item) => item.IsBodyTech);
						if (scoreContent != null)
						{
							if (num != -1)
							{
								// Same 0/1 classification split as blue, applied to the red
								// athlete's counters.
								if (SelreLin.Untiy.UtilsExt.DoubleHelper.GetMatchClassification() == 0)
								{
									this.newGameConfig.RedAthletes.AthletesScore.BodyTechSocres -= int.Parse(this.rulesPoints.BodyTechPoints);
									// Red log records carry the negated points in the eighth
									// argument and leave the seventh at 0.
									this.AddLogParameterToList("RED_BODY_TECH_POINT", 0, 0, 0, 0, 0, 0, -int.Parse(this.rulesPoints.BodyTechPoints), "", false, 0);
								}
								else if (SelreLin.Untiy.UtilsExt.DoubleHelper.GetMatchClassification() == 1)
								{
									this.newGameConfig.RedAthletes.AthletesScore.PunchScores -= int.Parse(this.rulesPoints.PARATurningKickPoints);
									this.AddLogParameterToList("RED_BODY_TECH_POINT", 0, 0, 0, 0, 0, 0, -int.Parse(this.rulesPoints.PARATurningKickPoints), "", false, 0);
								}
								this.addListCount++;
								this.ShowBlueAndRedScoreOnScoreboardByChosenGamJeomCondition();
								// Red replacements clear IsJudge1 and IsJudge2, where blue ones
								// clear IsRightJudge1 and IsRightJudge2. The image path and body
								// flags match the blue case.
								SelreLin.Untiy.StateExt.ScoreContent scoreContent2 = new SelreLin.Untiy.StateExt.ScoreContent
								{
									IsJudge1 = false,
									IsJudge2 = false,
									judge1 = "",
									judge2 = "",
									judge1Background = null,
									judge2Background = null,
									Corner = 0,
									imagepath = "/Images/NewImages/trunklogobluesky.png",
									IsGetScore = true,
									IsBodyTech = false,
									IsBody = true
								};
								// Either branch puts the plain hit at index num without changing
								// the red list length.
								if (num == this.redMainScoreContents.Count - 1)
								{
									this.redMainScoreContents.RemoveAt(this.redMainScoreContents.Count - 1);
									this.redMainScoreContents.Add(scoreContent2);
								}
								else
								{
									this.redMainScoreContents.RemoveAt(num);
									this.redMainScoreContents.Insert(num, scoreContent2);
								}
								// Stores the red body-tech adjustment name.
								this.adjuctRedTBody = (SelreLin.Model.AppModel.WT.Enum.AdjustScoreboard.ADJUST_REMOVE_RED_TBODY).ToString();
							}
						}
						else if (this.redScoreContents.Count() > 0)
						{
							// Fallback on the red secondary list, skipped when that list is empty.
							SelreLin.Untiy.StateExt.ScoreContent scoreContent3 = this.redScoreContents.LastOrDefault((SelreLin.Untiy.StateExt.ScoreContent item) => item.IsBodyTech);
							int num2 = this.redScoreContents.FindLastIndex((SelreLin.Untiy.StateExt.ScoreContent item) => item.IsBodyTech);
							if (scoreContent3 != null)
							{
								if (num2 != -1)
								{
									// Classification split repeated for the secondary-list path;
									// values other than 0 and 1 change no score.
									if (SelreLin.Untiy.UtilsExt.DoubleHelper.GetMatchClassification() == 0)
									{
										this.newGameConfig.RedAthletes.AthletesScore.BodyTechSocres -= int.Parse(this.rulesPoints.BodyTechPoints);
										this.AddLogParameterToList("RED_BODY_TECH_POINT", 0, 0, 0, 0, 0, 0, -int.Parse(this.rulesPoints.BodyTechPoints), "", false, 0);
									}
									else if (SelreLin.Untiy.UtilsExt.DoubleHelper.GetMatchClassification() == 1)
									{
										this.newGameConfig.RedAthletes.AthletesScore.PunchScores -= int.Parse(this.rulesPoints.PARATurningKickPoints);
										this.AddLogParameterToList("RED_BODY_TECH_POINT", 0, 0, 0, 0, 0, 0, -int.Parse(this.rulesPoints.PARATurningKickPoints), "", false, 0);
									}
									this.addListCount++;
									this.ShowBlueAndRedScoreOnScoreboardByChosenGamJeomCondition();
									SelreLin.Untiy.StateExt.ScoreContent scoreContent2 = new SelreLin.Untiy.StateExt.ScoreContent
									{
										IsJudge1 = false,
										IsJudge2 = false,
										judge1 = "",
										judge2 = "",
										judge1Background = null,
										judge2Background = null,
										Corner = 0,
										imagepath = "/Images/NewImages/trunklogobluesky.png",
										IsGetScore = true,
										IsBodyTech = false,
										IsBody = true
									};
									// Swaps the found entry for the plain hit at the same position
									// in the red secondary list.
									this.redScoreContents.RemoveAt(num2);
									this.redScoreContents.Insert(num2, scoreContent2);
									this.adjuctRedTBody = (SelreLin.Model.AppModel.WT.Enum.AdjustScoreboard.ADJUST_REMOVE_RED_TBODY).ToString();
								}
							}
						}
					}
				}
				else if (scoreSymbol == "RedHeadTech")
				{
					if (action == "Add")
					{
						// Adding red head tech is left entirely to the shared helper.
						this.JudgmentBeforeAddTechPointWhen2Judges("Red", "Head");
					}
					else if (action == "Remove")
					{
						// Newest red head-tech entry and its position on the main list.
						SelreLin.Untiy.StateExt.ScoreContent scoreContent = this.redMainScoreContents.LastOrDefault((SelreLin.Untiy.StateExt.ScoreContent item) => item.IsHeadTech);
						int num = this.redMainScoreContents.FindLastIndex((SelreLin.Untiy.StateExt.ScoreContent item) => item.IsHeadTech);
						if (scoreContent != null)
						{
							if (num != -1)
							{
								// Fixed HeadTechPoints subtraction for red, with the negated value
								// logged in the eighth argument.
								this.newGameConfig.RedAthletes.AthletesScore.HeadTechScores -= int.Parse(this.rulesPoints.HeadTechPoints);
								this.AddLogParameterToList("RED_HEAD_TECH_POINT", 0, 0, 0, 0, 0, 0, -int.Parse(this.rulesPoints.HeadTechPoints), "", false, 0);
								this.addListCount++;
								this.ShowBlueAndRedScoreOnScoreboardByChosenGamJeomCondition();
								// The plain red head hit clears IsHeadTech and sets IsHead, using
								// the same helmet image as blue.
								SelreLin.Untiy.StateExt.ScoreContent scoreContent2 = new SelreLin.Untiy.StateExt.ScoreContent
								{
									IsJudge1 = false,
									IsJudge2 = false,
									judge1 = "",
									judge2 = "",
									judge1Background = null,
									judge2Background = null,
									Corner = 0,
									imagepath = "/Images/NewImages/Helmetlogopink.png",
									IsGetScore = true,
									IsHeadTech = false,
									IsHead = true
								};
								// Either branch keeps the red list length and puts the plain head
								// hit at index num.
								if (num == this.redMainScoreContents.Count - 1)
								{
									this.redMainScoreContents.RemoveAt(this.redMainScoreContents.Count - 1);
									this.redMainScoreContents.Add(scoreContent2);
								}
								else
								{
									this.redMainScoreContents.RemoveAt(num);
									this.redMainScoreContents.Insert(num, scoreContent2);
								}
								// Stores the red head-tech adjustment name.
								this.adjuctRedTHead = (SelreLin.Model.AppModel.WT.Enum.AdjustScoreboard.ADJUST_REMOVE_RED_THEAD).ToString();
							}
						}
						else if (this.redScoreContents.Count() > 0)
						{
							// Red head-tech fallback on the secondary list when the main list has
							// none.
							SelreLin.Untiy.StateExt.ScoreContent scoreContent3 = this.redScoreContents.LastOrDefault((SelreLin.Untiy.StateExt.ScoreContent item) => item.IsHeadTech);
							int num2 = this.redScoreContents.FindLastIndex((SelreLin.Untiy.StateExt.ScoreContent item) => item.IsHeadTech);
							if (scoreContent3 != null)
							{
								if (num2 != -1)
								{
									// Same subtraction and log as the main-list red head path.
									this.newGameConfig.RedAthletes.AthletesScore.HeadTechScores -= int.Parse(this.rulesPoints.HeadTechPoints);
									this.AddLogParameterToList("RED_HEAD_TECH_POINT", 0, 0, 0, 0, 0, 0, -int.Parse(this.rulesPoints.HeadTechPoints), "", false, 0);
									this.addListCount++;
									this.ShowBlueAndRedScoreOnScoreboardByChosenGamJeomCondition();
									SelreLin.Untiy.StateExt.ScoreContent scoreContent2 = new SelreLin.Untiy.StateExt.ScoreContent
									{
										IsJudge1 = false,
										IsJudge2 = false,
										judge1 = "",
										judge2 = "",
										judge1Background = null,
										judge2Background = null,
										Corner = 0,
										imagepath = "/Images/NewImages/Helmetlogopink.png",
										IsGetScore = true,
										IsHeadTech = false,
										IsHead = true
									};
									this.redScoreContents.RemoveAt(num2);
									this.redScoreContents.Insert(num2, scoreContent2);
									this.adjuctRedTHead = (SelreLin.Model.AppModel.WT.Enum.AdjustScoreboard.ADJUST_REMOVE_RED_THEAD).ToString();
								}
							}
						}
					}
				}
				else if (scoreSymbol == "RedBodySKickTech")
				{
					// Red spinning-kick body tech, keyed by IsBodyTechSKick.
					if (action == "Add")
					{
						this.JudgmentBeforeAddTechPointWhen2Judges("Red", "BodySKick");
					}
					else if (action == "Remove")
					{
						// Newest red spinning-kick entry and its index on the main list.
						SelreLin.Untiy.StateExt.ScoreContent scoreContent = this.redMainScoreContents.LastOrDefault((SelreLin.Untiy.StateExt.ScoreContent item) => item.IsBodyTechSKick);
						int num = this.redMainScoreContents.FindLastIndex((SelreLin.Untiy.StateExt.ScoreContent item) => item.IsBodyTechSKick);
						if (scoreContent != null)
						{
							if (num != -1)
							{
								// PARASpinningKickPoints come off the red BodyTechSocres counter
								// and are logged under RED_BODY_TECH_POINT, with no classification
								// check.
								this.newGameConfig.RedAthletes.AthletesScore.BodyTechSocres -= int.Parse(this.rulesPoints.PARASpinningKickPoints);
								this.AddLogParameterToList("RED_BODY_TECH_POINT", 0, 0, 0, 0, 0, 0, -int.Parse(this.rulesPoints.PARASpinningKickPoints), "", false, 0);
								this.addListCount++;
								this.ShowBlueAndRedScoreOnScoreboardByChosenGamJeomCondition();
								// The replacement clears IsBodyTechSKick and sets IsBody for a
								// plain trunk hit.
								SelreLin.Untiy.StateExt.ScoreContent scoreContent2 = new SelreLin.Untiy.StateExt.ScoreContent
								{
									IsJudge1 = false,
									IsJudge2 = false,
									judge1 = "",
									judge2 = "",
									judge1Background = null,
									judge2Background = null,
									Corner = 0,
									imagepath = "/Images/NewImages/trunklogobluesky.png",
									IsGetScore = true,
									IsBodyTechSKick = false,
									IsBody = true
								};
								// Either branch keeps the list length and puts the replacement at
								// the found index.
								if (num == this.redMainScoreContents.Count - 1)
								{
									this.redMainScoreContents.RemoveAt(this.redMainScoreContents.Count - 1);
									this.redMainScoreContents.Add(scoreContent2);
								}
								else
								{
									this.redMainScoreContents.RemoveAt(num);
									this.redMainScoreContents.Insert(num, scoreContent2);
								}
								// adjuctRedPARASBody records the red spinning-kick removal.
								this.adjuctRedPARASBody = (SelreLin.Model.AppModel.WT.Enum.AdjustScoreboard.ADJUST_REMOVE_RED_PARA_SBODY).ToString();
							}
						}
						else if (this.redScoreContents.Count() > 0)
						{
							// Red spinning-kick fallback search on the secondary list.
							SelreLin.Untiy.StateExt.ScoreContent scoreContent3 = this.redScoreContents.LastOrDefault((SelreLin.Untiy.StateExt.ScoreContent item) => item.IsBodyTechSKick);
							int num2 = this.redScoreContents.FindLastIndex((SelreLin.Untiy.StateExt.ScoreContent item) => item.IsBodyTechSKick);
							if (scoreContent3 != null)
							{
								if (num2 != -1)
								{
									// Same counter, points and log key as the red main-list
									// spinning-kick path.
									this.newGameConfig.RedAthletes.AthletesScore.BodyTechSocres -= int.Parse(this.rulesPoints.PARASpinningKickPoints);
									this.AddLogParameterToList("RED_BODY_TECH_POINT", 0, 0, 0, 0, 0, 0, -int.Parse(this.rulesPoints.PARASpinningKickPoints), "", false, 0);
									this.addListCount++;
									this.ShowBlueAndRedScoreOnScoreboardByChosenGamJeomCondition();
									SelreLin.Untiy.StateExt.ScoreContent scoreContent2 = new SelreLin.Untiy.StateExt.ScoreContent
									{
										IsJudge1 = false,
										IsJudge2 = false,
										judge1 = "",
										judge2 = "",
										judge1Background = null,
										judge2Background = null,
										Corner = 0,
										imagepath = "/Images/NewImages/trunklogobluesky.png",
										IsGetScore = true,
										IsBodyTechSKick = false,
										IsBody = true
									};
									// The found entry is replaced at the same index in the red
									// secondary list.
									this.redScoreContents.RemoveAt(num2);
									this.redScoreContents.Insert(num2, scoreContent2);
									// As on the main path, the red spinning-kick adjustment name
									// is stored last, after the swap.
									this.adjuctRedPARASBody = (SelreLin.Model.AppModel.WT.Enum.AdjustScoreboard.ADJUST_REMOVE_RED_PARA_SBODY).ToString();
								}
							}
						}
					}
				}
			}
		}
	}
}
