/*
 * Handles the operator's manual score corrections for the two corners. Each button changes a
 * punch, body, head or penalty total in newGameConfig, then adjusts the round's hit counters in
 * MatchRoundRuleDetermineContext, writes a signed entry through AddLogParameterToList, bumps
 * addListCount and refreshes the score labels. Add handlers queue a ScoreContent icon entry in
 * blueScoreContents or redScoreContents. Point reductions take an entry back out of that pending
 * list or, when it is empty, out of the displayed history kept in the MainScoreContents lists.
 * Most handlers also store the kind of change as an AdjustScoreboard name in an adjuct field, and
 * body and head reductions hand off to JudgmentBeforeRemoveHeadOrBodyPoint for judge counts "0",
 * "1" and "2".
 */
namespace SelreLin.UI
{
	using DMSkin;
	using SelreLin.ConfigFile;
	using SelreLin.Model.AppModel;
	using SelreLin.Model.AppModel.WT.Enum;
	using SelreLin.Untiy;
	using SelreLin.Untiy.StateExt;
	using SelreLin.Untiy.UtilsExt;
	using Microsoft.Practices.Unity;
	using NPOI.XSSF.UserModel;
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Media;
	using System.Windows.Threading;

	public partial class PointScoreWindow : DMSkinWindow
	{
		/// <summary>
		/// Adds one configured PunchPoints to blue's punch total, for example PunchScores 3 with
		/// PunchPoints "1" becomes 4. It counts one hit, plus a golden hit during a golden match.
		/// PunchPoints is a string parsed on each use, so a non-numeric setting makes int.Parse
		/// throw before anything changes.
		/// </summary>
		private void Blue_Punch_Add_Click(object sender, RoutedEventArgs e)
		{
			newGameConfig.BlueAthletes.AthletesScore.PunchScores += int.Parse(rulesPoints.PunchPoints);

			if (MainWindow.IsGoldenMatch)
				MatchRoundRuleDetermineContext.Instance.GoldenBlueHitCount++;
			MatchRoundRuleDetermineContext.Instance.BlueHitCount++;
		
			// Blue amounts go in the seventh argument and red amounts in the eighth, so the
			// argument slot tells the log which side scored.
			AddLogParameterToList("BLUE_PUNCH_POINT", 0, 0, 0, 0, 0, int.Parse(rulesPoints.PunchPoints), 0, "", false, 0);
			addListCount++;
			// Runs after the total changes so the refreshed scoreboard shows the new value.
			ShowBlueAndRedScoreOnScoreboardByChosenGamJeomCondition();

			// GetUsePunch chooses the entry's style. With 0 it adds a plain entry, with 1 a
			// yellow-backed entry marked per judge, and with any other value nothing is queued.
			if (DoubleHelper.GetUsePunch() == 0)
			{
				ScoreContent content = new ScoreContent
				{
					IsRightJudge1=true,
					judges1 = rulesPoints.PunchPoints,
					imagepath = "/Images/punch.png",
					Corner = 2,
					IsGetScore = true,
					IsPunch = true
				};
				blueScoreContents.Add(content);
			}
			else if (DoubleHelper.GetUsePunch() == 1)
			{
				ScoreContent content = new ScoreContent();
				// Judge count "1" or "0" fills only judge slot 1, and "2" fills both slots,
				// labelled "1" and "2". Any other count leaves the entry with default values, but
				// it is still added below.
				if (Equipment.Default.JudgesCount == "1" || Equipment.Default.JudgesCount == "0")
				{
					content.IsRightJudge1 = true;
					content.judges1 = rulesPoints.PunchPoints;
					content.judge1Background = new SolidColorBrush(System.Windows.Media.Colors.Yellow);
					content.imagepath = "/Images/punch.png";
					content.Corner = 80;
					content.IsGetScore = true;
					content.IsPunch = true;
				}
				else if (Equipment.Default.JudgesCount == "2")
				{
					content.IsRightJudge1 = true;
					content.judges1 = rulesPoints.PunchPoints;
					content.judge1 = "1";
					content.judge1Background = new SolidColorBrush(System.Windows.Media.Colors.Yellow);
					content.IsRightJudge2 = true;
					content.judges2 = rulesPoints.PunchPoints;
					content.judge2 = "2";
					content.judge2Background = new SolidColorBrush(System.Windows.Media.Colors.Yellow);
					content.imagepath = "/Images/punch.png";
					content.Corner = 80;
					content.IsGetScore = true;
					content.IsPunch = true;
				}

				blueScoreContents.Add(content);
			}

			// Records the last adjustment kind for blue punches; the pending entry and this marker
			// are set only after the totals and log are updated.
			adjuctBluePunch = AdjustScoreboard.ADJUST_ADD_BLUE_PUNCH.ToString();

		}


