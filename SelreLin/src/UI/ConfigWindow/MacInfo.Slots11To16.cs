/*
 * Makes each of four rows of 21 check boxes (red head, red body, blue head, blue body) behave as a
 * single-choice group, and mirrors the chosen slot's text into that row's Config_ text box. Each
 * handler first empties its row's Config_ box. Then, if its own box ended up checked, it unchecks
 * the other 20 boxes in the same row and copies the paired numbered text box across. The handlers
 * share the check boxes and the four Config_ boxes, and every handler in a row writes the same
 * Config_ box, so the last click in a row decides its value. A handler never touches another row.
 */
using DMSkin;
using System.IO.Ports;
using System.Management;
using System.Net.Sockets;
using System.Windows;
using System.Windows.Controls;

namespace SelreLin.UI.ConfigWindow
{
    /// <summary>
    /// Interaction logic for MacInfo.xaml
    /// </summary>
    public partial class MacInfo : DMSkinWindow
    {
        /// <summary>
        /// WPF raises Click after the box has already toggled, so IsChecked here is the state the
        /// user just produced, not the state before the click.
        /// </summary>
        private void blueHeadCheckBox13_Click(object sender, RoutedEventArgs e)
        {
            // Clearing happens before the check, so a click that unchecks the box leaves the
            // config box blank instead of holding stale text. For example, if 13 is checked and
            // showing its text, clicking 13 again makes IsChecked false, the if body is skipped
            // and the box stays empty.
            Config_BlueHeadTextBox.Text = "";
            // IsChecked is a bool?, so comparing with true treats both false and null
            // (indeterminate) as not selected.
            if (blueHeadCheckBox13.IsChecked == true)
            {
                // Setting IsChecked from code does not raise the other boxes' Click handlers, so
                // none of them runs and re-clears Config_BlueHeadTextBox while this handler is
                // filling it.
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
                blueHeadCheckBox14.IsChecked = false;
                blueHeadCheckBox15.IsChecked = false;
                blueHeadCheckBox16.IsChecked = false;
                blueHeadCheckBox17.IsChecked = false;
                blueHeadCheckBox18.IsChecked = false;
                blueHeadCheckBox19.IsChecked = false;
                blueHeadCheckBox20.IsChecked = false;
                blueHeadCheckBox21.IsChecked = false;
                // The value is copied once, at click time. Later edits to blueHeadTextBox13 do not
                // reach Config_BlueHeadTextBox until box 13 is clicked again.
                Config_BlueHeadTextBox.Text = blueHeadTextBox13.Text;
            }
        }
        /// <summary>
        /// Red body row, slot 12. Worked example: box 3 is checked and Config_RedBodyTextBox shows
        /// redBodyTextBox3's text. Clicking 12 empties the config box, unchecks 3 along with the
        /// other 19, then writes redBodyTextBox12.Text, leaving one checked box and a matching
        /// value.
        /// </summary>
        private void redBodyCheckBox12_Click(object sender, RoutedEventArgs e)
        {
            Config_RedBodyTextBox.Text = "";
            // Emptied unconditionally, so the red body config value is blank whenever no red body
            // box is left checked by this click.
            if (redBodyCheckBox12.IsChecked == true)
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
                redBodyCheckBox13.IsChecked = false;
                redBodyCheckBox14.IsChecked = false;
                redBodyCheckBox15.IsChecked = false;
                redBodyCheckBox16.IsChecked = false;
                redBodyCheckBox17.IsChecked = false;
                redBodyCheckBox18.IsChecked = false;
                redBodyCheckBox19.IsChecked = false;
                redBodyCheckBox20.IsChecked = false;
                redBodyCheckBox21.IsChecked = false;
                // The source text box carries the same number as the clicked check box. Keeping
                // these indices matched is what keeps the checked slot and the displayed value in
                // agreement.
                Config_RedBodyTextBox.Text = redBodyTextBox12.Text;
            }
        }
        /// <summary>
        /// Red head row, slot 12. It writes only Config_RedHeadTextBox, so a choice already made in
        /// the red body row survives this click.
        /// </summary>
        private void redHeadCheckBox12_Click(object sender, RoutedEventArgs e)
        {
            Config_RedHeadTextBox.Text = "";
            if (redHeadCheckBox12.IsChecked == true)
            {
                // The uncheck list skips 12 itself. Unchecking the box just clicked would undo the
                // user's choice while still copying its text below.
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
                redHeadCheckBox13.IsChecked = false;
                redHeadCheckBox14.IsChecked = false;
                redHeadCheckBox15.IsChecked = false;
                redHeadCheckBox16.IsChecked = false;
                redHeadCheckBox17.IsChecked = false;
                redHeadCheckBox18.IsChecked = false;
                redHeadCheckBox19.IsChecked = false;
                redHeadCheckBox20.IsChecked = false;
                redHeadCheckBox21.IsChecked = false;
                Config_RedHeadTextBox.Text = redHeadTextBox12.Text;
            }
        }
        /// <summary>
        /// Blue body row, slot 12. Same clear, uncheck, copy sequence, confined to the blue body
        /// check boxes and Config_BlueBodyTextBox.
        /// </summary>
        private void blueBodyCheckBox12_Click(object sender, RoutedEventArgs e)
        {
            Config_BlueBodyTextBox.Text = "";
            if (blueBodyCheckBox12.IsChecked == true)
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
                blueBodyCheckBox13.IsChecked = false;
                blueBodyCheckBox14.IsChecked = false;
                blueBodyCheckBox15.IsChecked = false;
                blueBodyCheckBox16.IsChecked = false;
                blueBodyCheckBox17.IsChecked = false;
                blueBodyCheckBox18.IsChecked = false;
                blueBodyCheckBox19.IsChecked = false;
                blueBodyCheckBox20.IsChecked = false;
                blueBodyCheckBox21.IsChecked = false;
                // Runs last, after all the other blue body boxes are unchecked. The config box
                // therefore only receives a value once the row already shows a single selection.
                Config_BlueBodyTextBox.Text = blueBodyTextBox12.Text;
            }
        }
        /// <summary>
        /// Shares Config_BlueHeadTextBox with the slot 13 handler above. Clicking 13 after 12
        /// unchecks 12 and replaces the value, and the reverse holds too.
        /// </summary>
        private void blueHeadCheckBox12_Click(object sender, RoutedEventArgs e)
        {
            // Emptying first also covers a box that was already unchecked and stays so, for
            // example after a three-state cycle. No stale blue head value remains.
            Config_BlueHeadTextBox.Text = "";
            if (blueHeadCheckBox12.IsChecked == true)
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
                blueHeadCheckBox13.IsChecked = false;
                blueHeadCheckBox14.IsChecked = false;
                blueHeadCheckBox15.IsChecked = false;
                blueHeadCheckBox16.IsChecked = false;
                blueHeadCheckBox17.IsChecked = false;
                blueHeadCheckBox18.IsChecked = false;
                blueHeadCheckBox19.IsChecked = false;
                blueHeadCheckBox20.IsChecked = false;
                blueHeadCheckBox21.IsChecked = false;
                Config_BlueHeadTextBox.Text = blueHeadTextBox12.Text;
            }
        }
        /// <summary>
        /// Red body row, slot 11. Its uncheck list runs from 1 to 21 without 11, so the row ends
        /// with 11 as the sole checked box.
        /// </summary>
        private void redBodyCheckBox11_Click(object sender, RoutedEventArgs e)
        {
            Config_RedBodyTextBox.Text = "";
            if (redBodyCheckBox11.IsChecked == true)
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
                // Overwrites whatever an earlier red body click stored. There is no merging: the
                // config box holds one slot's text at a time.
                Config_RedBodyTextBox.Text = redBodyTextBox11.Text;
            }
        }
        /// <summary>
        /// Red head row, slot 11. Like the other handlers, it keys only on its own box's state, not
        /// on the sender argument.
        /// </summary>
        private void redHeadCheckBox11_Click(object sender, RoutedEventArgs e)
        {
            Config_RedHeadTextBox.Text = "";
            if (redHeadCheckBox11.IsChecked == true)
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
                // An empty redHeadTextBox11 still yields a checked slot with an empty config
                // value. The copy does not test the text.
                Config_RedHeadTextBox.Text = redHeadTextBox11.Text;
            }
        }
        /// <summary>
        /// Blue body row, slot 11. Clicking a blue body box that is already checked unchecks it,
        /// and after the clear at the top the row has no value.
        /// </summary>
        private void blueBodyCheckBox11_Click(object sender, RoutedEventArgs e)
        {
            Config_BlueBodyTextBox.Text = "";
            if (blueBodyCheckBox11.IsChecked == true)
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
                // Assigned after the loop of unchecks. Because those assignments never raise
                // Click, nothing clears this value once it is set.
                Config_BlueBodyTextBox.Text = blueBodyTextBox11.Text;
            }
        }
        /// <summary>
        /// Blue head row, slot 11. Together with the 12 and 13 handlers above, it keeps at most one
        /// of those blue head boxes checked after any of them is clicked.
        /// </summary>
        private void blueHeadCheckBox11_Click(object sender, RoutedEventArgs e)
        {
            Config_BlueHeadTextBox.Text = "";
            if (blueHeadCheckBox11.IsChecked == true)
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
                // The copied value follows whatever blueHeadTextBox11 holds at this moment.
                Config_BlueHeadTextBox.Text = blueHeadTextBox11.Text;
            }
        }
        /// <summary>
        /// Red body row, slot 15. Its list skips 15 and covers 1 to 14 and 16 to 21, so all 20
        /// siblings are reset.
        /// </summary>
        private void redBodyCheckBox15_Click(object sender, RoutedEventArgs e)
        {
            Config_RedBodyTextBox.Text = "";
            if (redBodyCheckBox15.IsChecked == true)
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
                redBodyCheckBox16.IsChecked = false;
                redBodyCheckBox17.IsChecked = false;
                redBodyCheckBox18.IsChecked = false;
                redBodyCheckBox19.IsChecked = false;
                redBodyCheckBox20.IsChecked = false;
                redBodyCheckBox21.IsChecked = false;
                // Called only when box 15 is checked. Otherwise the red body config box stays at
                // the empty string set above.
                Config_RedBodyTextBox.Text = redBodyTextBox15.Text;
            }
        }
        /// <summary>
        /// Red head row, slot 15. The same single-choice rule applies, though the uncheck lines
        /// below are not in numeric order.
        /// </summary>
        private void redHeadCheckBox15_Click(object sender, RoutedEventArgs e)
        {
            Config_RedHeadTextBox.Text = "";
            if (redHeadCheckBox15.IsChecked == true)
            {
                redHeadCheckBox1.IsChecked = false;
                redHeadCheckBox2.IsChecked = false;
                redHeadCheckBox3.IsChecked = false;
                redHeadCheckBox4.IsChecked = false;
                redHeadCheckBox5.IsChecked = false;
                // The uncheck lines run in a shuffled order (9 before 6, 21 before 16, 20 before
                // 19). Order has no effect, because each line is an independent assignment that
                // triggers no other handler, so boxes 1 to 14 and 16 to 21 all end unchecked
                // either way.
                redHeadCheckBox9.IsChecked = false;
                redHeadCheckBox6.IsChecked = false;
                redHeadCheckBox7.IsChecked = false;
                redHeadCheckBox8.IsChecked = false;
                redHeadCheckBox10.IsChecked = false;
                redHeadCheckBox11.IsChecked = false;
                redHeadCheckBox12.IsChecked = false;
                redHeadCheckBox13.IsChecked = false;
                redHeadCheckBox14.IsChecked = false;

                redHeadCheckBox21.IsChecked = false;

                redHeadCheckBox16.IsChecked = false;
                redHeadCheckBox17.IsChecked = false;
                redHeadCheckBox18.IsChecked = false;

                redHeadCheckBox20.IsChecked = false;

                redHeadCheckBox19.IsChecked = false;
                // Copies redHeadTextBox15 only after the full set of 20 unchecks, matching the
                // other handlers.
                Config_RedHeadTextBox.Text = redHeadTextBox15.Text;
            }
        }
        /// <summary>
        /// Blue body row, slot 15. Example: box 16 is checked; clicking 15 clears
        /// Config_BlueBodyTextBox, unchecks 16 and the rest, then writes blueBodyTextBox15.Text.
        /// </summary>
        private void blueBodyCheckBox15_Click(object sender, RoutedEventArgs e)
        {
            Config_BlueBodyTextBox.Text = "";
            if (blueBodyCheckBox15.IsChecked == true)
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
                blueBodyCheckBox16.IsChecked = false;
                blueBodyCheckBox17.IsChecked = false;
                blueBodyCheckBox18.IsChecked = false;
                blueBodyCheckBox19.IsChecked = false;
                blueBodyCheckBox20.IsChecked = false;
                blueBodyCheckBox21.IsChecked = false;
                // The text box index matches the check box index, 15.
                Config_BlueBodyTextBox.Text = blueBodyTextBox15.Text;
            }
        }
        /// <summary>
        /// Blue head row, slot 15. It writes the same Config_BlueHeadTextBox as the 11, 12 and 13
        /// handlers, so whichever of them runs last sets that value.
        /// </summary>
        private void blueHeadCheckBox15_Click(object sender, RoutedEventArgs e)
        {
            Config_BlueHeadTextBox.Text = "";
            if (blueHeadCheckBox15.IsChecked == true)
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
                blueHeadCheckBox16.IsChecked = false;
                blueHeadCheckBox17.IsChecked = false;
                blueHeadCheckBox18.IsChecked = false;
                blueHeadCheckBox19.IsChecked = false;
                blueHeadCheckBox20.IsChecked = false;
                blueHeadCheckBox21.IsChecked = false;
                // The value is a snapshot of blueHeadTextBox15 at click time.
                Config_BlueHeadTextBox.Text = blueHeadTextBox15.Text;
            }
        }
        /// <summary>
        /// Red body row, slot 16. Skips 16 in its list and resets 1 to 15 and 17 to 21.
        /// </summary>
        private void redBodyCheckBox16_Click(object sender, RoutedEventArgs e)
        {
            Config_RedBodyTextBox.Text = "";
            if (redBodyCheckBox16.IsChecked == true)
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
                redBodyCheckBox17.IsChecked = false;
                redBodyCheckBox18.IsChecked = false;
                redBodyCheckBox19.IsChecked = false;
                redBodyCheckBox20.IsChecked = false;
                redBodyCheckBox21.IsChecked = false;
                // Leaves the red body config box holding slot 16's text until another red body
                // click clears or replaces it.
                Config_RedBodyTextBox.Text = redBodyTextBox16.Text;
            }
        }
        /// <summary>
        /// Red head row, slot 16. A click that unchecks 16 leaves Config_RedHeadTextBox empty and
        /// every red head box unchecked.
        /// </summary>
        private void redHeadCheckBox16_Click(object sender, RoutedEventArgs e)
        {
            Config_RedHeadTextBox.Text = "";
            if (redHeadCheckBox16.IsChecked == true)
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
                redHeadCheckBox17.IsChecked = false;
                redHeadCheckBox18.IsChecked = false;
                redHeadCheckBox19.IsChecked = false;
                redHeadCheckBox20.IsChecked = false;
                redHeadCheckBox21.IsChecked = false;
                // Taken from redHeadTextBox16 after all the other red head boxes are unchecked.
                Config_RedHeadTextBox.Text = redHeadTextBox16.Text;
            }
        }
        /// <summary>
        /// Blue body row, slot 16. Same sequence: clear Config_BlueBodyTextBox, and if 16 is now
        /// checked, uncheck its 20 siblings and copy its text.
        /// </summary>
        private void blueBodyCheckBox16_Click(object sender, RoutedEventArgs e)
        {
            Config_BlueBodyTextBox.Text = "";
            if (blueBodyCheckBox16.IsChecked == true)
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
                blueBodyCheckBox17.IsChecked = false;
                blueBodyCheckBox18.IsChecked = false;
                blueBodyCheckBox19.IsChecked = false;
                blueBodyCheckBox20.IsChecked = false;
                blueBodyCheckBox21.IsChecked = false;
                // Copies blueBodyTextBox16 into the blue body config box. Only a later click in
                // the blue body row replaces this value.
                Config_BlueBodyTextBox.Text = blueBodyTextBox16.Text;
            }
        }
    }
}
