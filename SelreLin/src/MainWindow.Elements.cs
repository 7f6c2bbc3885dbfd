/*
 * Declares the window's named controls as internal fields, each built as a fresh WPF element when
 * the window object is created, and wires their user-input events to handler methods. Field
 * initializers run before any constructor body, so every control exists by the time ConnectLayout
 * runs. ConnectLayout only subscribes handlers: the window's own KeyDown and Loaded events plus
 * Click, SelectionChanged and Checked on the interactive controls. Calling it more than once adds
 * each handler again, so it should run exactly once per window.
 */
using SelreLin.Communication;
using SelreLin.Model;
using SelreLin.UI;
using SelreLin.Untiy;
using log4net.Appender;
using Microsoft.Practices.Unity;
using System.Collections.Concurrent;
using System.ComponentModel;
using System.Data.SQLite;
using System.IO;
using System.IO.Ports;
using System.Threading;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using Path = System.IO.Path;
using Timer = System.Timers.Timer;

namespace SelreLin
{
    /// <summary>
    /// MainWindow.xaml 的交互逻辑
    /// </summary>
    public partial class MainWindow : Window, INotifyPropertyChanged
    {
        /// <summary>
        /// Each field is initialized inline, so the instance is never null and is ready before the
        /// constructor body runs. Creating an element does not display it: it renders only after it
        /// is added to a parent inside the window's visual tree. Being internal, every field can be
        /// read or replaced by any code in the same assembly.
        /// </summary>
        internal TextBlock txVersion = new TextBlock();
        internal Button minbtn = new Button();
        internal Button exitbtn = new Button();
        /// <summary>
        /// Text on TextBlock fields is set through Text; the Label fields below are
        /// ContentControls, so their text goes through Content instead.
        /// </summary>
        internal TextBlock matchPhaseLabel = new TextBlock();
        /// <summary>
        /// A Viewbox scales its single child to fit the space it is given, uniformly by default, so
        /// text placed inside it grows or shrinks with the window instead of being clipped.
        /// </summary>
        internal Viewbox VbShowHitLevelOnlyTrunk = new Viewbox();
        internal TextBlock TbShowTrunkHitLevelOnly = new TextBlock();
        internal Viewbox VbShowHitLevelDetail = new Viewbox();
        internal Label LblPunchShowHitLevel = new Label();
        internal Label HeadLevelLabel = new Label();
        internal Label BodyLevelLabel = new Label();
        /// <summary>
        /// Border, Grid and StackPanel fields hold at most one child (Border) or a Children
        /// collection (Grid, StackPanel); these containers start empty.
        /// </summary>
        internal Border MainCanvas = new Border();
        internal TextBlock MatchIdLabel = new TextBlock();
        internal Border BTimeBorder = new Border();
        internal Border BRoundTime = new Border();
        internal TextBlock roundTimeLabel = new TextBlock();
        internal Border BTimeOut = new Border();
        internal TextBlock LblTimeOut = new TextBlock();
        internal Border RestCanvas = new Border();
        internal TextBlock RestLabel = new TextBlock();
        internal Border BScoringConfigurationPrompt = new Border();
        internal TextBlock TbScoringConfiguration = new TextBlock();
        internal Border BKyeShi = new Border();
        internal TextBlock TbKyeShiOrTimeoutByCoach = new TextBlock();
        internal TextBlock TbKyeShi = new TextBlock();
        internal TextBlock RoundsLabel = new TextBlock();
        /// <summary>
        /// The blue and red groups mirror each other, with matching element types so the same
        /// handling can be applied to both sides.
        /// </summary>
        internal StackPanel WinBlueNew = new StackPanel();
        internal Border blue1new = new Border();
        internal Border blue2new = new Border();
        internal StackPanel WinRedNew = new StackPanel();
        internal Border red1new = new Border();
        internal Border red2new = new Border();
        /// <summary>
        /// An Image with no Source set renders nothing and takes no space from its content, so a
        /// flag image stays blank until a source is assigned.
        /// </summary>
        internal Image blueFlagImage = new Image();
        internal Viewbox VbBlueName = new Viewbox();
        internal TextBlock blueNameLabel = new TextBlock();
        internal Grid GBlueNameAndTeamName = new Grid();
        internal TextBlock TbBlueTeamName = new TextBlock();
        internal TextBlock TbBlueName = new TextBlock();
        internal Viewbox VbRedName = new Viewbox();
        internal TextBlock redNameLabel = new TextBlock();
        internal Grid GRedNameAndTeamName = new Grid();
        internal TextBlock TbRedTeamName = new TextBlock();
        internal TextBlock TbRedName = new TextBlock();
        internal Image redFlagImage = new Image();
        internal Grid bluesup = new Grid();
        internal Label BlueGamJeomLabel = new Label();
        internal Grid redsup = new Grid();
        internal Label RedGamJeomLabel = new Label();
        internal TextBlock blueFlagAbbrLabel = new TextBlock();
        internal Label IBlueIVR = new Label();
        /// <summary>
        /// The five blue Borders are declared blue1 to blue5, while the red ones are declared red5
        /// down to red1; declaration order only changes the order the initializers run in, not
        /// where the elements appear on screen.
        /// </summary>
        internal StackPanel WinBlue = new StackPanel();
        internal Border blue1 = new Border();
        internal Border blue2 = new Border();
        internal Border blue3 = new Border();
        internal Border blue4 = new Border();
        internal Border blue5 = new Border();
        /// <summary>
        /// These two fields are project controls from UI.ScoreboardScoreRecord, constructed with
        /// their parameterless constructors like the built-in elements.
        /// </summary>
        internal UI.ScoreboardScoreRecord.OneRefereeStyleForBlue SSROneRefereeStyleForBlueControl = new UI.ScoreboardScoreRecord.OneRefereeStyleForBlue();
        /// <summary>
        /// A ListView starts with no items and no ItemsSource, so it shows an empty list until one
        /// of them is supplied.
        /// </summary>
        internal ListView BlueAddScoreListView = new ListView();
        internal TextBlock blueScoreLabel = new TextBlock();
        internal Grid restblueScorePanel = new Grid();
        /// <summary>
        /// Per-round score TextBlocks for rounds 1 to 3 plus the current score, each paired with a
        /// Border for that round's win marker.
        /// </summary>
        internal TextBlock lblblueR1Score = new TextBlock();
        internal TextBlock lblblueR2Score = new TextBlock();
        internal TextBlock lblblueR3Score = new TextBlock();
        internal TextBlock lblblueCurrentScore = new TextBlock();
        internal Border lblbluerR1win = new Border();
        internal Border lblbluerR2win = new Border();
        internal Border lblbluerR3win = new Border();
        internal Viewbox VbBlueHits = new Viewbox();
        internal StackPanel SpBlueHits = new StackPanel();
        internal TextBlock TbBlueHitsNum = new TextBlock();
        internal TextBlock TbBlueHits = new TextBlock();
        internal Viewbox hitshowblue = new Viewbox();
        internal TextBlock blueNearHitLevelLabel = new TextBlock();
        /// <summary>
        /// The red side repeats the blue layout element for element, from the flag abbreviation
        /// down to the near-hit label.
        /// </summary>
        internal TextBlock redFlagAbbrLabel = new TextBlock();
        internal Label IRedIVR = new Label();
        internal StackPanel WinRed = new StackPanel();
        internal Border red5 = new Border();
        internal Border red4 = new Border();
        internal Border red3 = new Border();
        internal Border red2 = new Border();
        internal Border red1 = new Border();
        internal UI.ScoreboardScoreRecord.OneRefereeStyleForRed SSROneRefereeStyleForRedControl = new UI.ScoreboardScoreRecord.OneRefereeStyleForRed();
        internal ListView RedAddScoreListView = new ListView();
        internal TextBlock redScoreLabel = new TextBlock();
        internal Grid restredScorePanel = new Grid();
        internal TextBlock lblredR1Score = new TextBlock();
        internal TextBlock lblredR2Score = new TextBlock();
        internal TextBlock lblredR3Score = new TextBlock();
        internal TextBlock lblredCurrentScore = new TextBlock();
        internal Border lblredrR1win = new Border();
        internal Border lblredrR2win = new Border();
        internal Border lblredrR3win = new Border();
        internal Viewbox VbRedHits = new Viewbox();
        internal StackPanel SpRedHits = new StackPanel();
        internal TextBlock TbRedHitsNum = new TextBlock();
        internal TextBlock TbRedHits = new TextBlock();
        internal Viewbox hitshowred = new Viewbox();
        internal TextBlock redNearHitLevelLabel = new TextBlock();
        /// <summary>
        /// From here to the toolbar the fields are grouped by result panel: a golden result grid, a
        /// PARA golden result grid, and the ordinary final result grid.
        /// </summary>
        internal Label ConsiderationLabel = new Label();
        internal Label GameOverLabel = new Label();
        internal Grid MatchFianlResultCanvasGolden = new Grid();
        internal Label matchPhaseMatchFianlResultLabel = new Label();
        internal TextBlock MatchResultGoldenLabel = new TextBlock();
        internal TextBlock WinnerByGoldenLabel = new TextBlock();
        internal Image img_WinnerFlagGolden = new Image();
        internal Grid WinnerNameBack = new Grid();
        internal TextBlock lbl_WinnerName1Golden = new TextBlock();
        internal TextBlock txtitle1 = new TextBlock();
        internal TextBlock txtitle2 = new TextBlock();
        internal TextBlock txtitle3 = new TextBlock();
        internal TextBlock RoundWinCount = new TextBlock();
        internal TextBlock PunchPointsBlueLabel = new TextBlock();
        internal TextBlock PssHitCountsBlueLabel = new TextBlock();
        internal TextBlock WinRoundCountsBlueLabel = new TextBlock();
        internal TextBlock GamJeomBlueLabel = new TextBlock();
        internal TextBlock PunchPointsRedLabel = new TextBlock();
        internal TextBlock PssHitCountsRedLabel = new TextBlock();
        internal TextBlock WinRoundCountsRedLabel = new TextBlock();
        internal TextBlock GamJeomRedLabel = new TextBlock();
        internal TextBlock PunchPointsResultLabel = new TextBlock();
        internal TextBlock PssHitCountsResultLabel = new TextBlock();
        internal TextBlock WinRoundCountsResultLabel = new TextBlock();
        internal TextBlock GamJeomResultLabel = new TextBlock();
        /// <summary>
        /// Blue and red TextBlocks in this group come in pairs, one per side, under shared caption
        /// TextBlocks for hits, rounds, 3_4 points and GamJeom.
        /// </summary>
        internal Grid PARAGoldenMatchFianlResult = new Grid();
        internal Label PARAMatchPhase = new Label();
        internal TextBlock TbPARAMatch = new TextBlock();
        internal TextBlock TbPARAMatchNumber = new TextBlock();
        internal TextBlock TbPARAMatchResult = new TextBlock();
        internal Border BPARAWinner = new Border();
        internal StackPanel SpPARAWinner = new StackPanel();
        internal TextBlock TbPARAWinner = new TextBlock();
        internal Image PARAGoldenMatchWinnerFlag = new Image();
        internal Border GPARAGoldenMatchWinnerNameBackground = new Border();
        internal StackPanel SpPARAGoldenMatchWinnerNameBackground = new StackPanel();
        internal TextBlock TbPARAGoldenMatchWinnerName = new TextBlock();
        internal TextBlock TbPARAGoldenMatchWinnerCountry = new TextBlock();
        internal TextBlock TbPARAGoldenMatchSupHits = new TextBlock();
        internal TextBlock TbPARAGoldenMatchSupRound = new TextBlock();
        internal TextBlock TbPARAGoldenMatchSup3_4Points = new TextBlock();
        internal TextBlock TbPARAGoldenMatchSupGamJeom = new TextBlock();
        internal TextBlock TbPARAGoldenMatchSupBlue = new TextBlock();
        internal TextBlock TbPARAGoldenMatchSupRed = new TextBlock();
        internal TextBlock TbPARAGoldenMatchSupBlueHits = new TextBlock();
        internal TextBlock TbPARAGoldenMatchSupRedHits = new TextBlock();
        internal TextBlock TbPARAGoldenMatchSupBlueRound = new TextBlock();
        internal TextBlock TbPARAGoldenMatchSupRedRound = new TextBlock();
        internal TextBlock TbPARAGoldenMatchSupBlue3_4Points = new TextBlock();
        internal TextBlock TbPARAGoldenMatchSupRed3_4Points = new TextBlock();
        internal TextBlock TbPARAGoldenMatchSupBlueGamJeom = new TextBlock();
        internal TextBlock TbPARAGoldenMatchSupRedGamJeom = new TextBlock();
        internal Grid MatchFianlResultCanvas = new Grid();
        internal TextBlock MatchNumPQ = new TextBlock();
        internal Label matchPhaseMatchFianlLabel = new Label();
        internal Label LblWinner = new Label();
        internal Label LblBlueFinalScore = new Label();
        internal Label LblRedFinalScore = new Label();
        internal Image IWinnerNationalFlag = new Image();
        internal Border BWinnerBg = new Border();
        internal StackPanel SpWinnerBg = new StackPanel();
        internal TextBlock WinnerByLabel = new TextBlock();
        internal TextBlock TbWinnerCountry = new TextBlock();
        internal Image img_WinnerFlag = new Image();
        internal Grid WinnerName1Back = new Grid();
        internal TextBlock lbl_WinnerName1 = new TextBlock();
        /// <summary>
        /// Status and review area elements; Images such as IStop and Offline show nothing until
        /// given a Source.
        /// </summary>
        internal Border YiBuMu = new Border();
        internal StackPanel YiXian = new StackPanel();
        internal Border SheBeiBuMu = new Border();
        internal Border JianCe = new Border();
        internal Border BuMu = new Border();
        internal StackPanel SpTechnicalReview = new StackPanel();
        internal Image ITechnicalReviewReplayIcon = new Image();
        internal StackPanel blueVideoQuateBu = new StackPanel();
        internal TextBlock ShenYiName = new TextBlock();
        internal Image ShenYiTuPian = new Image();
        internal Grid GIVRKS = new Grid();
        internal TextBlock TbIVRKS = new TextBlock();
        internal TextBlock TbIVRKSTime = new TextBlock();
        internal StackPanel Equipment = new StackPanel();
        internal Image IStop = new Image();
        internal TextBlock camp = new TextBlock();
        internal TextBlock tbxiaxian = new TextBlock();
        internal Image Offline = new Image();
        internal Border BBackdrop = new Border();
        /// <summary>
        /// Round summary elements keep the same caption-then-blue-then-red pattern used by the
        /// golden result panels.
        /// </summary>
        internal Grid GRoundSup = new Grid();
        internal TextBlock TbContest = new TextBlock();
        internal Border BRoundNum = new Border();
        internal StackPanel SpRoundNum = new StackPanel();
        internal TextBlock TbRoundSupRound = new TextBlock();
        internal TextBlock TbRoundSupRoundNum = new TextBlock();
        internal Image IRoundSupWinnerNationalFlag = new Image();
        internal Border BRoundSupWinnerBg = new Border();
        internal StackPanel SpRoundSupWinnerBg = new StackPanel();
        internal TextBlock TbRoundSupWinnerByLabel = new TextBlock();
        internal TextBlock TbRoundSupWinnerCountry = new TextBlock();
        internal TextBlock TbRoundSupTurning = new TextBlock();
        internal TextBlock TbRoundSupSpinning = new TextBlock();
        internal TextBlock TbRoundSupTech = new TextBlock();
        internal TextBlock TbRoundSupHits = new TextBlock();
        internal TextBlock TbRoundSupBlue = new TextBlock();
        internal TextBlock TbRoundSupRed = new TextBlock();
        internal TextBlock TbRoundSupBlueTurningOrSpinning = new TextBlock();
        internal TextBlock TbRoundSupRedTurningOrSpinning = new TextBlock();
        internal TextBlock TbRoundSupBlueTech = new TextBlock();
        internal TextBlock TbRoundSupRedTech = new TextBlock();
        internal TextBlock TbRoundSupBlueHits = new TextBlock();
        internal TextBlock TbRoundSupRedHits = new TextBlock();
        /// <summary>
        /// Elements with the pq_ prefix follow the blue and red split used above, with lblpq_tie
        /// and pq_winner holding the outcome.
        /// </summary>
        internal Grid gridroundtie = new Grid();
        internal TextBlock RestLabelTie = new TextBlock();
        internal Border GoldenMactchStackPanel = new Border();
        internal TextBlock pq_PunchPointsBlueLabel = new TextBlock();
        internal TextBlock pq_PssHitCountsBlueLabel = new TextBlock();
        internal TextBlock pq_WinRoundCountsBlueLabel = new TextBlock();
        internal TextBlock pq_GamJeomBlueLabel = new TextBlock();
        internal TextBlock pq_bluelablea4 = new TextBlock();
        internal TextBlock pq_bluelablea5 = new TextBlock();
        internal TextBlock pq_PunchPointsRedLabel = new TextBlock();
        internal TextBlock pq_PssHitCountsRedLabel = new TextBlock();
        internal TextBlock pq_WinRoundCountsRedLabel = new TextBlock();
        internal TextBlock pq_GamJeomRedLabel = new TextBlock();
        internal TextBlock pq_redable4 = new TextBlock();
        internal TextBlock pq_redlable5 = new TextBlock();
        internal Border lblpq_tie = new Border();
        internal TextBlock pq_winner = new TextBlock();
        /// <summary>
        /// Of the fields from here down, only LanguageCombobox, some Buttons and the two CheckBoxes
        /// get handlers in ConnectLayout; the rest are display only here.
        /// </summary>
        internal ComboBox LanguageCombobox = new ComboBox();
        internal Button matchConfigButton = new Button();
        internal Button equTestButton = new Button();
        internal Button configButton = new Button();
        internal Button fullScreenButton = new Button();
        internal Button BtnHardwareSimulator = new Button();
        /// <summary>
        /// Each power ProgressBar sits with a StackPanel of the same prefix. A WPF ProgressBar
        /// defaults to a range of 0 to 100, so a Value of 50 fills half the bar unless Minimum or
        /// Maximum are changed.
        /// </summary>
        internal StackPanel Judge1StatusCanvas = new StackPanel();
        internal ProgressBar judge1PowerProgressBar = new ProgressBar();
        internal StackPanel Judge2StatusCanvas = new StackPanel();
        internal ProgressBar judge2PowerProgressBar = new ProgressBar();
        internal StackPanel Judge3StatusCanvas = new StackPanel();
        internal ProgressBar judge3PowerProgressBar = new ProgressBar();
        internal StackPanel BlueHeadStatusCanvas = new StackPanel();
        internal ProgressBar blueHeadPowerProgressBar = new ProgressBar();
        internal StackPanel BlueBodyStatusCanvas = new StackPanel();
        internal ProgressBar blueBodyPowerProgressBar = new ProgressBar();
        internal StackPanel RedHeadStatusCanvas = new StackPanel();
        internal ProgressBar redHeadPowerProgressBar = new ProgressBar();
        internal StackPanel RedBodyStatusCanvas = new StackPanel();
        internal ProgressBar redBodyPowerProgressBar = new ProgressBar();
        /// <summary>
        /// rdbtnGroup1 and rdbtnGroup2 are CheckBoxes, not RadioButtons, so checking one does not
        /// uncheck the other by itself.
        /// </summary>
        internal CheckBox rdbtnGroup1 = new CheckBox();
        internal StackPanel BlueHeadStatusCanvas2 = new StackPanel();
        internal ProgressBar blueHeadPowerProgressBar2 = new ProgressBar();
        internal StackPanel BlueBodyStatusCanvas2 = new StackPanel();
        internal ProgressBar blueBodyPowerProgressBar2 = new ProgressBar();
        internal StackPanel RedHeadStatusCanvas2 = new StackPanel();
        internal ProgressBar redHeadPowerProgressBar2 = new ProgressBar();
        internal StackPanel RedBodyStatusCanvas2 = new StackPanel();
        internal ProgressBar redBodyPowerProgressBar2 = new ProgressBar();
        internal CheckBox rdbtnGroup2 = new CheckBox();
        /// <summary>
        /// IsTotalScorebutton and EquConnectStateLabel are Buttons but receive no Click handler in
        /// ConnectLayout.
        /// </summary>
        internal Button IsTotalScorebutton = new Button();
        internal Button EquConnectStateLabel = new Button();
        internal Button BtnTimeoutByCoach = new Button();
        internal Button BtnTechnicalReview = new Button();
        internal Button blueVideoQuateButton = new Button();
        internal Button refereeVideoQuateButton = new Button();
        internal Button redVideoQuateButton = new Button();
        internal Button BtnRejectBlueRrquest = new Button();
        internal Button BtnAddBlueRrquest = new Button();
        internal Button BtnRejectRedRrquest = new Button();
        internal Button BtnAddRedRrquest = new Button();
        /// <summary>
        /// cvOperate is a Border, so it can hold only one child element directly.
        /// </summary>
        internal Border cvOperate = new Border();
        internal Button StartGameButton = new Button();
        internal Button NextRoundButton = new Button();
        internal Button StopGameButton = new Button();
        internal Button FinalResultButton = new Button();
        internal Button KyeShiButton = new Button();
        internal Button Doctor = new Button();
        internal Button PointScoreButton = new Button();
        internal Button RecordCompetition = new Button();
        internal Button BlueReducePointButton = new Button();
        internal Button BlueAddPointButton = new Button();
        internal Button BtnRemoveBlueDoubleGamJeom = new Button();
        internal Button BtnAddBlueDoubleGamJeom = new Button();
        internal Button RedReducePointButton = new Button();
        internal Button RedAddPointButton = new Button();
        internal Button BtnRemoveRedDoubleGamJeom = new Button();
        internal Button BtnAddRedDoubleGamJeom = new Button();