		/// <summary>
		/// Mirrors the blue handler, but entries set IsJudge1 instead of IsRightJudge1 and show the
		/// literal "1" rather than PunchPoints. The mode 0 entry leaves Corner and IsPunch at their
		/// defaults.
		/// </summary>
		private void Red_Punch_Add_Click(object sender, RoutedEventArgs e)
		{

			newGameConfig.RedAthletes.AthletesScore.PunchScores += int.Parse(rulesPoints.PunchPoints);

			if (MainWindow.IsGoldenMatch)
				MatchRoundRuleDetermineContext.Instance.GoldenRedHitCount++;
			MatchRoundRuleDetermineContext.Instance.RedHitCount++;
		
			AddLogParameterToList("RED_PUNCH_POINT", 0, 0, 0, 0, 0, 0, int.Parse(rulesPoints.PunchPoints), "", false, 0);
			addListCount++;
			ShowBlueAndRedScoreOnScoreboardByChosenGamJeomCondition();
			if (DoubleHelper.GetUsePunch() == 0)
			{
				ScoreContent content = new ScoreContent
				{
					IsJudge1 = true,
					judges1 = "1",
					imagepath = "/Images/punch.png",
					IsGetScore = true
				};
				redScoreContents.Add(content);
			}
			else if (DoubleHelper.GetUsePunch() == 1)
			{
				ScoreContent content = new ScoreContent();
				if (Equipment.Default.JudgesCount == "1" || Equipment.Default.JudgesCount == "0")
				{
					content.IsJudge1 = true;
					content.judges1 = "1";
					content.judge1Background = new SolidColorBrush(System.Windows.Media.Colors.Yellow);
					content.imagepath = "/Images/punch.png";
					content.Corner = 80;
					content.IsGetScore = true;
					content.IsPunch = true;
				}
				else if (Equipment.Default.JudgesCount == "2")
				{
					content.IsJudge1 = true;
					content.judges1 = "1";
					content.judge1 = "1";
					content.judge1Background = new SolidColorBrush(System.Windows.Media.Colors.Yellow);
					content.IsJudge2 = true;
					content.judges2 = "1";
					content.judge2 = "2";
					content.judge2Background = new SolidColorBrush(System.Windows.Media.Colors.Yellow);
					content.imagepath = "/Images/punch.png";
					content.Corner = 80;
					content.IsGetScore = true;
					content.IsPunch = true;
				}

				redScoreContents.Add(content);
			}

			adjuctRedPunch = AdjustScoreboard.ADJUST_ADD_RED_PUNCH.ToString();
		}


