/*
 * Sets up the main match-control window and decides what happens when a round or match ends. The
 * constructor reads settings and resolves services from a Unity container. It then builds the
 * judge and protector device objects and subscribes to their events, configures the timers and
 * hotkeys, disables the match buttons, and starts a background serial-port search.
 * AutomaticDecisionContext uses the shared MatchRoundRuleDetermineContext singleton and
 * matchProcessContext to decide whether play stops. It picks between total-score and per-round
 * rules, sends the end messages, and opens the confirmation dialogs on the UI thread through
 * Dispatcher.Invoke. The remaining members run the last-10-seconds border flash, pass score items
 * to the blue and red record controls, and raise PropertyChanged.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.IO.Ports;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using SelreLin.ConfigFile;
using SelreLin.Device;
using SelreLin.IMatchService;
using SelreLin.Model.AppModel;
using SelreLin.Model.AppModel.WT.Enum;
using SelreLin.UI;
using SelreLin.UI.ScoreboardScoreRecord;
using SelreLin.Untiy.Enum;
using SelreLin.Untiy.StateExt;
using SelreLin.Untiy.UtilsExt;
using Microsoft.Practices.Unity;
using Unity.Resolution;

namespace SelreLin;

public partial class MainWindow : Window, INotifyPropertyChanged
{
	public PointScoreWindow pointScoreWindow = null;

	public int winner_prev = 0;

	private List<string> languageList = new List<string>();

	private List<UseLanguage> newlanguageList = new List<UseLanguage>();

	public SentenceStateEnum sentenceStateEnum = SentenceStateEnum.ATTENTION;

	public bool PQMatching = false;

	/// <summary>
	/// Set inside the Dispatcher.Invoke callback of AutomaticDecisionContext and cleared outside
	/// it, so it is read and written from more than one thread; volatile keeps each access current.
	/// </summary>
	public volatile bool DifferentialMsgResult = false;

	public volatile bool MatchWinningCodePUN = false;

	public volatile bool PARAMaximumAllowableScoreMsgResult = false;

	/// <summary>
	/// The constructor enables rdbtnGroup2 only when IsUseGroup2 is true at the point it is
	/// checked.
	/// </summary>
	public volatile bool isGroup1 = true;

	public volatile bool IsUseGroup2 = false;

	private bool Twostatus = false;

	private bool firstSetlangage = true;

	public bool isEnableHeadSensor = true;

	public bool isEnableBodySensor = true;

	private int blueVideoReplayQuota = 0;

	private int redVideoReplayQuota = 0;

	private int RestMinute = 0;

	private int RestSecond = 0;

	public int currentRoundWin = 0;

	public int judgeCounts = 0;

	public List<DeviceRunInfo> drunInfo = new List<DeviceRunInfo>();

	/// <summary>
	/// Guard shared by the start and stop methods, so the storyboard is begun once and stopped once
	/// however often they are called.
	/// </summary>
	private bool isLast10sTimeBorderFlashing = false;

	private bool isStartMatchRoundForGamJeom = false;

	public int blueGamJeomIndex = 0;

	public int redGamJeomIndex = 0;

	public int blueGamJeomIndexRecordForCalculateScore = 0;

	public int redGamJeomIndexRecordForCalculateScore = 0;

	public int theBasisForJudgeDrawInTheCaseOfDoubleGamJeom = 0;

	/// <summary>
	/// Initialised to true but overwritten in the constructor from the "IsNetWorkVersion" setting.
	/// </summary>
	public bool isNetWorkVersion = true;

	private IUnityContainer container = null;

	private bool saveLastDeviceOffLineStatus = true;

	public int widthw = 0;

	public int heighth = 0;

	/// <summary>
	/// Field initialisers run before the constructor body, so these two settings are read once,
	/// when the window is created.
	/// </summary>
	public bool xuzuo = Convert.ToBoolean(IOUtils.GetVaule("xuzuo"));

	public bool isUseWTDataProtocol = Convert.ToBoolean(IOUtils.GetVaule("isUseWTDataProtocol"));

	public bool Sstatus = false;

	public bool Sstatgame = false;

	private bool isLoaded = false;

	public bool showFinalResult = false;

	public int bluenext = 0;

	public int rednext = 0;

	public int blueNextDoubleGamJeom = 0;

	public int redNextDoubleGamJeom = 0;

	public int docpag = 1;

	public MainWindow()
	{
		InitializeComponent();
		string text = Assembly.GetExecutingAssembly().GetName().Version.ToString();
		txVersion.Text = text.Substring(0, text.LastIndexOf("."));
		Console.WriteLine("获取裁判员手柄数量：：" + ConfigFile.Equipment.Default.JudgesCount);
		// The language list is bound to the combo box before the saved language is selected and
		// applied to this window.
		newlanguageList = IOUtils.GetAllLanguage();
		LanguageCombobox.ItemsSource = this.newlanguageList;
		LanguageCombobox.Text = IOUtils.GetVaule("CurrentLanguage");
		SelectLanguage.SetLanguage(IOUtils.GetVaule("CurrentLanguage"), this);
		SelectLanguage.GetLangage(IOUtils.GetVaule("CurrentLanguage"), this);
		showHitCount();
		showHitvalue();
		ShowHitLevelOnlyTrunk();
		// The container must exist and _functionManagerService must be resolved before GetOvrList
		// runs, because GetOvrList reads its URL table from that service.
		container = CreateContainer();
		matchPortPara = container.Resolve<IMatchPortPara>(Array.Empty<ResolverOverride>());
		_functionManagerService = container.Resolve<IFunctionManagerService>(Array.Empty<ResolverOverride>());
		_functionManagerService.GetSoundPath();
		GetOvrList();
		GetWTUDPUrl();
		_ = Process.GetCurrentProcess().ProcessName;
		pMainWindow = this;
		// A missing or unparsable setting leaves this a non-network version, which skips the login
		// window entirely.
		if (!bool.TryParse(IOUtils.GetVaule("IsNetWorkVersion"), out isNetWorkVersion))
		{
			isNetWorkVersion = false;
		}
		if (isNetWorkVersion)
		{
			// In a network version the login window is shown unless the setting parses to false.
			if (!bool.TryParse(IOUtils.GetVaule("IsEnableLoginWindow_login"), out IsEnabelLoginWindow))
			{
				IsEnabelLoginWindow = true;
			}
			if (IsEnabelLoginWindow)
			{
				LoginWindow loginWindow = new LoginWindow();
				loginWindow.ShowDialog();
				// Closing the login window with its close button ends construction here, so no
				// devices, timers or port search are set up.
				if (isCloseLoginWindowByCloseButton)
				{
					Close();
					return;
				}
			}
		}
		// Fallbacks are 12 for the device heartbeat interval and 3 for the check interval when the
		// settings are missing or not integers.
		if (!int.TryParse(IOUtils.GetVaule("HeartTimerInterval"), out heartInterval))
		{
			heartInterval = 12;
		}
		if (!int.TryParse(IOUtils.GetVaule("CheckHeartTimerInterval"), out heartTimerInterval))
		{
			heartTimerInterval = 3;
		}
		// Links the temporary athlete objects to their score objects and installs them in
		// newMatchConfig. Later reads such as newMatchConfig.BlueAthletes.AthletesScore therefore
		// reach these same score instances.
		MatchRoundRuleDetermineContext.Instance.temp_BlueAthletes.AthletesScore = MatchRoundRuleDetermineContext.Instance.temp_BlueAthletesScore;
		MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes = MatchRoundRuleDetermineContext.Instance.temp_BlueAthletes;
		MatchRoundRuleDetermineContext.Instance.temp_RedAthletes.AthletesScore = MatchRoundRuleDetermineContext.Instance.temp_RedAthletesScore;
		MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes = MatchRoundRuleDetermineContext.Instance.temp_RedAthletes;
		// The judge devices share one heartbeat interval, and each device's timeout and rest
		// events go to the same per-judge handler.
		judge1Device = new JudgeDevice(heartInterval);
		judge2Device = new JudgeDevice(heartInterval);
		judge3Device = new JudgeDevice(heartInterval);
		judge1Device.outtimeEvent += judge1DeviceEleChange;
		judge1Device.restEvent += judge1DeviceEleChange;
		judge1Device.InquireEvent += judge1DeviceOffline;
		judge2Device.outtimeEvent += judge2DeviceEleChange;
		judge2Device.restEvent += judge2DeviceEleChange;
		judge2Device.InquireEvent += judge2DeviceOffline;
		judge3Device.outtimeEvent += judge3DeviceEleChange;
		judge3Device.restEvent += judge3DeviceEleChange;
		judge3Device.InquireEvent += judge3DeviceOffline;
		// Eight per-side, per-part protector objects are created here without handlers. Only the
		// four "Use" devices below get event subscriptions in this constructor.
		blueBodyDevice1 = new ProtectiveDevice(heartInterval);
		blueBodyDevice2 = new ProtectiveDevice(heartInterval);
		blueHeadDevice1 = new ProtectiveDevice(heartInterval);
		blueHeadDevice2 = new ProtectiveDevice(heartInterval);
		redBodyDevice1 = new ProtectiveDevice(heartInterval);
		redBodyDevice2 = new ProtectiveDevice(heartInterval);
		redHeadDevice1 = new ProtectiveDevice(heartInterval);
		redHeadDevice2 = new ProtectiveDevice(heartInterval);
		blueUseBodyDevice = new ProtectiveDevice(heartInterval);
		blueUseHeadDevice = new ProtectiveDevice(heartInterval);
		redUseBodyDevice = new ProtectiveDevice(heartInterval);
		redUseHeadDevice = new ProtectiveDevice(heartInterval);
		blueUseBodyDevice.outtimeEvent += blueBodyDeviceEleChange;
		blueUseBodyDevice.restEvent += blueBodyDeviceEleChange;
		blueUseBodyDevice.InquireEvent += blueBodyDeviceOffline;
		blueUseBodyDevice.interfaceOffLineEvent += blueBodyDeviceInterfaceOffLine;
		blueUseBodyDevice.interfaceOnLineEvent += blueBodyDeviceInterfaceOnLine;
		blueUseHeadDevice.outtimeEvent += blueHeadDeviceEleChange;
		blueUseHeadDevice.restEvent += blueHeadDeviceEleChange;
		blueUseHeadDevice.InquireEvent += blueHeadDeviceOffline;
		blueUseHeadDevice.interfaceOffLineEvent += blueHeadDeviceInterfaceOffLine;
		blueUseHeadDevice.interfaceOnLineEvent += blueHeadDeviceInterfaceOnLine;
		redUseBodyDevice.outtimeEvent += redBodyDeviceEleChange;
		redUseBodyDevice.restEvent += redBodyDeviceEleChange;
		redUseBodyDevice.InquireEvent += redBodyDeviceOffline;
		redUseBodyDevice.interfaceOffLineEvent += redBodyDeviceInterfaceOffLine;
		redUseBodyDevice.interfaceOnLineEvent += redBodyDeviceInterfaceOnLine;
		redUseHeadDevice.outtimeEvent += redHeadDeviceEleChange;
		redUseHeadDevice.restEvent += redHeadDeviceEleChange;
		redUseHeadDevice.InquireEvent += redHeadDeviceOffline;
		redUseHeadDevice.interfaceOffLineEvent += redHeadDeviceInterfaceOffLine;
		redUseHeadDevice.interfaceOnLineEvent += redHeadDeviceInterfaceOnLine;
		// One-second rest timer. Setting Enabled and then calling Stop leaves it configured but
		// idle until the code starts it.
		RestTimer.Elapsed += RestTimer_Click;
		RestTimer.Interval = 1000.0;
		RestTimer.Enabled = true;
		RestTimer.Stop();
		RestMinute = 0;
		RestSecond = 0;
		aTimer.Tick += OnTimedEvent;
		aTimer.Interval = 1000;
		aTimer.Stop();
		DocTimer.Tick += OnDocTimedEvent;
		DocTimer.Interval = 1000;
		DocTimer.Stop();
		// millTimer ticks every 50 ms, 20 times a second. AutomaticDecisionContext stops either it
		// or aTimer, depending on IsMillTimerStart.
		millTimer.Tick += OnTimedEvent_mill;
		millTimer.Interval = 50;
		millTimer.Stop();
		// The kyeshi and coach-timeout timers are also one-second timers that are created,
		// subscribed and left stopped.
		KyeShiTimer = new System.Timers.Timer(1000.0);
		KyeShiTimer.Elapsed += KyeShiTimer_Tick;
		KyeShiTimer.Interval = 1000.0;
		KyeShiTimer.Enabled = true;
		KyeShiTimer.Stop();
		PARATimeoutByCoach = new System.Timers.Timer(1000.0);
		PARATimeoutByCoach.Elapsed += PARATimeoutByCoach_Tick;
		PARATimeoutByCoach.Interval = 1000.0;
		PARATimeoutByCoach.Enabled = true;
		PARATimeoutByCoach.Stop();
		// Hotkeys are read from the Key settings once at start-up.
		kyeshiKey = ConfigFile.Key.Default.Kyeshi;
		startMatchkey = ConfigFile.Key.Default.Start;
		stopMatchKey = ConfigFile.Key.Default.Stop;
		nextMatchKey = ConfigFile.Key.Default.Next;
		docMatchKey = ConfigFile.Key.Default.Doc;
		FinalResultKey = ConfigFile.Key.Default.Final;
		scoreboardKey = ConfigFile.Key.Default.Point;
		BlueGamJeom = ConfigFile.Key.Default.BlueGamJeom;
		RedGamJeom = ConfigFile.Key.Default.RedGamJeom;
		GetDefaultRulesPoints();
		// Set before LoadUsePunchSetting runs. This flag is passed to every UpperDivisionProcess
		// call and also gates the end-of-round broadcast.
		EnableDiffScore = true;
		LoadUsePunchSetting();
		base.Closing += MainWindow_Close;
		if (IsUseGroup2)
		{
			rdbtnGroup2.IsEnabled = true;
		}
		else
		{
			rdbtnGroup2.IsEnabled = false;
		}
		// All match-control and review buttons start disabled.
		AddBlueBorderToList();
		AddRedBorderToList();
		NextRoundButton.IsEnabled = false;
		KyeShiButton.IsEnabled = false;
		StopGameButton.IsEnabled = false;
		StartGameButton.IsEnabled = false;
		FinalResultButton.IsEnabled = false;
		PointScoreButton.IsEnabled = false;
		Doctor.IsEnabled = false;
		RecordCompetition.IsEnabled = false;
		BlueReducePointButton.IsEnabled = false;
		BlueAddPointButton.IsEnabled = false;
		RedReducePointButton.IsEnabled = false;
		RedAddPointButton.IsEnabled = false;
		BtnDoubleGamJeomStatus(0);
		BtnTechnicalReview.IsEnabled = false;
		blueVideoQuateButton.IsEnabled = false;
		refereeVideoQuateButton.IsEnabled = false;
		redVideoQuateButton.IsEnabled = false;
		BtnRejectBlueRrquest.IsEnabled = false;
		BtnAddBlueRrquest.IsEnabled = false;
		BtnRejectRedRrquest.IsEnabled = false;
		BtnAddRedRrquest.IsEnabled = false;
		// The flash storyboard is built once and reused by the start and stop methods.
		sbLast10sTimeBorderFlash = LoadLast10sTimeBorderFlashAnimation();
		// Serial settings are 115200 baud, 8 data bits, one stop bit and no parity. The port
		// search runs on the thread pool so the constructor does not wait for it.
		matchPort = ((IInitialPortPara)matchPortPara).InitPortPara(115200, 8, StopBits.One, Parity.None);
		Task.Run(() => matchPortPara.AutoSearchPortToConnect(matchPort));
	}

	/// <summary>
	/// A 0.5 s cycle targeting Border.Background: red from 0 to 0.2 s, then yellow for the
	/// remaining 0.3 s. No target element is set here, so Begin must supply one.
	/// </summary>
	private Storyboard LoadLast10sTimeBorderFlashAnimation()
	{
		Storyboard storyboard = new Storyboard();
		ObjectAnimationUsingKeyFrames objectAnimationUsingKeyFrames = new ObjectAnimationUsingKeyFrames
		{
			Duration = TimeSpan.FromSeconds(0.5)
		};
		objectAnimationUsingKeyFrames.KeyFrames.Add(new DiscreteObjectKeyFrame(Brushes.Red, KeyTime.FromTimeSpan(TimeSpan.FromSeconds(0.0))));
		objectAnimationUsingKeyFrames.KeyFrames.Add(new DiscreteObjectKeyFrame(Brushes.Yellow, KeyTime.FromTimeSpan(TimeSpan.FromSeconds(0.2))));
		Storyboard.SetTargetProperty(objectAnimationUsingKeyFrames, new PropertyPath(Border.BackgroundProperty));
		storyboard.Children.Add(objectAnimationUsingKeyFrames);
		return storyboard;
	}

	private void StartLast10sTimeBorderFlash()
	{
		if (!isLast10sTimeBorderFlashing)
		{
			isLast10sTimeBorderFlashing = true;
			sbLast10sTimeBorderFlash.RepeatBehavior = RepeatBehavior.Forever;
			// isControllable must be true, or the later Stop(BTimeBorder) call would have no
			// effect on this storyboard.
			sbLast10sTimeBorderFlash.Begin(BTimeBorder, isControllable: true);
		}
	}

	public void StopLast10sTimeBorderFlash()
	{
		if (isLast10sTimeBorderFlashing)
		{
			isLast10sTimeBorderFlashing = false;
			sbLast10sTimeBorderFlash.Stop(BTimeBorder);
		}
	}

	/// <summary>
	/// Replaces the blue record control's content with a new OneRefereeStyleForBlue instance.
	/// </summary>
	public void SyncToUserControl(ScoreContent score)
	{
		SSROneRefereeStyleForBlueControl.Content = new OneRefereeStyleForBlue();
	}

	/// <summary>
	/// These methods only pass the score item on to the matching blue or red record control.
	/// </summary>
	public void AddScoreToOneRefereeStyleForBlue(ScoreContent score)
	{
		SSROneRefereeStyleForBlueControl.AddBlueScoreItem(score);
	}

	public void RemoveScoreToOneRefereeStyleForBlue(ScoreContent score)
	{
		SSROneRefereeStyleForBlueControl.RemoveBlueScoreItem(score);
	}

	public void UpdateScoreToOneRefereeStyleForBlue(ScoreContent score)
	{
		SSROneRefereeStyleForBlueControl.UpdateBlueScoreList(score);
	}

	public void UpdateScoreToOneRefereeStyleForBlue(IEnumerable<ScoreContent> scores)
	{
		SSROneRefereeStyleForBlueControl.UpdateBlueScoreList(scores);
	}

	public void AddScoreToOneRefereeStyleForRed(ScoreContent score)
	{
		SSROneRefereeStyleForRedControl.AddRedScoreItem(score);
	}

	public void RemoveScoreToOneRefereeStyleForRed(ScoreContent score)
	{
		SSROneRefereeStyleForRedControl.RemoveRedScoreItem(score);
	}

	private void ScoreboardScoreRecordStyleDisplayControl()
	{
		return;
	}

	/// <summary>
	/// Space acts as the stop key only while StopGameButton is enabled. Marking the event handled
	/// stops the key-up from routing any further.
	/// </summary>
	private void MainWindow_KeyUp(object sender, KeyEventArgs e)
	{
		if (e.Key == System.Windows.Input.Key.Space)
		{
			e.Handled = true;
			if (StopGameButton.IsEnabled)
			{
				StopGameButton_Click(sender, e);
			}
		}
	}

	/// <summary>
	/// Appends one entry per row's "url" column, each starting disabled. The list is not cleared
	/// first, and an empty table adds nothing.
	/// </summary>
	private void GetOvrList()
	{
		DataTable ovrUrl = _functionManagerService.GetOvrUrl();
		for (int i = 0; i < ovrUrl.Rows.Count; i++)
		{
			bool isenabel = false;
			string text = ovrUrl.Rows[i]["url"].ToString();
			OvrEventList.Add(new()
			{
				url = text,
				isEnable = isenabel
			});
		}
		Console.WriteLine("输出OvrEventList-------------");
		foreach (var item in OvrEventList)
		{
			Console.WriteLine(item.desc);
			Console.WriteLine(item.url);
			Console.WriteLine(item.isEnable);
		}
	}

	/// <summary>
	/// Per-round mode asks for dialog confirmation and may call RoundEnd; total-score mode checks
	/// golden-point overtime and counts the round winner once. An UpperDivisionProcess result of
	/// false leaves the match running, except for a golden match that is no longer in play.
	/// </summary>
	public void AutomaticDecisionContext(bool isRest)
	{
		Athletes blue = MatchRoundRuleDetermineContext.Instance.newMatchConfig.BlueAthletes;
		Athletes red = MatchRoundRuleDetermineContext.Instance.newMatchConfig.RedAthletes;
		if (MatchRoundRuleDetermineContext.Instance.roundConfig.IsTotalScore)
		{
			if (!processRulesJudgingService.UpperDivisionProcess(EnableDiffScore, IsGoldenMatch, IsDiffScore, blue, red))
			{
				// A golden match that has stopped playing is ended as a round here, and the final
				// result window opens once the result is confirmed.
				if (IsGoldenMatch && !IsMatching)
				{
					matchProcessContext.receiveMatchDataEnum = ReceiveMatchDataEnum.Round_END;
					matchProcessContext.matchStateEnum = MatchStateEnum.MATCH_STATUS_REST;
					TimerStatus(PssEnum.TimeType.REST);
					Dispatcher.Invoke(delegate
					{
						if (ConfirmMatchResult())
						{
							EndRound_ButtonControlStatus();
							CreateFinalResultWindow();
						}
					});
				}
				return;
			}
			if (IsGoldenMatch)
			{
				// IsMatching is written under _lockIsMatching, so readers holding the same lock
				// see a consistent value.
				lock (_lockIsMatching)
				{
					IsMatching = false;
				}
				matchProcessContext.matchStateEnum = MatchStateEnum.MATCH_STATUS_REST;
				matchStatus = MatchAction.回合结束.ToString();
				// Example: with OvertimePoints 2, a 2–0 score meets the threshold, so the confirm
				// and result messages are sent before the final result window.
				if (blue.AthletesScore.ToInt() >= MatchRoundRuleDetermineContext.Instance.rulesPoints.OvertimePoints || red.AthletesScore.ToInt() >= MatchRoundRuleDetermineContext.Instance.rulesPoints.OvertimePoints)
				{
					WTMatchActionPosition();
					matchStatus = MatchAction.结束.ToString();
					wtUDPBroadcaseFlag = "CONFIRM";
					SendInfoBroadcastToWTTVG(null);
					SendMatchInfoToWTOVR(null);
					WTMatchActionPosition();
					matchStatus = MatchAction.红方优胜.ToString();
					SendOperationMatchResultToWTOVR();
				}
				TimerStatus(PssEnum.TimeType.REST);
				Dispatcher.Invoke(delegate
				{
					if (ConfirmMatchResult())
					{
						CreateFinalResultWindow();
					}
				});
			}
			else
			{
				// In a normal total-score match the final result window opens only when PQMatching
				// is set. Otherwise the dialog just resets the round buttons.
				lock (_lockIsMatching)
				{
					IsMatching = false;
				}
				matchProcessContext.matchStateEnum = MatchStateEnum.MATCH_STATUS_REST;
				// The round winner is counted before the end-of-round messages are built, so the
				// values sent already include this round; once RoundEnd has counted it (IsGivePoint), not again.
				if (!IsGivePoint)
				{
					IsGivePoint = true;
					CountTotalScoreWinRound();
				}
				matchStatus = MatchAction.回合结束.ToString();
				WTMatchActionPosition();
				matchStatus = MatchAction.结束.ToString();
				SendMatchInfoToWTOVR(null);
				SendInfoBroadcastToWTTVG(null);
				TimerStatus(PssEnum.TimeType.REST);
				Dispatcher.Invoke(delegate
				{
					if (ConfirmMatchResult())
					{
						EndRound_ButtonControlStatus();
						if (PQMatching)
						{
							CreateFinalResultWindow();
						}
					}
				});
			}
		}
		else
		{
			// Per-round mode colours the round winner first and returns with no further action if
			// the rules say play continues.
			RoundWinnerSetColor();
			if (!processRulesJudgingService.UpperDivisionProcess(EnableDiffScore, IsGoldenMatch, IsDiffScore, blue, red))
			{
				return;
			}
			// Captured by the closure and set on the UI thread. It is a bool? because ShowDialog
			// returns one, and a null result counts as not confirmed.
			bool? dialogresult = false;
			Dispatcher.Invoke(delegate
			{
				// If rest time is already running, the round counts as confirmed without showing
				// the dialog.
				if (IsResttime)
				{
					dialogresult = true;
				}
				else
				{
					PauseMatch();
					matchProcessContext.matchStateEnum = MatchStateEnum.MATCH_STATUS_REST;
					matchStatus = MatchAction.回合结束.ToString();
					TimerStatus(PssEnum.TimeType.REST);
					DeviceUtils.PlaySounds(MatchRoundRuleDetermineContext.Instance.soundsPath.BeforeStart, true);
					RoundEndWindow roundEndWindow = new RoundEndWindow();
					roundEndWindow.Owner = this;
					// In a differential-timeout state the flag is raised and BTimeOut hidden
					// before the modal dialog opens.
					if (sentenceStateEnum == SentenceStateEnum.DifferentialTimeout)
					{
						DifferentialMsgResult = true;
						BTimeOut.Visibility = Visibility.Hidden;
					}
					// ShowDialog blocks inside Dispatcher.Invoke, so the calling thread waits here
					// until the operator closes the dialog.
					dialogresult = roundEndWindow.ShowDialog();
				}
			});
			if (!dialogresult.GetValueOrDefault())
			{
				return;
			}
			DifferentialMsgResult = false;
			MatchWinningCodePUN = false;
			// The rules are checked again after the dialog, because match state may have changed
			// while it was open.
			if (!processRulesJudgingService.UpperDivisionProcess(EnableDiffScore, IsGoldenMatch, IsDiffScore, blue, red))
			{
				return;
			}
			MatchWinningCodePUN = false;
			matchProcessContext.receiveMatchDataEnum = ReceiveMatchDataEnum.Round_END;
			matchProcessContext.matchStateEnum = MatchStateEnum.MATCH_STATUS_REST;
			matchStatus = MatchAction.回合结束.ToString();
			// Only the timer currently driving the clock is stopped.
			if (IsMillTimerStart)
			{
				millTimer.Stop();
			}
			else
			{
				aTimer.Stop();
			}
			WTMatchActionPosition();
			matchStatus = MatchAction.结束.ToString();
			SendMatchInfoToWTOVR(null);
			// Example: with MaxGamJeom 10, counts of 3 and 9 and differential scoring off, the TV
			// broadcast is sent. If either count reaches 10, or EnableDiffScore is true, it is
			// skipped.
			int gamJeoMaxCount = Convert.ToInt32(MatchRoundRuleDetermineContext.Instance.rulesPoints.MaxGamJeom);
			if (blue.AthletesScore.GamJeomCount < gamJeoMaxCount && red.AthletesScore.GamJeomCount < gamJeoMaxCount && !EnableDiffScore)
			{
				SendInfoBroadcastToWTTVG(null);
			}
			// In per-round scoring the penalty counts restart at zero for the next round.
			if (!MatchRoundRuleDetermineContext.Instance.roundConfig.IsTotalScore)
			{
				blue.AthletesScore.GamJeomCount = 0;
				red.AthletesScore.GamJeomCount = 0;
			}
			// RoundEnd runs only when the caller asks for the rest phase.
			if (isRest)
			{
				RoundEnd(true);
			}
		}
	}

	public event PropertyChangedEventHandler PropertyChanged;

	/// <summary>
	/// Passing null, the default, tells WPF bindings that every property may have changed.
	/// </summary>
	public void RaiseNotifyPropertyChange(string propertyName = null)
	{
		this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
	}
}
