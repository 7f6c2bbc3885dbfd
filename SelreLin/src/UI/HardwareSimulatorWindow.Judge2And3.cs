using SelreLin.Model.AppModel;
using SelreLin.Model.AppModel.WT.Enum;
using SelreLin.Untiy.StateExt;
using SelreLin.Untiy.UtilsExt;
using Microsoft.Practices.Unity;
using Newtonsoft.Json;
using System;
using System.Linq.Expressions;
using System.Runtime.InteropServices;
using System.Runtime.Remoting.Contexts;
using System.Runtime.Remoting.Messaging;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Forms.VisualStyles;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using SelreLin.Data.Core;
namespace SelreLin.UI
{
    /// <summary>
    /// HardwareSimulatorWindow.xaml 的交互逻辑
    /// </summary>
    public partial class HardwareSimulatorWindow : System.Windows.Window
    {
        /// <summary>
        /// Judge 2's turning-kick button for red. Which branch runs depends on judgeNumOption, the
        /// classification, the pro_red_head and pro_red_body flags, and how far this click lies
        /// from the red head or trunk click and from the other judges' turning-kick stamps.
        /// </summary>
        private void BtnJ2RedTKick_Click(object sender, RoutedEventArgs	e)	{
			// Outside MATCH_TIME the click does nothing at all: no log entry and no timestamp.
			if (MainWindow.matchStatus == "MATCH_TIME")	{
				// For classification 0 the log entry names head or body by the flags. The head
				// check comes first, so it wins when both flags are set.
				if (DoubleHelper.GetMatchClassification() == 0)	{
					if (pro_red_head)	{
						AddLogParameterToList("RED_JUDGE_HEAD_TECH",	2,	2,	0,	0,	0,	0,	0,	"",	false);
					}
					else if (pro_red_body)	{
						AddLogParameterToList("RED_JUDGE_BODY_TECH",	2,	2,	0,	0,	0,	0,	0,	"",	false);
					}
				}
				else if (DoubleHelper.GetMatchClassification() == 1)	{
					// int.Parse throws on a non-numeric setting. A value of "0" leaves the handler
					// before any timestamp is recorded, so the click counts toward nothing.
					if	(int.Parse(MatchRoundRuleDetermineContext.Instance.rulesPoints.PARATurningKickPoints)	== 0)	{
						return;
					}
					if (pro_red_body)	{
						AddLogParameterToList("RED_JUDGE_BODY_T_TECH",	2,	1,	0,	0,	0,	0,	0,	"",	false);
					}
				}
				// lastBtnRedJudgeClick is shared with the other red judge handlers. systemTime2 is
				// a separate reading and is the one all comparisons below use.
				DateTime systemTime	= DateTime.Now;
				lastBtnRedJudgeClick = systemTime;
				DateTime systemTime2	= DateTime.Now;
				if (judgeNumOption	== 2)	{
					ScoreContent scoreContent	= new ScoreContent();
					// Picks the arguments for JudgeConfirmTechPoint. If no head or trunk click
					// lies within 1000 ms, the second argument stays empty; if one does, it is
					// "RedHead" or "RedBody". Example: head click at t and this click at t+400 ms
					// gives 400 < 1000, so "RedHead" is passed. A gap of exactly 1000.0 ms matches
					// neither > nor <, so no head branch runs.
					if (!pro_red_head	&& !	pro_red_body)	{
						JudgeConfirmTechPoint("Red","",	"",	2,	2,	true,	scoreContent);
					}
					else if (pro_red_head && lastBtnRedHeadClick.HasValue && (systemTime2 - lastBtnRedHeadClick.Value).TotalMilliseconds > 1000.0)	{
						JudgeConfirmTechPoint("Red","",	"",	2,	2,	true,	scoreContent);
					}	
					else if (pro_red_head	
					&& lastBtnRedHeadClick.HasValue	
					&& (	systemTime2	- lastBtnRedHeadClick.Value).TotalMilliseconds	<	1000.0	
					&&	!	lastBtnJ2RedTKickClick.HasValue)	{
						JudgeConfirmTechPoint("Red",	"RedHead",	"",	2,	2,	true,	scoreContent);
					}
					else if (pro_red_head	
					&& lastBtnRedHeadClick.HasValue	
					&& (	systemTime2	- lastBtnRedHeadClick.Value).TotalMilliseconds	<	1000.0	
					&& lastBtnJ2RedTKickClick.HasValue)	{
						JudgeConfirmTechPoint("Red",	"RedHead",	"",	2,	2,	true,	scoreContent);
					}	
					else if (pro_red_body	
					&& lastBtnRedTrunkClick.HasValue	
					&& (	systemTime2	- lastBtnRedTrunkClick.Value).TotalMilliseconds	>	1000.0)	{
						JudgeConfirmTechPoint("Red","",	"",	2,	2,	true,	scoreContent);
					}
					else if (pro_red_body	
					&& lastBtnRedTrunkClick.HasValue	
					&& (	systemTime2	- lastBtnRedTrunkClick.Value).TotalMilliseconds	<	1000.0	
					&& !lastBtnJ2RedTKickClick.HasValue)	{
						JudgeConfirmTechPoint("Red","RedBody",	"",	2,	2,	true,	scoreContent);
					}
					else if (pro_red_body	
					&& lastBtnRedTrunkClick.HasValue	
					&& (	systemTime2	- lastBtnRedTrunkClick.Value).TotalMilliseconds	<	1000.0	
					&& lastBtnJ2RedTKickClick.HasValue)	{
						JudgeConfirmTechPoint("Red","RedBody",	"",	2,	2,	true,	scoreContent);
					}	
					// The delegate is attached once and then reused. BeginInvoke runs
					// RemoveRedInvalidTechPointWhen2Judges on a thread-pool thread with this
					// entry's Guid, so the handler returns without waiting.
					if (deleteRedTechPoint	== null)	{
						deleteRedTechPoint	+=	RemoveRedInvalidTechPointWhen2Judges;
					}
					deleteRedTechPoint?.BeginInvoke(scoreContent.Guid,	null,	null);
					// The stamp is written after the branch choice above, so the !HasValue tests
					// there saw this judge's previous click, not this one.
					lastBtnJ2RedTKickClick = systemTime2;
					// Two-judge agreement: judge 1 or judge 3 pressed turning kick within 1000 ms,
					// inclusive. && binds tighter than ||, so each judge is paired with its own
					// time check.
					if (lastBtnJ1RedTKickClick.HasValue && (systemTime2 - lastBtnJ1RedTKickClick.Value).TotalMilliseconds <= 1000.0 || lastBtnJ3RedTKickClick.HasValue && (systemTime2 - lastBtnJ3RedTKickClick.Value).TotalMilliseconds <= 1000.0)	{
						if (pro_red_body)	{
							DateTime systemTime3	= DateTime.Now;
							if (lastBtnRedTrunkClick.HasValue && (systemTime3 - lastBtnRedTrunkClick.Value).TotalMilliseconds <= 1000.0)	{
								// A fresh entry with a new Guid keeps the confirmed point apart
								// from the entry queued for removal above.
								scoreContent	= new ScoreContent	{
									IsSensor = true,
									Guid	=	Guid.NewGuid()
								};
								JudgeConfirmTechPoint("Red","RedBody",	"",	2,	2,	false,	scoreContent);
								// Judge 1 and 2 stamps are cleared so the same presses cannot
								// confirm again; judge 3's stamp is left as it is.
								lastBtnJ1RedTKickClick	= null;
								lastBtnJ2RedTKickClick	= null;
								pro_red_body	= false;
								// Order matters: the action name sits in matchStatus only while
								// the two Send calls run, and is then put back to MATCH_TIME.
								MainWindow.pMainWindow.WTMatchActionPosition();
								MainWindow.matchStatus	= MatchAction.REDBODYP2.ToString();
								MainWindow.pMainWindow.SendInfoBroadcastToWTTVG();
								MainWindow.pMainWindow.SendMatchInfoToWTOVR();
								MainWindow.matchStatus = MatchAction.MATCH_TIME.ToString();
							}
						}	
						// If the body branch has just awarded, it also cleared
						// lastBtnJ2RedTKickClick, so this test fails and the same click cannot
						// award head as well.
						if (pro_red_head && lastBtnJ2RedTKickClick.HasValue)	{
							DateTime systemTime4	= DateTime.Now;
							if (lastBtnRedHeadClick.HasValue && (systemTime4 - lastBtnRedHeadClick.Value).TotalMilliseconds <= 1000.0)	{
								scoreContent	= new ScoreContent	{
									IsSensor = true,
									Guid	=	Guid.NewGuid()
								};
								JudgeConfirmTechPoint("Red","RedHead",	"",	2,	2,	false,	scoreContent);
								lastBtnJ1RedTKickClick	= null;
								lastBtnJ2RedTKickClick	= null;
								pro_red_head	= false;
								MainWindow.pMainWindow.WTMatchActionPosition();
								MainWindow.matchStatus = MatchAction.REDHEADP3.ToString();
								MainWindow.pMainWindow.SendInfoBroadcastToWTTVG();
								MainWindow.pMainWindow.SendMatchInfoToWTOVR();
								MainWindow.matchStatus = MatchAction.MATCH_TIME.ToString();
							}
						}
					}
				}
				else if (judgeNumOption == 3)	{
					// Three-judge agreement needs both judge 1 and judge 3 within 2000 ms,
					// inclusive. Example: judge 1 at t, judge 3 at t+500 ms, this click at t+1800
					// ms gives gaps of 1800 and 1300, both ≤ 2000, so scoring is attempted.
					if (lastBtnJ1RedTKickClick.HasValue && (systemTime2 - lastBtnJ1RedTKickClick.Value).TotalMilliseconds <= 2000.0 && lastBtnJ3RedTKickClick.HasValue && (systemTime2 - lastBtnJ3RedTKickClick.Value).TotalMilliseconds <= 2000.0)	{
						// Blocks the body check below once head has scored, so one agreement
						// awards at most one technique.
						bool redHeadScored = false;
						if (pro_red_head)	{
							DateTime systemTime5	= DateTime.Now;
							if (lastBtnRedHeadClick.HasValue && (systemTime5 - lastBtnRedHeadClick.Value).TotalMilliseconds <= 2000.0 && lastBtnRedJudgeClick.HasValue && (systemTime5 - lastBtnRedJudgeClick.Value).TotalMilliseconds <= 2000.0)	{
								JudgePoint("redTKick",	2);
								AddLogParameterToList("RED_HEAD_TECH_POINT",	0,	0,	0,	0,	0,	0,	2,	"",	false);
								pro_red_head = false;
								redHeadScored = true;
								MainWindow.pMainWindow.WTMatchActionPosition();
								MainWindow.matchStatus = MatchAction.REDHEADP3.ToString();
								MainWindow.pMainWindow.SendInfoBroadcastToWTTVG();
								MainWindow.pMainWindow.SendMatchInfoToWTOVR();
								MainWindow.matchStatus = MatchAction.MATCH_TIME.ToString();
							}
						}
						if (pro_red_body && !redHeadScored)	{
							DateTime systemTime6	= DateTime.Now;
							if (lastBtnRedTrunkClick.HasValue && (systemTime6 - lastBtnRedTrunkClick.Value).TotalMilliseconds <= 2000.0 && lastBtnRedJudgeClick.HasValue && (systemTime6 - lastBtnRedJudgeClick.Value).TotalMilliseconds <= 2000.0)	{
								pro_red_head = false;
								JudgePoint("redTKick",	2);
								// The log's last value differs between classification 0 and
								// classification 1.
								if (DoubleHelper.GetMatchClassification() == 0)	{
									AddLogParameterToList("RED_BODY_TECH_POINT",	0,	0,	0,	0,	0,	0,	2,	"",	false);
								}
								else if (DoubleHelper.GetMatchClassification() == 1)	{
									AddLogParameterToList("RED_BODY_TECH_POINT",	0,	0,	0,	0,	0,	0,	1,	"",	false);
								}
								pro_red_body = false;
								MainWindow.pMainWindow.WTMatchActionPosition();
								MainWindow.matchStatus = MatchAction.REDBODYP2.ToString();
								MainWindow.pMainWindow.SendInfoBroadcastToWTTVG();
								MainWindow.pMainWindow.SendMatchInfoToWTOVR();
								MainWindow.matchStatus = MatchAction.MATCH_TIME.ToString();
							}
						}
						// All three stamps and the time record are cleared whether or not a point
						// was awarded. A later press then starts a new round of agreement.
						lastBtnJ1RedTKickClick	= null;
						lastBtnJ2RedTKickClick	= null;
						lastBtnJ3RedTKickClick	= null;
						ClearTimeRecord();
					}
					else	{
						// No agreement: the stamp is stored and a pending entry with a green
						// judge-2 marker is put in the red list. tempRedJudgeScoreContent is
						// overwritten each time, so only the latest pending entry is kept in the
						// field.
						lastBtnJ2RedTKickClick	= systemTime2;
						int judgeLeftTechPoints = MatchRoundRuleDetermineContext.Instance.rulesPoints.JudgeLeftTechPoints;
						tempRedJudgeScoreContent = new ScoreContent	{
							IsSensor = true,
							Guid	=	Guid.NewGuid()
						};
						tempRedJudgeScoreContent.IsJudge2 = true;
						tempRedJudgeScoreContent.judges2 = judgeLeftTechPoints.ToString();
						tempRedJudgeScoreContent.judge2 = "2";
						tempRedJudgeScoreContent.judge2Background = new SolidColorBrush(Colors.Green);
						tempRedJudgeScoreContent.Corner = 2;
						tempRedJudgeScoreContent.imagepath = "/Images/MYT.png";
						tempRedJudgeScoreContent.IsGetScore = false;
						// Dispatcher.Invoke adds the item on the UI thread and waits until it is
						// added.
						MainWindow.pMainWindow.Dispatcher.Invoke(delegate	{
							MainWindow.pMainWindow.RedAddScoreListView.Items.Add(tempRedJudgeScoreContent);
						});
						// The removal delegate is replaced on each call, not combined. It runs
						// asynchronously with the pending entry's Guid.
						deleteRedPunch	=	DeleteNoEffectiveRedPunchNosyn;
						deleteRedPunch?.BeginInvoke(tempRedJudgeScoreContent.Guid,	null,	null);
					}
				}
			}
		}
		/// <summary>
		/// Judge 2's spinning-kick button for red. Only the trunk path exists here, and only
		/// classification 1 writes a log entry before the timing checks.
		/// </summary>
		private void BtnJ2RedSKick_Click(object sender, RoutedEventArgs	e)	{
			if (MainWindow.matchStatus == "MATCH_TIME")	{
				if (DoubleHelper.GetMatchClassification() == 1)	{
					AddLogParameterToList("RED_JUDGE_BODY_S_TECH",	2,	2,	0,	0,	0,	0,	0,	"",	false);
				}

				DateTime systemTime	= DateTime.Now;
				lastBtnRedJudgeClick	= systemTime;
				DateTime systemTime2	= DateTime.Now;
				if (judgeNumOption == 2)	{
					ScoreContent scoreContent	= new ScoreContent();
					// With pro_red_body unset, the kick type goes in the third argument as
					// "bodySKick". If a trunk click lies within 1000 ms, "RedBodySKick" is passed
					// as the second argument instead. A repeat press within 1000 ms while this
					// judge's stamp is still set matches no branch and confirms nothing.
					if (!pro_red_body)	{
						JudgeConfirmTechPoint("Red","",	"bodySKick",	2,	2,	true,	scoreContent);
					}
					else if (pro_red_body	
					&& lastBtnRedTrunkClick.HasValue	
					&& (	systemTime2	- lastBtnRedTrunkClick.Value).TotalMilliseconds	>	1000.0)	{
						JudgeConfirmTechPoint("Red","",	"bodySKick",	2,	2,	true,	scoreContent);
					}
					else if (pro_red_body	
					&& lastBtnRedTrunkClick.HasValue	
					&& (	systemTime2	- lastBtnRedTrunkClick.Value).TotalMilliseconds	<	1000.0	
					&& !lastBtnJ2RedSKickClick.HasValue)	{
						JudgeConfirmTechPoint("Red","RedBodySKick",	"",	2,	2,	true,	scoreContent);
					}	
					if (deleteRedTechPoint	== null)	{
						deleteRedTechPoint	+=	RemoveRedInvalidTechPointWhen2Judges;
					}
					deleteRedTechPoint?.BeginInvoke(scoreContent.Guid,	null,	null);
					lastBtnJ2RedSKickClick	= systemTime2;
					// Same inclusive 1000 ms agreement as the turning kick, checked against judge
					// 1 or judge 3 spinning-kick stamps.
					if (lastBtnJ1RedSKickClick.HasValue && (systemTime2 - lastBtnJ1RedSKickClick.Value).TotalMilliseconds <= 1000.0 || lastBtnJ3RedSKickClick.HasValue && (systemTime2 - lastBtnJ3RedSKickClick.Value).TotalMilliseconds <= 1000.0)	{
						if (pro_red_body)	{
							DateTime systemTime3	= DateTime.Now;
							if (lastBtnRedTrunkClick.HasValue && (systemTime3 - lastBtnRedTrunkClick.Value).TotalMilliseconds <= 1000.0)	{
								scoreContent	= new ScoreContent	{
									IsSensor = true,
									Guid	=	Guid.NewGuid()
								};
								// The confirmed entry uses a new Guid, separate from the one
								// queued for removal above. The action sent is REDBODYP4.
								JudgeConfirmTechPoint("Red","RedBodySKick",	"",	2,	2,	false,	scoreContent);
								lastBtnJ1RedSKickClick	= null;
								lastBtnJ2RedSKickClick	= null;
								pro_red_body	= false;
								MainWindow.pMainWindow.WTMatchActionPosition();
								MainWindow.matchStatus = MatchAction.REDBODYP4.ToString();
								MainWindow.pMainWindow.SendInfoBroadcastToWTTVG();
								MainWindow.pMainWindow.SendMatchInfoToWTOVR();
								MainWindow.matchStatus = MatchAction.MATCH_TIME.ToString();
							}
						}
					}
				}
				else if (judgeNumOption == 3)	{
					// Unlike the turning kick, three-judge agreement for the spinning kick uses a
					// 1000 ms window. ClearTimeRecord is not called afterwards.
					if (lastBtnJ1RedSKickClick.HasValue && (systemTime2 - lastBtnJ1RedSKickClick.Value).TotalMilliseconds <= 1000.0 && lastBtnJ3RedSKickClick.HasValue && (systemTime2 - lastBtnJ3RedSKickClick.Value).TotalMilliseconds <= 1000.0)	{
						if (pro_red_body)	{
							DateTime systemTime4	= DateTime.Now;
							if (lastBtnRedTrunkClick.HasValue && (systemTime4 - lastBtnRedTrunkClick.Value).TotalMilliseconds <= 1000.0)	{
								JudgePoint("redSKick",	2);
								AddLogParameterToList("RED_BODY_S_TECH_POINT",	0,	0,	0,	0,	0,	0,	2,	"",	false);
								pro_red_body = false;
								MainWindow.pMainWindow.WTMatchActionPosition();
								MainWindow.matchStatus = MatchAction.REDBODYP4.ToString();
								MainWindow.pMainWindow.SendInfoBroadcastToWTTVG();
								MainWindow.pMainWindow.SendMatchInfoToWTOVR();
								MainWindow.matchStatus = MatchAction.MATCH_TIME.ToString();
							}
						}
						lastBtnJ1RedSKickClick	= null;
						lastBtnJ2RedSKickClick	= null;
						lastBtnJ3RedSKickClick	= null;
					}
					else
					{
						// Pending entry for a spinning kick: purple judge-2 marker and its own
						// image. Otherwise the flow matches the turning-kick pending path.
						lastBtnJ2RedSKickClick = systemTime2;
						int judgeLeftTechPoints	= MatchRoundRuleDetermineContext.Instance.rulesPoints.JudgeLeftTechPoints;
						tempRedJudgeScoreContent = new ScoreContent	{
							IsSensor = true,
							Guid	=	Guid.NewGuid()
						};
						tempRedJudgeScoreContent.IsJudge2 = true;
						tempRedJudgeScoreContent.judges2 = judgeLeftTechPoints.ToString();
						tempRedJudgeScoreContent.judge2 = "2";
						tempRedJudgeScoreContent.judge2Background = new SolidColorBrush(Colors.Purple);
						tempRedJudgeScoreContent.Corner = 2;
						tempRedJudgeScoreContent.imagepath = "/Images/STECH1.png";
						tempRedJudgeScoreContent.IsGetScore = false;
						MainWindow.pMainWindow.Dispatcher.Invoke(delegate	{
							MainWindow.pMainWindow.RedAddScoreListView.Items.Add(tempRedJudgeScoreContent);
						});
						deleteRedPunch	=	DeleteNoEffectiveRedPunchNosyn;
						deleteRedPunch?.BeginInvoke(tempRedJudgeScoreContent.Guid,	null,	null);
					}
				}
			}
		}
		/// <summary>
		/// Judge 3's punch button for blue. The stamp is written before the mode check, so in
		/// two-judge mode it is recorded and the handler then returns.
		/// </summary>
		private void BtnJ3BluePunch_Click(object sender, RoutedEventArgs	e)	{
			if (MainWindow.matchStatus == "MATCH_TIME")	{
				DateTime systemTime	= DateTime.Now;
				lastBtnJ3BluePunchClick = systemTime;
				if (judgeNumOption == 2)	{
					return;
				}
				if (judgeNumOption == 3)	{
					AddLogParameterToList("BLUE_JUDGE_PUNCH",	3,	1,	0,	0,	0,	0,	0,	"",	false);
					// Awards only when judge 1 and judge 2 punch stamps are both within 2000 ms,
					// inclusive. All three stamps are cleared first, so the same presses cannot
					// award twice.
					if (lastBtnJ1BluePunchClick.HasValue && (systemTime - lastBtnJ1BluePunchClick.Value).TotalMilliseconds <= 2000.0 && lastBtnJ2BluePunchClick.HasValue && (systemTime - lastBtnJ2BluePunchClick.Value).TotalMilliseconds <= 2000.0)	{
						lastBtnJ1BluePunchClick = null;
						lastBtnJ2BluePunchClick = null;
						lastBtnJ3BluePunchClick = null;
						// Writes the pending entry's ToString text to the console before
						// JudgePoint awards the point.
						Console.WriteLine(tempBlueJudgeScoreContent);
						JudgePoint("bluePunch",	3);
						MainWindow.pMainWindow.WTMatchActionPosition();
						MainWindow.matchStatus = MatchAction.BLUEPUNCHP5.ToString();
						MainWindow.pMainWindow.SendInfoBroadcastToWTTVG();
						MainWindow.pMainWindow.SendMatchInfoToWTOVR();
						MainWindow.matchStatus = MatchAction.MATCH_TIME.ToString();
					}
					else	{
						// Re-stores the same time that was already written at the top of the
						// handler.
						lastBtnJ3BluePunchClick	= systemTime;
						// The shared tempBlueJudgeScoreContent decides between adding a new list
						// entry and updating the current one. A null field always leads to a new
						// pending entry.
						if	(tempBlueJudgeScoreContent == null)	{
							int judgeRightBottomPoints	= MatchRoundRuleDetermineContext.Instance.rulesPoints.JudgeRightBottomPoints;
							tempBlueJudgeScoreContent	= new ScoreContent	{
								IsSensor = true,
								Guid	=	Guid.NewGuid()
							};
							tempBlueJudgeScoreContent.IsRightJudge3 = true;
							tempBlueJudgeScoreContent.judges3 = judgeRightBottomPoints.ToString();
							tempBlueJudgeScoreContent.judge3 = "3";
							tempBlueJudgeScoreContent.judge3Background = new SolidColorBrush(Colors.Yellow);
							tempBlueJudgeScoreContent.Corner = 80;
							tempBlueJudgeScoreContent.imagepath = "/Images/NewImages/BluePunch.png";
							tempBlueJudgeScoreContent.IsGetScore = false;
							MainWindow.pMainWindow.Dispatcher.Invoke(delegate	{
								MainWindow.pMainWindow.BlueAddScoreListView.Items.Add(tempBlueJudgeScoreContent);
							});
							deleteBluePunch	=	DeleteNoEffectiveBluePunchNosyn;
							deleteBluePunch?.BeginInvoke(tempBlueJudgeScoreContent.Guid,	null,	null);
						}
						else
						{
							// A new entry is made when the current one has already scored, or when
							// it shows another image. The turning-kick handler below sets MYT.png,
							// so a punch after a blue turning kick always adds a fresh entry.
							if (tempBlueJudgeScoreContent.IsGetScore || tempBlueJudgeScoreContent.imagepath != "/Images/NewImages/BluePunch.png")
							{
								int judgeRightBottomPoints = MatchRoundRuleDetermineContext.Instance.rulesPoints.JudgeRightBottomPoints;
								tempBlueJudgeScoreContent = new ScoreContent	{
									IsSensor = true,
									Guid	=	Guid.NewGuid()
								};
								tempBlueJudgeScoreContent.IsRightJudge3 = true;
								tempBlueJudgeScoreContent.judges3 = judgeRightBottomPoints.ToString();
								tempBlueJudgeScoreContent.judge3 = "3";
								tempBlueJudgeScoreContent.judge3Background = new SolidColorBrush(Colors.Yellow);
								tempBlueJudgeScoreContent.Corner = 80;
								tempBlueJudgeScoreContent.imagepath = "/Images/NewImages/BluePunch.png";
								tempBlueJudgeScoreContent.IsGetScore = false;
								MainWindow.pMainWindow.Dispatcher.Invoke(delegate	{
									MainWindow.pMainWindow.BlueAddScoreListView.Items.Add(tempBlueJudgeScoreContent);
								});
								deleteBluePunch	=	DeleteNoEffectiveBluePunchNosyn;
								deleteBluePunch?.BeginInvoke(tempBlueJudgeScoreContent.Guid,	null,	null);
							}
							else
							{
								// Otherwise the existing punch entry is updated in place and
								// marked IsGetScore. Example: the first press adds an entry with
								// IsGetScore false; a second press updates it to true; a third
								// press sees true and adds a new entry.
								int judgeRightBottomPoints = MatchRoundRuleDetermineContext.Instance.rulesPoints.JudgeRightBottomPoints;
								tempBlueJudgeScoreContent.IsRightJudge3 = true;
								tempBlueJudgeScoreContent.judges3 = judgeRightBottomPoints.ToString();
								tempBlueJudgeScoreContent.judge3 = "3";
								tempBlueJudgeScoreContent.judge3Background = new SolidColorBrush(Colors.Yellow);
								tempBlueJudgeScoreContent.Corner = 80;
								tempBlueJudgeScoreContent.imagepath = "/Images/NewImages/BluePunch.png";
								tempBlueJudgeScoreContent.IsGetScore = true;
								// Neither list is observable, so both views are refreshed to show
								// the in-place change.
								MainWindow.pMainWindow.BlueAddScoreListView.Items.Refresh();
								MainWindow.pMainWindow.RedAddScoreListView.Items.Refresh();
							}
						}
					}
				}
			}
		}
		/// <summary>
		/// Judge 3's turning-kick button for blue. In classification 1, only a body press writes a
		/// log entry. There is no PARATurningKickPoints check here, unlike the red handler.
		/// </summary>
		private void BtnJ3BlueTKick_Click(object sender, RoutedEventArgs	e)	{
			if (MainWindow.matchStatus == "MATCH_TIME")	{
				if (DoubleHelper.GetMatchClassification() == 0)	{
					if (pro_blue_head)	{
						AddLogParameterToList("BLUE_JUDGE_HEAD_TECH",	3,	2,	0,	0,	0,	0,	0,	"",	false);
					}
					else if (pro_blue_body)	{
						AddLogParameterToList("BLUE_JUDGE_BODY_TECH",	3,	2,	0,	0,	0,	0,	0,	"",	false);
					}
				}
				else if (DoubleHelper.GetMatchClassification() == 1)	{
					if (pro_blue_body)	{
						AddLogParameterToList("BLUE_JUDGE_BODY_T_TECH",	3,	1,	0,	0,	0,	0,	0,	"",	false);
					}
				}
				DateTime systemTime	= DateTime.Now;
				lastBtnBlueJudgeClick	= systemTime;
				DateTime systemTime2	= DateTime.Now;
				// In two-judge mode only the log entry and lastBtnBlueJudgeClick are recorded.
				if (judgeNumOption == 2)
				{
					return;
				}
				if (judgeNumOption == 3)
				{
					// Needs judge 1 and judge 2 turning-kick stamps within 2000 ms, inclusive. The
					// head path then checks only lastBtnBlueHeadClick, not the judge click time.
					if (lastBtnJ1BlueTKickClick.HasValue && (systemTime2 - lastBtnJ1BlueTKickClick.Value).TotalMilliseconds <= 2000.0 && lastBtnJ2BlueTKickClick.HasValue && (systemTime2 - lastBtnJ2BlueTKickClick.Value).TotalMilliseconds <= 2000.0)
					{
						bool blueHeadScored = false;
						if (pro_blue_head)
						{
							DateTime systemTime3 = DateTime.Now;
							if (lastBtnBlueHeadClick.HasValue && (systemTime3 - lastBtnBlueHeadClick.Value).TotalMilliseconds <= 2000.0)
							{
								JudgePoint("blueTKick",	3);
								AddLogParameterToList("BLUE_HEAD_TECH_POINT",	0,	0,	0,	0,	0,	2,	0,	"",	false);
								pro_blue_head = false;
								blueHeadScored = true;
								MainWindow.pMainWindow.WTMatchActionPosition();
								MainWindow.matchStatus = MatchAction.BLUEHEADP13.ToString();
								MainWindow.pMainWindow.SendInfoBroadcastToWTTVG();
								MainWindow.pMainWindow.SendMatchInfoToWTOVR();
								MainWindow.matchStatus = MatchAction.MATCH_TIME.ToString();
							}
						}
						// blueHeadScored keeps body from scoring on the same agreement. The trunk
						// click must also be within 2000 ms.
						if (pro_blue_body && !blueHeadScored)
						{
							DateTime systemTime4 = DateTime.Now;
							if (lastBtnBlueTrunkClick.HasValue && (systemTime4 - lastBtnBlueTrunkClick.Value).TotalMilliseconds <= 2000.0)
							{
								pro_blue_head = false;
								JudgePoint("blueTKick",	3);
								// The log's last-but-one value is 2 for classification 0 and 1 for
								// classification 1.
								if (DoubleHelper.GetMatchClassification() == 0)
								{
									AddLogParameterToList("BLUE_HEAD_TECH_POINT",	0,	0,	0,	0,	0,	2,	0,	"",	false);
								}
								else if (DoubleHelper.GetMatchClassification() == 1)
								{
									AddLogParameterToList("BLUE_HEAD_TECH_POINT",	0,	0,	0,	0,	0,	1,	0,	"",	false);
								}
								pro_blue_body = false;
								MainWindow.pMainWindow.WTMatchActionPosition();
								MainWindow.matchStatus = MatchAction.BLUEBODYP10.ToString();
								MainWindow.pMainWindow.SendInfoBroadcastToWTTVG();
								MainWindow.pMainWindow.SendMatchInfoToWTOVR();
								MainWindow.matchStatus = MatchAction.MATCH_TIME.ToString();
							}
						}
						// All three stamps are cleared whether or not either check awarded a
						// point.
						lastBtnJ1BlueTKickClick	= null;
						lastBtnJ2BlueTKickClick	= null;
						lastBtnJ3BlueTKickClick	= null;
					}
					else
					{
						// No agreement: a new pending entry always replaces
						// tempBlueJudgeScoreContent, without checking the current one as the punch
						// handler does.
						lastBtnJ3BlueTKickClick = systemTime2;
						int judgeRightTechPoints = MatchRoundRuleDetermineContext.Instance.rulesPoints.JudgeRightTechPoints;
						tempBlueJudgeScoreContent = new ScoreContent
						{
							IsSensor = true,
							Guid = Guid.NewGuid()
						};
						tempBlueJudgeScoreContent.IsRightJudge3 = true;
						tempBlueJudgeScoreContent.judges3 = judgeRightTechPoints.ToString();
						tempBlueJudgeScoreContent.judge3 = "3";
						tempBlueJudgeScoreContent.judge3Background = new SolidColorBrush(Colors.Green);
						tempBlueJudgeScoreContent.Corner = 2;
						tempBlueJudgeScoreContent.imagepath = "/Images/MYT.png";
						tempBlueJudgeScoreContent.IsGetScore = false;
						MainWindow.pMainWindow.Dispatcher.Invoke(delegate
						{
							MainWindow.pMainWindow.BlueAddScoreListView.Items.Add(tempBlueJudgeScoreContent);
						});
						// The same removal delegate as the punch path is queued asynchronously
						// with this entry's Guid.
						deleteBluePunch	=	DeleteNoEffectiveBluePunchNosyn;
						deleteBluePunch?.BeginInvoke(tempBlueJudgeScoreContent.Guid,	null,	null);
					}
				}
			}
		}
	}
}