		/// <summary>
		/// Subtracts only when the total can absorb a full PunchPoints, so this button never takes
		/// the total below zero. For example, PunchScores 1 with PunchPoints "2" changes nothing.
		/// Even so, addListCount, the refresh and the pending-list removal below still run.
		/// </summary>
		private void Red_Punch_Reduce_Click(object sender, RoutedEventArgs e)
		{
			if (newGameConfig.RedAthletes.AthletesScore.PunchScores >= int.Parse(rulesPoints.PunchPoints))
			{
				adjuctRedPunch = AdjustScoreboard.ADJUST_REMOVE_RED_PUNCH.ToString();
				newGameConfig.RedAthletes.AthletesScore.PunchScores -= int.Parse(rulesPoints.PunchPoints);
				// When the pending list is empty, the removal is applied to the displayed history
				// instead. _sc starts from red's working list, built from scoreRedPoint when that
				// list is empty.
				if (redScoreContents.Count() == 0)
				{
					_sc = redMainScoreContents;
					if (_sc == null || _sc.Count == 0)
					{
						_sc = new List<ScoreContent>();
						foreach (var item in scoreRedPoint)
						{
							ScoreContent scoreContent = item as ScoreContent;
							_sc.Add(scoreContent);
						}
					}
					// FindLast picks the most recent punch icon in the history.
					var content = _sc.FindLast(b => b.imagepath == "/Images/punch.png");
					// With more than one entry the match is removed. With exactly one entry it is
					// kept and only its icon is cleared, whatever that icon was, so the history
					// never empties through this path.
					if (_sc.Count > 1)
					{
						_sc.Remove(content);
					}
					else
					{
						if (_sc.Count == 1)
						{
							_sc[0].imagepath = "";
						}
					}
					// Writing the edited list back lets the next reduce work on it instead of
					// rebuilding it from scoreRedPoint.
					redMainScoreContents = _sc;
				}

				if (MainWindow.IsGoldenMatch)
					MatchRoundRuleDetermineContext.Instance.GoldenRedHitCount--;
				MatchRoundRuleDetermineContext.Instance.RedHitCount--;
			
				// A negative amount in the red slot logs the removal.
				AddLogParameterToList("RED_PUNCH_POINT", 0, 0, 0, 0, 0, 0, -int.Parse(rulesPoints.PunchPoints),"",false, 0);
			}
			addListCount++;
			ShowBlueAndRedScoreOnScoreboardByChosenGamJeomCondition();
			// When entries are still pending, the history above was left untouched and the
			// earliest queued punch entry is dropped instead (Find, not FindLast). This also runs
			// when the guard above failed.
			if (redScoreContents.Count() > 0)
			{
				ScoreContent cp = redScoreContents.Find(red => red.imagepath == "/Images/punch.png");
				redScoreContents.Remove(cp);
			}
		}

		/// <summary>
		/// The blue penalty is kept in the RedAthletes record and shown on BlueGamJeomLabel, the
		/// same record Blue_Gam_Add_Click raises. In regular play the count from
		/// JudgeBeforeDelete... must be positive before anything is removed. A golden match ignores
		/// that count and only requires GoldGamJeom &gt; 0.
		/// </summary>
		private void Blue_Gam_Reduce_Click(object sender, RoutedEventArgs e)
		{
			int j = JudgeBeforeDeleteBlueAndRedGamJeomOnScoreboardByChosenGamJeomCondition("red");
			if (!MainWindow.IsGoldenMatch)
			{
				if (j > 0)
				{
					// The > 0 check keeps GamJeom from going negative, and GamJeomCount is lowered
					// together with it.
					if (newGameConfig.RedAthletes.AthletesScore.GamJeom > 0)
					{
						newGameConfig.RedAthletes.AthletesScore.GamJeom -= 1;
						newGameConfig.RedAthletes.AthletesScore.GamJeomCount -= 1;
						// Both labels are rewritten because penalty changes here can affect either
						// display.
						BlueGamJeomLabel.Text = newGameConfig.RedAthletes.AthletesScore.GamJeom.ToString();
						RedGamJeomLabel.Text = newGameConfig.BlueAthletes.AthletesScore.GamJeom.ToString();
						adjuctBlueGamJeom = AdjustScoreboard.ADJUST_REMOVE_BLUE_PENALTY.ToString();
					}
				}
			}
			else
			{
				if (newGameConfig.RedAthletes.AthletesScore.GoldGamJeom > 0)
				{
					newGameConfig.RedAthletes.AthletesScore.GoldGamJeom -= 1;
					BlueGamJeomLabel.Text = newGameConfig.RedAthletes.AthletesScore.GoldGamJeom.ToString();
					RedGamJeomLabel.Text = newGameConfig.BlueAthletes.AthletesScore.GoldGamJeom.ToString();
				}
			}

			// This log entry, with -1 in the eighth argument, is written even when no penalty was
			// removed.
			AddLogParameterToList("BLUE_REMOVE_GAME_JEON", 0, 0, 0, 0, 0, 0, -1,"",false, 0);
			addListCount++;
			ShowBlueAndRedScoreOnScoreboardByChosenGamJeomCondition();
		}

