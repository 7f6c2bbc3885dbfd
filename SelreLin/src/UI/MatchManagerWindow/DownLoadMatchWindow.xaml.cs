/*
 * Edits the athlete names and delegation abbreviations of one match. The caller first hands in a
 * MatchConfiguration through SetText, which fills the text boxes. OK writes the edited values back
 * into that configuration, saves it through the match service, raises NewScoreToMatchManagerWindow
 * and closes. If any field is empty, nothing happens.
 */
using SelreLin.IMatchService;
using SelreLin.Model.AppModel;
using SelreLin.Model.DataContext;
using SelreLin.Untiy.UtilsExt;
using Microsoft.Practices.Unity;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace SelreLin.UI.MatchManagerWindow
{
    /// <summary>
    /// DownLoadMatchWindow.xaml 的交互逻辑
    /// </summary>
    public partial class DownLoadMatchWindow : DMSkin.DMSkinWindow
    {
        public MatchConfiguration macfg;
        private IMatchManagerService matchManagerService;
        private IStageManageService istageService;
        IContestWeightManage icontestWeightManage;
        lMatchService imatchService;
        public delegate void SendNewScoreToMainWindow(object sender);
        /// <summary>
        /// This is invoked directly after a successful save, with the window as sender. Subscribe
        /// to it before OK can be pressed.
        /// </summary>
        public event SendNewScoreToMainWindow NewScoreToMatchManagerWindow;
        public List<WeightContent> con =null;

        public DownLoadMatchWindow(IUnityContainer container)
        {
            this.WindowStartupLocation = WindowStartupLocation.CenterScreen;
            imatchService = container.Resolve<lMatchService>();
            icontestWeightManage = container.Resolve<IContestWeightManage>();
            istageService = container.Resolve<IStageManageService>();
            matchManagerService = container.Resolve<IMatchManagerService>();
            InitializeComponent();

            IOUtils.SetLanguage(IOUtils.GetVaule("CurrentLanguage"), this);
        }

        private void GuanBi_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void GetOvrMatchOk_Click(object sender, RoutedEventArgs e)
        {
            // If any of the four boxes is an empty string, the click does nothing and the window
            // stays open.
            if (BlueDelegation.Text != "" && RedDelegation.Text != "" &&
                BlueAthletesName.Text != "" && RedAthletesName.Text != "") {
               
                // macfg must already have been set by SetText. The edited values go into it before
                // it is passed to the service.
                macfg.blueAthlete.name = BlueAthletesName.Text;
                macfg.redAthlete.name = RedAthletesName.Text;
                macfg.blueAthlete.flagAbbr = BlueDelegation.Text;
                macfg.redAthlete.flagAbbr = RedDelegation.Text;
                // The save runs before the event is raised, so a listener that reloads data sees
                // the new names.
                imatchService.UpdatePersonDownLoadName(macfg);

                NewScoreToMatchManagerWindow(this);
                this.Close();
            }
        }

        private void DMSkinWindow_Loaded(object sender, RoutedEventArgs e)
        {
           
        }

        /// <summary>
        /// Call this before showing the window. It stores the configuration that the OK handler
        /// updates and shows its current values in the boxes.
        /// </summary>
        public void SetText(MatchConfiguration matchConfiguration)
        {
            macfg = matchConfiguration;
            matchnumber.Text = macfg.matchNumber;
            BlueAthletesName.Text = macfg.blueAthlete.name;
            BlueDelegation.Text = macfg.blueAthlete.flagAbbr;
            RedAthletesName.Text = macfg.redAthlete.name;
            RedDelegation.Text = macfg.redAthlete.flagAbbr;
        }

    }
}
