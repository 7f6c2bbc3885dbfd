/*
 * Keeps at most one box checked within each of four groups of 21 check boxes (red body, red head,
 * blue body, blue head) and shows the checked row's text in that group's Config_ text box. Every
 * handler here first blanks its group's Config_ box. If its own box is now checked, it unchecks
 * the other twenty boxes of the same group and copies its row's text box into the Config_ box.
 * Groups never touch each other. Setting IsChecked from code does not raise a ToggleButton's Click
 * event, so the unchecking done here does not run the sibling _Click handlers.
 */
using DMSkin;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace SelreLin.UI.ConfigWindow
{
    /// <summary>
    /// MacInfo.xaml 的交互逻辑
    /// </summary>
    public partial class MacInfo : DMSkinWindow
    {
        /// <summary>
        /// Makes row 8 the only selected blue-head entry and publishes its text. Clicking box 8
        /// when it is already checked unchecks it, so the Config_BlueHeadTextBox ends up empty and
        /// no blue-head row is selected.
        /// </summary>
        private void blueHeadCheckBox8_Click(object sender, RoutedEventArgs e)
        {
            // Blanking before the check means every path out of this handler leaves the box
            // consistent. An uncheck ends with "", and a check overwrites it with row 8's text.
            Config_BlueHeadTextBox.Text = "";

            // IsChecked is a nullable bool, and GetValueOrDefault turns null into false. An
            // indeterminate state is therefore handled like an uncheck and leaves the Config_ box
            // blank.
            if (blueHeadCheckBox8.IsChecked.GetValueOrDefault())
            {
                // Only box 8 is skipped in this run of twenty assignments. Without them, an
                // earlier pick such as box 3 would stay ticked while the Config_ box showed row 8.
                blueHeadCheckBox1.IsChecked = false;
                blueHeadCheckBox2.IsChecked = false;
                blueHeadCheckBox3.IsChecked = false;
                blueHeadCheckBox4.IsChecked = false;
                blueHeadCheckBox5.IsChecked = false;
                blueHeadCheckBox6.IsChecked = false;
                blueHeadCheckBox7.IsChecked = false;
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
                // The text is copied once, at click time. For example, if blueHeadTextBox8 holds
                // "abc" the Config_ box becomes "abc", and editing row 8 afterwards does not
                // change it through this handler.
                Config_BlueHeadTextBox.Text = blueHeadTextBox8.Text;
            }
        }

        /// <summary>
        /// Same single-selection rule as the other handlers, applied to the red-body group for row
        /// 9.
        /// </summary>
        private void redBodyCheckBox9_Click(object sender, RoutedEventArgs e)
        {
            // Clearing first lets an uncheck of box 9 leave the red-body Config_ box empty rather
            // than holding stale text.
            Config_RedBodyTextBox.Text = "";

            // Only a definite true enters the branch. False and null both skip it.
            if (redBodyCheckBox9.IsChecked.GetValueOrDefault())
            {
                // Unchecks red-body boxes 1–8 and 10–21, so after a check exactly one red-body
                // box, number 9, is ticked.
                redBodyCheckBox1.IsChecked = false;
                redBodyCheckBox2.IsChecked = false;
                redBodyCheckBox3.IsChecked = false;
                redBodyCheckBox4.IsChecked = false;
                redBodyCheckBox5.IsChecked = false;
                redBodyCheckBox6.IsChecked = false;
                redBodyCheckBox7.IsChecked = false;
                redBodyCheckBox8.IsChecked = false;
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
                // Row 9's red-body text replaces the blank written above.
                Config_RedBodyTextBox.Text = redBodyTextBox9.Text;
            }
        }

        /// <summary>
        /// Handles row 9 of the red-head group. It touches only redHead controls and
        /// Config_RedHeadTextBox.
        /// </summary>
        private void redHeadCheckBox9_Click(object sender, RoutedEventArgs e)
        {
            // The clear is unconditional, so the Config_ box is "" whenever box 9 is left
            // unchecked.
            Config_RedHeadTextBox.Text = "";

            // The branch below runs only when the click left box 9 checked.
            if (redHeadCheckBox9.IsChecked.GetValueOrDefault())
            {
                // Twenty assignments cover every red-head box except 9, which enforces the
                // one-selection rule for this group.
                redHeadCheckBox1.IsChecked = false;
                redHeadCheckBox2.IsChecked = false;
                redHeadCheckBox3.IsChecked = false;
                redHeadCheckBox4.IsChecked = false;
                redHeadCheckBox5.IsChecked = false;
                redHeadCheckBox6.IsChecked = false;
                redHeadCheckBox7.IsChecked = false;
                redHeadCheckBox8.IsChecked = false;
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
                // Copies red-head row 9's current text into the Config_ box.
                Config_RedHeadTextBox.Text = redHeadTextBox9.Text;
            }
        }

        /// <summary>
        /// Handles row 9 of the blue-body group. Its effects stay within the blue-body boxes and
        /// Config_BlueBodyTextBox.
        /// </summary>
        private void blueBodyCheckBox9_Click(object sender, RoutedEventArgs e)
        {
            // If box 9 was just unchecked, this blank is the final value of
            // Config_BlueBodyTextBox.
            Config_BlueBodyTextBox.Text = "";

            if (blueBodyCheckBox9.IsChecked.GetValueOrDefault())
            {
                // Clears blue-body boxes 1–8 and 10–21. Box 9 keeps the check the user just gave
                // it.
                blueBodyCheckBox1.IsChecked = false;
                blueBodyCheckBox2.IsChecked = false;
                blueBodyCheckBox3.IsChecked = false;
                blueBodyCheckBox4.IsChecked = false;
                blueBodyCheckBox5.IsChecked = false;
                blueBodyCheckBox6.IsChecked = false;
                blueBodyCheckBox7.IsChecked = false;
                blueBodyCheckBox8.IsChecked = false;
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
                // Publishes blue-body row 9's text, taken at this moment.
                Config_BlueBodyTextBox.Text = blueBodyTextBox9.Text;
            }
        }

        /// <summary>
        /// Handles row 9 of the blue-head group, following the same steps as the row 8 handler
        /// above.
        /// </summary>
        private void blueHeadCheckBox9_Click(object sender, RoutedEventArgs e)
        {
            Config_BlueHeadTextBox.Text = "";

            // Null from IsChecked counts as unchecked here.
            if (blueHeadCheckBox9.IsChecked.GetValueOrDefault())
            {
                // Box 8 is included in this list, so choosing row 9 after row 8 unticks 8 and
                // replaces its text in the Config_ box.
                blueHeadCheckBox1.IsChecked = false;
                blueHeadCheckBox2.IsChecked = false;
                blueHeadCheckBox3.IsChecked = false;
                blueHeadCheckBox4.IsChecked = false;
                blueHeadCheckBox5.IsChecked = false;
                blueHeadCheckBox6.IsChecked = false;
                blueHeadCheckBox7.IsChecked = false;
                blueHeadCheckBox8.IsChecked = false;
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
                // Config_BlueHeadTextBox now holds row 9's text instead of row 8's.
                Config_BlueHeadTextBox.Text = blueHeadTextBox9.Text;
            }
        }

        /// <summary>
        /// Handles row 10 of the red-body group. It skips box 10 in the uncheck list and reads
        /// redBodyTextBox10.
        /// </summary>
        private void redBodyCheckBox10_Click(object sender, RoutedEventArgs e)
        {
            // Blanking first keeps the Config_ box empty whenever no red-body row stays selected
            // after this click.
            Config_RedBodyTextBox.Text = "";

            if (redBodyCheckBox10.IsChecked.GetValueOrDefault())
            {
                // Boxes 1–9 and 11–21 are unchecked, twenty in all.
                redBodyCheckBox1.IsChecked = false;
                redBodyCheckBox2.IsChecked = false;
                redBodyCheckBox3.IsChecked = false;
                redBodyCheckBox4.IsChecked = false;
                redBodyCheckBox5.IsChecked = false;
                redBodyCheckBox6.IsChecked = false;
                redBodyCheckBox7.IsChecked = false;
                redBodyCheckBox8.IsChecked = false;
                redBodyCheckBox9.IsChecked = false;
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
                // For example, with box 9 previously chosen, the box now switches from row 9's
                // text to row 10's.
                Config_RedBodyTextBox.Text = redBodyTextBox10.Text;
            }
        }

        /// <summary>
        /// Handles row 10 of the red-head group.
        /// </summary>
        private void redHeadCheckBox10_Click(object sender, RoutedEventArgs e)
        {
            Config_RedHeadTextBox.Text = "";

            // Entered only when box 10 is now definitely checked.
            if (redHeadCheckBox10.IsChecked.GetValueOrDefault())
            {
                // Every red-head box but 10 is set false, which keeps the group to one tick.
                redHeadCheckBox1.IsChecked = false;
                redHeadCheckBox2.IsChecked = false;
                redHeadCheckBox3.IsChecked = false;
                redHeadCheckBox4.IsChecked = false;
                redHeadCheckBox5.IsChecked = false;
                redHeadCheckBox6.IsChecked = false;
                redHeadCheckBox7.IsChecked = false;
                redHeadCheckBox8.IsChecked = false;
                redHeadCheckBox9.IsChecked = false;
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
                // Copies red-head row 10's text once, at click time.
                Config_RedHeadTextBox.Text = redHeadTextBox10.Text;
            }
        }

        /// <summary>
        /// Handles row 10 of the blue-body group.
        /// </summary>
        private void blueBodyCheckBox10_Click(object sender, RoutedEventArgs e)
        {
            Config_BlueBodyTextBox.Text = "";

            // An uncheck or null state skips the branch, and the blank written above stays.
            if (blueBodyCheckBox10.IsChecked.GetValueOrDefault())
            {
                // Unchecks blue-body boxes 1–9 and 11–21.
                blueBodyCheckBox1.IsChecked = false;
                blueBodyCheckBox2.IsChecked = false;
                blueBodyCheckBox3.IsChecked = false;
                blueBodyCheckBox4.IsChecked = false;
                blueBodyCheckBox5.IsChecked = false;
                blueBodyCheckBox6.IsChecked = false;
                blueBodyCheckBox7.IsChecked = false;
                blueBodyCheckBox8.IsChecked = false;
                blueBodyCheckBox9.IsChecked = false;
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
                // Blue-body row 10's text becomes the group's Config_ value.
                Config_BlueBodyTextBox.Text = blueBodyTextBox10.Text;
            }
        }

        /// <summary>
        /// Handles row 10 of the blue-head group.
        /// </summary>
        private void blueHeadCheckBox10_Click(object sender, RoutedEventArgs e)
        {
            Config_BlueHeadTextBox.Text = "";

            if (blueHeadCheckBox10.IsChecked.GetValueOrDefault())
            {
                // Clears all blue-head boxes other than 10, including 8 and 9, which have their
                // own handlers above.
                blueHeadCheckBox1.IsChecked = false;
                blueHeadCheckBox2.IsChecked = false;
                blueHeadCheckBox3.IsChecked = false;
                blueHeadCheckBox4.IsChecked = false;
                blueHeadCheckBox5.IsChecked = false;
                blueHeadCheckBox6.IsChecked = false;
                blueHeadCheckBox7.IsChecked = false;
                blueHeadCheckBox8.IsChecked = false;
                blueHeadCheckBox9.IsChecked = false;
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
                // Config_BlueHeadTextBox takes row 10's text.
                Config_BlueHeadTextBox.Text = blueHeadTextBox10.Text;
            }
        }

        /// <summary>
        /// Handles row 14 of the red-body group. Only the skipped index (14) and the source text
        /// box differ from the red-body handlers for rows 9 and 10.
        /// </summary>
        private void redBodyCheckBox14_Click(object sender, RoutedEventArgs e)
        {
            Config_RedBodyTextBox.Text = "";

            // GetValueOrDefault treats null as false, so only a real check proceeds.
            if (redBodyCheckBox14.IsChecked.GetValueOrDefault())
            {
                // Unchecks boxes 1–13 and 15–21. The list keeps ascending order and simply omits
                // 14.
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
                redBodyCheckBox15.IsChecked = false;
                redBodyCheckBox16.IsChecked = false;
                redBodyCheckBox17.IsChecked = false;
                redBodyCheckBox18.IsChecked = false;
                redBodyCheckBox19.IsChecked = false;
                redBodyCheckBox20.IsChecked = false;
                redBodyCheckBox21.IsChecked = false;
                // Red-body row 14's text replaces the blank.
                Config_RedBodyTextBox.Text = redBodyTextBox14.Text;
            }
        }

        /// <summary>
        /// Handles row 14 of the red-head group.
        /// </summary>
        private void redHeadCheckBox14_Click(object sender, RoutedEventArgs e)
        {
            Config_RedHeadTextBox.Text = "";

            if (redHeadCheckBox14.IsChecked.GetValueOrDefault())
            {
                // Twenty false assignments leave box 14 as the only red-head tick.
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
                redHeadCheckBox15.IsChecked = false;
                redHeadCheckBox16.IsChecked = false;
                redHeadCheckBox17.IsChecked = false;
                redHeadCheckBox18.IsChecked = false;
                redHeadCheckBox19.IsChecked = false;
                redHeadCheckBox20.IsChecked = false;
                redHeadCheckBox21.IsChecked = false;
                // Copies red-head row 14's text into the Config_ box.
                Config_RedHeadTextBox.Text = redHeadTextBox14.Text;
            }
        }

        /// <summary>
        /// Handles row 14 of the blue-body group.
        /// </summary>
        private void blueBodyCheckBox14_Click(object sender, RoutedEventArgs e)
        {
            Config_BlueBodyTextBox.Text = "";

            if (blueBodyCheckBox14.IsChecked.GetValueOrDefault())
            {
                // Unchecks blue-body boxes 1–13 and 15–21.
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
                blueBodyCheckBox15.IsChecked = false;
                blueBodyCheckBox16.IsChecked = false;
                blueBodyCheckBox17.IsChecked = false;
                blueBodyCheckBox18.IsChecked = false;
                blueBodyCheckBox19.IsChecked = false;
                blueBodyCheckBox20.IsChecked = false;
                blueBodyCheckBox21.IsChecked = false;
                // Blue-body row 14's text becomes the Config_ value, read once now.
                Config_BlueBodyTextBox.Text = blueBodyTextBox14.Text;
            }
        }

        /// <summary>
        /// Handles row 14 of the blue-head group.
        /// </summary>
        private void blueHeadCheckBox14_Click(object sender, RoutedEventArgs e)
        {
            Config_BlueHeadTextBox.Text = "";

            if (blueHeadCheckBox14.IsChecked.GetValueOrDefault())
            {
                // Clears every blue-head box except 14, so earlier picks from rows 8, 9 or 10 are
                // dropped.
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
                blueHeadCheckBox15.IsChecked = false;
                blueHeadCheckBox16.IsChecked = false;
                blueHeadCheckBox17.IsChecked = false;
                blueHeadCheckBox18.IsChecked = false;
                blueHeadCheckBox19.IsChecked = false;
                blueHeadCheckBox20.IsChecked = false;
                blueHeadCheckBox21.IsChecked = false;
                // Config_BlueHeadTextBox now shows row 14's text.
                Config_BlueHeadTextBox.Text = blueHeadTextBox14.Text;
            }
        }

        /// <summary>
        /// Handles row 13 of the red-body group. It omits box 13, so selecting it after row 14
        /// unticks 14.
        /// </summary>
        private void redBodyCheckBox13_Click(object sender, RoutedEventArgs e)
        {
            // When box 13 is unchecked by this click, this blank is left as the final red-body
            // Config_ value.
            Config_RedBodyTextBox.Text = "";

            if (redBodyCheckBox13.IsChecked.GetValueOrDefault())
            {
                // Unchecks red-body boxes 1–12 and 14–21.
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
                redBodyCheckBox14.IsChecked = false;
                redBodyCheckBox15.IsChecked = false;
                redBodyCheckBox16.IsChecked = false;
                redBodyCheckBox17.IsChecked = false;
                redBodyCheckBox18.IsChecked = false;
                redBodyCheckBox19.IsChecked = false;
                redBodyCheckBox20.IsChecked = false;
                redBodyCheckBox21.IsChecked = false;
                // Publishes red-body row 13's text.
                Config_RedBodyTextBox.Text = redBodyTextBox13.Text;
            }
        }

        /// <summary>
        /// Handles row 13 of the red-head group.
        /// </summary>
        private void redHeadCheckBox13_Click(object sender, RoutedEventArgs e)
        {
            Config_RedHeadTextBox.Text = "";

            if (redHeadCheckBox13.IsChecked.GetValueOrDefault())
            {
                // Every red-head box except 13 is set false.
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
                redHeadCheckBox14.IsChecked = false;
                redHeadCheckBox15.IsChecked = false;
                redHeadCheckBox16.IsChecked = false;
                redHeadCheckBox17.IsChecked = false;
                redHeadCheckBox18.IsChecked = false;
                redHeadCheckBox19.IsChecked = false;
                redHeadCheckBox20.IsChecked = false;
                redHeadCheckBox21.IsChecked = false;
                // Red-head row 13's text goes into the Config_ box.
                Config_RedHeadTextBox.Text = redHeadTextBox13.Text;
            }
        }

        /// <summary>
        /// Handles row 13 of the blue-body group, the last handler here. It has the same clear,
        /// check, uncheck-others and copy order as the rest.
        /// </summary>
        private void blueBodyCheckBox13_Click(object sender, RoutedEventArgs e)
        {
            Config_BlueBodyTextBox.Text = "";

            if (blueBodyCheckBox13.IsChecked.GetValueOrDefault())
            {
                // Unchecks blue-body boxes 1–12 and 14–21.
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
                blueBodyCheckBox14.IsChecked = false;
                blueBodyCheckBox15.IsChecked = false;
                blueBodyCheckBox16.IsChecked = false;
                blueBodyCheckBox17.IsChecked = false;
                blueBodyCheckBox18.IsChecked = false;
                blueBodyCheckBox19.IsChecked = false;
                blueBodyCheckBox20.IsChecked = false;
                blueBodyCheckBox21.IsChecked = false;
                // Copies blue-body row 13's text. Later edits to that row are not carried over by
                // this handler.
                Config_BlueBodyTextBox.Text = blueBodyTextBox13.Text;
            }
        }
    }
}
