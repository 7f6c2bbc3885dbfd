/*
 * Puts the slot area of the MacInfo window back into a blank state. The area has four groups,
 * named red body, red head, blue body and blue head, with 21 numbered slots in each group, so 84
 * slots in all. InitUiModel works through every group one field at a time: it hides each slot's
 * container control, unchecks each slot's check box and removes its caption, empties each slot's
 * text box and label text, and finally blanks four separate Config_ text boxes. The method keeps
 * no state of its own. Everything it changes is a named element from the window's XAML part, so,
 * like any WPF control access, it has to run on the thread that owns the window. A slot added to
 * the XAML must also be added to every matching chain here, or it will keep its old values after a
 * reset.
 */
using System.Windows;
using System.Windows.Controls;
using SelreLin.Untiy;
using SelreLin.Communication;
using SelreLin.Model;
using log4net;

namespace SelreLin.UI.ConfigWindow
{
    /// <summary>
    /// MacInfo.xaml 的交互逻辑
    /// </summary>
    public partial class MacInfo
    {
        //初始化界面
        private void InitUiModel()
        {
            // Hidden is used rather than Collapsed, so the 21 red body controls still keep their
            // layout space and the surrounding layout does not move when slots are shown again.
            // The whole chain is one statement. C# evaluates it from right to left, and each
            // property assignment yields the value assigned rather than re-reading the property,
            // so every control is set to Visibility.Hidden directly.
            redBodyControl1.Visibility = redBodyControl2.Visibility = redBodyControl3.Visibility =
                redBodyControl4.Visibility = redBodyControl5.Visibility= redBodyControl6.Visibility = 
                redBodyControl7.Visibility = redBodyControl8.Visibility = redBodyControl9.Visibility = 
                redBodyControl10.Visibility = redBodyControl11.Visibility = redBodyControl12.Visibility = 
                redBodyControl13.Visibility = redBodyControl14.Visibility = redBodyControl15.Visibility = 
                redBodyControl16.Visibility = redBodyControl17.Visibility = redBodyControl18.Visibility = 
                redBodyControl19.Visibility = redBodyControl20.Visibility = redBodyControl21.Visibility = Visibility.Hidden;

            // Hides the 21 red head controls in the same way, so 42 of the 84 slot containers are
            // hidden after this chain.
            redHeadControl1.Visibility = redHeadControl2.Visibility = redHeadControl3.Visibility =
                redHeadControl4.Visibility = redHeadControl5.Visibility = redHeadControl6.Visibility = 
                redHeadControl7.Visibility = redHeadControl8.Visibility = redHeadControl9.Visibility = 
                redHeadControl10.Visibility = redHeadControl11.Visibility = redHeadControl12.Visibility = 
                redHeadControl13.Visibility = redHeadControl14.Visibility = redHeadControl15.Visibility = 
                redHeadControl16.Visibility = redHeadControl17.Visibility = redHeadControl18.Visibility = 
                redHeadControl19.Visibility = redHeadControl20.Visibility = redHeadControl21.Visibility = Visibility.Hidden;

            // Hides the 21 blue body controls the same way, bringing the count of hidden slot
            // containers to 63.
            blueBodyControl1.Visibility = blueBodyControl2.Visibility = blueBodyControl3.Visibility =
                blueBodyControl4.Visibility = blueBodyControl5.Visibility = blueBodyControl6.Visibility = 
                blueBodyControl7.Visibility = blueBodyControl8.Visibility = blueBodyControl9.Visibility = 
                blueBodyControl10.Visibility = blueBodyControl11.Visibility = blueBodyControl12.Visibility = 
                blueBodyControl13.Visibility = blueBodyControl14.Visibility = blueBodyControl15.Visibility = 
                blueBodyControl16.Visibility = blueBodyControl17.Visibility = blueBodyControl18.Visibility = 
                blueBodyControl19.Visibility = blueBodyControl20.Visibility = blueBodyControl21.Visibility = Visibility.Hidden;

            // Hides the last 21 containers, the blue head controls. From here on, no slot
            // container is visible, but the check boxes, text boxes and labels inside the slots
            // still hold their old values until the chains below clear them.
            blueHeadControl1.Visibility = blueHeadControl2.Visibility = blueHeadControl3.Visibility =
                blueHeadControl4.Visibility = blueHeadControl5.Visibility = blueHeadControl6.Visibility = 
                blueHeadControl7.Visibility = blueHeadControl8.Visibility = blueHeadControl9.Visibility = 
                blueHeadControl10.Visibility = blueHeadControl11.Visibility = blueHeadControl12.Visibility = 
                blueHeadControl13.Visibility = blueHeadControl14.Visibility = blueHeadControl15.Visibility = 
                blueHeadControl16.Visibility = blueHeadControl17.Visibility = blueHeadControl18.Visibility = 
                blueHeadControl19.Visibility = blueHeadControl20.Visibility = blueHeadControl21.Visibility = Visibility.Hidden;

            // IsChecked is a nullable bool, so false gives a definite unchecked state rather than
            // the null, indeterminate state. WPF raises Unchecked for any of these 21 boxes that
            // was checked, so any handlers attached to them run during the reset.
            redBodyCheckBox1.IsChecked = redBodyCheckBox2.IsChecked = redBodyCheckBox3.IsChecked =
                redBodyCheckBox4.IsChecked = redBodyCheckBox5.IsChecked = redBodyCheckBox6.IsChecked = 
                redBodyCheckBox7.IsChecked = redBodyCheckBox8.IsChecked = redBodyCheckBox9.IsChecked = 
                redBodyCheckBox10.IsChecked = redBodyCheckBox11.IsChecked = redBodyCheckBox12.IsChecked = 
                redBodyCheckBox13.IsChecked = redBodyCheckBox14.IsChecked = redBodyCheckBox15.IsChecked = 
                redBodyCheckBox16.IsChecked = redBodyCheckBox17.IsChecked = redBodyCheckBox18.IsChecked = 
                redBodyCheckBox19.IsChecked = redBodyCheckBox20.IsChecked = redBodyCheckBox21.IsChecked = false;

            // Unchecks the 21 red head boxes. Each group is reset by its own chain, so a box left
            // out of these four chains, such as a new 22nd slot, would keep whatever checked state
            // it had before.
            redHeadCheckBox1.IsChecked = redHeadCheckBox2.IsChecked = redHeadCheckBox3.IsChecked =
                 redHeadCheckBox4.IsChecked = redHeadCheckBox5.IsChecked = redHeadCheckBox6.IsChecked = 
                redHeadCheckBox7.IsChecked = redHeadCheckBox8.IsChecked = redHeadCheckBox9.IsChecked = 
                redHeadCheckBox10.IsChecked = redHeadCheckBox11.IsChecked = redHeadCheckBox12.IsChecked = 
                redHeadCheckBox13.IsChecked = redHeadCheckBox14.IsChecked = redHeadCheckBox15.IsChecked = 
                redHeadCheckBox16.IsChecked = redHeadCheckBox17.IsChecked = redHeadCheckBox18.IsChecked = 
                redHeadCheckBox19.IsChecked = redHeadCheckBox20.IsChecked = redHeadCheckBox21.IsChecked = false;

            // Unchecks the 21 blue body boxes. This follows the same rules as the red groups,
            // including Unchecked being raised for boxes that were checked.
            blueBodyCheckBox1.IsChecked = blueBodyCheckBox2.IsChecked = blueBodyCheckBox3.IsChecked =
                blueBodyCheckBox4.IsChecked = blueBodyCheckBox5.IsChecked = blueBodyCheckBox6.IsChecked = 
                blueBodyCheckBox7.IsChecked = blueBodyCheckBox8.IsChecked = blueBodyCheckBox9.IsChecked = 
                blueBodyCheckBox10.IsChecked = blueBodyCheckBox11.IsChecked = blueBodyCheckBox12.IsChecked = 
                blueBodyCheckBox13.IsChecked = blueBodyCheckBox14.IsChecked = blueBodyCheckBox15.IsChecked = 
                blueBodyCheckBox16.IsChecked = blueBodyCheckBox17.IsChecked = blueBodyCheckBox18.IsChecked = 
                blueBodyCheckBox19.IsChecked = blueBodyCheckBox20.IsChecked = blueBodyCheckBox21.IsChecked = false;

            // Unchecks the 21 blue head boxes, which leaves all 84 slot check boxes unchecked.
            blueHeadCheckBox1.IsChecked = blueHeadCheckBox2.IsChecked = blueHeadCheckBox3.IsChecked =
                blueHeadCheckBox4.IsChecked = blueHeadCheckBox5.IsChecked = blueHeadCheckBox6.IsChecked = 
                blueHeadCheckBox7.IsChecked = blueHeadCheckBox8.IsChecked = blueHeadCheckBox9.IsChecked = 
                blueHeadCheckBox10.IsChecked = blueHeadCheckBox11.IsChecked = blueHeadCheckBox12.IsChecked = 
                blueHeadCheckBox13.IsChecked = blueHeadCheckBox14.IsChecked = blueHeadCheckBox15.IsChecked = 
                blueHeadCheckBox16.IsChecked = blueHeadCheckBox17.IsChecked = blueHeadCheckBox18.IsChecked = 
                blueHeadCheckBox19.IsChecked = blueHeadCheckBox20.IsChecked = blueHeadCheckBox21.IsChecked = false;

            // Content is typed as object, so assigning "" stores an empty string rather than null.
            // Each red body check box keeps a string as its content, but it shows no caption.
            redBodyCheckBox1.Content = redBodyCheckBox2.Content = redBodyCheckBox3.Content =
                redBodyCheckBox4.Content = redBodyCheckBox5.Content = redBodyCheckBox6.Content = 
                redBodyCheckBox7.Content = redBodyCheckBox8.Content = redBodyCheckBox9.Content = 
                redBodyCheckBox10.Content = redBodyCheckBox11.Content = redBodyCheckBox12.Content = 
                redBodyCheckBox13.Content = redBodyCheckBox14.Content = redBodyCheckBox15.Content = 
                redBodyCheckBox16.Content = redBodyCheckBox17.Content = redBodyCheckBox18.Content = 
                redBodyCheckBox19.Content = redBodyCheckBox20.Content = redBodyCheckBox21.Content = "";

            // Removes the captions of the 21 red head check boxes in the same way.
            redHeadCheckBox1.Content = redHeadCheckBox2.Content = redHeadCheckBox3.Content =
                 redHeadCheckBox4.Content = redHeadCheckBox5.Content = redHeadCheckBox6.Content = 
                redHeadCheckBox7.Content = redHeadCheckBox8.Content = redHeadCheckBox9.Content = 
                redHeadCheckBox10.Content = redHeadCheckBox11.Content = redHeadCheckBox12.Content = 
                redHeadCheckBox13.Content = redHeadCheckBox14.Content = redHeadCheckBox15.Content = 
                redHeadCheckBox16.Content = redHeadCheckBox17.Content = redHeadCheckBox18.Content = 
                redHeadCheckBox19.Content = redHeadCheckBox20.Content = redHeadCheckBox21.Content = "";

            // Removes the captions of the 21 blue body check boxes in the same way.
            blueBodyCheckBox1.Content = blueBodyCheckBox2.Content = blueBodyCheckBox3.Content =
                blueBodyCheckBox4.Content = blueBodyCheckBox5.Content = blueBodyCheckBox6.Content = 
                blueBodyCheckBox7.Content = blueBodyCheckBox8.Content = blueBodyCheckBox9.Content = 
                blueBodyCheckBox10.Content = blueBodyCheckBox11.Content = blueBodyCheckBox12.Content = 
                blueBodyCheckBox13.Content = blueBodyCheckBox14.Content = blueBodyCheckBox15.Content = 
                blueBodyCheckBox16.Content = blueBodyCheckBox17.Content = blueBodyCheckBox18.Content = 
                blueBodyCheckBox19.Content = blueBodyCheckBox20.Content = blueBodyCheckBox21.Content = "";

            // Removes the captions of the 21 blue head check boxes, so no slot check box shows any
            // caption after this point.
            blueHeadCheckBox1.Content = blueHeadCheckBox2.Content = blueHeadCheckBox3.Content =
                blueHeadCheckBox4.Content = blueHeadCheckBox5.Content = blueHeadCheckBox6.Content = 
                blueHeadCheckBox7.Content = blueHeadCheckBox8.Content = blueHeadCheckBox9.Content = 
                blueHeadCheckBox10.Content = blueHeadCheckBox11.Content = blueHeadCheckBox12.Content = 
                blueHeadCheckBox13.Content = blueHeadCheckBox14.Content = blueHeadCheckBox15.Content = 
                blueHeadCheckBox16.Content = blueHeadCheckBox17.Content = blueHeadCheckBox18.Content = 
                blueHeadCheckBox19.Content = blueHeadCheckBox20.Content = blueHeadCheckBox21.Content = "";

            // Empties the 21 red body text boxes. WPF raises TextChanged on each box whose text
            // actually changes, so any handlers attached to these boxes run here for boxes that
            // were not already empty.
            redBodyTextBox1.Text = redBodyTextBox2.Text = redBodyTextBox3.Text =
                redBodyTextBox4.Text = redBodyTextBox5.Text = redBodyTextBox6.Text = 
                redBodyTextBox7.Text = redBodyTextBox8.Text = redBodyTextBox9.Text = 
                redBodyTextBox10.Text = redBodyTextBox11.Text = redBodyTextBox12.Text = 
                redBodyTextBox13.Text = redBodyTextBox14.Text = redBodyTextBox15.Text = 
                redBodyTextBox16.Text = redBodyTextBox17.Text = redBodyTextBox18.Text = 
                redBodyTextBox19.Text = redBodyTextBox20.Text = redBodyTextBox21.Text = "";

            // Empties the 21 red head text boxes, following the same TextChanged rule.
            redHeadTextBox1.Text = redHeadTextBox2.Text = redHeadTextBox3.Text =
                 redHeadTextBox4.Text = redHeadTextBox5.Text = redHeadTextBox6.Text = 
                redHeadTextBox7.Text = redHeadTextBox8.Text = redHeadTextBox9.Text = 
                redHeadTextBox10.Text = redHeadTextBox11.Text = redHeadTextBox12.Text = 
                redHeadTextBox13.Text = redHeadTextBox14.Text = redHeadTextBox15.Text = 
                redHeadTextBox16.Text = redHeadTextBox17.Text = redHeadTextBox18.Text = 
                redHeadTextBox19.Text = redHeadTextBox20.Text = redHeadTextBox21.Text = "";

            // Empties the 21 blue body text boxes, following the same rule.
            blueBodyTextBox1.Text = blueBodyTextBox2.Text = blueBodyTextBox3.Text =
                blueBodyTextBox4.Text = blueBodyTextBox5.Text = blueBodyTextBox6.Text = 
                blueBodyTextBox7.Text = blueBodyTextBox8.Text = blueBodyTextBox9.Text = 
                blueBodyTextBox10.Text = blueBodyTextBox11.Text = blueBodyTextBox12.Text = 
                blueBodyTextBox13.Text = blueBodyTextBox14.Text = blueBodyTextBox15.Text = 
                blueBodyTextBox16.Text = blueBodyTextBox17.Text = blueBodyTextBox18.Text = 
                blueBodyTextBox19.Text = blueBodyTextBox20.Text = blueBodyTextBox21.Text = "";

            // Empties the 21 blue head text boxes, so all 84 slot text boxes are now empty strings
            // rather than null.
            blueHeadTextBox1.Text = blueHeadTextBox2.Text = blueHeadTextBox3.Text =
                blueHeadTextBox4.Text = blueHeadTextBox5.Text = blueHeadTextBox6.Text = 
                blueHeadTextBox7.Text = blueHeadTextBox8.Text = blueHeadTextBox9.Text = 
                blueHeadTextBox10.Text = blueHeadTextBox11.Text = blueHeadTextBox12.Text = 
                blueHeadTextBox13.Text = blueHeadTextBox14.Text = blueHeadTextBox15.Text = 
                blueHeadTextBox16.Text = blueHeadTextBox17.Text = blueHeadTextBox18.Text = 
                blueHeadTextBox19.Text = blueHeadTextBox20.Text = blueHeadTextBox21.Text = "";

            // The labels are cleared through their Text property, as the text boxes are, and not
            // through Content as the check boxes are. A maintainer who swaps these elements for a
            // different type must change this member name in all four label chains.
            redBodyLabel1.Text = redBodyLabel2.Text = redBodyLabel3.Text =
                redBodyLabel4.Text = redBodyLabel5.Text = redBodyLabel6.Text = 
                redBodyLabel7.Text = redBodyLabel8.Text = redBodyLabel9.Text = 
                redBodyLabel10.Text = redBodyLabel11.Text = redBodyLabel12.Text = 
                redBodyLabel13.Text = redBodyLabel14.Text = redBodyLabel15.Text = 
                redBodyLabel16.Text = redBodyLabel17.Text = redBodyLabel18.Text = 
                redBodyLabel19.Text = redBodyLabel20.Text = redBodyLabel21.Text = "";

            // Clears the text of the 21 red head labels.
            redHeadLabel1.Text = redHeadLabel2.Text = redHeadLabel3.Text =
                 redHeadLabel4.Text = redHeadLabel5.Text = redHeadLabel6.Text = 
                redHeadLabel7.Text = redHeadLabel8.Text = redHeadLabel9.Text = 
                redHeadLabel10.Text = redHeadLabel11.Text = redHeadLabel12.Text = 
                redHeadLabel13.Text = redHeadLabel14.Text = redHeadLabel15.Text = 
                redHeadLabel16.Text = redHeadLabel17.Text = redHeadLabel18.Text = 
                redHeadLabel19.Text = redHeadLabel20.Text = redHeadLabel21.Text = "";

            // Clears the text of the 21 blue body labels.
            blueBodyLabel1.Text = blueBodyLabel2.Text = blueBodyLabel3.Text =
                blueBodyLabel4.Text = blueBodyLabel5.Text = blueBodyLabel6.Text = 
                blueBodyLabel7.Text = blueBodyLabel8.Text = blueBodyLabel9.Text = 
                blueBodyLabel10.Text = blueBodyLabel11.Text = blueBodyLabel12.Text = 
                blueBodyLabel13.Text = blueBodyLabel14.Text = blueBodyLabel15.Text = 
                blueBodyLabel16.Text = blueBodyLabel17.Text = blueBodyLabel18.Text = 
                blueBodyLabel19.Text = blueBodyLabel20.Text = blueBodyLabel21.Text = "";

            // Clears the text of the 21 blue head labels. This completes the per-slot reset: each
            // of the 84 slots is hidden, unchecked, has no caption, and has empty text and label
            // text.
            blueHeadLabel1.Text = blueHeadLabel2.Text = blueHeadLabel3.Text =
                blueHeadLabel4.Text = blueHeadLabel5.Text = blueHeadLabel6.Text = 
                blueHeadLabel7.Text = blueHeadLabel8.Text = blueHeadLabel9.Text = 
                blueHeadLabel10.Text = blueHeadLabel11.Text = blueHeadLabel12.Text = 
                blueHeadLabel13.Text = blueHeadLabel14.Text = blueHeadLabel15.Text = 
                blueHeadLabel16.Text = blueHeadLabel17.Text = blueHeadLabel18.Text = 
                blueHeadLabel19.Text = blueHeadLabel20.Text = blueHeadLabel21.Text = "";

            // Blanks the four Config_ text boxes, whose names match the four groups. These boxes
            // sit outside the numbered slots, so the chains above do not reach them. Clearing them
            // last leaves the whole panel empty, with any TextChanged handlers on these boxes
            // running after every slot has already been reset.
            Config_BlueHeadTextBox.Text = Config_BlueBodyTextBox.Text = Config_RedHeadTextBox.Text = Config_RedBodyTextBox.Text = "";
        }
    }
}
