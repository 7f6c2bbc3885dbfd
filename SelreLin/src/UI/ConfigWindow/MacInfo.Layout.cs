/*
 * Builds the window's control tree in code instead of markup: a toolbar with a place selector and
 * two buttons, 84 protective-gear slots (21 indices by four positions) in a wrap panel, a row of
 * four editable address boxes, and a loading overlay. AddSlot turns each slot into a horizontal
 * panel of caption, check box and address text, and wires that slot's own click handler. AddConfig
 * makes a panel holding one TextBox. InitializeComponent ends by giving the window a fresh name
 * scope and registering every slot control under its field name, so name lookups return the same
 * objects the fields hold.
 */
using DMSkin;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Management;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace SelreLin.UI.ConfigWindow
{
    /// <summary>
    /// MacInfo.xaml 的交互逻辑
    /// </summary>
    public partial class MacInfo : DMSkinWindow
    {
        #region 界面布局
        /// <summary>
        /// These fields are assigned in the hand-written InitializeComponent below, and the
        /// constructor calls that first. Every method that touches a control depends on it having
        /// run.
        /// </summary>
        private Border ConnectBorder;
        /// <summary>
        /// Fixed at 120 wide and starts with no items. PlaceCombobox_Changed is attached at
        /// creation, so it runs for every selection change made after InitializeComponent returns.
        /// </summary>
        private ComboBox placeCombobox;
        /// <summary>
        /// Clicks go to ExcelButton_Click; the button sits between the place selector and
        /// DetermineButton in the horizontal toolbar.
        /// </summary>
        private Button ExcelButton;
        /// <summary>
        /// Clicks go to DetermineButton_Click; it is the last item in the toolbar.
        /// </summary>
        private Button DetermineButton;
        /// <summary>
        /// Wraps the WrapPanel that receives all 84 slot panels, so the slots reflow to the
        /// available width.
        /// </summary>
        private Border optionMacAir;
        /// <summary>
        /// Each of HeadblueCanvas with Config_BlueHeadTextBox, BodybleCanvas with
        /// Config_BlueBodyTextBox, HeadblueCanvas1 with Config_RedHeadTextBox and BodybleCanvas1
        /// with Config_RedBodyTextBox comes from one AddConfig call, in that order, which is also
        /// their left-to-right order in the row below the slots.
        /// </summary>
        private StackPanel HeadblueCanvas;
        /// <summary>
        /// Editable, unlike the slot address TextBlocks; it starts empty.
        /// </summary>
        private TextBox Config_BlueHeadTextBox;
        private StackPanel BodybleCanvas;
        private TextBox Config_BlueBodyTextBox;
        private StackPanel HeadblueCanvas1;
        private TextBox Config_RedHeadTextBox;
        private StackPanel BodybleCanvas1;
        private TextBox Config_RedBodyTextBox;
        /// <summary>
        /// Second child of the root Grid, in the same cell as ConnectBorder. Its child _loading is
        /// created Hidden, so the overlay shows only once _loading is made visible.
        /// </summary>
        private Border loading;
        /// <summary>
        /// Placed as the last child of the root Grid, so it draws over the main panel until the
        /// constructor hides it.
        /// </summary>
        private LoadingWait _loading;

        /// <summary>
        /// One row of controls per slot index 1–21, four positions per row: blue head, blue body,
        /// red head, red body. The same layout is used in the label, check box and address groups
        /// below.
        /// </summary>
        private StackPanel blueHeadControl1, blueBodyControl1, redHeadControl1, redBodyControl1;
        /// <summary>
        /// Field names must follow side + part + index exactly. InitializeComponent fetches each
        /// one by reflection as a non-public instance field and registers it under that string, so
        /// a renamed field makes GetField return null and the GetValue call throw.
        /// </summary>
        private StackPanel blueHeadControl2, blueBodyControl2, redHeadControl2, redBodyControl2;
        private StackPanel blueHeadControl3, blueBodyControl3, redHeadControl3, redBodyControl3;
        private StackPanel blueHeadControl4, blueBodyControl4, redHeadControl4, redBodyControl4;
        private StackPanel blueHeadControl5, blueBodyControl5, redHeadControl5, redBodyControl5;
        private StackPanel blueHeadControl6, blueBodyControl6, redHeadControl6, redBodyControl6;
        private StackPanel blueHeadControl7, blueBodyControl7, redHeadControl7, redBodyControl7;
        private StackPanel blueHeadControl8, blueBodyControl8, redHeadControl8, redBodyControl8;
        private StackPanel blueHeadControl9, blueBodyControl9, redHeadControl9, redBodyControl9;
        private StackPanel blueHeadControl10, blueBodyControl10, redHeadControl10, redBodyControl10;
        private StackPanel blueHeadControl11, blueBodyControl11, redHeadControl11, redBodyControl11;
        private StackPanel blueHeadControl12, blueBodyControl12, redHeadControl12, redBodyControl12;
        private StackPanel blueHeadControl13, blueBodyControl13, redHeadControl13, redBodyControl13;
        private StackPanel blueHeadControl14, blueBodyControl14, redHeadControl14, redBodyControl14;
        private StackPanel blueHeadControl15, blueBodyControl15, redHeadControl15, redBodyControl15;
        private StackPanel blueHeadControl16, blueBodyControl16, redHeadControl16, redBodyControl16;
        private StackPanel blueHeadControl17, blueBodyControl17, redHeadControl17, redBodyControl17;
        private StackPanel blueHeadControl18, blueBodyControl18, redHeadControl18, redBodyControl18;
        private StackPanel blueHeadControl19, blueBodyControl19, redHeadControl19, redBodyControl19;
        private StackPanel blueHeadControl20, blueBodyControl20, redHeadControl20, redBodyControl20;
        /// <summary>
        /// 21 is also the upper limit of the registration loop and the last AddSlot index. A row
        /// added here needs matching AddSlot calls, click handlers and a new loop bound.
        /// </summary>
        private StackPanel blueHeadControl21, blueBodyControl21, redHeadControl21, redBodyControl21;

        /// <summary>
        /// Created empty by AddSlot; the layout code gives no caption text.
        /// </summary>
        private TextBlock blueHeadLabel1, blueBodyLabel1, redHeadLabel1, redBodyLabel1;
        private TextBlock blueHeadLabel2, blueBodyLabel2, redHeadLabel2, redBodyLabel2;
        private TextBlock blueHeadLabel3, blueBodyLabel3, redHeadLabel3, redBodyLabel3;
        private TextBlock blueHeadLabel4, blueBodyLabel4, redHeadLabel4, redBodyLabel4;
        private TextBlock blueHeadLabel5, blueBodyLabel5, redHeadLabel5, redBodyLabel5;
        private TextBlock blueHeadLabel6, blueBodyLabel6, redHeadLabel6, redBodyLabel6;
        private TextBlock blueHeadLabel7, blueBodyLabel7, redHeadLabel7, redBodyLabel7;
        private TextBlock blueHeadLabel8, blueBodyLabel8, redHeadLabel8, redBodyLabel8;
        private TextBlock blueHeadLabel9, blueBodyLabel9, redHeadLabel9, redBodyLabel9;
        private TextBlock blueHeadLabel10, blueBodyLabel10, redHeadLabel10, redBodyLabel10;
        private TextBlock blueHeadLabel11, blueBodyLabel11, redHeadLabel11, redBodyLabel11;
        private TextBlock blueHeadLabel12, blueBodyLabel12, redHeadLabel12, redBodyLabel12;
        private TextBlock blueHeadLabel13, blueBodyLabel13, redHeadLabel13, redBodyLabel13;
        private TextBlock blueHeadLabel14, blueBodyLabel14, redHeadLabel14, redBodyLabel14;
        private TextBlock blueHeadLabel15, blueBodyLabel15, redHeadLabel15, redBodyLabel15;
        private TextBlock blueHeadLabel16, blueBodyLabel16, redHeadLabel16, redBodyLabel16;
        private TextBlock blueHeadLabel17, blueBodyLabel17, redHeadLabel17, redBodyLabel17;
        private TextBlock blueHeadLabel18, blueBodyLabel18, redHeadLabel18, redBodyLabel18;
        private TextBlock blueHeadLabel19, blueBodyLabel19, redHeadLabel19, redBodyLabel19;
        private TextBlock blueHeadLabel20, blueBodyLabel20, redHeadLabel20, redBodyLabel20;
        private TextBlock blueHeadLabel21, blueBodyLabel21, redHeadLabel21, redBodyLabel21;

        /// <summary>
        /// Each is wired through its AddSlot call to the handler with the same name plus _Click,
        /// e.g. redBodyCheckBox7 to redBodyCheckBox7_Click.
        /// </summary>
        private CheckBox blueHeadCheckBox1, blueBodyCheckBox1, redHeadCheckBox1, redBodyCheckBox1;
        private CheckBox blueHeadCheckBox2, blueBodyCheckBox2, redHeadCheckBox2, redBodyCheckBox2;
        private CheckBox blueHeadCheckBox3, blueBodyCheckBox3, redHeadCheckBox3, redBodyCheckBox3;
        private CheckBox blueHeadCheckBox4, blueBodyCheckBox4, redHeadCheckBox4, redBodyCheckBox4;
        private CheckBox blueHeadCheckBox5, blueBodyCheckBox5, redHeadCheckBox5, redBodyCheckBox5;
        private CheckBox blueHeadCheckBox6, blueBodyCheckBox6, redHeadCheckBox6, redBodyCheckBox6;
        private CheckBox blueHeadCheckBox7, blueBodyCheckBox7, redHeadCheckBox7, redBodyCheckBox7;
        private CheckBox blueHeadCheckBox8, blueBodyCheckBox8, redHeadCheckBox8, redBodyCheckBox8;
        private CheckBox blueHeadCheckBox9, blueBodyCheckBox9, redHeadCheckBox9, redBodyCheckBox9;
        private CheckBox blueHeadCheckBox10, blueBodyCheckBox10, redHeadCheckBox10, redBodyCheckBox10;
        private CheckBox blueHeadCheckBox11, blueBodyCheckBox11, redHeadCheckBox11, redBodyCheckBox11;
        private CheckBox blueHeadCheckBox12, blueBodyCheckBox12, redHeadCheckBox12, redBodyCheckBox12;
        private CheckBox blueHeadCheckBox13, blueBodyCheckBox13, redHeadCheckBox13, redBodyCheckBox13;
        private CheckBox blueHeadCheckBox14, blueBodyCheckBox14, redHeadCheckBox14, redBodyCheckBox14;
        private CheckBox blueHeadCheckBox15, blueBodyCheckBox15, redHeadCheckBox15, redBodyCheckBox15;
        private CheckBox blueHeadCheckBox16, blueBodyCheckBox16, redHeadCheckBox16, redBodyCheckBox16;
        private CheckBox blueHeadCheckBox17, blueBodyCheckBox17, redHeadCheckBox17, redBodyCheckBox17;
        private CheckBox blueHeadCheckBox18, blueBodyCheckBox18, redHeadCheckBox18, redBodyCheckBox18;
        private CheckBox blueHeadCheckBox19, blueBodyCheckBox19, redHeadCheckBox19, redBodyCheckBox19;
        private CheckBox blueHeadCheckBox20, blueBodyCheckBox20, redHeadCheckBox20, redBodyCheckBox20;
        private CheckBox blueHeadCheckBox21, blueBodyCheckBox21, redHeadCheckBox21, redBodyCheckBox21;

        /// <summary>
        /// Despite their "TextBox" names these are read-only TextBlocks that show the device
        /// address for the slot.
        /// </summary>
        private TextBlock blueHeadTextBox1, blueBodyTextBox1, redHeadTextBox1, redBodyTextBox1;
        /// <summary>
        /// Empty at creation. They are registered under strings such as "blueHeadTextBox3",
        /// identical to the field names.
        /// </summary>
        private TextBlock blueHeadTextBox2, blueBodyTextBox2, redHeadTextBox2, redBodyTextBox2;
        private TextBlock blueHeadTextBox3, blueBodyTextBox3, redHeadTextBox3, redBodyTextBox3;
        private TextBlock blueHeadTextBox4, blueBodyTextBox4, redHeadTextBox4, redBodyTextBox4;
        private TextBlock blueHeadTextBox5, blueBodyTextBox5, redHeadTextBox5, redBodyTextBox5;
        private TextBlock blueHeadTextBox6, blueBodyTextBox6, redHeadTextBox6, redBodyTextBox6;
        private TextBlock blueHeadTextBox7, blueBodyTextBox7, redHeadTextBox7, redBodyTextBox7;
        private TextBlock blueHeadTextBox8, blueBodyTextBox8, redHeadTextBox8, redBodyTextBox8;
        private TextBlock blueHeadTextBox9, blueBodyTextBox9, redHeadTextBox9, redBodyTextBox9;
        private TextBlock blueHeadTextBox10, blueBodyTextBox10, redHeadTextBox10, redBodyTextBox10;
        private TextBlock blueHeadTextBox11, blueBodyTextBox11, redHeadTextBox11, redBodyTextBox11;
        private TextBlock blueHeadTextBox12, blueBodyTextBox12, redHeadTextBox12, redBodyTextBox12;
        private TextBlock blueHeadTextBox13, blueBodyTextBox13, redHeadTextBox13, redBodyTextBox13;
        private TextBlock blueHeadTextBox14, blueBodyTextBox14, redHeadTextBox14, redBodyTextBox14;
        private TextBlock blueHeadTextBox15, blueBodyTextBox15, redHeadTextBox15, redBodyTextBox15;
        private TextBlock blueHeadTextBox16, blueBodyTextBox16, redHeadTextBox16, redBodyTextBox16;
        private TextBlock blueHeadTextBox17, blueBodyTextBox17, redHeadTextBox17, redBodyTextBox17;
        private TextBlock blueHeadTextBox18, blueBodyTextBox18, redHeadTextBox18, redBodyTextBox18;
        private TextBlock blueHeadTextBox19, blueBodyTextBox19, redHeadTextBox19, redBodyTextBox19;
        private TextBlock blueHeadTextBox20, blueBodyTextBox20, redHeadTextBox20, redBodyTextBox20;
        private TextBlock blueHeadTextBox21, blueBodyTextBox21, redHeadTextBox21, redBodyTextBox21;

        /// <summary>
        /// 创建界面控件
        /// </summary>
        private void InitializeComponent()
        {
            Grid root = new Grid();

            StackPanel mainPanel = new StackPanel();
            ConnectBorder = new Border { Child = mainPanel };
            root.Children.Add(ConnectBorder);

            StackPanel toolPanel = new StackPanel { Orientation = Orientation.Horizontal };
            // 赛位由构造函数从 MacInfo 表绑定（ItemsSource），此处不加固定项
            placeCombobox = new ComboBox { Width = 120 };
            placeCombobox.SelectionChanged += PlaceCombobox_Changed;
            toolPanel.Children.Add(placeCombobox);
            ExcelButton = new Button { Content = "导入Excel" };
            ExcelButton.Click += ExcelButton_Click;
            toolPanel.Children.Add(ExcelButton);
            DetermineButton = new Button { Content = "确定" };
            DetermineButton.Click += DetermineButton_Click;
            toolPanel.Children.Add(DetermineButton);
            mainPanel.Children.Add(toolPanel);

            WrapPanel slotPanel = new WrapPanel();
            optionMacAir = new Border { Child = slotPanel };
            mainPanel.Children.Add(optionMacAir);

            AddSlot(slotPanel, out blueHeadControl1, out blueHeadLabel1, out blueHeadCheckBox1, out blueHeadTextBox1, blueHeadCheckBox1_Click);
            AddSlot(slotPanel, out blueBodyControl1, out blueBodyLabel1, out blueBodyCheckBox1, out blueBodyTextBox1, blueBodyCheckBox1_Click);
            AddSlot(slotPanel, out redHeadControl1, out redHeadLabel1, out redHeadCheckBox1, out redHeadTextBox1, redHeadCheckBox1_Click);
            AddSlot(slotPanel, out redBodyControl1, out redBodyLabel1, out redBodyCheckBox1, out redBodyTextBox1, redBodyCheckBox1_Click);
            AddSlot(slotPanel, out blueHeadControl2, out blueHeadLabel2, out blueHeadCheckBox2, out blueHeadTextBox2, blueHeadCheckBox2_Click);
            AddSlot(slotPanel, out blueBodyControl2, out blueBodyLabel2, out blueBodyCheckBox2, out blueBodyTextBox2, blueBodyCheckBox2_Click);
            AddSlot(slotPanel, out redHeadControl2, out redHeadLabel2, out redHeadCheckBox2, out redHeadTextBox2, redHeadCheckBox2_Click);
            AddSlot(slotPanel, out redBodyControl2, out redBodyLabel2, out redBodyCheckBox2, out redBodyTextBox2, redBodyCheckBox2_Click);
            AddSlot(slotPanel, out blueHeadControl3, out blueHeadLabel3, out blueHeadCheckBox3, out blueHeadTextBox3, blueHeadCheckBox3_Click);
            AddSlot(slotPanel, out blueBodyControl3, out blueBodyLabel3, out blueBodyCheckBox3, out blueBodyTextBox3, blueBodyCheckBox3_Click);
            AddSlot(slotPanel, out redHeadControl3, out redHeadLabel3, out redHeadCheckBox3, out redHeadTextBox3, redHeadCheckBox3_Click);
            AddSlot(slotPanel, out redBodyControl3, out redBodyLabel3, out redBodyCheckBox3, out redBodyTextBox3, redBodyCheckBox3_Click);
            AddSlot(slotPanel, out blueHeadControl4, out blueHeadLabel4, out blueHeadCheckBox4, out blueHeadTextBox4, blueHeadCheckBox4_Click);
            AddSlot(slotPanel, out blueBodyControl4, out blueBodyLabel4, out blueBodyCheckBox4, out blueBodyTextBox4, blueBodyCheckBox4_Click);
            AddSlot(slotPanel, out redHeadControl4, out redHeadLabel4, out redHeadCheckBox4, out redHeadTextBox4, redHeadCheckBox4_Click);
            AddSlot(slotPanel, out redBodyControl4, out redBodyLabel4, out redBodyCheckBox4, out redBodyTextBox4, redBodyCheckBox4_Click);
            AddSlot(slotPanel, out blueHeadControl5, out blueHeadLabel5, out blueHeadCheckBox5, out blueHeadTextBox5, blueHeadCheckBox5_Click);
            AddSlot(slotPanel, out blueBodyControl5, out blueBodyLabel5, out blueBodyCheckBox5, out blueBodyTextBox5, blueBodyCheckBox5_Click);
            AddSlot(slotPanel, out redHeadControl5, out redHeadLabel5, out redHeadCheckBox5, out redHeadTextBox5, redHeadCheckBox5_Click);
            AddSlot(slotPanel, out redBodyControl5, out redBodyLabel5, out redBodyCheckBox5, out redBodyTextBox5, redBodyCheckBox5_Click);
            AddSlot(slotPanel, out blueHeadControl6, out blueHeadLabel6, out blueHeadCheckBox6, out blueHeadTextBox6, blueHeadCheckBox6_Click);
            AddSlot(slotPanel, out blueBodyControl6, out blueBodyLabel6, out blueBodyCheckBox6, out blueBodyTextBox6, blueBodyCheckBox6_Click);
            AddSlot(slotPanel, out redHeadControl6, out redHeadLabel6, out redHeadCheckBox6, out redHeadTextBox6, redHeadCheckBox6_Click);
            AddSlot(slotPanel, out redBodyControl6, out redBodyLabel6, out redBodyCheckBox6, out redBodyTextBox6, redBodyCheckBox6_Click);
            AddSlot(slotPanel, out blueHeadControl7, out blueHeadLabel7, out blueHeadCheckBox7, out blueHeadTextBox7, blueHeadCheckBox7_Click);
            AddSlot(slotPanel, out blueBodyControl7, out blueBodyLabel7, out blueBodyCheckBox7, out blueBodyTextBox7, blueBodyCheckBox7_Click);
            AddSlot(slotPanel, out redHeadControl7, out redHeadLabel7, out redHeadCheckBox7, out redHeadTextBox7, redHeadCheckBox7_Click);
            AddSlot(slotPanel, out redBodyControl7, out redBodyLabel7, out redBodyCheckBox7, out redBodyTextBox7, redBodyCheckBox7_Click);
            AddSlot(slotPanel, out blueHeadControl8, out blueHeadLabel8, out blueHeadCheckBox8, out blueHeadTextBox8, blueHeadCheckBox8_Click);
            AddSlot(slotPanel, out blueBodyControl8, out blueBodyLabel8, out blueBodyCheckBox8, out blueBodyTextBox8, blueBodyCheckBox8_Click);
            AddSlot(slotPanel, out redHeadControl8, out redHeadLabel8, out redHeadCheckBox8, out redHeadTextBox8, redHeadCheckBox8_Click);
            AddSlot(slotPanel, out redBodyControl8, out redBodyLabel8, out redBodyCheckBox8, out redBodyTextBox8, redBodyCheckBox8_Click);
            AddSlot(slotPanel, out blueHeadControl9, out blueHeadLabel9, out blueHeadCheckBox9, out blueHeadTextBox9, blueHeadCheckBox9_Click);
            AddSlot(slotPanel, out blueBodyControl9, out blueBodyLabel9, out blueBodyCheckBox9, out blueBodyTextBox9, blueBodyCheckBox9_Click);
            AddSlot(slotPanel, out redHeadControl9, out redHeadLabel9, out redHeadCheckBox9, out redHeadTextBox9, redHeadCheckBox9_Click);
            AddSlot(slotPanel, out redBodyControl9, out redBodyLabel9, out redBodyCheckBox9, out redBodyTextBox9, redBodyCheckBox9_Click);
            AddSlot(slotPanel, out blueHeadControl10, out blueHeadLabel10, out blueHeadCheckBox10, out blueHeadTextBox10, blueHeadCheckBox10_Click);
            AddSlot(slotPanel, out blueBodyControl10, out blueBodyLabel10, out blueBodyCheckBox10, out blueBodyTextBox10, blueBodyCheckBox10_Click);
            AddSlot(slotPanel, out redHeadControl10, out redHeadLabel10, out redHeadCheckBox10, out redHeadTextBox10, redHeadCheckBox10_Click);
            AddSlot(slotPanel, out redBodyControl10, out redBodyLabel10, out redBodyCheckBox10, out redBodyTextBox10, redBodyCheckBox10_Click);
            AddSlot(slotPanel, out blueHeadControl11, out blueHeadLabel11, out blueHeadCheckBox11, out blueHeadTextBox11, blueHeadCheckBox11_Click);
            AddSlot(slotPanel, out blueBodyControl11, out blueBodyLabel11, out blueBodyCheckBox11, out blueBodyTextBox11, blueBodyCheckBox11_Click);
            AddSlot(slotPanel, out redHeadControl11, out redHeadLabel11, out redHeadCheckBox11, out redHeadTextBox11, redHeadCheckBox11_Click);
            AddSlot(slotPanel, out redBodyControl11, out redBodyLabel11, out redBodyCheckBox11, out redBodyTextBox11, redBodyCheckBox11_Click);
            AddSlot(slotPanel, out blueHeadControl12, out blueHeadLabel12, out blueHeadCheckBox12, out blueHeadTextBox12, blueHeadCheckBox12_Click);
            AddSlot(slotPanel, out blueBodyControl12, out blueBodyLabel12, out blueBodyCheckBox12, out blueBodyTextBox12, blueBodyCheckBox12_Click);
            AddSlot(slotPanel, out redHeadControl12, out redHeadLabel12, out redHeadCheckBox12, out redHeadTextBox12, redHeadCheckBox12_Click);
            AddSlot(slotPanel, out redBodyControl12, out redBodyLabel12, out redBodyCheckBox12, out redBodyTextBox12, redBodyCheckBox12_Click);
            AddSlot(slotPanel, out blueHeadControl13, out blueHeadLabel13, out blueHeadCheckBox13, out blueHeadTextBox13, blueHeadCheckBox13_Click);
            AddSlot(slotPanel, out blueBodyControl13, out blueBodyLabel13, out blueBodyCheckBox13, out blueBodyTextBox13, blueBodyCheckBox13_Click);
            AddSlot(slotPanel, out redHeadControl13, out redHeadLabel13, out redHeadCheckBox13, out redHeadTextBox13, redHeadCheckBox13_Click);
            AddSlot(slotPanel, out redBodyControl13, out redBodyLabel13, out redBodyCheckBox13, out redBodyTextBox13, redBodyCheckBox13_Click);
            AddSlot(slotPanel, out blueHeadControl14, out blueHeadLabel14, out blueHeadCheckBox14, out blueHeadTextBox14, blueHeadCheckBox14_Click);
            AddSlot(slotPanel, out blueBodyControl14, out blueBodyLabel14, out blueBodyCheckBox14, out blueBodyTextBox14, blueBodyCheckBox14_Click);
            AddSlot(slotPanel, out redHeadControl14, out redHeadLabel14, out redHeadCheckBox14, out redHeadTextBox14, redHeadCheckBox14_Click);
            AddSlot(slotPanel, out redBodyControl14, out redBodyLabel14, out redBodyCheckBox14, out redBodyTextBox14, redBodyCheckBox14_Click);
            AddSlot(slotPanel, out blueHeadControl15, out blueHeadLabel15, out blueHeadCheckBox15, out blueHeadTextBox15, blueHeadCheckBox15_Click);
            AddSlot(slotPanel, out blueBodyControl15, out blueBodyLabel15, out blueBodyCheckBox15, out blueBodyTextBox15, blueBodyCheckBox15_Click);
            AddSlot(slotPanel, out redHeadControl15, out redHeadLabel15, out redHeadCheckBox15, out redHeadTextBox15, redHeadCheckBox15_Click);
            AddSlot(slotPanel, out redBodyControl15, out redBodyLabel15, out redBodyCheckBox15, out redBodyTextBox15, redBodyCheckBox15_Click);
            AddSlot(slotPanel, out blueHeadControl16, out blueHeadLabel16, out blueHeadCheckBox16, out blueHeadTextBox16, blueHeadCheckBox16_Click);
            AddSlot(slotPanel, out blueBodyControl16, out blueBodyLabel16, out blueBodyCheckBox16, out blueBodyTextBox16, blueBodyCheckBox16_Click);
            AddSlot(slotPanel, out redHeadControl16, out redHeadLabel16, out redHeadCheckBox16, out redHeadTextBox16, redHeadCheckBox16_Click);
            AddSlot(slotPanel, out redBodyControl16, out redBodyLabel16, out redBodyCheckBox16, out redBodyTextBox16, redBodyCheckBox16_Click);
            AddSlot(slotPanel, out blueHeadControl17, out blueHeadLabel17, out blueHeadCheckBox17, out blueHeadTextBox17, blueHeadCheckBox17_Click);
            AddSlot(slotPanel, out blueBodyControl17, out blueBodyLabel17, out blueBodyCheckBox17, out blueBodyTextBox17, blueBodyCheckBox17_Click);
            AddSlot(slotPanel, out redHeadControl17, out redHeadLabel17, out redHeadCheckBox17, out redHeadTextBox17, redHeadCheckBox17_Click);
            AddSlot(slotPanel, out redBodyControl17, out redBodyLabel17, out redBodyCheckBox17, out redBodyTextBox17, redBodyCheckBox17_Click);
            AddSlot(slotPanel, out blueHeadControl18, out blueHeadLabel18, out blueHeadCheckBox18, out blueHeadTextBox18, blueHeadCheckBox18_Click);
            AddSlot(slotPanel, out blueBodyControl18, out blueBodyLabel18, out blueBodyCheckBox18, out blueBodyTextBox18, blueBodyCheckBox18_Click);
            AddSlot(slotPanel, out redHeadControl18, out redHeadLabel18, out redHeadCheckBox18, out redHeadTextBox18, redHeadCheckBox18_Click);
            AddSlot(slotPanel, out redBodyControl18, out redBodyLabel18, out redBodyCheckBox18, out redBodyTextBox18, redBodyCheckBox18_Click);
            AddSlot(slotPanel, out blueHeadControl19, out blueHeadLabel19, out blueHeadCheckBox19, out blueHeadTextBox19, blueHeadCheckBox19_Click);
            AddSlot(slotPanel, out blueBodyControl19, out blueBodyLabel19, out blueBodyCheckBox19, out blueBodyTextBox19, blueBodyCheckBox19_Click);
            AddSlot(slotPanel, out redHeadControl19, out redHeadLabel19, out redHeadCheckBox19, out redHeadTextBox19, redHeadCheckBox19_Click);
            AddSlot(slotPanel, out redBodyControl19, out redBodyLabel19, out redBodyCheckBox19, out redBodyTextBox19, redBodyCheckBox19_Click);
            AddSlot(slotPanel, out blueHeadControl20, out blueHeadLabel20, out blueHeadCheckBox20, out blueHeadTextBox20, blueHeadCheckBox20_Click);
            AddSlot(slotPanel, out blueBodyControl20, out blueBodyLabel20, out blueBodyCheckBox20, out blueBodyTextBox20, blueBodyCheckBox20_Click);
            AddSlot(slotPanel, out redHeadControl20, out redHeadLabel20, out redHeadCheckBox20, out redHeadTextBox20, redHeadCheckBox20_Click);
            AddSlot(slotPanel, out redBodyControl20, out redBodyLabel20, out redBodyCheckBox20, out redBodyTextBox20, redBodyCheckBox20_Click);
            AddSlot(slotPanel, out blueHeadControl21, out blueHeadLabel21, out blueHeadCheckBox21, out blueHeadTextBox21, blueHeadCheckBox21_Click);
            AddSlot(slotPanel, out blueBodyControl21, out blueBodyLabel21, out blueBodyCheckBox21, out blueBodyTextBox21, blueBodyCheckBox21_Click);
            AddSlot(slotPanel, out redHeadControl21, out redHeadLabel21, out redHeadCheckBox21, out redHeadTextBox21, redHeadCheckBox21_Click);
            AddSlot(slotPanel, out redBodyControl21, out redBodyLabel21, out redBodyCheckBox21, out redBodyTextBox21, redBodyCheckBox21_Click);

            StackPanel configPanel = new StackPanel { Orientation = Orientation.Horizontal };
            AddConfig(configPanel, out HeadblueCanvas, out Config_BlueHeadTextBox);
            AddConfig(configPanel, out BodybleCanvas, out Config_BlueBodyTextBox);
            AddConfig(configPanel, out HeadblueCanvas1, out Config_RedHeadTextBox);
            AddConfig(configPanel, out BodybleCanvas1, out Config_RedBodyTextBox);
            mainPanel.Children.Add(configPanel);

            _loading = new LoadingWait { Visibility = Visibility.Hidden };
            loading = new Border { Child = _loading };
            root.Children.Add(loading);

            Content = root;

            // 代码创建的控件不在名称范围内：注册各护具位的名称，供 PlaceCombobox_Changed 用 FindName 查找
            NameScope.SetNameScope(this, new NameScope());
            foreach (string part in new[] { "Control", "Label", "CheckBox", "TextBox" })
                foreach (string side in new[] { "blueHead", "blueBody", "redHead", "redBody" })
                    for (int i = 1; i <= 21; i++)
                        RegisterName(side + part + i, GetType().GetField(side + part + i, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(this));
        }

        /// <summary>
        /// 创建一个护具显示位
        /// </summary>
        private static void AddSlot(Panel parent, out StackPanel control, out TextBlock label, out CheckBox checkBox, out TextBlock macText, RoutedEventHandler click)
        {
            // Children are added as caption, check box, address. The check box's Click handler is
            // the only link to the matching address TextBlock, so the handler passed in must
            // belong to the same slot.
            control = new StackPanel { Orientation = Orientation.Horizontal };
            label = new TextBlock();
            // Starts unchecked, the CheckBox default, until the first click.
            checkBox = new CheckBox();
            // Uses Click rather than Checked/Unchecked, so only user clicks toggle the address.
            // Code that sets IsChecked leaves visibility alone.
            checkBox.Click += click;
            // Shows the slot's address. Being a TextBlock, the user can't edit it.
            macText = new TextBlock();
            // The row is horizontal, so each Add places the next part to the right of the one
            // before it.
            control.Children.Add(label);
            control.Children.Add(checkBox);
            control.Children.Add(macText);
            // Slots are added in the order they are created: blue head, blue body, red head, red
            // body for each index. That order sets their position in the wrap panel.
            parent.Children.Add(control);
        }

        /// <summary>
        /// 创建一个配置显示区
        /// </summary>
        private static void AddConfig(Panel parent, out StackPanel canvas, out TextBox textBox)
        {
            // The panel's Background is what InitEvent colours to show whether the device is
            // active. The TextBox holds the address that is compared.
            canvas = new StackPanel();
            // The single TextBox of a config area holds the address; it starts empty and the user
            // can type into it.
            textBox = new TextBox();
            canvas.Children.Add(textBox);
            // Added to the horizontal config row, so the order of the AddConfig calls fixes each
            // area's position.
            parent.Children.Add(canvas);
        }
        #endregion
    }
}
