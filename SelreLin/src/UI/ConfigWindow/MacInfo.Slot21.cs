/*
 * Each handler makes one numbered check box act as the single choice within its group (blue head,
 * red body, red head or blue body) and mirrors that choice's paired text box into the group's
 * Config_ text box. Every handler first empties the Config_ box, then, only when its box ends up
 * checked, unchecks the other numbered boxes of the group and copies in the paired text. The
 * Config_ boxes are the state shared across these handlers: whichever handler in a group runs last
 * decides their content. The handlers run on user clicks, and the copied text is a snapshot taken
 * at that moment.
 */
using System.Windows;

namespace SelreLin.UI.ConfigWindow
{
    /// <summary>
    /// MacInfo.xaml 的交互逻辑
    /// </summary>
    public partial class MacInfo : DMSkin.DMSkinWindow
    {
        /// <summary>
        /// 蓝方头部选中时文本框的值加空
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void blueHeadCheckBox20_Click(object sender, RoutedEventArgs e)
        {
            // Clearing first means an uncheck leaves the box empty: if the user checks 20 and
            // clicks it again to uncheck it, the box ends up as an empty string.
            Config_BlueHeadTextBox.Text = "";
            // IsChecked is a nullable bool, so comparing with true treats both false and the
            // indeterminate null state as unchecked, leaving the box empty.
            if (blueHeadCheckBox20.IsChecked == true)
            {
                // Setting IsChecked from code does not raise Click, so the other boxes' handlers
                // do not run here and cannot clear the text this handler is about to write.
                blueHeadCheckBox1.IsChecked = false;
                blueHeadCheckBox2.IsChecked = false;
                blueHeadCheckBox3.IsChecked = false;
                blueHeadCheckBox4.IsChecked = false;
                blueHeadCheckBox5.IsChecked = false;
                blueHeadCheckBox6.IsChecked = false;
                blueHeadCheckBox7.IsChecked = false;
                blueHeadCheckBox8.IsChecked = false;
                blueHeadCheckBox9.IsChecked = false;
                blueHeadCheckBox10.IsChecked = false;
                blueHeadCheckBox11.IsChecked = false;
                blueHeadCheckBox12.IsChecked = false;
                blueHeadCheckBox13.IsChecked = false;
                blueHeadCheckBox14.IsChecked = false;
                blueHeadCheckBox15.IsChecked = false;
                blueHeadCheckBox16.IsChecked = false;
                blueHeadCheckBox17.IsChecked = false;
                blueHeadCheckBox18.IsChecked = false;
                blueHeadCheckBox19.IsChecked = false;
                blueHeadCheckBox21.IsChecked = false;

                // The text is copied once; later edits to blueHeadTextBox20 do not reach
                // Config_BlueHeadTextBox unless this box is clicked again.
                Config_BlueHeadTextBox.Text = blueHeadTextBox20.Text;
            }
        }

        /// <summary>
        /// 红方躯体选中时文本框的值加空
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void redBodyCheckBox21_Click(object sender, RoutedEventArgs e)
        {
            // As in the other handlers, the empty string is the result whenever this click leaves
            // redBodyCheckBox21 unchecked.
            Config_RedBodyTextBox.Text = "";
            if (redBodyCheckBox21.IsChecked == true)
            {
                // For example, if redBodyCheckBox7 was checked and the user checks 21, box 7 is
                // unchecked and only 21 stays checked.
                redBodyCheckBox1.IsChecked = false;
                redBodyCheckBox2.IsChecked = false;
                redBodyCheckBox3.IsChecked = false;
                redBodyCheckBox4.IsChecked = false;
                redBodyCheckBox5.IsChecked = false;
                redBodyCheckBox6.IsChecked = false;
                redBodyCheckBox7.IsChecked = false;
                redBodyCheckBox8.IsChecked = false;
                redBodyCheckBox9.IsChecked = false;
                redBodyCheckBox10.IsChecked = false;
                redBodyCheckBox11.IsChecked = false;
                redBodyCheckBox12.IsChecked = false;
                redBodyCheckBox13.IsChecked = false;
                redBodyCheckBox14.IsChecked = false;
                redBodyCheckBox15.IsChecked = false;
                redBodyCheckBox16.IsChecked = false;
                redBodyCheckBox17.IsChecked = false;
                redBodyCheckBox18.IsChecked = false;
                redBodyCheckBox19.IsChecked = false;
                redBodyCheckBox20.IsChecked = false;
                // The red body config value becomes whatever redBodyTextBox21 holds at this
                // moment, including an empty string if that box is empty.
                Config_RedBodyTextBox.Text = redBodyTextBox21.Text;
            }
        }