		/// <summary>
		/// Penalties rise with no upper bound. Regular rounds raise GamJeom and GamJeomCount and
		/// set adjuctBlueGamJeom. Golden rounds raise only GoldGamJeom and leave the marker
		/// unchanged.
		/// </summary>
		private void Blue_Gam_Add_Click(object sender, RoutedEventArgs e)
		{
			if (!MainWindow.IsGoldenMatch)
			{
				newGameConfig.RedAthletes.AthletesScore.GamJeom += 1;
				newGameConfig.RedAthletes.AthletesScore.GamJeomCount += 1;
				BlueGamJeomLabel.Text = newGameConfig.RedAthletes.AthletesScore.GamJeom.ToString();
				RedGamJeomLabel.Text = newGameConfig.BlueAthletes.AthletesScore.GamJeom.ToString();
				adjuctBlueGamJeom = AdjustScoreboard.ADJUST_ADD_BLUE_PENALTY.ToString();
			}
			else
			{
				newGameConfig.RedAthletes.AthletesScore.GoldGamJeom += 1;
				BlueGamJeomLabel.Text = newGameConfig.RedAthletes.AthletesScore.GoldGamJeom.ToString();
				RedGamJeomLabel.Text = newGameConfig.BlueAthletes.AthletesScore.GoldGamJeom.ToString();
			}

			// The +1 goes in the eighth argument, the same slot red point entries use, matching
			// the RedAthletes record changed above.
			AddLogParameterToList("BLUE_ADD_GAME_JEON", 0, 0, 0, 0, 0, 0, 1, "", false, 0);
			addListCount++;
			ShowBlueAndRedScoreOnScoreboardByChosenGamJeomCondition();
		}

		/// <summary>
		/// Mirrors Blue_Gam_Add_Click: red's penalty lives in BlueAthletes, shows on
		/// RedGamJeomLabel and is logged in the seventh argument.
		/// </summary>
		private void Red_Gam_Add_Click(object sender, RoutedEventArgs e)
		{
			if (!MainWindow.IsGoldenMatch)
			{
				newGameConfig.BlueAthletes.AthletesScore.GamJeom += 1;
				newGameConfig.BlueAthletes.AthletesScore.GamJeomCount += 1;
				BlueGamJeomLabel.Text = newGameConfig.RedAthletes.AthletesScore.GamJeom.ToString();
				RedGamJeomLabel.Text = newGameConfig.BlueAthletes.AthletesScore.GamJeom.ToString();
				adjuctRedGamJeom = AdjustScoreboard.ADJUST_ADD_RED_PENALTY.ToString();
			}
			else
			{
				newGameConfig.BlueAthletes.AthletesScore.GoldGamJeom += 1;
				BlueGamJeomLabel.Text = newGameConfig.RedAthletes.AthletesScore.GoldGamJeom.ToString();
				RedGamJeomLabel.Text = newGameConfig.BlueAthletes.AthletesScore.GoldGamJeom.ToString();
			}

			AddLogParameterToList("RED_ADD_GAME_JEON", 0, 0, 0, 0, 0, 1, 0, "", false, 0);
			addListCount++;
			ShowBlueAndRedScoreOnScoreboardByChosenGamJeomCondition();
		}

