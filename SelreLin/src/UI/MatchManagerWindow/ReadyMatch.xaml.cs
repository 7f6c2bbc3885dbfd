/*
 * Lets the user review and edit the setup of one match before it starts: the teams, names, round
 * timing and penalty limits, kept in a MatchConfiguration. When the window loads, it fills its
 * controls from the configuration and fills the phase, contest and weight lists from the stage and
 * contest-weight services. It keeps the full weight list in con so that picking a different
 * contest can refill the weight list without going back to the service. Confirming copies the
 * edited values back into the configuration and looks up the chosen weight's levels. It then saves
 * through the match service and, if the save reports success, raises NewScoreToMatchManagerWindow
 * and closes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using DMSkin;
using SelreLin.IMatchService;
using SelreLin.Model.AppModel;
using SelreLin.Untiy.UtilsExt;
using Microsoft.Practices.Unity;
namespace SelreLin.UI.MatchManagerWindow
{
    public partial class ReadyMatch : DMSkinWindow
    {
        /// <summary>
        /// Taken from MatchManagerWindow.readymatch when the window is constructed;
        /// DMSkinWindow_Loaded reads from it and GetOvrMatchOk_Click writes the edited values back
        /// into it.
        /// </summary>
        public MatchConfiguration macfg = MatchManagerWindow.readymatch;

        private IMatchManagerService matchManagerService;

        private IStageManageService istageService;

        private IContestWeightManage icontestWeightManage;

        private lMatchService imatchService;

        /// <summary>
        /// Null until DMSkinWindow_Loaded fills it from Listselwc;
        /// MatchContestLabel_SelectionChanged does nothing while it is still null.
        /// </summary>
        public List<Model.DataContext.WeightContent> con = null;
        /// <summary>
        /// Raised with this window as the sender after a successful save, so a subscriber can read
        /// the updated macfg from it.
        /// </summary>
        public event SendNewScoreToMainWindow NewScoreToMatchManagerWindow;

        public ReadyMatch(IUnityContainer container) 
        {
            
            this.WindowStartupLocation = WindowStartupLocation.CenterScreen;
            // The services are resolved from the container before InitializeComponent, so they are
            // ready before any control event can run.
            imatchService = container.Resolve<lMatchService>();
            icontestWeightManage = container.Resolve<IContestWeightManage>();
            istageService = container.Resolve<IStageManageService>();
            matchManagerService = container.Resolve<IMatchManagerService>();
            InitializeComponent();
            // The language is applied after InitializeComponent, because SetLanguage is given this
            // window and its controls must already exist.
            string vaule = IOUtils.GetVaule("CurrentLanguage");
            IOUtils.SetLanguage(vaule, this);
        }

        private void GuanBi_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void GetOvrMatchOk_Click(object sender, RoutedEventArgs e)
        {
                // Every field must be non-empty before anything is copied; if one is blank, the
                // click does nothing. MatchPhaseLabel is not among the fields checked.
                if (MatchNumberLabel.Text != ""
                && MatchContestLabel.Text != ""
                && MatchWeightLabel.Text != ""
                && GenderLabel.Text != ""
                && BlueAthletesName.Text != ""
                && RedAthletesName.Text != ""
                && RoundsLabel.Text != ""
                && RoundMinuteTextBox.Text != ""
                && RoundSecondTextBox.Text != ""
                && restTimeMinutetext.Text != ""
                && restTimeSecondtext.Text != ""
                 && KyeShiMinuteTextBox.Text != ""
                && KyeShiSecondTextBox.Text != ""
                && OverTimeMinuteTextBox.Text != ""
                && OverTimeSecondTextBox.Text != ""
                && MaxGamJeomLable.Text != ""
                  && DiffScoreLabel.Text != "")
            {
                    // The variable number is reused by every TryParse below. A field whose text
                    // does not parse keeps its earlier value in macfg; for example, "1:30" in
                    // RoundMinuteTextBox leaves roundTimeMinutes unchanged.
                    int number = 0;
                    this.macfg.matchNumber = this.MatchNumberLabel.Text;
                    this.macfg.phase = this.MatchPhaseLabel.Text;
                    this.macfg.Competitions = this.MatchContestLabel.Text;
                    this.macfg.Category.name = this.MatchWeightLabel.Text;
                    this.macfg.Category.gender = this.GenderLabel.Text;
                    this.macfg.blueAthlete.name = this.BlueAthletesName.Text;
                    this.macfg.redAthlete.name = this.RedAthletesName.Text;

                    if (int.TryParse(this.RoundsLabel.Text.ToString(), out number))
                    {
                        this.macfg.roundsConfig.rounds = number;
                    }
                    if (int.TryParse(this.RoundMinuteTextBox.Text.ToString(), out number))
                    {
                        this.macfg.roundsConfig.roundTimeMinutes = number;
                    }
                    if (int.TryParse(this.RoundSecondTextBox.Text.ToString(), out number))
                    {
                        this.macfg.roundsConfig.roundTimeSeconds = number;
                    }
                    if (int.TryParse(this.restTimeMinutetext.Text.ToString(), out number))
                    {
                        this.macfg.roundsConfig.restTimeMinutes = number;
                    }
                    if (int.TryParse(this.restTimeSecondtext.Text.ToString(), out number))
                    {
                        this.macfg.roundsConfig.restTimeSeconds = number;
                    }
                    if (int.TryParse(this.KyeShiMinuteTextBox.Text.ToString(), out number))
                    {
                        this.macfg.roundsConfig.kyeShiTimeMinutes = number;
                    }
                    if (int.TryParse(this.KyeShiSecondTextBox.Text.ToString(), out number))
                    {
                        this.macfg.roundsConfig.kyeShiTimeSeconds = number;
                    }
                    if (int.TryParse(this.OverTimeMinuteTextBox.Text.ToString(), out number))
                    {
                        this.macfg.roundsConfig.goldenPointTimeMinutes = number;
                    }
                    if (int.TryParse(this.OverTimeSecondTextBox.Text.ToString(), out number))
                    {
                        this.macfg.roundsConfig.goldenPointTimeSeconds = number;
                    }
                    if (int.TryParse(this.MaxGamJeomLable.Text.ToString(), out number))
                    {
                        this.macfg.maxAllowedGamJeoms = number;
                    }
                    if (int.TryParse(this.DiffScoreLabel.Text.ToString(), out number))
                    {
                        this.macfg.differencialScore = number;
                    }
                    // The row is matched on contest, gender and weight text together, using the
                    // cached con list that DMSkinWindow_Loaded filled.
                    List<Model.DataContext.WeightContent> weightlist= con.Where(WeightContent => WeightContent.Contest == this.MatchContestLabel.Text && WeightContent.Gender == this.GenderLabel.Text && WeightContent.Weight == this.MatchWeightLabel.Text).ToList();
                // The body, head and punch levels are copied only when exactly one row matches.
                // With zero or several matches, the category keeps the levels it already had.
                if (weightlist.Count == 1)
                {
                    foreach (Model.DataContext.WeightContent weightContent in weightlist)
                    {
                        // The columns Bl, Hl and Pl go through Convert.ToInt32 to become the
                        // category's body, head and punch levels.
                        this.macfg.Category.bodyLevel = Convert.ToInt32(weightContent.Bl);
                        this.macfg.Category.headLevel = Convert.ToInt32(weightContent.Hl);
                        this.macfg.Category.punchLevel = Convert.ToInt32(weightContent.Pl);
                    }
                }
                    // The weight field mirrors the category name just copied from
                    // MatchWeightLabel.
                    this.macfg.weight = this.macfg.Category.name;
                    int flag = this.imatchService.UpdatePersonAlread(this.macfg);
                    // Only a positive result from UpdatePersonAlread notifies the listener and
                    // closes the window; otherwise the window stays open with the edits still in
                    // macfg.
                    if (flag > 0)
                    {
                       
                        this.NewScoreToMatchManagerWindow(this);
                        this.Close();
                    }
            }
        }

        private void DMSkinWindow_Loaded(object sender, RoutedEventArgs e)
        {
            if (this.macfg != null)
            {
                this.MatchNumberLabel.Text = this.macfg.matchNumber;
                this.GenderLabel.Text = this.macfg.Category.gender;
                this.BlueAthletesName.Text = this.macfg.blueAthlete.name;
                this.RedAthletesName.Text = this.macfg.redAthlete.name;
                this.RoundsLabel.Text = this.macfg.roundsConfig.rounds.ToString();
                // A seconds value of 0 is shown as "00" so the time reads like a clock, for
                // example 2 and "00". Other values are not padded, so 5 seconds shows as "5".
                string bb = this.macfg.roundsConfig.roundTimeSeconds.ToString() == "0" ? "00" : this.macfg.roundsConfig.roundTimeSeconds.ToString();
                this.RoundMinuteTextBox.Text = this.macfg.roundsConfig.roundTimeMinutes.ToString();
                this.RoundSecondTextBox.Text = bb;
                string aa = this.macfg.roundsConfig.restTimeSeconds.ToString() == "0" ? "00" : this.macfg.roundsConfig.restTimeSeconds.ToString();
                this.restTimeMinutetext.Text = this.macfg.roundsConfig.restTimeMinutes.ToString();
                this.restTimeSecondtext.Text = aa;
                string cc = this.macfg.roundsConfig.kyeShiTimeSeconds.ToString() == "0" ? "00" : this.macfg.roundsConfig.kyeShiTimeSeconds.ToString();
                this.KyeShiMinuteTextBox.Text = this.macfg.roundsConfig.kyeShiTimeMinutes.ToString();
                this.KyeShiSecondTextBox.Text = cc;
                string dd = this.macfg.roundsConfig.goldenPointTimeSeconds.ToString() == "0" ? "00" : this.macfg.roundsConfig.goldenPointTimeSeconds.ToString();
                this.OverTimeMinuteTextBox.Text = this.macfg.roundsConfig.goldenPointTimeMinutes.ToString();
                this.OverTimeSecondTextBox.Text = dd;
                this.MaxGamJeomLable.Text = this.macfg.maxAllowedGamJeoms.ToString();
                this.DiffScoreLabel.Text = this.macfg.differencialScore.ToString();
                // Each stage name is added before the check, so the item at the stage's position
                // in stageList already exists in the combo box when it is selected.
                List<Model.DataContext.Stage> stageList = this.istageService.SelectStages();
                foreach (Model.DataContext.Stage zz in stageList)
                {
                    this.MatchPhaseLabel.Items.Add(zz.StageName);
                    if (zz.StageName == this.macfg.phase)
                    {
                        int bd = stageList.IndexOf(zz);
                        this.MatchPhaseLabel.SelectedItem = this.MatchPhaseLabel.Items[bd];
                    }
                }
                // Selecting the matching contest here raises MatchContestLabel_SelectionChanged.
                // On the first load con is still null at this point, so the handler skips and does
                // not replace the weight list built below.
                List<Model.DataContext.WeightContent> listcontest = this.icontestWeightManage.listContest();
                foreach (Model.DataContext.WeightContent z in listcontest)
                {
                    this.MatchContestLabel.Items.Add(z.Contest);
                    if (z.Contest == this.macfg.Competitions)
                    {
                        int adb = listcontest.IndexOf(z);
                        this.MatchContestLabel.SelectedItem = this.MatchContestLabel.Items[adb];
                    }
                }
                // con is assigned only after the contest list is filled, which is what keeps the
                // selection handler quiet during loading.
                this.con = icontestWeightManage.Listselwc();
                // The weight list is built from the contest stored in macfg, not from the combo
                // box, and the stored weight is preselected by its position in that filtered list.
                List<Model.DataContext.WeightContent> weightslist = this.con.Where(WeightContent => WeightContent.Contest == this.macfg.Competitions).ToList();
                foreach (Model.DataContext.WeightContent z in weightslist)
                {
                    this.MatchWeightLabel.Items.Add(z.Weight);
                    if (z.Weight == this.macfg.Category.name)
                    {
                        int adb = weightslist.IndexOf(z);
                        this.MatchWeightLabel.SelectedItem = this.MatchWeightLabel.Items[adb];
                    }
                }

            }
        }

        /// <summary>
        /// When the user picks another contest, the weight list is rebuilt from the cached con rows
        /// for that contest, and its first entry is selected.
        /// </summary>
        private void MatchContestLabel_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
           
            if (this.con != null)
            {
                string contest = this.MatchContestLabel.SelectedItem.ToString();
                List<Model.DataContext.WeightContent> weightlist = con.Where(WeightContent => WeightContent.Contest == contest).ToList();
                this.MatchWeightLabel.Items.Clear();
                foreach (Model.DataContext.WeightContent z in weightlist)
                {
                    this.MatchWeightLabel.Items.Add(z.Weight);
                }
                // After a contest change, the first weight is selected, so an earlier weight
                // choice is not kept.
                this.MatchWeightLabel.SelectedItem = this.MatchWeightLabel.Items[0];
             }
        }


        /// <summary>
        /// Signature of the NewScoreToMatchManagerWindow event; the window passes itself as sender.
        /// </summary>
        public delegate void SendNewScoreToMainWindow(object sender);

    }
}
