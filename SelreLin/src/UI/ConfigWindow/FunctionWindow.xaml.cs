/*
 * Runs the configuration window: it loads stored settings, the default rule row and the OVR and WT
 * UDP address lists into its tabs, and writes user changes back to app settings, settings objects
 * and services resolved from the Unity container. The constructor runs Init on the UI thread, and
 * Init queues ReadDBData, which fills the rule tab after Init returns. IsLoad is false during
 * construction so the punch-mode handler does not write values back. Config_Click checks the
 * sensor and judge serials, resets the main window's devices and calls ConnetSN, which sends each
 * serial to the receiver port. Most state is shared through MainWindow's static fields and
 * pMainWindow.
 */
using DMSkin;
using SelreLin.ConfigFile;
using SelreLin.Data.Core.DataProvider;
using SelreLin.Data.Core.IDataService;
using SelreLin.Communication;
using SelreLin.Communication.OVR.Context;
using SelreLin.Communication.WTOVR;
using SelreLin.Device;
using SelreLin.IMatchService;
using SelreLin.MatchService;
using SelreLin.Model.AppModel;
using SelreLin.Model.DataContext;
using SelreLin.SerialPortContext;
using SelreLin.Untiy;
using SelreLin.Untiy.ControlByDynamic;
using SelreLin.Untiy.EventExt;
using SelreLin.Untiy.Enum;
using SelreLin.Untiy.LogExt;
using SelreLin.Untiy.StateExt;
using Microsoft.Practices.Unity;
using System;
using System.Text.RegularExpressions;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Data;
using System.Data.SQLite;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using SelreLin.Untiy.UtilsExt;
using Forms = System.Windows.Forms;

namespace SelreLin.UI.ConfigWindow
{
    /// <summary>
    ///     FunctionWindow.xaml 的交互逻辑
    /// </summary>
    public partial class FunctionWindow : DMSkinWindow
    {
        /// <summary>
        ///     设备联结状态
        /// </summary>
        public static bool IsConnectEqu = false;

        /// <summary>
        /// Refers to the most recently constructed window. The constructor sets it together with
        /// MainWindow.functionWindow before Init runs, so code reached from Init can already find
        /// this instance through it.
        /// </summary>
        public static FunctionWindow functionWindow = null;


        /// <summary>
        /// Holds the serials registered by the last ConnetSN call. ConnetSN clears and refills it
        /// while holding a lock on the list itself, then copies its count into
        /// MainWindow.DeviceCount. Being static, it is shared by every instance of this window.
        /// </summary>
        public static List<string> sNList = new List<string>();
        /// <summary>
        /// Holds the raw text of every enabled sensor and judge box. Config_Click rebuilds it on
        /// each call and uses it only for the empty and duplicate checks; the serials actually sent
        /// to the receiver are built separately in ConnetSN.
        /// </summary>
        private readonly List<string> sensorsList = new List<string>();
        /// <summary>
        /// Cleared at the start of each connection attempt in Config_Click.
        /// </summary>
        private readonly List<string> IsAliveEquList = new List<string>();

        /// <summary>
        /// Has the same signature as the DelayToChangeStatus overload that takes a millisecond
        /// count, so that overload can be stored in connection_bt.
        /// </summary>
        private delegate void Connection(int millSecond);

        /// <summary>
        /// Signature of the sendPowerToMainWindow event, which carries a MyEventArgs to the main
        /// window.
        /// </summary>
        public delegate void SendPowerToMainWindow(object sender, MyEventArgs e);

        /// <summary>
        /// Raised near the end of Config_Click with an empty MyEventArgs. It is raised after a
        /// successful connection and also after an exception caught there; only the early
        /// validation returns in Config_Click skip it.
        /// </summary>
        public event SendPowerToMainWindow sendPowerToMainWindow;

        /// <summary>
        ///     缓存连接按钮
        /// </summary>
        private Connection connection_bt;

        /// <summary>
        /// Gets eight entries in Init from Key.Default, in the order Start, Stop, Next, Point,
        /// Final, Kyeshi, BlueGamJeom, RedGamJeom. Button_Click checks the key fields of MainWindow
        /// for conflicts, not this array.
        /// </summary>
        private readonly string[] shortcutKeystr = new string[8];
        public JudgeDevice judge1Device;
        public JudgeDevice judge2Device;
        public JudgeDevice judge3Device;

        /// <summary>
        /// Services resolved from the container in the constructor. In this window
        /// functionManagerService supplies the default rule row, sound paths, stored URL lists and
        /// the match archive, while ovrUrlService and wtUDPUrlService add and delete the OVR and WT
        /// UDP addresses.
        /// </summary>
        private IFunctionManagerService functionManagerService;
        private IMatchManagerService matchManagerService;
        private IAthleteService iathleteService;
        private IOvrUrlService ovrUrlService;
        private IWTUDPUrlService wtUDPUrlService;
        /// <summary>
        /// Kept so the MacInfo and EditMacInfo windows can be created from the same container.
        /// </summary>
        private IUnityContainer _container = null;
        /// <summary>
        /// False while the constructor runs Init and true afterwards.
        /// Config_JudgesRuleSelectCombobox_SelectionChanged checks it so the selection made while
        /// loading does not overwrite the stored PunchMode.
        /// </summary>
        public bool IsLoad = false;

        public static int heartInterval = 0;

        /// <summary>
        /// Assigned only after Init returns, so while Init runs it still points to any earlier
        /// window, or is null for the first one.
        /// </summary>
        public static FunctionWindow pFunctionWindow = null;


        /// <summary>
        /// Static, so every window shares one source. Sheibei cancels it once the selected group
        /// reports power; a cancelled source stays cancelled, so a later Sheibei call returns on
        /// its first check.
        /// </summary>
        public static CancellationTokenSource tokenSource = new CancellationTokenSource();
        /// <summary>
        /// Taken from the static source when the window is created, so it follows that source's
        /// cancel state.
        /// </summary>
        public CancellationToken token = tokenSource.Token;


        /// <summary>
        /// Builds the window from the container: resolves five services, publishes itself through
        /// the static fields and MainWindow.functionWindow, then fills every tab through Init. The
        /// classification box is locked last, from MainWindow.wtIsMatchStart.
        /// </summary>
        public FunctionWindow(IUnityContainer container)
        {
            // Set explicitly so the IsLoad guard in the selection handlers holds for the whole of
            // Init.
            IsLoad = false;

            WindowStartupLocation = WindowStartupLocation.CenterScreen;
            InitializeComponent();
            _container = container;
            // These resolutions must succeed before Init runs, because Init calls
            // functionManagerService for the OVR list, the WT UDP list and the sound paths.
            functionManagerService = container.Resolve<IFunctionManagerService>();
            matchManagerService = container.Resolve<IMatchManagerService>();
            iathleteService = container.Resolve<IAthleteService>();
            ovrUrlService = container.Resolve<IOvrUrlService>();
            wtUDPUrlService = container.Resolve<IWTUDPUrlService>();

            // Both references are set before Init, so other code can already reach this window
            // while its tabs are being filled.
            functionWindow = this;
            MainWindow.functionWindow = this;

            // The difference-score option starts on here; the stored rule row read by ReadDBData
            // later sets the box to the saved DiffScore value.
            EnableDiffScoreCheckBox.IsChecked = true;
            MainWindow.EnableDiffScore = true;


            // Any exception inside Init is logged there, so construction always goes on to set
            // pFunctionWindow and IsLoad.
            Init();

            pFunctionWindow = this;

            IsLoad = true;

            // Locks the classification box when MainWindow.wtIsMatchStart is true and unlocks it
            // otherwise.
            LockMatchClassification(MainWindow.wtIsMatchStart);
        }


        /// <summary>
        /// These field initializers run before the constructor body, so MainWindow.pMainWindow must
        /// already exist when this window is created. They seed the size string that Init matches
        /// against the resolution list, and ComboBox_SelectionChanged updates them.
        /// </summary>
        private int widthw = MainWindow.pMainWindow.widthw;
        private int heighth = MainWindow.pMainWindow.heighth;

        /// <summary>
        /// Clears both group-1 disable boxes; Init calls it before applying the stored enable
        /// flags, so those flags decide the final state of the boxes.
        /// </summary>
        private void InitSensorsSelectedStatus()
        {
            HeadDisEnableCheckBox.IsChecked = false;
            BodyDisEnableCheckBox.IsChecked = false;
        }