        /// <summary>
        /// Attaches every handler used by this window in one place. It adds subscriptions and never
        /// removes them, so a second call makes every handler run twice per event. It must run
        /// after the fields exist, which the inline initializers guarantee.
        /// </summary>
        private void ConnectLayout()
        {
            // KeyDown is a bubbling routed event, so the window's handler also sees keys pressed
            // while a child control has focus, unless that child marks the event handled first.
            KeyDown += MainWindow_KeyDown;
            // Loaded is raised once the window is laid out and rendered for the first time, so
            // work in that handler can rely on the element tree being in place.
            Loaded += MetroWindow_Loaded;
            // A Button raises Click only while it is enabled, so disabling minbtn or exitbtn also
            // stops these handlers from running.
            minbtn.Click += Min_Click;
            exitbtn.Click += Close_Click;
            // SelectionChanged fires for programmatic selection changes as well as user choices,
            // so setting SelectedIndex or SelectedItem from code also runs the handler.
            LanguageCombobox.SelectionChanged += ComboBox_SelectionChanged;
            matchConfigButton.Click += MatchConfigButton_Click;
            equTestButton.Click += EquTestButton_Click;
            configButton.Click += ConfigButton_Click;
            fullScreenButton.Click += FullScreenButton_Click;
            BtnHardwareSimulator.Click += BtnHardwareSimulator_Click;
            // Only Checked is subscribed, so unchecking either CheckBox calls no handler here;
            // Checked also fires when IsChecked is set to true from code.
            rdbtnGroup1.Checked += RdbtnGroup1_Checked;
            rdbtnGroup2.Checked += RdbtnGroup2_Checked;
            // Coach timeout and technical review each have one handler; the three video quota
            // buttons that follow are wired one handler per button.
            BtnTimeoutByCoach.Click += BtnTimeoutByCoach_Click;
            BtnTechnicalReview.Click += BtnTechnicalReview_Click;
            blueVideoQuateButton.Click += BlueVideoQuateButton_Click;
            refereeVideoQuateButton.Click += RefereeVideoQuateButton_Click;
            redVideoQuateButton.Click += redVideoQuateButton_Click;
            // The reject and add request buttons are wired per side, so the blue and red pairs
            // each reach their own handlers.
            BtnRejectBlueRrquest.Click += BtnRejectBlueRrquest_Click;
            BtnAddBlueRrquest.Click += BtnAddBlueRrquest_Click;
            BtnRejectRedRrquest.Click += BtnRejectRedRrquest_Click;
            BtnAddRedRrquest.Click += BtnAddRedRrquest_Click;
            // The match flow buttons (start, next round, stop, final result) each map to a handler
            // of the matching name.
            StartGameButton.Click += StartGameButton_Click;
            NextRoundButton.Click += NextRoundButton_Click;
            StopGameButton.Click += StopGameButton_Click;
            FinalResultButton.Click += FinalResultButton_Click;
            KyeShiButton.Click += KyeShiButton_Click;
            Doctor.Click += Doctor_Click;
            PointScoreButton.Click += PointScoreButton_Click;
            RecordCompetition.Click += RecordCompetition_Click;
            // BlueReducePointButton is routed to BlueDeletePointButton_Click, while
            // RedReducePointButton below uses RedReducePointButton_Click; search by the handler
            // name, not the button name, when tracing the blue side.
            BlueReducePointButton.Click += BlueDeletePointButton_Click;
            BlueAddPointButton.Click += BlueAddPointButton_Click;
            // The double GamJeom buttons come in remove and add pairs for each side.
            BtnRemoveBlueDoubleGamJeom.Click += BtnRemoveBlueDoubleGamJeom_Click;
            BtnAddBlueDoubleGamJeom.Click += BtnAddBlueDoubleGamJeom_Click;
            RedReducePointButton.Click += RedReducePointButton_Click;
            RedAddPointButton.Click += RedAddPointButton_Click;
            BtnRemoveRedDoubleGamJeom.Click += BtnRemoveRedDoubleGamJeom_Click;
            // This is the last subscription; any new interactive control declared above needs its
            // handler added in this method to respond to input.
            BtnAddRedDoubleGamJeom.Click += BtnAddRedDoubleGamJeom_Click;
        }
    }
}
