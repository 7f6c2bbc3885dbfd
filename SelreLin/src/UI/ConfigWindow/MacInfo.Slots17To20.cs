/*
 * Makes each of four groups of numbered check boxes (red body, red head, blue body, blue head)
 * behave as a single-choice list, and this part covers the boxes numbered 16 to 20. Each Click
 * handler first blanks its group's Config_ text box. If its own box is now checked, it unchecks
 * the group's other twenty boxes and copies the text box with the same number into that Config_
 * box. As a result, the Config_ box holds the chosen slot's text only while a box in the group is
 * checked, and it is empty right after a box is cleared. The handlers share no state beyond the
 * named controls and never call each other, because assigning IsChecked in code does not raise
 * Click.
 */
using System.Management;
using System.Net.NetworkInformation;
using DMSkin;
using System.Windows.Controls;
using System.Windows;

namespace SelreLin.UI.ConfigWindow
{
    /// <summary>
    /// MacInfo.xaml 的交互逻辑
    /// </summary>
    public partial class MacInfo : DMSkinWindow
    {

        /// <summary>
        /// Blue head slot 16. A click that leaves this box checked makes 16 the only checked blue
        /// head box and loads blueHeadTextBox16's text into Config_BlueHeadTextBox. A click that
        /// unchecks it leaves that target empty.
        /// </summary>
        private void blueHeadCheckBox16_Click(object sender, RoutedEventArgs e)
        {
            // The text is blanked before the check test so that unchecking the current choice also
            // removes its text. If the blanking came after the test, the old value would stay on
            // screen with no box selected.
            Config_BlueHeadTextBox.Text = "";
            // IsChecked is a nullable bool, so comparing it with true treats both false and an
            // indeterminate null as not chosen. Both of those cases end with the blank text set
            // just above.
            if (blueHeadCheckBox16.IsChecked == true)
            {
                // Boxes 1 to 21, except 16, are reset one by one. Setting IsChecked here does not
                // fire their Click handlers, so their own blanking of Config_BlueHeadTextBox never
                // runs and cannot wipe the value assigned below.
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
                blueHeadCheckBox17.IsChecked = false;
                blueHeadCheckBox18.IsChecked = false;
                blueHeadCheckBox19.IsChecked = false;
                blueHeadCheckBox20.IsChecked = false;
                blueHeadCheckBox21.IsChecked = false;

                // The text is copied once, at click time, so later edits to blueHeadTextBox16 do
                // not reach the Config_ box through this handler. Clicking the box again empties
                // the target rather than refreshing it, whether the box's next state is false or
                // null.
                Config_BlueHeadTextBox.Text = blueHeadTextBox16.Text;
            }
        }

        /// <summary>
        /// Red body slot 17 uses the same pattern on the red body group. Example: box 3 is checked
        /// and showing its text. Clicking 17 blanks Config_RedBodyTextBox, unchecks 3 along with
        /// the rest, and then shows redBodyTextBox17's text.
        /// </summary>
        private void redBodyCheckBox17_Click(object sender, RoutedEventArgs e)
        {
            Config_RedBodyTextBox.Text = "";
            if (redBodyCheckBox17.IsChecked == true)
            {
                // The other twenty red body boxes are each named by hand. A slot added to this
                // group needs its line in every red body handler, or the new box can stay checked
                // beside another one.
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
                redBodyCheckBox18.IsChecked = false;
                redBodyCheckBox19.IsChecked = false;
                redBodyCheckBox20.IsChecked = false;
                redBodyCheckBox21.IsChecked = false;

                // This runs only after all other red body boxes are unchecked, so the Config_ box
                // and the single checked box always refer to the same slot number, 17.
                Config_RedBodyTextBox.Text = redBodyTextBox17.Text;
            }
        }

        /// <summary>
        /// Red head slot 17 writes only to Config_RedHeadTextBox and resets only redHead boxes.
        /// Clicking it leaves any checked red body or blue box, and its Config_ text, as it was.
        /// </summary>
        private void redHeadCheckBox17_Click(object sender, RoutedEventArgs e)
        {
            // An empty string, not null, is the cleared state of every Config_ box here, so
            // readers of these boxes can test for emptiness after an uncheck.
            Config_RedHeadTextBox.Text = "";
            if (redHeadCheckBox17.IsChecked == true)
            {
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
                redHeadCheckBox18.IsChecked = false;
                redHeadCheckBox19.IsChecked = false;
                redHeadCheckBox20.IsChecked = false;
                redHeadCheckBox21.IsChecked = false;

                // If redHeadTextBox17 itself is empty, the result matches the uncheck case: a box
                // is checked but the Config_ box shows nothing.
                Config_RedHeadTextBox.Text = redHeadTextBox17.Text;
            }
        }

