/*
 * Code-behind for a match-management window. Its menu buttons switch between panels, and most
 * panels reload their data from the injected services when opened. A match can reach the scorer in
 * several ways: a one-match fetch from a results server, a list fetch into the download grid (from
 * the online server, the WT server or a local database), the stored ready list, or a wizard of six
 * pages. The wizard collects contest, gender, stage, weight, athletes and round rules and saves
 * them through imatchService. The paths that start a match first fill
 * MatchRoundRuleDetermineContext.Instance, mostly through
 * matchManagerService.GetDefaultRulesRound, after which the code reads the converted match back as
 * newMatchConfig; they then raise sendNewMatchToMainWindow and close the window. The wizard keeps
 * its choices in public string fields and a page counter, and static fields here and on MainWindow
 * carry flag paths, WT ids, TV names and dialog selections between windows.
 */
using DMSkin;
using SelreLin.Communication.OVR.Context;
using SelreLin.Communication.WTOVR;
using SelreLin.Data.Core;
using SelreLin.IMatchService;
using SelreLin.MatchService;
using SelreLin.Model;
using SelreLin.Model.AppModel;
using SelreLin.Model.AppModel.WT;
using SelreLin.Model.AppModel.WT.Enum;
using SelreLin.Model.AppModel.WT.Match;
using SelreLin.Model.AppModel.WT.Match.Included;
using SelreLin.Model.DataContext;
using SelreLin.Untiy;
using SelreLin.Untiy.ControlByDynamic;
using SelreLin.Untiy.EventExt;
using SelreLin.Untiy.JsonExt;
using SelreLin.Untiy.LogExt;
using SelreLin.Untiy.StateExt;
using SelreLin.Untiy.UtilsExt;
using Microsoft.Practices.Unity;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace SelreLin.UI.MatchManagerWindow
{
    /// <summary>
    /// MatchManagerWindow.xaml 的交互逻辑
    /// </summary>
    public partial class MatchManagerWindow : DMSkinWindow
    {
        /// <summary>
        /// All seven service fields are resolved once in the constructor from the container it
        /// receives and are not reassigned afterwards. matchManagerService reads and writes the
        /// download and ready tables and provides GetDefaultRulesRound; after each call to it the
        /// window reads the converted match back from
        /// MatchRoundRuleDetermineContext.Instance.newMatchConfig.
        /// </summary>
        private IMatchManagerService matchManagerService;
        /// <summary>
        /// Athlete store for the configuration panel and the wizard. GetAthleteData lists every
        /// athlete or looks one up by numeric id, AddAthlete returns the refreshed list, and
        /// DelAthleteID removes one by id.
        /// </summary>
        private IAthleteService Iathlete;
        /// <summary>
        /// Used for the wizard's save (AddPersonalMatch takes cp and returns the new id), for
        /// loading and deleting ready matches by id or match number, and for marking a downloaded
        /// row once its match is stored.
        /// </summary>
        private lMatchService imatchService;
        /// <summary>
        /// Stage list shared by the wizard's stage buttons and the configuration panel's stage
        /// grid. InSages adds a stage by name and DelSages removes one by ID.
        /// </summary>
        private IStageManageService istageService;
        /// <summary>
        /// Flag store: abbreviation counts for duplicate checks, partial-text search for the
        /// suggestion lists, exact lookup when a flag box loses focus, and add, list and delete for
        /// the configuration panel.
        /// </summary>
        private IFlagMatchService iflagMatchService;
        /// <summary>
        /// Contest and weight data. listContest feeds the contest buttons and the contest grid, and
        /// listContwhere, filtered by contest and gender, feeds the weight buttons and the
        /// prefilled thresholds.
        /// </summary>
        private IContestWeightManage icontestWeightManage;
        /// <summary>
        /// Only GetPDefaultRoundConfig is called on it. The first row of that table supplies the
        /// wizard's default round rules and, in local mode, the timing of every downloaded match.
        /// </summary>
        private IFunctionManagerService functionManagerService; 
        /// <summary>
        /// Kept so the child dialogs opened from this window are built with the same container.
        /// </summary>
        private IUnityContainer _container;
        /// <summary>
        /// Every contest, loaded when the wizard starts in BiaoHao_Click. Pagenumber and
        /// Pagelistweicon read it, so it must be loaded before any page button is clicked; on null
        /// both of them throw.
        /// </summary>
        public List<WeightContent> listweicon;
        /// <summary>
        /// Raised from five places once a match is ready to start. The event arguments carry
        /// nothing set here. Each raise site first writes the match into
        /// MatchRoundRuleDetermineContext.Instance or MainWindow, then raises the event, then
        /// closes this window.
        /// </summary>
        public event SendNewMatchToMainWindow sendNewMatchToMainWindow;
        /// <summary>
        /// Static, so the flag paths outlive this window and are shared by every instance. They are
        /// set when a flag is picked from a suggestion list or found by exact match when a flag box
        /// loses focus. They are read when the wizard builds its configuration, and QingKong does
        /// not reset them.
        /// </summary>
        public static string blueFlagPath;
        public static string redFlagPath;
        /// <summary>
        /// Relative path of the image picked for a new flag, starting with a backslash. The flag
        /// commit button refuses to add a flag while it is empty. It is not cleared after a flag is
        /// added, so the next flag reuses the same image unless another is picked.
        /// </summary>
        private string flagImage = string.Empty;

        /// <summary>
        /// Signature of sendNewMatchToMainWindow. Every raise site passes this window and a freshly
        /// constructed MyEventArgs.
        /// </summary>
        public delegate void SendNewMatchToMainWindow(object sender, MyEventArgs e);

        /// <summary>
        /// 管理员的老办法
        /// </summary>
        /// <param name="container"></param>
        public MatchManagerWindow(IUnityContainer container)
        {
            // Set before InitializeComponent so the window opens centred.
            this.WindowStartupLocation = WindowStartupLocation.CenterScreen;
            InitializeComponent();
            functionManagerService = container.Resolve<IFunctionManagerService>();
            icontestWeightManage = container.Resolve<IContestWeightManage>();
            Iathlete = container.Resolve<IAthleteService>();
            matchManagerService = container.Resolve<IMatchManagerService>();
            imatchService = container.Resolve<lMatchService>();
            istageService = container.Resolve<IStageManageService>();
            iflagMatchService = container.Resolve<IFlagMatchService>();
            _container = container;
            // Fetching the next match is possible only while connected to the results server.
            if (MatchRoundRuleDetermineContext.Instance.IsConnectOVR)
            {
                GetOvrData.IsEnabled = true;
            }
            else
            {
                GetOvrData.IsEnabled = false;
            }
            IOUtils.SetLanguage(IOUtils.GetVaule("CurrentLanguage"), this);
            // MatchGetWay "0" means online results server, "2" means WT server, "1" means local
            // database. Only the local mode shows the path box. Any other value leaves all three
            // boxes unchecked and the path box visible.
            string swq = AppSettingHelper.GetSettingString("MatchGetWay");
            if (swq == "0")
            {
                this.qing.IsChecked = true;
                this.CbWTOVR.IsChecked = false;
                this.hong.IsChecked = false;
                this.tb_OVRDB.Visibility = Visibility.Hidden;
            }
            else if (swq == "2")
            {
                this.CbWTOVR.IsChecked = true;
                this.qing.IsChecked = false;
                this.hong.IsChecked = false;
                this.tb_OVRDB.Visibility = Visibility.Hidden;
            }
            else if (swq == "1")
            {
                this.hong.IsChecked = true;
                this.CbWTOVR.IsChecked = false;
                this.qing.IsChecked = false;
                this.tb_OVRDB.Visibility = Visibility.Visible;
            }
            // The stored path is loaded whatever the mode, so it is already in the box if the user
            // later switches to local mode and the box becomes visible.
            tb_OVRDB.Text = AppSettingHelper.GetSettingString("MatchGetWayOvrPath");
        }

        /// <summary>
        /// Current wizard page, from 1 to 7, and 0 until the wizard first starts. BiaoHao_Click and
        /// Close_Click reset it to 1. Next_Click and Step_Click move it and then call BuZhou to
        /// draw the result.
        /// </summary>
        public int page = 0;
        /// <summary>
        /// MatchNumber and matchName are copied, trimmed, from the first wizard screen's text boxes
        /// when the wizard starts.
        /// </summary>
        public string MatchNumber = "";
        public string matchName = "";
        /// <summary>
        /// Wizard choices, each kept as button text: Type is the contest, xing is the text of the
        /// clicked nan or nv button, Jie is the stage and zhong is the weight. An empty string
        /// means nothing is chosen yet; Next_Click checks this before moving on, and QingKong
        /// empties all of them.
        /// </summary>
        public string Type = "";
        public string xing = "";
        public string Jie = "";
        public string zhong = "";
        /// <summary>
        /// Id returned by imatchService.AddPersonalMatch for the last wizard save. Only a positive
        /// id lets the wizard reach page 7, where it becomes CURRENT_MATCH_ID and the
        /// configuration's own id.
        /// </summary>
        public int pid = 0;
        /// <summary>
        /// Filled field by field from the wizard on save. Every value written into it here is text,
        /// converted to numbers only when page 7 builds the configuration. The same instance is
        /// reused by later runs in this window and is not reset by QingKong.
        /// </summary>
        public ChuanPerMat cp = new ChuanPerMat();
        /// <summary>
        /// Weights for the chosen Type and xing, loaded each time page 4 is drawn and narrowed to
        /// the chosen weight on page 6. Null until page 4 has been shown once in this window.
        /// </summary>
        List<WeightContent> lf = null;

        private void AddConfig_FlagCommitButton_Click(object sender, RoutedEventArgs e)
        {
            // Both texts are trimmed, so blank or whitespace-only entries fail the check below and
            // fall to the else branch's message.
            string name = AddConfig_FlagNameTextBox.Text.Trim();
            string abbr = AddConfig_FlagAbbrTextBox.Text.Trim();
            // The flag image must be picked with the "..." button before a flag can be added.
            if (name != "" && abbr != "" && flagImage != "")
            {
                // A positive count means the abbreviation is already stored, so duplicates are
                // refused.
                if (iflagMatchService.SelFlagsWhere(abbr) > 0)
                {
                    MessageBox.Show("缩写以重复，请重新输入");
                }
                else
                {
                    // The new flag stores the trimmed name, the abbreviation used by the lookups
                    // and the relative image path. Selectguoqi then reloads the grid from storage
                    // so the new row appears.
                    FlagInfo flag = new FlagInfo();
                    flag.FlagName = name;
                    flag.FlagNameAbbr = abbr;
                    flag.path = flagImage;
                    this.iflagMatchService.AddFlagInfo(flag);
                    Selectguoqi();
                }
            }
            else
            {
                MessageBox.Show("请全部填写");
            }
        }

        private void AddConfigButton_Click(object sender, RoutedEventArgs e)
        {
            // KaiGUan hides every panel and re-enables every menu button. Only this button is then
            // disabled, which marks the active panel.
            KaiGUan();
            AddConfigButton.IsEnabled = false;
            // Opening this panel reloads four lists from storage each time: stages, flags,
            // contests and athletes.
            Stagelevel();
            this.Selectguoqi();
            this.Selectyuzhi();
            this.SelcAth();
            TianJia.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Hides every panel and re-enables every menu button. Each menu handler then disables its
        /// own button and shows its panel.
        /// </summary>
        public void KaiGUan()
        {
            OVE.Visibility = System.Windows.Visibility.Hidden;
            BiSai.Visibility = System.Windows.Visibility.Hidden;
            PeiZhi.Visibility = System.Windows.Visibility.Hidden;
            YiJingBiSai.Visibility = System.Windows.Visibility.Hidden;
            TianJia.Visibility = System.Windows.Visibility.Hidden;
            shou.Visibility = System.Windows.Visibility.Hidden;
            OVR.IsEnabled = true;
            b2.IsEnabled = true;
            NewMatchButton.IsEnabled = true;
            ReadyMatchButton.IsEnabled = true;
            AddConfigButton.IsEnabled = true;
        }

        private void AddConfig_ContestComboBox_DropDownClosed(object sender, EventArgs e)
        {
        }

        private void StartNewMatchFromAlReadyListView_DoubleClick(object sender, MouseButtonEventArgs e)
        {
            MatchConfiguration temp = AlReadyMatchListView.SelectedItem as MatchConfiguration;
            // Overwrites the shared list with only the entries whose match number equals the
            // selected one, so several ready entries sharing a number are all kept. The narrowed
            // list stays in the context after this window closes.
            MatchRoundRuleDetermineContext.Instance.matchConfigurations = MatchRoundRuleDetermineContext.Instance.matchConfigurations.Where(m => m.matchNumber == temp.matchNumber).ToList();//筛选
            MyEventArgs e1 = new MyEventArgs();
            // Raised after the shared list is narrowed, so handlers see only the chosen match
            // number's entries.
            sendNewMatchToMainWindow(this, e1);
            this.Close();
        }

        private void ReadyMatchButton_Click(object sender, RoutedEventArgs e)
        {
            KaiGUan();
            ReadyMatchButton.IsEnabled = false;
            YiJingBiSai.Visibility = Visibility.Visible;
            AlReadyMatchListView.ItemsSource = null;
            // The ready matches are read from storage every time the panel opens, so deletions and
            // edits made in the ready dialog show up.
            List<MatchConfiguration> list = matchManagerService.GetPersonalMatchAlready();
            this.DataContext = list;
            AlReadyMatchListView.ItemsSource = list;
            // The ready list is also stored in the shared context so other windows see the same
            // set.
            MatchRoundRuleDetermineContext.Instance.matchConfigurations = list;
        }

        private void B2_Click(object sender, RoutedEventArgs e)
        {
            KaiGUan();
            b2.IsEnabled = false;
            BiSai.Visibility = Visibility.Visible;
            AduDataGrids.ItemsSource = null;
            // Shows the download table as it is stored, without contacting any server.
            // Button_Click is the handler that fetches and refills it.
            List<MatchConfiguration> list = matchManagerService.GetPersonalMatchDownLoad();
            AduDataGrids.ItemsSource = list;
        }

        /// <summary>
        /// 获取OVR比赛
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param> 
        private void GetOvrMatch_Click(object sender, RoutedEventArgs e)
        {
            // Enabled before anything is fetched, so it stays enabled even when a branch below
            // returns early or throws. The OK handler then works with whatever the shared context
            // already holds.
            quedingbutton.IsEnabled = true;
            // The WT protocol reads one match from the WT server. Otherwise the next match for the
            // configured court is fetched in this application's own JSON shape.
            if (MainWindow.pMainWindow.isUseWTDataProtocol)
            {
                // This request sits outside the try, so an exception thrown while requesting
                // escapes the handler. The last argument lists the relationship names whose
                // records are expected in the response's included array, which the second loop
                // below searches.
                string atur = WTOVRManager.GetMatchById(
               MatchRoundRuleDetermineContext.Instance.ovr_HostUrl,
               MainWindow.wtMat,
               "available",
               "scheduled",
               "homeCompetitor,awayCompetitor,refereeAssignment,event,matchConfiguration");
                try
                {
                    //OVR请求失败
                    if (atur == "")
                    {
                        MessageBox.Show(this.TryFindResource("AdviceNetworkAbnormalityPleaseCheckTheNetwork").ToString());
                        return;
                    }

                    //反序列化以获取data
                    JObject root = JObject.Parse(atur);
                    // The explicit JArray cast throws if data is present but is not an array, and
                    // that also ends in the catch.
                    JArray data = (JArray)root["data"];
                    System.Console.WriteLine(data);
                    if (data == null)
                    {
                        MessageBox.Show(this.TryFindResource("AdviceNoMatchObtainedFromOVR").ToString());
                        return;
                    }
                    System.Console.WriteLine("111111111111111111");
                    JArray included = (JArray)root["included"];
                    System.Console.WriteLine(included);
                    System.Console.WriteLine("++++++++");
                    if (included == null)
                    {
                        MessageBox.Show(this.TryFindResource("AdviceNoMatchObtainedFromOVR").ToString());
                        return;
                    }
                    // Ids of the chosen match's related records, matched against the included
                    // entries below. An empty string means that relationship had no data.
                    string Blue = "";
                    string Red = "";
                    string MatchClassificationId = "";
                    string EventId = "";
                    // Holders for the one chosen match and its related records. Each is replaced
                    // by a deserialised copy when its record is found.
                    MatchData wMatchData = new MatchData();
                    MatchAthletes wHomeMatchAthletes = new MatchAthletes();
                    MatchAthletes wAwayMatchAthletes = new MatchAthletes();
                    MatchMatchConfigurations wMatchMatchConfigurations = new MatchMatchConfigurations();
                    MatchMatchEvents wMatchMatchEvents = new MatchMatchEvents();

                    foreach (var item in data)
                    {
                        System.Console.WriteLine(item);

                        // Each data entry is deserialised on its own. Entries before the first hit
                        // are read and dropped.
                        MatchData wd = JsonUtils.DeserializeJsonToObject<MatchData>(item.ToString());
                        // The DataProtocolSupplier setting picks the status to look for: 1 takes
                        // the first SCHEDULED match, 2 the first GETTING_READY one. The break
                        // keeps only the first hit. Any other value, or no hit, leaves the ids
                        // empty and the athletes as constructed, which ends at the check below.
                        if (int.Parse(AppSettingHelper.GetSettingString("DataProtocolSupplier")) == 1)
                        {
                            //匹配状态为SCHEDULED的比赛
                            if (wd.attributes.schedule.status == "SCHEDULED")
                            {
                                if (wd.relationships.homeCompetitor.data != null)
                                {
                                    Blue = wd.relationships.homeCompetitor.data.id;
                                }
                                if (wd.relationships.awayCompetitor.data != null)
                                {
                                    Red = wd.relationships.awayCompetitor.data.id;
                                }
                                // The configuration and event relationships are read without the
                                // null checks the competitors get. A match lacking either throws
                                // here, and the exception is only logged.
                                MatchClassificationId = wd.relationships.matchConfiguration.data.id;
                                EventId = wd.relationships.@event.data.id;
                                wMatchData = wd;
                                break;
                            }
                        }
                        else if (int.Parse(AppSettingHelper.GetSettingString("DataProtocolSupplier")) == 2)
                        {
                            //匹配状态为GETTING_READY的比赛
                            if (wd.attributes.schedule.status == "GETTING_READY")
                            {
                                if (wd.relationships.homeCompetitor.data != null)
                                {
                                    Blue = wd.relationships.homeCompetitor.data.id;
                                }
                                if (wd.relationships.awayCompetitor.data != null)
                                {
                                    Red = wd.relationships.awayCompetitor.data.id;
                                }
                                MatchClassificationId = wd.relationships.matchConfiguration.data.id;
                                EventId = wd.relationships.@event.data.id;
                                wMatchData = wd;
                                break;
                            }
                        }
                        Console.WriteLine("-------------");
                    }

                    System.Console.WriteLine(Blue + " " + Red + " " + MatchClassificationId + " " + EventId);
                    // included holds the related records. Athletes match by id alone, while the
                    // configuration and event must also match on type, so a shared id goes to the
                    // first branch that fits.
                    foreach (var item in included)
                    {
                        MatchIncluded mii = JsonUtils.DeserializeJsonToObject<MatchIncluded>(item.ToString());
                        if (mii.id == Blue)
                        {
                            System.Console.WriteLine("获取青方信息");
                            MatchAthletes wHomeMatchMatchAthletes = JsonUtils.DeserializeJsonToObject<MatchAthletes>(item.ToString());
                            System.Console.WriteLine(wHomeMatchMatchAthletes);
                            wHomeMatchAthletes = JsonUtils.DeserializeJsonToObject<MatchAthletes>(item.ToString());

                        }
                        else if (mii.id == Red)
                        {
                            System.Console.WriteLine("获取红方信息");
                            MatchAthletes wMatchAway = JsonUtils.DeserializeJsonToObject<MatchAthletes>(item.ToString());
                            System.Console.WriteLine(wMatchAway);
                            wAwayMatchAthletes = JsonUtils.DeserializeJsonToObject<MatchAthletes>(item.ToString());
                        }
                        else if (mii.id == MatchClassificationId && mii.type == "match-configurations")
                        {
                            System.Console.WriteLine("获取比赛模型信息");
                            MatchMatchConfigurations wMatchMatchConfigurationss1 = JsonUtils.DeserializeJsonToObject<MatchMatchConfigurations>(item.ToString());
                            System.Console.WriteLine(wMatchMatchConfigurationss1);
                            wMatchMatchConfigurations = JsonUtils.DeserializeJsonToObject<MatchMatchConfigurations>(item.ToString());
                        }
                        else if (mii.id == EventId && mii.type == "events")
                        {
                            System.Console.WriteLine("获取比赛事件信息");
                            MatchMatchEvents MMM = JsonUtils.DeserializeJsonToObject<MatchMatchEvents>(item.ToString());
                            System.Console.WriteLine(MMM);
                            wMatchMatchEvents = JsonUtils.DeserializeJsonToObject<MatchMatchEvents>(item.ToString());

                        }
                    }

                    // Serialised only for the console output that follows.
                    string json = JsonConvert.SerializeObject(wMatchData);

                    System.Console.WriteLine(json);
                    //判断运动员是否有


                    if (wHomeMatchAthletes.attributes.scoreboardName == null)
                    {
                        // Either side without a scoreboard name stops the method here, before any
                        // label or MainWindow field is written.
                        MessageBox.Show(this.TryFindResource("AdviceTheAthletesForThisCompetitionHaveNotBeenDecidedYetPleaseWait").ToString());
                        return;
                    }

                    if (wAwayMatchAthletes.attributes.scoreboardName == null)
                    {
                        MessageBox.Show(this.TryFindResource("AdviceTheAthletesForThisCompetitionHaveNotBeenDecidedYetPleaseWait").ToString());
                        return;
                    }






                    // From here on MainWindow's static WT fields are overwritten. A fetch that
                    // returned earlier leaves the values from the previous fetch in place.
                    MainWindow.wtMatchId = wMatchData.id;
                    // The contest label first gets the data type and is overwritten further down
                    // with the event's division. RoundsLabel likewise gets the match's round
                    // attribute first and then the configuration's round count.
                    MatchContestLabel.Text = wMatchData.type;
                    MatchNumberLabel.Text = wMatchData.attributes.number;
                    MatchPhaseLabel.Text = wMatchData.attributes.phase;
                    RoundsLabel.Text = Convert.ToString(wMatchData.attributes.round);

                    //工作人员填写错误,局时要补齐两位数
                    string[] dd = wMatchMatchConfigurations.attributes.timing.round.Split(':');
                    // Times arrive as "m:ss" text. A minutes part of "0", "00" or blank becomes
                    // "00", which Int32.Parse later reads as 0. A string with no ':' has no dd[1],
                    // and the exception is caught and logged below. For example, "0:30" becomes
                    // "00 : 30", stored as 0 minutes 30 seconds.
                    if (dd[0] == "00" || dd[0] == "0" || dd[0] == "")
                    {
                        dd[0] = "00";
                    }
                    else
                    {
                        // Replace removes every '0' character from the minutes, so "03" becomes
                        // "3".
                        dd[0] = dd[0].Replace("0", "");
                    }



                    // Label text is "minutes : seconds" with spaces around the colon. For example,
                    // "3 : 00".
                    string newdd = dd[0] + " : " + dd[1];


                    // Only the label gets this text. The stored integers are parsed later from the
                    // dd array itself.
                    RoundsTimeLabel.Text = newdd;


                    // The home competitor becomes the blue side and the away competitor the red
                    // side, for the labels, the MainWindow fields and the stored configuration
                    // alike.
                    MainWindow.homeCompetitorId = wHomeMatchAthletes.id;
                    // The server can send the literal text "null" as a scoreboard name. The short
                    // TV name is used instead in that case.
                    if (wHomeMatchAthletes.attributes.scoreboardName == "null")
                    {
                        BlueAthletesName.Text = wHomeMatchAthletes.attributes.tvInitialName;
                        MainWindow.wtBlueTVShortName = wHomeMatchAthletes.attributes.tvInitialName;
                    }
                    else
                    {
                        BlueAthletesName.Text = wHomeMatchAthletes.attributes.scoreboardName;
                        MainWindow.wtBlueTVShortName = wHomeMatchAthletes.attributes.scoreboardName;
                    }
                    // The long TV name is always tvName, whichever short name was chosen above.
                    // The flag sent to MainWindow is the raw country attribute.
                    MainWindow.wtBlueTVLongName = wHomeMatchAthletes.attributes.tvName;
                    MainWindow.wtBlueFlag = wHomeMatchAthletes.attributes.country;

                    MainWindow.awayCompetitorId = wAwayMatchAthletes.id;
                    if (wAwayMatchAthletes.attributes.scoreboardName == "null")
                    {
                        RedAthletesName.Text = wAwayMatchAthletes.attributes.tvInitialName;
                        MainWindow.wtRedTVShortName = wAwayMatchAthletes.attributes.tvInitialName;
                    }
                    else
                    {
                        RedAthletesName.Text = wAwayMatchAthletes.attributes.scoreboardName;
                        MainWindow.wtRedTVShortName = wAwayMatchAthletes.attributes.scoreboardName;
                    }
                    MainWindow.wtRedTVLongName = wAwayMatchAthletes.attributes.tvName;
                    MainWindow.wtRedFlag = wAwayMatchAthletes.attributes.country;
                    // Weight comes from the event record's weightCategory, and the contest label
                    // now takes the event's division.
                    MatchWeightLabel.Text = wMatchMatchEvents.attributes.weightCategory;
                    MatchContestLabel.Text = wMatchMatchEvents.attributes.division;

                    RoundsLabel.Text = wMatchMatchConfigurations.attributes.rounds.ToString();


                    //工作人员填写错误,局时要补齐两位数
                    string[] rest = wMatchMatchConfigurations.attributes.timing.rest.Split(':');
                    // Rest time gets the same minutes treatment as the round time. For example,
                    // "1:00" becomes "1 : 00" on the label, and 1 and 0 when parsed.
                    if (rest[0] == "00" || rest[0] == "0" || rest[0] == "")
                    {
                        rest[0] = "00";
                    }
                    else
                    {
                        rest[0] = rest[0].Replace("0", "");
                    }



                    string restt = rest[0] + " : " + rest[1];


                    RestTimeLabel.Text = restt;


                    //工作人员填写错误,局时要补齐两位数
                    string[] injury = wMatchMatchConfigurations.attributes.timing.injury.Split(':');
                    // Injury time, shown on KyeShiTimeLabel and stored as the kyeShi minutes and
                    // seconds, is normalised the same way.
                    if (injury[0] == "00" || injury[0] == "0" || injury[0] == "")
                    {
                        injury[0] = "00";
                    }
                    else
                    {
                        injury[0] = injury[0].Replace("0", "");
                    }



                    string injuryt = injury[0] + " : " + injury[1];


                    KyeShiTimeLabel.Text = injuryt;


                    //新增金点填写错误
                    string[] Point = new string[2];







                    // When golden point is enabled, its time is parsed like the round time. When
                    // it is disabled, the label shows "null" and the stored time falls back to 1
                    // minute 00 seconds.
                    if (wMatchMatchConfigurations.attributes.goldenPoint.enabled)
                    {
                        Point = wMatchMatchConfigurations.attributes.goldenPoint.time.Split(':');
                        //工作人员填写错误,局时要补齐两位数


                        Point[0] = Point[0].Replace("0", "");

                        string Poi = Point[0] + " : " + Point[1];

                        GoldenMatchTimeLabel.Text = Poi;
                    }
                    else
                    {
                        GoldenMatchTimeLabel.Text = "null";
                        Point[0] = "1";
                        Point[1] = "00";
                    }







                    // The max gam-jeom label comes straight from maxPenalties. This branch does
                    // not write rulesPoints.MaxGamJeom itself, while the other branch of this
                    // method does.
                    MaxGamJeomLable.Text = wMatchMatchConfigurations.attributes.maxPenalties.ToString();
                    DiffScoreLabel.Text = wMatchMatchConfigurations.attributes.maxDifference.ToString();




                    if (wMatchMatchConfigurations.attributes.goldenPoint.enabled)
                    {
                        // Extra time is shown as "2" whenever golden point is enabled.
                        ExtraTimeLabel.Text = "2";
                    }
                    else
                    {
                        ExtraTimeLabel.Text = "null";
                    }


                    // Category, blueAthlete, redAthlete and roundsConfig are written through
                    // rather than assigned, so this relies on a new MatchConfiguration creating
                    // them.
                    MatchConfiguration newGameConfig = new MatchConfiguration();



                    // Match name and number come from the match record: the name is its type and
                    // the number is its number attribute.
                    newGameConfig.matchName = wMatchData.type;
                    newGameConfig.matchNumber = wMatchData.attributes.number;
                    newGameConfig.phase = wMatchData.attributes.phase;
                    newGameConfig.Category.subCategory = wMatchMatchEvents.attributes.division;



                    if (wHomeMatchAthletes.attributes.scoreboardName == null)
                    {
                        newGameConfig.blueAthlete.name = wHomeMatchAthletes.attributes.scoreboardName;
                    }
                    else
                    {
                        // Apostrophes are removed from the name stored in the configuration. The
                        // labels above keep the name as sent.
                        if (wHomeMatchAthletes.attributes.scoreboardName.Contains("'"))
                        {
                            newGameConfig.blueAthlete.name = wHomeMatchAthletes.attributes.scoreboardName.Replace("'", "");
                        }
                        else
                        {
                            if (wHomeMatchAthletes.attributes.scoreboardName == "null")
                            {
                                newGameConfig.blueAthlete.name = wHomeMatchAthletes.attributes.tvInitialName;
                            }
                            else
                            {
                                newGameConfig.blueAthlete.name = wHomeMatchAthletes.attributes.scoreboardName;
                            }
                        }
                    }



                    // The stored flag abbreviation is the country attribute as sent.
                    newGameConfig.blueAthlete.flagAbbr = wHomeMatchAthletes.attributes.country;
                    if (wAwayMatchAthletes.attributes.scoreboardName == null)
                    {
                        newGameConfig.redAthlete.name = wAwayMatchAthletes.attributes.scoreboardName;
                    }
                    else
                    {
                        if (wAwayMatchAthletes.attributes.scoreboardName.Contains("'"))
                        {
                            newGameConfig.redAthlete.name = wAwayMatchAthletes.attributes.scoreboardName.Replace("'", "");
                        }
                        else
                        {
                            if (wAwayMatchAthletes.attributes.scoreboardName == "null")
                            {
                                newGameConfig.redAthlete.name = wAwayMatchAthletes.attributes.tvInitialName;
                            }
                            else
                            {
                                newGameConfig.redAthlete.name = wAwayMatchAthletes.attributes.scoreboardName;
                            }
                        }
                    }




                    newGameConfig.redAthlete.flagAbbr = wAwayMatchAthletes.attributes.country;
                    newGameConfig.Category.name = wMatchMatchEvents.attributes.weightCategory;
                    // Thresholds, penalty limit, point gap and replay quotas are copied from the
                    // match-configuration record. The home quota goes to blue and the away quota
                    // to red.
                    newGameConfig.Category.headLevel = wMatchMatchConfigurations.attributes.thresholds.head;
                    newGameConfig.Category.bodyLevel = wMatchMatchConfigurations.attributes.thresholds.body;
                    newGameConfig.Category.punchLevel = wMatchMatchConfigurations.attributes.thresholds.punch;
                    newGameConfig.maxAllowedGamJeoms = wMatchMatchConfigurations.attributes.maxPenalties;
                    newGameConfig.differencialScore = wMatchMatchConfigurations.attributes.maxDifference;
                    newGameConfig.blueAthleteVideoQuota = wMatchMatchConfigurations.attributes.videoReplayQuota.home;
                    newGameConfig.redAthleteVideoQuota = wMatchMatchConfigurations.attributes.videoReplayQuota.away;
                    newGameConfig.roundsConfig.rounds = wMatchMatchConfigurations.attributes.rounds;
                    // The text fields were normalised above so these parses see digits. A
                    // non-numeric part throws and is logged by the catch.
                    newGameConfig.roundsConfig.roundTimeMinutes = Int32.Parse(dd[0]);
                    newGameConfig.roundsConfig.roundTimeSeconds = Int32.Parse(dd[1]);
                    newGameConfig.roundsConfig.restTimeMinutes = Int32.Parse(rest[0]);
                    newGameConfig.roundsConfig.restTimeSeconds = Int32.Parse(rest[1]);
                    newGameConfig.roundsConfig.kyeShiTimeMinutes = Int32.Parse(injury[0]);
                    newGameConfig.roundsConfig.kyeShiTimeSeconds = Int32.Parse(injury[1]);
                    // When golden point is disabled, the golden-point integers come from the "1"
                    // and "00" fallback set earlier, so 1 minute and 0 seconds are stored.
                    newGameConfig.roundsConfig.goldenPointEnabled = wMatchMatchConfigurations.attributes.goldenPoint.enabled;
                    newGameConfig.roundsConfig.goldenPointTimeMinutes = Int32.Parse(Point[0]);
                    newGameConfig.roundsConfig.goldenPointTimeSeconds = Int32.Parse(Point[1]);

                    // The OK button, enabled at the top of this method, reads newMatchConfig and
                    // roundConfig from the shared context when clicked.
                    matchManagerService.GetDefaultRulesRound(newGameConfig);
                }
                catch (Exception ex)
                {
                    // Any failure above is only logged, whether from parsing, a missing
                    // relationship, or a time that does not split or parse. Labels and MainWindow
                    // fields set before the failure keep their new values, and
                    // GetDefaultRulesRound is not reached.
                    Log.Error(ex.ToString());
                }
            }
            else
            {
                // The next match for the configured court is deserialised straight into
                // MatchConfiguration. Both the request and the deserialisation are outside the try
                // below, so their exceptions leave this handler.
                MatchConfiguration newGameConfig = JsonUtils.DeserializeJsonToObject<MatchConfiguration>(OVRManager.GetNextMatch(MatchRoundRuleDetermineContext.Instance.ovr_HostUrl, MatchRoundRuleDetermineContext.Instance.ovr_NextMatchRNumber));
                System.Console.WriteLine(newGameConfig);
                try
                {
                    // The context is filled before any label. An exception while filling labels
                    // therefore still leaves this match ready for the OK button.
                    matchManagerService.GetDefaultRulesRound(newGameConfig);
                    MatchNumberLabel.Text = newGameConfig.matchNumber;
                    MatchPhaseLabel.Text = newGameConfig.phase;
                    MatchWeightLabel.Text = newGameConfig.Category.name;
                    MatchContestLabel.Text = newGameConfig.Category.subCategory;
                    BlueAthletesName.Text = newGameConfig.blueAthlete.name;
                    RedAthletesName.Text = newGameConfig.redAthlete.name;
                    RoundsLabel.Text = newGameConfig.roundsConfig.rounds.ToString();
                    // Seconds of 0 are shown as "00". Other values are shown as they are, so 5
                    // seconds reads "1 : 5".
                    string ddd = (newGameConfig.roundsConfig.roundTimeSeconds.ToString() == "0" ? "00" : newGameConfig.roundsConfig.roundTimeSeconds.ToString());
                    RoundsTimeLabel.Text = newGameConfig.roundsConfig.roundTimeMinutes.ToString() + " : " + ddd;
                    string jishi = (newGameConfig.roundsConfig.kyeShiTimeSeconds.ToString() == "0" ? "00" : newGameConfig.roundsConfig.kyeShiTimeSeconds.ToString());
                    KyeShiTimeLabel.Text = newGameConfig.roundsConfig.kyeShiTimeMinutes.ToString() + " : " + jishi;
                    string xiuxi = (newGameConfig.roundsConfig.restTimeSeconds.ToString() == "0" ? "00" : newGameConfig.roundsConfig.restTimeSeconds.ToString());
                    RestTimeLabel.Text = newGameConfig.roundsConfig.restTimeMinutes.ToString() + " : " + xiuxi;
                    string goldenMatch = (newGameConfig.roundsConfig.goldenPointTimeSeconds.ToString() == "0" ? "00" : newGameConfig.roundsConfig.goldenPointTimeSeconds.ToString());
                    GoldenMatchTimeLabel.Text = newGameConfig.roundsConfig.goldenPointTimeMinutes.ToString() + " : " + goldenMatch;
                    // A max gam-jeom of 0 from the server keeps the value already in the rules
                    // context.
                    MatchRoundRuleDetermineContext.Instance.rulesPoints.MaxGamJeom = newGameConfig.maxAllowedGamJeoms.ToString() == "0" ? MatchRoundRuleDetermineContext.Instance.rulesPoints.MaxGamJeom : newGameConfig.maxAllowedGamJeoms.ToString();
                    MaxGamJeomLable.Text = MatchRoundRuleDetermineContext.Instance.rulesPoints.MaxGamJeom;
                    DiffScoreLabel.Text = newGameConfig.differencialScore.ToString();
                    // Extra time is shown as 2 on this path whatever the golden-point setting.
                    ExtraTimeLabel.Text = "2";
                    // The server's internal id is kept in the context. The WT branch of this
                    // method does not set it.
                    MatchRoundRuleDetermineContext.Instance.VmMatchInternalId = newGameConfig.internalId;
                }
                catch (Exception ex)
                {
                    Log.Error(ex.ToString());
                }

            }
        }

        private void GetOvrMatchOut_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// 将获取信息发送到MAinWindow
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GetOvrMatchOk_Click(object sender, RoutedEventArgs e)
        {
            // Every step, including the database writes, is inside this try. A failure is logged
            // through MatchException.GetError and the window stays open.
            try
            {
                // Reads whatever the last GetDefaultRulesRound call left in the context, which
                // after a successful GetOvrMatch_Click is the match just fetched.
                NewGameConfig newMatchConfig = MatchRoundRuleDetermineContext.Instance.newMatchConfig;
                // The new row starts with zero scores, no winner and no win type. Start and end
                // time are both today's date in yyyy/MM/dd form with no time of day. Competitions
                // takes the contest label's text rather than a value from the configuration.
                PersonalMatchModel party = new PersonalMatchModel
                {
                    d_MatchName = newMatchConfig.MatchName,
                    MatchNumber = newMatchConfig.MatchNumber,
                    BlueAthleteID = newMatchConfig.BlueAthletes.AthletesId,
                    BlueAthleteName = newMatchConfig.BlueAthletes.AthletesName,
                    d_Phase = newMatchConfig.Phase,
                    BlueAthleteFinalScore = 0,
                    RedAthleteFinalScore = 0,
                    MatchWinner = "",
                    d_MatchWinBy = 0,
                    MatchStartTime = DateTime.Now.ToString("yyyy/MM/dd"),
                    MatchEndTime = DateTime.Now.ToString("yyyy/MM/dd"),
                    Gender = newMatchConfig.Gender,
                    d_Contest = newMatchConfig.Contest,
                    d_Weight = newMatchConfig.WeightDivision,
                    BlueAthleteFlag = newMatchConfig.BlueAthletes.FlagName,
                    RedAthleteID = newMatchConfig.RedAthletes.AthletesId,
                    RedAthleteName = newMatchConfig.RedAthletes.AthletesName,
                    RedAthleteFlag = newMatchConfig.RedAthletes.FlagName,
                    MaxGamJeomLable = MatchRoundRuleDetermineContext.Instance.rulesPoints.MaxGamJeom,
                    Competitions = MatchContestLabel.Text
                };
                //如果把数据插入ready建立比赛 就先删除之前的再插入
                if (matchManagerService.DelPersonalMatchAddPersonalMatchAlready(party.MatchNumber))
                {
                    // Reached only when the delete-and-check call returns true. On false nothing
                    // is stored, no message is shown and the window stays open.
                    RoundConfig roundConfig = MatchRoundRuleDetermineContext.Instance.roundConfig;
                    System.Console.WriteLine(roundConfig.RoundMinute);
                    System.Console.WriteLine(roundConfig.RoundSecond);
                    // x is the new row id. Only a positive id is stored as the current match and
                    // handed to the main window.
                    int x = matchManagerService.AddPersonalMatch(party);
                    if (x > 0)
                    {
                        // The ready entry is stored under the new id x together with the round
                        // configuration from the context, and x then becomes the current match.
                        matchManagerService.AddPersonalMatchAlready(x, party, roundConfig);
                        MatchRoundRuleDetermineContext.Instance.CURRENT_MATCH_ID = x;
                        // Sets MainWindow.IsMatchFromOvr. The wizard and ready-list paths in this
                        // class leave it untouched.
                        MainWindow.IsMatchFromOvr = true;
                        MyEventArgs e2 = new MyEventArgs();
                        sendNewMatchToMainWindow(this, e2);
                        // The status is set after the event is raised, so handlers of that event
                        // still see the previous status.
                        MainWindow.matchStatus = MatchAction.MATCH_PREPARE.ToString();
                        this.Close();
                    }
                }

            }
            catch (Exception ex)
            {
                Log.Error(MatchException.GetError(ex));
            }
        }

        private void OVR_Click(object sender, RoutedEventArgs e)
        {
            // Only shows the OVE panel. Nothing is fetched until GetOvrMatch_Click runs.
            KaiGUan();
            OVR.IsEnabled = false;
            OVE.Visibility = System.Windows.Visibility.Visible;
        }

        private void NewMatchButton_Click(object sender, RoutedEventArgs e)
        {
            KaiGUan();
            NewMatchButton.IsEnabled = false;
            PeiZhi.Visibility = System.Windows.Visibility.Visible;

            // QingKong empties the previous run's choices and boxes, and both flag suggestion
            // lists start collapsed.
            QingKong();
            redFlagByInputListview.Visibility = System.Windows.Visibility.Collapsed;
            blueFlagByInputListview.Visibility = System.Windows.Visibility.Collapsed;

        }

        private void BiaoHao_Click(object sender, RoutedEventArgs e)
        {
            page = 1;
            // The Next button's label is reset here, so a run that left it at Login_ok on page 6
            // does not start the new run in save mode.
            queding.SetResourceReference(ContentControl.ContentProperty, "NextStep");
            // Both boxes are trimmed. A blank match name is allowed and is later stored as an
            // empty contest name.
            MatchNumber = matchNumberText.Text.Trim();
            matchName = matchNameText.Text.Trim();
            if (MatchNumber != "")
            {
                BuZhou(page);
                PeiZhi.Visibility = System.Windows.Visibility.Hidden;
                shou.Visibility = System.Windows.Visibility.Visible;
                // Contests are loaded once per start. Pagenumber builds the page buttons and
                // Pagelistweicon(1) draws the first page.
                listweicon = icontestWeightManage.listContest();
                Pagenumber(listweicon);
                this.Pagelistweicon(1);
                // Stages are read from storage again here, not taken from the configuration
                // panel's grid.
                List<Stage> stage = istageService.SelectStages();
                // Both columns are cleared so that restarting the wizard does not add a second set
                // of stage buttons.
                JieStack1.Children.Clear();
                JieStack2.Children.Clear();
                #region 动态把组别生成button
                // Splits the stages into two button columns, with the left one taking the extra
                // item when the count is odd. a / 2 is integer division, so Math.Ceiling changes
                // nothing and the odd case adds one by hand. For example, 5 stages give c = 3, so
                // 3 go left and 2 go right; 4 give 2 and 2; 0 gives two empty columns.
                int a = stage.Count;
                double b = a / 2;
                int c = (int)Math.Ceiling(b);
                if (a % 2 == 1)
                {
                    c++;
                }
                List<Stage> contw1 = stage.GetRange(0, c);
                foreach (Stage item in contw1)
                {
                    // Stage buttons carry only their text, and Jie_Click identifies the choice by
                    // that text.
                    Button jibutton = new Button();
                    jibutton.Content = item.StageName;
                    jibutton.Height = 32;
                    jibutton.Width = 120;
                    jibutton.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#FFFFFF"));
                    jibutton.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#333333"));
                    jibutton.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                    jibutton.Style = base.FindResource("ButtonStyle") as Style;
                    jibutton.FontSize = 13;
                    jibutton.FontWeight = FontWeights.Bold;
                    jibutton.Margin = new Thickness(5);
                    Button a1 = jibutton;
                    a1.Click += new RoutedEventHandler(Jie_Click);
                    JieStack1.Children.Add(a1);
                }
                // The right column takes the rest, starting at index c; for 5 stages that is
                // GetRange(3, 2).
                List<Stage> contw2 = stage.GetRange(c, a - c);
                foreach (Stage item in contw2)
                {
                    Button xingbutton = new Button();
                    xingbutton.Name = "Type";

                    xingbutton.Content = item.StageName;
                    xingbutton.Height = 32;
                    xingbutton.Width = 120;
                    xingbutton.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#FFFFFF"));
                    xingbutton.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#333333"));
                    xingbutton.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                    xingbutton.Style = base.FindResource("ButtonStyle") as Style;
                    xingbutton.FontSize = 13;
                    xingbutton.FontWeight = FontWeights.Bold;
                    xingbutton.Margin = new Thickness(5);
                    Button a2 = xingbutton;
                    a2.Click += new RoutedEventHandler(Jie_Click);
                    JieStack2.Children.Add(a2);
                }
                #endregion
            }
            else
            {
                MessageBox.Show("请输入赛事编号");
            }
        }
        public void Pagenumber(List<WeightContent> laf)
        {
            // Old page buttons are removed before the new set is added.
            listPage.Children.Clear();
            // One numbered button per block of 10 contests, rounded up. For example, 23 contests
            // give 3 buttons and 0 contests give none. Only the first button starts with the white
            // foreground that marks the current page.
            for (int i = 0; i < (int)Math.Ceiling(Convert.ToDouble(laf.Count) / 10); i++)
            {
                // The first button differs from the others only in its white foreground and wider
                // margin.
                if (i + 1 == 1)
                {
                    Button pagebutton = new Button();
                    pagebutton.Content = i + 1;
                    pagebutton.Height = 35;
                    pagebutton.Width = 35;
                    pagebutton.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("Transparent"));
                    pagebutton.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#FFFFFF"));
                    pagebutton.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                    pagebutton.Style = base.FindResource("ButtonStyle") as Style;
                    pagebutton.FontSize = 15;
                    pagebutton.FontWeight = FontWeights.Bold;
                    pagebutton.Margin = new Thickness(3);
                    Button a = pagebutton;
                    a.Click += new RoutedEventHandler(List_Click);
                    listPage.Children.Add(a);
                }
                else
                {
                    Button pagebutton = new Button();
                    pagebutton.Content = i + 1;
                    pagebutton.Height = 35;
                    pagebutton.Width = 35;
                    pagebutton.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("Transparent"));
                    pagebutton.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#636363"));
                    pagebutton.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                    pagebutton.Style = base.FindResource("ButtonStyle") as Style;
                    pagebutton.FontSize = 15;
                    pagebutton.FontWeight = FontWeights.Bold;
                    pagebutton.Margin = new Thickness(1);
                    Button a1 = pagebutton;
                    a1.Click += new RoutedEventHandler(List_Click);
                    listPage.Children.Add(a1);
                }
            }
        }

        private void List_Click(object sender, RoutedEventArgs e)
        {
            // The page number is read back from the clicked button's content.
            Button bu = sender as Button;
            int a = int.Parse(bu.Content.ToString());
            List<Button> buList = AddControlDynamic.GetChildObjects<Button>(this.listPage, "");
            foreach (Button item in buList)
            {
                item.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#636363"));
                // Content was set to the int i + 1, so comparing it with the parsed int matches.
                // Comparing it with the string text would never match.
                if (item.Content.Equals(a))
                {
                    // The clicked page is drawn by Pagelistweicon, which rebuilds both contest
                    // columns.
                    item.Focus();
                    item.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#FFFFFF"));
                    Pagelistweicon(a);
                }
            }

        }
        public void Pagelistweicon(int page)
        {
            // Reads the list loaded in BiaoHao_Click. If it is still null, Skip throws.
            List<WeightContent> lF = listweicon;
            // Pages are 1-based and hold up to 12 contests, so page 2 takes items 12 to 23. A page
            // past the end gives an empty list and both columns are cleared.
            List<WeightContent> laF = lF.Skip((page - 1) * 12).Take(12).ToList();
            // Both columns are emptied before the page is drawn.
            TypeStack1.Children.Clear();
            TypeStack2.Children.Clear();
            #region 动态把组别生成button
            // Same two-column split as the stage buttons, applied to the current page of contests.
            // For example, a page of 7 gives 4 left and 3 right.
            int a = laF.Count;
            double b = a / 2;
            int c = (int)Math.Ceiling(b);
            if (a % 2 == 1)
            {
                c++;
            }
            List<WeightContent> contw1 = laF.GetRange(0, c);
            foreach (WeightContent item in contw1)
            {
                // The contest already chosen is drawn disabled, so the selection stays visible
                // when the user moves between pages.
                if (Type == item.Contest)
                {
                    Button jibutton = new Button();
                    jibutton.Content = item.Contest; jibutton.Height = 32;
                    jibutton.Width = 120;
                    jibutton.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#FFFFFF"));
                    jibutton.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#333333"));
                    jibutton.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                    jibutton.Style = base.FindResource("ButtonStyle") as Style;
                    jibutton.FontSize = 13;
                    jibutton.FontWeight = FontWeights.Bold;
                    jibutton.Margin = new Thickness(10);
                    jibutton.IsEnabled = false;
                    Button a1 = jibutton;
                    a1.Click += new RoutedEventHandler(Type_Click);
                    TypeStack1.Children.Add(a1);
                }
                else
                {
                    // Addbutton builds the enabled version. The disabled button above has the same
                    // look but is built inline.
                    TypeStack1.Children.Add(Addbutton(item.Contest));
                }
            }
            List<WeightContent> contw2 = laF.GetRange(c, a - c);
            foreach (WeightContent item in contw2)
            {
                if (Type == item.Contest)
                {
                    Button xingbutton = new Button();
                    xingbutton.Content = item.Contest;
                    xingbutton.Height = 32;
                    xingbutton.Width = 120;
                    xingbutton.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#FFFFFF"));
                    xingbutton.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#333333"));
                    xingbutton.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                    xingbutton.Style = base.FindResource("ButtonStyle") as Style;
                    xingbutton.FontSize = 13;
                    xingbutton.IsEnabled = false;
                    xingbutton.FontWeight = FontWeights.Bold;
                    xingbutton.Margin = new Thickness(10);
                    Button a2 = xingbutton;
                    a2.Click += new RoutedEventHandler(Type_Click);
                    TypeStack2.Children.Add(a2);
                }
                else
                {
                    TypeStack2.Children.Add(Addbutton(item.Contest));
                }
            }
            #endregion
        }

        public Button Addbutton(string cont)
        {
            // Builds one enabled contest button with the shared look and wires it to Type_Click,
            // which finds the contest by the button's text.
            Button jibutton = new Button();
            jibutton.Content = cont;
            jibutton.Height = 32;
            jibutton.Width = 120;
            jibutton.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#FFFFFF"));
            jibutton.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#333333"));
            jibutton.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            jibutton.Style = base.FindResource("ButtonStyle") as Style;
            jibutton.FontSize = 13;
            jibutton.FontWeight = FontWeights.Bold;
            jibutton.Margin = new Thickness(10);
            Button a = jibutton;
            a.Click += new RoutedEventHandler(Type_Click);
            return a;
        }

        private void Close_Click(object sender, RoutedEventArgs e)
        {
            // Cancel returns to the number-and-name page and clears every wizard field.
            shou.Visibility = System.Windows.Visibility.Hidden;
            PeiZhi.Visibility = System.Windows.Visibility.Visible;
            page = 1;
            queding.SetResourceReference(ContentControl.ContentProperty, "NextStep");
            // Page 5 sets xia to Center, so it is put back to Top here.
            xia.VerticalAlignment = VerticalAlignment.Top;
            QingKong();
        }

        /// <summary>
        /// Selection is by button text. Every button in both columns is re-enabled, then the one
        /// whose Content equals the clicked text is disabled to mark it. Contests with the same
        /// name would all be marked.
        /// </summary>
        private void Type_Click(object sender, RoutedEventArgs e)
        {
            Button bu = sender as Button;
            string a = bu.Content.ToString();
            List<Button> buList = AddControlDynamic.GetChildObjects<Button>(this.TypeStack1, "");
            foreach (Button item in buList)
            {
                item.IsEnabled = true;
                if (item.Content.Equals(a))
                {
                    item.Focus();
                    item.IsEnabled = false;
                }
            }
            List<Button> buList1 = AddControlDynamic.GetChildObjects<Button>(this.TypeStack2, "");
            foreach (Button item in buList1)
            {
                item.IsEnabled = true;
                if (item.Content.Equals(a))
                {
                    item.Focus();
                    item.IsEnabled = false;
                }
            }
            // Type is stored after the marking. Pagelistweicon uses it to draw the chosen contest
            // disabled on whichever page it lies.
            Type = a;
        }

        private void Jie_Click(object sender, RoutedEventArgs e)
        {
            // Same text-based marking as Type_Click, across the two stage columns. The chosen text
            // becomes Jie.
            Button bu = sender as Button;
            string a = bu.Content.ToString();
            List<Button> buList = AddControlDynamic.GetChildObjects<Button>(this.JieStack1, "");
            foreach (Button item in buList)
            {
                item.IsEnabled = true;
                if (item.Content.Equals(a))
                {
                    item.Focus();
                    item.IsEnabled = false;
                }
            }
            List<Button> buList1 = AddControlDynamic.GetChildObjects<Button>(this.JieStack2, "");
            foreach (Button item in buList1)
            {
                item.IsEnabled = true;
                if (item.Content.Equals(a))
                {
                    item.Focus();
                    item.IsEnabled = false;
                }
            }
            Jie = a;
        }

        private void XING_Click(object sender, RoutedEventArgs e)
        {
            // Both buttons are enabled first and then only the clicked one is disabled, so only it
            // shows as chosen. Its text becomes xing.
            nan.IsEnabled = true;
            nv.IsEnabled = true;
            Button bu = sender as Button;
            bu.IsEnabled = false;
            xing = bu.Content.ToString();


        }

        private void Zhong_Click(object sender, RoutedEventArgs e)
        {
            // Same text-based marking across the two weight columns. The chosen text becomes
            // zhong, which page 6 uses to narrow lf.
            Button bu = sender as Button;
            string a = bu.Content.ToString();
            List<Button> buList = AddControlDynamic.GetChildObjects<Button>(this.WeightStack1, "");
            foreach (Button item in buList)
            {
                item.IsEnabled = true;
                if (item.Content.Equals(a))
                {
                    item.Focus();
                    item.IsEnabled = false;
                }
            }
            List<Button> buList1 = AddControlDynamic.GetChildObjects<Button>(this.WeightStack2, "");
            foreach (Button item in buList1)
            {
                item.IsEnabled = true;
                if (item.Content.Equals(a))
                {
                    item.Focus();
                    item.IsEnabled = false;
                }
            }
            zhong = a;
        }

        private void Step_Click(object sender, RoutedEventArgs e)
        {
            // Back never goes below page 1.
            if (page > 1)
            {
                page--;
                // Stepping back redraws the earlier page. Back from page 6 lands on page 5, whose
                // setup resets the button label to NextStep and reloads the default rules with
                // ReadDBData, so the rule boxes are refilled from the defaults.
                BuZhou(page);
            }
        }

        private void Next_Click(object sender, RoutedEventArgs e)
        {
            // The Next button's label decides the mode. Until page 6 sets it to the Login_ok
            // resource, the button only moves forward. On page 6 it saves the match instead.
            if (queding.Content.ToString() != this.TryFindResource("Login_ok").ToString())
            {
                // Pages 1 to 5 are handled here. On page 6 the label reads Login_ok, so that page
                // goes to the else branch.
                if (page < 7)
                {
                    switch (page)
                    {
                        case 1:
                            // Each wizard step moves forward only once its choice is made.
                            // Otherwise page stays put and BuZhou below redraws the same page.
                            if (Type != "")
                            {
                                page++;
                            }
                            break;
                        case 2:
                            if (xing != "")
                            {
                                page++;
                            }
                            break;
                        case 3:
                            if (Jie != "")
                            {
                                page++;
                            }
                            break;
                        case 4:
                            if (zhong != "")
                            {
                                page++;
                            }
                            break;
                        case 5:
                            // All six athlete boxes must be filled. The flag boxes may stay blank.
                            if (blueAthletesIdText.Text != "" && blueAthletesNameText.Text != ""
                                && BlueVideoQuotaTextBox.Text != ""
                                && redAthletesIdText.Text != "" && redAthletesNameText.Text != ""
                                && RedVideoQuotaTextBox.Text != "")
                            {
                                page++;
                            }
                            break;
                        default:
                            break;
                    }
                }
            }
            else
            {
                // Thresholds, point gap, rounds and max gam-jeom are required. The time boxes are
                // optional because a blank one is stored as "0" below.
                if (BodyLevelText.Text.Trim() != "" && HeadLevelText.Text.Trim() != "" && TbPunchHitLevel.Text.Trim() != "" &&
                    DifferencialTextBox.Text.Trim() != "" && RoundsCombobox.Text.ToString() != "" && MAXgamjeom.Text.Trim() != "")
                {
                    // cp receives trimmed text from every box. Nothing is checked for being
                    // numeric here, so a non-numeric entry fails only when page 7 converts it.
                    cp.MatchNumber = MatchNumber;
                    if (matchName == "")
                    {
                        cp.d_Contest = "";
                    }
                    else
                    {
                        cp.d_Contest = matchName;
                    }
                    // Stage, gender choice, contest and weight map to d_Phase, Gender,
                    // Competitions and d_Weight.
                    cp.d_Phase = Jie;
                    cp.Gender = xing;
                    cp.Competitions = Type;
                    cp.d_Weight = zhong;
                    cp.BlueAthleteID = blueAthletesIdText.Text.Trim();
                    cp.BlueAthleteName = blueAthletesNameText.Text.Trim();
                    cp.BlueAthleteFlag = blueAthletesFlagText.Text.Trim();
                    cp.blueAthleteVideoQuota = BlueVideoQuotaTextBox.Text.Trim();
                    cp.RedAthleteID = redAthletesIdText.Text.Trim();
                    cp.RedAthleteName = redAthletesNameText.Text.Trim();
                    cp.RedAthleteFlag = redAthletesFlagText.Text.Trim();
                    cp.redAthleteVideoQuota = RedVideoQuotaTextBox.Text.Trim();
                    cp.bodyLevel = BodyLevelText.Text.Trim();
                    cp.headLevel = HeadLevelText.Text.Trim();
                    cp.punchHitLevel = TbPunchHitLevel.Text.Trim();
                    cp.differencialScore = DifferencialTextBox.Text.Trim();
                    cp.rounds = RoundsCombobox.Text.ToString();
                    cp.MaxGamJeomLable = MAXgamjeom.Text.Trim();
                    // Each blank time box becomes "0". For example, round minutes "2" with blank
                    // seconds give 2 minutes 0 seconds on page 7.
                    if (RoundMinuteTextBox.Text.Trim() == "")
                    {
                        cp.roundTimeMinutes = "0";
                    }
                    else
                    {
                        cp.roundTimeMinutes = RoundMinuteTextBox.Text.Trim();
                    }
                    if (RoundSecondTextBox.Text.Trim() == "")
                    {
                        cp.roundTimeSeconds = "0";
                    }
                    else
                    {
                        cp.roundTimeSeconds = RoundSecondTextBox.Text.Trim();
                    }
                    if (KyeShiMinuteTextBox.Text.Trim() == "")
                    {
                        cp.kyeShiTimeMinutes = "0";
                    }
                    else
                    {
                        cp.kyeShiTimeMinutes = KyeShiMinuteTextBox.Text.Trim();
                    }
                    if (KyeShiSecondTextBox.Text.Trim() == "")
                    {
                        cp.kyeShiTimeSeconds = "0";
                    }
                    else
                    {
                        cp.kyeShiTimeSeconds = KyeShiSecondTextBox.Text.Trim();
                    }
                    if (restTimeMinutetext.Text.Trim() == "")
                    {
                        cp.restTimeMinutes = "0";
                    }
                    else
                    {
                        cp.restTimeMinutes = restTimeMinutetext.Text.Trim();
                    }
                    if (restTimeSecondtext.Text.Trim() == "")
                    {
                        cp.restTimeSeconds = "0";
                    }
                    else
                    {
                        cp.restTimeSeconds = restTimeSecondtext.Text.Trim();
                    }
                    if (OverTimeMinuteTextBox.Text.Trim() == "")
                    {
                        cp.goldenPointTimeMinutes = "0";
                    }
                    else
                    {
                        cp.goldenPointTimeMinutes = OverTimeMinuteTextBox.Text.Trim();
                    }
                    if (OverTimeSecondTextBox.Text.Trim() == "")
                    {
                        cp.goldenPointTimeSeconds = "0";
                    }
                    else
                    {
                        cp.goldenPointTimeSeconds = OverTimeSecondTextBox.Text.Trim();

                    }


                    // Only a positive id from the insert moves to page 7. BuZhou then builds the
                    // configuration from cp and closes the window. A zero or negative id leaves
                    // the user on page 6.
                    pid = imatchService.AddPersonalMatch(cp);
                    if (pid > 0)
                    {
                        page++;
                    }
                }
            }
            // Runs on every click, including when no step was taken. Redrawing page 4 this way
            // clears the weight choice and rebuilds its buttons.
            BuZhou(page);
        }

        /// <summary>
        /// 读取默认的比赛回合规则
        /// </summary>
        private void ReadDBData()
        {
            // A failure reading the table or one of its columns is logged. Boxes filled before the
            // failure keep their new values.
            try
            {
                // When the default table has no rows, every box keeps its current value, which
                // after QingKong is blank.
                DataTable roudInfo = functionManagerService.GetPDefaultRoundConfig();
                if (roudInfo.Rows.Count != 0)
                {
                    // Only the first row is read, however many rows the table holds.
                    RoundsCombobox.SelectedValue = roudInfo.Rows[0]["Rounds"];
                    DifferencialTextBox.Text = roudInfo.Rows[0]["DifferencialScore"].ToString();
                    RoundMinuteTextBox.Text = roudInfo.Rows[0]["RoundMinute"].ToString();
                    RoundSecondTextBox.Text = roudInfo.Rows[0]["RoundSecond"].ToString();
                    KyeShiMinuteTextBox.Text = roudInfo.Rows[0]["KyeShiMinute"].ToString();
                    KyeShiSecondTextBox.Text = roudInfo.Rows[0]["KyeShiSecond"].ToString();
                    restTimeMinutetext.Text = roudInfo.Rows[0]["RestMinute"].ToString();
                    restTimeSecondtext.Text = roudInfo.Rows[0]["RestSecond"].ToString();
                    MAXgamjeom.Text = roudInfo.Rows[0]["MaxGamJeom"].ToString();
                    OverTimeMinuteTextBox.Text = roudInfo.Rows[0]["GoldenMinute"].ToString();
                    OverTimeSecondTextBox.Text = roudInfo.Rows[0]["GoldenSecond"].ToString();



                    // A stored seconds value of 0 or blank is shown as "00". For example, 2 and 0
                    // appear as 2 and 00.
                    if (RoundSecondTextBox.Text == "" || RoundSecondTextBox.Text == string.Empty || RoundSecondTextBox.Text == "0")
                    {
                        RoundSecondTextBox.Text = 0.ToString().PadLeft(2, '0');
                    }
                    if (KyeShiSecondTextBox.Text == "" || KyeShiSecondTextBox.Text == string.Empty || KyeShiSecondTextBox.Text == "0")
                    {
                        KyeShiSecondTextBox.Text = 0.ToString().PadLeft(2, '0');
                    }

                    if (restTimeSecondtext.Text == "" || restTimeSecondtext.Text == string.Empty || restTimeSecondtext.Text == "0")
                    {
                        restTimeSecondtext.Text = 0.ToString().PadLeft(2, '0');
                    }
                    if (OverTimeSecondTextBox.Text == "" || OverTimeSecondTextBox.Text == string.Empty || OverTimeSecondTextBox.Text == "0")
                    {
                        OverTimeSecondTextBox.Text = 0.ToString().PadLeft(2, '0');
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error(MatchException.GetError(ex));
            }
            finally { }
        }



        public void BuZhou(int page)
        {
            // Draws wizard page page and performs its setup. The parameter shadows the page field,
            // and callers pass that field in. Values outside 1 to 7 do nothing. Pages 1 to 5
            // update the biaoti trail, which joins the choices so far with '>'; for example, match
            // number 12 and contest X on page 2 show 12>X.
            if (page > 0 && page <= 7)
            {
                switch (page)
                {
                    case 1:
                        // PageGuan hides all six page panels before one is shown.
                        PageGuan();
                        page1.Visibility = Visibility.Visible;
                        biaoti.Text = MatchNumber;
                        break;
                    case 2:
                        PageGuan();
                        page2.Visibility = Visibility.Visible;
                        biaoti.Text = MatchNumber + ">" + Type;
                        break;
                    case 3:
                        PageGuan();
                        page3.Visibility = Visibility.Visible;
                        biaoti.Text = MatchNumber + ">" + Type + ">" + xing;
                        break;
                    case 4:
                        PageGuan();
                        page4.Visibility = Visibility.Visible;
                        biaoti.Text = MatchNumber + ">" + Type + ">" + xing + ">" + Jie;
                        // Page 4 aligns xia to the top, and page 5 centres it again.
                        xia.VerticalAlignment = VerticalAlignment.Top;
                        // Clearing the weight here means coming back to page 4, by Back or by a
                        // failed Next, always asks for the weight again.
                        zhong = "";
                        // The weight list depends on the contest (Type) and gender (xing) chosen
                        // on pages 1 and 2. It is reloaded whenever this page is shown.
                        lf = icontestWeightManage.listContwhere(Type, xing);
                        #region 动态把组别生成button
                        WeightStack1.Children.Clear();
                        WeightStack2.Children.Clear();
                        // Same two-column split as the stage and contest buttons. For example, 3
                        // weights give 2 left and 1 right.
                        int a = lf.Count;
                        double b = a / 2;
                        int c = (int)Math.Ceiling(b);
                        if (a % 2 == 1)
                        {
                            c++;
                        }
                        List<WeightContent> contw1 = lf.GetRange(0, c);
                        foreach (WeightContent item in contw1)
                        {
                            Button zhongbutton = new Button();
                            zhongbutton.Content = item.Weight;
                            zhongbutton.Height = 32;
                            zhongbutton.Width = 120;
                            zhongbutton.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#FFFFFF"));
                            zhongbutton.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#333333"));
                            zhongbutton.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                            zhongbutton.Style = base.FindResource("ButtonStyle") as Style;
                            zhongbutton.FontSize = 13;
                            zhongbutton.FontWeight = FontWeights.Bold;
                            zhongbutton.Margin = new Thickness(5);
                            Button a1 = zhongbutton;
                            a1.Click += new RoutedEventHandler(Zhong_Click);
                            WeightStack1.Children.Add(a1);
                        }
                        List<WeightContent> contw2 = lf.GetRange(c, a - c);
                        foreach (WeightContent item in contw2)
                        {
                            Button zhongbutton = new Button();
                            zhongbutton.Content = item.Weight;
                            zhongbutton.Height = 32;
                            zhongbutton.Width = 120;
                            zhongbutton.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#FFFFFF"));
                            zhongbutton.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#333333"));
                            zhongbutton.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                            zhongbutton.Style = base.FindResource("ButtonStyle") as Style;
                            zhongbutton.FontSize = 13;
                            zhongbutton.FontWeight = FontWeights.Bold;
                            zhongbutton.Margin = new Thickness(5);
                            Button a2 = zhongbutton;
                            a2.Click += new RoutedEventHandler(Zhong_Click);
                            WeightStack2.Children.Add(a2);
                        }
                        #endregion
                        break;
                    case 5:
                        // Every visit to page 5 reloads the default round rules into the rule
                        // boxes, replacing whatever they held.
                        PageGuan();
                        //从默认数据库读取数据
                        ReadDBData();
                        page5.Visibility = Visibility.Visible;
                        biaoti.Text = MatchNumber + ">" + Type + ">" + xing + ">" + Jie + ">" + zhong;
                        xia.VerticalAlignment = VerticalAlignment.Center;
                        // Resetting the label here takes the wizard out of save mode when the user
                        // steps back from page 6.
                        queding.SetResourceReference(ContentControl.ContentProperty, "NextStep");
                        break;
                    case 6:
                        List<int> rounds = new List<int>();
                        rounds.Add(1);
                        rounds.Add(2);
                        rounds.Add(3);
                        rounds.Add(4);
                        rounds.Add(5);
                        rounds.Add(6);
                        rounds.Add(7);
                        rounds.Add(8);
                        rounds.Add(9);
                        // Rounds can be chosen from 1 to 9 only.
                        RoundsCombobox.ItemsSource = rounds;
                        // lf is null only if page 4 has never been drawn in this window, and the
                        // prefill is then skipped.
                        if (lf != null)
                        {
                            // Narrows lf to the chosen weight. Thresholds are prefilled only when
                            // exactly one row matches, so zero or duplicate rows leave the boxes
                            // for the user to fill. Because lf is overwritten here, going back to
                            // page 4 reloads it.
                            lf = lf.Where(WeightContent => WeightContent.Weight == zhong).ToList<WeightContent>();
                            if (lf.Count == 1)
                            {
                                foreach (var item in lf)
                                {
                                    HeadLevelText.Text = item.Hl.ToString();
                                    BodyLevelText.Text = item.Bl.ToString();
                                    TbPunchHitLevel.Text = item.Pl.ToString();
                                }
                            }

                        }
                        PageGuan();
                        page6.Visibility = Visibility.Visible;
                        // Switching the label to Login_ok is what makes the next Next_Click save
                        // the match instead of moving a page.
                        queding.SetResourceReference(ContentControl.ContentProperty, "Login_ok");
                        break;
                    case 7:
                        // The configuration is built from cp, which holds its own copies of the
                        // choices. Clearing the fields and boxes first therefore loses nothing.
                        QingKong();
                        shou.Visibility = Visibility.Hidden;
                        PeiZhi.Visibility = Visibility.Visible;
                        #region 页面回合设置
                        // Every wizard-built match has golden point enabled, whatever the times
                        // entered. Convert.ToInt32 throws on non-numeric text in any of these cp
                        // fields.
                        RoundsConfig roundConfig = new RoundsConfig
                        {
                            rounds = Convert.ToInt32(cp.rounds),
                            roundTimeMinutes = Convert.ToInt32(cp.roundTimeMinutes),
                            roundTimeSeconds = Convert.ToInt32(cp.roundTimeSeconds),
                            kyeShiTimeMinutes = Convert.ToInt32(cp.kyeShiTimeMinutes),
                            kyeShiTimeSeconds = Convert.ToInt32(cp.kyeShiTimeSeconds),
                            restTimeMinutes = Convert.ToInt32(cp.restTimeMinutes),
                            restTimeSeconds = Convert.ToInt32(cp.restTimeSeconds),
                            goldenPointEnabled = true,
                            goldenPointTimeMinutes = Convert.ToInt32(cp.goldenPointTimeMinutes),
                            goldenPointTimeSeconds = Convert.ToInt32(cp.goldenPointTimeSeconds)
                        };
                        // The category takes the weight as its name and the contest as its
                        // subCategory, together with the three thresholds.
                        Category category = new Category
                        {
                            name = cp.d_Weight,
                            gender = cp.Gender,
                            subCategory = cp.Competitions,
                            bodyLevel = Convert.ToInt32(cp.bodyLevel),
                            headLevel = Convert.ToInt32(cp.headLevel),
                            punchLevel = Convert.ToInt32(cp.punchHitLevel)
                        };
                        #endregion

                        // Each athlete's FlagPath comes from the static field for that side, and
                        // CURRENT_MATCH_ID from the id the save returned.
                        MatchConfiguration newGameConfig = new MatchConfiguration
                        {
                            matchName = cp.d_Contest,
                            matchNumber = cp.MatchNumber,
                            phase = cp.d_Phase,
                            roundsConfig = roundConfig,
                            Category = category,
                            blueAthlete = new Athlete
                            {
                                name = cp.BlueAthleteName,
                                wtfId = cp.BlueAthleteID,
                                flagAbbr = cp.BlueAthleteFlag,
                                FlagPath = blueFlagPath
                            },
                            redAthlete = new Athlete
                            {
                                name = cp.RedAthleteName,
                                wtfId = cp.RedAthleteID,
                                flagAbbr = cp.RedAthleteFlag,
                                FlagPath = redFlagPath
                            },
                            differencialScore = Convert.ToInt32(cp.differencialScore),
                            CURRENT_MATCH_ID = pid,
                            blueAthleteVideoQuota = Convert.ToInt32(cp.blueAthleteVideoQuota),
                            redAthleteVideoQuota = Convert.ToInt32(cp.redAthleteVideoQuota),
                            paraTkdMatch = false,
                            weight = cp.d_Weight,
                            maxAllowedGamJeoms = Convert.ToInt32(cp.MaxGamJeomLable)
                        };

                        // Converts the configuration into the context's match and round state, as
                        // the other start paths do. pid then becomes the current match id.
                        matchManagerService.GetDefaultRulesRound(newGameConfig);
                        NewGameConfig newMatchConfig = MatchRoundRuleDetermineContext.Instance.newMatchConfig;
                        MatchRoundRuleDetermineContext.Instance.CURRENT_MATCH_ID = pid;
                        // The internal id is cleared because a wizard-built match has none.
                        MatchRoundRuleDetermineContext.Instance.VmMatchInternalId = "";

                        MyEventArgs e1 = new MyEventArgs();
                        // Raises the event with no null check, so the main window must subscribe
                        // before any path that reaches here.
                        sendNewMatchToMainWindow(this, e1);
                        this.Close();

                        break;
                }
            }
        }

        /// <summary>
        /// 清空添加全部信息
        /// </summary>
        public void QingKong()
        {
            // Resets the six choice fields. page, cp, pid, lf and the static flag paths are left
            // as they are.
            MatchNumber = "";
            matchName = "";
            Type = "";
            xing = "";
            Jie = "";
            zhong = "";
            #region 
            matchNumberText.Text = "";
            matchNameText.Text = "";
            blueAthletesIdText.Text = "";
            blueAthletesNameText.Text = "";
            blueAthletesFlagText.Text = "";
            // Video quota defaults to 1 for each side.
            BlueVideoQuotaTextBox.Text = "1";
            redAthletesIdText.Text = "";
            redAthletesNameText.Text = "";
            redAthletesFlagText.Text = "";
            RedVideoQuotaTextBox.Text = "1";
            BodyLevelText.Text = "";
            HeadLevelText.Text = "";
            TbPunchHitLevel.Text = "";
            DifferencialTextBox.Text = "";
            RoundMinuteTextBox.Text = "";
            RoundSecondTextBox.Text = "";
            KyeShiMinuteTextBox.Text = "";
            KyeShiSecondTextBox.Text = "";
            restTimeMinutetext.Text = "";
            restTimeSecondtext.Text = "";
            OverTimeMinuteTextBox.Text = "";
            OverTimeSecondTextBox.Text = "";
            MAXgamjeom.Text = "";
            // nan and nv are enabled again, matching xing being emptied.
            nan.IsEnabled = true;
            nv.IsEnabled = true;
            #endregion

        }

        public void PageGuan()
        {
            // Page 7 has no panel, and BuZhou handles it by closing the window.
            page1.Visibility = Visibility.Hidden;
            page2.Visibility = Visibility.Hidden;
            page3.Visibility = Visibility.Hidden;
            page4.Visibility = Visibility.Hidden;
            page5.Visibility = Visibility.Hidden;
            page6.Visibility = Visibility.Hidden;
        }

        /// <summary>
        /// 蓝色运动员下拉框事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void flagListViewItem_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // A double-click with nothing selected returns at once.
            var temp = blueFlagByInputListview.SelectedItem;
            if (temp == null) { return; }
            var flagInfo = temp as FlagInfo;
            var splitPath = flagInfo.FlagPath;
            // FlagPath serves both as the preview's image source and, through ToString, as the
            // text kept in blueFlagPath for page 7.
            blueAthletesFlagText.Text = flagInfo.FlagNameAbbr;
            BlueFlagImage.Source = splitPath;
            // Kept in a static field so page 7 of the wizard can put the path into the new
            // configuration.
            blueFlagPath = flagInfo.FlagPath.ToString();
            blueFlagByInputListview.Visibility = System.Windows.Visibility.Collapsed;
        }
        /// <summary>
        /// 红色运动员下拉框事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RedFlagListViewItem_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            var temp = redFlagByInputListview.SelectedItem;
            if (temp == null) { return; }
            var flagInfo = temp as FlagInfo;
            var splitPath = flagInfo.FlagPath;
            redAthletesFlagText.Text = flagInfo.FlagNameAbbr;
            RedFlagImage.Source = splitPath;
            // Same as the blue side, for the red flag box, its preview and redFlagPath.
            redFlagPath = flagInfo.FlagPath.ToString();
            redFlagByInputListview.Visibility = System.Windows.Visibility.Collapsed;
        }

        private void GuanBi_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
        public void Stagelevel()
        {
            // Reloads the stage grid from storage.
            List<Stage> stage = istageService.SelectStages();
            Allstage.ItemsSource = stage;
        }
        /// <summary>
        /// 添加级别
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TiJiao_Click(object sender, RoutedEventArgs e)
        {
            int temp = 0;
            // Blank input is ignored. Unlike flags and contests, no duplicate check is made before
            // adding, and a non-positive result leaves the grid unchanged.
            if (TiJiaotext.Text.Trim() != "")
            {
                temp = istageService.InSages(TiJiaotext.Text.Trim());
            }
            if (temp > 0)
            {
                Stagelevel();
            }
        }
        /// <summary>
        /// 删除级别
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ShanChu_Click(object sender, RoutedEventArgs e)
        {
            Stage sg = Allstage.SelectedItem as Stage;
            if (sg == null) { return; }
            // Deletion needs confirmation and goes by the stage's ID. The grid is reloaded
            // afterwards.
            MessageBoxResult result = System.Windows.MessageBox.Show("是否确定删除:" + sg.StageName, "提示",
                MessageBoxButton.OKCancel, MessageBoxImage.Question);
            if (result == MessageBoxResult.OK)
            {
                istageService.DelSages(sg.ID);
                Stagelevel();
            }
        }

        public void Selectguoqi()
        {
            List<FlagInfo> listf = iflagMatchService.SelectFlag();
            AddConfig_FlagsView.ItemsSource = listf;
        }

        private void DelGuoQi_Click(object sender, RoutedEventArgs e)
        {
            // Deletes the selected flag by its id after confirmation, then reloads the flag grid.
            FlagInfo sg = AddConfig_FlagsView.SelectedItem as FlagInfo;
            if (sg == null) { return; }
            MessageBoxResult result = System.Windows.MessageBox.Show("是否确定删除:" + sg.FlagNameAbbr, "提示",
                MessageBoxButton.OKCancel, MessageBoxImage.Question);
            if (result == MessageBoxResult.OK)
            {
                iflagMatchService.DelFlags(sg.id);
                Selectguoqi();
            }
        }

        private void Threshold_Click(object sender, RoutedEventArgs e)
        {
            // Opens the threshold dialog modally. The contest grid is not reloaded when it closes.
            ChangsManagerWindow o = new ChangsManagerWindow(_container);
            o.ShowDialog();
        }

        public void Selectyuzhi()
        {
            // Reloads the contest grid with every stored contest.
            List<WeightContent> listw = icontestWeightManage.listContest();
            AddConfig_ContestGrid.ItemsSource = listw;
        }

        private void blueAthletesFlagText_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Typing in one flag box hides the other side's suggestion list, so only one list is
            // open at a time.
            redFlagByInputListview.Visibility = System.Windows.Visibility.Collapsed;
            if (blueAthletesFlagText.Text == "" || blueAthletesFlagText.Text == null)
            {
                blueFlagByInputListview.Visibility = System.Windows.Visibility.Collapsed;
            }
            if (blueAthletesFlagText.Text == "" || blueAthletesFlagText.Text == string.Empty)
            {
                blueFlagByInputListview.Visibility = System.Windows.Visibility.Collapsed;
            }
            else
            {
                // Suggestions are the flags that LikeFlag matches against the typed text. The list
                // is detached before the new results are bound.
                List<FlagInfo> lf = iflagMatchService.LikeFlag(blueAthletesFlagText.Text);
                blueFlagByInputListview.Visibility = System.Windows.Visibility.Visible;
                blueFlagByInputListview.ItemsSource = null;
                blueFlagByInputListview.ItemsSource = lf;
            }
        }

        private void redAthletesFlagText_TextChanged(object sender, TextChangedEventArgs e)
        {
            blueFlagByInputListview.Visibility = System.Windows.Visibility.Collapsed;
            if (redAthletesFlagText.Text == "" || redAthletesFlagText.Text == null)
            {
                redFlagByInputListview.Visibility = System.Windows.Visibility.Collapsed;
            }
            if (redAthletesFlagText.Text == "" || redAthletesFlagText.Text == string.Empty)
            {
                redFlagByInputListview.Visibility = System.Windows.Visibility.Collapsed;
            }
            else
            {
                // Mirror of the blue handler, for the red box.
                List<FlagInfo> lf = iflagMatchService.LikeFlag(redAthletesFlagText.Text);
                redFlagByInputListview.Visibility = System.Windows.Visibility.Visible;
                redFlagByInputListview.ItemsSource = null;
                redFlagByInputListview.ItemsSource = lf;
            }
        }

        /// <summary>
        /// 查询运动员
        /// </summary>
        public void SelcAth()
        {
            // Reloads the athlete grid with every stored athlete.
            List<AthleteInfo> listf = Iathlete.GetAthleteData();
            AthleteInfogrid.ItemsSource = listf;
        }

        private void FlagInfoButton_Click(object sender, RoutedEventArgs e)
        {
            // Name, id and country are all required. When any is blank, nothing happens and no
            // message is shown.
            if (AthleteNameText.Text.Trim() != "" && AthleteIDText.Text.Trim() != "" && AthleteCountrytext.Text.Trim() != "")
            {
                // The country must match a stored flag abbreviation. Otherwise the user confirms
                // adding the athlete without a flag.
                if (iflagMatchService.SelFlagsWhere(AthleteCountrytext.Text.Trim()) > 0)
                {
                    //判断是否为数字
                    AthleteInfo athleteInfo = new AthleteInfo
                    {
                        AthleteID = IsNumeric(AthleteIDText.Text.Trim()),
                    };
                    //不为数字会返回-1
                    if (athleteInfo.AthleteID > 0)
                    {
                        athleteInfo.AthleteName = AthleteNameText.Text.Trim();
                        athleteInfo.AthleteCountry = AthleteCountrytext.Text.Trim();
                        // AddAthlete returns the refreshed athlete list, which is bound straight
                        // to the grid. When the id is not a positive number this branch does
                        // nothing, while the no-flag branch below shows a message.
                        List<AthleteInfo> listA = Iathlete.AddAthlete(athleteInfo);
                        AthleteInfogrid.ItemsSource = listA;
                    }
                }
                else
                {
                    MessageBoxResult result = System.Windows.MessageBox.Show("没有搜索到此国家,是否不添加国旗", "提示",
                    MessageBoxButton.OKCancel, MessageBoxImage.Question);
                    if (result == MessageBoxResult.OK)
                    {
                        AthleteInfo athleteInfo = new AthleteInfo
                        {
                            AthleteID = IsNumeric(AthleteIDText.Text.Trim()),
                        };
                        if (athleteInfo.AthleteID > 0)
                        {
                            athleteInfo.AthleteName = AthleteNameText.Text.Trim();
                            athleteInfo.AthleteCountry = AthleteCountrytext.Text.Trim();
                            List<AthleteInfo> listA = Iathlete.AddAthlete(athleteInfo);
                            AthleteInfogrid.ItemsSource = listA;
                        }
                        else { MessageBox.Show("运动员编号只能带有数字"); }
                    }
                }
            }
        }
        /// <summary>
        /// 判断是否是数字
        /// </summary>
        /// <param name="str">源字符串</param>
        public int IsNumeric(string str)
        {
            // Returns the value for an all-digit string and -1 otherwise. "0" returns 0, which
            // callers reject with their > 0 check. Digits beyond int range make int.Parse throw.
            if (str != null && Regex.IsMatch(str, @"^\d+$"))
                return int.Parse(str);
            else
                return -1;
        }

        private void BlueAthletesIdText_LostFocus(object sender, RoutedEventArgs e)
        {
            // Only a positive all-digit id triggers a lookup. IsNumeric runs once for the check
            // and again for the lookup.
            if (IsNumeric(blueAthletesIdText.Text.Trim()) > 0)
            {
                AthleteInfo athleteInfo = Iathlete.GetAthleteData(IsNumeric(blueAthletesIdText.Text.Trim()));
                // A known athlete id fills in name, country and flag. An unknown id leaves the
                // boxes as typed.
                if (athleteInfo != null)
                {
                    blueAthletesNameText.Text = athleteInfo.AthleteName;
                    blueAthletesFlagText.Text = athleteInfo.AthleteCountry;
                    BlueFlagImage.Source = athleteInfo.FlagPath;
                }
            }
        }

        private void RedAthletesIdText_LostFocus(object sender, RoutedEventArgs e)
        {
            if (IsNumeric(redAthletesIdText.Text.Trim()) > 0)
            {
                AthleteInfo athleteInfo = Iathlete.GetAthleteData(IsNumeric(redAthletesIdText.Text.Trim()));
                if (athleteInfo != null)
                {
                    redAthletesNameText.Text = athleteInfo.AthleteName;
                    redAthletesFlagText.Text = athleteInfo.AthleteCountry;
                    RedFlagImage.Source = athleteInfo.FlagPath;
                }
            }
        }

        private void AlReadyMatchListView_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            try
            {

                MatchConfiguration temp = AlReadyMatchListView.SelectedItem as MatchConfiguration;
                // The full stored configuration is reloaded by its id rather than taken from the
                // list row. Any exception, including one from an empty selection, is logged and
                // the window stays open.
                MatchConfiguration personalMatchModel = imatchService.SelMatchAlr(temp.CURRENT_MATCH_ID);
                matchManagerService.GetDefaultRulesRound(personalMatchModel);
                MatchRoundRuleDetermineContext.Instance.CURRENT_MATCH_ID = temp.CURRENT_MATCH_ID;
                MatchRoundRuleDetermineContext.Instance.VmMatchInternalId = "";
                NewGameConfig newGameConfig = MatchRoundRuleDetermineContext.Instance.newMatchConfig;
                MyEventArgs e1 = new MyEventArgs();
                sendNewMatchToMainWindow(this, e1);
                MainWindow.matchStatus = MatchAction.MATCH_PREPARE.ToString();
                this.Close();
            }
            catch (Exception ex)
            {
                Log.Error(MatchException.GetError(ex));
            }

        }

        private void DelAlrsai_Click(object sender, RoutedEventArgs e)
        {
            MatchConfiguration temp = AlReadyMatchListView.SelectedItem as MatchConfiguration;
            if (temp == null) { return; }
            // The confirmation text joins contest, gender, phase and weight with no separators.
            MessageBoxResult result = System.Windows.MessageBox.Show("是否确定删除:" + temp.Competitions + temp.Category.gender + temp.phase + temp.Category.name
                , "提示",
                MessageBoxButton.OKCancel, MessageBoxImage.Question);
            if (result == MessageBoxResult.OK)
            {
                // Deletion goes by match number. Only the list view is reloaded; the DataContext
                // and the context's matchConfigurations keep the previous list.
                imatchService.DELMatchAlr(temp.matchNumber);
                List<MatchConfiguration> list = matchManagerService.GetPersonalMatchAlready();
                AlReadyMatchListView.ItemsSource = list;
            }
        }

        /// <summary>
        /// 添加阈值
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AddConfig_WeightCommitButton_Click(object sender, RoutedEventArgs e)
        {
            // The contest name is the combo box's trimmed text. A positive count from
            // SelcContestInfo means the name is already stored.
            string name = AddConfig_ContestComboBox.Text.Trim();
            if (name != "")
            {
                if (icontestWeightManage.SelcContestInfo(name) > 0)
                {
                    MessageBox.Show("名字重复，请重新输入");
                }
                else
                {
                    icontestWeightManage.AddContest(name);
                    Selectyuzhi();
                }
            }
        }


        private void AddConfig_SelectFlagButton_Click(object sender, RoutedEventArgs e)
        {
            // Uses the Windows Forms file dialog. A cancel leaves flagImage and the preview
            // unchanged.
            System.Windows.Forms.OpenFileDialog dialog = new System.Windows.Forms.OpenFileDialog();

            if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                try
                {
                    //复制文件到工作目录
                    if (!File.Exists(Environment.CurrentDirectory + @"\work\flags\" + Path.GetFileName(dialog.FileName)))
                    {
                        // The picked file is copied into work\flags under the current directory
                        // only when no file of that name is there yet, so a different image with
                        // the same file name reuses the stored one. A missing folder or unreadable
                        // file throws and is reported by the catch.
                        File.Copy(dialog.FileName, Environment.CurrentDirectory + @"\work\flags\" + Path.GetFileName(dialog.FileName), true);
                    }
                    // The stored path is relative and starts with a backslash, so it is appended
                    // directly to the current directory.
                    flagImage = @"\work\flags\" + Path.GetFileName(dialog.FileName);

                    // The preview loads from the absolute path formed by the current directory and
                    // flagImage.
                    BitmapImage bitmapImage = new BitmapImage();
                    bitmapImage.BeginInit();
                    bitmapImage.UriSource = new Uri(Environment.CurrentDirectory + flagImage);
                    bitmapImage.EndInit();
                    AddConfig_FlagImage.Source = bitmapImage;
                }
                catch (Exception ee)
                {
                    MessageBox.Show(ee.Message);
                    Log.Error(ee.ToString());
                }
            }
        }

        private void YuZhi_Click(object sender, RoutedEventArgs e)
        {
            // Deletion goes by contest name after confirmation, and the contest grid is then
            // reloaded.
            WeightContent sg = AddConfig_ContestGrid.SelectedItem as WeightContent;
            if (sg == null) { return; }
            MessageBoxResult result = System.Windows.MessageBox.Show("是否确定删除关于:" + sg.Contest
                + " 所有信息", "提示",
                MessageBoxButton.OKCancel, MessageBoxImage.Question);
            if (result == MessageBoxResult.OK)
            {
                icontestWeightManage.DelContest(sg.Contest);
                Selectyuzhi();
            }
        }

        /// <summary>
        /// Set before the view dialog opens so it knows which contest to show.
        /// </summary>
        public static volatile String XuanZe = "";
        /// <summary>
        /// Static handoff of the selected ready match to the ReadyMatch dialog. It keeps the last
        /// value after the dialog closes.
        /// </summary>
        public static MatchConfiguration readymatch = null;

        private void YuZhiKan_Click(object sender, RoutedEventArgs e)
        {
            WeightContent sg = AddConfig_ContestGrid.SelectedItem as WeightContent;
            if (sg == null) { return; }
            // Set before the dialog is constructed.
            XuanZe = sg.Contest;
            ChaWeiManagerWindow o = new ChaWeiManagerWindow(_container);
            o.ShowDialog();
        }

        private void IneAlrsai_Click(object sender, RoutedEventArgs e)
        {
            MatchConfiguration matchConfiguratio = AlReadyMatchListView.SelectedItem as MatchConfiguration;
            // The selected ready match is put in a static field before the edit dialog opens. On
            // close, the dialog's event reloads this list.
            readymatch = matchConfiguratio;
            ReadyMatch o = new ReadyMatch(_container);
            o.NewScoreToMatchManagerWindow += ReadyMatch_NewScoreToMatchManagerWindow;
            o.ShowDialog();
        }
        /// <summary>
        /// Refreshes the same three places ReadyMatchButton_Click fills: the list view, the
        /// DataContext and the shared context list.
        /// </summary>
        private void ReadyMatch_NewScoreToMatchManagerWindow(object sender)
        {
            List<MatchConfiguration> list = matchManagerService.GetPersonalMatchAlready();
            AlReadyMatchListView.ItemsSource = list;
            this.DataContext = list;
            MatchRoundRuleDetermineContext.Instance.matchConfigurations = list;
        }

        private void Download_NewScoreToMatchManagerWindow(object sender)
        {
            // Reloads the download grid from the stored table after the download dialog reports
            // back.
            AduDataGrids.ItemsSource = null;
            List<MatchConfiguration> list = matchManagerService.GetPersonalMatchDownLoad();
            AduDataGrids.ItemsSource = list;
        }

        private void AthletDel_Click(object sender, RoutedEventArgs e)
        {
            AthleteInfo sg = AthleteInfogrid.SelectedItem as AthleteInfo;
            if (sg == null) { return; }
            MessageBoxResult result = System.Windows.MessageBox.Show("是否确定删除关于:" + sg.AthleteName
                       + " 信息", "提示",
                       MessageBoxButton.OKCancel, MessageBoxImage.Question);
            if (result == MessageBoxResult.OK)
            {
                // Deletes by the athlete's id, then reloads the grid.
                Iathlete.DelAthleteID(sg.id);
                this.SelcAth();
            }
        }


        /// <summary>
        /// 赋值国家国旗图片URL
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BlueAthletesFlagText_LostFocus(object sender, RoutedEventArgs e)
        {
            // Runs when a non-empty flag box loses focus, and looks the text up as one flag.
            if (this.blueAthletesFlagText.Text != "")
            {
                FlagInfo flag = iflagMatchService.SelectFlagwhere(this.blueAthletesFlagText.Text);
                // FlagName is null when no stored flag matches the text. The suggestion list then
                // stays open and the stored path keeps its old value.
                this.BlueFlagImage.Source = flag.FlagPath;
                if (flag.FlagName != null)
                {
                    blueFlagByInputListview.Visibility = System.Windows.Visibility.Hidden;
                    blueFlagPath = flag.FlagPath.ToString();
                }
            }
        }

        private void RedAthletesFlagText_LostFocus(object sender, RoutedEventArgs e)
        {
            if (this.redAthletesFlagText.Text != "")
            {
                // Same lookup for the red flag box.
                FlagInfo flag = iflagMatchService.SelectFlagwhere(this.redAthletesFlagText.Text);
                this.RedFlagImage.Source = flag.FlagPath;
                if (flag.FlagName != null)
                {
                    redFlagByInputListview.Visibility = System.Windows.Visibility.Hidden;
                    redFlagPath = flag.FlagPath.ToString();
                }
            }
        }

        /// <summary>
        /// The three boxes act as one choice. A click also unchecks the other two and saves the
        /// mode at once. Clicking a checked box unchecks it, but its mode is still saved.
        /// </summary>
        private void Qing_Checked(object sender, RoutedEventArgs e)
        {
            this.hong.IsChecked = false;
            this.CbWTOVR.IsChecked = false;
            this.tb_OVRDB.Visibility = Visibility.Hidden;
            AppSettingHelper.UpdateSettingString("MatchGetWay", "0");
        }

        private void CbWTOVR_Checked(object sender, RoutedEventArgs e)
        {
            this.qing.IsChecked = false;
            this.hong.IsChecked = false;
            this.tb_OVRDB.Visibility = Visibility.Hidden;
            AppSettingHelper.UpdateSettingString("MatchGetWay", "2");
        }

        private void Hong_Checked(object sender, RoutedEventArgs e)
        {
            this.qing.IsChecked = false;
            this.CbWTOVR.IsChecked = false;
            // Only the local mode shows the path box.
            this.tb_OVRDB.Visibility = Visibility.Visible;
            AppSettingHelper.UpdateSettingString("MatchGetWay", "1");
        }

        /// <summary>
        /// Saved on every keystroke, so the path is persisted even if the window is closed without
        /// fetching.
        /// </summary>
        private void tb_OVRDB_TextChanged(object sender, TextChangedEventArgs e)
        {
            AppSettingHelper.UpdateSettingString("MatchGetWayOvrPath", this.tb_OVRDB.Text.ToString());
        }

        /// <summary>
        /// 点击获取
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // The download table is emptied before each fetch, whichever source is chosen. A
            // failed fetch therefore leaves the list empty.
            matchManagerService.DelAllPersonalMatchDownLoad();
            // GetValueOrDefault treats an indeterminate box as unchecked. When neither qing nor
            // CbWTOVR is checked, the local-database branch at the end runs.
            if (qing.IsChecked.GetValueOrDefault())
            {
                // Each online entry gets flat bName, rName and weight fields for the grid columns.
                // A missing athlete shows as empty, but a missing Category throws.
                List<MatchConfiguration> matchConfigurationsyjz = JsonUtils.DeserializeJsonToObject<List<MatchConfiguration>>(OVRManager.GetMatchListByOnlineByCourt(MatchRoundRuleDetermineContext.Instance.ovr_HostUrl, MatchRoundRuleDetermineContext.Instance.ovr_NextMatchRNumber));

                // Online results go only into the grid. They are not written to the download table
                // the call above cleared, so B2_Click, which reads that table, finds it as the
                // clear left it.
                foreach (MatchConfiguration item in matchConfigurationsyjz)
                {
                    item.bName = item.blueAthlete == null ? "" : item.blueAthlete.name;
                    item.rName = item.redAthlete == null ? "" : item.redAthlete.name;
                    item.weight = item.Category.name;
                }
                AduDataGrids.ItemsSource = null;
                AduDataGrids.ItemsSource = matchConfigurationsyjz;
            }
            else if (CbWTOVR.IsChecked.GetValueOrDefault())
            {
                // Outside the WT protocol this branch does nothing further, leaving the grid as it
                // was while the table has already been cleared.
                if (MainWindow.pMainWindow.isUseWTDataProtocol)
                {
                    List<MatchConfiguration> matchConfigurations = new List<MatchConfiguration>();


                    // Same request as the single-match fetch, and likewise outside the try.
                    string str = WTOVRManager.GetMatchById(
                    MatchRoundRuleDetermineContext.Instance.ovr_HostUrl,
                    MainWindow.wtMat,
                    "available",
                    "scheduled",
                    "homeCompetitor,awayCompetitor,refereeAssignment,event,matchConfiguration");

                    // These holders are declared once and shared by every match in the loop. Each
                    // match overwrites only what its included records match.
                    MatchData wMatchData = new MatchData();
                    MatchAthletes wHomeMatchAthletes = new MatchAthletes();
                    MatchAthletes wAwayMatchAthletes = new MatchAthletes();
                    MatchMatchConfigurations wMatchMatchConfigurations = new MatchMatchConfigurations();
                    MatchMatchEvents wMatchMatchEvents = new MatchMatchEvents();
                    try
                    {
                        //OVR请求失败
                        if (str == "")
                        {
                            MessageBox.Show(this.TryFindResource("AdviceNetworkAbnormalityPleaseCheckTheNetwork").ToString());
                            return;
                        }
                        //反序列化以获取data
                        JObject root = JObject.Parse(str);
                        JArray data = (JArray)root["data"];
                        System.Console.WriteLine(data);
                        if (data == null)
                        {
                            MessageBox.Show(this.TryFindResource("AdviceNoMatchObtainedFromOVR").ToString());
                            return;
                        }
                        JArray included = (JArray)root["included"];
                        System.Console.WriteLine(included);
                        System.Console.WriteLine("++++++++");
                        if (included == null)
                        {
                            MessageBox.Show(this.TryFindResource("AdviceNoMatchObtainedFromOVR").ToString());
                            return;
                        }

                        // There is no break here, so every entry with the selected status becomes
                        // a row, in the order the server sent them.
                        foreach (var item in data)
                        {
                            System.Console.WriteLine(item);

                            MatchData wd = JsonUtils.DeserializeJsonToObject<MatchData>(item.ToString());
                            if (int.Parse(AppSettingHelper.GetSettingString("DataProtocolSupplier")) == 1)
                            {
                                //匹配状态为SCHEDULED的比赛
                                if (wd.attributes.schedule.status == "SCHEDULED")
                                {
                                    // Every related record is scanned once per matching match.
                                    // wMatchData is set inside the loop, so a match with an empty
                                    // included list adds the previous values.
                                    foreach (var itemm in included)
                                    {
                                        // wMatchData is assigned once per included record, so it
                                        // equals wd once the inner loop has run at least once.
                                        wMatchData = wd;
                                        MatchIncluded mii = JsonUtils.DeserializeJsonToObject<MatchIncluded>(itemm.ToString());
                                        // When a competitor id is absent, its scoreboard name is
                                        // set to null so the row shows no name. Double-clicking
                                        // such a row is refused later by the empty-name check.
                                        if (wd.relationships.homeCompetitor.data == null
                                             && wd.relationships.awayCompetitor.data == null)
                                        {
                                            //nohome & noaway
                                            wHomeMatchAthletes.attributes.scoreboardName = null;
                                            wAwayMatchAthletes.attributes.scoreboardName = null;

                                        }
                                        else if (wd.relationships.homeCompetitor.data == null
                                            || wd.relationships.awayCompetitor.data == null)
                                        {
                                            // With one side missing, that side's name is blanked,
                                            // and the included records are still searched for the
                                            // other side, the configuration and the event.
                                            if (wd.relationships.homeCompetitor.data == null)
                                            {
                                                wHomeMatchAthletes.attributes.scoreboardName = null;
                                            }
                                            if (wd.relationships.awayCompetitor.data == null)
                                            {
                                                wAwayMatchAthletes.attributes.scoreboardName = null;
                                            }
                                            if (wd.relationships.homeCompetitor.data != null && mii.id == wd.relationships.homeCompetitor.data.id)
                                            {
                                                wHomeMatchAthletes = JsonUtils.DeserializeJsonToObject<MatchAthletes>(itemm.ToString());
                                            }
                                            else if (wd.relationships.awayCompetitor.data != null && mii.id == wd.relationships.awayCompetitor.data.id)
                                            {
                                                wAwayMatchAthletes = JsonUtils.DeserializeJsonToObject<MatchAthletes>(itemm.ToString());
                                            }
                                            else if (mii.id == wd.relationships.matchConfiguration.data.id && mii.type == "match-configurations")
                                            {
                                                wMatchMatchConfigurations = JsonUtils.DeserializeJsonToObject<MatchMatchConfigurations>(itemm.ToString());
                                            }
                                            else if (mii.id == wd.relationships.@event.data.id && mii.type == "events")
                                            {
                                                wMatchMatchEvents = JsonUtils.DeserializeJsonToObject<MatchMatchEvents>(itemm.ToString());
                                            }
                                        }
                                        else
                                        {
                                            // With both sides present, each included record is
                                            // matched against the four relationship ids in order.
                                            if (mii.id == wd.relationships.homeCompetitor.data.id)
                                            {
                                                wHomeMatchAthletes = JsonUtils.DeserializeJsonToObject<MatchAthletes>(itemm.ToString());

                                            }
                                            else if (mii.id == wd.relationships.awayCompetitor.data.id)
                                            {
                                                wAwayMatchAthletes = JsonUtils.DeserializeJsonToObject<MatchAthletes>(itemm.ToString());
                                            }
                                            else if (mii.id == wd.relationships.matchConfiguration.data.id && mii.type == "match-configurations")
                                            {
                                                wMatchMatchConfigurations = JsonUtils.DeserializeJsonToObject<MatchMatchConfigurations>(itemm.ToString());
                                            }
                                            else if (mii.id == wd.relationships.@event.data.id && mii.type == "events")
                                            {
                                                wMatchMatchEvents = JsonUtils.DeserializeJsonToObject<MatchMatchEvents>(itemm.ToString());
                                            }
                                        }
                                    }


                                    // Same "m:ss" normalisation as for the single-match fetch. A
                                    // row that fails to parse aborts the whole list through the
                                    // catch.
                                    string[] dd = wMatchMatchConfigurations.attributes.timing.round.Split(':');
                                    if (dd[0] == "00" || dd[0] == "0" || dd[0] == "")
                                    {
                                        dd[0] = "00";
                                    }
                                    else
                                    {
                                        dd[0] = dd[0].Replace("0", "");

                                    }



                                    string newdd = dd[0] + " : " + dd[1];

                                    //工作人员填写错误,局时要补齐两位数
                                    string[] rest = wMatchMatchConfigurations.attributes.timing.rest.Split(':');
                                    if (rest[0] == "00" || rest[0] == "0" || rest[0] == "")
                                    {
                                        rest[0] = "00";
                                    }
                                    else
                                    {
                                        rest[0] = rest[0].Replace("0", "");
                                    }



                                    string restt = rest[0] + " : " + rest[1];
                                    //工作人员填写错误,局时要补齐两位数
                                    string[] injury = wMatchMatchConfigurations.attributes.timing.injury.Split(':');
                                    if (injury[0] == "00" || injury[0] == "0" || injury[0] == "")
                                    {
                                        injury[0] = "00";
                                    }
                                    else
                                    {
                                        injury[0] = injury[0].Replace("0", "");
                                    }



                                    string injuryt = injury[0] + " : " + injury[1];

                                    //新增金点填写错误
                                    string[] Point = new string[2];

                                    if (wMatchMatchConfigurations.attributes.goldenPoint.enabled)
                                    {
                                        Point = wMatchMatchConfigurations.attributes.goldenPoint.time.Split(':');
                                        //工作人员填写错误,局时要补齐两位数


                                        Point[0] = Point[0].Replace("0", "");

                                        string Poi = Point[0] + " : " + Point[1];


                                    }
                                    else
                                    {
                                        GoldenMatchTimeLabel.Text = "null";
                                        Point[0] = "1";
                                        Point[1] = "00";
                                    }




                                    // A fresh configuration per row, filled like the single-match
                                    // fetch, except that the WT ids, status and TV names are kept
                                    // on the row.
                                    MatchConfiguration newGameConfig = new MatchConfiguration();

                                    // The WT ids and TV names are kept on each row because the
                                    // double-click handler copies them into MainWindow.
                                    newGameConfig.WTMatchId = wMatchData.id;
                                    // The schedule status is kept on the row.
                                    newGameConfig.status = wMatchData.attributes.schedule.status;

                                    newGameConfig.matchName = wMatchData.type;
                                    newGameConfig.matchNumber = wMatchData.attributes.number;
                                    newGameConfig.phase = wMatchData.attributes.phase;
                                    newGameConfig.Category.subCategory = wMatchMatchEvents.attributes.division;


                                    if (wHomeMatchAthletes.attributes.scoreboardName == null)
                                    {
                                        newGameConfig.blueAthlete.name = wHomeMatchAthletes.attributes.scoreboardName;
                                    }
                                    else
                                    {
                                        if (wHomeMatchAthletes.attributes.scoreboardName.Contains("'"))
                                        {
                                            newGameConfig.blueAthlete.name = wHomeMatchAthletes.attributes.scoreboardName.Replace("'", "");
                                        }
                                        else
                                        {
                                            if (wHomeMatchAthletes.attributes.scoreboardName == "null")
                                            {
                                                newGameConfig.blueAthlete.name = wHomeMatchAthletes.attributes.tvInitialName;
                                            }
                                            else
                                            {
                                                newGameConfig.blueAthlete.name = wHomeMatchAthletes.attributes.scoreboardName;
                                            }
                                        }
                                    }
                                    newGameConfig.blueAthlete.flagAbbr = wHomeMatchAthletes.attributes.country;

                                    newGameConfig.blueAthlete.WTCompetitorId = wHomeMatchAthletes.id;
                                    // WTTVShortName copies the name stored on the row, after any
                                    // apostrophe removal or fallback. It can therefore differ from
                                    // the raw scoreboard name the single-match fetch sends to
                                    // MainWindow.
                                    newGameConfig.blueAthlete.WTTVShortName = newGameConfig.blueAthlete.name;
                                    newGameConfig.blueAthlete.WTTVLongName = wHomeMatchAthletes.attributes.tvName;



                                    if (wAwayMatchAthletes.attributes.scoreboardName == null)
                                    {
                                        newGameConfig.redAthlete.name = wAwayMatchAthletes.attributes.scoreboardName;
                                    }
                                    else
                                    {
                                        if (wAwayMatchAthletes.attributes.scoreboardName.Contains("'"))
                                        {
                                            newGameConfig.redAthlete.name = wAwayMatchAthletes.attributes.scoreboardName.Replace("'", "");
                                        }
                                        else
                                        {
                                            if (wAwayMatchAthletes.attributes.scoreboardName == "null")
                                            {
                                                newGameConfig.redAthlete.name = wAwayMatchAthletes.attributes.tvInitialName;
                                            }
                                            else
                                            {
                                                newGameConfig.redAthlete.name = wAwayMatchAthletes.attributes.scoreboardName;
                                            }
                                        }
                                    }
                                    newGameConfig.redAthlete.flagAbbr = wAwayMatchAthletes.attributes.country;


                                    newGameConfig.redAthlete.WTCompetitorId = wAwayMatchAthletes.id;
                                    newGameConfig.redAthlete.WTTVShortName = newGameConfig.redAthlete.name;
                                    newGameConfig.redAthlete.WTTVLongName = wAwayMatchAthletes.attributes.tvName;

                                    newGameConfig.Category.name = wMatchMatchEvents.attributes.weightCategory;
                                    newGameConfig.Category.headLevel = wMatchMatchConfigurations.attributes.thresholds.head;
                                    newGameConfig.Category.bodyLevel = wMatchMatchConfigurations.attributes.thresholds.body;
                                    newGameConfig.Category.punchLevel = wMatchMatchConfigurations.attributes.thresholds.punch;
                                    newGameConfig.maxAllowedGamJeoms = wMatchMatchConfigurations.attributes.maxPenalties;
                                    newGameConfig.differencialScore = wMatchMatchConfigurations.attributes.maxDifference;
                                    newGameConfig.blueAthleteVideoQuota = wMatchMatchConfigurations.attributes.videoReplayQuota.home;
                                    newGameConfig.redAthleteVideoQuota = wMatchMatchConfigurations.attributes.videoReplayQuota.away;
                                    newGameConfig.roundsConfig.rounds = wMatchMatchConfigurations.attributes.rounds;
                                    newGameConfig.roundsConfig.roundTimeMinutes = Int32.Parse(dd[0]);
                                    newGameConfig.roundsConfig.roundTimeSeconds = Int32.Parse(dd[1]);
                                    newGameConfig.roundsConfig.restTimeMinutes = Int32.Parse(rest[0]);
                                    newGameConfig.roundsConfig.restTimeSeconds = Int32.Parse(rest[1]);
                                    newGameConfig.roundsConfig.kyeShiTimeMinutes = Int32.Parse(injury[0]);
                                    newGameConfig.roundsConfig.kyeShiTimeSeconds = Int32.Parse(injury[1]);
                                    newGameConfig.roundsConfig.goldenPointEnabled = wMatchMatchConfigurations.attributes.goldenPoint.enabled;
                                    newGameConfig.roundsConfig.goldenPointTimeMinutes = Int32.Parse(Point[0]);
                                    newGameConfig.roundsConfig.goldenPointTimeSeconds = Int32.Parse(Point[1]);
                                    matchConfigurations.Add(newGameConfig);
                                }
                            }
                            else if (int.Parse(AppSettingHelper.GetSettingString("DataProtocolSupplier")) == 2)
                            {
                                //匹配状态为GETTING_READY的比赛
                                if (wd.attributes.schedule.status == "GETTING_READY")
                                {
                                    // Same collection as the SCHEDULED branch above; only the
                                    // status filter differs.
                                    foreach (var itemm in included)
                                    {
                                        wMatchData = wd;
                                        MatchIncluded mii = JsonUtils.DeserializeJsonToObject<MatchIncluded>(itemm.ToString());
                                        if (wd.relationships.homeCompetitor.data == null
                                             && wd.relationships.awayCompetitor.data == null)
                                        {
                                            //nohome & noaway
                                            wHomeMatchAthletes.attributes.scoreboardName = null;
                                            wAwayMatchAthletes.attributes.scoreboardName = null;

                                        }
                                        else if (wd.relationships.homeCompetitor.data == null
                                            || wd.relationships.awayCompetitor.data == null)
                                        {
                                            if (wd.relationships.homeCompetitor.data == null)
                                            {
                                                wHomeMatchAthletes.attributes.scoreboardName = null;
                                            }
                                            if (wd.relationships.awayCompetitor.data == null)
                                            {
                                                wAwayMatchAthletes.attributes.scoreboardName = null;
                                            }
                                            if (wd.relationships.homeCompetitor.data != null && mii.id == wd.relationships.homeCompetitor.data.id)
                                            {
                                                wHomeMatchAthletes = JsonUtils.DeserializeJsonToObject<MatchAthletes>(itemm.ToString());
                                            }
                                            else if (wd.relationships.awayCompetitor.data != null && mii.id == wd.relationships.awayCompetitor.data.id)
                                            {
                                                wAwayMatchAthletes = JsonUtils.DeserializeJsonToObject<MatchAthletes>(itemm.ToString());
                                            }
                                            else if (mii.id == wd.relationships.matchConfiguration.data.id && mii.type == "match-configurations")
                                            {
                                                wMatchMatchConfigurations = JsonUtils.DeserializeJsonToObject<MatchMatchConfigurations>(itemm.ToString());
                                            }
                                            else if (mii.id == wd.relationships.@event.data.id && mii.type == "events")
                                            {
                                                wMatchMatchEvents = JsonUtils.DeserializeJsonToObject<MatchMatchEvents>(itemm.ToString());
                                            }
                                        }
                                        else
                                        {
                                            if (mii.id == wd.relationships.homeCompetitor.data.id)
                                            {
                                                wHomeMatchAthletes = JsonUtils.DeserializeJsonToObject<MatchAthletes>(itemm.ToString());

                                            }
                                            else if (mii.id == wd.relationships.awayCompetitor.data.id)
                                            {
                                                wAwayMatchAthletes = JsonUtils.DeserializeJsonToObject<MatchAthletes>(itemm.ToString());
                                            }
                                            else if (mii.id == wd.relationships.matchConfiguration.data.id && mii.type == "match-configurations")
                                            {
                                                wMatchMatchConfigurations = JsonUtils.DeserializeJsonToObject<MatchMatchConfigurations>(itemm.ToString());
                                            }
                                            else if (mii.id == wd.relationships.@event.data.id && mii.type == "events")
                                            {
                                                wMatchMatchEvents = JsonUtils.DeserializeJsonToObject<MatchMatchEvents>(itemm.ToString());
                                            }
                                        }
                                    }


                                    string[] dd = wMatchMatchConfigurations.attributes.timing.round.Split(':');
                                    if (dd[0] == "00" || dd[0] == "0" || dd[0] == "")
                                    {
                                        dd[0] = "00";
                                    }
                                    else
                                    {
                                        dd[0] = dd[0].Replace("0", "");

                                    }



                                    string newdd = dd[0] + " : " + dd[1];

                                    //工作人员填写错误,局时要补齐两位数
                                    string[] rest = wMatchMatchConfigurations.attributes.timing.rest.Split(':');
                                    if (rest[0] == "00" || rest[0] == "0" || rest[0] == "")
                                    {
                                        rest[0] = "00";
                                    }
                                    else
                                    {
                                        rest[0] = rest[0].Replace("0", "");
                                    }



                                    string restt = rest[0] + " : " + rest[1];
                                    //工作人员填写错误,局时要补齐两位数
                                    string[] injury = wMatchMatchConfigurations.attributes.timing.injury.Split(':');
                                    if (injury[0] == "00" || injury[0] == "0" || injury[0] == "")
                                    {
                                        injury[0] = "00";
                                    }
                                    else
                                    {
                                        injury[0] = injury[0].Replace("0", "");
                                    }



                                    string injuryt = injury[0] + " : " + injury[1];

                                    //新增金点填写错误
                                    string[] Point = new string[2];

                                    if (wMatchMatchConfigurations.attributes.goldenPoint.enabled)
                                    {
                                        Point = wMatchMatchConfigurations.attributes.goldenPoint.time.Split(':');
                                        //工作人员填写错误,局时要补齐两位数


                                        Point[0] = Point[0].Replace("0", "");

                                        string Poi = Point[0] + " : " + Point[1];


                                    }
                                    else
                                    {
                                        GoldenMatchTimeLabel.Text = "null";
                                        Point[0] = "1";
                                        Point[1] = "00";
                                    }




                                    MatchConfiguration newGameConfig = new MatchConfiguration();
                                    // Same row building as the SCHEDULED branch.
                                    newGameConfig.WTMatchId = wMatchData.id;
                                    newGameConfig.status = wMatchData.attributes.schedule.status;

                                    newGameConfig.matchName = wMatchData.type;
                                    newGameConfig.matchNumber = wMatchData.attributes.number;
                                    newGameConfig.phase = wMatchData.attributes.phase;
                                    newGameConfig.Category.subCategory = wMatchMatchEvents.attributes.division;
                                    if (wHomeMatchAthletes.attributes.scoreboardName == null)
                                    {
                                        newGameConfig.blueAthlete.name = wHomeMatchAthletes.attributes.scoreboardName;
                                    }
                                    else
                                    {
                                        if (wHomeMatchAthletes.attributes.scoreboardName.Contains("'"))
                                        {
                                            newGameConfig.blueAthlete.name = wHomeMatchAthletes.attributes.scoreboardName.Replace("'", "");
                                        }
                                        else
                                        {
                                            if (wHomeMatchAthletes.attributes.scoreboardName == "null")
                                            {
                                                newGameConfig.blueAthlete.name = wHomeMatchAthletes.attributes.tvInitialName;
                                            }
                                            else
                                            {
                                                newGameConfig.blueAthlete.name = wHomeMatchAthletes.attributes.scoreboardName;
                                            }
                                        }
                                    }
                                    newGameConfig.blueAthlete.flagAbbr = wHomeMatchAthletes.attributes.country;

                                    newGameConfig.blueAthlete.WTCompetitorId = wHomeMatchAthletes.id;
                                    newGameConfig.blueAthlete.WTTVShortName = newGameConfig.blueAthlete.name;
                                    newGameConfig.blueAthlete.WTTVLongName = wHomeMatchAthletes.attributes.tvName;



                                    if (wAwayMatchAthletes.attributes.scoreboardName == null)
                                    {
                                        newGameConfig.redAthlete.name = wAwayMatchAthletes.attributes.scoreboardName;
                                    }
                                    else
                                    {
                                        if (wAwayMatchAthletes.attributes.scoreboardName.Contains("'"))
                                        {
                                            newGameConfig.redAthlete.name = wAwayMatchAthletes.attributes.scoreboardName.Replace("'", "");
                                        }
                                        else
                                        {
                                            if (wAwayMatchAthletes.attributes.scoreboardName == "null")
                                            {
                                                newGameConfig.redAthlete.name = wAwayMatchAthletes.attributes.tvInitialName;
                                            }
                                            else
                                            {
                                                newGameConfig.redAthlete.name = wAwayMatchAthletes.attributes.scoreboardName;
                                            }
                                        }
                                    }
                                    newGameConfig.redAthlete.flagAbbr = wAwayMatchAthletes.attributes.country;


                                    newGameConfig.redAthlete.WTCompetitorId = wAwayMatchAthletes.id;
                                    newGameConfig.redAthlete.WTTVShortName = newGameConfig.redAthlete.name;
                                    newGameConfig.redAthlete.WTTVLongName = wAwayMatchAthletes.attributes.tvName;

                                    newGameConfig.Category.name = wMatchMatchEvents.attributes.weightCategory;
                                    newGameConfig.Category.headLevel = wMatchMatchConfigurations.attributes.thresholds.head;
                                    newGameConfig.Category.bodyLevel = wMatchMatchConfigurations.attributes.thresholds.body;
                                    newGameConfig.Category.punchLevel = wMatchMatchConfigurations.attributes.thresholds.punch;
                                    newGameConfig.maxAllowedGamJeoms = wMatchMatchConfigurations.attributes.maxPenalties;
                                    newGameConfig.differencialScore = wMatchMatchConfigurations.attributes.maxDifference;
                                    newGameConfig.blueAthleteVideoQuota = wMatchMatchConfigurations.attributes.videoReplayQuota.home;
                                    newGameConfig.redAthleteVideoQuota = wMatchMatchConfigurations.attributes.videoReplayQuota.away;
                                    newGameConfig.roundsConfig.rounds = wMatchMatchConfigurations.attributes.rounds;
                                    newGameConfig.roundsConfig.roundTimeMinutes = Int32.Parse(dd[0]);
                                    newGameConfig.roundsConfig.roundTimeSeconds = Int32.Parse(dd[1]);
                                    newGameConfig.roundsConfig.restTimeMinutes = Int32.Parse(rest[0]);
                                    newGameConfig.roundsConfig.restTimeSeconds = Int32.Parse(rest[1]);
                                    newGameConfig.roundsConfig.kyeShiTimeMinutes = Int32.Parse(injury[0]);
                                    newGameConfig.roundsConfig.kyeShiTimeSeconds = Int32.Parse(injury[1]);
                                    newGameConfig.roundsConfig.goldenPointEnabled = wMatchMatchConfigurations.attributes.goldenPoint.enabled;
                                    newGameConfig.roundsConfig.goldenPointTimeMinutes = Int32.Parse(Point[0]);
                                    newGameConfig.roundsConfig.goldenPointTimeSeconds = Int32.Parse(Point[1]);
                                    matchConfigurations.Add(newGameConfig);
                                }
                            }
                        }
                        // Fills the flat name and weight fields the grid shows. A row without a
                        // Category throws here.
                        foreach (MatchConfiguration item in matchConfigurations)
                        {
                            item.bName = item.blueAthlete == null ? "" : item.blueAthlete.name;
                            item.rName = item.redAthlete == null ? "" : item.redAthlete.name;
                            item.weight = item.Category.name;
                        }
                        AduDataGrids.ItemsSource = null;
                        AduDataGrids.ItemsSource = matchConfigurations;


                    }
                    catch (Exception ex)
                    {
                        // Any failure is only logged, and the grid keeps its previous rows.
                        Log.Error(ex.ToString());
                    }
                }


            }
            else
            {
                // Each row's timing comes from the first default round row, with only the round
                // count taken from the row itself. An empty default table throws on Rows[0].
                DataTable getZalriVan = CDataPersistence.GetJinjiMatchList();
                DataTable timeinfo = functionManagerService.GetPDefaultRoundConfig();
                for (int i = 0; i < getZalriVan.Rows.Count; i++)
                {
                    // One download entry per database row, built in the WebPKMatch shape that
                    // AddPersonalMatchDownLoad takes.
                    WebPKMatch webP = new WebPKMatch();
                    webP.roundsConfig = new WebPKMatch.WebRoundsconfig
                    {
                        kyeShiTimeSeconds = Convert.ToInt32(timeinfo.Rows[0]["KyeShiSecond"].ToString()),
                        roundTimeMinutes = Convert.ToInt32(timeinfo.Rows[0]["RoundMinute"].ToString()),
                        roundTimeSeconds = Convert.ToInt32(timeinfo.Rows[0]["RoundSecond"].ToString()),
                        goldenPointTimeMinutes = Convert.ToInt32(timeinfo.Rows[0]["GoldenMinute"].ToString()),
                        goldenPointTimeSeconds = Convert.ToInt32(timeinfo.Rows[0]["GoldenSecond"].ToString()),
                        rounds = Convert.ToInt32(getZalriVan.Rows[i]["Rounds"]),
                        kyeShiTimeMinutes = Convert.ToInt32(timeinfo.Rows[0]["KyeShiMinute"].ToString()),
                        restTimeMinutes = Convert.ToInt32(timeinfo.Rows[0]["RestMinute"].ToString()),
                        restTimeSeconds = Convert.ToInt32(timeinfo.Rows[0]["RestSecond"].ToString()),
                        goldenPointEnabled = true
                    };
                    // matchNumber is taken from the internalId column.
                    webP.Status = getZalriVan.Rows[i]["status"].ToString();
                    webP.matchNumber = getZalriVan.Rows[i]["internalId"].ToString();
                    webP.phase = getZalriVan.Rows[i]["Phase"].ToString();
                    // Athlete names join the name and company columns, so name A and company B
                    // give A(B). No flag abbreviation is set.
                    webP.blueAthlete = new WebPKMatch.WebAthlete
                    {
                        flagAbbreviation = "",
                        name = getZalriVan.Rows[i]["blueName"].ToString() + "(" + getZalriVan.Rows[i]["blueCompany"].ToString() + ")",
                        wtfId = getZalriVan.Rows[i]["BwtfId"].ToString()
                    };
                    webP.redAthlete = new WebPKMatch.WebAthlete
                    {
                        flagAbbreviation = "",
                        name = getZalriVan.Rows[i]["redName"].ToString() + "(" + getZalriVan.Rows[i]["redCompany"].ToString() + ")",
                        wtfId = getZalriVan.Rows[i]["RwtfId"].ToString()
                    };
                    // DiffScore is converted to a number while MaxGamJeom is kept as text. Each
                    // side gets a video quota of 1.
                    webP.differencialScore = Convert.ToInt32(getZalriVan.Rows[i]["DiffScore"]);
                    webP.maxAllowedGamJeoms = getZalriVan.Rows[i]["MaxGamJeom"].ToString();
                    webP.blueAthleteVideoQuota = 1;
                    webP.redAthleteVideoQuota = 1;
                    webP.paraTkdMatch = false;
                    webP.category = new WebPKMatch.WebCategory
                    {
                        name = getZalriVan.Rows[i]["Contest"].ToString(),
                        gender = getZalriVan.Rows[i]["Gender"].ToString(),
                        bodyLevel = Convert.ToInt32(getZalriVan.Rows[i]["BL"]),
                        headLevel = Convert.ToInt32(getZalriVan.Rows[i]["HL"]),
                        // The venue database has head and body levels only (HL, BL); punches land on the body protector.
                        punchHitLevel = Convert.ToInt32(getZalriVan.Rows[i]["BL"]),
                        subCategory = getZalriVan.Rows[i]["Contest"].ToString()
                    };
                    // Venue and court number are compared as plain strings, so 1 and 01 do not
                    // match.
                    webP.Arena = getZalriVan.Rows[i]["Venue"].ToString();
                    // Only rows whose status is not "官方" and whose venue equals the configured
                    // court number are stored for download.
                    if (webP.Status != "官方" && webP.Arena == MatchRoundRuleDetermineContext.Instance.ovr_NextMatchRNumber)
                    {
                        matchManagerService.AddPersonalMatchDownLoad(webP);
                    }
                }
                // The grid is refilled from the stored table, so it shows only the rows that
                // passed the filter above.
                AduDataGrids.ItemsSource = null;
                List<MatchConfiguration> matchConfigurations = matchManagerService.GetPersonalMatchDownLoad();
                AduDataGrids.ItemsSource = matchConfigurations;
            }
        }

        private void AduDataGrids_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            try
            {
                MatchConfiguration temp = AduDataGrids.SelectedItem as MatchConfiguration;
                // The row is converted into the context first, and the result is read back as
                // newGameConfig.
                matchManagerService.GetDefaultRulesRound(temp);
                NewGameConfig newGameConfig = MatchRoundRuleDetermineContext.Instance.newMatchConfig;

                if (MainWindow.pMainWindow.isUseWTDataProtocol)
                {
                    // Under the WT protocol, a row missing either name cannot start a match.
                    if (newGameConfig.BlueAthletes.AthletesName == ""
                        || newGameConfig.RedAthletes.AthletesName == "")
                    {
                        MessageBox.Show(this.TryFindResource("AdviceTheCurrentCompetitorHasNotAdvancedPleaseContactOVRManagerToCheckTheSituationOrDownloadTheCompetitionAgain").ToString());
                        return;
                    }

                    // The WT ids and TV names kept on the row by the WT list fetch are copied into
                    // MainWindow's static fields, as the single-match fetch does.
                    MainWindow.wtMatchId = temp.WTMatchId;

                    MainWindow.homeCompetitorId = temp.blueAthlete.WTCompetitorId;

                    MainWindow.wtBlueTVShortName = temp.blueAthlete.WTTVShortName;
                    MainWindow.wtBlueTVLongName = temp.blueAthlete.WTTVLongName;
                    MainWindow.wtBlueFlag = temp.blueAthlete.flagAbbr;

                    MainWindow.awayCompetitorId = temp.redAthlete.WTCompetitorId;

                    MainWindow.wtRedTVShortName = temp.redAthlete.WTTVShortName;
                    MainWindow.wtRedTVLongName = temp.redAthlete.WTTVLongName;
                    MainWindow.wtRedFlag = temp.redAthlete.flagAbbr;
                }
                // Built like the OK handler's row, except that Competitions comes from the
                // selected row's Category.subCategory.
                PersonalMatchModel party = new PersonalMatchModel
                {
                    d_MatchName = newGameConfig.MatchName,
                    MatchNumber = newGameConfig.MatchNumber,
                    BlueAthleteID = newGameConfig.BlueAthletes.AthletesId,
                    BlueAthleteName = newGameConfig.BlueAthletes.AthletesName,
                    d_Phase = newGameConfig.Phase,
                    BlueAthleteFinalScore = 0,
                    RedAthleteFinalScore = 0,
                    MatchWinner = "",
                    d_MatchWinBy = 0,
                    MatchStartTime = DateTime.Now.ToString("yyyy/MM/dd"),
                    MatchEndTime = DateTime.Now.ToString("yyyy/MM/dd"),
                    Gender = newGameConfig.Gender,
                    d_Contest = newGameConfig.Contest,
                    d_Weight = newGameConfig.WeightDivision,
                    BlueAthleteFlag = newGameConfig.BlueAthletes.FlagName,
                    RedAthleteID = newGameConfig.RedAthletes.AthletesId,
                    RedAthleteName = newGameConfig.RedAthletes.AthletesName,
                    RedAthleteFlag = newGameConfig.RedAthletes.FlagName,
                    MaxGamJeomLable = MatchRoundRuleDetermineContext.Instance.rulesPoints.MaxGamJeom,
                    Competitions = temp.Category.subCategory

                };
                //如果把数据插入ready建立比赛 就先删除之前的再插入
                if (matchManagerService.DelPersonalMatchAddPersonalMatchAlready(temp.matchNumber))
                {
                    // Same delete-check, insert and ready-store sequence as the OK handler. A
                    // false result or a non-positive id stores nothing and keeps the window open.
                    RoundConfig roundConfig = MatchRoundRuleDetermineContext.Instance.roundConfig;
                    int x = matchManagerService.AddPersonalMatch(party);
                    if (x > 0)
                    {
                        matchManagerService.AddPersonalMatchAlready(x, party, roundConfig);
                        MatchRoundRuleDetermineContext.Instance.CURRENT_MATCH_ID = x;
                        // A null internal id is stored as an empty string.
                        MatchRoundRuleDetermineContext.Instance.VmMatchInternalId = temp.internalId ?? "";
                        MainWindow.IsMatchFromOvr = true;

                        {
                            // Marks the downloaded row with status 1 once its match is stored as
                            // ready.
                            imatchService.UpdatePersonDownLoadStatus(temp.CURRENT_MATCH_ID, 1);
                        }
                        //引起界面重绘
                        MyEventArgs e2 = new MyEventArgs();
                        // Unlike the ready-list and OK paths, MainWindow.matchStatus is not set
                        // here.
                        sendNewMatchToMainWindow(this, e2);
                        this.Close();
                    }
                }

            }
            catch (Exception ex)
            {
                Log.Error(MatchException.GetError(ex));
            }
        }

        private void Button_Click_1(object sender, RoutedEventArgs e)
        {
            // The selected row, which may be null, is handed to the download dialog. When the
            // dialog reports back, the grid is reloaded from the stored table.
            MatchConfiguration temp = AduDataGrids.SelectedItem as MatchConfiguration;
            DownLoadMatchWindow p = new DownLoadMatchWindow(_container);
            p.SetText(temp);
            p.NewScoreToMatchManagerWindow += Download_NewScoreToMatchManagerWindow;
            p.ShowDialog();
        }

        /// <summary>
        /// 待比赛的全部删除
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Button_Click_2(object sender, RoutedEventArgs e)
        {
            MessageBoxResult result = System.Windows.MessageBox.Show("是否确定删除所有", "提示",
                   MessageBoxButton.OKCancel, MessageBoxImage.Question);
            if (result == MessageBoxResult.OK)
            {
                // Deletes by match number for every row currently shown, then reloads from
                // storage.
                foreach (var item in AlReadyMatchListView.ItemsSource)
                {
                    MatchConfiguration matt = item as MatchConfiguration;
                    imatchService.DELMatchAlr(matt.matchNumber);
                }
                // Only the list view is reloaded; the DataContext and the shared context list keep
                // the old rows.
                List<MatchConfiguration> list = matchManagerService.GetPersonalMatchAlready();
                AlReadyMatchListView.ItemsSource = list;
            }
        }
    }
}
