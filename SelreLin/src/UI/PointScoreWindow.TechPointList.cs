/*
 * Handles the "Add" and "Remove" requests for technical-point scoring on the blue and red sides of
 * the point-score window. An add is passed straight on to JudgmentBeforeAddTechPoint. A removal
 * reverses the most recent scoring entry of the matching kind. It looks first in the main
 * score-content list and falls back to the record list when the main list has no such entry. On a
 * match it lowers the athlete's score in newGameConfig, logs a negative amount, bumps addListCount
 * and refreshes the displayed scores. It then blanks that entry's judge1 fields and flag and
 * stores an adjustment code string in the window's adjuct fields.
 */
using DMSkin;
using SelreLin.Model;
using SelreLin.Model.AppModel;
using SelreLin.Model.AppModel.WT.Enum;
using SelreLin.Untiy.StateExt;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace SelreLin.UI
{
    public partial class PointScoreWindow : DMSkinWindow
    {
        /// <summary>
        /// Dispatches on three strings: playerColor ("Blue" or "Red"), scoreSymbol (a side-specific
        /// technique symbol) and action ("Add" or "Remove"); any combination that matches none of
        /// the branches, including a red symbol sent with "Blue", falls through and does nothing.
        /// </summary>
        private void AddTechPointToScoreContentList(string playerColor, string scoreSymbol, string action)
        {
			// The blue and red halves are mirror images; they differ in the lists searched, the
			// athlete whose score is lowered, the log code, the argument slot carrying the amount
			// and the adjuct field written.
			if (playerColor == "Blue")
			{
				#region 【正跳】身体技 

				// Plain body technique: it uses the IsBodyTech flag on score entries and
				// rulesPoints.BodyTechPoints as the amount.
				if (scoreSymbol == "BlueBodyTech")
				{
					// Only the exact strings "Add" and "Remove" are handled; any other action
					// leaves all state unchanged.
					if (action == "Add")
					{
						// Adding carries no logic here; the "Body" kind string is the same one the
						// PARA turning-kick branch passes, so both kinds of add are routed alike.
						JudgmentBeforeAddTechPoint("Blue", "Body");
					}
					else if (action == "Remove")
					{
						// Entries are never taken out of the list; removal only clears an entry's
						// flag, so the last flagged entry is always the newest one that has not
						// been undone yet.
						var lastBlueBodyContent = blueMainScoreContents.LastOrDefault(item => item.IsBodyTech == true);

						// Both lookups use the same predicate, so when one finds an entry the
						// other finds the same position; the index is what the edits below use.
						int blueBody_CurrentIndex = blueMainScoreContents.FindLastIndex(item => item.IsBodyTech == true);

						// 如果有找到
						if (lastBlueBodyContent != null)
						{
							// 如果index不等于 -1，就说明有找到相同的Key存在
							if (blueBody_CurrentIndex != -1)
							{
								// The point value is parsed from a string at the moment of
								// removal, so a non-numeric or out-of-range value throws before
								// any state changes; with BodyTechPoints "2", a body score of 4
								// becomes 2.
								newGameConfig.BlueAthletes.AthletesScore.BodyTechSocres -= Int32.Parse(rulesPoints.BodyTechPoints);

							#region 在文件中寫入歷史記錄

							// The amount goes in the seventh argument, after five zeros, which is
							// the blue slot; the red branches put their amount in the eighth
							// argument instead, and the log code names the side and kind.
							AddLogParameterToList("BLUE_BODY_TECH_POINT", 
								0, 0, 0, 0, 0, 
								-Int32.Parse(rulesPoints.BodyTechPoints), 
								0, "", false, 
								0
								);

							#endregion

						    // Incremented only when a removal actually happens, together with the
						    // log entry, never on the add path or when nothing is found.
						    addListCount++;

							// Called after the score change so the scoreboard shows the lowered
							// total.
							ShowBlueAndRedScoreOnScoreboardByChosenGamJeomCondition();

                            // 覆寫之前的判定
                            var list = blueMainScoreContents;

						    // Clearing judge1 and its background blanks that entry's visible mark,
						    // while clearing the flag keeps the next Remove from finding it again;
						    // for example, with body entries flagged at positions 1 and 3, the
						    // first Remove clears 3, the second clears 1, and a third moves on to
						    // the record list.
						    list[blueBody_CurrentIndex].judge1 = "";
						    list[blueBody_CurrentIndex].judge1Background = null;
							// Setting the flag to false is what marks this point as undone;
							// without it, repeated removals would keep hitting the same entry and
							// keep lowering the score.
							list[blueBody_CurrentIndex].IsBodyTech = false;

							// 胸卡燈號資訊
							adjuctBlueTBody = AdjustScoreboard.ADJUST_REMOVE_BLUE_TBODY.ToString();
							}	
						}
                        // 比分牌主畫面的 ScoreContent 為空白時
                        else
                        {
                            // 如果記錄值有資料時，才需要做下面邏輯判斷
                            if (blueScoreContents.Count() > 0)
                            {
                                // This fallback runs whenever the main list holds no entry with
                                // IsBodyTech set, not only when the main list is empty, so undone
                                // points can reach back into earlier recorded content.
                                var lastBlueBodyRecordContent = blueScoreContents.LastOrDefault(item => item.IsBodyTech == true);

								// The index is again what the edit below relies on, and it refers
								// to blueScoreContents, not to the main list.
								int blueBodyRecord_CurrentIndex = blueScoreContents.FindLastIndex(item => item.IsBodyTech == true);

                                // 如果有找到
                                if (lastBlueBodyRecordContent != null)
                                {
                                    // 如果index不等于 -1，就说明有找到相同的Key存在
                                    if (blueBodyRecord_CurrentIndex != -1)
                                    {
										// Same deduction as on the main-list path, so an undo
										// lowers the score by the same amount whichever list the
										// entry came from.
										newGameConfig.BlueAthletes.AthletesScore.BodyTechSocres -= Int32.Parse(rulesPoints.BodyTechPoints);

									#region 在文件中寫入歷史記錄

									// Logged with the same code and the same blue argument slot as
									// the main-list path, so the log does not show which list the
									// entry was found in.
									AddLogParameterToList("BLUE_BODY_TECH_POINT", 
										0, 0, 0, 0, 0, 
										-Int32.Parse(rulesPoints.BodyTechPoints), 
										0, "", false, 
										0
										);

									#endregion

								    addListCount++;

									// Refreshes the scoreboard before the record entry's judge
									// fields are blanked, in the same order as the main-list path.
									ShowBlueAndRedScoreOnScoreboardByChosenGamJeomCondition();

                                        // 覆寫之前的判定
                                        var list = blueScoreContents;

										// Changes only the record list's entry; the main list is
										// left as it was.
										list[blueBodyRecord_CurrentIndex].judge1 = "";
										list[blueBodyRecord_CurrentIndex].judge1Background = null;
										list[blueBodyRecord_CurrentIndex].IsBodyTech = false;

									// 胸卡燈號資訊
									adjuctBlueTBody = AdjustScoreboard.ADJUST_REMOVE_BLUE_TBODY.ToString();
                                    }
                                }
                            }
                        }
					}
				}
				#endregion

				#region 【正跳】頭部技 
				else if (scoreSymbol == "BlueHeadTech")
				{
					// Head technique: the same pattern as the body branch, but it uses the
					// IsHeadTech flag, HeadTechScores and rulesPoints.HeadTechPoints.
					if (action == "Add")
					{
						// The "Head" kind string decides which flag the added entry will later be
						// found by.
						JudgmentBeforeAddTechPoint("Blue", "Head");
					}
					else if (action == "Remove")
					{ 
						// Searches the head flag only, so a head undo never touches an entry
						// flagged as a body point.
						var lastBlueBodyContent = blueMainScoreContents.LastOrDefault(item => item.IsHeadTech == true);

						int blueHead_CurrentIndex = blueMainScoreContents.FindLastIndex(item => item.IsHeadTech == true);

						// 如果有找到
						if (lastBlueBodyContent != null)
						{
							// 如果index不等于 -1，就说明有找到相同的Key存在
							if (blueHead_CurrentIndex != -1)
							{
								// With HeadTechPoints "3", a head score of 6 becomes 3; the parse
								// throws on a non-numeric value before the subtraction happens.
								newGameConfig.BlueAthletes.AthletesScore.HeadTechScores -= Int32.Parse(rulesPoints.HeadTechPoints);

							#region 在文件中寫入歷史記錄

							// Uses the head log code, with the negative amount in the blue slot.
							AddLogParameterToList("BLUE_HEAD_TECH_POINT", 
								0, 0, 0, 0, 0, 
								-Int32.Parse(rulesPoints.HeadTechPoints), 
								0, "", false, 
								0
								);

							#endregion

						    addListCount++;

							ShowBlueAndRedScoreOnScoreboardByChosenGamJeomCondition();

                            // 覆寫之前的判定
                            var list = blueMainScoreContents;

						    list[blueHead_CurrentIndex].judge1 = "";
						    list[blueHead_CurrentIndex].judge1Background = null;
							// Clearing IsHeadTech stops this entry from matching the next head
							// removal.
							list[blueHead_CurrentIndex].IsHeadTech = false;

							// 胸卡燈號資訊
							adjuctBlueTHead = AdjustScoreboard.ADJUST_REMOVE_BLUE_THEAD.ToString();
							}
						}
                        // 比分牌主畫面的 ScoreContent 為空白時
                        else
                        {
                            // 如果記錄值有資料時，才需要做下面邏輯判斷
                            if (blueScoreContents.Count() > 0)
                            {
                                // The fallback search for a head entry in the record list, reached
                                // when the main list has no head-flagged entry.
                                var lastBlueBodyRecordContent = blueScoreContents.LastOrDefault(item => item.IsHeadTech == true);

								int blueHeadRecord_CurrentIndex = blueScoreContents.FindLastIndex(item => item.IsHeadTech == true);

                                // 如果有找到
                                if (lastBlueBodyRecordContent != null)
                                {
                                    // 如果index不等于 -1，就说明有找到相同的Key存在
                                    if (blueHeadRecord_CurrentIndex != -1)
                                    {
										// Deducts the same head amount as the main-list path.
										newGameConfig.BlueAthletes.AthletesScore.HeadTechScores -= Int32.Parse(rulesPoints.HeadTechPoints);

										#region 在文件中寫入歷史記錄

										// Same log code and blue slot as the main-list head undo.
										AddLogParameterToList("BLUE_HEAD_TECH_POINT", 
											0, 0, 0, 0, 0, 
											-Int32.Parse(rulesPoints.HeadTechPoints), 
											0, "", false, 
											0
											);

										#endregion

									    addListCount++;

										ShowBlueAndRedScoreOnScoreboardByChosenGamJeomCondition();

                                        // 覆寫之前的判定
                                        var list = blueScoreContents;

										list[blueHeadRecord_CurrentIndex].judge1 = "";
										list[blueHeadRecord_CurrentIndex].judge1Background = null;
										// Only the record list's head entry is cleared here.
										list[blueHeadRecord_CurrentIndex].IsHeadTech = false;

										// 胸卡燈號資訊
										adjuctBlueTHead = AdjustScoreboard.ADJUST_REMOVE_BLUE_THEAD.ToString();
                                    }
                                }
                            }
                        }
					}
				}
				#endregion

				// 若是視覺障礙選手，把選手的足部技術一分視為身體技術
				#region 【PARA正跳】身體技 
				else if (scoreSymbol == "PARABlueBodyTKickTech")
				{
					// PARA turning kick: this branch shares the IsBodyTech flag with the plain
					// body technique, so either kind of remove can clear an entry created by the
					// other.
					if (action == "Add")
					{
						// Adding goes through the same "Body" route as the plain body technique.
						JudgmentBeforeAddTechPoint("Blue", "Body");
					}
					else if (action == "Remove")
					{
						// Searches the same flag as the plain body branch, so the last
						// body-flagged entry is chosen whichever branch created it.
						var lastBlueBodyContent = blueMainScoreContents.LastOrDefault(item => item.IsBodyTech == true);

						int blueBody_CurrentIndex = blueMainScoreContents.FindLastIndex(item => item.IsBodyTech == true);

						// 如果有找到
						if (lastBlueBodyContent != null)
						{
							// 如果index不等于 -1，就说明有找到相同的Key存在
							if (blueBody_CurrentIndex != -1)
							{
								// The amount comes from the MatchRoundRuleDetermineContext
								// singleton's rulesPoints rather than the window's rulesPoints,
								// and it is subtracted from PunchScores, not BodyTechSocres.
								Int32 remove = Int32.Parse(MatchRoundRuleDetermineContext.Instance.rulesPoints.PARATurningKickPoints);
								newGameConfig.BlueAthletes.AthletesScore.PunchScores -= remove;
								
								#region 在文件中寫入歷史記錄

								// Logged under the body-tech code, so in the log this undo looks
								// the same as a plain body undo apart from the amount.
								AddLogParameterToList("BLUE_BODY_TECH_POINT",
									0, 0, 0, 0, 0,
									-remove,
									0, "", false,
									0
									);
								#endregion

								addListCount++;

								// This branch writes both labels straight from
								// AthletesScore.ToString() instead of calling the scoreboard
								// refresh method that the plain branches use.
								BlueScoreLabel.Text = newGameConfig.BlueAthletes.AthletesScore.ToString();
								RedScoreLabel.Text = newGameConfig.RedAthletes.AthletesScore.ToString();

								// 覆寫之前的判定
								var list = blueMainScoreContents;

								list[blueBody_CurrentIndex].judge1 = "";
								list[blueBody_CurrentIndex].judge1Background = null;
								// Clearing IsBodyTech here also removes the entry from the plain
								// body branch's future searches.
								list[blueBody_CurrentIndex].IsBodyTech = false;

								// 胸卡燈號資訊
								adjuctBluePARATBody = AdjustScoreboard.ADJUST_REMOVE_BLUE_PARA_TBODY.ToString();
							}
						}
						// 比分牌主畫面的 ScoreContent 為空白時
						else
						{
							// 如果記錄值有資料時，才需要做下面邏輯判斷
							if (blueScoreContents.Count() > 0)
							{
								// Record-list fallback, again keyed on IsBodyTech.
								var lastBlueBodyRecordContent = blueScoreContents.LastOrDefault(item => item.IsBodyTech == true);

								int blueBodyRecord_CurrentIndex = blueScoreContents.FindLastIndex(item => item.IsBodyTech == true);

								// 如果有找到
								if (lastBlueBodyRecordContent != null)
								{
									// 如果index不等于 -1，就说明有找到相同的Key存在
									if (blueBodyRecord_CurrentIndex != -1)
									{
										// Same source and target as the main-list path: the
										// singleton's PARATurningKickPoints is taken off
										// PunchScores.
										Int32 remove = Int32.Parse(MatchRoundRuleDetermineContext.Instance.rulesPoints.PARATurningKickPoints);
										newGameConfig.BlueAthletes.AthletesScore.PunchScores -= remove;

										#region 在文件中寫入歷史記錄

										AddLogParameterToList("BLUE_BODY_TECH_POINT",
											0, 0, 0, 0, 0,
											-remove,
											0, "", false,
											0
											);

										#endregion

										addListCount++;

										// Both labels are rewritten even though only the blue
										// score changed.
										BlueScoreLabel.Text = newGameConfig.BlueAthletes.AthletesScore.ToString();
										RedScoreLabel.Text = newGameConfig.RedAthletes.AthletesScore.ToString();

										// 覆寫之前的判定
										var list = blueScoreContents;

										list[blueBodyRecord_CurrentIndex].judge1 = "";
										list[blueBodyRecord_CurrentIndex].judge1Background = null;
										// Edits the record list's entry only.
										list[blueBodyRecord_CurrentIndex].IsBodyTech = false;

										// 胸卡燈號資訊
										adjuctBluePARATBody = AdjustScoreboard.ADJUST_REMOVE_BLUE_PARA_TBODY.ToString();
									}
								}
							}
						}
					}
				}
				#endregion

				#region 【PARA迴旋】身體技 
				else if (scoreSymbol == "PARABlueBodySKickTech")
				{
					// PARA spinning kick: it has its own IsBodyTechSKick flag and "BodySKick" kind
					// string, so its entries are never confused with plain body or turning-kick
					// entries.
					if (action == "Add")
					{
						// Passing "BodySKick" is what ties an added point to the IsBodyTechSKick
						// flag that the removal below searches.
						JudgmentBeforeAddTechPoint("Blue", "BodySKick");
					}
					else if (action == "Remove")
					{
						var lastBlueBodyContent = blueMainScoreContents.LastOrDefault(item => item.IsBodyTechSKick == true);

						int blueBody_CurrentIndex = blueMainScoreContents.FindLastIndex(item => item.IsBodyTechSKick == true);

						// 如果有找到
						if (lastBlueBodyContent != null)
						{
							// 如果index不等于 -1，就说明有找到相同的Key存在
							if (blueBody_CurrentIndex != -1)
							{
								// The spinning-kick amount comes from the window's rulesPoints and
								// is taken off BodyTechSocres; with PARASpinningKickPoints "3", a
								// body score of 5 becomes 2.
								newGameConfig.BlueAthletes.AthletesScore.BodyTechSocres -= Int32.Parse(rulesPoints.PARASpinningKickPoints);

								#region 在文件中寫入歷史記錄

								// Shares the body-tech log code with the other body branches.
								AddLogParameterToList("BLUE_BODY_TECH_POINT",
									0, 0, 0, 0, 0,
									-Int32.Parse(rulesPoints.PARASpinningKickPoints),
									0, "", false,
									0
									);

								#endregion

								addListCount++;

								// The labels are refreshed directly from AthletesScore, as in the
								// turning-kick branch.
								BlueScoreLabel.Text = newGameConfig.BlueAthletes.AthletesScore.ToString();
								RedScoreLabel.Text = newGameConfig.RedAthletes.AthletesScore.ToString();

								// 覆寫之前的判定
								var list = blueMainScoreContents;

								list[blueBody_CurrentIndex].judge1 = "";
								list[blueBody_CurrentIndex].judge1Background = null;
								// Clearing IsBodyTechSKick makes this entry invisible to later
								// spinning-kick removals.
								list[blueBody_CurrentIndex].IsBodyTechSKick = false;

								// 胸卡燈號資訊
								adjuctBluePARASBody = AdjustScoreboard.ADJUST_REMOVE_BLUE_PARA_SBODY.ToString();
							}
						}
						// 比分牌主畫面的 ScoreContent 為空白時
						else
						{
							// 如果記錄值有資料時，才需要做下面邏輯判斷
							if (blueScoreContents.Count() > 0)
							{
								// Record-list fallback for a spinning-kick entry.
								var lastBlueBodyRecordContent = blueScoreContents.LastOrDefault(item => item.IsBodyTechSKick == true);

								int blueBodyRecord_CurrentIndex = blueScoreContents.FindLastIndex(item => item.IsBodyTechSKick == true);

								// 如果有找到
								if (lastBlueBodyRecordContent != null)
								{
									// 如果index不等于 -1，就说明有找到相同的Key存在
									if (blueBodyRecord_CurrentIndex != -1)
									{
										// Same deduction as on the main-list spinning-kick path.
										newGameConfig.BlueAthletes.AthletesScore.BodyTechSocres -= Int32.Parse(rulesPoints.PARASpinningKickPoints);

										#region 在文件中寫入歷史記錄

										AddLogParameterToList("BLUE_BODY_TECH_POINT",
											0, 0, 0, 0, 0,
											-Int32.Parse(rulesPoints.PARASpinningKickPoints),
											0, "", false,
											0
											);

										#endregion

										addListCount++;

										// Direct label refresh, matching the main-list
										// spinning-kick path.
										BlueScoreLabel.Text = newGameConfig.BlueAthletes.AthletesScore.ToString();
										RedScoreLabel.Text = newGameConfig.RedAthletes.AthletesScore.ToString();

										// 覆寫之前的判定
										var list = blueScoreContents;

										list[blueBodyRecord_CurrentIndex].judge1 = "";
										list[blueBodyRecord_CurrentIndex].judge1Background = null;
										// Only the record list's spinning-kick entry is cleared.
										list[blueBodyRecord_CurrentIndex].IsBodyTechSKick = false;

										// 胸卡燈號資訊
										adjuctBluePARASBody = AdjustScoreboard.ADJUST_REMOVE_BLUE_PARA_SBODY.ToString();
									}
								}
							}
						}
					}
				}
				#endregion
			}
            else if (playerColor == "Red")
			{
				#region 【正跳】身体技 
				// Red side: the same four techniques as blue, searching redMainScoreContents and
				// then redScoreContents and changing RedAthletes.
				if (scoreSymbol == "RedBodyTech")
				{
					if (action == "Add")
					{
						// Red body add, with the same kind string as blue.
						JudgmentBeforeAddTechPoint("Red", "Body");
					}
					else if (action == "Remove")
					{
						// The last red body-flagged entry in the main list is the one undone.
						var lastRedBodyContent = redMainScoreContents.LastOrDefault(item => item.IsBodyTech == true);

						int redBody_CurrentIndex = redMainScoreContents.FindLastIndex(item => item.IsBodyTech == true);

						// 如果有找到
						if (lastRedBodyContent != null)
						{
							// 如果index不等于 -1，就说明有找到相同的Key存在
							if (redBody_CurrentIndex != -1)
							{
								// With BodyTechPoints "2", a red body score of 7 becomes 5.
								newGameConfig.RedAthletes.AthletesScore.BodyTechSocres -= Int32.Parse(rulesPoints.BodyTechPoints);

							#region 在文件中寫入歷史記錄

							// The red amount goes in the eighth argument and the seventh stays
							// zero, the reverse of the blue branches.
							AddLogParameterToList("RED_BODY_TECH_POINT", 
								0, 0, 0, 0, 0, 
								0, 
								-Int32.Parse(rulesPoints.BodyTechPoints), "", false, 
								0
								);

							#endregion

						    addListCount++;

							ShowBlueAndRedScoreOnScoreboardByChosenGamJeomCondition();

                            // 覆寫之前的判定
                            var list = redMainScoreContents;

						    list[redBody_CurrentIndex].judge1 = "";
						    list[redBody_CurrentIndex].judge1Background = null;
							// Clearing the flag stops a repeat removal from reaching this entry
							// again.
							list[redBody_CurrentIndex].IsBodyTech = false;

							// 胸卡燈號資訊
							adjuctRedTBody = AdjustScoreboard.ADJUST_REMOVE_RED_TBODY.ToString();
							}
						}
                        // 比分牌主畫面的 ScoreContent 為空白時
                        else
                        {
                            // 如果記錄值有資料時，才需要做下面邏輯判斷
                            if (redScoreContents.Count() > 0)
                            {
                                // Red record-list fallback, reached when the main list has no red
                                // body-flagged entry.
                                var lastRedBodyRecordContent = redScoreContents.LastOrDefault(item => item.IsBodyTech == true);

								int redBodyRecord_CurrentIndex = redScoreContents.FindLastIndex(item => item.IsBodyTech == true);

                                // 如果有找到
                                if (lastRedBodyRecordContent != null)
                                {
                                    // 如果index不等于 -1，就说明有找到相同的Key存在
                                    if (redBodyRecord_CurrentIndex != -1)
                                    {
										// Same deduction as on the red main-list path.
										newGameConfig.RedAthletes.AthletesScore.BodyTechSocres -= Int32.Parse(rulesPoints.BodyTechPoints);

									#region 在文件中寫入歷史記錄

									// Red log slot again, with the amount in the eighth position.
									AddLogParameterToList("RED_BODY_TECH_POINT", 
										0, 0, 0, 0, 0, 
										0, 
										-Int32.Parse(rulesPoints.BodyTechPoints), "", false, 
										0
										);

									#endregion

								    addListCount++;

									ShowBlueAndRedScoreOnScoreboardByChosenGamJeomCondition();

                                        // 覆寫之前的判定
                                        var list = redScoreContents;

										list[redBodyRecord_CurrentIndex].judge1 = "";
										list[redBodyRecord_CurrentIndex].judge1Background = null;
										// Only the red record list's entry is changed.
										list[redBodyRecord_CurrentIndex].IsBodyTech = false;

									// 胸卡燈號資訊
									adjuctRedTBody = AdjustScoreboard.ADJUST_REMOVE_RED_TBODY.ToString();
                                    }
                                }
                            }
                        }
					}
				}
				#endregion

				#region 【正跳】頭部技 
				else if (scoreSymbol == "RedHeadTech")
				{
					// Red head technique, mirroring the blue head branch.
					if (action == "Add")
					{
						JudgmentBeforeAddTechPoint("Red", "Head");
					}
					else if (action == "Remove")
					{
						// Searches red main-list entries by the head flag.
						var lastRedBodyContent = redMainScoreContents.LastOrDefault(item => item.IsHeadTech == true);

						int redHead_CurrentIndex = redMainScoreContents.FindLastIndex(item => item.IsHeadTech == true);

						// 如果有找到
						if (lastRedBodyContent != null)
						{
							// 如果index不等于 -1，就说明有找到相同的Key存在
							if (redHead_CurrentIndex != -1)
							{
								// Takes rulesPoints.HeadTechPoints off the red head score.
								newGameConfig.RedAthletes.AthletesScore.HeadTechScores -= Int32.Parse(rulesPoints.HeadTechPoints);

							#region 在文件中寫入歷史記錄

							// The negative head amount goes in the red (eighth) slot.
							AddLogParameterToList("RED_HEAD_TECH_POINT", 
								0, 0, 0, 0, 0, 
								0, 
								-Int32.Parse(rulesPoints.HeadTechPoints), "", false, 
								0
								);

							#endregion

						    addListCount++;

							ShowBlueAndRedScoreOnScoreboardByChosenGamJeomCondition();

                            // 覆寫之前的判定
                            var list = redMainScoreContents;

						    list[redHead_CurrentIndex].judge1 = "";
						    list[redHead_CurrentIndex].judge1Background = null;
							// Clearing IsHeadTech marks this red head point as undone.
							list[redHead_CurrentIndex].IsHeadTech = false;

							// 胸卡燈號資訊
							adjuctRedTHead = AdjustScoreboard.ADJUST_REMOVE_RED_THEAD.ToString();
							}
						}
                        // 比分牌主畫面的 ScoreContent 為空白時
                        else
                        {
                            // 如果記錄值有資料時，才需要做下面邏輯判斷
                            if (redScoreContents.Count() > 0)
                            {
                                // Red head fallback into the record list.
                                var lastRedHeadRecordContent = redScoreContents.LastOrDefault(item => item.IsHeadTech == true);

								int redHeadRecord_CurrentIndex = redScoreContents.FindLastIndex(item => item.IsHeadTech == true);

                                // 如果有找到
                                if (lastRedHeadRecordContent != null)
                                {
                                    // 如果index不等于 -1，就说明有找到相同的Key存在
                                    if (redHeadRecord_CurrentIndex != -1)
                                    {
										// Deducts the same amount as the red main-list head undo.
										newGameConfig.RedAthletes.AthletesScore.HeadTechScores -= Int32.Parse(rulesPoints.HeadTechPoints);

									#region 在文件中寫入歷史記錄

									AddLogParameterToList("RED_HEAD_TECH_POINT", 
										0, 0, 0, 0, 0, 
										0, 
										-Int32.Parse(rulesPoints.HeadTechPoints), "", false, 
										0
										);

									#endregion

								    addListCount++;

									ShowBlueAndRedScoreOnScoreboardByChosenGamJeomCondition();

                                        // 覆寫之前的判定
                                        var list = redScoreContents;

										list[redHeadRecord_CurrentIndex].judge1 = "";
										list[redHeadRecord_CurrentIndex].judge1Background = null;
										// Only the red record entry is cleared.
										list[redHeadRecord_CurrentIndex].IsHeadTech = false;

									// 胸卡燈號資訊
									adjuctRedTHead = AdjustScoreboard.ADJUST_REMOVE_RED_THEAD.ToString();
                                    }
                                }
                            }
                        }
					}
				}
				#endregion

				// 若是視覺障礙選手，把選手的足部技術一分視為身體技術
				#region 【PARA正跳】身體技 
				else if (scoreSymbol == "PARARedBodyTKickTech")
				{
					// Red PARA turning kick: it shares IsBodyTech with the red plain body
					// technique, so the two can undo each other's entries.
					if (action == "Add")
					{
						// Routed through the same "Body" add as the plain technique.
						JudgmentBeforeAddTechPoint("Red", "Body");
					}
					else if (action == "Remove")
					{
						// Searches red main-list entries despite the local variable names.
						var lastBlueBodyContent = redMainScoreContents.LastOrDefault(item => item.IsBodyTech == true);

						int blueBody_CurrentIndex = redMainScoreContents.FindLastIndex(item => item.IsBodyTech == true);

						// 如果有找到
						if (lastBlueBodyContent != null)
						{
							// 如果index不等于 -1，就说明有找到相同的Key存在
							if (blueBody_CurrentIndex != -1)
							{
								// Takes the singleton's PARATurningKickPoints off the red
								// PunchScores.
								Int32 remove = Int32.Parse(MatchRoundRuleDetermineContext.Instance.rulesPoints.PARATurningKickPoints);
								newGameConfig.RedAthletes.AthletesScore.PunchScores -= remove;

								#region 在文件中寫入歷史記錄

								// Body-tech log code with the amount in the red slot.
								AddLogParameterToList("RED_BODY_TECH_POINT",
									0, 0, 0, 0, 0,
									0,
									-remove, "", false,
									0
									);

								#endregion

								addListCount++;

								// Both labels are rewritten directly from the athlete scores.
								BlueScoreLabel.Text = newGameConfig.BlueAthletes.AthletesScore.ToString();
								RedScoreLabel.Text = newGameConfig.RedAthletes.AthletesScore.ToString();

								// 覆寫之前的判定
								var list = redMainScoreContents;

								list[blueBody_CurrentIndex].judge1 = "";
								list[blueBody_CurrentIndex].judge1Background = null;
								// Clearing the shared body flag hides this entry from later plain
								// body removals as well.
								list[blueBody_CurrentIndex].IsBodyTech = false;

								// 胸卡燈號資訊
								adjuctRedPARATBody = AdjustScoreboard.ADJUST_REMOVE_RED_PARA_TBODY.ToString();
							}
						}
						// 比分牌主畫面的 ScoreContent 為空白時
						else
						{
							// 如果記錄值有資料時，才需要做下面邏輯判斷
							if (redScoreContents.Count() > 0)
							{
								// Red record-list fallback keyed on IsBodyTech.
								var lastRedBodyRecordContent = redScoreContents.LastOrDefault(item => item.IsBodyTech == true);

								int redBodyRecord_CurrentIndex = redScoreContents.FindLastIndex(item => item.IsBodyTech == true);

								// 如果有找到
								if (lastRedBodyRecordContent != null)
								{
									// 如果index不等于 -1，就说明有找到相同的Key存在
									if (redBodyRecord_CurrentIndex != -1)
									{
										Int32 remove = Int32.Parse(MatchRoundRuleDetermineContext.Instance.rulesPoints.PARATurningKickPoints);
										// Same source and target as the red main-list turning-kick
										// path.
										newGameConfig.RedAthletes.AthletesScore.PunchScores -= remove;

										#region 在文件中寫入歷史記錄

										AddLogParameterToList("RED_BODY_TECH_POINT",
											0, 0, 0, 0, 0,
											0,
											-remove, "", false,
											0
											);

										#endregion

										addListCount++;

										BlueScoreLabel.Text = newGameConfig.BlueAthletes.AthletesScore.ToString();
										RedScoreLabel.Text = newGameConfig.RedAthletes.AthletesScore.ToString();

										// 覆寫之前的判定
										var list = redScoreContents;

										list[redBodyRecord_CurrentIndex].judge1 = "";
										list[redBodyRecord_CurrentIndex].judge1Background = null;
										// Edits the red record list only.
										list[redBodyRecord_CurrentIndex].IsBodyTech = false;

										// 胸卡燈號資訊
										adjuctRedPARATBody = AdjustScoreboard.ADJUST_REMOVE_RED_PARA_TBODY.ToString();
									}
								}
							}
						}
					}
				}
				#endregion


				#region 【PARA迴旋】身體技 
				else if (scoreSymbol == "PARARedBodySKickTech")
				{
					// Red PARA spinning kick, with its own flag so it matches only spinning-kick
					// entries.
					if (action == "Add")
					{
						// "BodySKick" links the add to the IsBodyTechSKick flag searched below.
						JudgmentBeforeAddTechPoint("Red", "BodySKick");
					}
					else if (action == "Remove")
					{
						// Finds the newest red spinning-kick entry in the main list.
						var lastRedBodyContent = redMainScoreContents.LastOrDefault(item => item.IsBodyTechSKick == true);

						int blueBody_CurrentIndex = redMainScoreContents.FindLastIndex(item => item.IsBodyTechSKick == true);

						// 如果有找到
						if (lastRedBodyContent != null)
						{
							// 如果index不等于 -1，就说明有找到相同的Key存在
							if (blueBody_CurrentIndex != -1)
							{
								// Takes PARASpinningKickPoints from the window's rulesPoints off
								// the red body score.
								newGameConfig.RedAthletes.AthletesScore.BodyTechSocres -= Int32.Parse(rulesPoints.PARASpinningKickPoints);

								#region 在文件中寫入歷史記錄

								// The red slot carries the negative spinning-kick amount under the
								// shared body code.
								AddLogParameterToList("RED_BODY_TECH_POINT",
									0, 0, 0, 0, 0,
									0,
									-Int32.Parse(rulesPoints.PARASpinningKickPoints), "", false,
									0
									);

								#endregion

								addListCount++;

								// Direct label refresh, as in the other PARA branches.
								BlueScoreLabel.Text = newGameConfig.BlueAthletes.AthletesScore.ToString();
								RedScoreLabel.Text = newGameConfig.RedAthletes.AthletesScore.ToString();

								// 覆寫之前的判定
								var list = redMainScoreContents;

								list[blueBody_CurrentIndex].judge1 = "";
								list[blueBody_CurrentIndex].judge1Background = null;
								// Clearing IsBodyTechSKick stops a second removal from matching
								// this entry.
								list[blueBody_CurrentIndex].IsBodyTechSKick = false;

								// 胸卡燈號資訊
								adjuctRedPARASBody = AdjustScoreboard.ADJUST_REMOVE_RED_PARA_SBODY.ToString();
							}
						}
						// 比分牌主畫面的 ScoreContent 為空白時
						else
						{
							// 如果記錄值有資料時，才需要做下面邏輯判斷
							if (redScoreContents.Count() > 0)
							{
								// Red spinning-kick fallback into the record list.
								var lastRedBodyRecordContent = redScoreContents.LastOrDefault(item => item.IsBodyTechSKick == true);

								int redBodyRecord_CurrentIndex = redScoreContents.FindLastIndex(item => item.IsBodyTechSKick == true);

								// 如果有找到
								if (lastRedBodyRecordContent != null)
								{
									// 如果index不等于 -1，就说明有找到相同的Key存在
									if (redBodyRecord_CurrentIndex != -1)
									{
										// Same deduction as on the red main-list spinning-kick
										// path.
										newGameConfig.RedAthletes.AthletesScore.BodyTechSocres -= Int32.Parse(rulesPoints.PARASpinningKickPoints);

										#region 在文件中寫入歷史記錄

										AddLogParameterToList("RED_BODY_TECH_POINT",
											0, 0, 0, 0, 0,
											0,
											-Int32.Parse(rulesPoints.PARASpinningKickPoints), "", false,
											0
											);

										#endregion

										addListCount++;

										// Both labels are updated from the current athlete scores.
										BlueScoreLabel.Text = newGameConfig.BlueAthletes.AthletesScore.ToString();
										RedScoreLabel.Text = newGameConfig.RedAthletes.AthletesScore.ToString();

										// 覆寫之前的判定
										var list = redScoreContents;

										list[redBodyRecord_CurrentIndex].judge1 = "";
										list[redBodyRecord_CurrentIndex].judge1Background = null;
										// Only the red record list's spinning-kick entry is
										// changed.
										list[redBodyRecord_CurrentIndex].IsBodyTechSKick = false;

										// 胸卡燈號資訊
										adjuctRedPARASBody = AdjustScoreboard.ADJUST_REMOVE_RED_PARA_SBODY.ToString();
									}
								}
							}
						}
					}
				}
				#endregion
			}
		}
	}
}
