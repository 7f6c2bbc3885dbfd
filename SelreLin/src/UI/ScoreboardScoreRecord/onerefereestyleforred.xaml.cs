/*
 * Holds the red side's ScoreContent list, bound to LvRedScoreList. Both adding and removing go
 * through the control's Dispatcher, so callers on any thread can change the bound list.
 */
using SelreLin.Untiy.StateExt;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;

namespace SelreLin.UI.ScoreboardScoreRecord
{
    public partial class OneRefereeStyleForRed : UserControl
    {

        

        /// <summary>
        /// Created once in the constructor and never replaced in this class.
        /// </summary>
        public ObservableCollection<ScoreContent> redScoreItemsList;

        public OneRefereeStyleForRed()
        {
            InitializeComponent();
            InitRedScoreItemsList();
        }

        private void InitRedScoreItemsList()
        {
            redScoreItemsList = new ObservableCollection<ScoreContent>();

            LvRedScoreList.ItemsSource = redScoreItemsList;
        }
        public void AddRedScoreItem(ScoreContent score)
        {
            this.Dispatcher.Invoke(() =>
            {
                // Runs synchronously on the UI thread. The caller waits until the item has been
                // added.
                redScoreItemsList.Add(score);
            });
        }

        public void RemoveRedScoreItem(ScoreContent score)
        {
            this.Dispatcher.Invoke(() =>
            {
                // Uses ScoreContent equality. A score that is not present leaves the list
                // unchanged.
                redScoreItemsList.Remove(score);
            });
        }

    }
}
