/*
 * The code-behind for the red side only loads its XAML layout through InitializeComponent and adds
 * no logic of its own.
 */
using SelreLin.Model.AppModel;
using SelreLin.UI.ScoreboardScoreRecord;
using System.Windows;
using System.Windows.Controls;

namespace SelreLin.UI.ScoreboardScoreRecord
{
    /// <summary>
    /// TwoRefereeStyleForRed.xaml 的交互逻辑
    /// </summary>
    public partial class TwoRefereeStyleForRed : UserControl
    {
        public TwoRefereeStyleForRed()
        {
            InitializeComponent();
        }
    }
}
