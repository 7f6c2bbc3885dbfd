/*
 * Turns checkbox choices into four MAC text values and hands them back when the user confirms. Red
 * body, red head, blue body and blue head each form a group of numbered checkboxes paired with
 * numbered text boxes, and the click handlers here cover slots 1 to 4 of those groups. Each
 * handler empties its group's Config_ text box. Only when its own box ends up checked does it
 * uncheck the group's other boxes and copy its paired text box into that Config_ box, so a group
 * keeps one tick at a time. The confirm handler reads the four Config_ boxes, the only state the
 * handlers share, and refuses to build a MacResult while any of them is empty.
 */
using DMSkin;
using SelreLin.Untiy.EventExt;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace SelreLin.UI.ConfigWindow
{
    /// <summary>
    /// MacInfo.xaml 的交互逻辑
    /// </summary>
    public partial class MacInfo : DMSkinWindow
    {
        /// <summary>
        /// 确认
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DetermineButton_Click(object sender, RoutedEventArgs e)
        {
            // Only an exactly empty string fails this test; text made of spaces passes and is sent
            // on as is. A group ends up empty when its last checked box is clicked off, because
            // each click handler clears its Config_ box before deciding anything else.
            if (this.Config_BlueHeadTextBox.Text != "" && this.Config_BlueBodyTextBox.Text != "" && this.Config_RedHeadTextBox.Text != "" && this.Config_RedBodyTextBox.Text != "")
            {

                // Each property takes the current text of its Config_ box, which is a copy of a
                // slot's text box made when that slot was clicked, not a live link to the slot.
                MacResult result = new MacResult()
                {
                    BlueBodyMac = Config_BlueBodyTextBox.Text,
                    BlueHeadMac = Config_BlueHeadTextBox.Text,
                    RedBodyMac = Config_RedBodyTextBox.Text,
                    RedHeadMac = Config_RedHeadTextBox.Text,
                };
                // The result goes out with this window as the first argument, and only after that
                // does the window close, so the receiver gets the values while the window still
                // exists.
                this.sendMacResultToMacInfoWindow(this, result);
                // Closing happens only on this complete-data path; the incomplete path below
                // leaves the window open.
                this.Close();
            }
            else
            {
                // On incomplete data a Windows Forms message box is shown with its title taken
                // from the "Failure" resource, and the window stays open so the user can finish
                // picking; no result is sent.
                var result= System.Windows.Forms.MessageBox.Show("数据不完整!", this.TryFindResource("Failure").ToString(), System.Windows.Forms.MessageBoxButtons.OK);


            }

        }
        #region 串口选择
        /// <summary>
        /// Click handler for slot 4 of the red body group. Worked example: slot 7 is checked and
        /// Config_RedBodyTextBox holds its text; clicking slot 4 clears the Config_ box, sees slot
        /// 4 now checked, unchecks slots 1 to 3 and 5 to 21, then copies redBodyTextBox4 into the
        /// Config_ box. Clicking slot 4 again unchecks it, the Config_ box is cleared and stays
        /// empty, so confirming fails until another slot is chosen.
        /// </summary>
        private void redBodyCheckBox4_Click(object sender, RoutedEventArgs e)
        {
            // Clearing comes before the check so an unchecked box leaves its group with no value;
            // comparing with true also treats a null, indeterminate IsChecked as not chosen.
            Config_RedBodyTextBox.Text = ""; if (redBodyCheckBox4.IsChecked == true)
            {
                // Setting IsChecked in code does not raise Click, so the other boxes' handlers do
                // not run and cannot clear the Config_ box being filled here.
                redBodyCheckBox1.IsChecked = false;
                redBodyCheckBox2.IsChecked = false;
                redBodyCheckBox3.IsChecked = false;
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
                redBodyCheckBox21.IsChecked = false;
                // Copied last, after the other ticks are removed; later edits to redBodyTextBox4
                // do not reach the Config_ box until slot 4 is clicked again.
                Config_RedBodyTextBox.Text = redBodyTextBox4.Text;
            }
        }

        /// <summary>
        /// Same steps as the red body slot 4 handler, applied to the red head group and
        /// Config_RedHeadTextBox, with redHeadTextBox4 as the source.
        /// </summary>
        private void redHeadCheckBox4_Click(object sender, RoutedEventArgs e)
        {
            Config_RedHeadTextBox.Text = ""; if (redHeadCheckBox4.IsChecked == true)
            {
                redHeadCheckBox1.IsChecked = false;
                redHeadCheckBox2.IsChecked = false;
                redHeadCheckBox3.IsChecked = false;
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
                redHeadCheckBox21.IsChecked = false;
                // The unchecking list names every box from 1 to 21 except slot 4; a box added to
                // the group has to be added to each handler's list, or two boxes could stay ticked
                // while only the last one clicked decides the value.
                Config_RedHeadTextBox.Text = redHeadTextBox4.Text;
            }
        }

        /// <summary>
        /// Blue body slot 4: clears Config_BlueBodyTextBox, and when slot 4 is now checked unchecks
        /// blue body boxes 1 to 3 and 5 to 21 before copying blueBodyTextBox4.
        /// </summary>
        private void blueBodyCheckBox4_Click(object sender, RoutedEventArgs e)
        {
            Config_BlueBodyTextBox.Text = ""; if (blueBodyCheckBox4.IsChecked == true)
            {
                blueBodyCheckBox1.IsChecked = false;
                blueBodyCheckBox2.IsChecked = false;
                blueBodyCheckBox3.IsChecked = false;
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
                blueBodyCheckBox21.IsChecked = false;
                Config_BlueBodyTextBox.Text = blueBodyTextBox4.Text;
            }
        }

        /// <summary>
        /// Blue head slot 4 follows the same rule with Config_BlueHeadTextBox as the target and
        /// blueHeadTextBox4 as the source.
        /// </summary>
        private void blueHeadCheckBox4_Click(object sender, RoutedEventArgs e)
        {
            Config_BlueHeadTextBox.Text = ""; if (blueHeadCheckBox4.IsChecked == true)
            {
                blueHeadCheckBox1.IsChecked = false;
                blueHeadCheckBox2.IsChecked = false;
                blueHeadCheckBox3.IsChecked = false;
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
                blueHeadCheckBox21.IsChecked = false;
                // Each group writes only its own Config_ box, so choosing a blue head slot never
                // changes the red values or the blue body value.
                Config_BlueHeadTextBox.Text = blueHeadTextBox4.Text;
            }
        }

        /// <summary>
        /// Red body slot 3: the box left out of the unchecking list is now slot 3 instead of slot
        /// 4, and the value comes from redBodyTextBox3.
        /// </summary>
        private void redBodyCheckBox3_Click(object sender, RoutedEventArgs e)
        {
            Config_RedBodyTextBox.Text = ""; if (redBodyCheckBox3.IsChecked == true)
            {
                redBodyCheckBox1.IsChecked = false;
                redBodyCheckBox2.IsChecked = false;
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
                redBodyCheckBox21.IsChecked = false;
                // Example: with slot 3 checked and redBodyTextBox3 holding some text,
                // Config_RedBodyTextBox ends with that same text, and DetermineButton_Click later
                // passes it on as RedBodyMac.
                Config_RedBodyTextBox.Text = redBodyTextBox3.Text;
            }
        }

        /// <summary>
        /// Red head slot 3 handler; the clear and the check sit on separate lines but run in the
        /// same order as in the other handlers.
        /// </summary>
        private void redHeadCheckBox3_Click(object sender, RoutedEventArgs e)
        {
            Config_RedHeadTextBox.Text = ""; 
            if (redHeadCheckBox3.IsChecked == true)
            {
                redHeadCheckBox1.IsChecked = false;
                redHeadCheckBox2.IsChecked = false;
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
                redHeadCheckBox21.IsChecked = false;
                // A red head value copied here becomes RedHeadMac when the confirm button is
                // pressed.
                Config_RedHeadTextBox.Text = redHeadTextBox3.Text;
            }
        }

        /// <summary>
        /// Blue body slot 3 handler, writing Config_BlueBodyTextBox from blueBodyTextBox3 when slot
        /// 3 ends up checked.
        /// </summary>
        private void blueBodyCheckBox3_Click(object sender, RoutedEventArgs e)
        {
            Config_BlueBodyTextBox.Text = ""; 
            if (blueBodyCheckBox3.IsChecked == true)
            {
                blueBodyCheckBox1.IsChecked = false;
                blueBodyCheckBox2.IsChecked = false;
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
                blueBodyCheckBox21.IsChecked = false;
                Config_BlueBodyTextBox.Text = blueBodyTextBox3.Text;
            }
        }

        /// <summary>
        /// Blue head slot 3 handler, writing Config_BlueHeadTextBox from blueHeadTextBox3 when slot
        /// 3 ends up checked.
        /// </summary>
        private void blueHeadCheckBox3_Click(object sender, RoutedEventArgs e)
        {
            Config_BlueHeadTextBox.Text = ""; 
            
            if (blueHeadCheckBox3.IsChecked == true)
            {
                blueHeadCheckBox1.IsChecked = false;
                blueHeadCheckBox2.IsChecked = false;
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
                blueHeadCheckBox21.IsChecked = false;
                // This copied value becomes BlueHeadMac on confirm.
                Config_BlueHeadTextBox.Text = blueHeadTextBox3.Text;
            }
        }

        /// <summary>
        /// Red body slot 2 handler; it unchecks box 1 and boxes 3 to 21, then copies
        /// redBodyTextBox2.
        /// </summary>
        private void redBodyCheckBox2_Click(object sender, RoutedEventArgs e)
        {
            Config_RedBodyTextBox.Text = ""; 
            
            if (redBodyCheckBox2.IsChecked == true)
            {
                redBodyCheckBox1.IsChecked = false;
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
                redBodyCheckBox21.IsChecked = false;
                Config_RedBodyTextBox.Text = redBodyTextBox2.Text;
            }
        }

        /// <summary>
        /// Red head slot 2 handler with redHeadTextBox2 as the source of Config_RedHeadTextBox.
        /// </summary>
        private void redHeadCheckBox2_Click(object sender, RoutedEventArgs e)
        {
            Config_RedHeadTextBox.Text = ""; 
            
if (redHeadCheckBox2.IsChecked == true)
            {
                redHeadCheckBox1.IsChecked = false;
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
                redHeadCheckBox21.IsChecked = false;
                Config_RedHeadTextBox.Text = redHeadTextBox2.Text;
            }
        }

        /// <summary>
        /// Blue body slot 2 handler with blueBodyTextBox2 as the source of Config_BlueBodyTextBox.
        /// </summary>
        private void blueBodyCheckBox2_Click(object sender, RoutedEventArgs e)
        {
            Config_BlueBodyTextBox.Text = ""; 
            
if (blueBodyCheckBox2.IsChecked == true)
            {
                blueBodyCheckBox1.IsChecked = false;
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
                blueBodyCheckBox21.IsChecked = false;
                Config_BlueBodyTextBox.Text = blueBodyTextBox2.Text;
            }
        }

        /// <summary>
        /// Blue head slot 2 handler; if the click leaves slot 2 unchecked, only the clear runs and
        /// the blue head value stays empty.
        /// </summary>
        private void blueHeadCheckBox2_Click(object sender, RoutedEventArgs e)
        {
            Config_BlueHeadTextBox.Text = "";
            
if (blueHeadCheckBox2.IsChecked == true)
            {
                blueHeadCheckBox1.IsChecked = false;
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
                blueHeadCheckBox21.IsChecked = false;
                Config_BlueHeadTextBox.Text = blueHeadTextBox2.Text;
            }
        }

        /// <summary>
        /// Red body slot 1 handler; its unchecking list starts at box 2 because slot 1 is the one
        /// being kept.
        /// </summary>
        private void redBodyCheckBox1_Click(object sender, RoutedEventArgs e)
        {
            Config_RedBodyTextBox.Text = ""; 
            
if (redBodyCheckBox1.IsChecked == true)
            {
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
                redBodyCheckBox21.IsChecked = false;
                Config_RedBodyTextBox.Text = redBodyTextBox1.Text;
            }
        }

        /// <summary>
        /// Red head slot 1 handler with redHeadTextBox1 as the source of Config_RedHeadTextBox.
        /// </summary>
        private void redHeadCheckBox1_Click(object sender, RoutedEventArgs e)
        {
            Config_RedHeadTextBox.Text = "";
            
if (redHeadCheckBox1.IsChecked == true)
            {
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
                redHeadCheckBox21.IsChecked = false;
                Config_RedHeadTextBox.Text = redHeadTextBox1.Text;
            }
        }

        /// <summary>
        /// Blue body slot 1 handler; it keeps the same order of clear, check, uncheck and copy as
        /// every other handler here.
        /// </summary>
        private void blueBodyCheckBox1_Click(object sender, RoutedEventArgs e)
        {
            Config_BlueBodyTextBox.Text = ""; if (blueBodyCheckBox1.IsChecked == true)
            {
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
                blueBodyCheckBox21.IsChecked = false;
                // If blueBodyTextBox1 is empty, the Config_ box stays empty even with slot 1
                // checked, and the confirm check still fails.
                Config_BlueBodyTextBox.Text = blueBodyTextBox1.Text;
            }
        }
        #endregion
    }
}
