/*
 * Keeps a list of ScoreContent items for the blue side, bound as the ItemsSource of
 * LvBlueScoreList so adds and removes show up in the view. The single-item update replaces a
 * matching entry by imagepath. The collection overload builds a new collection and rebinds it on
 * the UI thread. Adding runs on the calling thread, while removing goes through the Dispatcher.
 */
using SelreLin.Untiy.StateExt;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;

namespace SelreLin.UI.ScoreboardScoreRecord
{
    public partial class OneRefereeStyleForBlue : UserControl
    {

     

        /// <summary>
        /// The bound collection. The enumerable overload of UpdateBlueScoreList replaces this
        /// instance, so any reference taken earlier stops reflecting what the list view shows.
        /// </summary>
        public ObservableCollection<ScoreContent> blueScoreItemsList;

        public OneRefereeStyleForBlue()
        {
            InitializeComponent();
            InitBlueScoreItemsList();
        }

        private void InitBlueScoreItemsList()
        {
            blueScoreItemsList = new ObservableCollection<ScoreContent>();

            // Binding to the ObservableCollection lets the list view follow later Add and Remove
            // calls without being reset.
            LvBlueScoreList.ItemsSource = blueScoreItemsList;
        }


        public void UpdateBlueScoreList(ScoreContent score)
        {
            //声明变量
            ScoreContent scoretmp = null;
            // Walks from the end and returns on the first match, so only the last item with the
            // same imagepath is replaced, and the new score moves to the end. For example, [A(x),
            // B(y)] updated with C(x) becomes [B, C]. With no match the list is left unchanged.
            // This overload does not use the Dispatcher.
            for (int i = blueScoreItemsList.Count - 1; i >= 0; i--)
            {
                //根据索引i取出blueScoreList集合中的每一个ScoreContent给item
                ScoreContent item = blueScoreItemsList[i];
                if (item.imagepath == score.imagepath)
                {
                    //将指定的项添加到集合末尾
                    blueScoreItemsList.Remove(item);
                    blueScoreItemsList.Add(score);
                    
                    return;
                }
            }
           

        }

        /// <summary>
        /// 更新计分位置
        /// </summary>
        /// <param name="scores"></param>
        public void UpdateBlueScoreList(IEnumerable<ScoreContent> scores)
        {
            //在与此元素相关联的线程上同步执行指定的工作。
            this.Dispatcher.Invoke(() =>
            {
            //实例化对象
            blueScoreItemsList = new ObservableCollection<ScoreContent>(scores);
                
                // Rebinding is required because a new collection instance was created, and the
                // view would otherwise keep showing the old one.
                LvBlueScoreList.ItemsSource = blueScoreItemsList;


                // Writes judge1 and imagepath of every item to the console after the update.
                Console.WriteLine("更新后遍历：：：：：：：");
                foreach (ScoreContent score in blueScoreItemsList)
                {
                    Console.WriteLine(score.judge1);
                    Console.WriteLine(score.imagepath);
            }
            });
        }


        public void AddBlueScoreItem(ScoreContent score)
        {
            foreach (ScoreContent item in blueScoreItemsList)
            {
            }


            // This Add runs outside the Dispatcher, so the caller must already be on the UI thread
            // that owns the bound list.
            blueScoreItemsList.Add(score);

            for (int i = 0; i < blueScoreItemsList.Count; i++)
            {
               ScoreContent item = blueScoreItemsList[i];
            }



            this.Dispatcher.Invoke(() =>
            {
            });
        }

        public void RemoveBlueScoreItem(ScoreContent score)
        {
            this.Dispatcher.Invoke(() =>
            {

                // Remove matches by ScoreContent equality and has no effect if the score is not in
                // the list.
                blueScoreItemsList.Remove(score);

            });
        }



    }
}