        /// <summary>
        /// 红方头部选中时文本框的值加空
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void redHeadCheckBox21_Click(object sender, RoutedEventArgs e)
        {
            // The red head config box is reset before the check so that unchecking 21 clears the
            // previous red head choice.
            Config_RedHeadTextBox.Text = "";
            if (redHeadCheckBox21.IsChecked == true)
            {
                // Boxes 1 through 20 are unchecked from code, which does not run their Click
                // handlers, so they cannot overwrite the red head text set below.
                redHeadCheckBox1.IsChecked = false;
                redHeadCheckBox2.IsChecked = false;
                redHeadCheckBox3.IsChecked = false;
                redHeadCheckBox4.IsChecked = false;
                redHeadCheckBox5.IsChecked = false;
                redHeadCheckBox6.IsChecked = false;
                redHeadCheckBox7.IsChecked = false;
                redHeadCheckBox8.IsChecked = false;
                redHeadCheckBox9.IsChecked = false;
                redHeadCheckBox10.IsChecked = false;
                redHeadCheckBox11.IsChecked = false;
                redHeadCheckBox12.IsChecked = false;
                redHeadCheckBox13.IsChecked = false;
                redHeadCheckBox14.IsChecked = false;
                redHeadCheckBox15.IsChecked = false;
                redHeadCheckBox16.IsChecked = false;
                redHeadCheckBox17.IsChecked = false;
                redHeadCheckBox18.IsChecked = false;
                redHeadCheckBox19.IsChecked = false;
                redHeadCheckBox20.IsChecked = false;
                // The copied value is a snapshot of redHeadTextBox21 taken when the click happens.
                Config_RedHeadTextBox.Text = redHeadTextBox21.Text;
            }
        }

        /// <summary>
        /// 蓝方躯体选中时文本框的值加空
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void blueBodyCheckBox21_Click(object sender, RoutedEventArgs e)
        {
            // An uncheck of blueBodyCheckBox21 therefore leaves the blue body config value empty
            // rather than keeping the last one.
            Config_BlueBodyTextBox.Text = "";
            if (blueBodyCheckBox21.IsChecked == true)
            {
                // This is the same exclusive pattern: after a checked click, only box 21 remains
                // checked in the blue body group.
                blueBodyCheckBox1.IsChecked = false;
                blueBodyCheckBox2.IsChecked = false;
                blueBodyCheckBox3.IsChecked = false;
                blueBodyCheckBox4.IsChecked = false;
                blueBodyCheckBox5.IsChecked = false;
                blueBodyCheckBox6.IsChecked = false;
                blueBodyCheckBox7.IsChecked = false;
                blueBodyCheckBox8.IsChecked = false;
                blueBodyCheckBox9.IsChecked = false;
                blueBodyCheckBox10.IsChecked = false;
                blueBodyCheckBox11.IsChecked = false;
                blueBodyCheckBox12.IsChecked = false;
                blueBodyCheckBox13.IsChecked = false;
                blueBodyCheckBox14.IsChecked = false;
                blueBodyCheckBox15.IsChecked = false;
                blueBodyCheckBox16.IsChecked = false;
                blueBodyCheckBox17.IsChecked = false;
                blueBodyCheckBox18.IsChecked = false;
                blueBodyCheckBox19.IsChecked = false;
                blueBodyCheckBox20.IsChecked = false;

                // Later edits to blueBodyTextBox21 do not flow into the config box until 21 is
                // clicked again.
                Config_BlueBodyTextBox.Text = blueBodyTextBox21.Text;
            }
        }


        /// <summary>
        /// 蓝方头部选中时文本框的值加空
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void blueHeadCheckBox21_Click(object sender, RoutedEventArgs e)
        {
            // This handler writes the same Config_BlueHeadTextBox as the handler for box 20, so
            // whichever of the two was clicked last decides its content.
            Config_BlueHeadTextBox.Text = "";
            if (blueHeadCheckBox21.IsChecked == true)
            {
                // Box 20 is unchecked here and box 21 is unchecked in the box 20 handler, so these
                // two cannot both stay checked after a click.
                blueHeadCheckBox1.IsChecked = false;
                blueHeadCheckBox2.IsChecked = false;
                blueHeadCheckBox3.IsChecked = false;
                blueHeadCheckBox4.IsChecked = false;
                blueHeadCheckBox5.IsChecked = false;
                blueHeadCheckBox6.IsChecked = false;
                blueHeadCheckBox7.IsChecked = false;
                blueHeadCheckBox8.IsChecked = false;
                blueHeadCheckBox9.IsChecked = false;
                blueHeadCheckBox10.IsChecked = false;
                blueHeadCheckBox11.IsChecked = false;
                blueHeadCheckBox12.IsChecked = false;
                blueHeadCheckBox13.IsChecked = false;
                blueHeadCheckBox14.IsChecked = false;
                blueHeadCheckBox15.IsChecked = false;
                blueHeadCheckBox16.IsChecked = false;
                blueHeadCheckBox17.IsChecked = false;
                blueHeadCheckBox18.IsChecked = false;
                blueHeadCheckBox19.IsChecked = false;
                blueHeadCheckBox20.IsChecked = false;

                // For example, checking 21 while 20 is checked unchecks 20 and replaces the copy
                // of blueHeadTextBox20 with the text of blueHeadTextBox21.
                Config_BlueHeadTextBox.Text = blueHeadTextBox21.Text;
            }
        }
    }
}