		/// <summary>
		/// Mirrors Blue_Gam_Reduce_Click, passing "blue" to the check and lowering the BlueAthletes
		/// record.
		/// </summary>
		private void Red_Gam_Reduce_Click(object sender, RoutedEventArgs e)
		{
			int j = JudgeBeforeDeleteBlueAndRedGamJeomOnScoreboardByChosenGamJeomCondition("blue");
			if (!MainWindow.IsGoldenMatch)
			{
				if (j > 0)
				{
					if (newGameConfig.BlueAthletes.AthletesScore.GamJeom > 0)
					{
						newGameConfig.BlueAthletes.AthletesScore.GamJeom -= 1;
						newGameConfig.BlueAthletes.AthletesScore.GamJeomCount -= 1;
						BlueGamJeomLabel.Text = newGameConfig.RedAthletes.AthletesScore.GamJeom.ToString();
						RedGamJeomLabel.Text = newGameConfig.BlueAthletes.AthletesScore.GamJeom.ToString();
						adjuctRedGamJeom = AdjustScoreboard.ADJUST_REMOVE_RED_PENALTY.ToString();
					}
				}
			}
			else
			{
				if (newGameConfig.BlueAthletes.AthletesScore.GoldGamJeom > 0)
				{
					newGameConfig.BlueAthletes.AthletesScore.GoldGamJeom -= 1;
					BlueGamJeomLabel.Text = newGameConfig.RedAthletes.AthletesScore.GoldGamJeom.ToString();
					RedGamJeomLabel.Text = newGameConfig.BlueAthletes.AthletesScore.GoldGamJeom.ToString();
				}
			}

			AddLogParameterToList("RED_REMOVE_GAME_JEON", 0, 0, 0, 0, 0, -1, 0,"",false, 0);
			addListCount++;
			ShowBlueAndRedScoreOnScoreboardByChosenGamJeomCondition();
		}

		/// <summary>
		/// Judge counts "0", "1" and "2" go to JudgmentBeforeRemoveHeadOrBodyPoint. With "2",
		/// classification 0 removes a plain body point and 1 removes the "BodyTKickOrSKick" kind,
		/// while any other classification does nothing. Any other judge count falls through to the
		/// inline removal.
		/// </summary>
		private void Blue_Body_Reduce_Click(object sender, RoutedEventArgs e)
		{
			if (Equipment.Default.JudgesCount == "1" || Equipment.Default.JudgesCount == "0")
			{
				JudgmentBeforeRemoveHeadOrBodyPoint("Blue", "Body");
			}
			else if (Equipment.Default.JudgesCount == "2")
			{
				if (DoubleHelper.GetMatchClassification() == 0)
				{
					JudgmentBeforeRemoveHeadOrBodyPoint("Blue", "Body");
				}
				else if (DoubleHelper.GetMatchClassification() == 1)
				{
					JudgmentBeforeRemoveHeadOrBodyPoint("Blue", "BodyTKickOrSKick");
				}
			}
			else
			{
				// Follows the same guard, subtract and history pattern as Red_Punch_Reduce_Click,
				// but matches the trunk icon instead of the punch icon.
				if (newGameConfig.BlueAthletes.AthletesScore.BodyScores >= int.Parse(rulesPoints.BodyPoints))
				{
					adjuctBlueBody = AdjustScoreboard.ADJUST_REMOVE_BLUE_BODY.ToString();
					newGameConfig.BlueAthletes.AthletesScore.BodyScores -= int.Parse(rulesPoints.BodyPoints);
					if (blueScoreContents.Count() == 0)
					{
						_sc = blueMainScoreContents;
						if (_sc == null || _sc.Count == 0)
						{
							_sc = new List<ScoreContent>();
							foreach (var item in scoreBluePoint)
							{
								ScoreContent scoreContent = item as ScoreContent;
								_sc.Add(scoreContent);
							}
						}
						var content = _sc.FindLast(b => b.imagepath == "/Images/NewImages/trunklogobluesky.png");
						if (_sc.Count > 1)
						{
							_sc.Remove(content);
						}
						else
						{
							if (_sc.Count == 1)
							{
								_sc[0].imagepath = "";
							}
						}
						blueMainScoreContents = _sc;
					}

					// Only the regular hit count is lowered, because body points never touch the
					// golden counters, matching Blue_Body_Add_Click.
					MatchRoundRuleDetermineContext.Instance.BlueHitCount--;
				
					AddLogParameterToList("BLUE_BODY_POINT", 0, 0, 0, 0, 0, -int.Parse(rulesPoints.BodyPoints), 0, "", false, 0);
				}
			
				addListCount++;
				// This path sets the labels straight from AthletesScore.ToString() instead of
				// calling ShowBlueAndRedScoreOnScoreboardByChosenGamJeomCondition as the add
				// handler does.
				BlueScoreLabel.Text = newGameConfig.BlueAthletes.AthletesScore.ToString();
				RedScoreLabel.Text = newGameConfig.RedAthletes.AthletesScore.ToString();
				if (blueScoreContents.Count() > 0)
				{
					ScoreContent cb = blueScoreContents.Find(blue => blue.imagepath == "/Images/NewImages/trunklogobluesky.png");
					blueScoreContents.Remove(cb);
				}
			}
		}