        /// <summary>
        /// 展示硬件值
        /// showHitvalue 
        /// </summary>
        public void showHitvalue()
        {
            // Only the text "0" clears the box; any other value, including one that is not stored,
            // ticks it. tbhitvalue_Check1 writes the "0" or "1" that this reads.
            string showhitvalue = MatchService.AppSettingHelper.GetSettingString("EnableHitValue");
            if (showhitvalue == "0")
            {
                tbhitvalue.IsChecked = false;
            }
            else
            {
                tbhitvalue.IsChecked = true;
            }
        }
        /// <summary>
        /// 展示裁判报警
        /// showJudgeAlarm 
        /// </summary>
        private void showJudgeAlarm()
        {
            // Same rule as showHitvalue: only "0" clears the box. tbalramvalue_Check1 writes the
            // value back.
            string judgeAlarm = MatchService.AppSettingHelper.GetSettingString("JudgeAlarm");
            if (judgeAlarm == "0")
            {
                tbalram.IsChecked = false;
            }
            else
            {
                tbalram.IsChecked = true;
            }
        }
        /// <summary>
        /// Fills every tab from stored values. Item lists are assigned before the SelectedValue or
        /// SelectedIndex calls that pick from them, and ReadDBData is queued only after the rule
        /// combos have their lists, so the stored rule values have items to match.
        /// </summary>
        private void Init()
        {
            try
            {
                // All setup runs inside one Dispatcher.Invoke so it reaches the controls on the UI
                // thread; any exception in it is only logged, and the window then opens with
                // whatever was filled in before the failure.
                Dispatcher.Invoke((Action)delegate ()
                {
                    // The simple toggles are loaded first; each reads a single app setting.
                    showHitvalue();//硬件值
                    showJudgeAlarm();//裁判报警
                    // These three only change their controls for the stored texts "0" and "1"; any
                    // other value leaves the XAML state in place.
                    ShowHitLevelOnlyTrunk();
                    ShowWirelessFrequencyBand();
                    ShowUseVibration();
                    // Both group-1 boxes are cleared before the stored BodyDeviceIsEnable and
                    // HeadDeviceIsEnable flags are applied below.
                    InitSensorsSelectedStatus();
                    // Head and body are paired here, so the head rows are greyed when either the
                    // body or the head device is disabled; the head check below can re-enable rows
                    // that this check disabled.
                    if (!SelreLin.ConfigFile.Equipment.Default.BodyDeviceIsEnable)
                    {
                        BodyDisEnableCheckBox.IsChecked = true;
                        HeadblueCanvas.IsEnabled = false;
                        HeadblueCanvas.Opacity = 0.5;
                        HeadredCanvas.IsEnabled = false;
                        HeadredCanvas.Opacity = 0.5;
                        // The main window's sensor flags follow the stored enable state, so the
                        // main window knows which sensors are in use as soon as this window opens.
                        MainWindow.pMainWindow.isEnableBodySensor = false;
                    }
                    else if (SelreLin.ConfigFile.Equipment.Default.BodyDeviceIsEnable)
                    {
                        HeadblueCanvas.IsEnabled = true;
                        HeadblueCanvas.Opacity = 1;
                        HeadredCanvas.IsEnabled = true;
                        HeadredCanvas.Opacity = 1;
                        BodyDisEnableCheckBox.IsChecked = false;
                        MainWindow.pMainWindow.isEnableBodySensor = true;
                    }

                    if (!SelreLin.ConfigFile.Equipment.Default.HeadDeviceIsEnable)
                    {
                        HeadblueCanvas.Opacity = 0.5;
                        HeadblueCanvas.IsEnabled = false;
                        HeadredCanvas.Opacity = 0.5;
                        HeadredCanvas.IsEnabled = false;
                        HeadDisEnableCheckBox.IsChecked = true;
                        // If the head device is disabled, the head rows end up disabled even when
                        // the body check above enabled them, since this block runs second.
                        MainWindow.pMainWindow.isEnableHeadSensor = false;
                    }
                    else if (SelreLin.ConfigFile.Equipment.Default.HeadDeviceIsEnable)
                    {
                        HeadblueCanvas.IsEnabled = true;
                        HeadblueCanvas.Opacity = 1;
                        HeadredCanvas.IsEnabled = true;
                        HeadredCanvas.Opacity = 1;
                        HeadDisEnableCheckBox.IsChecked = false;
                        MainWindow.pMainWindow.isEnableHeadSensor = true;
                    }

                    // JudgesCount is stored as a string, so it is compared with "0" to "3"; any
                    // other value leaves every judge row as the XAML declared it.
                    if (SelreLin.ConfigFile.Equipment.Default.JudgesCount == 0.ToString())
                    {
                        Judge1Canvas.Visibility = Visibility.Hidden;
                        Judge2Canvas.Visibility = Visibility.Hidden;
                        Judge3Canvas.Visibility = Visibility.Hidden;
                        Judge4Canvas.Visibility = Visibility.Hidden;
                        Judge5Canvas.Visibility = Visibility.Hidden;
                    }
                    else if (SelreLin.ConfigFile.Equipment.Default.JudgesCount == 1.ToString())
                    {
                        Judge1Canvas.Visibility = Visibility.Visible;
                        Judge2Canvas.Visibility = Visibility.Hidden;
                        Judge3Canvas.Visibility = Visibility.Hidden;
                        Judge4Canvas.Visibility = Visibility.Hidden;
                        Judge5Canvas.Visibility = Visibility.Hidden;
                    }
                    else if (SelreLin.ConfigFile.Equipment.Default.JudgesCount == 2.ToString())
                    {
                        Judge1Canvas.Visibility = Visibility.Visible;
                        Judge2Canvas.Visibility = Visibility.Visible;
                        Judge3Canvas.Visibility = Visibility.Hidden;
                        Judge4Canvas.Visibility = Visibility.Hidden;
                        Judge5Canvas.Visibility = Visibility.Hidden;
                    }
                    else if (SelreLin.ConfigFile.Equipment.Default.JudgesCount == 3.ToString())
                    {
                        Judge1Canvas.Visibility = Visibility.Visible;
                        Judge2Canvas.Visibility = Visibility.Visible;
                        Judge3Canvas.Visibility = Visibility.Visible;
                        Judge4Canvas.Visibility = Visibility.Hidden;
                        Judge5Canvas.Visibility = Visibility.Hidden;
                    }

                    // The language is applied here, ahead of the TryFindResource calls below that
                    // name the punch modes and the draw bases.
                    IOUtils.SetLanguage(IOUtils.GetVaule("CurrentLanguage"), this);

                    // Index 0 is 2.4G and index 1 is 5G, matching the "0" and "1" that
                    // CbChooseWirelessFrequencyBand_SelectionChanged stores.
                    List<string> wirelessFrequencyBandList = new List<string>
                    {
                        "2.4G",
                        "5G"
                    };
                    CbChooseWirelessFrequencyBand.ItemsSource = wirelessFrequencyBandList;


                    // The items are boxed ints 0 to 3;
                    // Config_JudgesSelectCombobox_SelectionChanged compares
                    // SelectedItem.ToString() with "0" to "3", which these produce.
                    List<int> judgesCountList = new List<int>();
                    judgesCountList.Add(0);
                    judgesCountList.Add(1);
                    judgesCountList.Add(2);
                    judgesCountList.Add(3);
                    Config_JudgesSelectCombobox.ItemsSource = judgesCountList;


                    List<IDValue> judgesModelList = new List<IDValue>();
                    // The Id values 1 to 3 are what SelectedValuePath exposes, and
                    // Config_JudgesRuleSelectCombobox_SelectionChanged saves them as PunchMode.
                    judgesModelList.Add(new IDValue()
                    {
                        Id = 1,
                        Name = TryFindResource("Punch1").ToString()
                    });
                    judgesModelList.Add(new IDValue()
                    {
                        Id = 2,
                        Name = TryFindResource("Punch2").ToString()
                    });
                    judgesModelList.Add(new IDValue()
                    {
                        Id = 3,
                        Name = TryFindResource("Punch3").ToString()
                    });
                    Config_JudgesRuleSelectCombobox.ItemsSource = judgesModelList;

                    // Setting this raises SelectionChanged, but IsLoad is still false during
                    // construction, so the handler does not write the value back.
                    Config_JudgesRuleSelectCombobox.SelectedValue = DoubleHelper.GetPunchMode();

                    // For example a main window size of 1920 by 1080 gives "1920*1080", which is
                    // compared with each resolution entry below.
                    string size = widthw.ToString() + "*" + heighth.ToString();

                    List<string> sizeNames = new List<string>();
                    sizeNames.Add("1920*1080");
                    sizeNames.Add("1280*768");
                    sizeNames.Add("640*375");
                    // Items are added one by one rather than through ItemsSource, so
                    // ComboBox_SelectionChanged reads plain strings from SelectedItem.
                    foreach (var c in sizeNames)
                    {
                        qunping.Items.Add(c);
                        if (c == size)
                        {
                            int sizeIndex = sizeNames.IndexOf(c);
                            qunping.SelectedItem = qunping.Items[sizeIndex];
                        }
                    }

                    // This line overrides the match found in the loop above, so 1920*1080 is
                    // always selected when the window opens, whatever the main window size is.
                    qunping.SelectedItem = "1920*1080";


                    //配置界面中各项计分下拉菜单  
                    List<int> points = new List<int>()
                    {
                        1,
                        2,
                        3,
                        4,
                        5,
                        6,
                        7,
                        8,
                        9,
                        10,
                    };

                    // Only the turning-kick box may be set to 0; every other score box starts at
                    // 1.
                    List<int> turnKickPoints = new List<int>()
                    {
                        0,
                        1,
                        2,
                        3,
                        4,
                        5,
                        6,
                        7,
                        8,
                        9,
                        10,
                    };

                    // Body, head and golden-point scores all choose from 1 to 10. Several combos
                    // share one list instance; each keeps its own selection, so this is enough.
                    BodyPointsCombobox.ItemsSource = points;
                    HeadPointsCombobox.ItemsSource = points;
                    OverTimePointsCombobox.ItemsSource = points;
                    // The rounds selector shares the 1 to 10 point list, so it also allows 1 to 10
                    // rounds.
                    RoundsCombobox.ItemsSource = points;

                    // 裁判打分下拉框初始化
                    JudgeLeftFrontCombobox.ItemsSource = points;
                    // The front judge boxes get 2 as a default here; ReadDBData overwrites it when
                    // a stored rule row exists.
                    JudgeLeftFrontCombobox.SelectedValue = 2;
                    JudgeRightFrontCombobox.ItemsSource = points;
                    JudgeRightFrontCombobox.SelectedValue = 2;

                    // These six judge boxes get no default; if no stored rule row exists they stay
                    // unselected until the user picks a value.
                    JudgeLeftTopCombobox.ItemsSource = points;
                    JudgeLeftCenterCombobox.ItemsSource = points;
                    JudgeLeftBottomCombobox.ItemsSource = points;

                    JudgeRightTopCombobox.ItemsSource = points;
                    JudgeRightCenterCombobox.ItemsSource = points;
                    JudgeRightBottomCombobox.ItemsSource = points;

                    // The tech-point and spinning-kick boxes offer 1 to 10, and only the
                    // turning-kick box also offers 0.
                    CbHeadTechPoints.ItemsSource = points;
                    CbBodyTechPoints.ItemsSource = points;
                    CbPARATurningKickPoints.ItemsSource = turnKickPoints;
                    CbPARASpinningKickPoints.ItemsSource = points;

                    // Index 0 is the basis on the number of penalties and index 1 the basis on the
                    // penalty score; the SelectionChanged handler stores the index and sets the
                    // main window field to the same 0 or 1.
                    List<string> drawOfGamJeomBasis = new List<string>
                    {
                        TryFindResource("BasedOnTheNumberOfGam-Jeom").ToString(),
                        TryFindResource("BasedOnTheGam-JeomScore").ToString()
                    };
                    CbTheBasisForJudgingADrawInTheCaseOfDoubleGamJeom.ItemsSource = drawOfGamJeomBasis;
                    // int.Parse throws when the setting is missing or not a number; the exception
                    // goes to the outer catch and the rest of Init is skipped.
                    CbTheBasisForJudgingADrawInTheCaseOfDoubleGamJeom.SelectedIndex = int.Parse(AppSettingHelper.GetSettingString("TheBasisForJudgingADrawInTheCaseOfDoubleGamJeom"));



                    // ReadDBData marshals back to this dispatcher with Invoke. Because Init is
                    // already running on the UI thread, that call waits until Init has finished,
                    // so the stored rule values are applied after everything below.
                    Task.Run(new Action(() =>
                    {
                        ReadDBData();
                    }));

                    // The names go into Items one by one, so the stored index addresses them in
                    // list order.
                    List<string> dataProtocolSupplierList = new List<string>
                    {
                        "Waychamp",
                        "WT",
                        "KTA",
                    };
                    foreach (var c in dataProtocolSupplierList)
                    {
                        CbDataProtocolSupplier.Items.Add(c);
                    }
                    // The index follows the list order: 0 is Waychamp, 1 is WT and 2 is KTA.
                    // CbDataProtocolSupplier_SelectionChanged treats 1 and 2 as the WT protocol.
                    CbDataProtocolSupplier.SelectedIndex = (int.Parse(AppSettingHelper.GetSettingString("DataProtocolSupplier")));


                    // With a single entry, only a stored value of 0 can select anything;
                    // BtnAddTVG_OnClick reads this box's SelectedItem as the supplier of a new
                    // address.
                    List<string> udpProtocolSupplierList = new List<string>
                    {
                        "WT"
                    };
                    foreach (var c in udpProtocolSupplierList)
                    {
                        CbUDPProtocolSupplier.Items.Add(c);
                    }
                    CbUDPProtocolSupplier.SelectedIndex = (int.Parse(AppSettingHelper.GetSettingString("UDPProtocolSupplier")));

                    // The next-match address and number come from OvrUrl.Default;
                    // EventListenButton_Click saves them back there after a successful test.
                    OVRUrlNextMatchTextBox.Text = OvrUrl.Default.NextMatchUrl;
                    OVRRNumberNextMatchTextBox.Text = OvrUrl.Default.NextMatchRNumber;
                    // The receiver status text and colour are copied once when the window opens;
                    // they are not refreshed while the window stays open.
                    ReceiverIsConncet.Text = MainWindow.pMainWindow.EquConnectStateLabel.Content.ToString();
                    ReceiverIsConncet.Foreground = new SolidColorBrush(Colors.White);
                    // The receiver state is copied from the main window label text, so this
                    // comparison only works while both windows use the same language resources.
                    if (MainWindow.pMainWindow.EquConnectStateLabel.Content.ToString() == TryFindResource("OffLine").ToString())
                    {
                        ReceiverIsBack.Background = new SolidColorBrush(Colors.Red);
                    }
                    else
                    {
                        ReceiverIsBack.Background = MainWindow.pMainWindow.EquConnectStateLabel.Background;
                    }

                    // Opens the window on the device tab.
                    InitLayout();

                    // Group-1 and judge serials come from Equipment.Default; Config_Click writes
                    // the same properties back after each connection attempt.
                    Config_Judge1TextBox.Text = Equipment.Default.judge1;
                    Config_Judge2TextBox.Text = Equipment.Default.judge2;
                    Config_Judge3TextBox.Text = Equipment.Default.judge3;
                    Config_BlueBodyTextBox.Text = Equipment.Default.bluebody;
                    Config_BlueHeadTextBox.Text = Equipment.Default.bluehead;
                    Config_RedBodyTextBox.Text = Equipment.Default.redbody;
                    Config_RedHeadTextBox.Text = Equipment.Default.redhead;

                    // Config_Click and ConnetSN both read this box's Text and compare it with "1"
                    // to "3" to decide which judges are paired.
                    Config_JudgesSelectCombobox.Text = Equipment.Default.JudgesCount;

                    Config_BlueBodyGroup2TextBox.Text = Equipment.Default.bluebody2;
                    Config_BlueHeadGroup2TextBox.Text = Equipment.Default.bluehead2;
                    Config_RedHeadGroup2TextBox.Text = Equipment.Default.redhead2;
                    Config_RedBodyGroup2TextBox.Text = Equipment.Default.redbody2;

                    // An empty path means no export folder has been chosen;
                    // SaveMatchLogButton_Click fills in the default folder text after exporting.
                    savepath.Text = "";

                    //设备启用禁止初始化信息
                    InitSensorsSelectedStatus();
                    // This block repeats the head/body pairing for the body rows: if either the
                    // body or the head device is disabled, the body rows end up disabled.
                    if (!Equipment.Default.BodyDeviceIsEnable)
                    {
                        BodyDisEnableCheckBox.IsChecked = true;
                        BodybleCanvas.IsEnabled = false;
                        BodybleCanvas.Opacity = 0.5;
                        BodyredCanvas.IsEnabled = false;
                        BodyredCanvas.Opacity = 0.5;
                    }
                    else if (Equipment.Default.BodyDeviceIsEnable)
                    {
                        BodybleCanvas.IsEnabled = true;
                        BodybleCanvas.Opacity = 1;
                        BodyredCanvas.IsEnabled = true;
                        BodyredCanvas.Opacity = 1;
                        BodyDisEnableCheckBox.IsChecked = false;
                    }

                    if (!Equipment.Default.HeadDeviceIsEnable)
                    {
                        BodybleCanvas.Opacity = 0.5;
                        BodybleCanvas.IsEnabled = false;
                        BodyredCanvas.Opacity = 0.5;
                        BodyredCanvas.IsEnabled = false;
                        HeadDisEnableCheckBox.IsChecked = true;
                    }
                    else if (Equipment.Default.HeadDeviceIsEnable)
                    {
                        BodybleCanvas.IsEnabled = true;
                        BodybleCanvas.Opacity = 1;
                        BodyredCanvas.IsEnabled = true;
                        BodyredCanvas.Opacity = 1;
                        HeadDisEnableCheckBox.IsChecked = false;
                    }

                    //规则界面ComboBox初始化
                    string type = IOUtils.GetVaule("CurrentLanguage").ToString();
                    // MatchTotal 0 means total-score win and 1 means round win. The text must
                    // match a ComboBoxItem exactly; for a language other than ZH or EN nothing is
                    // selected here.
                    if (SelreLin.ConfigFile.JudgePoints.Default.MatchTotal == 0)
                    {
                        if (type == "ZH")
                        {
                            ScoringTypeCombox.Text = "总分胜";
                        }
                        else if (type == "EN")
                        {
                            ScoringTypeCombox.Text = "TotalWin";
                        }
                    }
                    else if (SelreLin.ConfigFile.JudgePoints.Default.MatchTotal == 1)
                    {
                        if (type == "ZH")
                        {
                            ScoringTypeCombox.Text = "回合胜";
                        }
                        else if (type == "EN")
                        {
                            ScoringTypeCombox.Text = "RoundWin";
                        }
                    }

                    //比赛分类（0=1v1、1=PARA）
                    if (SelreLin.ConfigFile.JudgePoints.Default.MatchClassification == 0)
                    {
                        if (type == "ZH")
                        {
                            CbMatchClassification.Text = "1对1";
                        }
                        else if (type == "EN")
                        {
                            CbMatchClassification.Text = "1v1";
                        }
                    }
                    else if (SelreLin.ConfigFile.JudgePoints.Default.MatchClassification == 1)
                    {
                        if (type == "ZH")
                        {
                            CbMatchClassification.Text = "残疾人";
                        }
                        else if (type == "EN")
                        {
                            CbMatchClassification.Text = "PARA";
                        }
                    }


                    int index = SelreLin.ConfigFile.RulesData.Default.RoundDifference;

                    // RoundDifference is stored as 1 to 5, and the items "1" to "5" sit at indexes
                    // 0 to 4, so 3 selects index 2.
                    RoundDifferenceCombobox.SelectedIndex = index - 1;

                    // 快捷键初始化
                    SelreLin.ConfigFile.Key.Default.Save();
                    // The eight keys are copied in a fixed order; Button_Click later saves the
                    // values held in MainWindow's key fields into Key.Default.
                    shortcutKeystr[0] = SelreLin.ConfigFile.Key.Default.Start;
                    shortcutKeystr[1] = SelreLin.ConfigFile.Key.Default.Stop;
                    shortcutKeystr[2] = SelreLin.ConfigFile.Key.Default.Next;
                    shortcutKeystr[3] = SelreLin.ConfigFile.Key.Default.Point;
                    shortcutKeystr[4] = SelreLin.ConfigFile.Key.Default.Final;
                    shortcutKeystr[5] = SelreLin.ConfigFile.Key.Default.Kyeshi;
                    shortcutKeystr[6] = SelreLin.ConfigFile.Key.Default.BlueGamJeom;
                    shortcutKeystr[7] = SelreLin.ConfigFile.Key.Default.RedGamJeom;

                    // This keeps the overload that takes a millisecond count; Config_Click starts
                    // the parameterless overload on a new thread instead.
                    connection_bt = DelayToChangeStatus;


                    // The list is emptied first so that only the rows from the database are shown.
                    OvrListView.Items.Clear();
                    DataTable ovrUrlDT = functionManagerService.GetOvrUrl();
                    for (int i = 0; i < ovrUrlDT.Rows.Count; i++)
                    {
                        // Stored URLs are always listed as not connected until the user tests them
                        // with the connect button.
                        bool isEnable = false;
                        string url = ovrUrlDT.Rows[i]["url"].ToString();
                        // The list view gets new objects here, separate from
                        // MainWindow.OvrEventList, so the delete and connect handlers match
                        // entries by URL text rather than by reference.
                        OvrUrlContent ovrUrl = new OvrUrlContent()
                        {
                            url = url,
                            isEnable = isEnable
                        };
                        OvrListView.Items.Add(ovrUrl);
                    }

                    // Stored WT UDP addresses are also listed as not enabled; BtnAddTVG_OnClick
                    // adds new ones already enabled.
                    DataTable wturldt = functionManagerService.GetWTUDPUrl();
                    for (int i = 0; i < wturldt.Rows.Count; i++)
                    {
                        bool isEnable = false;
                        string url = wturldt.Rows[i]["url"].ToString();
                        string supplier = wturldt.Rows[i]["supplier"].ToString();
                        WTUDPUrl wturl = new WTUDPUrl()
                        {
                            url = url,
                            supplier = supplier,
                            isEnable = isEnable
                        };
                        LvWTURLList.Items.Add(wturl);
                    }



                    // Loads the sound paths into the labels that the preview buttons play from.
                    GetSoundDefault();


                    // Both group-2 boxes are set together before group2status runs, because it
                    // only treats group 2 as disabled when both are checked.
                    if (MainWindow.pMainWindow.IsUseGroup2)
                    {
                        HeadDisEnableGroup2CheckBox.IsChecked = false;
                        BodyDisEnableGroup2CheckBox.IsChecked = false;
                        group2status(HeadDisEnableGroup2CheckBox);
                    }
                    else
                    {
                        HeadDisEnableGroup2CheckBox.IsChecked = true;
                        BodyDisEnableGroup2CheckBox.IsChecked = true;
                        group2status(HeadDisEnableGroup2CheckBox);
                    }

                    // When the launcher has failed during a match, only the device tab remains
                    // usable, so the sensors can be paired again without changing rules or other
                    // settings.
                    if (MainWindow.IsLauncherError && MainWindow.IsMatchConduct)
                    {
                        MatchLogButton.IsEnabled = false;
                        ConnectButton.IsEnabled = true;
                        RuleSetButton.IsEnabled = false;
                        SoundButton.IsEnabled = false;
                        OtherSetButton.IsEnabled = false;
                        UpdateButton.IsEnabled = false;
                        ShortcutKeyButton.IsEnabled = false;
                    }

                    //检录界面
                    if (MainWindow.pMainWindow.xuzuo)
                    {
                        qing.IsChecked = true;
                        hong.IsChecked = false;
                    }
                    else
                    {
                        qing.IsChecked = false;
                        hong.IsChecked = true;
                    }

                    if (MainWindow.pMainWindow.isUseWTDataProtocol)
                    {
                    }
                    else
                    {
                    }
                });
            }
            catch (Exception ex)
            {
                // Logs any failure from the Init delegate and lets the constructor continue.
                Log.Error(MatchException.GetError(ex));
            }
        }

        /// <summary>
        /// 仅躯干显示击打等级
        /// </summary>
        private void ShowHitLevelOnlyTrunk()
        {
            // Only "0" and "1" change the box here, unlike showHitvalue, which treats every value
            // except "0" as on.
            string showHitLevelOnlyTrunk =
                MatchService.AppSettingHelper.GetSettingString("UseShowHitLevelOnlyTrunk");

            if (showHitLevelOnlyTrunk == "0")
            {
                CbShowHitLevelOnlyTrunk.IsChecked = false;
            }
            else if (showHitLevelOnlyTrunk == "1")
            {
                CbShowHitLevelOnlyTrunk.IsChecked = true;
            }
        }



        /// <summary>
        /// Only the texts "0" and "1" select an entry; any other stored value leaves the selection
        /// unchanged.
        /// </summary>
        private void ShowWirelessFrequencyBand()
        {
            string useWirelessFrequencyBand = MatchService.AppSettingHelper.GetSettingString("WirelessFrequencyBand");
            if (useWirelessFrequencyBand == "0")
            {
                CbChooseWirelessFrequencyBand.SelectedIndex = 0;
            }
            else if (useWirelessFrequencyBand == "1")
            {
                CbChooseWirelessFrequencyBand.SelectedIndex = 1;
            }
        }

        /// <summary>
        /// Only the texts "0" and "1" change the box; the Checked and Unchecked handlers write the
        /// same two values.
        /// </summary>
        private void ShowUseVibration()
        {
            string useVibration = MatchService.AppSettingHelper.GetSettingString("UseVibration");
            if (useVibration == "0")
            {
                CbUseVibration.IsChecked = false;
            }
            else if (useVibration == "1")
            {
                CbUseVibration.IsChecked = true;
            }
        }




        /// <summary>
        ///     最终结果展示方式
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CheckBox_Unchecked(object sender, RoutedEventArgs e)
        {
            // Only the static flag changes here; the stored DiffScore is written when
            // RuleCommitButton_Click saves the rule row.
            MainWindow.EnableDiffScore = false;
        }

        /// <summary>
        /// Sets the static flag at once, so the main window uses the new display mode before the
        /// rules are saved.
        /// </summary>
        private void CheckBox_Checked(object sender, RoutedEventArgs e)
        {
            MainWindow.EnableDiffScore = true;
        }
        /// <summary>
        /// 判断红蓝组的可选性
        /// </summary>
        /// <param name="check1"></param>
        private void group2status(CheckBox check1)
        {
            // check1 is the box that was clicked. The two branches differ only in that the checked
            // branch also clears rdbtnGroup1 when group 1 is fully disabled, and ticks group 1
            // when neither head box is disabled.
            if (check1.IsChecked == true)
            {
                // Group 1 counts as disabled only when both its head and body boxes are checked;
                // then its four rows and the main window's group-1 button are disabled. One
                // checked box alone leaves the whole group enabled.
                if (HeadDisEnableCheckBox.IsChecked == true && BodyDisEnableCheckBox.IsChecked == true)
                {
                    HeadblueCanvas.IsEnabled = false;
                    HeadredCanvas.IsEnabled = false;
                    BodybleCanvas.IsEnabled = false;
                    BodyredCanvas.IsEnabled = false;
                    // Group 1 is unselected on the main window only in this branch, which is taken
                    // when the clicked box has just been checked.
                    MainWindow.pMainWindow.rdbtnGroup1.IsChecked = false;
                    MainWindow.pMainWindow.rdbtnGroup1.IsEnabled = false;
                }
                else
                {
                    HeadblueCanvas.IsEnabled = true;
                    HeadredCanvas.IsEnabled = true;
                    BodybleCanvas.IsEnabled = true;
                    BodyredCanvas.IsEnabled = true;
                    MainWindow.pMainWindow.rdbtnGroup1.IsEnabled = true;
                }
                // Group 2 counts as disabled only when both its head and body boxes are checked.
                // The result is shared through MatchRoundRuleDetermineContext and
                // MainWindow.IsUseGroup2.
                if (HeadDisEnableGroup2CheckBox.IsChecked == true && BodyDisEnableGroup2CheckBox.IsChecked == true)
                {
                    HeadblueCanvas2.IsEnabled = false;
                    HeadredCanvas2.IsEnabled = false;
                    BodybleCanvas2.IsEnabled = false;
                    BodyredCanvas2.IsEnabled = false;
                    MatchRoundRuleDetermineContext.Instance.IsEnableGroup2 = false;
                    MainWindow.pMainWindow.IsUseGroup2 = false;
                    // Like group 1 above, group 2 is unselected on the main window only in the
                    // checked branch; the unchecked branch below only enables or disables it.
                    MainWindow.pMainWindow.rdbtnGroup2.IsChecked = false;
                    MainWindow.pMainWindow.rdbtnGroup2.IsEnabled = false;
                }
                else
                {
                    HeadblueCanvas2.IsEnabled = true;
                    HeadredCanvas2.IsEnabled = true;
                    BodybleCanvas2.IsEnabled = true;
                    BodyredCanvas2.IsEnabled = true;
                    MatchRoundRuleDetermineContext.Instance.IsEnableGroup2 = true;
                    MainWindow.pMainWindow.IsUseGroup2 = true;
                    MainWindow.pMainWindow.rdbtnGroup2.IsEnabled = true;
                }
                if (HeadDisEnableCheckBox.IsChecked == false && HeadDisEnableGroup2CheckBox.IsChecked == false)
                {
                    MainWindow.pMainWindow.rdbtnGroup1.IsChecked = true;
                }
            }
            else
            {
                // The unchecked branch repeats the same tests without changing which group is
                // selected on the main window.
                if (HeadDisEnableCheckBox.IsChecked == true && BodyDisEnableCheckBox.IsChecked == true)
                {
                    HeadblueCanvas.IsEnabled = false;
                    HeadredCanvas.IsEnabled = false;
                    BodybleCanvas.IsEnabled = false;
                    BodyredCanvas.IsEnabled = false;
                    MainWindow.pMainWindow.rdbtnGroup1.IsEnabled = false;
                }
                else
                {
                    HeadblueCanvas.IsEnabled = true;
                    HeadredCanvas.IsEnabled = true;
                    BodybleCanvas.IsEnabled = true;
                    BodyredCanvas.IsEnabled = true;
                    MainWindow.pMainWindow.rdbtnGroup1.IsEnabled = true;
                }
                if (HeadDisEnableGroup2CheckBox.IsChecked == true && BodyDisEnableGroup2CheckBox.IsChecked == true)
                {
                    HeadblueCanvas2.IsEnabled = false;
                    HeadredCanvas2.IsEnabled = false;
                    BodybleCanvas2.IsEnabled = false;
                    BodyredCanvas2.IsEnabled = false;
                    MatchRoundRuleDetermineContext.Instance.IsEnableGroup2 = false;
                    MainWindow.pMainWindow.IsUseGroup2 = false;
                    MainWindow.pMainWindow.rdbtnGroup2.IsEnabled = false;
                }
                else
                {
                    HeadblueCanvas2.IsEnabled = true;
                    HeadredCanvas2.IsEnabled = true;
                    BodybleCanvas2.IsEnabled = true;
                    BodyredCanvas2.IsEnabled = true;
                    MatchRoundRuleDetermineContext.Instance.IsEnableGroup2 = true;
                    MainWindow.pMainWindow.IsUseGroup2 = true;
                    MainWindow.pMainWindow.rdbtnGroup2.IsEnabled = true;
                }


            }
        }

