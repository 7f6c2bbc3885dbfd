/*
 * Code-behind for a modal dialog that applies the configured language when built, lets the user
 * open the main window's point-score pad, and on commit marks the match as ending the round when
 * the main window reports a superiority round winner. Commit and closing both give the dialog a
 * true result.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using System.Runtime.Serialization.Json;
using System.Net.Sockets;
using SelreLin.Model;
using SelreLin.Untiy;
using SelreLin.Untiy.EventExt;
using SelreLin.Untiy.UtilsExt;
using Microsoft.Practices.Unity;
using SelreLin.Data.Core;

namespace SelreLin.UI
{
    /// <summary>
    /// RoundEndWindow.xaml 的交互逻辑
    /// </summary>
    public partial class RoundEndWindow : DMSkin.DMSkinWindow
    {

        public RoundEndWindow()
        {
            InitializeComponent();
            IOUtils.SetLanguage(IOUtils.GetVaule("CurrentLanguage"), this);
           
        }

        private void ScorePad_Click(object sender, RoutedEventArgs e)
        {
     
            MainWindow.pMainWindow.CreatePointScoreButton();
        }
        #region 提交改分从Tie Window
        private void CommitChangeScoreButton_Click(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult ends the ShowDialog call with true, but the rest of this
            // handler still runs.
            this.DialogResult = true;
            Console.WriteLine(MainWindow.matchStatus + "***********************************");
         
            MainWindow.wtUDPBroadcaseFlag = "CONFIRM";

            Console.WriteLine(MainWindow.pMainWindow.GetSuperiorityRoundWinner());
            Console.WriteLine(MainWindow.isChangedFromScoreBoard);
            // A nonzero winner ends the round and broadcasts the new state, while zero only clears
            // the scoreboard flag.
            if (MainWindow.pMainWindow.GetSuperiorityRoundWinner() != 0)
            {
                if (!MainWindow.isChangedFromScoreBoard)
                {
                    MainWindow.matchStatus = "ROUND_END";
                }
                else
                {
                    if (MainWindow.wtUDPBroadcaseFlag == "CONFIRM")
                    {
                        MainWindow.matchStatus = "ROUND_END";
                    }
                }
                // This runs after matchStatus is set, so any status read during the broadcast is
                // already ROUND_END.
                MainWindow.pMainWindow.SendInfoBroadcastToWTTVG(null);

             

                // The flag is reset in both branches, so the next commit starts with
                // isChangedFromScoreBoard false.
                MainWindow.isChangedFromScoreBoard = false;


            }

            else if(MainWindow.pMainWindow.GetSuperiorityRoundWinner() == 0)
            {
                MainWindow.isChangedFromScoreBoard = false;
            }

        }

        #endregion
        private void Tie_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            this.DialogResult = true;
            // Closing is never cancelled, and the dialog result stays true.
            e.Cancel = false;
        }
    }
}