		/// <summary>
		/// Always queues the same entry, whatever GetUsePunch or the judge count is. The hit
		/// counter is raised only after the scoreboard refresh.
		/// </summary>
		private void Blue_Body_Add_Click(object sender, RoutedEventArgs e)
		{
			newGameConfig.BlueAthletes.AthletesScore.BodyScores += int.Parse(rulesPoints.BodyPoints);
		
			AddLogParameterToList("BLUE_BODY_POINT", 0, 0, 0, 0, 0, int.Parse(rulesPoints.BodyPoints), 0, "", false, 0);
			addListCount++;
			ShowBlueAndRedScoreOnScoreboardByChosenGamJeomCondition();
			MatchRoundRuleDetermineContext.Instance.BlueHitCount++;
			ScoreContent content = new ScoreContent
			{
				IsRightJudge1=true,
				judges1 = rulesPoints.BodyPoints,
				imagepath = "/Images/NewImages/trunklogobluesky.png",
				IsGetScore = true,
				IsBody = true
			};
			blueScoreContents.Add(content);

			adjuctBlueBody = AdjustScoreboard.ADJUST_ADD_BLUE_BODY.ToString();

		}

		/// <summary>
		/// The red entry uses IsJudge1 and the same trunk icon path that the red reduce handler
		/// searches for.
		/// </summary>
		private void Red_Body_Add_Click(object sender, RoutedEventArgs e)
		{
			newGameConfig.RedAthletes.AthletesScore.BodyScores += int.Parse(rulesPoints.BodyPoints);
		
			AddLogParameterToList("RED_BODY_POINT", 0, 0, 0, 0, 0, 0, int.Parse(rulesPoints.BodyPoints),"",false,0);
			addListCount++;
			ShowBlueAndRedScoreOnScoreboardByChosenGamJeomCondition();

			MatchRoundRuleDetermineContext.Instance.RedHitCount++;
			ScoreContent content = new ScoreContent
			{
				IsJudge1 = true,
				judges1 = rulesPoints.BodyPoints,
				imagepath = "/Images/NewImages/trunklogobluesky.png",
				IsGetScore = true,
				IsBody = true
			};
			redScoreContents.Add(content);

			adjuctRedBody = AdjustScoreboard.ADJUST_ADD_RED_BODY.ToString();

		}

