/*
 * Makes each of four groups of numbered check boxes (red head, red body, blue head, blue body,
 * numbered 1 to 21) act as a single-choice picker, and mirrors the choice into one Config_ text
 * box per group. Every click handler first blanks its group's Config_ text box. Then, only if its
 * own box ended up checked, it unchecks the other twenty boxes in that group and copies the text
 * from the text box with the same group and number. The handlers share nothing but these controls,
 * and a click in one group never touches another group's boxes or text.
 */
using DMSkin;
using SelreLin.Model;
using SelreLin.Untiy;
using Microsoft.Practices.Unity;
using Microsoft.Win32;
using Newtonsoft.Json;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Windows.Threading;

namespace SelreLin.UI.ConfigWindow
{
    public partial class MacInfo : DMSkinWindow
    {

        /// <summary>
        /// 蓝头
        /// </summary>
        private void blueHeadCheckBox1_Click(object sender, RoutedEventArgs e)
        {
            // Blanking first means the rest of the method alone decides the outcome. If this click
            // unchecked the box, Config_BlueHeadTextBox stays empty, so unchecking the selected
            // box means no blue head choice at all.
            this.Config_BlueHeadTextBox.Text = "";
            // IsChecked is a nullable bool, so comparing it with true treats both false and the
            // indeterminate null state as not selected. A three-state box left on null therefore
            // leaves the text box empty, just like an unchecked one.
            if (blueHeadCheckBox1.IsChecked == true)
            {
                // Clearing the other twenty blue head boxes keeps at most one of them checked.
                // Setting IsChecked from code raises Checked and Unchecked but not Click, so these
                // assignments do not re-enter the sibling Click handlers.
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
                blueHeadCheckBox21.IsChecked = false;
                // The text is copied once, at click time. For example, if blueHeadTextBox1 holds
                // "A", Config_BlueHeadTextBox becomes "A". Later edits to blueHeadTextBox1 are not
                // picked up by this handler until box 1 is clicked again.
                this.Config_BlueHeadTextBox.Text = this.blueHeadTextBox1.Text;
            }
        }
        /// <summary>
        /// 红身
        /// </summary>
        private void redBodyCheckBox5_Click(object sender, RoutedEventArgs e)
        {
            // Same clear-then-fill pattern for the red body group. Config_RedBodyTextBox is reset
            // on every click, so a click that unchecks box 5 leaves it empty rather than holding
            // stale text.
            this.Config_RedBodyTextBox.Text = "";
            // The handler ignores sender and reads redBodyCheckBox5 by name. Wiring this method to
            // another box would test box 5's state, not the clicked box's state.
            if (redBodyCheckBox5.IsChecked == true)
            {
                // Box 5 is the only red body box missing from this list. If a box is added to the
                // group, every red body handler needs a matching line here, or the new box can
                // stay checked next to another one.
                redBodyCheckBox1.IsChecked = false;
                redBodyCheckBox2.IsChecked = false;
                redBodyCheckBox3.IsChecked = false;
                redBodyCheckBox4.IsChecked = false;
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
                // Worked case: box 8 is chosen and its text is in the Config_ box, and the user
                // then clicks box 5. This handler blanks the Config_ box, unchecks box 8 along
                // with the rest, then writes redBodyTextBox5's text, so box 8's text does not
                // linger.
                this.Config_RedBodyTextBox.Text = this.redBodyTextBox5.Text;
            }
        }
        /// <summary>
        /// 红头
        /// </summary>
        private void redHeadCheckBox5_Click(object sender, RoutedEventArgs e)
        {
            // Same pattern for the red head group, which writes into Config_RedHeadTextBox.
            this.Config_RedHeadTextBox.Text = "";
            if (redHeadCheckBox5.IsChecked == true)
            {
                // The unchecks below run out of numeric order (9 before 6, 21 before 16, 20 before
                // 19). That has no effect: each line only sets false, and all twenty boxes other
                // than 5 are listed.
                redHeadCheckBox1.IsChecked = false;
                redHeadCheckBox2.IsChecked = false;
                redHeadCheckBox3.IsChecked = false;
                redHeadCheckBox4.IsChecked = false;
                redHeadCheckBox9.IsChecked = false;
                redHeadCheckBox6.IsChecked = false;
                redHeadCheckBox7.IsChecked = false;
                redHeadCheckBox8.IsChecked = false;
                redHeadCheckBox10.IsChecked = false;
                redHeadCheckBox11.IsChecked = false;
                redHeadCheckBox12.IsChecked = false;
                redHeadCheckBox13.IsChecked = false;
                redHeadCheckBox14.IsChecked = false;
                redHeadCheckBox15.IsChecked = false;
                redHeadCheckBox21.IsChecked = false;
                redHeadCheckBox16.IsChecked = false;
                redHeadCheckBox17.IsChecked = false;
                redHeadCheckBox18.IsChecked = false;
                redHeadCheckBox20.IsChecked = false;
                redHeadCheckBox19.IsChecked = false;
                // The source text box's group and number must match the check box tested above.
                // Otherwise the selection of box 5 would show another slot's text.
                this.Config_RedHeadTextBox.Text = this.redHeadTextBox5.Text;
            }
        }
        /// <summary>
        /// 蓝身
        /// </summary>
        private void blueBodyCheckBox5_Click(object sender, RoutedEventArgs e)
        {
            // Blue body group: Config_BlueBodyTextBox is cleared up front on every click, whether
            // the box turned on or off.
            this.Config_BlueBodyTextBox.Text = "";
            // Only a definite true counts as a selection. Any other state ends the handler with
            // the Config_ text box left empty.
            if (blueBodyCheckBox5.IsChecked == true)
            {
                // Boxes 1 to 4 and 6 to 21 are forced off, leaving box 5 as the sole blue body
                // selection.
                blueBodyCheckBox1.IsChecked = false;
                blueBodyCheckBox2.IsChecked = false;
                blueBodyCheckBox3.IsChecked = false;
                blueBodyCheckBox4.IsChecked = false;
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
                // After this line, Config_BlueBodyTextBox equals blueBodyTextBox5's current text.
                // If that box is empty, the result looks the same as having no selection.
                this.Config_BlueBodyTextBox.Text = this.blueBodyTextBox5.Text;
            }
        }
        /// <summary>
        /// 蓝头
        /// </summary>
        private void blueHeadCheckBox5_Click(object sender, RoutedEventArgs e)
        {
            // Blue head handler for slot 5. It shares Config_BlueHeadTextBox with the slot 1
            // handler above, so whichever blue head box was clicked last decides its content.
            this.Config_BlueHeadTextBox.Text = "";
            if (blueHeadCheckBox5.IsChecked == true)
            {
                // Clearing boxes 1 to 4 and 6 to 21 means clicking slot 5 after slot 1 silently
                // drops slot 1, as a radio group would.
                blueHeadCheckBox1.IsChecked = false;
                blueHeadCheckBox2.IsChecked = false;
                blueHeadCheckBox3.IsChecked = false;
                blueHeadCheckBox4.IsChecked = false;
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
                // The value is a plain string copy taken now. Nothing in these handlers keeps the
                // Config_ box in step with blueHeadTextBox5 afterwards.
                this.Config_BlueHeadTextBox.Text = this.blueHeadTextBox5.Text;
            }
        }
        /// <summary>
        /// 红身
        /// </summary>
        private void redBodyCheckBox6_Click(object sender, RoutedEventArgs e)
        {
            // Red body slot 6: the reset comes before the state check, so the order of these two
            // steps is what makes an uncheck empty the Config_ box.
            this.Config_RedBodyTextBox.Text = "";
            if (redBodyCheckBox6.IsChecked == true)
            {
                // Every red body box except 6 is cleared, which restores the at-most-one-checked
                // rule for the group.
                redBodyCheckBox1.IsChecked = false;
                redBodyCheckBox2.IsChecked = false;
                redBodyCheckBox3.IsChecked = false;
                redBodyCheckBox4.IsChecked = false;
                redBodyCheckBox5.IsChecked = false;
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
                // Example: if redBodyTextBox6 holds "12", Config_RedBodyTextBox becomes "12".
                // Unchecking box 6 later sets it back to an empty string.
                this.Config_RedBodyTextBox.Text = this.redBodyTextBox6.Text;
            }
        }
        /// <summary>
        /// 红头
        /// </summary>
        private void redHeadCheckBox6_Click(object sender, RoutedEventArgs e)
        {
            // Red head slot 6 follows the same clear-then-fill steps. Only red head controls are
            // touched, so blue and body selections survive this click.
            this.Config_RedHeadTextBox.Text = "";
            if (redHeadCheckBox6.IsChecked == true)
            {
                // All red head boxes other than 6 are unchecked, each with a single false
                // assignment.
                redHeadCheckBox1.IsChecked = false;
                redHeadCheckBox2.IsChecked = false;
                redHeadCheckBox3.IsChecked = false;
                redHeadCheckBox4.IsChecked = false;
                redHeadCheckBox5.IsChecked = false;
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
                // The text comes from redHeadTextBox6 as it reads right now; a change typed there
                // afterwards needs another click on box 6 to reach the Config_ box.
                this.Config_RedHeadTextBox.Text = this.redHeadTextBox6.Text;
            }
        }
        /// <summary>
        /// 蓝身
        /// </summary>
        private void blueBodyCheckBox6_Click(object sender, RoutedEventArgs e)
        {
            // Blue body slot 6 starts by blanking Config_BlueBodyTextBox, the one target shared by
            // every blue body handler.
            this.Config_BlueBodyTextBox.Text = "";
            // An unchecking click or a null state skips the block, so the group ends with nothing
            // checked by this handler and an empty Config_ box.
            if (blueBodyCheckBox6.IsChecked == true)
            {
                // Twenty unchecks cover boxes 1 to 5 and 7 to 21. Leaving one out would let that
                // box stay checked beside box 6.
                blueBodyCheckBox1.IsChecked = false;
                blueBodyCheckBox2.IsChecked = false;
                blueBodyCheckBox3.IsChecked = false;
                blueBodyCheckBox4.IsChecked = false;
                blueBodyCheckBox5.IsChecked = false;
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
                // Ends with the blue body Config_ box holding slot 6's text, replacing whatever an
                // earlier slot wrote there.
                this.Config_BlueBodyTextBox.Text = this.blueBodyTextBox6.Text;
            }
        }
        /// <summary>
        /// 蓝头
        /// </summary>
        private void blueHeadCheckBox6_Click(object sender, RoutedEventArgs e)
        {
            // Blue head slot 6 resets Config_BlueHeadTextBox first, the same as the slot 1 and
            // slot 5 handlers.
            this.Config_BlueHeadTextBox.Text = "";
            if (blueHeadCheckBox6.IsChecked == true)
            {
                // Unchecks blue head boxes 1 to 5 and 7 to 21 so that slot 6 is the group's only
                // checked box.
                blueHeadCheckBox1.IsChecked = false;
                blueHeadCheckBox2.IsChecked = false;
                blueHeadCheckBox3.IsChecked = false;
                blueHeadCheckBox4.IsChecked = false;
                blueHeadCheckBox5.IsChecked = false;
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
                // Worked case: slot 5 was chosen with text "B", and slot 6 holds "C". Clicking
                // slot 6 yields box 5 off, box 6 on and Config_BlueHeadTextBox equal to "C".
                this.Config_BlueHeadTextBox.Text = this.blueHeadTextBox6.Text;
            }
        }
        /// <summary>
        /// 红身
        /// </summary>
        private void redBodyCheckBox7_Click(object sender, RoutedEventArgs e)
        {
            // Red body slot 7: the clear runs on every click, including one that turns box 7 off.
            this.Config_RedBodyTextBox.Text = "";
            if (redBodyCheckBox7.IsChecked == true)
            {
                // Boxes 1 to 6 and 8 to 21 are forced off, keeping red body single-choice.
                redBodyCheckBox1.IsChecked = false;
                redBodyCheckBox2.IsChecked = false;
                redBodyCheckBox3.IsChecked = false;
                redBodyCheckBox4.IsChecked = false;
                redBodyCheckBox5.IsChecked = false;
                redBodyCheckBox6.IsChecked = false;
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
                // Copies redBodyTextBox7's text at this moment. An empty source makes the Config_
                // box empty even though box 7 is checked.
                this.Config_RedBodyTextBox.Text = this.redBodyTextBox7.Text;
            }
        }
        /// <summary>
        /// 红头
        /// </summary>
        private void redHeadCheckBox7_Click(object sender, RoutedEventArgs e)
        {
            // Red head slot 7 uses the same clear-then-fill order. Without the early clear, an
            // uncheck would leave the previous slot's text in place.
            this.Config_RedHeadTextBox.Text = "";
            if (redHeadCheckBox7.IsChecked == true)
            {
                // All red head boxes except 7 are set to false, whatever their earlier state.
                redHeadCheckBox1.IsChecked = false;
                redHeadCheckBox2.IsChecked = false;
                redHeadCheckBox3.IsChecked = false;
                redHeadCheckBox4.IsChecked = false;
                redHeadCheckBox5.IsChecked = false;
                redHeadCheckBox6.IsChecked = false;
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
                // The Config_RedHeadTextBox value now comes from slot 7 and replaces any earlier
                // red head slot's text.
                this.Config_RedHeadTextBox.Text = this.redHeadTextBox7.Text;
            }
        }
        /// <summary>
        /// 蓝身
        /// </summary>
        private void blueBodyCheckBox7_Click(object sender, RoutedEventArgs e)
        {
            // Blue body slot 7 clears Config_BlueBodyTextBox before looking at the check state.
            this.Config_BlueBodyTextBox.Text = "";
            if (blueBodyCheckBox7.IsChecked == true)
            {
                // Unchecks boxes 1 to 6 and 8 to 21. Because setting IsChecked raises no Click,
                // their handlers do not run and do not blank the Config_ box again.
                blueBodyCheckBox1.IsChecked = false;
                blueBodyCheckBox2.IsChecked = false;
                blueBodyCheckBox3.IsChecked = false;
                blueBodyCheckBox4.IsChecked = false;
                blueBodyCheckBox5.IsChecked = false;
                blueBodyCheckBox6.IsChecked = false;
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
                // The blue body Config_ box takes slot 7's current text.
                this.Config_BlueBodyTextBox.Text = this.blueBodyTextBox7.Text;
            }
        }
        /// <summary>
        /// 蓝头
        /// </summary>
        private void blueHeadCheckBox7_Click(object sender, RoutedEventArgs e)
        {
            // Blue head slot 7 follows the same pattern, clearing Config_BlueHeadTextBox first.
            this.Config_BlueHeadTextBox.Text = "";
            if (blueHeadCheckBox7.IsChecked == true)
            {
                // Boxes 1 to 6 and 8 to 21 in the blue head group are unchecked so that only slot
                // 7 remains checked.
                blueHeadCheckBox1.IsChecked = false;
                blueHeadCheckBox2.IsChecked = false;
                blueHeadCheckBox3.IsChecked = false;
                blueHeadCheckBox4.IsChecked = false;
                blueHeadCheckBox5.IsChecked = false;
                blueHeadCheckBox6.IsChecked = false;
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
                // Slot 7's text replaces any earlier blue head value; unchecking box 7 later would
                // leave the Config_ box empty.
                this.Config_BlueHeadTextBox.Text = this.blueHeadTextBox7.Text;
            }
        }
        /// <summary>
        /// 红身
        /// </summary>
        private void redBodyCheckBox8_Click(object sender, RoutedEventArgs e)
        {
            // Red body slot 8 is the highest red body slot in this file, and it follows the same
            // clear-then-fill order as slots 5 to 7.
            this.Config_RedBodyTextBox.Text = "";
            if (redBodyCheckBox8.IsChecked == true)
            {
                // Boxes 1 to 7 and 9 to 21 are cleared, so slot 8 becomes the single red body
                // choice.
                redBodyCheckBox1.IsChecked = false;
                redBodyCheckBox2.IsChecked = false;
                redBodyCheckBox3.IsChecked = false;
                redBodyCheckBox4.IsChecked = false;
                redBodyCheckBox5.IsChecked = false;
                redBodyCheckBox6.IsChecked = false;
                redBodyCheckBox7.IsChecked = false;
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
                // Example: if redBodyTextBox8 holds "30", Config_RedBodyTextBox becomes "30",
                // replacing any value that slots 5 to 7 wrote.
                this.Config_RedBodyTextBox.Text = this.redBodyTextBox8.Text;
            }
        }
        /// <summary>
        /// 红头
        /// </summary>
        private void redHeadCheckBox8_Click(object sender, RoutedEventArgs e)
        {
            // Red head slot 8 blanks Config_RedHeadTextBox before deciding anything.
            this.Config_RedHeadTextBox.Text = "";
            if (redHeadCheckBox8.IsChecked == true)
            {
                // All red head boxes except 8 are unchecked, restoring the single-choice rule for
                // the group.
                redHeadCheckBox1.IsChecked = false;
                redHeadCheckBox2.IsChecked = false;
                redHeadCheckBox3.IsChecked = false;
                redHeadCheckBox4.IsChecked = false;
                redHeadCheckBox5.IsChecked = false;
                redHeadCheckBox6.IsChecked = false;
                redHeadCheckBox7.IsChecked = false;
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
                // The Config_ box reflects redHeadTextBox8's text as of this click only.
                this.Config_RedHeadTextBox.Text = this.redHeadTextBox8.Text;
            }
        }
        /// <summary>
        /// 蓝身
        /// </summary>
        private void blueBodyCheckBox8_Click(object sender, RoutedEventArgs e)
        {
            // Blue body slot 8 blanks Config_BlueBodyTextBox on every click, so toggling box 8 off
            // leaves no blue body value.
            this.Config_BlueBodyTextBox.Text = "";
            // Only an explicit true runs the block below, so a null state counts as not selected.
            if (blueBodyCheckBox8.IsChecked == true)
            {
                // Twenty assignments cover boxes 1 to 7 and 9 to 21, leaving box 8 as the one
                // checked blue body box.
                blueBodyCheckBox1.IsChecked = false;
                blueBodyCheckBox2.IsChecked = false;
                blueBodyCheckBox3.IsChecked = false;
                blueBodyCheckBox4.IsChecked = false;
                blueBodyCheckBox5.IsChecked = false;
                blueBodyCheckBox6.IsChecked = false;
                blueBodyCheckBox7.IsChecked = false;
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
                // Finishes the selection by copying blueBodyTextBox8's text, which replaces any
                // earlier blue body slot's value in Config_BlueBodyTextBox.
                this.Config_BlueBodyTextBox.Text = this.blueBodyTextBox8.Text;
            }
        }
    }
}
