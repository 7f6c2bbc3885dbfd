/*
 * Fills the machine layout panel when a place is picked from the place combo box. The handler
 * calls InitUiModel first, then asks matchService for that place's machine rows and turns them
 * into a list of MacInfoModel. It splits the rows into four groups by MacPosition: blue head, blue
 * body, red head and red body. Each group then fills its own run of numbered controls, looked up
 * by name in optionMacAir, and shows them. Each group uses at most 21 controls.
 */
using DMSkin;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using SelreLin.Untiy;
using SelreLin.Untiy.UtilsExt;

namespace SelreLin.UI.ConfigWindow
{
    /// <summary>
    /// MacInfo.xaml 的交互逻辑
    /// </summary>
    public partial class MacInfo : DMSkinWindow
    {
        /// <summary>
        /// Purpose：初始化Combo布局数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PlaceCombobox_Changed(object sender, SelectionChangedEventArgs e)
        {
            
            //初始化场地
            InitUiModel();
        
            // The selected item's text is trimmed before the lookup, so padding around the place
            // name does not change the query.
            string place = this.placeCombobox.SelectedItem.ToString().Trim();
            var dataTable = matchService.InitPlaceCombox(place);
            // Rows are mapped to MacInfoModel so the LINQ filters below can match on MacPosition
            // by name.
            List<SelreLin.Model.DataContext.MacInfoModel> list = dataTable.ToDataList<SelreLin.Model.DataContext.MacInfoModel>();
            // MacPosition must equal one of the four strings exactly, with matching case. Rows
            // with any other value go into no group and are never shown.
            var blueHeadList = list.Where(mac => mac.MacPosition == "BlueHead").ToList();
            var blueBodyList = list.Where(mac => mac.MacPosition == "BlueBody").ToList();
            var redHeadList = list.Where(mac => mac.MacPosition == "RedHead").ToList();
            var redBodyList = list.Where(mac => mac.MacPosition == "RedBody").ToList();

            for (int i = 0; i < blueHeadList.Count; i++)
            {
                // Only 21 numbered controls per group are filled. With 23 blue head rows, rows 0
                // to 20 fill controls 1 to 21, and rows 21 and 22 are skipped.
                if (i >= 21) { continue; }
                // Control names are 1-based. Row index 0 maps to "blueHeadControl1",
                // "blueHeadCheckBox1", "blueHeadTextBox1" and "blueHeadLabel1".
                string blueHeadControlName = "blueHeadControl" + (i + 1);
                var blueHeadControls = optionMacAir.FindName(blueHeadControlName) as StackPanel;

                string blueHeadCheckBox = "blueHeadCheckBox" + (i + 1);

                string blueHeadTextBox = "blueHeadTextBox" + (i + 1);
                
                string blueHeadLabel = "blueHeadLabel" + (i + 1);
                TextBlock blueHeadLabelText = optionMacAir.FindName(blueHeadLabel) as TextBlock;
                // MacField goes to the label, MacLabel to the check box content, and MacNum to the
                // TextBlock whose name ends in "TextBox".
                blueHeadLabelText.Text = blueHeadList[i].MacField;

                CheckBox blueHeadCheckBoxText = optionMacAir.FindName(blueHeadCheckBox) as CheckBox;
                blueHeadCheckBoxText.Content = blueHeadList[i].MacLabel;

                TextBlock blueHeadTextBoxText = optionMacAir.FindName(blueHeadTextBox) as TextBlock;
                blueHeadTextBoxText.Text = blueHeadList[i].MacNum;

                // The row's panel is shown only after its three child controls are filled.
                // Controls past the group's row count are not touched by this loop.
                blueHeadControls.Visibility = Visibility.Visible;

            }
            // Blue body rows use the same pattern and 21-control limit, with names starting
            // "blueBody".
            for (int i = 0; i < blueBodyList.Count; i++)
            {
                if (i >= 21) { continue; }
                string blueBodyControlName = "blueBodyControl" + (i + 1);
                var blueBodyControls = optionMacAir.FindName(blueBodyControlName) as StackPanel;

                string blueBodyCheckBox = "blueBodyCheckBox" + (i + 1);

                string blueBodyTextBox = "blueBodyTextBox" + (i + 1);

                string blueBodyLabel = "blueBodyLabel" + (i + 1);
                TextBlock blueBodyLabelText = optionMacAir.FindName(blueBodyLabel) as TextBlock;
                blueBodyLabelText.Text = blueBodyList[i].MacField;

                CheckBox blueBodyCheckBoxText = optionMacAir.FindName(blueBodyCheckBox) as CheckBox;
                blueBodyCheckBoxText.Content = blueBodyList[i].MacLabel;

                TextBlock blueBodyTextBoxText = optionMacAir.FindName(blueBodyTextBox) as TextBlock;
                blueBodyTextBoxText.Text = blueBodyList[i].MacNum;

                blueBodyControls.Visibility = Visibility.Visible;

            }
            // Red head rows use the same pattern and 21-control limit, with names starting
            // "redHead".
            for (int i = 0; i < redHeadList.Count; i++)
            {
                if (i >= 21) { continue; }
                string redHeadControlName = "redHeadControl" + (i + 1);
                var redHeadControls = optionMacAir.FindName(redHeadControlName) as StackPanel;

                string redHeadCheckBox = "redHeadCheckBox" + (i + 1);

                string redHeadTextBox = "redHeadTextBox" + (i + 1);

                string redHeadLabel = "redHeadLabel" + (i + 1);
                TextBlock redHeadLabelText = optionMacAir.FindName(redHeadLabel) as TextBlock;
                redHeadLabelText.Text = redHeadList[i].MacField;

                CheckBox redHeadCheckBoxText = optionMacAir.FindName(redHeadCheckBox) as CheckBox;
                redHeadCheckBoxText.Content = redHeadList[i].MacLabel;

                TextBlock redHeadTextBoxText = optionMacAir.FindName(redHeadTextBox) as TextBlock;
                redHeadTextBoxText.Text = redHeadList[i].MacNum;

                redHeadControls.Visibility = Visibility.Visible;

            }
            // Red body rows use the same pattern and 21-control limit, with names starting
            // "redBody".
            for (int i = 0; i < redBodyList.Count; i++)
            {
                if (i >= 21) { continue; }
                string redBodyControlName = "redBodyControl" + (i + 1);
                var redBodyControls = optionMacAir.FindName(redBodyControlName) as StackPanel;

                string redBodyCheckBox = "redBodyCheckBox" + (i + 1);

                string redBodyTextBox = "redBodyTextBox" + (i + 1);

                string redBodyLabel = "redBodyLabel" + (i + 1);
                TextBlock redBodyLabelText = optionMacAir.FindName(redBodyLabel) as TextBlock;
                redBodyLabelText.Text = redBodyList[i].MacField;

                CheckBox redBodyCheckBoxText = optionMacAir.FindName(redBodyCheckBox) as CheckBox;
                redBodyCheckBoxText.Content = redBodyList[i].MacLabel;

                TextBlock redBodyTextBoxText = optionMacAir.FindName(redBodyTextBox) as TextBlock;
                redBodyTextBoxText.Text = redBodyList[i].MacNum;

                // If a group has no rows, its loop body never runs and none of its controls are
                // touched here.
                redBodyControls.Visibility = Visibility.Visible;

            }
        }
    }
}