		/// <summary>
		/// Mirrors Blue_Body_Reduce_Click, except its inline path refreshes through
		/// ShowBlueAndRedScoreOnScoreboardByChosenGamJeomCondition rather than setting labels
		/// directly.
		/// </summary>
		private void Red_Body_Reduce_Click(object sender, RoutedEventArgs e)
		{
			if (Equipment.Default.JudgesCount == "1" || Equipment.Default.JudgesCount == "0")
			{
				JudgmentBeforeRemoveHeadOrBodyPoint("Red", "Body");
			}
			else if (Equipment.Default.JudgesCount == "2")
			{
				if (DoubleHelper.GetMatchClassification() == 0)
				{
					JudgmentBeforeRemoveHeadOrBodyPoint("Red", "Body");
				}
				else if (DoubleHelper.GetMatchClassification() == 1)
				{
					JudgmentBeforeRemoveHeadOrBodyPoint("Red", "BodyTKickOrSKick");
				}
			}
			else
			{
				if (newGameConfig.RedAthletes.AthletesScore.BodyScores >= int.Parse(rulesPoints.BodyPoints))
				{
					adjuctRedBody = AdjustScoreboard.ADJUST_REMOVE_RED_BODY.ToString();
					newGameConfig.RedAthletes.AthletesScore.BodyScores -= int.Parse(rulesPoints.BodyPoints);
					if (redScoreContents.Count() == 0)
					{
						_sc = redMainScoreContents;
						if (_sc == null || _sc.Count == 0)
						{
							_sc = new List<ScoreContent>();
							foreach (var item in scoreRedPoint)
							{
								ScoreContent scoreContent = item as ScoreContent;
								_sc.Add(scoreContent);
							}
						}
						var content = _sc.FindLast(b => b.imagepath == "/Images/NewImages/trunklogobluesky.png");
						if (_sc.Count > 1)
						{
							_sc.Remove(content);
						}
						else
						{
							if (_sc.Count == 1)
							{
								_sc[0].imagepath = "";
							}
						}
						redMainScoreContents = _sc;
					}

					MatchRoundRuleDetermineContext.Instance.RedHitCount--;
					AddLogParameterToList("RED_BODY_POINT", 0, 0, 0, 0, 0, 0, -int.Parse(rulesPoints.BodyPoints),"",false,0);

				}
				addListCount++;
				ShowBlueAndRedScoreOnScoreboardByChosenGamJeomCondition();

				if (redScoreContents.Count() > 0)
				{
					ScoreContent cb = redScoreContents.Find(red => red.imagepath == "/Images/NewImages/trunklogobluesky.png");
					redScoreContents.Remove(cb);
				}
			}

		}

		/// <summary>
		/// Judge counts "0", "1" and "2" all go to JudgmentBeforeRemoveHeadOrBodyPoint with "Head",
		/// with no classification check. Other counts use the inline path, which matches the helmet
		/// icon.
		/// </summary>
		private void Blue_Head_Reduce_Click(object sender, RoutedEventArgs e)
		{
			if (Equipment.Default.JudgesCount == "1" || Equipment.Default.JudgesCount == "0")
			{
				JudgmentBeforeRemoveHeadOrBodyPoint("Blue", "Head");
			}
			else if (Equipment.Default.JudgesCount == "2")
			{
				JudgmentBeforeRemoveHeadOrBodyPoint("Blue", "Head");
			}
			else
			{

				if (newGameConfig.BlueAthletes.AthletesScore.HeadScores >= int.Parse(rulesPoints.HeadPoints))
				{
					adjuctBlueHead = AdjustScoreboard.ADJUST_REMOVE_BLUE_HEAD.ToString();
					newGameConfig.BlueAthletes.AthletesScore.HeadScores -= int.Parse(rulesPoints.HeadPoints);
					if (blueScoreContents.Count() == 0)
					{
						_sc = blueMainScoreContents;
						if (_sc == null || _sc.Count == 0)
						{
							_sc = new List<ScoreContent>();
							foreach (var item in scoreBluePoint)
							{
								ScoreContent scoreContent = item as ScoreContent;
								_sc.Add(scoreContent);
							}
						}
						var content = _sc.FindLast(b => b.imagepath == "/Images/NewImages/Helmetlogopink.png");
						if (_sc.Count > 1)
						{
							_sc.Remove(content);
						}
						else
						{
							if (_sc.Count == 1)
							{
								_sc[0].imagepath = "";
							}
						}
						blueMainScoreContents = _sc;
					}


					// Unlike body removal, head removal also undoes a golden hit during a golden
					// match, matching Blue_Head_Add_Click.
					if (MainWindow.IsGoldenMatch)
						MatchRoundRuleDetermineContext.Instance.GoldenBlueHitCount--;
					MatchRoundRuleDetermineContext.Instance.BlueHitCount--;

					AddLogParameterToList("BLUE_HEAD_POINT", 0, 0, 0, 0, 0, -int.Parse(rulesPoints.HeadPoints), 0, "", false, 0);

				}
			
				addListCount++;
				BlueScoreLabel.Text = newGameConfig.BlueAthletes.AthletesScore.ToString();
				RedScoreLabel.Text = newGameConfig.RedAthletes.AthletesScore.ToString();
				if (blueScoreContents.Count() > 0)
				{
					ScoreContent cb = blueScoreContents.Find(blue => blue.imagepath == "/Images/NewImages/Helmetlogopink.png");
					blueScoreContents.Remove(cb);
				}
			}

		}