        /// <summary>
        ///     配置主界面
        /// </summary>
        private void InitLayout()
        {
            // Shows the device panel and hides the other six, disabling the device button as the
            // marker of the open tab.
            ConnectButton.IsEnabled = false;
            ConnectBorder.Visibility = Visibility.Visible;
            SoundBorder.Visibility = Visibility.Hidden;
            RuleSetBorder.Visibility = Visibility.Hidden;
            MatchLogBorder.Visibility = Visibility.Hidden;
            OtherSetBorder.Visibility = Visibility.Hidden;
            ShortcutKeyBorder.Visibility = Visibility.Hidden;
            BStrengthTuning.Visibility = Visibility.Hidden;
        }

        /// <summary>
        ///     配置界面data初始化
        /// </summary>
        private void ReadDBData()
        {
            // This runs on a worker thread started by Init and marshals everything back to the UI
            // thread, so the rule controls are filled only after Init returns.
            Dispatcher.Invoke((Action)delegate ()
            {
                try
                {
                    try
                    {
                        // Only the first row is read; with several rows the rest are ignored.
                        DataTable dt = functionManagerService.GetPDefaultRoundConfig();
                        // With no stored default row, every rule control keeps its initial empty
                        // or default value.
                        if (dt.Rows.Count != 0)
                        {
                            // These values are assigned as they come from the table; they select
                            // an item only when they are equal to one of the boxed int items.
                            BodyPointsCombobox.SelectedValue = dt.Rows[0]["BodyPoints"];
                            JudgeLeftBottomCombobox.SelectedValue = dt.Rows[0]["JudgeLeftBottomPoints"];
                            JudgeLeftCenterCombobox.SelectedValue = dt.Rows[0]["JudgeLeftCenterPoints"];
                            JudgeLeftTopCombobox.SelectedValue = dt.Rows[0]["JudgeLeftTopPoints"];
                            JudgeRightTopCombobox.SelectedValue = dt.Rows[0]["JudgeRightTopPoints"];
                            JudgeRightCenterCombobox.SelectedValue = dt.Rows[0]["JudgeRightCenterPoints"];
                            JudgeRightBottomCombobox.SelectedValue = dt.Rows[0]["JudgeRightBottomPoints"];
                            JudgeLeftFrontCombobox.SelectedValue = dt.Rows[0]["JudgeLeftFrontPoints"];
                            JudgeRightFrontCombobox.SelectedValue = dt.Rows[0]["JudgeRightFrontPoints"];
                            HeadPointsCombobox.SelectedValue = dt.Rows[0]["HeadPoints"];

                            // The tech-point and kick columns are parsed to int, because the combo
                            // items are boxed ints and a string value would match no item.
                            CbHeadTechPoints.SelectedValue = int.Parse(dt.Rows[0]["HeadTechPoints"].ToString());
                            CbBodyTechPoints.SelectedValue = int.Parse(dt.Rows[0]["BodyTechPoints"].ToString());
                            CbPARATurningKickPoints.SelectedValue = int.Parse(dt.Rows[0]["PARATPoints"].ToString());
                            CbPARASpinningKickPoints.SelectedValue = int.Parse(dt.Rows[0]["PARASPoints"].ToString());

                            OverTimePointsCombobox.SelectedValue = dt.Rows[0]["OverTimePoints"];
                            RoundsCombobox.SelectedValue = dt.Rows[0]["Rounds"];

                            // The ceiling and difference scores are plain text here;
                            // RuleCommitButton_Click checks them as numbers before saving.
                            CellingTextBox.Text = dt.Rows[0]["CellingScore"].ToString();
                            DifferencialTextBox.Text = dt.Rows[0]["DifferencialScore"].ToString();

                            // Both reads throw NullReferenceException if either key is missing
                            // from app.config, which skips the rest of this block.
                            Console.WriteLine(ConfigurationManager.AppSettings["PunchValue"].ToString());
                            Console.WriteLine(ConfigurationManager.AppSettings["PunchMode"].ToString());

                            // These two app settings are read inside the row check, so with no
                            // stored rule row the punch and double-penalty boxes are not set from
                            // them. Any value other than "0" ticks them.
                            string usePunch = MatchService.AppSettingHelper.GetSettingString("UsePunch");
                            if (usePunch == "0")
                            {
                                CbUsePunch.IsChecked = false;
                            }
                            else
                            {
                                CbUsePunch.IsChecked = true;
                            }

                            string usePairGamJeom = MatchService.AppSettingHelper.GetSettingString("UseDoubleGamJeom");
                            if (usePairGamJeom == "0")
                            {
                                CbUseDoubleGamJeom.IsChecked = false;
                            }
                            else
                            {
                                CbUseDoubleGamJeom.IsChecked = true;
                            }


                            // The time boxes receive the stored text as is; the padding below only
                            // touches empty or zero seconds and golden-point minutes.
                            RoundMinuteTextBox.Text = dt.Rows[0]["RoundMinute"].ToString();
                            RoundSecondTextBox.Text = dt.Rows[0]["RoundSecond"].ToString();
                            KyeShiMinuteTextBox.Text = dt.Rows[0]["KyeShiMinute"].ToString();
                            KyeShiSecondTextBox.Text = dt.Rows[0]["KyeShiSecond"].ToString();
                            RestMinuteTextBox.Text = dt.Rows[0]["RestMinute"].ToString();
                            RestSecondTextBox.Text = dt.Rows[0]["RestSecond"].ToString();

                            textbox_max_gam.Text = dt.Rows[0]["MaxGamJeom"].ToString();
                            // This cast requires the DiffScore column to hold a boolean; any other
                            // type throws and the remaining fields stay unset.
                            EnableDiffScoreCheckBox.IsChecked = (bool)dt.Rows[0]["DiffScore"];
                            // The stored MatchType is 0 for total-score win and 1 for round win.
                            // Because ReadDBData runs after Init, this index replaces the text
                            // Init chose from JudgePoints.MatchTotal.
                            ScoringTypeCombox.SelectedIndex = int.Parse(dt.Rows[0]["MatchType"].ToString());

                            // This text assignment is immediately replaced by SelectedIndex below;
                            // for a value other than 0 or 1, the raw setting text stays in the
                            // box.
                            CbMatchClassification.Text = AppSettingHelper.GetSettingString("MatchClassification");
                            if (AppSettingHelper.GetSettingString("MatchClassification") == "0")
                            {
                                CbMatchClassification.SelectedIndex = 0;//1对1
                            }
                            else if (AppSettingHelper.GetSettingString("MatchClassification") == "1")
                            {
                                CbMatchClassification.SelectedIndex = 1;//残疾人
                            }
                            // The main window's scoring label follows MatchType: any value above 0
                            // shows the round-win text and 0 shows the total-score text, as
                            // RuleCommitButton_Click does when saving.
                            MainWindow.pMainWindow.IsTotalScorebutton.Content = int.Parse(dt.Rows[0]["MatchType"].ToString()) > 0 ? TryFindResource("BestOfsom").ToString() : TryFindResource("Totalsom").ToString();

                            // The golden-point time comes from the GoldenMinute and GoldenSecond
                            // columns, which RuleCommitButton_Click fills from these boxes.
                            OverTimeMinuteTextBox.Text = dt.Rows[0]["GoldenMinute"].ToString();
                            OverTimeSecondTextBox.Text = dt.Rows[0]["GoldenSecond"].ToString();

                            // Empty or "0" seconds are shown as "00". Minutes are padded only for
                            // golden-point time.
                            if (RoundSecondTextBox.Text == "" || RoundSecondTextBox.Text == string.Empty || RoundSecondTextBox.Text == "0")
                            {
                                RoundSecondTextBox.Text = 0.ToString().PadLeft(2, '0');
                            }

                            if (KyeShiSecondTextBox.Text == "" || KyeShiSecondTextBox.Text == string.Empty || KyeShiSecondTextBox.Text == "0")
                            {
                                KyeShiSecondTextBox.Text = 0.ToString().PadLeft(2, '0');
                            }

                            if (RestSecondTextBox.Text == "" || RestSecondTextBox.Text == string.Empty || RestSecondTextBox.Text == "0")
                            {
                                RestSecondTextBox.Text = 0.ToString().PadLeft(2, '0');
                            }

                            if (OverTimeSecondTextBox.Text == "" || OverTimeSecondTextBox.Text == string.Empty || OverTimeSecondTextBox.Text == "0")
                            {
                                OverTimeSecondTextBox.Text = 0.ToString().PadLeft(2, '0');
                            }
                            if (OverTimeMinuteTextBox.Text == "" || OverTimeMinuteTextBox.Text == string.Empty || OverTimeMinuteTextBox.Text == "0")
                            {
                                OverTimeMinuteTextBox.Text = 0.ToString().PadLeft(2, '0');
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        Log.Error(MatchException.GetError(ex));
                    }
                }
                finally
                {
                }
            });
        }

        /// <summary>
        ///     比赛配置界面初始化，比赛规则配置后提交
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RuleCommitButton_Click(object sender, RoutedEventArgs e)
        {
            // Saving runs in three stages: time and penalty validation, score validation, then
            // writing the scoring type, round difference, classification and the rule row. Each
            // validation stage shows a message and returns before anything is written.
            try
            {
                // && binds tighter than ||, so each period is rejected only when both its minutes
                // and seconds are 0; for example 0:30 is accepted. Non-numeric input raises
                // FormatException and is handled separately.
                if (Convert.ToInt32(RestSecondTextBox.Text.Trim()) == 0 && Convert.ToInt32(RestMinuteTextBox.Text.Trim()) == 0
                    || Convert.ToInt32(RoundSecondTextBox.Text.Trim()) == 0 && Convert.ToInt32(RoundMinuteTextBox.Text.Trim()) == 0
                    || Convert.ToInt32(OverTimeSecondTextBox.Text.Trim()) == 0 && Convert.ToInt32(OverTimeMinuteTextBox.Text.Trim()) == 0
                    || Convert.ToInt32(KyeShiSecondTextBox.Text.Trim()) == 0 && Convert.ToInt32(KyeShiMinuteTextBox.Text.Trim()) == 0
                    || Convert.ToInt32(RestSecondTextBox.Text.Trim()) < 0 || Convert.ToInt32(RestMinuteTextBox.Text.Trim()) < 0
                    || Convert.ToInt32(RoundSecondTextBox.Text.Trim()) < 0 || Convert.ToInt32(RoundMinuteTextBox.Text.Trim()) < 0
                    || Convert.ToInt32(OverTimeSecondTextBox.Text.Trim()) < 0 || Convert.ToInt32(OverTimeMinuteTextBox.Text.Trim()) < 0
                    || Convert.ToInt32(KyeShiSecondTextBox.Text.Trim()) < 0 || Convert.ToInt32(KyeShiMinuteTextBox.Text.Trim()) < 0
                    || Convert.ToInt32(textbox_max_gam.Text.Trim()) < 0)
                {
                    throw new ArgumentException();
                }
            }
            catch (ArgumentException ex)
            {
                // Reached when any period is 0:00 or any time or penalty field is negative;
                // nothing is saved.
                MessageBox.Show(IOUtils.GetVaule("RoundTimeMustBeGreaterThanZero"), IOUtils.GetVaule("Info"),
                    MessageBoxButton.OK, MessageBoxImage.Information);
                Log.Error(MatchException.GetError(ex));
                return;
            }
            catch (FormatException ex)
            {
                // Reached when a field is empty or not a whole number, because Convert.ToInt32
                // raises FormatException for such text.
                MessageBox.Show(IOUtils.GetVaule("PleaseSetTheCorrectRoundTime"), IOUtils.GetVaule("Info"),
               MessageBoxButton.OK, MessageBoxImage.Information);
                Log.Error(MatchException.GetError(ex));
                return;
            }
            catch (Exception ex)
            {
                // Any other exception is only logged, and the save continues.
                Log.Error(MatchException.GetError(ex));
            }

            // Same three-way handling as the time check: a difference of 0 or less, or a negative
            // ceiling, shows the points message; text that is not a number shows the format
            // message; other errors such as overflow are only logged and saving goes on.
            try
            {
                // The difference score must be at least 1; a ceiling of 0 is allowed.
                if (Convert.ToInt32(DifferencialTextBox.Text.Trim()) <= 0 || Convert.ToInt32(CellingTextBox.Text.Trim()) < 0)
                {
                    throw new ArgumentException();
                }
            }
            catch (ArgumentException ex)
            {
                MessageBox.Show(IOUtils.GetVaule("PointsMustBeGreaterThanZero"), IOUtils.GetVaule("Info"),
                    MessageBoxButton.OK, MessageBoxImage.Information);
                Log.Error(MatchException.GetError(ex));
                return;
            }
            catch (FormatException ex)
            {
                MessageBox.Show(IOUtils.GetVaule("PleaseSetTheCorrectPoints"), IOUtils.GetVaule("Info"),
                   MessageBoxButton.OK, MessageBoxImage.Information);
                Log.Error(MatchException.GetError(ex));
                return;
            }
            catch (Exception ex)
            {
                Log.Error(MatchException.GetError(ex));
            }

            //一般配置的各种数据记录
            string scoringType = string.Empty;
            int maxJeomInRound = 0;
            // The main window label and the MatchTotal setting change here, before the rule row is
            // saved, so they take effect even if that save fails.
            if (ScoringTypeCombox.SelectedIndex == 0)
            {
                //总分胜/0
                scoringType = "0";
                // The maximum penalty count per round is fixed by scoring type: 10 for total-score
                // win and 5 for round win.
                maxJeomInRound = 10;
                MainWindow.pMainWindow.IsTotalScorebutton.Content = TryFindResource("Totalsom").ToString();
                AppSettingHelper.UpdateSettingString("MatchTotal", "0");
            }
            else
            {
                //回合胜/1
                scoringType = "1";
                maxJeomInRound = 5;
                MainWindow.pMainWindow.IsTotalScorebutton.Content = TryFindResource("BestOfsom").ToString();
                AppSettingHelper.UpdateSettingString("MatchTotal", "1");
            }


            // int.Parse throws here if no round difference is selected. That exception is outside
            // any try block.
            int index = int.Parse(RoundDifferenceCombobox.Text);

            // For example the text "3" stores 3, which Init turns back into index 2 the next time
            // the window opens.
            SelreLin.ConfigFile.RulesData.Default.RoundDifference = index;

            SelreLin.ConfigFile.RulesData.Default.Save();

            // With no selection, SelectedIndex is -1 and the stored classification is left as it
            // was.
            if (CbMatchClassification.SelectedIndex == 0)
            {
                AppSettingHelper.UpdateSettingString("MatchClassification", "0");
                //比赛分类（0=1v1、1=PARA）
            }
            else if (CbMatchClassification.SelectedIndex == 1)
            {
                AppSettingHelper.UpdateSettingString("MatchClassification", "1");
            }

            //规则界面存储数据
            try
            {
                // A combo with no selection makes SelectedValue null, and ToString throws. The
                // exception is caught below, and nothing is saved.
                var pDefaultRoundConfigModel = new PDefaultRoundConfigModel
                {
                    BodyPoints = BodyPointsCombobox.SelectedValue.ToString(),
                    JudgeLeftTopPoints = JudgeLeftTopCombobox.SelectedValue.ToString(),
                    JudgeLeftCenterPoints = JudgeLeftCenterCombobox.SelectedValue.ToString(),
                    JudgeLeftBottomPoints = JudgeLeftBottomCombobox.SelectedValue.ToString(),
                    JudgeRightTopPoints = JudgeRightTopCombobox.SelectedValue.ToString(),
                    JudgeRightCenterPoints = JudgeRightCenterCombobox.SelectedValue.ToString(),
                    JudgeRightBottomPoints = JudgeRightBottomCombobox.SelectedValue.ToString(),
                    JudgeLeftFrontPoints = JudgeLeftFrontCombobox.SelectedValue.ToString(),
                    JudgeRightFrontPoints = JudgeRightFrontCombobox.SelectedValue.ToString(),
                    HeadPoints = HeadPointsCombobox.SelectedValue.ToString(),

                    HeadTechPoints = int.Parse(CbHeadTechPoints.SelectedValue.ToString()),
                    BodyTechPoints = int.Parse(CbBodyTechPoints.SelectedValue.ToString()),
                    PARATPoints = int.Parse(CbPARATurningKickPoints.SelectedValue.ToString()),
                    PARASPoints = int.Parse(CbPARASpinningKickPoints.SelectedValue.ToString()),

                    CellingScore = CellingTextBox.Text,
                    DifferencialScore = DifferencialTextBox.Text,
                    OverTimePoints = OverTimePointsCombobox.SelectedValue.ToString(),
                    Rounds = RoundsCombobox.SelectedValue.ToString(),

                    RoundMinute = RoundMinuteTextBox.Text,
                    RoundSecond = RoundSecondTextBox.Text,
                    KyeShiMinute = KyeShiMinuteTextBox.Text,
                    KyeShiSecond = KyeShiSecondTextBox.Text,
                    RestMinute = RestMinuteTextBox.Text,
                    RestSecond = RestSecondTextBox.Text,
                    GoldenMinute = OverTimeMinuteTextBox.Text,
                    GoldenSecond = OverTimeSecondTextBox.Text,

                    MatchType = scoringType,
                    MaxJeomCount = maxJeomInRound,

                    MaxGamJeom = int.Parse(textbox_max_gam.Text.Trim()),
                    DiffScore = EnableDiffScoreCheckBox.IsChecked.ToString().ToLower(),
                };

                // RoundsConfig and MatchConfiguration are built only after the update reports at
                // least one changed row. They are local to this block and are not passed anywhere.
                if (functionManagerService.UpdatePDefaultRoundConfig(pDefaultRoundConfigModel) > 0)
                {
                    // The rounds object copies the saved times back as numbers, with golden point
                    // always on.
                    RoundsConfig roundsConfig = new RoundsConfig()
                    {
                        rounds = Convert.ToInt32(pDefaultRoundConfigModel.Rounds),
                        roundTimeMinutes = Convert.ToInt32(pDefaultRoundConfigModel.RoundMinute),
                        roundTimeSeconds = Convert.ToInt32(pDefaultRoundConfigModel.RoundSecond),
                        kyeShiTimeMinutes = Convert.ToInt32(pDefaultRoundConfigModel.KyeShiMinute),
                        kyeShiTimeSeconds = Convert.ToInt32(pDefaultRoundConfigModel.KyeShiSecond),
                        restTimeMinutes = Convert.ToInt32(pDefaultRoundConfigModel.RestMinute),
                        restTimeSeconds = Convert.ToInt32(pDefaultRoundConfigModel.RestSecond),
                        goldenPointEnabled = true,
                        goldenPointTimeMinutes = Convert.ToInt32(pDefaultRoundConfigModel.GoldenMinute),
                        goldenPointTimeSeconds = Convert.ToInt32(pDefaultRoundConfigModel.GoldenSecond),

                    };
                    Category cateGory = new Category { };
                    MatchConfiguration newMatchConfig = new MatchConfiguration()
                    {
                        roundsConfig = roundsConfig,
                        differencialScore = Convert.ToInt32(pDefaultRoundConfigModel.DifferencialScore),
                        paraTkdMatch = false,
                        maxAllowedGamJeoms = Convert.ToInt32(pDefaultRoundConfigModel.MaxGamJeom),
                    };

                    // The success message appears only when the update reports at least one
                    // changed row; an update that changes no row shows nothing.
                    MessageBox.Show(TryFindResource("SaveSuccess").ToString(), TryFindResource("Info").ToString(),
                        MessageBoxButton.OK, MessageBoxImage.Information);
                }
            }
            catch (Exception ex)
            {
                Log.Error(MatchException.GetError(ex));
            }
            finally
            {
                // This runs even when saving failed, so the main window always refreshes its hit
                // count.
                MainWindow.pMainWindow.showHitCount();
            }
        }

        /// <summary>
        ///     比赛规则界面配置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RuleSetButton_Click(object sender, RoutedEventArgs e)
        {
            // Resets every tab first, then marks this one as open.
            InitTitleButton();
            RuleSetButton.IsEnabled = false;
            RuleSetBorder.Visibility = Visibility.Visible;
        }

        /// <summary>
        ///     主界面切换回归
        /// </summary>
        private void InitTitleButton()
        {
            // Every tab handler calls this first to reset all buttons and hide all panels, then
            // disables its own button and shows its own panel.
            ConnectButton.IsEnabled = true;
            RuleSetButton.IsEnabled = true;
            SoundButton.IsEnabled = true;
            MatchLogButton.IsEnabled = true;
            OtherSetButton.IsEnabled = true;
            ShortcutKeyButton.IsEnabled = true;
            UpdateButton.IsEnabled = true;

            ConnectBorder.Visibility = Visibility.Hidden;
            RuleSetBorder.Visibility = Visibility.Hidden;
            SoundBorder.Visibility = Visibility.Hidden;
            MatchLogBorder.Visibility = Visibility.Hidden;
            OtherSetBorder.Visibility = Visibility.Hidden;
            ShortcutKeyBorder.Visibility = Visibility.Hidden;
            BStrengthTuning.Visibility = Visibility.Hidden;
        }

        #region 声音配置代码

        /// <summary>
        /// Opens the sound tab using the same reset-then-select pattern as the other tab buttons.
        /// </summary>
        private void SoundButton_Click(object sender, RoutedEventArgs e)
        {
            InitTitleButton();
            SoundButton.IsEnabled = false;
            SoundBorder.Visibility = Visibility.Visible;
        }

        /// <summary>
        ///     声音配置界面初始化
        /// </summary>
        private void GetSoundDefault()
        {
            // This call fills MatchRoundRuleDetermineContext.Instance.soundsPath, which the labels
            // below read from.
            functionManagerService.GetSoundPath();
            // Each label shows its stored path, and the matching preview button plays whatever the
            // label holds.
            BeforeMatch.Content = MatchRoundRuleDetermineContext.Instance.soundsPath.BeforeStart;
            WaitMatch.Content = MatchRoundRuleDetermineContext.Instance.soundsPath.EndOfTimePath;
            Consideration.Content = MatchRoundRuleDetermineContext.Instance.soundsPath.TechMettingPath;
            HitBody.Content = MatchRoundRuleDetermineContext.Instance.soundsPath.WhenBodyHitPath;
            HitHead.Content = MatchRoundRuleDetermineContext.Instance.soundsPath.WhenHeadHitPath;
            LSoundPunch.Content = MatchRoundRuleDetermineContext.Instance.soundsPath.punchPath;
            Foul.Content = MatchRoundRuleDetermineContext.Instance.soundsPath.WhenGameJeomPath;
            LblLast10Seconds.Content = MatchRoundRuleDetermineContext.Instance.soundsPath.Last10Seconds;
        }

        #endregion

        #region 设备配置代码

        /// <summary>
        /// Opens the device tab.
        /// </summary>
        private void ConnectButton_Click(object sender, RoutedEventArgs e)
        {
            InitTitleButton();
            ConnectButton.IsEnabled = false;
            ConnectBorder.Visibility = Visibility.Visible;
        }

        private void Config_EquConnectButton_Click(object sender, RoutedEventArgs e)
        {
            // The device list and count are cleared before pairing, so devices from an earlier
            // pairing do not stay counted.
            MainWindow.deviceList.Clear();
            MainWindow.DeviceCount = 0;
            // Config_Click does the validation, pairing and saving; SendParserMacAddress then
            // reads the JudgesCount that Config_Click has just saved.
            Config_Click();
            SendParserMacAddress();
        }



        private void CbChooseWirelessFrequencyBand_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Only indexes 0 and 1 are written; a SelectedIndex of -1 leaves the stored band
            // unchanged.
            if (CbChooseWirelessFrequencyBand.SelectedIndex == 0)
            {
                AppSettingHelper.UpdateSettingString("WirelessFrequencyBand", "0");
            }
            else if (CbChooseWirelessFrequencyBand.SelectedIndex == 1)
            {
                AppSettingHelper.UpdateSettingString("WirelessFrequencyBand", "1");
            }
        }

        /// <summary>
        ///     设备连接
        /// </summary>
        public void Config_Click()
        {
            // The receiver state is checked twice; this first check returns before any validation
            // or saving.
            if (MainWindow.matchProcessContext.receiverOnlineStateEnum ==
                ReceiverOnlineStateEnum.ReceiverOnlineState_No)
            {
                MessageBox.Show(IOUtils.GetVaule("UnConnectReceiver"));
                return;
            }

            // From here the method gathers the enabled serials, rejects empty or repeated ones,
            // locks the connect button, resets every device and power bar, opens the match port
            // and calls ConnetSN. The serial boxes and judge count are saved and
            // sendPowerToMainWindow is raised afterwards whether or not this block threw; only the
            // validation returns skip that.
            try
            {
                // Cleared so serials from an earlier attempt are not checked again.
                sensorsList.Clear();

                // The order here (red head, blue head, blue body, red body) matters only for the
                // duplicate and empty checks; the sensors are registered with the receiver in
                // ConnetSN.
                if (HeadDisEnableCheckBox.IsChecked == false)
                {
                    sensorsList.Add(Config_RedHeadTextBox.Text);
                    sensorsList.Add(Config_BlueHeadTextBox.Text);
                }
                // Group-1 serials are included only while their disable boxes are unchecked, so a
                // disabled group is not checked for empty or repeated serials.
                if (BodyDisEnableCheckBox.IsChecked == false)
                {
                    sensorsList.Add(Config_BlueBodyTextBox.Text);
                    sensorsList.Add(Config_RedBodyTextBox.Text);
                }
                //第二组的设备
                if (HeadDisEnableGroup2CheckBox.IsChecked == false &&
                     BodyDisEnableGroup2CheckBox.IsChecked == false)
                {
                    // Group 2 is included only when both of its boxes are unchecked, matching the
                    // rule group2status uses.
                    sensorsList.Add(Config_BlueHeadGroup2TextBox.Text);
                    sensorsList.Add(Config_RedHeadGroup2TextBox.Text);
                    sensorsList.Add(Config_BlueBodyGroup2TextBox.Text);
                    sensorsList.Add(Config_RedBodyGroup2TextBox.Text);
                }
                // For a judge count of "0" or any other text, no judge serial is added and
                // matchProcessContext.judgeCounts keeps its previous value.
                if (Config_JudgesSelectCombobox.Text == 1.ToString())
                {
                    sensorsList.Add(Config_Judge1TextBox.Text);

                    MainWindow.matchProcessContext.judgeCounts = 1;
                }
                else if (Config_JudgesSelectCombobox.Text == 2.ToString())
                {
                    sensorsList.Add(Config_Judge1TextBox.Text);
                    sensorsList.Add(Config_Judge2TextBox.Text);

                    MainWindow.matchProcessContext.judgeCounts = 2;
                }
                else if (Config_JudgesSelectCombobox.Text == 3.ToString())
                {
                    sensorsList.Add(Config_Judge1TextBox.Text);
                    sensorsList.Add(Config_Judge2TextBox.Text);
                    sensorsList.Add(Config_Judge3TextBox.Text);

                    MainWindow.matchProcessContext.judgeCounts = 3;
                }

                //非重复性控制
                var dictionary = new Dictionary<string, string>();
                // Dictionary.Add throws on a repeated key, which the catch below reports as a
                // repeated sensor number; for example two boxes holding the same text stop the
                // connection. Entries are checked in list order, so an empty box met before a
                // repeat shows the empty message instead.
                try
                {
                    foreach (var c in sensorsList)
                    {
                        if (c != "" && c != string.Empty)
                        {
                            dictionary.Add(c, c);
                        }
                        else
                        {
                            MessageBox.Show(IOUtils.GetVaule("ExistenDeviceNameIsEmpty"), IOUtils.GetVaule("Info"),
                                MessageBoxButton.OK, MessageBoxImage.Information);
                            return;
                        }
                    }
                }
                catch (Exception)
                {
                    MessageBox.Show(IOUtils.GetVaule("ExistedSameSensorNumber"), IOUtils.GetVaule("Info"),
                        MessageBoxButton.OK, MessageBoxImage.Information);
                    return;
                }
                // The button is disabled and relabelled here; the thread started below re-enables
                // it after five seconds.
                Config_EquConnectButton.IsEnabled = false;
                Config_EquConnectButton.Content = TryFindResource("Connecting").ToString();


                if (MainWindow.matchProcessContext.receiverOnlineStateEnum ==
                    ReceiverOnlineStateEnum.ReceiverOnlineState_No)
                {
                    MessageBox.Show(IOUtils.GetVaule("UnConnectReceiver"), IOUtils.GetVaule("Info"),
                        MessageBoxButton.OK, MessageBoxImage.Information);

                    Config_EquConnectButton.Focusable = false;
                    Config_EquConnectButton.IsEnabled = true;
                    Config_EquConnectButton.Content = IOUtils.GetVaule("Connect");
                    return;
                }
                // The parameterless DelayToChangeStatus re-enables the connect button after 5 s,
                // labelled as refresh.
                new Thread(new ThreadStart(DelayToChangeStatus)).Start();

                // Reset to false at the end of Config_Click, which is reached after both success
                // and a caught exception.
                MainWindow.IsConnectEquIng = true;

                // Cleared at the start of each attempt, before any device is reset.
                IsAliveEquList.Clear();

                MainWindow.pMainWindow.blueUseBodyDevice.setStatus(true);
                MainWindow.pMainWindow.blueUseHeadDevice.setStatus(true);

                MainWindow.pMainWindow.redUseBodyDevice.setStatus(true);
                MainWindow.pMainWindow.redUseHeadDevice.setStatus(true);

                MainWindow.pMainWindow.judge1Device.setStatus(true);
                MainWindow.pMainWindow.judge2Device.setStatus(true);
                MainWindow.pMainWindow.judge3Device.setStatus(true);

                // The active devices and both groups are closed before anything is registered
                // again; ConnetSN then sets the device names and empowerment again.
                MainWindow.pMainWindow.blueUseBodyDevice.close();
                MainWindow.pMainWindow.blueUseHeadDevice.close();

                MainWindow.pMainWindow.redUseBodyDevice.close();
                MainWindow.pMainWindow.redUseHeadDevice.close();

                MainWindow.pMainWindow.blueBodyDevice1.close();
                MainWindow.pMainWindow.blueHeadDevice1.close();

                MainWindow.pMainWindow.redBodyDevice1.close();
                MainWindow.pMainWindow.redHeadDevice1.close();

                MainWindow.pMainWindow.blueBodyDevice2.close();
                MainWindow.pMainWindow.blueHeadDevice2.close();

                MainWindow.pMainWindow.redBodyDevice2.close();
                MainWindow.pMainWindow.redHeadDevice2.close();

                MainWindow.pMainWindow.judge1Device.close();
                MainWindow.pMainWindow.judge2Device.close();
                MainWindow.pMainWindow.judge3Device.close();
 
                // The main window's heartbeat flag is cleared before the devices are registered
                // again.
                MainWindow.HeartTimeStart = false;

                // This window's power bars are greyed and set to 0, so only bars that report again
                // after pairing show power.
                blueHeadPowerProgressBar_.Background = CColor.Gray3DLinearGradientBrush();
                blueHeadPowerProgressBar_.Value = 0;
                redHeadPowerProgressBar_.Background = CColor.Gray3DLinearGradientBrush();
                redHeadPowerProgressBar_.Value = 0;
                blueBodyPowerProgressBar_.Background = CColor.Gray3DLinearGradientBrush();
                blueBodyPowerProgressBar_.Value = 0;
                redBodyPowerProgressBar_.Background = CColor.Gray3DLinearGradientBrush();
                redBodyPowerProgressBar_.Value = 0;

                blueBodyPowerGroup2ProgressBar.Background = CColor.Gray3DLinearGradientBrush();
                blueBodyPowerGroup2ProgressBar.Value = 0;
                redBodyPowerGroup2ProgressBar.Background = CColor.Gray3DLinearGradientBrush();
                redBodyPowerGroup2ProgressBar.Value = 0;
                blueHeadPowerGroup2ProgressBar.Background = CColor.Gray3DLinearGradientBrush();
                blueHeadPowerGroup2ProgressBar.Value = 0;
                redHeadPowerGroup2ProgressBar.Background = CColor.Gray3DLinearGradientBrush();
                redHeadPowerGroup2ProgressBar.Value = 0;

                judge1PowerProgressBar_.Background = CColor.Gray3DLinearGradientBrush();
                judge1PowerProgressBar_.Value = 0;
                judge2PowerProgressBar_.Background = CColor.Gray3DLinearGradientBrush();
                judge2PowerProgressBar_.Value = 0;
                judge3PowerProgressBar_.Background = CColor.Gray3DLinearGradientBrush();
                judge3PowerProgressBar_.Value = 0;

                // The main window's bars and status canvases are reset through its own dispatcher;
                // the canvases drop to 0.2 opacity, and ConnetSN raises each valid one back to 1.
                MainWindow.pMainWindow.Dispatcher.Invoke((Action)delegate ()
                {
                    MainWindow.pMainWindow.judge1PowerProgressBar.Value = 0;
                    MainWindow.pMainWindow.judge1PowerProgressBar.Background = CColor.Gray3DLinearGradientBrush();
                    MainWindow.pMainWindow.judge2PowerProgressBar.Value = 0;
                    MainWindow.pMainWindow.judge2PowerProgressBar.Background = CColor.Gray3DLinearGradientBrush();
                    MainWindow.pMainWindow.judge3PowerProgressBar.Value = 0;
                    MainWindow.pMainWindow.judge3PowerProgressBar.Background = CColor.Gray3DLinearGradientBrush();
                    MainWindow.pMainWindow.blueBodyPowerProgressBar.Value = 0;
                    MainWindow.pMainWindow.blueBodyPowerProgressBar.Background = CColor.Gray3DLinearGradientBrush();
                    MainWindow.pMainWindow.blueHeadPowerProgressBar.Value = 0;
                    MainWindow.pMainWindow.blueHeadPowerProgressBar.Background = CColor.Gray3DLinearGradientBrush();
                    MainWindow.pMainWindow.redBodyPowerProgressBar.Value = 0;
                    MainWindow.pMainWindow.redBodyPowerProgressBar.Background = CColor.Gray3DLinearGradientBrush();
                    MainWindow.pMainWindow.redHeadPowerProgressBar.Value = 0;
                    MainWindow.pMainWindow.redHeadPowerProgressBar.Background = CColor.Gray3DLinearGradientBrush();

                    MainWindow.pMainWindow.Judge1StatusCanvas.Opacity = 0.2;
                    MainWindow.pMainWindow.Judge2StatusCanvas.Opacity = 0.2;
                    MainWindow.pMainWindow.Judge3StatusCanvas.Opacity = 0.2;

                    MainWindow.pMainWindow.BlueHeadStatusCanvas.Opacity = 0.2;
                    MainWindow.pMainWindow.RedHeadStatusCanvas.Opacity = 0.2;
                    MainWindow.pMainWindow.BlueBodyStatusCanvas.Opacity = 0.2;
                    MainWindow.pMainWindow.RedBodyStatusCanvas.Opacity = 0.2;
                    // Group-2 indicators are reset only when group 2 is disabled; for an enabled
                    // group 2, ConnetSN raises the canvas of each valid serial to 1.
                    if (HeadDisEnableGroup2CheckBox.IsChecked == true && BodyDisEnableGroup2CheckBox.IsChecked == true)
                    {
                        MainWindow.pMainWindow.BlueHeadStatusCanvas2.Opacity = 0.2;
                        MainWindow.pMainWindow.RedHeadStatusCanvas2.Opacity = 0.2;
                        MainWindow.pMainWindow.BlueBodyStatusCanvas2.Opacity = 0.2;
                        MainWindow.pMainWindow.RedBodyStatusCanvas2.Opacity = 0.2;
                        MainWindow.pMainWindow.blueBodyPowerProgressBar2.Value = 0;
                        MainWindow.pMainWindow.blueBodyPowerProgressBar2.Background = CColor.Gray3DLinearGradientBrush();
                        MainWindow.pMainWindow.blueHeadPowerProgressBar2.Value = 0;
                        MainWindow.pMainWindow.blueHeadPowerProgressBar2.Background = CColor.Gray3DLinearGradientBrush();
                        MainWindow.pMainWindow.redBodyPowerProgressBar2.Value = 0;
                        MainWindow.pMainWindow.redBodyPowerProgressBar2.Background = CColor.Gray3DLinearGradientBrush();
                        MainWindow.pMainWindow.redHeadPowerProgressBar2.Value = 0;
                        MainWindow.pMainWindow.redHeadPowerProgressBar2.Background = CColor.Gray3DLinearGradientBrush();
                    }
                });

                // The launcher offline flag is cleared before the pairing starts.
                MainWindow.IsLauncherOffLine = false;

                // A failure to open the port lands in the catch below, which shows the message and
                // then still saves the settings.
                if (!MainWindow.matchPort.IsOpen)
                    MainWindow.matchPort.Open();

                // Cleared here so ConnetSN can add exactly one entry per valid serial.
                MatchRoundRuleDetermineContext.Instance.deviceInfos.Clear();

                IsConnectEqu = true;
                // ConnetSN receives 2 here but does not read the argument.
                var sendCIunt = 2;
                // Clearing the launcher error flag means the device-only lock in Init no longer
                // applies the next time the window opens.
                MainWindow.IsLauncherError = false;

                ConnetSN(sendCIunt);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                Log.Info(MatchException.GetError(ex));
            }

            //保存设备配置
            SelreLin.ConfigFile.Equipment.Default.judge1 = Config_Judge1TextBox.Text;
            SelreLin.ConfigFile.Equipment.Default.judge2 = Config_Judge2TextBox.Text;
            SelreLin.ConfigFile.Equipment.Default.judge3 = Config_Judge3TextBox.Text;

            // JudgesCount is saved as the combo's text, so Init and SendParserMacAddress read it
            // back as text such as "3".
            SelreLin.ConfigFile.Equipment.Default.JudgesCount = Config_JudgesSelectCombobox.Text;

            SelreLin.ConfigFile.Equipment.Default.bluebody = Config_BlueBodyTextBox.Text;
            SelreLin.ConfigFile.Equipment.Default.bluehead = Config_BlueHeadTextBox.Text;
            SelreLin.ConfigFile.Equipment.Default.redbody = Config_RedBodyTextBox.Text;
            SelreLin.ConfigFile.Equipment.Default.redhead = Config_RedHeadTextBox.Text;

            SelreLin.ConfigFile.Equipment.Default.bluebody2 = Config_BlueBodyGroup2TextBox.Text;
            SelreLin.ConfigFile.Equipment.Default.bluehead2 = Config_BlueHeadGroup2TextBox.Text;
            SelreLin.ConfigFile.Equipment.Default.redbody2 = Config_RedBodyGroup2TextBox.Text;
            SelreLin.ConfigFile.Equipment.Default.redhead2 = Config_RedHeadGroup2TextBox.Text;


            // All serial boxes are written back even if the connection attempt failed.
            SelreLin.ConfigFile.Equipment.Default.Save();

            MyEventArgs args = new MyEventArgs();
            // This throws NullReferenceException when no handler is subscribed, because the event
            // is raised without a null check.
            sendPowerToMainWindow(this, args);

            // The connect button is made non-focusable after each attempt.
            Config_EquConnectButton.Focusable = false;

            MainWindow.IsConnectEquIng = false;
        }





        private void SendParserMacAddress()
        {
            // The expected count is 4 body and head sensors plus the judges; for example
            // JudgesCount "3" gives 7. The result is computed but never used.
            int cSendMacCount = 4 + int.Parse(SelreLin.ConfigFile.Equipment.Default.JudgesCount);
        }

        /// <summary>
        /// 判断字符串中是否有重复字符串
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        private bool RepetitionStr(string[] str)
        {
            // This returns true when every key is distinct. The first repeat returns false; for
            // example {A,B,A} gives false.
            List<string> list = new List<string>();
            foreach (var s in str)
            {
                if (!list.Contains(s))
                {
                    list.Add(s);
                }
                else
                {
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        ///     快捷键更新配置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // The check uses the key values held in MainWindow's static fields, so they must
            // already hold the user's edits; on success all eight are copied into Key.Default and
            // saved, and on a conflict nothing is saved.
            if (RepetitionStr(new[] { MainWindow.startMatchkey, MainWindow.stopMatchKey, MainWindow.nextMatchKey, MainWindow.scoreboardKey, MainWindow.FinalResultKey, MainWindow.kyeshiKey, MainWindow.BlueGamJeom, MainWindow.RedGamJeom }))
            {
                SelreLin.ConfigFile.Key.Default.Next = MainWindow.nextMatchKey;
                SelreLin.ConfigFile.Key.Default.Point = MainWindow.scoreboardKey;
                SelreLin.ConfigFile.Key.Default.Kyeshi = MainWindow.kyeshiKey;
                SelreLin.ConfigFile.Key.Default.Start = MainWindow.startMatchkey;
                SelreLin.ConfigFile.Key.Default.Stop = MainWindow.stopMatchKey;
                SelreLin.ConfigFile.Key.Default.Final = MainWindow.FinalResultKey;
                SelreLin.ConfigFile.Key.Default.BlueGamJeom = MainWindow.BlueGamJeom;
                SelreLin.ConfigFile.Key.Default.RedGamJeom = MainWindow.RedGamJeom;

                SelreLin.ConfigFile.Key.Default.Save();

                MessageBox.Show(TryFindResource("SetSuccess").ToString(), TryFindResource("Info").ToString(), MessageBoxButton.OK,
                    MessageBoxImage.Information);
            }
            else
            {
                MessageBox.Show(TryFindResource("ShortcutKeyConflict").ToString(), TryFindResource("Info").ToString(), MessageBoxButton.OK,
                    MessageBoxImage.Information);
            }
        }

        /// <summary>
        /// Registers every valid enabled serial with the receiver. For group 1, the judges and
        /// group 2 it upper-cases the box text, removes spaces, passes it through
        /// DeviceUtils.GetMacString and checks it with DeviceUtils.isAvailable. A valid serial is
        /// added to sNList, names and empowers its device, raises its status canvas to full opacity
        /// and adds a DeviceInfo; an invalid one only de-empowers the device. Afterwards the active
        /// devices are bound to the selected group and each serial is written to the port.
        /// </summary>
        public void ConnetSN(int sendcount)
        {
            try
            {
                // drunInfo is cleared under its own lock, and sNList is rebuilt under a separate
                // lock, so other threads reading either list see a complete state.
                lock (MainWindow.pMainWindow.drunInfo)
                {
                    MainWindow.pMainWindow.drunInfo.Clear();
                }

                // The count starts at 0 and grows by one for each valid body or head serial in
                // either group.
                MainWindow.DeviceCounts = 0;
                lock (sNList)
                {
                    // sNList and the shared device list are emptied together while the lock is
                    // held.
                    sNList.Clear();
                    MatchRoundRuleDetermineContext.Instance.deviceList.Clear();

                    // Group 1 sensors are registered only when neither the head nor the body box
                    // is checked.
                    if (HeadDisEnableCheckBox.IsChecked == false && BodyDisEnableCheckBox.IsChecked == false)
                    {
                        // Body serials are registered only while the body canvases are enabled,
                        // which Init and group2status decide.
                        if (BodybleCanvas.IsEnabled)
                        {
                            // For example a box holding "ab 12" reaches GetMacString as "AB12".
                            string blueBodyMac = DeviceUtils.GetMacString(Config_BlueBodyTextBox.Text.ToUpper().Replace(" ", ""));
                            string redBodyMac = DeviceUtils.GetMacString(Config_RedBodyTextBox.Text.ToUpper().Replace(" ", ""));

                            // An entry that fails isAvailable is skipped and its device is
                            // de-empowered; it is not counted and not sent to the receiver.
                            if (DeviceUtils.isAvailable(blueBodyMac))
                            {
                                sNList.Add(blueBodyMac);

                                MainWindow.pMainWindow.blueBodyDevice1.setDeviceName(blueBodyMac);
                                MainWindow.pMainWindow.blueBodyDevice1.SetEmpower(true);
                                // The canvas change runs through the main window's dispatcher
                                // while the sNList lock is still held.
                                MainWindow.pMainWindow.Dispatcher.Invoke((Action)delegate ()
                                {
                                    MainWindow.pMainWindow.BlueBodyStatusCanvas.Opacity = 1;
                                });

                                // The device type is the text looked up for DeviceTypeBody through
                                // IOUtils.GetVaule.
                                var info = new DeviceInfo();
                                info.Id = blueBodyMac;
                                info.DeviceType = IOUtils.GetVaule("DeviceTypeBody");
                                MatchRoundRuleDetermineContext.Instance.deviceInfos.Add(info);
                                MainWindow.DeviceCounts++;
                            }
                            else
                            {
                                MainWindow.pMainWindow.blueBodyDevice1.SetEmpower(false);
                            }
                            
                            if (DeviceUtils.isAvailable(redBodyMac))
                            {
                                sNList.Add(redBodyMac);
                                MainWindow.pMainWindow.redBodyDevice1.setDeviceName(redBodyMac);
                                MainWindow.pMainWindow.redBodyDevice1.SetEmpower(true);
                                MainWindow.pMainWindow.Dispatcher.Invoke((Action)delegate ()
                                {
                                    MainWindow.pMainWindow.RedBodyStatusCanvas.Opacity = 1;
                                });
                                var info = new DeviceInfo();
                                info.Id = redBodyMac;
                                info.DeviceType = IOUtils.GetVaule("DeviceTypeBody");
                                MatchRoundRuleDetermineContext.Instance.deviceInfos.Add(info);
                                MainWindow.DeviceCounts++;
                            }
                            else
                            {
                                MainWindow.pMainWindow.redBodyDevice1.SetEmpower(false);
                            }
                        }
                        // One flag, the blue head canvas's enabled state, decides whether both
                        // head serials are registered.
                        if (HeadblueCanvas.IsEnabled)
                        {
                            string blueHeadMac = DeviceUtils.GetMacString(Config_BlueHeadTextBox.Text.ToUpper().Replace(" ", ""));
                            string redHeadMac = DeviceUtils.GetMacString(Config_RedHeadTextBox.Text.ToUpper().Replace(" ", ""));
                            if (DeviceUtils.isAvailable(blueHeadMac))
                            {
                                sNList.Add(blueHeadMac);
                                MainWindow.pMainWindow.blueHeadDevice1.setDeviceName(blueHeadMac);
                                MainWindow.pMainWindow.blueHeadDevice1.SetEmpower(true);
                                MainWindow.pMainWindow.Dispatcher.Invoke((Action)delegate ()
                                {
                                    MainWindow.pMainWindow.BlueHeadStatusCanvas.Opacity = 1;
                                });
                                var info = new DeviceInfo() { Id = blueHeadMac, DeviceType = IOUtils.GetVaule("DeviceTypeHead") };
                                MatchRoundRuleDetermineContext.Instance.deviceInfos.Add(info);
                                MainWindow.DeviceCounts++;
                            }
                            else
                            {
                                MainWindow.pMainWindow.blueHeadDevice1.SetEmpower(false);
                            }

                            if (DeviceUtils.isAvailable(redHeadMac))
                            {
                                sNList.Add(redHeadMac);
                                MainWindow.pMainWindow.redHeadDevice1.setDeviceName(redHeadMac);
                                MainWindow.pMainWindow.redHeadDevice1.SetEmpower(true);
                                MainWindow.pMainWindow.Dispatcher.Invoke((Action)delegate ()
                                {
                                    MainWindow.pMainWindow.RedHeadStatusCanvas.Opacity = 1;
                                });
                                var info = new DeviceInfo() { Id = redHeadMac, DeviceType = IOUtils.GetVaule("DeviceTypeHead") };
                                MatchRoundRuleDetermineContext.Instance.deviceInfos.Add(info);
                                MainWindow.DeviceCounts++;
                            }
                            else
                            {
                                MainWindow.pMainWindow.redHeadDevice1.SetEmpower(false);
                            }
                        }
                    }
                    #region 裁判

                    // Judges are registered in order up to the selected count; text other than
                    // "1", "2" or "3", including "0", registers none and sets match_or_practise to
                    // 1.
                    if (Config_JudgesSelectCombobox.Text == "1")
                    {
                        string judgeMac1 =
                            DeviceUtils.GetMacString(Config_Judge1TextBox.Text.ToUpper().Replace(" ", ""));

                        if (DeviceUtils.isAvailable(judgeMac1))
                        {
                            sNList.Add(judgeMac1);
                            MainWindow.pMainWindow.judge1Device.setDeviceName(judgeMac1);
                            MainWindow.pMainWindow.judge1Device.SetEmpower(true);
                            MainWindow.pMainWindow.Dispatcher.Invoke((Action)delegate ()
                            {
                                MainWindow.pMainWindow.Judge1StatusCanvas.Opacity = 1;
                            });
                            var info = new DeviceInfo() { Id = judgeMac1, DeviceType = IOUtils.GetVaule("DeviceTypeJudge") };
                            MatchRoundRuleDetermineContext.Instance.deviceInfos.Add(info);
                            // With one judge, judgeCounts is set only when that judge is valid.
                            // With two or three judges it is set before validation. Judge devices
                            // are never added to DeviceCounts.
                            MainWindow.pMainWindow.judgeCounts = 1;
                        }
                        else
                        {
                            MainWindow.pMainWindow.judge1Device.SetEmpower(false);
                        }
                        // match_or_practise is 0 whenever at least one judge is configured and 1
                        // when there are none.
                        MatchRoundRuleDetermineContext.Instance.newMatchConfig.match_or_practise = 0;
                    }
                    else if (Config_JudgesSelectCombobox.Text == "2")
                    {
                        MainWindow.pMainWindow.judgeCounts = 2;

                        string judgeMac1 =
                            DeviceUtils.GetMacString(Config_Judge1TextBox.Text.ToUpper().Replace(" ", ""));
                        string judgeMac2 =
                            DeviceUtils.GetMacString(Config_Judge2TextBox.Text.ToUpper().Replace(" ", ""));

                        if (DeviceUtils.isAvailable(judgeMac1))
                        {
                            sNList.Add(judgeMac1);
                            MainWindow.pMainWindow.judge1Device.setDeviceName(judgeMac1);
                            MainWindow.pMainWindow.judge1Device.SetEmpower(true);
                            MainWindow.pMainWindow.Dispatcher.Invoke((Action)delegate ()
                            {
                                MainWindow.pMainWindow.Judge1StatusCanvas.Opacity = 1;
                            });
                            var info = new DeviceInfo() { Id = judgeMac1, DeviceType = IOUtils.GetVaule("DeviceTypeJudge") };
                            MatchRoundRuleDetermineContext.Instance.deviceInfos.Add(info);
                        }
                        else
                        {
                            MainWindow.pMainWindow.judge1Device.SetEmpower(false);
                        }

                        if (DeviceUtils.isAvailable(judgeMac2))
                        {
                            sNList.Add(judgeMac2);

                            MainWindow.pMainWindow.judge2Device.setDeviceName(judgeMac2);
                            MainWindow.pMainWindow.judge2Device.SetEmpower(true);
                            MainWindow.pMainWindow.Dispatcher.Invoke((Action)delegate ()
                            {
                                MainWindow.pMainWindow.Judge2StatusCanvas.Opacity = 1;
                            });
                            var info = new DeviceInfo() { Id = judgeMac2, DeviceType = IOUtils.GetVaule("DeviceTypeJudge") };
                            MatchRoundRuleDetermineContext.Instance.deviceInfos.Add(info);

                        }
                        else
                        {
                            MainWindow.pMainWindow.judge2Device.SetEmpower(false);
                        }
                        MatchRoundRuleDetermineContext.Instance.newMatchConfig.match_or_practise = 0;
                    }
                    else if (Config_JudgesSelectCombobox.Text == "3")
                    {
                        MainWindow.pMainWindow.judgeCounts = 3;
                        string judgeMac1 =
                            DeviceUtils.GetMacString(Config_Judge1TextBox.Text.ToUpper().Replace(" ", ""));

                        string judgeMac2 =
                            DeviceUtils.GetMacString(Config_Judge2TextBox.Text.ToUpper().Replace(" ", ""));

                        string judgeMac3 =
                            DeviceUtils.GetMacString(Config_Judge3TextBox.Text.ToUpper().Replace(" ", ""));

                        if (DeviceUtils.isAvailable(judgeMac1))
                        {
                            sNList.Add(judgeMac1);
                            MainWindow.pMainWindow.judge1Device.setDeviceName(judgeMac1);
                            MainWindow.pMainWindow.judge1Device.SetEmpower(true);
                            MainWindow.pMainWindow.Dispatcher.Invoke((Action)delegate ()
                            {
                                MainWindow.pMainWindow.Judge1StatusCanvas.Opacity = 1;
                            });
                            var info = new DeviceInfo() { Id = judgeMac1, DeviceType = IOUtils.GetVaule("DeviceTypeJudge") };
                            MatchRoundRuleDetermineContext.Instance.deviceInfos.Add(info);
                        }
                        else
                        {
                            MainWindow.pMainWindow.judge1Device.SetEmpower(false);
                        }

                        if (DeviceUtils.isAvailable(judgeMac2))
                        {
                            sNList.Add(judgeMac2);

                            MainWindow.pMainWindow.judge2Device.setDeviceName(judgeMac2);
                            MainWindow.pMainWindow.judge2Device.SetEmpower(true);
                            MainWindow.pMainWindow.Dispatcher.Invoke((Action)delegate ()
                            {
                                MainWindow.pMainWindow.Judge2StatusCanvas.Opacity = 1;
                            });
                            var info = new DeviceInfo() { Id = judgeMac2, DeviceType = IOUtils.GetVaule("DeviceTypeJudge") };
                            MatchRoundRuleDetermineContext.Instance.deviceInfos.Add(info);

                        }
                        else
                        {
                            MainWindow.pMainWindow.judge2Device.SetEmpower(false);
                        }
                        if (DeviceUtils.isAvailable(judgeMac3))
                        {
                            sNList.Add(judgeMac3);
                            MainWindow.pMainWindow.judge3Device.setDeviceName(judgeMac3);
                            MainWindow.pMainWindow.judge3Device.SetEmpower(true);
                            MainWindow.pMainWindow.Dispatcher.Invoke((Action)delegate ()
                            {
                                MainWindow.pMainWindow.Judge3StatusCanvas.Opacity = 1;
                            });
                            var info = new DeviceInfo() { Id = judgeMac3, DeviceType = IOUtils.GetVaule("DeviceTypeJudge") };
                            MatchRoundRuleDetermineContext.Instance.deviceInfos.Add(info);
                        }
                        else
                        {
                            MainWindow.pMainWindow.judge3Device.SetEmpower(false);
                        }
                        MatchRoundRuleDetermineContext.Instance.newMatchConfig.match_or_practise = 0;
                    }
                    else
                    {
                        MatchRoundRuleDetermineContext.Instance.newMatchConfig.match_or_practise = 1;
                    }
                    #endregion
                    //第二组的设备
                    if (HeadDisEnableGroup2CheckBox.IsChecked == false && BodyDisEnableGroup2CheckBox.IsChecked == false)
                    {
                        // The group-2 body serials are registered only while the group-2 body
                        // canvas is enabled.
                        if (BodybleCanvas2.IsEnabled)
                        {
                            string blueBodyMac = DeviceUtils.GetMacString(Config_BlueBodyGroup2TextBox.Text.ToUpper().Replace(" ", ""));
                            string redBodyMac = DeviceUtils.GetMacString(Config_RedBodyGroup2TextBox.Text.ToUpper().Replace(" ", ""));
                            if (DeviceUtils.isAvailable(blueBodyMac))
                            {
                                sNList.Add(blueBodyMac);
                                MainWindow.pMainWindow.blueBodyDevice2.setDeviceName(blueBodyMac);
                                MainWindow.pMainWindow.blueBodyDevice2.SetEmpower(true);
                                MainWindow.pMainWindow.Dispatcher.Invoke((Action)delegate ()
                                {
                                    MainWindow.pMainWindow.BlueBodyStatusCanvas2.Opacity = 1;
                                });
                                var info = new DeviceInfo() { Id = blueBodyMac, DeviceType = IOUtils.GetVaule("DeviceTypeBody") };
                                MatchRoundRuleDetermineContext.Instance.deviceInfos.Add(info);
                                MainWindow.DeviceCounts++;
                            }
                            else
                            {
                                MainWindow.pMainWindow.blueBodyDevice2.SetEmpower(false);
                            }

                            if (DeviceUtils.isAvailable(redBodyMac))
                            {
                                sNList.Add(redBodyMac);
                                MainWindow.pMainWindow.redBodyDevice2.setDeviceName(redBodyMac);
                                MainWindow.pMainWindow.redBodyDevice2.SetEmpower(true);
                                MainWindow.pMainWindow.Dispatcher.Invoke((Action)delegate ()
                                {
                                    MainWindow.pMainWindow.RedBodyStatusCanvas2.Opacity = 1;
                                });
                                var info = new DeviceInfo() { Id = redBodyMac, DeviceType = IOUtils.GetVaule("DeviceTypeBody") };
                                MatchRoundRuleDetermineContext.Instance.deviceInfos.Add(info);
                                MainWindow.DeviceCounts++;
                            }
                            else
                            {
                                MainWindow.pMainWindow.redBodyDevice2.SetEmpower(false);
                            }
                        }
                        if (HeadblueCanvas2.IsEnabled)
                        {
                            string blueHeadMac = DeviceUtils.GetMacString(Config_BlueHeadGroup2TextBox.Text.ToUpper().Replace(" ", ""));
                            string redHeadMac = DeviceUtils.GetMacString(Config_RedHeadGroup2TextBox.Text.ToUpper().Replace(" ", ""));
                            if (DeviceUtils.isAvailable(blueHeadMac))
                            {
                                sNList.Add(blueHeadMac);
                                MainWindow.pMainWindow.blueHeadDevice2.setDeviceName(blueHeadMac);
                                MainWindow.pMainWindow.blueHeadDevice2.SetEmpower(true);
                                MainWindow.pMainWindow.Dispatcher.Invoke((Action)delegate ()
                                {
                                    MainWindow.pMainWindow.BlueHeadStatusCanvas2.Opacity = 1;
                                });
                                var info = new DeviceInfo() { Id = blueHeadMac, DeviceType = IOUtils.GetVaule("DeviceTypeHead") };
                                MatchRoundRuleDetermineContext.Instance.deviceInfos.Add(info);
                                MainWindow.DeviceCounts++;
                            }
                            else
                            {
                                MainWindow.pMainWindow.blueHeadDevice2.SetEmpower(false);
                            }

                            if (DeviceUtils.isAvailable(redHeadMac))
                            {
                                sNList.Add(redHeadMac);
                                MainWindow.pMainWindow.redHeadDevice2.setDeviceName(redHeadMac);
                                MainWindow.pMainWindow.redHeadDevice2.SetEmpower(true);
                                MainWindow.pMainWindow.Dispatcher.Invoke((Action)delegate ()
                                {
                                    MainWindow.pMainWindow.RedHeadStatusCanvas2.Opacity = 1;
                                });
                                var info = new DeviceInfo() { Id = redHeadMac, DeviceType = IOUtils.GetVaule("DeviceTypeHead") };
                                MatchRoundRuleDetermineContext.Instance.deviceInfos.Add(info);
                                MainWindow.DeviceCounts++;
                            }
                            else
                            {
                                MainWindow.pMainWindow.redHeadDevice2.SetEmpower(false);
                            }
                        }

                        // The main window's group-2 button is enabled after this pass even if no
                        // group-2 serial was valid.
                        MainWindow.pMainWindow.Dispatcher.Invoke((Action)delegate ()
                        {
                            MainWindow.pMainWindow.rdbtnGroup2.IsEnabled = true;
                        });
                    }

                    // Set after every pass, however many serials were valid.
                    MainWindow.IsHaveSensor = true;


                    // The active "use" devices are rebound to whichever group the main window has
                    // selected, so scoring reads from group 1 or group 2.
                    if (MainWindow.pMainWindow.isGroup1)
                    {
                        MainWindow.pMainWindow.blueUseBodyDevice.Set(MainWindow.pMainWindow.blueBodyDevice1);
                        MainWindow.pMainWindow.blueUseHeadDevice.Set(MainWindow.pMainWindow.blueHeadDevice1);
                        MainWindow.pMainWindow.redUseBodyDevice.Set(MainWindow.pMainWindow.redBodyDevice1);
                        MainWindow.pMainWindow.redUseHeadDevice.Set(MainWindow.pMainWindow.redHeadDevice1);
                    }
                    else
                    {
                        MainWindow.pMainWindow.blueUseBodyDevice.Set(MainWindow.pMainWindow.blueBodyDevice2);
                        MainWindow.pMainWindow.blueUseHeadDevice.Set(MainWindow.pMainWindow.blueHeadDevice2);
                        MainWindow.pMainWindow.redUseBodyDevice.Set(MainWindow.pMainWindow.redBodyDevice2);
                        MainWindow.pMainWindow.redUseHeadDevice.Set(MainWindow.pMainWindow.redHeadDevice2);
                    }

                    // DeviceCount includes the judges while DeviceCounts does not; for example
                    // four valid sensors and three valid judges give DeviceCount 7 and
                    // DeviceCounts 4.
                    MainWindow.DeviceCount = sNList.Count;

                    // Each serial is sent to the receiver with the "a52409" prefix; this is the
                    // step that registers the sensor.
                    foreach (var s in sNList)
                    {
                        var isEq = ChangeControlStatus.ConnectEqu(1, s);
                        ProtocolResolve.WriteToPort(MainWindow.matchPort, "a52409" + s);
                    }
                    // Activation runs once, with the whole list, after every serial has been
                    // written.
                    DeviceUtils.ActivationDevice(sNList);
                }
            }
            catch (Exception ex)
            {
                // Any failure is only logged; serials registered before the failure stay in
                // sNList.
                Log.Error(MatchException.GetError(ex));
            }
        }

        /// <summary>
        /// Blocks its caller in a loop with one-second sleeps, so calling it on the UI thread would
        /// freeze the window. Each pass reads the main window's bars through its dispatcher.
        /// </summary>
        public void Sheibei()
        {
            // This polls once a second until the selected group's four sensors all show power
            // above 0. It then cancels the shared static token, which stops it on the next pass.
            while (true)
            {
                if (token.IsCancellationRequested)
                    return;

                MainWindow.pMainWindow.Dispatcher.Invoke((Action)delegate ()
                {

                    if (MainWindow.pMainWindow.rdbtnGroup1.IsChecked == true)
                    {
                        if (MainWindow.pMainWindow.blueBodyPowerProgressBar.Value > 0 &&
                            MainWindow.pMainWindow.blueHeadPowerProgressBar.Value > 0 &&
                            MainWindow.pMainWindow.redBodyPowerProgressBar.Value > 0 &&
                            MainWindow.pMainWindow.redHeadPowerProgressBar.Value > 0)
                        {
                            // The start button is enabled only when Sstatgame is also true; for
                            // example all four bars above 0 with Sstatgame false still leaves it
                            // disabled.
                            MainWindow.pMainWindow.Sstatus = true;
                            if (MainWindow.pMainWindow.Sstatus && MainWindow.pMainWindow.Sstatgame)
                            {
                                MainWindow.pMainWindow.StartGameButton.IsEnabled = true;
                            }
                            else
                            {
                                MainWindow.pMainWindow.StartGameButton.IsEnabled = false;
                            }
                            // The cancel happens inside the dispatcher call; the loop sees it on
                            // its next check, after the sleep.
                            tokenSource.Cancel();
                        }
                        else
                        {
                            // A bar at 0 clears only Sstatus; the start button keeps whatever
                            // state it had.
                            MainWindow.pMainWindow.Sstatus = false;
                        }

                    }
                    else if (MainWindow.pMainWindow.rdbtnGroup2.IsChecked == true)
                    {
                        // Same test for the group-2 bars. With neither group button checked,
                        // nothing changes and the loop keeps polling.
                        if (MainWindow.pMainWindow.redBodyPowerProgressBar2.Value > 0 &&
                            MainWindow.pMainWindow.redHeadPowerProgressBar2.Value > 0 &&
                            MainWindow.pMainWindow.blueBodyPowerProgressBar2.Value > 0 &&
                            MainWindow.pMainWindow.blueHeadPowerProgressBar2.Value > 0)
                        {
                            MainWindow.pMainWindow.Sstatus = true;
                            if (MainWindow.pMainWindow.Sstatus && MainWindow.pMainWindow.Sstatgame)
                            {
                                MainWindow.pMainWindow.StartGameButton.IsEnabled = true;
                            }
                            else
                            {
                                MainWindow.pMainWindow.StartGameButton.IsEnabled = false;
                            }
                            tokenSource.Cancel();
                        }
                        else
                        {
                            MainWindow.pMainWindow.Sstatus = false;
                        }
                    }

                });
                Thread.Sleep(1000);
            }
        }
        private void HeartTimeStart()
        {
            // Blocks the calling thread for ten seconds and does nothing else.
            Thread.Sleep(10000);
        }
        /// <summary>
        ///     按钮延时启用
        /// </summary>
        /// <param name="milliSecond"></param>
        public void DelayToChangeStatus(int milliSecond)
        {
            int i = Environment.TickCount;
            // This is a busy-wait on the calling thread. Math.Abs keeps the elapsed time positive
            // when TickCount wraps past int.MaxValue.
            while (Math.Abs(Environment.TickCount - i) < milliSecond)
            {
            }

            // These control updates run on the calling thread, so this overload has to run on the
            // UI thread. It sets the label to Connect, while the parameterless overload sets
            // RefreshStatus.
            Config_EquConnectButton.IsEnabled = true;
            Config_EquConnectButton.Content = TryFindResource("Connect").ToString();
        }

        /// <summary>
        /// Runs on its own thread, started by Config_Click. It sleeps for five seconds and then
        /// updates the button through the window's dispatcher; any exception is swallowed.
        /// </summary>
        public void DelayToChangeStatus()
        {
            try
            {
                Thread.Sleep(5000);
                Dispatcher.Invoke((Action)delegate ()
                {
                    Config_EquConnectButton.IsEnabled = true;
                    Config_EquConnectButton.Content = TryFindResource("RefreshStatus").ToString();
                });
            }
            catch (Exception)
            {
            }
        }

        #endregion

        #region 裁判界面修改参数

        /// <summary>
        ///     修改裁判数，对应刷新配置界面的裁判状态
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Config_JudgesSelectCombobox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // SelectedItem is null when the list is reset, and ToString would throw. Closing the
            // devices of judges beyond the new count stops their input right away.
            if (Config_JudgesSelectCombobox.SelectedItem.ToString() == "0")
            {
                // Each branch first recolours the three judge bars, then shows rows 1 to N, saves
                // N and closes the judge devices above N. Raising the count only shows the rows;
                // the added judges are paired on the next Config_Click.
                InitProgressBarBackground();

                Judge1Canvas.Visibility = Visibility.Hidden;
                Judge2Canvas.Visibility = Visibility.Hidden;
                Judge3Canvas.Visibility = Visibility.Hidden;
                // The count is stored as text, the same form Init and Config_Click compare
                // against.
                SelreLin.ConfigFile.Equipment.Default.JudgesCount = 0.ToString();

                MainWindow.pMainWindow.judge1Device.close();
                MainWindow.pMainWindow.judge2Device.close();
                MainWindow.pMainWindow.judge3Device.close();
            }
            else if (Config_JudgesSelectCombobox.SelectedItem.ToString() == "1")
            {
                InitProgressBarBackground();

                Judge1Canvas.Visibility = Visibility.Visible;
                Judge2Canvas.Visibility = Visibility.Hidden;
                Judge3Canvas.Visibility = Visibility.Hidden;
                SelreLin.ConfigFile.Equipment.Default.JudgesCount = 1.ToString();

                MainWindow.pMainWindow.judge2Device.close();
                MainWindow.pMainWindow.judge3Device.close();
            }
            else if (Config_JudgesSelectCombobox.SelectedItem.ToString() == "2")
            {
                InitProgressBarBackground();

                Judge1Canvas.Visibility = Visibility.Visible;
                Judge2Canvas.Visibility = Visibility.Visible;
                Judge3Canvas.Visibility = Visibility.Hidden;
                SelreLin.ConfigFile.Equipment.Default.JudgesCount = 2.ToString();

                MainWindow.pMainWindow.judge3Device.close();
            }
            else if (Config_JudgesSelectCombobox.SelectedItem.ToString() == "3")
            {
                InitProgressBarBackground();

                Judge1Canvas.Visibility = Visibility.Visible;
                Judge2Canvas.Visibility = Visibility.Visible;
                Judge3Canvas.Visibility = Visibility.Visible;
                SelreLin.ConfigFile.Equipment.Default.JudgesCount = 3.ToString();
            }
            // The count is saved on every change, before the user presses connect.
            SelreLin.ConfigFile.Equipment.Default.Save();
        }

        /// <summary>
        ///     初始化进度条
        /// </summary>
        private void InitProgressBarBackground()
        {
            // Each bar gets its own new brush of the same colour.
            judge1PowerProgressBar_.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#FF3037"));
            judge2PowerProgressBar_.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#FF3037"));
            judge3PowerProgressBar_.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#FF3037"));
        }
        #endregion 裁判界面修改参数
        #region 其他设置

        /// <summary>
        /// Opens the other-settings tab.
        /// </summary>
        private void OtherSetButton_Click(object sender, RoutedEventArgs e)
        {
            InitTitleButton();
            OtherSetButton.IsEnabled = false;
            OtherSetBorder.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Opens the shortcut-key tab.
        /// </summary>
        private void ShortcutKeyButton_Click(object sender, RoutedEventArgs e)
        {
            InitTitleButton();
            ShortcutKeyButton.IsEnabled = false;
            ShortcutKeyBorder.Visibility = Visibility.Visible;
        }
        #endregion

        #region 比赛存档信息

        /// <summary>
        ///     加载数据
        /// </summary>
        /// <returns></returns>
        private List<LogMatch> BindGridView()
        {
            // The three filters are trimmed but compared as whole strings with exact case; for
            // example a filter "A" does not list a match whose athlete is "AB".
            string matnumber = MatchPid.Text.Trim();
            string athletename = AthleteName.Text.Trim();
            string begintime = BeginTime.Text.Trim();

            // The result rows are put into a DataView and copied into a new table; the loop reads
            // only that copy.
            var matchResultInfo = functionManagerService.GetPersonalMatchResult().AsEnumerable();
            List<LogMatch> mInfos = null;
            DataTable dv = matchResultInfo.AsDataView().ToTable();
            if (dv.Rows.Count > 0)
            {
                mInfos = new List<LogMatch>();
                for (int i = 0; i < dv.Rows.Count; i++)
                {
                    // All three filters empty lists every row. In the mixed cases the athlete name
                    // may be either the blue or the red athlete's.
                    if (matnumber == "" && athletename == "" && begintime == "")
                    {
                        var newInfo = new LogMatch
                        {
                            pid = int.Parse(dv.Rows[i]["id"].ToString()),
                            beginTime = dv.Rows[i]["MatchStartTime"].ToString(),
                            matchNumber = dv.Rows[i]["MatchNumber"].ToString(),
                            redAthleteName = dv.Rows[i]["RedAthleteName"].ToString(),
                            blueAthleteName = dv.Rows[i]["BlueAthleteName"].ToString(),
                            score = dv.Rows[i]["BHScore"].ToString()
                        };
                        mInfos.Add(newInfo);
                    }
                    else if (matnumber != "" && athletename != "" && begintime != "")
                    {
                        if (dv.Rows[i]["MatchNumber"].ToString() == matnumber &&
                            (dv.Rows[i]["BlueAthleteName"].ToString() == athletename
                            || dv.Rows[i]["RedAthleteName"].ToString() == athletename) && begintime == dv.Rows[i]["MatchStartTime"].ToString())
                        {
                            var newInfo = new LogMatch
                            {
                                pid = int.Parse(dv.Rows[i]["id"].ToString()),
                                beginTime = dv.Rows[i]["MatchStartTime"].ToString(),
                                matchNumber = dv.Rows[i]["MatchNumber"].ToString(),
                                redAthleteName = dv.Rows[i]["RedAthleteName"].ToString(),
                                blueAthleteName = dv.Rows[i]["BlueAthleteName"].ToString(),
                                score = dv.Rows[i]["BHScore"].ToString()
                            };
                            mInfos.Add(newInfo);
                        }
                    }
                    else if (matnumber != "" && athletename != "")
                    {
                        if (dv.Rows[i]["MatchNumber"].ToString() == matnumber &&
                            (dv.Rows[i]["BlueAthleteName"].ToString() == athletename || dv.Rows[i]["RedAthleteName"].ToString() == athletename))
                        {
                            var newInfo = new LogMatch
                            {
                                pid = int.Parse(dv.Rows[i]["id"].ToString()),
                                beginTime = dv.Rows[i]["MatchStartTime"].ToString(),
                                matchNumber = dv.Rows[i]["MatchNumber"].ToString(),
                                redAthleteName = dv.Rows[i]["RedAthleteName"].ToString(),
                                blueAthleteName = dv.Rows[i]["BlueAthleteName"].ToString(),
                                score = dv.Rows[i]["BHScore"].ToString()
                            };
                            mInfos.Add(newInfo);
                        }
                    }
                    else if (athletename != "" && begintime != "")
                    {
                        if (begintime == dv.Rows[i]["MatchStartTime"].ToString() &&
                            (dv.Rows[i]["BlueAthleteName"].ToString() == athletename || dv.Rows[i]["RedAthleteName"].ToString() == athletename))
                        {
                            var newInfo = new LogMatch
                            {
                                pid = int.Parse(dv.Rows[i]["id"].ToString()),
                                beginTime = dv.Rows[i]["MatchStartTime"].ToString(),
                                matchNumber = dv.Rows[i]["MatchNumber"].ToString(),
                                redAthleteName = dv.Rows[i]["RedAthleteName"].ToString(),
                                blueAthleteName = dv.Rows[i]["BlueAthleteName"].ToString(),
                                score = dv.Rows[i]["BHScore"].ToString()
                            };
                            mInfos.Add(newInfo);

                        }
                    }
                    else if (matnumber != "" && begintime != "")
                    {
                        if (dv.Rows[i]["MatchNumber"].ToString() == matnumber &&
                            begintime == dv.Rows[i]["MatchStartTime"].ToString())
                        {
                            var newInfo = new LogMatch
                            {
                                pid = int.Parse(dv.Rows[i]["id"].ToString()),
                                beginTime = dv.Rows[i]["MatchStartTime"].ToString(),
                                matchNumber = dv.Rows[i]["MatchNumber"].ToString(),
                                redAthleteName = dv.Rows[i]["RedAthleteName"].ToString(),
                                blueAthleteName = dv.Rows[i]["BlueAthleteName"].ToString(),
                                score = dv.Rows[i]["BHScore"].ToString()
                            };
                            mInfos.Add(newInfo);

                        }
                    }
                    else
                    {
                        if (dv.Rows[i]["MatchNumber"].ToString() == matnumber)
                        {
                            var newInfo = new LogMatch
                            {
                                pid = int.Parse(dv.Rows[i]["id"].ToString()),
                                beginTime = dv.Rows[i]["MatchStartTime"].ToString(),
                                matchNumber = dv.Rows[i]["MatchNumber"].ToString(),
                                redAthleteName = dv.Rows[i]["RedAthleteName"].ToString(),
                                blueAthleteName = dv.Rows[i]["BlueAthleteName"].ToString(),
                                score = dv.Rows[i]["BHScore"].ToString()
                            };
                            mInfos.Add(newInfo);
                        }
                        else if (dv.Rows[i]["BlueAthleteName"].ToString() == athletename ||
                                 dv.Rows[i]["RedAthleteName"].ToString() == athletename)
                        {
                            var newInfo = new LogMatch
                            {
                                pid = int.Parse(dv.Rows[i]["id"].ToString()),
                                beginTime = dv.Rows[i]["MatchStartTime"].ToString(),
                                matchNumber = dv.Rows[i]["MatchNumber"].ToString(),
                                redAthleteName = dv.Rows[i]["RedAthleteName"].ToString(),
                                blueAthleteName = dv.Rows[i]["BlueAthleteName"].ToString(),
                                score = dv.Rows[i]["BHScore"].ToString()
                            };
                            mInfos.Add(newInfo);
                        }
                        else
                        {
                            if (begintime == dv.Rows[i]["MatchStartTime"].ToString())
                            {
                                var newInfo = new LogMatch
                                {
                                    pid = int.Parse(dv.Rows[i]["id"].ToString()),
                                    beginTime = dv.Rows[i]["MatchStartTime"].ToString(),
                                    matchNumber = dv.Rows[i]["MatchNumber"].ToString(),
                                    redAthleteName = dv.Rows[i]["RedAthleteName"].ToString(),
                                    blueAthleteName = dv.Rows[i]["BlueAthleteName"].ToString(),
                                    score = dv.Rows[i]["BHScore"].ToString()
                                };
                                mInfos.Add(newInfo);
                            }
                        }
                    }
                }
            }

            // Returns null when the archive is empty, which leaves the grid with no items.
            return mInfos;
        }

        /// <summary>
        ///     比赛存档信息界面
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MatchLogButton_Click(object sender, RoutedEventArgs e)
        {
            // The export path is cleared and the grid reloaded with the current filters each time
            // the tab opens.
            InitTitleButton();
            savepath.Text = "";
            MatchLogButton.IsEnabled = false;
            MatchLogBorder.Visibility = Visibility.Visible;
            AduDataGrids.ItemsSource = BindGridView();
        }

        /// <summary>
        ///     力量调试界面
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UpdateButton_Click(object sender, RoutedEventArgs e)
        {
            // Opens the strength tuning panel.
            InitTitleButton();
            UpdateButton.IsEnabled = false;
            BStrengthTuning.Visibility = Visibility.Visible;
        }

        /// <summary>
        ///     启动员选择
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Qing_Checked(object sender, RoutedEventArgs e)
        {
            // The seat boxes are kept mutually exclusive by hand, because they are CheckBoxes
            // rather than RadioButtons.
            qing.IsChecked = true;
            hong.IsChecked = false;
            MainWindow.pMainWindow.xuzuo = true;
            // The seat is stored as the text "true" or "false" through IOUtils.SetValue.
            IOUtils.SetValue("xuzuo", "true");
        }

        private void Hong_Checked(object sender, RoutedEventArgs e)
        {
            hong.IsChecked = true;
            qing.IsChecked = false;
            MainWindow.pMainWindow.xuzuo = false;
            // Stores "false" through IOUtils.SetValue for the red seat.
            IOUtils.SetValue("xuzuo", "false");
        }

        #endregion

        #region 声音设置 开始前

        private void beforeStartButton_Click(object sender, RoutedEventArgs e)
        {
            // The dialog lists only mp3 and wav files; cancelling leaves every stored path
            // unchanged.
            var fileDialog = new Forms.OpenFileDialog
            {
                Filter = "声音文件(*.mp3;*.wav)|*.mp3;*.wav"
            };
            // Each chosen sound path is written to the label, the shared runtime context and the
            // persisted settings, so playback and later sessions use the same file.
            if (fileDialog.ShowDialog() == Forms.DialogResult.OK)
            {
                BeforeMatch.Content = fileDialog.FileName;
                MatchRoundRuleDetermineContext.Instance.soundsPath.BeforeStart = fileDialog.FileName;
                SoundFilePath.Default.BeforeStart = fileDialog.FileName;
                SoundFilePath.Default.Save();
            }
        }

        /// <summary>
        /// Same flow for the end-of-time sound, shown in WaitMatch and stored as EndOfTimePath.
        /// </summary>
        private void endOfTimeButton_Click(object sender, RoutedEventArgs e)
        {
            var fileDialog = new Forms.OpenFileDialog
            {
                Filter = "声音文件(*.mp3;*.wav)|*.mp3;*.wav"
            };
            if (fileDialog.ShowDialog() == Forms.DialogResult.OK)
            {
                WaitMatch.Content = fileDialog.FileName;
                MatchRoundRuleDetermineContext.Instance.soundsPath.EndOfTimePath = fileDialog.FileName;
                SoundFilePath.Default.EndOfTimePath = fileDialog.FileName;
                SoundFilePath.Default.Save();
            }
        }

        #endregion

        #region 声音设置 击中身体

        /// <summary>
        /// Same flow for the body-hit sound, shown in HitBody and stored as WhenBodyHitPath.
        /// </summary>
        private void whenBodyHitButton_Click(object sender, RoutedEventArgs e)
        {
            var fileDialog = new Forms.OpenFileDialog
            {
                Filter = "声音文件(*.mp3;*.wav)|*.mp3;*.wav"
            };
            if (fileDialog.ShowDialog() == Forms.DialogResult.OK)
            {
                HitBody.Content = fileDialog.FileName;
                MatchRoundRuleDetermineContext.Instance.soundsPath.WhenBodyHitPath = fileDialog.FileName;
                SoundFilePath.Default.WhenBodyHitPath = fileDialog.FileName;
                SoundFilePath.Default.Save();
            }
        }

        /// <summary>
        /// Same flow for the head-hit sound, shown in HitHead and stored as WhenHeadHitPath.
        /// </summary>
        private void whenHeadHitButton_Click(object sender, RoutedEventArgs e)
        {
            var fileDialog = new Forms.OpenFileDialog
            {
                Filter = "声音文件(*.mp3;*.wav)|*.mp3;*.wav"
            };
            if (fileDialog.ShowDialog() == Forms.DialogResult.OK)
            {
                HitHead.Content = fileDialog.FileName;
                MatchRoundRuleDetermineContext.Instance.soundsPath.WhenHeadHitPath = fileDialog.FileName;
                SoundFilePath.Default.WhenHeadHitPath = fileDialog.FileName;
                SoundFilePath.Default.Save();
            }
        }

        #endregion

        #region 声音设置 拳击
        
        /// <summary>
        /// Same flow for the punch sound, shown in LSoundPunch and stored as punchPath.
        /// </summary>
        private void BtnChooseSoundPunch_Click(object sender, RoutedEventArgs e)
        {
             var fileDialog = new Forms.OpenFileDialog
             {
                Filter = "声音文件(*.mp3;*.wav)|*.mp3;*.wav"
             };
             if (fileDialog.ShowDialog() == Forms.DialogResult.OK)
             {
                LSoundPunch.Content = fileDialog.FileName;
                MatchRoundRuleDetermineContext.Instance.soundsPath.punchPath = fileDialog.FileName;
                SoundFilePath.Default.punchPath = fileDialog.FileName;
                SoundFilePath.Default.Save();
             }
        }

        #endregion


        #region 声音设置 犯规

        /// <summary>
        /// Same flow for the penalty sound, shown in Foul and stored as WhenGameJeomPath.
        /// </summary>
        private void gamGeomButton_Click(object sender, RoutedEventArgs e)
        {
            var fileDialog = new Forms.OpenFileDialog
            {
                Filter = "声音文件(*.mp3;*.wav)|*.mp3;*.wav"
            };
            if (fileDialog.ShowDialog() == Forms.DialogResult.OK)
            {
                Foul.Content = fileDialog.FileName;
                MatchRoundRuleDetermineContext.Instance.soundsPath.WhenGameJeomPath = fileDialog.FileName;
                SoundFilePath.Default.WhenGameJeomPath = fileDialog.FileName;
                SoundFilePath.Default.Save();
            }
        }

        #endregion
        
        #region 声音设置 技术会议
        
        /// <summary>
        /// Same flow for the technical-meeting sound, shown in Consideration and stored as
        /// TechMettingPath.
        /// </summary>
        private void techMettingButton_Click(object sender, RoutedEventArgs e)
        {
            var fileDialog = new Forms.OpenFileDialog
            {
                Filter = "声音文件(*.mp3;*.wav)|*.mp3;*.wav"
            };
            if (fileDialog.ShowDialog() == Forms.DialogResult.OK)
            {
                Consideration.Content = fileDialog.FileName;
                MatchRoundRuleDetermineContext.Instance.soundsPath.TechMettingPath = fileDialog.FileName;
                SoundFilePath.Default.TechMettingPath = fileDialog.FileName;
                SoundFilePath.Default.Save();
            }
        }

        #endregion 

        #region 声音设置 最后10秒
        
        /// <summary>
        /// Same flow for the last-ten-seconds sound, shown in LblLast10Seconds and stored as
        /// Last10Seconds.
        /// </summary>
        private void BtnLast10Seconds_Click(object sender, RoutedEventArgs e)
        {
            var fileDialog = new Forms.OpenFileDialog
            {
                Filter = "声音文件(*.mp3;*.wav)|*.mp3;*.wav"
            };
            if (fileDialog.ShowDialog() == Forms.DialogResult.OK)
            {
                LblLast10Seconds.Content = fileDialog.FileName;
                MatchRoundRuleDetermineContext.Instance.soundsPath.Last10Seconds = fileDialog.FileName;
                SoundFilePath.Default.Last10Seconds = fileDialog.FileName;
                SoundFilePath.Default.Save();
            }
        }
        #endregion 声音设置 最后10秒

        #region 播放

        /// <summary>
        ///     用户点击声音配置界面的播放按钮时
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BeforeStartPlay_Click(object sender, RoutedEventArgs e)
        {
            // Each preview plays the path its label shows, and every preview button passes true as
            // the second argument.
            DeviceUtils.PlaySounds(BeforeMatch.Content.ToString(), true);
        }

        private void EndOfTimePlay_Click(object sender, RoutedEventArgs e)
        {
            DeviceUtils.PlaySounds(WaitMatch.Content.ToString(), true);
        }

        private void WhenBodyHitPlay_Click(object sender, RoutedEventArgs e)
        {
            DeviceUtils.PlaySounds(HitBody.Content.ToString(), true);
        }

        private void WhenHeadHitPlay_Click(object sender, RoutedEventArgs e)
        {
            DeviceUtils.PlaySounds(HitHead.Content.ToString(), true);
        }

        private void BtnSoundPunchPlay_Click(object sender, RoutedEventArgs e)
        {
            DeviceUtils.PlaySounds(LSoundPunch.Content.ToString(), true);
        }

        private void GamGeomPlay_Click(object sender, RoutedEventArgs e)
        {
            DeviceUtils.PlaySounds(Foul.Content.ToString(), true);
        }

        private void TechMettingPlay_Click(object sender, RoutedEventArgs e)
        {
            DeviceUtils.PlaySounds(Consideration.Content.ToString(), true);
        }

        private void BtnLast10SecondsPlay_Click(object sender, RoutedEventArgs e)
        {
            DeviceUtils.PlaySounds(LblLast10Seconds.Content.ToString(), true);
        }

        #endregion
        #region 分辨率设置

        /// <summary>
        ///     分辨率改变事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ComboBox_SelectionChanged(object sender, RoutedEventArgs e)
        {
            // The items are the plain strings added in Init, such as "1280*768".
            string resolution = qunping.SelectedItem.ToString();

            // The second group also takes one character after the digits; for "1280*768" the last
            // digit is a digit, so the result is 1280 and 768.
            string strerror1 = "(\\d+)\\D+(\\d+.)";
            Regex re = new Regex(strerror1);
            Match ma = re.Match(resolution);
            // When the text does not match, widthw and heighth keep their previous values and are
            // still copied to the main window.
            if (ma.Length > 0)
            {
                widthw = int.Parse(ma.Groups[1].Value);
                heighth = int.Parse(ma.Groups[2].Value);
            }

            MainWindow.pMainWindow.widthw = widthw;
            MainWindow.pMainWindow.heighth = heighth;

            // Both sizes must be non-zero before the external screens are rebuilt.
            if (widthw != 0 && heighth != 0)
            {
                try
                {
                    // The external screens are rebuilt at the new size only in full-screen mode,
                    // and that path returns without showing the success message.
                    if (MainWindow.pMainWindow.fullScreenButton.Content.ToString() ==
                        TryFindResource("CloseFullScreen") as string)
                    {
                        // Each copy window is dequeued before it is closed; a failure is logged
                        // and stops the loop, leaving any remaining copies in the queue.
                        while (MatchWindowDataQueue.Instance.mainWindowCopies.Count > 0)
                        {
                            try
                            {
                                MainWindowScreen Teammop =
                                    MatchWindowDataQueue.Instance.mainWindowCopies.Dequeue();
                                Teammop.Close();
                            }
                            catch (Exception ex)
                            {
                                Log.Error(MatchException.GetError(ex));
                                break;
                            }
                        }

                        while (MatchWindowDataQueue.Instance.mainwindowScreenRed.Count > 0)
                        {
                            try
                            {
                                MainWindowScreenRed Teammop =
                                    MatchWindowDataQueue.Instance.mainwindowScreenRed.Dequeue();
                                Teammop.Close();
                            }
                            catch (Exception ex)
                            {
                                Log.Error(MatchException.GetError(ex));
                                break;
                            }
                        }
                        // New screen windows are created at the chosen size.
                        ExtraScreenDisplay.DisplayToAllScreen(widthw, heighth);
                        return;
                    }
                }
                catch (Exception ex)
                {
                    Log.Error(MatchException.GetError(ex));
                }
            }

            // Shown when not in full-screen mode, when a size is 0, or after a logged exception.
            MessageBox.Show("设置成功");
        }

        #endregion

        #region OVR监听设置

        /// <summary>
        /// Tests the next-match OVR address and, on success, saves it to OvrUrl.Default and
        /// publishes it in MatchRoundRuleDetermineContext. The WT path calls WTOVRManager.Status
        /// with the URL alone and also copies the number into MainWindow.wtMat; the other path
        /// pings with both URL and number and stores the number in the context. The button is
        /// re-enabled on every exit path.
        /// </summary>
        private void EventListenButton_Click(object sender, RoutedEventArgs e)
        {
            EventListenButton.IsEnabled = false;

            if (MainWindow.pMainWindow.isUseWTDataProtocol)
            {
                // Both boxes must be filled on both paths, although the WT status call uses only
                // the URL.
                if (OVRUrlNextMatchTextBox.Text != "" && OVRRNumberNextMatchTextBox.Text != "")
                {
                    try
                    {
                        int isConned = WTOVRManager.Status(OVRUrlNextMatchTextBox.Text);

                        // WT status treats 204 and 200 as connected. The other protocol accepts
                        // only 200.
                        if (isConned == 204 || isConned == 200)
                        {
                            OvrUrl.Default.NextMatchUrl = OVRUrlNextMatchTextBox.Text;
                            OvrUrl.Default.NextMatchRNumber = OVRRNumberNextMatchTextBox.Text;
                            OvrUrl.Default.Save();

                            MainWindow.wtMat = OVRRNumberNextMatchTextBox.Text;

                            MatchRoundRuleDetermineContext.Instance.ovr_HostUrl = OVRUrlNextMatchTextBox.Text;
                            MatchRoundRuleDetermineContext.Instance.IsConnectOVR = true;

                            MessageBox.Show(TryFindResource("ConnectSuccess").ToString() + " code: " + isConned, TryFindResource("Info").ToString(), MessageBoxButton.OK,
                                MessageBoxImage.Information);
                        }
                        else
                        {
                            MessageBox.Show(TryFindResource("ConnectFailed").ToString()  + " code: " + isConned);
                        }
                        EventListenButton.IsEnabled = true;
                    }
                    catch (Exception ex)
                    {
                        EventListenButton.IsEnabled = true;
                        Log.Error(MatchException.GetError(ex));
                    }
                }
                else
                {
                    MessageBox.Show("请输入OVR地址");
                    EventListenButton.IsEnabled = true;
                }

            }
            else
            {
                if (OVRUrlNextMatchTextBox.Text != "" && OVRRNumberNextMatchTextBox.Text != "")
                {
                    try
                    {
                        int isConned = OVRManager.Ping(OVRUrlNextMatchTextBox.Text, OVRRNumberNextMatchTextBox.Text);

                        if (200 == isConned)
                        {
                            OvrUrl.Default.NextMatchUrl = OVRUrlNextMatchTextBox.Text;
                            OvrUrl.Default.NextMatchRNumber = OVRRNumberNextMatchTextBox.Text;
                            OvrUrl.Default.Save();

                            MatchRoundRuleDetermineContext.Instance.ovr_HostUrl = OVRUrlNextMatchTextBox.Text;
                            MatchRoundRuleDetermineContext.Instance.ovr_NextMatchRNumber = OVRRNumberNextMatchTextBox.Text;
                            MatchRoundRuleDetermineContext.Instance.IsConnectOVR = true;

                            MessageBox.Show(TryFindResource("ConnectSuccess").ToString(), TryFindResource("Info").ToString(), MessageBoxButton.OK,
                                MessageBoxImage.Information);
                        }
                        else
                        {
                            // On the non-WT path IsConnectOVR is set true even when the ping
                            // fails.
                            MatchRoundRuleDetermineContext.Instance.IsConnectOVR = true;
                            MessageBox.Show(TryFindResource("ConnectFailed").ToString() + " code: " + isConned);
                        }
                        EventListenButton.IsEnabled = true;
                    }
                    catch (Exception ex)
                    {
                        EventListenButton.IsEnabled = true;
                        Log.Error(MatchException.GetError(ex));
                    }
                }
                else
                {
                    MessageBox.Show("请全部输入");
                    EventListenButton.IsEnabled = true;
                }
            }
        }

        private void EventListenButton_Copy_Click(object sender, RoutedEventArgs e)
        {
            var url = tbaddurl.Text;
            if (string.IsNullOrEmpty(url))
            {
                MessageBox.Show("请输入URL");
            }
            else
            {
                // Duplicates are checked against MainWindow.OvrEventList, not against the list
                // view, so a URL that only appears in the view is not caught.
                var activeOvr = MainWindow.OvrEventList.FirstOrDefault(r => r.url == url);
                // A URL already in the runtime list is rejected with a message and nothing is
                // added.
                if (activeOvr != null)
                {
                    MessageBox.Show("已存在该URL");
                }
                else
                {
                    // On the WT protocol a new address is added with isEnable false and no test;
                    // otherwise a single ping decides it, with 200 meaning enabled.
                    bool isEnable = false;
                    if (MainWindow.pMainWindow.isUseWTDataProtocol)
                    {

                    }
                    else
                    {
                        if (200 == OVRManager.Ping(url))
                        {
                            isEnable = true;
                        }
                        else
                        {
                            isEnable = false;
                        }
                    }

                    var newOvr = new OvrUrlContent()
                    {
                        desc = "URL",
                        url = url,
                        isEnable = isEnable
                    };
                    OvrListView.Items.Add(newOvr);
                    // The view, the database and the shared runtime list are all updated, so the
                    // three stay consistent within this session.
                    ovrUrlService.AddOvrUrl(newOvr.url);
                    MainWindow.OvrEventList.Add(newOvr);
                }
            }
        }

        /// <summary>
        /// The row's button carries its OvrUrlContent as DataContext. Entries are matched by URL
        /// text in both the runtime list and the view, and the last match in each list is the one
        /// removed. The connection from SQLiteHelper.GetCon is closed in finally; the database
        /// delete goes through ovrUrlService.
        /// </summary>
        private void btn_deleteUrl_Click(object sender, RoutedEventArgs e)
        {
            var con = SQLiteHelper.GetCon();
            try
            {
                var btn = sender as Button;
                var ovrUrl = btn.DataContext as OvrUrlContent;
                OvrUrlContent delUrl = null;
                foreach (var r in MainWindow.OvrEventList)
                {
                    if (r.url == ovrUrl.url)
                    {
                        delUrl = r;
                    }
                }
                if (delUrl != null)
                {
                    MainWindow.OvrEventList.Remove(delUrl);
                }
                OvrUrlContent view = null;
                foreach (var k in OvrListView.Items)
                {
                    var m = k as OvrUrlContent;
                    if (m.url == ovrUrl.url)
                    {
                        view = m;
                    }
                }

                if (view != null)
                {
                    OvrListView.Items.Remove(view);
                }
                // An exception before this call leaves the database row in place.
                ovrUrlService.DeleteOvrUrl(ovrUrl.url);
            }
            catch (Exception ex)
            {
                Log.Error(MatchException.GetError(ex));
            }
            finally
            {
                con.Close();
            }
        }

        /// <summary>
        /// The edit changes only the bound object in memory. For an address added in this session
        /// the same object is also in MainWindow.OvrEventList, so the edit reaches it; addresses
        /// loaded by Init are separate objects.
        /// </summary>
        private void txt_url_TextChanged(object sender, TextChangedEventArgs e)
        {
            var txt = sender as TextBox;
            var ovr = txt.DataContext as OvrUrlContent;
            ovr.url = txt.Text;
        }

        /// <summary>
        /// Does nothing when the match has no log rows. Otherwise each row is copied column by
        /// column, as text, into a parameter array, and the whole list goes both to InItLogTable
        /// and to CreateReportMatchLogPdf.
        /// </summary>
        private void LogOutPdf(int pid)
        {
            var pars = functionManagerService.SelectMatchLogByPid(pid);
            if (pars.Rows.Count > 0)
            {
                List<SQLiteParameter[]> sqlitePara = new List<SQLiteParameter[]>();
                SQLiteParameter[] data = null;
                for (int i = 0; i < pars.Rows.Count; i++)
                {
                    // Each log row becomes one parameter array with a null id. The report is
                    // written to the folder in savepath (chosen with Lujing_Click), or to MatchLog
                    // when none is chosen.
                    data = new SQLiteParameter[]
                    {
                            new SQLiteParameter("@id",null),
                            new SQLiteParameter("@p_id",pars.Rows[i]["p_id"].ToString()),
                            new SQLiteParameter("@EventTime",pars.Rows[i]["EventTime"].ToString()),
                            new SQLiteParameter("@Round",pars.Rows[i]["Round"].ToString()),
                            new SQLiteParameter("@RoundTime",pars.Rows[i]["RoundTime"].ToString()),
                            new SQLiteParameter("@Type",pars.Rows[i]["Type"].ToString()),
                            new SQLiteParameter("@JudgeNumber",pars.Rows[i]["JudgeNumber"].ToString()),
                            new SQLiteParameter("@JudgePoints",pars.Rows[i]["JudgePoints"].ToString()),
                            new SQLiteParameter("@EquHitType",pars.Rows[i]["EquHitType"].ToString()),
                            new SQLiteParameter("@EquHitLevel",pars.Rows[i]["EquHitLevel"].ToString()),
                            new SQLiteParameter("@FootLR",pars.Rows[i]["FootLR"].ToString()),
                            new SQLiteParameter("@BlueScore",pars.Rows[i]["BlueScore"].ToString()),
                            new SQLiteParameter("@RedScore",pars.Rows[i]["RedScore"].ToString()),
                            new SQLiteParameter("@Score",pars.Rows[i]["Score"].ToString()),
                            new SQLiteParameter("@NotRfid",pars.Rows[i]["NotRfid"].ToString())
                    };
                    sqlitePara.Add(data);
                }
                ProtocolResolve.CreateReportMatchLogPdf(pid, savepath.Text.Trim(), sqlitePara,
                    ProtocolResolve.InItLogTable(sqlitePara));
            }
        }

        /// <summary>
        /// Tests one listed address with the protocol-dependent call and sets isEnable on both the
        /// view object and the runtime entry with the same URL. The WT path accepts 200 or 204; the
        /// other path accepts only 200.
        /// </summary>
        private void btn_connectUrl_Click(object sender, RoutedEventArgs e)
        {
            var btn = sender as Button;
            var ovrUrl = btn.DataContext as OvrUrlContent;
            btn.IsEnabled = false;
            var thisUrl = MainWindow.OvrEventList.FirstOrDefault(r => r.url == ovrUrl.url);


            if (MainWindow.pMainWindow.isUseWTDataProtocol)
            {
                int isConned = WTOVRManager.Status(ovrUrl.url);
                if (isConned == 204 || isConned == 200)
                {
                    MessageBox.Show(TryFindResource("ConnectSuccess").ToString() + " code: " + isConned, TryFindResource("Info").ToString(), MessageBoxButton.OK,
                        MessageBoxImage.Information);
                    thisUrl.isEnable = true;
                    ovrUrl.isEnable = true;
                }
                else
                {
                    Console.WriteLine(isConned);
                    MessageBox.Show(TryFindResource("ConnectFailed").ToString());
                    thisUrl.isEnable = false;
                    ovrUrl.isEnable = false;
                }
            }
            else
            {
                if (200 == OVRManager.Ping(ovrUrl.url))
                {
                    MessageBox.Show(TryFindResource("ConnectSuccess").ToString(), TryFindResource("Info").ToString(), MessageBoxButton.OK,
                        MessageBoxImage.Information);
                    thisUrl.isEnable = true;
                    ovrUrl.isEnable = true;
                }
                else
                {
                    MessageBox.Show(TryFindResource("ConnectFailed").ToString());
                    thisUrl.isEnable = false;
                    ovrUrl.isEnable = false;
                }
            }
         

            btn.IsEnabled = true;
        }

        private void Button_Click_1(object sender, RoutedEventArgs e)
        {
            // The grid is emptied before the filtered list is bound.
            AduDataGrids.ItemsSource = null;
            AduDataGrids.ItemsSource = BindGridView();
        }

        private void SaveMatchLogButton_Click(object sender, RoutedEventArgs e)
        {
            // The row whose button was clicked (its DataContext), not whichever row is selected.
            var log = ((FrameworkElement)sender).DataContext as LogMatch;
            int pid = log.pid;
            LogOutPdf(pid);
            // An empty path is shown as the MatchLog folder under the current directory; the box
            // keeps that text, so later exports in this session pass it explicitly.
            if (savepath.Text.Trim() == "") savepath.Text = Environment.CurrentDirectory + "\\MatchLog\\";
            MessageBox.Show("导出成功:" + savepath.Text);
        }


        private void DeleteMatchLogButton_Click(object sender, RoutedEventArgs e)
        {
            var log = ((FrameworkElement)sender).DataContext as LogMatch;
            int pid = log.pid;

            // Deletes only the clicked match, then reloads the grid with the current filters.
            functionManagerService.DelMatchResult(pid);
            AduDataGrids.ItemsSource = BindGridView();
        }

        /// <summary>
        ///     改变日志保存路径
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Lujing_Click(object sender, RoutedEventArgs e)
        {
            // Cancelling the dialog leaves the export path unchanged.
            var folderlujing = new Forms.FolderBrowserDialog();
            try
            {
                if (folderlujing.ShowDialog() == Forms.DialogResult.OK)
                {
                    savepath.Text = folderlujing.SelectedPath;
                }
            }
            catch (Exception ex)
            {
                Log.Error(MatchException.GetError(ex));
            }
        }

        #endregion

        #region 设备列表静态选择

        /// <summary>
        /// Clicking either group-2 box copies its state to the other, so head and body of a group
        /// always toggle together, and group2status then updates both groups with the clicked box.
        /// </summary>
        private void BodyDisEnableGroup2CheckBox_Click(object sender, RoutedEventArgs e)
        {
            CheckBox a = sender as CheckBox;
            HeadDisEnableGroup2CheckBox.IsChecked = BodyDisEnableGroup2CheckBox.IsChecked;

            group2status(a);
        }

        private void HeadDisEnableGroup2CheckBox_Click(object sender, RoutedEventArgs e)
        {
            CheckBox a = sender as CheckBox;
            BodyDisEnableGroup2CheckBox.IsChecked = HeadDisEnableGroup2CheckBox.IsChecked;
            group2status(a);
        }

        /// <summary>
        /// Same pairing for group 1: the head box follows the body box before group2status runs.
        /// </summary>
        private void BodyDisEnableCheckBox_Click(object sender, RoutedEventArgs e)
        {
            CheckBox a = sender as CheckBox;
            HeadDisEnableCheckBox.IsChecked = BodyDisEnableCheckBox.IsChecked;
            group2status(a);
        }

        private void HeadDisEnableCheckBox_Click(object sender, RoutedEventArgs e)
        {
            CheckBox a = sender as CheckBox;
            BodyDisEnableCheckBox.IsChecked = HeadDisEnableCheckBox.IsChecked;
            group2status(a);
        }
        #endregion

        #region 修改器材

        /// <summary>
        /// 复制文件路径
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Copy_Click(object sender, RoutedEventArgs e)
        {
            // Copies the export path text, which is empty when no folder has been chosen.
            Clipboard.SetDataObject(savepath.Text.Trim());
        }

        /// <summary>
        ///     导入Excel
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ExcelButton_Click(object sender, RoutedEventArgs e)
        {
            // The window is modal and owned by this one; its result event fills the group-1
            // serials and starts a new connection.
            var macInfoWindow = new MacInfo(_container)
            {
                WindowStartupLocation = WindowStartupLocation.CenterOwner
            };
            macInfoWindow.sendMacResultToMacInfoWindow += macInfoWindow_SendMacResultToMacInfoWindow;
            macInfoWindow.Owner = this;
            macInfoWindow.ShowDialog();
        }

        /// <summary>
        /// Fills the four group-1 serials, selects group 1 on the main window and clears the device
        /// list and count before calling Config_Click, as the connect button does.
        /// </summary>
        private void macInfoWindow_SendMacResultToMacInfoWindow(object sender, MacResult e)
        {
            Config_BlueHeadTextBox.Text = e.BlueHeadMac;
            Config_RedHeadTextBox.Text = e.RedHeadMac;
            Config_BlueBodyTextBox.Text = e.BlueBodyMac;
            Config_RedBodyTextBox.Text = e.RedBodyMac;

            MainWindow.pMainWindow.rdbtnGroup1.IsChecked = true;
            MainWindow.deviceList.Clear();
            MainWindow.DeviceCount = 0;
            Config_Click();
        }

        /// <summary>
        /// 修改器材
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void EditButton_Click(object sender, RoutedEventArgs e)
        {
            // Opened without an owner and not modal, so this window stays usable while it is open.
            var editmacInfoWindow = new EditMacInfo(_container)
            {
                WindowStartupLocation = WindowStartupLocation.CenterOwner
            };
            editmacInfoWindow.Show();
        }

        #endregion

        #region 硬件值
        /// <summary>
        /// 选择硬件值
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tbhitvalue_Check1(object sender, RoutedEventArgs e)
        {
            // The setting is written first, then the main window refreshes its own display from
            // it.
            if (tbhitvalue.IsChecked == true)
            {
                MatchService.AppSettingHelper.UpdateSettingString("EnableHitValue", "1");
            }
            else
            {
                MatchService.AppSettingHelper.UpdateSettingString("EnableHitValue", "0");
            }
            MainWindow.pMainWindow.showHitvalue();
        }
        #endregion
        #region 裁判报警界面
        /// <summary>
        ///  选择启用
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tbalramvalue_Check1(object sender, RoutedEventArgs e)
        {
            // Only the stored setting changes; the judge alarm box is read back through
            // showJudgeAlarm.
            if (tbalram.IsChecked == true)
            {
                MatchService.AppSettingHelper.UpdateSettingString("JudgeAlarm", "1");
            }
            else
            {
                MatchService.AppSettingHelper.UpdateSettingString("JudgeAlarm", "0");
            }
        }
        #endregion
        #region 删除比赛记录
        private void DeleteMatchLogButton_Click2(object sender, RoutedEventArgs e)
        {
            // Deletes every row currently listed, so an active search filter limits what is
            // removed. An empty archive leaves no list to walk.
            foreach (var s in AduDataGrids.ItemsSource ?? new List<LogMatch>())
            {
                var log = s as LogMatch;
                int pid = log.pid;
                functionManagerService.DelMatchResult(pid);
            }

            AduDataGrids.ItemsSource = BindGridView();
        }
        #endregion
        #region 拳击设备配置
        //保证初始化过后再进行保存，否则会保存默认值
        private void Config_JudgesRuleSelectCombobox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // IsLoad blocks the save during construction, so the default selection does not
            // overwrite the stored PunchMode.
            if (IsLoad)
            {
                // The stored value is the Id 1 to 3 of the selected entry, written as text.
                AppSettingHelper.UpdateSettingString("PunchMode",
                    Config_JudgesRuleSelectCombobox.SelectedValue.ToString());
            }
        }
        #endregion
        #region 振动
        private void CbUseVibration_Checked(object sender, RoutedEventArgs e)
        {
            // The vibration setting is stored as "1"; ShowUseVibration reads it back.
            AppSettingHelper.UpdateSettingString("UseVibration", "1");
        }

        private void CbUseVibration_Unchecked(object sender, RoutedEventArgs e)
        {
            AppSettingHelper.UpdateSettingString("UseVibration", "0");
        }

        public void LockMatchClassification(bool lockFlag)
        {
            // The constructor passes MainWindow.wtIsMatchStart; true disables the classification
            // box and false enables it.
            if (lockFlag)
            {
                CbMatchClassification.IsEnabled = false;
            }
            else
            {
                CbMatchClassification.IsEnabled = true;
            }
        }

        #endregion
        #region 链接OVR接口
        private void CBUseWTDataProtocol_OnClick(object sender, RoutedEventArgs e)
        {

        }
        #endregion

        #region WT UDP
        private void BtnAddTVG_OnClick(object sender, RoutedEventArgs e)
        {
            var url = TbAddTVG.Text;
            if (string.IsNullOrEmpty(url))
            {
                MessageBox.Show("请输入广播地址");
            }
            else
            {
                // A duplicate is checked only against MainWindow.wtUDPUrlList. A new address takes
                // its supplier from the UDP supplier box and is added enabled, without a test, to
                // the view, the database and the runtime list.
                var activeOvr = MainWindow.wtUDPUrlList.FirstOrDefault(r => r.url == url);
                if (activeOvr != null)
                {
                    MessageBox.Show("已存在该广播地址");
                }
                else
                {
                    string supplier = CbUDPProtocolSupplier.SelectedItem.ToString();
                    bool isEnable = true;

                    var newWtURL = new WTUDPUrl()
                    {
                        desc = "URL",
                        url = url,
                        supplier = supplier,
                        isEnable = isEnable
                    };
                    LvWTURLList.Items.Add(newWtURL);
                    wtUDPUrlService.AddWTUDPUrl(newWtURL.url, newWtURL.supplier);
                    MainWindow.wtUDPUrlList.Add(newWtURL);
                }
            }
        }
        private void BtnTestWTUDPUrl_OnClick(object sender, RoutedEventArgs e)
        {
            // Builds the connection command and has the main window broadcast it; no result per
            // address is shown here.
            var cmdData = WTUDPBroadcast.ConnectionSend();
            MainWindow.pMainWindow.SendBroadcastToWTTVG(cmdData);
        }
        private void BtnDelWTUDPUrl_OnClick(object sender, RoutedEventArgs e)
        {
            // Same removal flow as btn_deleteUrl_Click, applied to the WT UDP list, its view and
            // wtUDPUrlService.
            var con = SQLiteHelper.GetCon();
            try
            {
                var btn = sender as Button;
                var wtURL = btn.DataContext as WTUDPUrl;
                WTUDPUrl delWTUrl = null;
                foreach (var r in MainWindow.wtUDPUrlList)
                {
                    if (r.url == wtURL.url)
                    {
                        delWTUrl = r;
                    }
                }

                if (delWTUrl != null)
                {
                    MainWindow.wtUDPUrlList.Remove(delWTUrl);
                }

                WTUDPUrl view = null;
                foreach (var k in LvWTURLList.Items)
                {
                    var m = k as WTUDPUrl;
                    if (m.url == wtURL.url)
                    {
                        view = m;
                    }
                }

                if (view != null)
                {
                    LvWTURLList.Items.Remove(view);
                }
                wtUDPUrlService.DeleteWTUDPUrl(wtURL.url);
            }
            catch (Exception ex)
            {
                Log.Error(MatchException.GetError(ex));
            }
            finally
            {
                con.Close();
            }
        }
        private void BtnDelWTUDP_OnClick(object sender, RoutedEventArgs e)
        {

        }

        private void BtnAddWTUDP_OnClick(object sender, RoutedEventArgs e)
        {

        }
        #endregion 

        #region 力量调试界面
        //成绩文本框只能输入数字
        private void TbStrengtVerifyInputContent(object sender, TextCompositionEventArgs e)
        {
            // Setting Handled to true drops the typed text. The input is usually one character at
            // a time, so in practice only digits and whitespace get through.
            e.Handled = !IsTbStrengtAllowed(e.Text);
        }

        private bool IsTbStrengtAllowed(string text)
        {
            // A single matching digit anywhere is enough, so "a1" passes.
            return string.IsNullOrWhiteSpace(text) || new Regex("[0-9]").IsMatch(text);
        }

        #endregion
        #region 拳击比赛设置
        private void CbUsePunch_Checked(object sender, RoutedEventArgs e)
        {
            // The static flag, the stored setting and the main window's punch label are updated
            // together.
            MainWindow.UsePunch = true;
            AppSettingHelper.UpdateSettingString("UsePunch", "1");
            MainWindow.pMainWindow.LblPunchShowHitLevel.Visibility = Visibility.Visible;
        }

        private void CbUsePunch_Unchecked(object sender, RoutedEventArgs e)
        {
            MainWindow.UsePunch = false;
            AppSettingHelper.UpdateSettingString("UsePunch", "0");
            MainWindow.pMainWindow.LblPunchShowHitLevel.Visibility = Visibility.Hidden;
        }
        private void CbUseDoubleGamJeom_Checked(object sender, RoutedEventArgs e)
        {
            // The static flag and the stored setting change together.
            MainWindow.UseDoubleGamJeom = true;
            AppSettingHelper.UpdateSettingString("UseDoubleGamJeom", "1");
        }

        private void CbUseDoubleGamJeom_Unchecked(object sender, RoutedEventArgs e)
        {
            MainWindow.UseDoubleGamJeom = false;
            AppSettingHelper.UpdateSettingString("UseDoubleGamJeom", "0");
        }

        private void CbTheBasisForJudgingADrawInTheCaseOfDoubleGamJeom_SelectionChanged(object sender,
            SelectionChangedEventArgs e)
        {
            ComboBox cb = sender as ComboBox;
            // The index is written even when it is -1; the main window field changes only for 0 or
            // 1.
            AppSettingHelper.UpdateSettingString("TheBasisForJudgingADrawInTheCaseOfDoubleGamJeom", cb.SelectedIndex.ToString());

            if (cb.SelectedIndex == 0)
            {
                MainWindow.pMainWindow.theBasisForJudgeDrawInTheCaseOfDoubleGamJeom = 0;
            }
            else if (cb.SelectedIndex == 1)
            {
                MainWindow.pMainWindow.theBasisForJudgeDrawInTheCaseOfDoubleGamJeom = 1;
            }
        }
        #endregion

        #region 其他设置

        private void CbDataProtocolSupplier_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ComboBox cb = sender as ComboBox;
            // The index is written first, even -1 when nothing is selected; the protocol flag
            // changes only for 0, 1 or 2, and is also stored as text through IOUtils.SetValue.
            AppSettingHelper.UpdateSettingString("DataProtocolSupplier", cb.SelectedIndex.ToString());
            // Index 0 (Waychamp) uses the non-WT path; 1 (WT) and 2 (KTA) both use the WT
            // protocol.
            if (cb.SelectedIndex == 0)
            {
                MainWindow.pMainWindow.isUseWTDataProtocol = false;
                IOUtils.SetValue("isUseWTDataProtocol", "false");
            }
            else if (cb.SelectedIndex == 1 || cb.SelectedIndex == 2)
            {
                MainWindow.pMainWindow.isUseWTDataProtocol = true;
                IOUtils.SetValue("isUseWTDataProtocol", "true");
            }
        }

        private void CbShowHitLevelOnlyTrunk_Checked(object sender, RoutedEventArgs e)
        {
            // The static flag and the setting are updated before the main window redraws its hit
            // levels.
            MainWindow.UseShowHitLevelOnlyTrunk = true;
            AppSettingHelper.UpdateSettingString("UseShowHitLevelOnlyTrunk", "1");
            MainWindow.pMainWindow.ShowHitLevelOnlyTrunk();
        }

        private void CbShowHitLevelOnlyTrunk_Unchecked(object sender, RoutedEventArgs e)
        {
            MainWindow.UseShowHitLevelOnlyTrunk = false;
            AppSettingHelper.UpdateSettingString("UseShowHitLevelOnlyTrunk", "0");
            MainWindow.pMainWindow.ShowHitLevelOnlyTrunk();
        }

        private void CbUDPProtocolSupplier_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ComboBox cb = sender as ComboBox;
            // The selected index is stored as the UDP supplier, even -1 when nothing is selected.
            AppSettingHelper.UpdateSettingString("UDPProtocolSupplier", cb.SelectedIndex.ToString());

            if (cb.SelectedIndex == 0)
            {
               
            }
        }

        #endregion

    }

}