        /// <summary>
        /// Blue body slot 17. Whatever blue body box was chosen before loses its check and its
        /// text, and blueBodyTextBox17 becomes the group's value.
        /// </summary>
        private void blueBodyCheckBox17_Click(object sender, RoutedEventArgs e)
        {
            Config_BlueBodyTextBox.Text = "";
            if (blueBodyCheckBox17.IsChecked == true)
            {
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
                blueBodyCheckBox18.IsChecked = false;
                blueBodyCheckBox19.IsChecked = false;
                blueBodyCheckBox20.IsChecked = false;
                blueBodyCheckBox21.IsChecked = false;

                // The Config_ value is tied to the slot number hard-coded in this handler, not to
                // the sender argument, so the handler only works when it is wired to
                // blueBodyCheckBox17.
                Config_BlueBodyTextBox.Text = blueBodyTextBox17.Text;
            }
        }

        /// <summary>
        /// Blue head slot 17. Its exclusion list skips 17 and includes 16, so choosing 17 clears a
        /// previous choice of 16 made by the handler above, and 16's handler clears 17 the same
        /// way.
        /// </summary>
        private void blueHeadCheckBox17_Click(object sender, RoutedEventArgs e)
        {
            Config_BlueHeadTextBox.Text = "";
            if (blueHeadCheckBox17.IsChecked == true)
            {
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
                blueHeadCheckBox18.IsChecked = false;
                blueHeadCheckBox19.IsChecked = false;
                blueHeadCheckBox20.IsChecked = false;
                blueHeadCheckBox21.IsChecked = false;

                // This overwrites whatever blueHeadTextBox16 or any earlier slot put into
                // Config_BlueHeadTextBox. Only the most recent checking click decides the group's
                // value.
                Config_BlueHeadTextBox.Text = blueHeadTextBox17.Text;
            }
        }

        /// <summary>
        /// Red body slot 18. Between them, this handler and the one for 17 make the two boxes
        /// exclusive: each lists the other among the boxes it unchecks.
        /// </summary>
        private void redBodyCheckBox18_Click(object sender, RoutedEventArgs e)
        {
            Config_RedBodyTextBox.Text = "";
            if (redBodyCheckBox18.IsChecked == true)
            {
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
                // Box 17 appears in this list because only the clicked box, 18, is left out. Each
                // handler omits exactly its own number.
                redBodyCheckBox17.IsChecked = false;
                redBodyCheckBox19.IsChecked = false;
                redBodyCheckBox20.IsChecked = false;
                redBodyCheckBox21.IsChecked = false;

                // Example: a user checks 17, then 18. Config_RedBodyTextBox first shows
                // redBodyTextBox17's text, is then blanked by this handler's first line, and ends
                // with redBodyTextBox18's text.
                Config_RedBodyTextBox.Text = redBodyTextBox18.Text;
            }
        }

        /// <summary>
        /// Red head slot 18. Same blank, exclude and copy sequence, limited to the red head group
        /// and its Config_RedHeadTextBox.
        /// </summary>
        private void redHeadCheckBox18_Click(object sender, RoutedEventArgs e)
        {
            // Blanking first also covers a click that turns this box off while it is the current
            // choice. Config_RedHeadTextBox then stays empty until another red head box is
            // checked.
            Config_RedHeadTextBox.Text = "";
            if (redHeadCheckBox18.IsChecked == true)
            {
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
                redHeadCheckBox19.IsChecked = false;
                redHeadCheckBox20.IsChecked = false;
                redHeadCheckBox21.IsChecked = false;

                Config_RedHeadTextBox.Text = redHeadTextBox18.Text;
            }
        }

        /// <summary>
        /// Blue body slot 18. After it runs with the box checked, exactly one blue body box, number
        /// 18, is checked, assuming no other code sets these boxes.
        /// </summary>
        private void blueBodyCheckBox18_Click(object sender, RoutedEventArgs e)
        {
            Config_BlueBodyTextBox.Text = "";
            if (blueBodyCheckBox18.IsChecked == true)
            {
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
                blueBodyCheckBox19.IsChecked = false;
                blueBodyCheckBox20.IsChecked = false;
                blueBodyCheckBox21.IsChecked = false;

                // The copy is the last step, so the value lands only after the exclusion resets
                // have finished.
                Config_BlueBodyTextBox.Text = blueBodyTextBox18.Text;
            }
        }

        /// <summary>
        /// Blue head slot 18. If 18 was already the only checked box, clicking it unchecks it, and
        /// the handler ends with Config_BlueHeadTextBox empty and no blue head box checked.
        /// </summary>
        private void blueHeadCheckBox18_Click(object sender, RoutedEventArgs e)
        {
            Config_BlueHeadTextBox.Text = "";
            if (blueHeadCheckBox18.IsChecked == true)
            {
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
                blueHeadCheckBox19.IsChecked = false;
                blueHeadCheckBox20.IsChecked = false;
                blueHeadCheckBox21.IsChecked = false;

                Config_BlueHeadTextBox.Text = blueHeadTextBox18.Text;
            }
        }