		/// <summary>
		/// Counts hits before logging and refreshing. Its entry sets IsJudge1 rather than the
		/// IsRightJudge1 used by the blue punch and body entries.
		/// </summary>
		private void Blue_Head_Add_Click(object sender, RoutedEventArgs e)
		{
			newGameConfig.BlueAthletes.AthletesScore.HeadScores += int.Parse(rulesPoints.HeadPoints);
			if (MainWindow.IsGoldenMatch)
				MatchRoundRuleDetermineContext.Instance.GoldenBlueHitCount++;
			MatchRoundRuleDetermineContext.Instance.BlueHitCount++;
			AddLogParameterToList("BLUE_HEAD_POINT", 0, 0, 0, 0, 0, int.Parse(rulesPoints.HeadPoints), 0, "", false, 0);
			addListCount++;
			ShowBlueAndRedScoreOnScoreboardByChosenGamJeomCondition();
			ScoreContent content = new ScoreContent
			{
				IsJudge1 = true,
				judges1 = rulesPoints.HeadPoints,
				imagepath = "/Images/NewImages/Helmetlogopink.png",
				IsGetScore = true,                
				IsHead = true
			};
			blueScoreContents.Add(content);

			adjuctBlueHead = AdjustScoreboard.ADJUST_ADD_BLUE_HEAD.ToString();

		}

		/// <summary>
		/// Mirrors the blue handler but logs before raising the hit counters; all of those steps
		/// still finish before the refresh.
		/// </summary>
		private void Red_Head_Add_Click(object sender, RoutedEventArgs e)
		{
			newGameConfig.RedAthletes.AthletesScore.HeadScores += int.Parse(rulesPoints.HeadPoints);
			AddLogParameterToList("RED_HEAD_POINT", 0, 0, 0, 0, 0, 0, int.Parse(rulesPoints.HeadPoints),"",false,0);
			if (MainWindow.IsGoldenMatch)
				MatchRoundRuleDetermineContext.Instance.GoldenRedHitCount++;
			MatchRoundRuleDetermineContext.Instance.RedHitCount++;
			addListCount++;
			ShowBlueAndRedScoreOnScoreboardByChosenGamJeomCondition();
			ScoreContent content = new ScoreContent
			{
				IsJudge1 = true,
				judges1 = rulesPoints.HeadPoints,
				imagepath = "/Images/NewImages/Helmetlogopink.png",
				IsGetScore = true,
				IsHead = true
			};
			redScoreContents.Add(content);

			adjuctRedHead = AdjustScoreboard.ADJUST_ADD_RED_HEAD.ToString();

		}
	}
}