        /// <summary>
        /// Red body slot 19. This handler is identical in shape to the other red body handlers;
        /// only the skipped box and the source text box change to 19.
        /// </summary>
        private void redBodyCheckBox19_Click(object sender, RoutedEventArgs e)
        {
            Config_RedBodyTextBox.Text = "";
            if (redBodyCheckBox19.IsChecked == true)
            {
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
                redBodyCheckBox20.IsChecked = false;
                redBodyCheckBox21.IsChecked = false;

                // The source is redBodyTextBox19, which matches the box number. A mismatch between
                // the checked box and the copied text would show one slot's text under another
                // slot's check.
                Config_RedBodyTextBox.Text = redBodyTextBox19.Text;
            }
        }

        /// <summary>
        /// Red head slot 19. It resets red head boxes 1 to 18, 20 and 21, then loads
        /// redHeadTextBox19 into Config_RedHeadTextBox.
        /// </summary>
        private void redHeadCheckBox19_Click(object sender, RoutedEventArgs e)
        {
            Config_RedHeadTextBox.Text = "";
            if (redHeadCheckBox19.IsChecked == true)
            {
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
                redHeadCheckBox20.IsChecked = false;
                redHeadCheckBox21.IsChecked = false;

                Config_RedHeadTextBox.Text = redHeadTextBox19.Text;
            }
        }

        /// <summary>
        /// Blue body slot 19. Because every blue body handler blanks Config_BlueBodyTextBox first,
        /// this group's target is never left holding the text of a box that has just been unchecked
        /// by a click.
        /// </summary>
        private void blueBodyCheckBox19_Click(object sender, RoutedEventArgs e)
        {
            Config_BlueBodyTextBox.Text = "";
            if (blueBodyCheckBox19.IsChecked == true)
            {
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
                blueBodyCheckBox20.IsChecked = false;
                blueBodyCheckBox21.IsChecked = false;

                Config_BlueBodyTextBox.Text = blueBodyTextBox19.Text;
            }
        }

        /// <summary>
        /// Blue head slot 19. Config_BlueHeadTextBox ends up either empty or equal to
        /// blueHeadTextBox19's text at the moment of the click.
        /// </summary>
        private void blueHeadCheckBox19_Click(object sender, RoutedEventArgs e)
        {
            Config_BlueHeadTextBox.Text = "";
            if (blueHeadCheckBox19.IsChecked == true)
            {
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
                blueHeadCheckBox20.IsChecked = false;
                blueHeadCheckBox21.IsChecked = false;

                Config_BlueHeadTextBox.Text = blueHeadTextBox19.Text;
            }
        }

        /// <summary>
        /// Red body slot 20. It still resets box 21 even though no slot-21 handler appears here, so
        /// box 21 takes part in the same exclusive group.
        /// </summary>
        private void redBodyCheckBox20_Click(object sender, RoutedEventArgs e)
        {
            Config_RedBodyTextBox.Text = "";
            if (redBodyCheckBox20.IsChecked == true)
            {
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
                redBodyCheckBox21.IsChecked = false;

                // The value is assigned through Text. Any TextChanged handlers on
                // Config_RedBodyTextBox run twice per checking click: once for the blanking and
                // once for this copy.
                Config_RedBodyTextBox.Text = redBodyTextBox20.Text;
            }
        }

        /// <summary>
        /// Red head slot 20. Example: with 19 checked, clicking 20 unchecks 19 in the list below
        /// and replaces redHeadTextBox19's text with redHeadTextBox20's.
        /// </summary>
        private void redHeadCheckBox20_Click(object sender, RoutedEventArgs e)
        {
            Config_RedHeadTextBox.Text = "";
            if (redHeadCheckBox20.IsChecked == true)
            {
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
                redHeadCheckBox21.IsChecked = false;

                Config_RedHeadTextBox.Text = redHeadTextBox20.Text;
            }
        }

        /// <summary>
        /// Blue body slot 20. Same rule as the others: blank the target, and if this box is
        /// checked, uncheck boxes 1 to 19 and 21 and then copy blueBodyTextBox20.
        /// </summary>
        private void blueBodyCheckBox20_Click(object sender, RoutedEventArgs e)
        {
            Config_BlueBodyTextBox.Text = "";
            if (blueBodyCheckBox20.IsChecked == true)
            {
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
                blueBodyCheckBox21.IsChecked = false;

                // The whole group shares one output box, so after this line Config_BlueBodyTextBox
                // reflects slot 20 until another blue body box is clicked.
                Config_BlueBodyTextBox.Text = blueBodyTextBox20.Text;
            }
        }
    }
}
