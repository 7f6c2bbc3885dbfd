// Left out of the build (<Compile Remove> in SelreLin.csproj): the second design of MacInfo,
// moved here verbatim from MacInfo.Layout.cs. It reads devices from a device platform that is
// not available (cmd0025/cmd0029 calls, MODalManager, MACInfoManager, ConfigManager), and its
// members repeat the names of the design this program opens
// (MacInfo.xaml.cs, .2-.9, .11: new MacInfo(IUnityContainer), local SQLite, MacResult to FunctionWindow).
using DMSkin;
using DMSkin.Messages;
using SelreLin.Core;
using SelreLin.Core.ConfgManager;
using SelreLin.Core.DesUtils;
using SelreLin.Core.LogManage;
using SelreLin.Model.HardMacInfo;
using SelreLin.UI.ModularWindow;
using SelreLin.UI.ModularWindow.Controls;
using SelreLin.UI.Service;
using SelreLin.SportsTechAI.Client;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using Sport;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Management;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using ZT.CallPlatform.Client;
using ZT.CallPlatform.Model;

namespace SelreLin.UI.ConfigWindow
{
    /// <summary>
    /// MacInfo.xaml 的交互逻辑
    /// </summary>
    public partial class MacInfo : DMSkinWindow
    {
        /// <summary>
        /// Not read or written anywhere else in this class.
        /// </summary>
        private List<string> MacListInfo = new List<string>();

        /// <summary>
        /// Holds the gear list that MACInfoManager.Get_AllChildGear returns during construction.
        /// That call replaces the empty list created here rather than adding to it, so anything
        /// that reads this field earlier sees no entries. The list is loaded once per window and is
        /// not reloaded when the selected place changes.
        /// </summary>
        private List<MacInfoModel> DataList = new List<MacInfoModel>();

        /// <summary>
        /// Created in the constructor but not filled anywhere in this class.
        /// </summary>
        private DataSet MACDATA;

        /// <summary>
        /// Owner callback taking three setting strings and an int. It is invoked once, when the
        /// window closes.
        /// </summary>
        private Action<string, string, string, int> _action;

        /// <summary>
        /// Never assigned in this class, so it stays null.
        /// </summary>
        private string[] Instrumentlist; //所有仪器名称集合

        private List<Label> HeadTextBoxList = new List<Label>();

        private List<Label> BodyTextBoxList = new List<Label>();

        /// <summary>
        /// Settings reader created in the constructor. Every settings lookup in this class goes
        /// through its _Appsetings.Get with a fixed key such as "PlaceName", "PlaceId" or
        /// "MacString". The SelectionChanged raised during construction only reaches the
        /// place-loading chain (SearchHardMac, SearchPlace, ReadListsInfo), and none of those
        /// methods touch this field, so that early event never meets a null reader.
        /// </summary>
        private ConfigManager _configManager;

        /// <summary>
        /// Gets the device addresses appended by GetMac(int) and is never cleared.
        /// </summary>
        private List<string> arrayList1 = new List<string>();

        private List<string> arrayList2 = new List<string>();
        //拳重仪设备数据查询
        private List<cmd0029> Pscmd0029model = new List<cmd0029>();
        //获取获取设备上拳重列表、电子护具列表、 获取时间同步信息
        private List<cmd0025> Pscmd0025model;
        /// <summary>
        /// Builds the window in a fixed order: controls, combo box selection, settings reader,
        /// callback, device queries, then highlight state. InitEvent reads Pscmd0025model, so it
        /// must run after Get_EquipmenDataSync has filled it.
        /// </summary>
        public MacInfo(Action<string, string, string, int> action)
        {
            // Creates the named slot panels, labels, check boxes and address blocks, the combo box
            // and the four canvases that every later statement in the constructor uses, and
            // attaches PlaceCombobox_Changed. Nothing that reads or writes a control may be moved
            // above this call.
            InitializeComponent();

            MODalManager.ViewModel(this, this.mb, 0.8);
            // InitializeComponent has already attached PlaceCombobox_Changed, so this assignment
            // raises SelectionChanged and runs the place handler during construction, before
            // _configManager exists and before any device list has been fetched (the place
            // handler then filters the empty list it starts with).
            placeCombobox.SelectedIndex = 0;
            // From here on _Appsetings can be read. BindCombobox, Get_EquipmenDataSync and
            // DMSkinWindow_Closed all call it, so moving any of them above this assignment would
            // make them dereference a null reference.
            _configManager = new ConfigManager();
            MACDATA = new DataSet();
            // DMSkinWindow_Closed calls this delegate without a check, so it is stored before that
            // handler is attached; a close raised after the attachment always finds the callback
            // in place.
            _action = action;
            // InitializeComponent builds the controls in code, so the closed handler that hands
            // the settings back is attached here ("base": the Closed() method hides the event).
            base.Closed += DMSkinWindow_Closed;
            // BindCombobox may change the selected index again, which raises SelectionChanged a
            // second time if the stored place name maps to an index other than 0.
            BindCombobox();

            // Runs after BindCombobox has settled the selected place, but the call takes no place
            // argument, so its result does not depend on that selection. If it throws, the rest of
            // the constructor is skipped and the loading overlay is never hidden.
            DataList = MACInfoManager.Get_AllChildGear();
            // Queries the devices for the place chosen in the combo box, so it has to come after
            // BindCombobox. Otherwise it always asks for place 1.
            GetMac();//查询当前赛位的设备数据
            string CHildGearName = _configManager._Appsetings.Get("CHildGearName");
            // Fills Pscmd0025model. InitEvent, and GetMac(int) when the 0029 list has entries,
            // both read the first element of this list, so this call must stay ahead of them.
            Get_EquipmenDataSync();
            // Compares Pscmd0025model[0] with whatever the four Config_ text boxes contain at this
            // point. It therefore comes after Get_EquipmenDataSync, which fills the list, and it
            // sees only the state of those boxes at construction time.
            InitEvent();
            this.Focus();
            // The loading overlay is hidden only after all the synchronous queries above have
            // returned, so it stays up for the whole startup.
            loading.Visibility = Visibility.Hidden;
        }
        /// <summary>
        /// 获取设备上拳重列表、电子护具列表、 
        /// </summary>
        public void Get_EquipmenDataSync() 
        {
            // The place id comes from the "PlaceId" app setting, not from the combo box. The
            // current-hardware record therefore belongs to the configured place even when another
            // place is selected.
            var cmd0025Rsp = CallPlatformClient.CallPlatform(new SerializableCid(0, 25), new cmd0025() { PlaceId = _configManager._Appsetings.Get("PlaceId").ToInt() });
            // A direct cast throws InvalidCastException if Datas holds any other type. A null
            // Datas passes through as null, which InitEvent and GetMac(int) take as no record.
            Pscmd0025model = (List<cmd0025>)cmd0025Rsp.Datas; //获取

        }
        #region 根据场馆查询数据 v1.6.1
        /// <summary>
        /// 根据当前选择的赛位查询设备数据
        /// </summary>
        private void GetMac()
        {
            // The place id is the zero-based combo index plus one: A位 → 1, B位 → 2, C位 → 3, D位 → 4.
            // Moving or adding combo items changes which place is queried.
            var cmd0029Rsp = CallPlatformClient.CallPlatform(new SerializableCid(0, 29), new cmd0029() { PlaceId = placeCombobox.SelectedIndex + 1 });
            // The "as" cast gives null instead of throwing when Datas is not a List<cmd0029>.
            // SearchPlace calls AsEnumerable on this field, so callers depend on it being
            // non-null.
            Pscmd0029model = cmd0029Rsp.Datas as List<cmd0029>;
        }
        #endregion

        /// <summary>
        /// 显示可用提示
        /// </summary>
        private void ShowUsefullTipTotal()
        {

            // The same default captions are set again at the start of ReadListsInfo. If one is
            // changed, the other must change with it, or the captions will differ depending on the
            // path taken.
            blueHeadLabel1.Text = "蓝方头盔";
            // Each caption here goes into a slot's label TextBlock. ReadListsInfo and
            // BindProMessage later overwrite the same property with a record's ChildGearOrderName,
            // so these texts are what a slot shows whenever no record names it.
            blueBodyLabel1.Text = "蓝方拳头";
            redHeadLabel1.Text = "红方头盔";
            redBodyLabel1.Text = "红方拳头";

            // Slot 2 onward repeat slot 1's four captions in the same order: blue head, blue body,
            // red head, red body. SearchHardMac clears the slots and ReadListsInfo fills them in
            // the same order, so the three methods can be compared block by block when a slot is
            // added or renamed.
            blueHeadLabel2.Text = "蓝方头盔";
            blueBodyLabel2.Text = "蓝方拳头";
            redHeadLabel2.Text = "红方头盔";
            redBodyLabel2.Text = "红方拳头";

            blueHeadLabel3.Text = "蓝方头盔";
            blueBodyLabel3.Text = "蓝方拳头";
            redHeadLabel3.Text = "红方头盔";
            redBodyLabel3.Text = "红方拳头";

            blueHeadLabel4.Text = "蓝方头盔";
            blueBodyLabel4.Text = "蓝方拳头";
            redHeadLabel4.Text = "红方头盔";
            redBodyLabel4.Text = "红方拳头";

            // Slots 1 to 6 are the only ones BindProMessage can rename. From slot 7 upward these
            // defaults are replaced only when ReadListsInfo finds a record with the matching order
            // number.
            blueHeadLabel5.Text = "蓝方头盔";
            blueBodyLabel5.Text = "蓝方拳头";
            redHeadLabel5.Text = "红方头盔";
            redBodyLabel5.Text = "红方拳头";

            blueHeadLabel6.Text = "蓝方头盔";
            blueBodyLabel6.Text = "蓝方拳头";
            redHeadLabel6.Text = "红方头盔";
            redBodyLabel6.Text = "红方拳头";

            // Slot 7 is where the order numbering jumps. Its blue head caption is later taken from
            // the record with order 30, not 18, because orders 18 to 29 belong to the red side's
            // slots 1 to 6.
            blueHeadLabel7.Text = "蓝方头盔";
            blueBodyLabel7.Text = "蓝方拳头";
            redHeadLabel7.Text = "红方头盔";
            redBodyLabel7.Text = "红方拳头";

            blueHeadLabel8.Text = "蓝方头盔";
            blueBodyLabel8.Text = "蓝方拳头";
            redHeadLabel8.Text = "红方头盔";
            redBodyLabel8.Text = "红方拳头";

            blueHeadLabel9.Text = "蓝方头盔";
            blueBodyLabel9.Text = "蓝方拳头";
            redHeadLabel9.Text = "红方头盔";
            redBodyLabel9.Text = "红方拳头";

            blueHeadLabel10.Text = "蓝方头盔";
            blueBodyLabel10.Text = "蓝方拳头";
            redHeadLabel10.Text = "红方头盔";
            redBodyLabel10.Text = "红方拳头";

            // Only captions are reset here. The check boxes, addresses and panel visibility of
            // every slot keep their current state, so this method alone does not remove a previous
            // place from the screen.
            blueHeadLabel11.Text = "蓝方头盔";
            blueBodyLabel11.Text = "蓝方拳头";
            redHeadLabel11.Text = "红方头盔";
            redBodyLabel11.Text = "红方拳头";

            blueHeadLabel12.Text = "蓝方头盔";
            blueBodyLabel12.Text = "蓝方拳头";
            redHeadLabel12.Text = "红方头盔";
            redBodyLabel12.Text = "红方拳头";

            blueHeadLabel13.Text = "蓝方头盔";
            blueBodyLabel13.Text = "蓝方拳头";
            redHeadLabel13.Text = "红方头盔";
            redBodyLabel13.Text = "红方拳头";

            blueHeadLabel14.Text = "蓝方头盔";
            blueBodyLabel14.Text = "蓝方拳头";
            redHeadLabel14.Text = "红方头盔";
            redBodyLabel14.Text = "红方拳头";

            blueHeadLabel15.Text = "蓝方头盔";
            blueBodyLabel15.Text = "蓝方拳头";
            redHeadLabel15.Text = "红方头盔";
            redBodyLabel15.Text = "红方拳头";

            blueHeadLabel16.Text = "蓝方头盔";
            blueBodyLabel16.Text = "蓝方拳头";
            redHeadLabel16.Text = "红方头盔";
            redBodyLabel16.Text = "红方拳头";

            blueHeadLabel17.Text = "蓝方头盔";
            blueBodyLabel17.Text = "蓝方拳头";
            redHeadLabel17.Text = "红方头盔";
            redBodyLabel17.Text = "红方拳头";
            blueHeadLabel18.Text = "蓝方头盔";
            blueBodyLabel18.Text = "蓝方拳头";
            redHeadLabel18.Text = "红方头盔";
            redBodyLabel18.Text = "红方拳头";

            blueHeadLabel19.Text = "蓝方头盔";
            blueBodyLabel19.Text = "蓝方拳头";
            redHeadLabel19.Text = "红方头盔";
            redBodyLabel19.Text = "红方拳头";

            blueHeadLabel20.Text = "蓝方头盔";
            blueBodyLabel20.Text = "蓝方拳头";
            redHeadLabel20.Text = "红方头盔";
            redBodyLabel20.Text = "红方拳头";

            // Slot 21 is the last slot any method in this class addresses. A layout with more
            // slots would need another block here, in ClearAllUsefull, in SearchHardMac and in
            // ReadListsInfo, plus four new Click handlers, because nothing walks the controls by a
            // computed name.
            blueHeadLabel21.Text = "蓝方头盔";
            blueBodyLabel21.Text = "蓝方拳头";
            redHeadLabel21.Text = "红方头盔";
            redBodyLabel21.Text = "红方拳头";
        }

        #region 设置电子护具控件
        /// <summary>
        /// 设置电子护具控件全部隐藏
        /// </summary>
        public void ClearAllUsefull()
        {
            // Collapsed removes the whole slot from the wrap panel, unlike the Hidden used for
            // single addresses. Later slots move up to fill the gap.
            blueHeadControl1.Visibility = Visibility.Collapsed;
            // Only the outer slot panels are collapsed. The label, check box and address inside
            // keep their own Visibility, text and check state, so a panel made visible again by
            // ReadListsInfo or BindProMessage shows whatever those controls still hold until they
            // are overwritten.
            blueBodyControl1.Visibility = Visibility.Collapsed;
            redHeadControl1.Visibility = Visibility.Collapsed;
            redBodyControl1.Visibility = Visibility.Collapsed;

            // Within each slot number the order is blue head, blue body, red head, red body,
            // matching the caption blocks in ShowUsefullTipTotal. The order of these assignments
            // has no visible effect, because WPF defers the layout pass until after the method
            // returns.
            blueHeadControl2.Visibility = Visibility.Collapsed;
            blueBodyControl2.Visibility = Visibility.Collapsed;
            redHeadControl2.Visibility = Visibility.Collapsed;
            redBodyControl2.Visibility = Visibility.Collapsed;

            blueHeadControl3.Visibility = Visibility.Collapsed;
            blueBodyControl3.Visibility = Visibility.Collapsed;
            redHeadControl3.Visibility = Visibility.Collapsed;
            redBodyControl3.Visibility = Visibility.Collapsed;

            blueHeadControl4.Visibility = Visibility.Collapsed;
            blueBodyControl4.Visibility = Visibility.Collapsed;
            redHeadControl4.Visibility = Visibility.Collapsed;
            redBodyControl4.Visibility = Visibility.Collapsed;

            blueHeadControl5.Visibility = Visibility.Collapsed;
            blueBodyControl5.Visibility = Visibility.Collapsed;
            redHeadControl5.Visibility = Visibility.Collapsed;
            redBodyControl5.Visibility = Visibility.Collapsed;

            blueHeadControl6.Visibility = Visibility.Collapsed;
            blueBodyControl6.Visibility = Visibility.Collapsed;
            redHeadControl6.Visibility = Visibility.Collapsed;
            redBodyControl6.Visibility = Visibility.Collapsed;

            blueHeadControl7.Visibility = Visibility.Collapsed;
            blueBodyControl7.Visibility = Visibility.Collapsed;
            redHeadControl7.Visibility = Visibility.Collapsed;
            redBodyControl7.Visibility = Visibility.Collapsed;


            blueHeadControl8.Visibility = Visibility.Collapsed;
            blueBodyControl8.Visibility = Visibility.Collapsed;
            redHeadControl8.Visibility = Visibility.Collapsed;
            redBodyControl8.Visibility = Visibility.Collapsed;
            blueHeadControl9.Visibility = Visibility.Collapsed;
            blueBodyControl9.Visibility = Visibility.Collapsed;
            redHeadControl9.Visibility = Visibility.Collapsed;
            redBodyControl9.Visibility = Visibility.Collapsed;
            blueHeadControl10.Visibility = Visibility.Collapsed;
            blueBodyControl10.Visibility = Visibility.Collapsed;
            redHeadControl10.Visibility = Visibility.Collapsed;
            redBodyControl10.Visibility = Visibility.Collapsed;
            blueHeadControl11.Visibility = Visibility.Collapsed;
            blueBodyControl11.Visibility = Visibility.Collapsed;
            redHeadControl11.Visibility = Visibility.Collapsed;
            redBodyControl11.Visibility = Visibility.Collapsed;

            blueHeadControl12.Visibility = Visibility.Collapsed;
            blueBodyControl12.Visibility = Visibility.Collapsed;
            redHeadControl12.Visibility = Visibility.Collapsed;
            redBodyControl12.Visibility = Visibility.Collapsed;
            blueHeadControl13.Visibility = Visibility.Collapsed;
            blueBodyControl13.Visibility = Visibility.Collapsed;
            redHeadControl13.Visibility = Visibility.Collapsed;
            redBodyControl13.Visibility = Visibility.Collapsed;
            blueHeadControl14.Visibility = Visibility.Collapsed;
            blueBodyControl14.Visibility = Visibility.Collapsed;
            redHeadControl14.Visibility = Visibility.Collapsed;
            redBodyControl14.Visibility = Visibility.Collapsed;
            blueHeadControl15.Visibility = Visibility.Collapsed;
            blueBodyControl15.Visibility = Visibility.Collapsed;
            redHeadControl15.Visibility = Visibility.Collapsed;
            redBodyControl15.Visibility = Visibility.Collapsed;


            // In this class, calling this method before a load is the only way to drop a slot that
            // the previous place showed and the new place does not. The loaders switch panels to
            // Visible and never back.
            blueHeadControl16.Visibility = Visibility.Collapsed;
            blueBodyControl16.Visibility = Visibility.Collapsed;
            redHeadControl16.Visibility = Visibility.Collapsed;
            redBodyControl16.Visibility = Visibility.Collapsed;
            blueHeadControl17.Visibility = Visibility.Collapsed;
            blueBodyControl17.Visibility = Visibility.Collapsed;
            redHeadControl17.Visibility = Visibility.Collapsed;
            redBodyControl17.Visibility = Visibility.Collapsed;
            blueHeadControl18.Visibility = Visibility.Collapsed;
            blueBodyControl18.Visibility = Visibility.Collapsed;
            redHeadControl18.Visibility = Visibility.Collapsed;
            redBodyControl18.Visibility = Visibility.Collapsed;


            blueHeadControl19.Visibility = Visibility.Collapsed;
            blueBodyControl19.Visibility = Visibility.Collapsed;
            redHeadControl19.Visibility = Visibility.Collapsed;
            redBodyControl19.Visibility = Visibility.Collapsed;
            blueHeadControl20.Visibility = Visibility.Collapsed;
            blueBodyControl20.Visibility = Visibility.Collapsed;
            redHeadControl20.Visibility = Visibility.Collapsed;
            redBodyControl20.Visibility = Visibility.Collapsed;
            blueHeadControl21.Visibility = Visibility.Collapsed;
            blueBodyControl21.Visibility = Visibility.Collapsed;
            redHeadControl21.Visibility = Visibility.Collapsed;
            redBodyControl21.Visibility = Visibility.Collapsed;
        }
        #endregion

        #region 赛位发生变化


        /// <summary>
        /// 赛位下拉选择时间
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PlaceCombobox_Changed(object sender, SelectionChangedEventArgs e)
        {

            // The place id is chosen by the text shown in the box. Any item other than the four
            // listed matches no case and leaves the display as it was.
            switch (placeCombobox.SelectionBoxItem.ToString())
            {
                // Each case passes the place id as a string. SearchHardMac accepts only "1" to "4"
                // and parses the id back to int for SearchPlace, so a new combo item needs a case
                // here, in SearchHardMac, in SearchPlace, in BindCombobox and in
                // ExcelButton_Click.
                case "A位":
                    SearchHardMac("1");
                    break;
                // Worked trace for B位: "2" goes to SearchHardMac, which unticks and empties all 21
                // slots of every position. SearchPlace(2) then keeps only the cached records whose
                // PlaceId is 2, and ReadListsInfo fills the slots from them.
                case "B位":
                    SearchHardMac("2");
                    break;
                case "C位":
                    SearchHardMac("3");
                    break;
                // D位 is the last mapped item. The same four texts appear in BindCombobox and
                // ExcelButton_Click, which map them to a combo index and to an int id.
                case "D位":
                    SearchHardMac("4");
                    break;
            }
        }

        /// <summary>
        /// 绑定场馆
        /// </summary>
        private void BindCombobox()
        {
            // Maps the stored "PlaceName" setting to a combo index. An absent or unrecognised name
            // matches no case, so the index set earlier in the constructor (0, A位) stays.
            switch (_configManager._Appsetings.Get("PlaceName"))
            {
                // Index 0 is also what the constructor set just before, so when the stored setting
                // is A位 this assignment changes nothing and raises no second SelectionChanged.
                case "A位":
                    placeCombobox.SelectedIndex = 0;
                    break;
                // B位 gives index 1. GetMac adds one to the index, so the query asks for place 2,
                // the same id PlaceCombobox_Changed derives from the text B位. Both mappings depend
                // on the order of the items in the combo box.
                case "B位":
                    placeCombobox.SelectedIndex = 1;
                    break;
                case "C位":
                    placeCombobox.SelectedIndex = 2;
                    break;
                // D位 gives index 3, which becomes place id 4 both in GetMac and in
                // PlaceCombobox_Changed. An unrecognised setting leaves whatever index is already
                // selected.
                case "D位":
                    placeCombobox.SelectedIndex = 3;
                    break;
            }
        }

        /// <summary>
        /// 根据ID更改赛位
        /// </summary>
        /// <param name="Id"></param>
        private void SearchHardMac(string Id)
        {
            // Ids are the strings "1" to "4". Any other string does nothing.
            switch (Id)
            {
                // For every place, every check box is unticked and every address cleared before
                // loading, so addresses from a previously shown place do not stay on screen for
                // slots the new place does not fill.
                case "1":
                // The four ids fall through to one shared body. The id matters only at the end,
                // where it is parsed and handed to SearchPlace, so the clearing below is identical
                // for every place.
                case "2":
                case "3":
                case "4":
                    //所有（蓝方）
                    blueHeadCheckBox1.IsChecked = false;
                    // After each block a slot's address text is empty and its box unticked. A slot
                    // that the next load skips therefore shows an empty address rather than the
                    // previous place's value, even if its address TextBlock is still Visible.
                    blueBodyCheckBox1.IsChecked = false;
                    redHeadCheckBox1.IsChecked = false;
                    redBodyCheckBox1.IsChecked = false;
                    blueHeadTextBox1.Text = "";
                    blueBodyTextBox1.Text = "";
                    redHeadTextBox1.Text = "";
                    redBodyTextBox1.Text = "";
                    //加载蓝方红方第一位
                    blueHeadCheckBox2.IsChecked = false;
                    blueBodyCheckBox2.IsChecked = false;
                    redHeadCheckBox2.IsChecked = false;
                    redBodyCheckBox2.IsChecked = false;
                    blueHeadTextBox2.Text = "";
                    blueBodyTextBox2.Text = "";
                    redHeadTextBox2.Text = "";
                    redBodyTextBox2.Text = "";
                    //加载蓝方红方第二位
                    blueHeadCheckBox3.IsChecked = false;
                    blueBodyCheckBox3.IsChecked = false;
                    redHeadCheckBox3.IsChecked = false;
                    redBodyCheckBox3.IsChecked = false;
                    blueHeadTextBox3.Text = "";
                    blueBodyTextBox3.Text = "";
                    redHeadTextBox3.Text = "";
                    redBodyTextBox3.Text = "";
                    //加载蓝方红方第三位
                    blueHeadCheckBox4.IsChecked = false;
                    blueBodyCheckBox4.IsChecked = false;
                    redHeadCheckBox4.IsChecked = false;
                    redBodyCheckBox4.IsChecked = false;
                    blueHeadTextBox4.Text = "";
                    blueBodyTextBox4.Text = "";
                    redHeadTextBox4.Text = "";
                    redBodyTextBox4.Text = "";
                    //加载蓝方红方第四位
                    blueHeadCheckBox5.IsChecked = false;
                    blueBodyCheckBox5.IsChecked = false;
                    redHeadCheckBox5.IsChecked = false;
                    redBodyCheckBox5.IsChecked = false;
                    blueHeadTextBox5.Text = "";
                    blueBodyTextBox5.Text = "";
                    redHeadTextBox5.Text = "";
                    redBodyTextBox5.Text = "";
                    //加载蓝方红方第五位
                    blueHeadCheckBox6.IsChecked = false;
                    blueBodyCheckBox6.IsChecked = false;
                    redHeadCheckBox6.IsChecked = false;
                    redBodyCheckBox6.IsChecked = false;
                    blueHeadTextBox6.Text = "";
                    blueBodyTextBox6.Text = "";
                    redHeadTextBox6.Text = "";
                    redBodyTextBox6.Text = "";
                    //加载蓝方红方第六位
                    blueHeadCheckBox7.IsChecked = false;
                    blueBodyCheckBox7.IsChecked = false;
                    redHeadCheckBox7.IsChecked = false;
                    redBodyCheckBox7.IsChecked = false;
                    blueHeadTextBox7.Text = "";
                    blueBodyTextBox7.Text = "";
                    redHeadTextBox7.Text = "";
                    redBodyTextBox7.Text = "";
                    //加载蓝方红方第七位
                    blueHeadCheckBox8.IsChecked = false;
                    blueBodyCheckBox8.IsChecked = false;
                    redHeadCheckBox8.IsChecked = false;
                    redBodyCheckBox8.IsChecked = false;
                    blueHeadTextBox8.Text = "";
                    blueBodyTextBox8.Text = "";
                    redHeadTextBox8.Text = "";
                    redBodyTextBox8.Text = "";
                    //加载蓝方红方第八位
                    blueHeadCheckBox9.IsChecked = false;
                    blueBodyCheckBox9.IsChecked = false;
                    redHeadCheckBox9.IsChecked = false;
                    redBodyCheckBox9.IsChecked = false;
                    blueHeadTextBox9.Text = "";
                    blueBodyTextBox9.Text = "";
                    redHeadTextBox9.Text = "";
                    redBodyTextBox9.Text = "";
                    //加载蓝方红方第九位
                    blueHeadCheckBox10.IsChecked = false;
                    blueBodyCheckBox10.IsChecked = false;
                    redHeadCheckBox10.IsChecked = false;
                    redBodyCheckBox10.IsChecked = false;
                    blueHeadTextBox10.Text = "";
                    blueBodyTextBox10.Text = "";
                    redHeadTextBox10.Text = "";
                    redBodyTextBox10.Text = "";
                    //加载蓝方红方第十位
                    blueHeadCheckBox11.IsChecked = false;
                    blueBodyCheckBox11.IsChecked = false;
                    redHeadCheckBox11.IsChecked = false;
                    redBodyCheckBox11.IsChecked = false;
                    blueHeadTextBox11.Text = "";
                    blueBodyTextBox11.Text = "";
                    redHeadTextBox11.Text = "";
                    redBodyTextBox11.Text = "";
                    //加载蓝方红方第十一位
                    blueHeadCheckBox12.IsChecked = false;
                    blueBodyCheckBox12.IsChecked = false;
                    redHeadCheckBox12.IsChecked = false;
                    redBodyCheckBox12.IsChecked = false;
                    blueHeadTextBox12.Text = "";
                    blueBodyTextBox12.Text = "";
                    redHeadTextBox12.Text = "";
                    redBodyTextBox12.Text = "";
                    blueHeadCheckBox13.IsChecked = false;
                    blueBodyCheckBox13.IsChecked = false;
                    redHeadCheckBox13.IsChecked = false;
                    redBodyCheckBox13.IsChecked = false;
                    blueHeadTextBox13.Text = "";
                    blueBodyTextBox13.Text = "";
                    redHeadTextBox13.Text = "";
                    redBodyTextBox13.Text = "";
                    blueHeadCheckBox14.IsChecked = false;
                    blueBodyCheckBox14.IsChecked = false;
                    redHeadCheckBox14.IsChecked = false;
                    redBodyCheckBox14.IsChecked = false;
                    blueHeadTextBox14.Text = "";
                    blueBodyTextBox14.Text = "";
                    redHeadTextBox14.Text = "";
                    redBodyTextBox14.Text = "";
                    blueHeadCheckBox15.IsChecked = false;
                    blueBodyCheckBox15.IsChecked = false;
                    redHeadCheckBox15.IsChecked = false;
                    redBodyCheckBox15.IsChecked = false;
                    blueHeadTextBox15.Text = "";
                    blueBodyTextBox15.Text = "";
                    redHeadTextBox15.Text = "";
                    redBodyTextBox15.Text = "";
                    blueHeadCheckBox16.IsChecked = false;
                    blueBodyCheckBox16.IsChecked = false;
                    redHeadCheckBox16.IsChecked = false;
                    redBodyCheckBox16.IsChecked = false;
                    blueHeadTextBox16.Text = "";
                    blueBodyTextBox16.Text = "";
                    redHeadTextBox16.Text = "";
                    redBodyTextBox16.Text = "";
                    blueHeadCheckBox17.IsChecked = false;
                    blueBodyCheckBox17.IsChecked = false;
                    redHeadCheckBox17.IsChecked = false;
                    redBodyCheckBox17.IsChecked = false;
                    blueHeadTextBox17.Text = "";
                    blueBodyTextBox17.Text = "";
                    redHeadTextBox17.Text = "";
                    redBodyTextBox17.Text = "";
                    blueHeadCheckBox18.IsChecked = false;
                    blueBodyCheckBox18.IsChecked = false;
                    redHeadCheckBox18.IsChecked = false;
                    redBodyCheckBox18.IsChecked = false;
                    blueHeadTextBox18.Text = "";
                    blueBodyTextBox18.Text = "";
                    redHeadTextBox18.Text = "";
                    redBodyTextBox18.Text = "";
                    blueHeadCheckBox19.IsChecked = false;
                    blueBodyCheckBox19.IsChecked = false;
                    redHeadCheckBox19.IsChecked = false;
                    redBodyCheckBox19.IsChecked = false;
                    blueHeadTextBox19.Text = "";
                    blueBodyTextBox19.Text = "";
                    redHeadTextBox19.Text = "";
                    redBodyTextBox19.Text = "";
                    blueHeadCheckBox20.IsChecked = false;
                    blueBodyCheckBox20.IsChecked = false;
                    redHeadCheckBox20.IsChecked = false;
                    redBodyCheckBox20.IsChecked = false;
                    blueHeadTextBox20.Text = "";
                    blueBodyTextBox20.Text = "";
                    redHeadTextBox20.Text = "";
                    redBodyTextBox20.Text = "";
                    // Slot 21 is cleared last. It is the highest slot ReadListsInfo can fill, with
                    // orders 58, 59, 90 and 91 for blue head, blue body, red head and red body.
                    blueHeadCheckBox21.IsChecked = false;
                    blueBodyCheckBox21.IsChecked = false;
                    redHeadCheckBox21.IsChecked = false;
                    redBodyCheckBox21.IsChecked = false;
                    blueHeadTextBox21.Text = "";
                    blueBodyTextBox21.Text = "";
                    redHeadTextBox21.Text = "";
                    redBodyTextBox21.Text = "";
                    //首先根据场馆分类
                    SearchPlace(int.Parse(Id));
                    break;
            }
        }

        #endregion
        #region 复选框点击事件
        /// <summary>
        /// 蓝方头盔复选框点击
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void blueHeadCheckBox1_Click(object sender, RoutedEventArgs e)
        {
            // IsChecked is a nullable bool. Only true shows the address; false and the
            // indeterminate null both hide it.
            if (blueHeadCheckBox1.IsChecked == true)
            {
                // Showing the address does not change its text. What appears is either the Mac
                // value written by ReadListsInfo or the empty string left by SearchHardMac.
                blueHeadTextBox1.Visibility = Visibility.Visible;
            }
            else
            {
                // Hidden, not Collapsed, keeps the address's space in the layout, so the slots in
                // the wrap panel do not move when an address is hidden.
                blueHeadTextBox1.Visibility = Visibility.Hidden;
            }
        }
        /// <summary>
        /// 蓝方身体复选框点击
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void blueBodyCheckBox1_Click(object sender, RoutedEventArgs e)
        {
            // The handler reads blueBodyCheckBox1 by field name and ignores sender, so it always
            // acts on slot 1's blue body address, whichever control raised the event.
            if (blueBodyCheckBox1.IsChecked == true)
            {
                blueBodyTextBox1.Visibility = Visibility.Visible;
            }
            else
            {
                blueBodyTextBox1.Visibility = Visibility.Hidden;
            }
        }
        /// <summary>
        /// 红方头盔复选框点击
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void redHeadCheckBox1_Click(object sender, RoutedEventArgs e)
        {
            // Only the address TextBlock changes. The slot panel, its caption and the check state
            // set by the loaders are left alone, so unticking a box never removes a slot from the
            // layout.
            if (redHeadCheckBox1.IsChecked == true)
            {
                redHeadTextBox1.Visibility = Visibility.Visible;
            }
            else
            {
                redHeadTextBox1.Visibility = Visibility.Hidden;
            }
        }
        /// <summary>
        /// 红方身体复选框点击
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void redBodyCheckBox1_Click(object sender, RoutedEventArgs e)
        {
            // WPF toggles IsChecked before it raises Click, so the handler sees the new state. A
            // box ticked by ReadListsInfo becomes false on the first click, and the address is
            // hidden.
            if (redBodyCheckBox1.IsChecked == true)
            {
                redBodyTextBox1.Visibility = Visibility.Visible;
            }
            else
            {
                redBodyTextBox1.Visibility = Visibility.Hidden;
            }
        }

        /// <summary>
        /// Same show/hide rule as slot 1. Each slot's handler changes only its own address
        /// TextBlock.
        /// </summary>
        private void blueHeadCheckBox2_Click(object sender, RoutedEventArgs e)
        {
            if (blueHeadCheckBox2.IsChecked == true)
            {
                blueHeadTextBox2.Visibility = Visibility.Visible;
            }
            else
            {
                blueHeadTextBox2.Visibility = Visibility.Hidden;
            }
        }

        /// <summary>
        /// The address text stays in the control while it is hidden, so ticking the box again shows
        /// the same value without reloading the place.
        /// </summary>
        private void blueBodyCheckBox2_Click(object sender, RoutedEventArgs e)
        {
            if (blueBodyCheckBox2.IsChecked == true)
            {
                blueBodyTextBox2.Visibility = Visibility.Visible;
            }
            else
            {
                blueBodyTextBox2.Visibility = Visibility.Hidden;
            }
        }

        /// <summary>
        /// Red head slot 2 is filled from order 20 in ReadListsInfo. This handler only governs
        /// whether that record's address is displayed, not whether the record is loaded.
        /// </summary>
        private void redHeadCheckBox2_Click(object sender, RoutedEventArgs e)
        {
            if (redHeadCheckBox2.IsChecked == true)
            {
                redHeadTextBox2.Visibility = Visibility.Visible;
            }
            else
            {
                redHeadTextBox2.Visibility = Visibility.Hidden;
            }
        }

        private void redBodyCheckBox2_Click(object sender, RoutedEventArgs e)
        {
            if (redBodyCheckBox2.IsChecked == true)
            {
                redBodyTextBox2.Visibility = Visibility.Visible;
            }
            else
            {
                redBodyTextBox2.Visibility = Visibility.Hidden;
            }
        }

        /// <summary>
        /// The handlers for slots 3 to 21 differ only in the slot number of the controls they name.
        /// None of them uses sender, so each slot needs its own method and its own Click wiring.
        /// </summary>
        private void blueHeadCheckBox3_Click(object sender, RoutedEventArgs e)
        {
            if (blueHeadCheckBox3.IsChecked == true)
            {
                blueHeadTextBox3.Visibility = Visibility.Visible;
            }
            else
            {
                blueHeadTextBox3.Visibility = Visibility.Hidden;
            }
        }

        private void blueBodyCheckBox3_Click(object sender, RoutedEventArgs e)
        {
            if (blueBodyCheckBox3.IsChecked == true)
            {
                blueBodyTextBox3.Visibility = Visibility.Visible;
            }
            else
            {
                blueBodyTextBox3.Visibility = Visibility.Hidden;
            }
        }

        private void redHeadCheckBox3_Click(object sender, RoutedEventArgs e)
        {
            if (redHeadCheckBox3.IsChecked == true)
            {
                redHeadTextBox3.Visibility = Visibility.Visible;
            }
            else
            {
                redHeadTextBox3.Visibility = Visibility.Hidden;
            }
        }

        private void redBodyCheckBox3_Click(object sender, RoutedEventArgs e)
        {
            if (redBodyCheckBox3.IsChecked == true)
            {
                redBodyTextBox3.Visibility = Visibility.Visible;
            }
            else
            {
                redBodyTextBox3.Visibility = Visibility.Hidden;
            }
        }

        /// <summary>
        /// Blue head slot 4 shows the record with order 12 (6 + 2×3). The shared suffix 4 in the
        /// check box and TextBlock names is the only link between them and this method.
        /// </summary>
        private void blueHeadCheckBox4_Click(object sender, RoutedEventArgs e)
        {
            if (blueHeadCheckBox4.IsChecked == true)
            {
                blueHeadTextBox4.Visibility = Visibility.Visible;
            }
            else
            {
                blueHeadTextBox4.Visibility = Visibility.Hidden;
            }
        }

        private void blueBodyCheckBox4_Click(object sender, RoutedEventArgs e)
        {
            if (blueBodyCheckBox4.IsChecked == true)
            {
                blueBodyTextBox4.Visibility = Visibility.Visible;
            }
            else
            {
                blueBodyTextBox4.Visibility = Visibility.Hidden;
            }
        }

        private void redHeadCheckBox4_Click(object sender, RoutedEventArgs e)
        {
            if (redHeadCheckBox4.IsChecked == true)
            {
                redHeadTextBox4.Visibility = Visibility.Visible;
            }
            else
            {
                redHeadTextBox4.Visibility = Visibility.Hidden;
            }
        }

        private void redBodyCheckBox4_Click(object sender, RoutedEventArgs e)
        {
            if (redBodyCheckBox4.IsChecked == true)
            {
                redBodyTextBox4.Visibility = Visibility.Visible;
            }
            else
            {
                redBodyTextBox4.Visibility = Visibility.Hidden;
            }
        }

        private void blueHeadCheckBox5_Click(object sender, RoutedEventArgs e)
        {
            if (blueHeadCheckBox5.IsChecked == true)
            {
                blueHeadTextBox5.Visibility = Visibility.Visible;
            }
            else
            {
                blueHeadTextBox5.Visibility = Visibility.Hidden;
            }
        }

        private void blueBodyCheckBox5_Click(object sender, RoutedEventArgs e)
        {
            if (blueBodyCheckBox5.IsChecked == true)
            {
                blueBodyTextBox5.Visibility = Visibility.Visible;
            }
            else
            {
                blueBodyTextBox5.Visibility = Visibility.Hidden;
            }
        }

        private void redHeadCheckBox5_Click(object sender, RoutedEventArgs e)
        {
            if (redHeadCheckBox5.IsChecked == true)
            {
                redHeadTextBox5.Visibility = Visibility.Visible;
            }
            else
            {
                redHeadTextBox5.Visibility = Visibility.Hidden;
            }
        }

        private void redBodyCheckBox5_Click(object sender, RoutedEventArgs e)
        {
            if (redBodyCheckBox5.IsChecked == true)
            {
                redBodyTextBox5.Visibility = Visibility.Visible;
            }
            else
            {
                redBodyTextBox5.Visibility = Visibility.Hidden;
            }
        }

        /// <summary>
        /// Blue head slot 6 is the last blue head slot BindProMessage can show. This handler works
        /// the same whether the slot was opened by that method or by ReadListsInfo.
        /// </summary>
        private void blueHeadCheckBox6_Click(object sender, RoutedEventArgs e)
        {
            if (blueHeadCheckBox6.IsChecked == true)
            {
                blueHeadTextBox6.Visibility = Visibility.Visible;
            }
            else
            {
                blueHeadTextBox6.Visibility = Visibility.Hidden;
            }
        }

        private void blueBodyCheckBox6_Click(object sender, RoutedEventArgs e)
        {
            if (blueBodyCheckBox6.IsChecked == true)
            {
                blueBodyTextBox6.Visibility = Visibility.Visible;
            }
            else
            {
                blueBodyTextBox6.Visibility = Visibility.Hidden;
            }
        }

        private void redHeadCheckBox6_Click(object sender, RoutedEventArgs e)
        {
            if (redHeadCheckBox6.IsChecked == true)
            {
                redHeadTextBox6.Visibility = Visibility.Visible;
            }
            else
            {
                redHeadTextBox6.Visibility = Visibility.Hidden;
            }
        }

        private void redBodyCheckBox6_Click(object sender, RoutedEventArgs e)
        {
            if (redBodyCheckBox6.IsChecked == true)
            {
                redBodyTextBox6.Visibility = Visibility.Visible;
            }
            else
            {
                redBodyTextBox6.Visibility = Visibility.Hidden;
            }
        }

        /// <summary>
        /// Slot 7 is the first slot that only ReadListsInfo fills, from blue head order 30. Until a
        /// place with that record is loaded, the panel stays as it was.
        /// </summary>
        private void blueHeadCheckBox7_Click(object sender, RoutedEventArgs e)
        {
            if (blueHeadCheckBox7.IsChecked == true)
            {
                blueHeadTextBox7.Visibility = Visibility.Visible;
            }
            else
            {
                blueHeadTextBox7.Visibility = Visibility.Hidden;
            }
        }

        private void blueBodyCheckBox7_Click(object sender, RoutedEventArgs e)
        {
            if (blueBodyCheckBox7.IsChecked == true)
            {
                blueBodyTextBox7.Visibility = Visibility.Visible;
            }
            else
            {
                blueBodyTextBox7.Visibility = Visibility.Hidden;
            }
        }

        private void redHeadCheckBox7_Click(object sender, RoutedEventArgs e)
        {
            if (redHeadCheckBox7.IsChecked == true)
            {
                redHeadTextBox7.Visibility = Visibility.Visible;
            }
            else
            {
                redHeadTextBox7.Visibility = Visibility.Hidden;
            }
        }

        private void redBodyCheckBox7_Click(object sender, RoutedEventArgs e)
        {
            if (redBodyCheckBox7.IsChecked == true)
            {
                redBodyTextBox7.Visibility = Visibility.Visible;
            }
            else
            {
                redBodyTextBox7.Visibility = Visibility.Hidden;
            }
        }

        /// <summary>
        /// Clicking while the address is empty, as after SearchHardMac for a slot the new place did
        /// not fill, shows an empty TextBlock. The handler never looks at the text.
        /// </summary>
        private void blueHeadCheckBox8_Click(object sender, RoutedEventArgs e)
        {
            if (blueHeadCheckBox8.IsChecked == true)
            {
                blueHeadTextBox8.Visibility = Visibility.Visible;
            }
            else
            {
                blueHeadTextBox8.Visibility = Visibility.Hidden;
            }
        }

        private void blueBodyCheckBox8_Click(object sender, RoutedEventArgs e)
        {
            if (blueBodyCheckBox8.IsChecked == true)
            {
                blueBodyTextBox8.Visibility = Visibility.Visible;
            }
            else
            {
                blueBodyTextBox8.Visibility = Visibility.Hidden;
            }
        }

        private void redHeadCheckBox8_Click(object sender, RoutedEventArgs e)
        {
            if (redHeadCheckBox8.IsChecked == true)
            {
                redHeadTextBox8.Visibility = Visibility.Visible;
            }
            else
            {
                redHeadTextBox8.Visibility = Visibility.Hidden;
            }
        }

        private void redBodyCheckBox8_Click(object sender, RoutedEventArgs e)
        {
            if (redBodyCheckBox8.IsChecked == true)
            {
                redBodyTextBox8.Visibility = Visibility.Visible;
            }
            else
            {
                redBodyTextBox8.Visibility = Visibility.Hidden;
            }
        }

        private void blueHeadCheckBox9_Click(object sender, RoutedEventArgs e)
        {
            if (blueHeadCheckBox9.IsChecked == true)
            {
                blueHeadTextBox9.Visibility = Visibility.Visible;
            }
            else
            {
                blueHeadTextBox9.Visibility = Visibility.Hidden;
            }
        }

        private void blueBodyCheckBox9_Click(object sender, RoutedEventArgs e)
        {
            if (blueBodyCheckBox9.IsChecked == true)
            {
                blueBodyTextBox9.Visibility = Visibility.Visible;
            }
            else
            {
                blueBodyTextBox9.Visibility = Visibility.Hidden;
            }
        }

        private void redHeadCheckBox9_Click(object sender, RoutedEventArgs e)
        {
            if (redHeadCheckBox9.IsChecked == true)
            {
                redHeadTextBox9.Visibility = Visibility.Visible;
            }
            else
            {
                redHeadTextBox9.Visibility = Visibility.Hidden;
            }
        }

        private void redBodyCheckBox9_Click(object sender, RoutedEventArgs e)
        {
            if (redBodyCheckBox9.IsChecked == true)
            {
                redBodyTextBox9.Visibility = Visibility.Visible;
            }
            else
            {
                redBodyTextBox9.Visibility = Visibility.Hidden;
            }
        }

        private void blueHeadCheckBox10_Click(object sender, RoutedEventArgs e)
        {
            if (blueHeadCheckBox10.IsChecked == true)
            {
                blueHeadTextBox10.Visibility = Visibility.Visible;
            }
            else
            {
                blueHeadTextBox10.Visibility = Visibility.Hidden;
            }
        }

        private void blueBodyCheckBox10_Click(object sender, RoutedEventArgs e)
        {
            if (blueBodyCheckBox10.IsChecked == true)
            {
                blueBodyTextBox10.Visibility = Visibility.Visible;
            }
            else
            {
                blueBodyTextBox10.Visibility = Visibility.Hidden;
            }
        }

        private void redHeadCheckBox10_Click(object sender, RoutedEventArgs e)
        {
            if (redHeadCheckBox10.IsChecked == true)
            {
                redHeadTextBox10.Visibility = Visibility.Visible;
            }
            else
            {
                redHeadTextBox10.Visibility = Visibility.Hidden;
            }
        }

        private void redBodyCheckBox10_Click(object sender, RoutedEventArgs e)
        {
            if (redBodyCheckBox10.IsChecked == true)
            {
                redBodyTextBox10.Visibility = Visibility.Visible;
            }
            else
            {
                redBodyTextBox10.Visibility = Visibility.Hidden;
            }
        }

        /// <summary>
        /// The result depends only on this box's IsChecked at the moment of the click. Slots are
        /// not linked, so ticking blue head 11 does not affect blue body 11 or the red side.
        /// </summary>
        private void blueHeadCheckBox11_Click(object sender, RoutedEventArgs e)
        {
            if (blueHeadCheckBox11.IsChecked == true)
            {
                blueHeadTextBox11.Visibility = Visibility.Visible;
            }
            else
            {
                blueHeadTextBox11.Visibility = Visibility.Hidden;
            }
        }

        private void blueBodyCheckBox11_Click(object sender, RoutedEventArgs e)
        {
            if (blueBodyCheckBox11.IsChecked == true)
            {
                blueBodyTextBox11.Visibility = Visibility.Visible;
            }
            else
            {
                blueBodyTextBox11.Visibility = Visibility.Hidden;
            }
        }

        private void redHeadCheckBox11_Click(object sender, RoutedEventArgs e)
        {
            if (redHeadCheckBox11.IsChecked == true)
            {
                redHeadTextBox11.Visibility = Visibility.Visible;
            }
            else
            {
                redHeadTextBox11.Visibility = Visibility.Hidden;
            }
        }

        private void redBodyCheckBox11_Click(object sender, RoutedEventArgs e)
        {
            if (redBodyCheckBox11.IsChecked == true)
            {
                redBodyTextBox11.Visibility = Visibility.Visible;
            }
            else
            {
                redBodyTextBox11.Visibility = Visibility.Hidden;
            }
        }

        private void blueHeadCheckBox12_Click(object sender, RoutedEventArgs e)
        {
            if (blueHeadCheckBox12.IsChecked == true)
            {
                blueHeadTextBox12.Visibility = Visibility.Visible;
            }
            else
            {
                blueHeadTextBox12.Visibility = Visibility.Hidden;
            }
        }

        private void blueBodyCheckBox12_Click(object sender, RoutedEventArgs e)
        {
            if (blueBodyCheckBox12.IsChecked == true)
            {
                blueBodyTextBox12.Visibility = Visibility.Visible;
            }
            else
            {
                blueBodyTextBox12.Visibility = Visibility.Hidden;
            }
        }

        private void redHeadCheckBox12_Click(object sender, RoutedEventArgs e)
        {
            if (redHeadCheckBox12.IsChecked == true)
            {
                redHeadTextBox12.Visibility = Visibility.Visible;
            }
            else
            {
                redHeadTextBox12.Visibility = Visibility.Hidden;
            }
        }

        private void redBodyCheckBox12_Click(object sender, RoutedEventArgs e)
        {
            if (redBodyCheckBox12.IsChecked == true)
            {
                redBodyTextBox12.Visibility = Visibility.Visible;
            }
            else
            {
                redBodyTextBox12.Visibility = Visibility.Hidden;
            }
        }

        private void blueHeadCheckBox13_Click(object sender, RoutedEventArgs e)
        {
            if (blueHeadCheckBox13.IsChecked == true)
            {
                blueHeadTextBox13.Visibility = Visibility.Visible;
            }
            else
            {
                blueHeadTextBox13.Visibility = Visibility.Hidden;
            }
        }

        private void blueBodyCheckBox13_Click(object sender, RoutedEventArgs e)
        {
            if (blueBodyCheckBox13.IsChecked == true)
            {
                blueBodyTextBox13.Visibility = Visibility.Visible;
            }
            else
            {
                blueBodyTextBox13.Visibility = Visibility.Hidden;
            }
        }

        private void redHeadCheckBox13_Click(object sender, RoutedEventArgs e)
        {
            if (redHeadCheckBox13.IsChecked == true)
            {
                redHeadTextBox13.Visibility = Visibility.Visible;
            }
            else
            {
                redHeadTextBox13.Visibility = Visibility.Hidden;
            }
        }

        private void redBodyCheckBox13_Click(object sender, RoutedEventArgs e)
        {
            if (redBodyCheckBox13.IsChecked == true)
            {
                redBodyTextBox13.Visibility = Visibility.Visible;
            }
            else
            {
                redBodyTextBox13.Visibility = Visibility.Hidden;
            }
        }

        private void blueHeadCheckBox14_Click(object sender, RoutedEventArgs e)
        {
            if (blueHeadCheckBox14.IsChecked == true)
            {
                blueHeadTextBox14.Visibility = Visibility.Visible;
            }
            else
            {
                blueHeadTextBox14.Visibility = Visibility.Hidden;
            }
        }

        private void blueBodyCheckBox14_Click(object sender, RoutedEventArgs e)
        {
            if (blueBodyCheckBox14.IsChecked == true)
            {
                blueBodyTextBox14.Visibility = Visibility.Visible;
            }
            else
            {
                blueBodyTextBox14.Visibility = Visibility.Hidden;
            }
        }

        private void redHeadCheckBox14_Click(object sender, RoutedEventArgs e)
        {
            if (redHeadCheckBox14.IsChecked == true)
            {
                redHeadTextBox14.Visibility = Visibility.Visible;
            }
            else
            {
                redHeadTextBox14.Visibility = Visibility.Hidden;
            }
        }

        private void redBodyCheckBox14_Click(object sender, RoutedEventArgs e)
        {
            if (redBodyCheckBox14.IsChecked == true)
            {
                redBodyTextBox14.Visibility = Visibility.Visible;
            }
            else
            {
                redBodyTextBox14.Visibility = Visibility.Hidden;
            }
        }

        private void blueHeadCheckBox15_Click(object sender, RoutedEventArgs e)
        {
            if (blueHeadCheckBox15.IsChecked == true)
            {
                blueHeadTextBox15.Visibility = Visibility.Visible;
            }
            else
            {
                blueHeadTextBox15.Visibility = Visibility.Hidden;
            }
        }

        private void blueBodyCheckBox15_Click(object sender, RoutedEventArgs e)
        {
            if (blueBodyCheckBox15.IsChecked == true)
            {
                blueBodyTextBox15.Visibility = Visibility.Visible;
            }
            else
            {
                blueBodyTextBox15.Visibility = Visibility.Hidden;
            }
        }

        private void redHeadCheckBox15_Click(object sender, RoutedEventArgs e)
        {
            if (redHeadCheckBox15.IsChecked == true)
            {
                redHeadTextBox15.Visibility = Visibility.Visible;
            }
            else
            {
                redHeadTextBox15.Visibility = Visibility.Hidden;
            }
        }

        private void redBodyCheckBox15_Click(object sender, RoutedEventArgs e)
        {
            if (redBodyCheckBox15.IsChecked == true)
            {
                redBodyTextBox15.Visibility = Visibility.Visible;
            }
            else
            {
                redBodyTextBox15.Visibility = Visibility.Hidden;
            }
        }

        private void blueHeadCheckBox16_Click(object sender, RoutedEventArgs e)
        {
            if (blueHeadCheckBox16.IsChecked == true)
            {
                blueHeadTextBox16.Visibility = Visibility.Visible;
            }
            else
            {
                blueHeadTextBox16.Visibility = Visibility.Hidden;
            }
        }

        private void blueBodyCheckBox16_Click(object sender, RoutedEventArgs e)
        {
            if (blueBodyCheckBox16.IsChecked == true)
            {
                blueBodyTextBox16.Visibility = Visibility.Visible;
            }
            else
            {
                blueBodyTextBox16.Visibility = Visibility.Hidden;
            }
        }

        private void redHeadCheckBox16_Click(object sender, RoutedEventArgs e)
        {
            if (redHeadCheckBox16.IsChecked == true)
            {
                redHeadTextBox16.Visibility = Visibility.Visible;
            }
            else
            {
                redHeadTextBox16.Visibility = Visibility.Hidden;
            }
        }

        private void redBodyCheckBox16_Click(object sender, RoutedEventArgs e)
        {
            if (redBodyCheckBox16.IsChecked == true)
            {
                redBodyTextBox16.Visibility = Visibility.Visible;
            }
            else
            {
                redBodyTextBox16.Visibility = Visibility.Hidden;
            }
        }

        private void blueHeadCheckBox17_Click(object sender, RoutedEventArgs e)
        {
            if (blueHeadCheckBox17.IsChecked == true)
            {
                blueHeadTextBox17.Visibility = Visibility.Visible;
            }
            else
            {
                blueHeadTextBox17.Visibility = Visibility.Hidden;
            }
        }

        private void blueBodyCheckBox17_Click(object sender, RoutedEventArgs e)
        {
            if (blueBodyCheckBox17.IsChecked == true)
            {
                blueBodyTextBox17.Visibility = Visibility.Visible;
            }
            else
            {
                blueBodyTextBox17.Visibility = Visibility.Hidden;
            }
        }

        private void redHeadCheckBox17_Click(object sender, RoutedEventArgs e)
        {
            if (redHeadCheckBox17.IsChecked == true)
            {
                redHeadTextBox17.Visibility = Visibility.Visible;
            }
            else
            {
                redHeadTextBox17.Visibility = Visibility.Hidden;
            }
        }

        private void redBodyCheckBox17_Click(object sender, RoutedEventArgs e)
        {
            if (redBodyCheckBox17.IsChecked == true)
            {
                redBodyTextBox17.Visibility = Visibility.Visible;
            }
            else
            {
                redBodyTextBox17.Visibility = Visibility.Hidden;
            }
        }

        /// <summary>
        /// Blue head slot 18 corresponds to order 52 in ReadListsInfo (30 + 2×11).
        /// </summary>
        private void blueHeadCheckBox18_Click(object sender, RoutedEventArgs e)
        {
            if (blueHeadCheckBox18.IsChecked == true)
            {
                blueHeadTextBox18.Visibility = Visibility.Visible;
            }
            else
            {
                blueHeadTextBox18.Visibility = Visibility.Hidden;
            }
        }

        private void blueBodyCheckBox18_Click(object sender, RoutedEventArgs e)
        {
            if (blueBodyCheckBox18.IsChecked == true)
            {
                blueBodyTextBox18.Visibility = Visibility.Visible;
            }
            else
            {
                blueBodyTextBox18.Visibility = Visibility.Hidden;
            }
        }

        /// <summary>
        /// Red head slot 18 corresponds to order 84 in ReadListsInfo (62 + 2×11).
        /// </summary>
        private void redHeadCheckBox18_Click(object sender, RoutedEventArgs e)
        {
            if (redHeadCheckBox18.IsChecked == true)
            {
                redHeadTextBox18.Visibility = Visibility.Visible;
            }
            else
            {
                redHeadTextBox18.Visibility = Visibility.Hidden;
            }
        }

        private void redBodyCheckBox18_Click(object sender, RoutedEventArgs e)
        {
            if (redBodyCheckBox18.IsChecked == true)
            {
                redBodyTextBox18.Visibility = Visibility.Visible;
            }
            else
            {
                redBodyTextBox18.Visibility = Visibility.Hidden;
            }
        }

        private void blueHeadCheckBox19_Click(object sender, RoutedEventArgs e)
        {
            if (blueHeadCheckBox19.IsChecked == true)
            {
                blueHeadTextBox19.Visibility = Visibility.Visible;
            }
            else
            {
                blueHeadTextBox19.Visibility = Visibility.Hidden;
            }
        }

        private void blueBodyCheckBox19_Click(object sender, RoutedEventArgs e)
        {
            if (blueBodyCheckBox19.IsChecked == true)
            {
                blueBodyTextBox19.Visibility = Visibility.Visible;
            }
            else
            {
                blueBodyTextBox19.Visibility = Visibility.Hidden;
            }
        }

        private void redHeadCheckBox19_Click(object sender, RoutedEventArgs e)
        {
            if (redHeadCheckBox19.IsChecked == true)
            {
                redHeadTextBox19.Visibility = Visibility.Visible;
            }
            else
            {
                redHeadTextBox19.Visibility = Visibility.Hidden;
            }
        }

        private void redBodyCheckBox19_Click(object sender, RoutedEventArgs e)
        {
            if (redBodyCheckBox19.IsChecked == true)
            {
                redBodyTextBox19.Visibility = Visibility.Visible;
            }
            else
            {
                redBodyTextBox19.Visibility = Visibility.Hidden;
            }
        }

        /// <summary>
        /// Blue head slot 20 corresponds to order 56 and blue body slot 20 to order 57. The
        /// handlers themselves do not know these numbers; the mapping exists only in ReadListsInfo.
        /// </summary>
        private void blueHeadCheckBox20_Click(object sender, RoutedEventArgs e)
        {
            if (blueHeadCheckBox20.IsChecked == true)
            {
                blueHeadTextBox20.Visibility = Visibility.Visible;
            }
            else
            {
                blueHeadTextBox20.Visibility = Visibility.Hidden;
            }
        }

        private void blueBodyCheckBox20_Click(object sender, RoutedEventArgs e)
        {
            if (blueBodyCheckBox20.IsChecked == true)
            {
                blueBodyTextBox20.Visibility = Visibility.Visible;
            }
            else
            {
                blueBodyTextBox20.Visibility = Visibility.Hidden;
            }
        }

        private void redHeadCheckBox20_Click(object sender, RoutedEventArgs e)
        {
            if (redHeadCheckBox20.IsChecked == true)
            {
                redHeadTextBox20.Visibility = Visibility.Visible;
            }
            else
            {
                redHeadTextBox20.Visibility = Visibility.Hidden;
            }
        }

        private void redBodyCheckBox20_Click(object sender, RoutedEventArgs e)
        {
            if (redBodyCheckBox20.IsChecked == true)
            {
                redBodyTextBox20.Visibility = Visibility.Visible;
            }
            else
            {
                redBodyTextBox20.Visibility = Visibility.Hidden;
            }
        }

        /// <summary>
        /// Slot 21 on the blue head side shows the record with order 58. As with every handler
        /// here, the box and TextBlock must carry the same number, or a click toggles another
        /// slot's address.
        /// </summary>
        private void blueHeadCheckBox21_Click(object sender, RoutedEventArgs e)
        {
            if (blueHeadCheckBox21.IsChecked == true)
            {
                blueHeadTextBox21.Visibility = Visibility.Visible;
            }
            else
            {
                blueHeadTextBox21.Visibility = Visibility.Hidden;
            }
        }

        private void blueBodyCheckBox21_Click(object sender, RoutedEventArgs e)
        {
            if (blueBodyCheckBox21.IsChecked == true)
            {
                blueBodyTextBox21.Visibility = Visibility.Visible;
            }
            else
            {
                blueBodyTextBox21.Visibility = Visibility.Hidden;
            }
        }

        private void redHeadCheckBox21_Click(object sender, RoutedEventArgs e)
        {
            if (redHeadCheckBox21.IsChecked == true)
            {
                redHeadTextBox21.Visibility = Visibility.Visible;
            }
            else
            {
                redHeadTextBox21.Visibility = Visibility.Hidden;
            }
        }

        /// <summary>
        /// Last of the 84 handlers, one per check box across 21 slots and four positions.
        /// </summary>
        private void redBodyCheckBox21_Click(object sender, RoutedEventArgs e)
        {
            if (redBodyCheckBox21.IsChecked == true)
            {
                redBodyTextBox21.Visibility = Visibility.Visible;
            }
            else
            {
                redBodyTextBox21.Visibility = Visibility.Hidden;
            }
        }

        #endregion
        /// <summary>
        /// 关闭Search赛位试图
        /// </summary>
        public void Closed()
        {
            // Finds the window by its exact title text. Only the first window with that title is
            // closed, and if none matches nothing happens.
            foreach (Window w2 in Application.Current.Windows)
            {
                // Title is compared with ==, an exact ordinal match, so a title that differs only
                // in spacing or letter case is not found.
                if (w2.Title == "赛位电子护具检测")
                {
                    // If the window found is this MacInfo instance, Close raises its Closed event,
                    // and DMSkinWindow_Closed hands the settings back through _action.
                    // DetermineButton_Click takes the same path.
                    w2.Close();
                    // The loop stops right after Close, so it never keeps enumerating
                    // Application.Current.Windows after that collection has changed.
                    break;
                }
            }
        }


        #region 数据查询区域
        /// <summary>
        /// 获取不同场位
        /// </summary>
        /// <param name="placeId">场馆id</param>
        private void GetMacByPlaceId(int placeId)
        {
            // Same query as GetMac() but with an explicit place id. It replaces the whole cached
            // list rather than merging into it.
            var cmd0029Rsp = CallPlatformClient.CallPlatform(new SerializableCid(0, 29), new cmd0029() { PlaceId = placeId });
            // Overwrites the list that SearchPlace and ExcelButton_Click read, so both then work
            // on placeId's records until GetMac or this method runs again.
            Pscmd0029model = cmd0029Rsp.Datas as List<cmd0029>;
        }
        #endregion
        /// <summary>
        /// 关闭窗口
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DMSkinWindow_Closed(object sender, EventArgs e)
        {
            // Runs when the window has closed and passes three app settings plus the constant 1
            // back to the owner. _action is called without a null check, so the constructor
            // argument must not be null.
            _action(_configManager._Appsetings.Get("MacString"), _configManager._Appsetings.Get("ProtectorName"), _configManager._Appsetings.Get("ProtectorAir"), 1);
        }

        #region 按钮事件
        /// <summary>
        /// 点击导出Excel文档
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ExcelButton_Click(object sender, RoutedEventArgs e)
        {
            // Stays 0 when the shown item matches none of the four places. That 0 then goes into
            // the suggested file name.
            int PlaceId = 0;
            // Same text-to-id mapping as PlaceCombobox_Changed, but it produces an int for the
            // file name. B位, for example, gives PlaceId 2.
            switch (placeCombobox.SelectionBoxItem.ToString())
            {
                case "A位":
                    PlaceId = 1;
                    break;
                case "B位":
                    PlaceId = 2;
                    break;
                case "C位":
                    PlaceId = 3;
                    break;
                case "D位":
                    PlaceId = 4;
                    break;
            }
            Microsoft.Win32.SaveFileDialog dlg = new Microsoft.Win32.SaveFileDialog();
            // The only type offered is .xls, and the suggested name below also ends in .xls, so
            // the default choice matches the filter.
            dlg.Filter = "Excel 文件(.xls)|*.xls";
            // The suggested name comes from MODalManager.SpaceTime with the current time and place
            // id, with ".xls" appended. The user can still change it in the dialog.
            dlg.FileName = (string)MODalManager.SpaceTime(":", DateTime.Now, "场位", PlaceId) + ".xls";
            // ShowDialog blocks this handler until the dialog closes and returns a nullable bool,
            // so the result can be true, false or null.
            bool? result = dlg.ShowDialog();
            // FileName is read whether or not the user confirmed, but it is used only inside the
            // result == true branch.
            var path = dlg.FileName;
            // A cancelled or closed dialog returns false or null, and nothing is written.
            if (result == true)
            {
                // An empty name after a confirmed dialog shows a message and writes nothing; the
                // method returns before any file is created.
                if (path.Length == 0)
                {
                    MODalManager.ShowMessage("文件路径不正确!");
                    return;
                }
                // File.Create truncates an existing file at that path, so picking an existing
                // workbook replaces it completely.
                using (FileStream fileStream = File.Create(path))
                {
                    // The bytes returned by MODalManager.oCon for the cached device list are
                    // written unchanged. The export therefore holds whichever place was last
                    // queried into Pscmd0029model, not necessarily the place now selected.
                    fileStream.Write((byte[])MODalManager.oCon(Pscmd0029model), 0, ((byte[])MODalManager.oCon(Pscmd0029model)).Length);
                }
                // Shown only after the using block has disposed the stream, so the file is flushed
                // and closed before the message appears. An exception from File.Create or Write
                // skips this message and leaves the handler.
                MessageBox.Show("导出成功!");
            }
        }

        /// <summary>
        /// Confirm button. It saves nothing itself: the values handed to the owner on close are
        /// read from the app settings at that moment, so text on screen reaches the owner only if
        /// it was written to those settings elsewhere.
        /// </summary>
        private void DetermineButton_Click(object sender, RoutedEventArgs e)
        {
            // Closing raises the Closed event, which passes the settings back through _action.
            this.Close();
        }
        #endregion
        /// <summary>
        /// 根据场馆获取设备信息
        /// </summary>
        private void GetMac(int placeId)
        {
            // An empty result only shows a message. The code still goes on to walk the cached 0029
            // list below.
            var PsHardMacModels = MACInfoManager.Get_SearchComputerConfig(placeId);
            // Count is read without a null test, so Get_SearchComputerConfig must return a list,
            // possibly empty, for this check to work.
            if (PsHardMacModels.Count == 0)
            {
                MODalManager.ShowMessage("当前场位未获取到设备信息，请核实场馆和场位是否正确，若正确请联系开发人员！");

            }
            else
            {
                // Runs only when the configuration query returned at least one record. The walk
                // over the cached 0029 list below runs in both cases.
                BindProMessage(PsHardMacModels);
            }
            // The null test must come before Count, because Pscmd0029model is null when the 0029
            // response did not hold a List<cmd0029>.
            if(Pscmd0029model!=null)
            {
                // A list with entries goes to the loop. An empty list and a null list each get
                // their own message below.
                if (Pscmd0029model.Count != 0)
                {
                    // Iterates in list order, so arrayList1 receives the addresses in the same
                    // order as the 0029 response.
                    foreach (cmd0029 cmd in Pscmd0029model)
                    {
                        PsProtector Prot = new PsProtector();

                        // Reads the first current-hardware record; with none, every device
                        // takes the first branch.
                        if (cmd.Mac != Pscmd0025model?.FirstOrDefault()?.HardMacAddr)
                        {
                            Prot.Device =cmd.Mac;

                            Prot.ProtectorName = cmd.ProtectorName;
                            Prot.Hardware = cmd.Manufacturer;
                            // arrayList1 is not cleared anywhere in this class, so each call
                            // appends the addresses again, duplicates included.
                            arrayList1.Add(cmd.Mac);
                        }
                        else if (cmd.Mac == Pscmd0025model?.FirstOrDefault()?.HardMacAddr)
                        {
                            Prot.Device = cmd.Mac;

                            Prot.ProtectorName = cmd.ProtectorName;
                            Prot.Hardware = cmd.Manufacturer;

                            arrayList1.Add(cmd.Mac);
                        }
                    }
                }
                else
                {
                    MODalManager.ShowMessage("请添加Mac地址");

                }
            }
            else
            {
                // Reached when the last 0029 response did not hold a List<cmd0029>. In this case,
                // and in the empty-list case above, arrayList1 is left unchanged.
                MODalManager.ShowMessage("请添加Mac地址！");
            }
   

        }


        /// <summary>
        /// 加载蓝方头盔综合场馆1
        /// </summary>
        private void BindProMessage(List<PsHardMacModel> PsHardMacModels)
        {
            //加载蓝方头盔综合场馆1
            if (PsHardMacModels.FirstOrDefault(item => item.ChildGearName == "blueheadguard") != null)
            {
                // Same mapping as ReadListsInfo but only for slots 1–6 (orders 6–16 for blue
                // head). It sets only visibility and caption; no check box or address is touched.
                var ls = PsHardMacModels.Where(item => item.ChildGearName == "blueheadguard");
                // These query expressions are deferred. Each foreach reruns the where clause over
                // ls, and ls itself refilters the whole PsHardMacModels list, so the input is
                // scanned once per slot on each side.
                var list = from item in ls where item.ChildGearOrder1 == 6 select item;
                foreach (var item in list)
                {
                    // Worked case: a blueheadguard record with ChildGearOrder1 10 matches neither
                    // this loop nor the next one, and lands in slot 3 two loops further down.
                    blueHeadControl1.Visibility = Visibility.Visible;
                    blueHeadLabel1.Text = item.ChildGearOrderName;

                }
                // Blue head slot 2 ← order 8. Each later list steps the order by 2.
                var list1 = from item in ls where item.ChildGearOrder1 == 8 select item;
                foreach (var item in list1)
                {
                    blueHeadControl2.Visibility = Visibility.Visible;
                    blueHeadLabel2.Text = item.ChildGearOrderName;

                }
                // Slot 3 takes order 10, that is 6 + 2×2.
                var list2 = from item in ls where item.ChildGearOrder1 == 10 select item;
                foreach (var item in list2)
                {
                    blueHeadControl3.Visibility = Visibility.Visible;
                    blueHeadLabel3.Text = item.ChildGearOrderName;

                }
                var list3 = from item in ls where item.ChildGearOrder1 == 12 select item;
                foreach (var item in list3)
                {
                    blueHeadControl4.Visibility = Visibility.Visible;
                    blueHeadLabel4.Text = item.ChildGearOrderName;

                }
                var list4 = from item in ls where item.ChildGearOrder1 == 14 select item;
                foreach (var item in list4)
                {
                    blueHeadControl5.Visibility = Visibility.Visible;
                    blueHeadLabel5.Text = item.ChildGearOrderName;

                }
                // Order 16 is the last blue head order this method handles. Records with orders 30
                // and above, which ReadListsInfo maps to slots 7 to 21, are ignored on this path.
                var list5 = from item in ls where item.ChildGearOrder1 == 16 select item;
                foreach (var item in list5)
                {
                    blueHeadControl6.Visibility = Visibility.Visible;
                    blueHeadLabel6.Text = item.ChildGearOrderName;

                }
              
            }
            //加载蓝方身体综合场馆2
            if (PsHardMacModels.FirstOrDefault(item => item.ChildGearName == "bluebodyguard") != null)
            {
                // The outer FirstOrDefault and this Where test the same ChildGearName. When the
                // test passes, this sequence has at least one element; when it fails, all six
                // loops are skipped.
                var ls = PsHardMacModels.Where(item => item.ChildGearName == "bluebodyguard");
                // Blue body slots 1–6 ← odd orders 7 to 17.
                var list = from item in ls where item.ChildGearOrder1 == 7 select item;
                foreach (var item in list)
                {
                    blueBodyControl1.Visibility = Visibility.Visible;
                    blueBodyLabel1.Text = item.ChildGearOrderName;
                    
                }
                // Slot 2 takes order 9, that is 7 + 2×1.
                var list1 = from item in ls where item.ChildGearOrder1 == 9 select item;
                foreach (var item in list1)
                {
                    blueBodyControl2.Visibility = Visibility.Visible;
                    blueBodyLabel2.Text = item.ChildGearOrderName;
                 
                }
                var list2 = from item in ls where item.ChildGearOrder1 == 11 select item;
                foreach (var item in list2)
                {
                    blueBodyControl3.Visibility = Visibility.Visible;
                    blueBodyLabel3.Text = item.ChildGearOrderName;
                   
                }
                var list3 = from item in ls where item.ChildGearOrder1 == 13 select item;
                foreach (var item in list3)
                {
                    blueBodyControl4.Visibility = Visibility.Visible;
                    blueBodyLabel4.Text = item.ChildGearOrderName;
                
                }
                var list4 = from item in ls where item.ChildGearOrder1 == 15 select item;
                foreach (var item in list4)
                {
                    blueBodyControl5.Visibility = Visibility.Visible;
                    blueBodyLabel5.Text = item.ChildGearOrderName;
                   
                }
                // Order 17 is the last blue body order handled here. Higher odd orders from 31
                // upward are ignored on this path.
                var list5 = from item in ls where item.ChildGearOrder1 == 17 select item;
                foreach (var item in list5)
                {
                    blueBodyControl6.Visibility = Visibility.Visible;
                    blueBodyLabel6.Text = item.ChildGearOrderName;
                    
                }
              
            }
            //加载红方头盔综合场馆3
            if (PsHardMacModels.FirstOrDefault(item => item.ChildGearName == "redheadguard") != null)
            {
                // Names are compared with exact, case-sensitive equality, so a record named
                // "RedHeadGuard" or with trailing spaces falls into none of the four blocks.
                var ls = PsHardMacModels.Where(item => item.ChildGearName == "redheadguard");
                // Red head slots 1–6 ← even orders 18 to 28.
                var list = from item in ls where item.ChildGearOrder1 == 18 select item;
                foreach (var item in list)
                {
                    redHeadControl1.Visibility = Visibility.Visible;
                    redHeadLabel1.Text = item.ChildGearOrderName;
                   
                }
                var list1 = from item in ls where item.ChildGearOrder1 == 20 select item;
                foreach (var item in list1)
                {
                    redHeadControl2.Visibility = Visibility.Visible;
                    redHeadLabel2.Text = item.ChildGearOrderName;
                 
                }
                var list2 = from item in ls where item.ChildGearOrder1 == 22 select item;
                foreach (var item in list2)
                {
                    redHeadControl3.Visibility = Visibility.Visible;
                    redHeadLabel3.Text = item.ChildGearOrderName;
                 
                }
                var list3 = from item in ls where item.ChildGearOrder1 == 24 select item;
                // Slot 4 takes order 24, that is 18 + 2×3.
                foreach (var item in list3)
                {
                    redHeadControl4.Visibility = Visibility.Visible;
                    redHeadLabel4.Text = item.ChildGearOrderName;
                   
                }
                var list4 = from item in ls where item.ChildGearOrder1 == 26 select item;
                foreach (var item in list4)
                {
                    redHeadControl5.Visibility = Visibility.Visible;
                    redHeadLabel5.Text = item.ChildGearOrderName;
                   
                }
                // Slot 6 takes order 28, that is 18 + 2×5, the end of the first red head run.
                var list5 = from item in ls where item.ChildGearOrder1 == 28 select item;
                foreach (var item in list5)
                {
                    redHeadControl6.Visibility = Visibility.Visible;
                    redHeadLabel6.Text = item.ChildGearOrderName;
                   
                }

            }
            //加载红方身体综合场馆4
            if (PsHardMacModels.FirstOrDefault(item => item.ChildGearName == "redbodyguard") != null)
            {
                // Each red body order is one above the red head order of the same slot. Slot 4,
                // for example, uses head 24 and body 25.
                var ls = PsHardMacModels.Where(item => item.ChildGearName == "redbodyguard");
                // Red body slots 1–6 ← odd orders 19 to 29.
                var list = from item in ls where item.ChildGearOrder1 == 19 select item;
                foreach (var item in list)
                {
                    redBodyControl1.Visibility = Visibility.Visible;
                    redBodyLabel1.Text = item.ChildGearOrderName;
                   
                }
                var list1 = from item in ls where item.ChildGearOrder1 == 21 select item;
                foreach (var item in list1)
                {
                    redBodyControl2.Visibility = Visibility.Visible;
                    redBodyLabel2.Text = item.ChildGearOrderName;
                   
                }
                var list2 = from item in ls where item.ChildGearOrder1 == 23 select item;
                foreach (var item in list2)
                {
                    redBodyControl3.Visibility = Visibility.Visible;
                    redBodyLabel3.Text = item.ChildGearOrderName;
                   
                }
                var list3 = from item in ls where item.ChildGearOrder1 == 25 select item;
                foreach (var item in list3)
                {
                    redBodyControl4.Visibility = Visibility.Visible;
                    redBodyLabel4.Text = item.ChildGearOrderName;
                   
                }
                var list4 = from item in ls where item.ChildGearOrder1 == 27 select item;
                foreach (var item in list4)
                {
                    redBodyControl5.Visibility = Visibility.Visible;
                    redBodyLabel5.Text = item.ChildGearOrderName;
                  
                }
                var list5 = from item in ls where item.ChildGearOrder1 == 29 select item;
                foreach (var item in list5)
                {
                    // Last assignment in the method. It returns without a message, so a list whose
                    // names or orders match nothing leaves the screen as it was.
                    redBodyControl6.Visibility = Visibility.Visible;
                    redBodyLabel6.Text = item.ChildGearOrderName;
                   
                }
              
            }


        }

        /// <summary>
        ///按场馆进行查询
        /// </summary>
        /// <param name="p"></param>
        private void SearchPlace(int p)
        {

            // Pscmd0029model starts empty, so a place chosen before GetMac lists no devices. It
            // must be non-null here: AsEnumerable on a null list throws ArgumentNullException.
            var results = Pscmd0029model.AsEnumerable();

            // Each case filters the cached device list by its PlaceId field. A p outside 1–4
            // matches nothing and leaves the previous display in place.
            switch (p)
            {
                // The filter below uses each record's own PlaceId, so the cached list may hold
                // records tagged with other places. Only those that match p reach ReadListsInfo.
                case 1:

                    // ToList materialises the filtered records once, so ReadListsInfo's many Where
                    // scans run over a fixed list instead of refiltering the cache each time.
                    ReadListsInfo(results.Where(item => item.PlaceId == 1).ToList());


                    break;
                case 2:

                    // p = 2 keeps only records with PlaceId 2. An empty result still calls
                    // ReadListsInfo, which then resets every caption and fills nothing.
                    ReadListsInfo(results.Where(item => item.PlaceId == 2).ToList());

                    break;
                case 3:
                    ReadListsInfo(results.Where(item => item.PlaceId == 3).ToList());

                    break;
                case 4:
                    ReadListsInfo(results.Where(item => item.PlaceId == 4).ToList());

                    break;
            }

        }
        /// <summary>
        /// 根据赛位查询出来赋值
        /// </summary>
        /// <param name="EquipmentLists"></param>
        private void ReadListsInfo(List<cmd0029> EquipmentLists)
        {
            // Labels are reset to their default captions first, so a slot whose device is missing
            // for this place shows the generic caption rather than the previous place's name.
            blueHeadLabel1.Text = "蓝方头盔";
            // Only captions are reset here. Check boxes and addresses have already been cleared by
            // SearchHardMac before this method is reached through SearchPlace, which is why that
            // order of calls matters.
            blueBodyLabel1.Text = "蓝方拳头";
            redHeadLabel1.Text = "红方头盔";
            redBodyLabel1.Text = "红方拳头";

            blueHeadLabel2.Text = "蓝方头盔";
            blueBodyLabel2.Text = "蓝方拳头";
            redHeadLabel2.Text = "红方头盔";
            redBodyLabel2.Text = "红方拳头";

            blueHeadLabel3.Text = "蓝方头盔";
            blueBodyLabel3.Text = "蓝方拳头";
            redHeadLabel3.Text = "红方头盔";
            redBodyLabel3.Text = "红方拳头";

            blueHeadLabel4.Text = "蓝方头盔";
            blueBodyLabel4.Text = "蓝方拳头";
            redHeadLabel4.Text = "红方头盔";
            redBodyLabel4.Text = "红方拳头";

            blueHeadLabel5.Text = "蓝方头盔";
            blueBodyLabel5.Text = "蓝方拳头";
            redHeadLabel5.Text = "红方头盔";
            redBodyLabel5.Text = "红方拳头";

            blueHeadLabel6.Text = "蓝方头盔";
            blueBodyLabel6.Text = "蓝方拳头";
            redHeadLabel6.Text = "红方头盔";
            redBodyLabel6.Text = "红方拳头";

            // Slots 7 to 21 are reset as well. BindProMessage never writes them, but this method
            // fills them from the higher order numbers.
            blueHeadLabel7.Text = "蓝方头盔";
            blueBodyLabel7.Text = "蓝方拳头";
            redHeadLabel7.Text = "红方头盔";
            redBodyLabel7.Text = "红方拳头";

            blueHeadLabel8.Text = "蓝方头盔";
            blueBodyLabel8.Text = "蓝方拳头";
            redHeadLabel8.Text = "红方头盔";
            redBodyLabel8.Text = "红方拳头";

            blueHeadLabel9.Text = "蓝方头盔";
            blueBodyLabel9.Text = "蓝方拳头";
            redHeadLabel9.Text = "红方头盔";
            redBodyLabel9.Text = "红方拳头";

            blueHeadLabel10.Text = "蓝方头盔";
            blueBodyLabel10.Text = "蓝方拳头";
            redHeadLabel10.Text = "红方头盔";
            redBodyLabel10.Text = "红方拳头";

            blueHeadLabel11.Text = "蓝方头盔";
            blueBodyLabel11.Text = "蓝方拳头";
            redHeadLabel11.Text = "红方头盔";
            redBodyLabel11.Text = "红方拳头";

            blueHeadLabel12.Text = "蓝方头盔";
            blueBodyLabel12.Text = "蓝方拳头";
            redHeadLabel12.Text = "红方头盔";
            redBodyLabel12.Text = "红方拳头";

            blueHeadLabel13.Text = "蓝方头盔";
            blueBodyLabel13.Text = "蓝方拳头";
            redHeadLabel13.Text = "红方头盔";
            redBodyLabel13.Text = "红方拳头";

            blueHeadLabel14.Text = "蓝方头盔";
            blueBodyLabel14.Text = "蓝方拳头";
            redHeadLabel14.Text = "红方头盔";
            redBodyLabel14.Text = "红方拳头";

            blueHeadLabel15.Text = "蓝方头盔";
            blueBodyLabel15.Text = "蓝方拳头";
            redHeadLabel15.Text = "红方头盔";
            redBodyLabel15.Text = "红方拳头";

            blueHeadLabel16.Text = "蓝方头盔";
            blueBodyLabel16.Text = "蓝方拳头";
            redHeadLabel16.Text = "红方头盔";
            redBodyLabel16.Text = "红方拳头";

            blueHeadLabel17.Text = "蓝方头盔";
            blueBodyLabel17.Text = "蓝方拳头";
            redHeadLabel17.Text = "红方头盔";
            redBodyLabel17.Text = "红方拳头";
            blueHeadLabel18.Text = "蓝方头盔";
            blueBodyLabel18.Text = "蓝方拳头";
            redHeadLabel18.Text = "红方头盔";
            redBodyLabel18.Text = "红方拳头";

            blueHeadLabel19.Text = "蓝方头盔";
            blueBodyLabel19.Text = "蓝方拳头";
            redHeadLabel19.Text = "红方头盔";
            redBodyLabel19.Text = "红方拳头";

            blueHeadLabel20.Text = "蓝方头盔";
            blueBodyLabel20.Text = "蓝方拳头";
            redHeadLabel20.Text = "红方头盔";
            redBodyLabel20.Text = "红方拳头";

            // After slot 21 every caption holds its default. The loads below overwrite only slots
            // that have a matching record.
            blueHeadLabel21.Text = "蓝方头盔";
            blueBodyLabel21.Text = "蓝方拳头";
            redHeadLabel21.Text = "红方头盔";
            redBodyLabel21.Text = "红方拳头";


            //加载蓝方头盔综合场馆1
            if (EquipmentLists.FirstOrDefault(item => item.ChildGearName == "blueheadguard") != null)
            {
                // Only the exact name "blueheadguard" enters this block. No slot in any of the
                // four blocks reads an order below 6, so records with ChildGearOrder1 from 1 to 5
                // are never shown.
                var ls = EquipmentLists.Where(item => item.ChildGearName == "blueheadguard");
                // Blue head slots 1–6 take even orders starting at 6: slot n ← 6 + 2(n−1), so slot
                // 1 ← 6 and slot 6 ← 16.
                var list = from item in ls where item.ChildGearOrder1 == 6 select item;
                // If several records share one order, each pass overwrites the same controls, so
                // the last record in list order is what stays visible.
                foreach (var item in list)
                {
                    // This method only ever makes a slot visible. Hiding slots that have no data
                    // is left to ClearAllUsefull.
                    blueHeadControl1.Visibility = Visibility.Visible;
                    blueHeadLabel1.Text = item.ChildGearOrderName;
                    // Setting IsChecked in code does not raise the Click event, so the address
                    // TextBlock keeps whatever visibility it already had.
                    blueHeadCheckBox1.IsChecked = true;
                    // The address is taken from the record's Mac field as it is, with no trimming
                    // or format check, so an empty Mac gives a ticked box with an empty address.
                    blueHeadTextBox1.Text = item.Mac;
                }
                // Slot 2 takes order 8, that is 6 + 2×1.
                var list1 = from item in ls where item.ChildGearOrder1 == 8 select item;
                foreach (var item in list1)
                {
                    blueHeadControl2.Visibility = Visibility.Visible;
                    blueHeadLabel2.Text = item.ChildGearOrderName;
                    blueHeadCheckBox2.IsChecked = true;
                    blueHeadTextBox2.Text = item.Mac;
                }
                var list2 = from item in ls where item.ChildGearOrder1 == 10 select item;
                foreach (var item in list2)
                {
                    blueHeadControl3.Visibility = Visibility.Visible;
                    blueHeadLabel3.Text = item.ChildGearOrderName;
                    blueHeadCheckBox3.IsChecked = true;
                    blueHeadTextBox3.Text = item.Mac;
                }
                var list3 = from item in ls where item.ChildGearOrder1 == 12 select item;
                foreach (var item in list3)
                {
                    blueHeadControl4.Visibility = Visibility.Visible;
                    blueHeadLabel4.Text = item.ChildGearOrderName;
                    blueHeadCheckBox4.IsChecked = true;
                    blueHeadTextBox4.Text = item.Mac;
                }
                var list4 = from item in ls where item.ChildGearOrder1 == 14 select item;
                foreach (var item in list4)
                {
                    blueHeadControl5.Visibility = Visibility.Visible;
                    blueHeadLabel5.Text = item.ChildGearOrderName;
                    blueHeadCheckBox5.IsChecked = true;
                    blueHeadTextBox5.Text = item.Mac;
                }
                // Order 16 ends the first blue head run, and the next blue head order is 30. A
                // blue head record with any order from 17 to 29 therefore matches no slot.
                var list5 = from item in ls where item.ChildGearOrder1 == 16 select item;
                foreach (var item in list5)
                {
                    blueHeadControl6.Visibility = Visibility.Visible;
                    blueHeadLabel6.Text = item.ChildGearOrderName;
                    blueHeadCheckBox6.IsChecked = true;
                    blueHeadTextBox6.Text = item.Mac;
                }
                // Blue head slots 7–21 continue from order 30: slot n ← 30 + 2(n−7), so slot 7 ←
                // 30 and slot 21 ← 58. Orders 18–29 in between belong to the red side's slots 1–6.
                var list6 = from item in ls where item.ChildGearOrder1 == 30 select item;
                foreach (var item in list6)
                {
                    blueHeadControl7.Visibility = Visibility.Visible;
                    blueHeadLabel7.Text = item.ChildGearOrderName;
                    blueHeadCheckBox7.IsChecked = true;
                    blueHeadTextBox7.Text = item.Mac;
                }
                var list7 = from item in ls where item.ChildGearOrder1 == 32 select item;
                foreach (var item in list7)
                {
                    blueHeadControl8.Visibility = Visibility.Visible;
                    blueHeadLabel8.Text = item.ChildGearOrderName;
                    blueHeadCheckBox8.IsChecked = true;
                    blueHeadTextBox8.Text = item.Mac;
                }
                // Slot 9 takes order 34, that is 30 + 2×2.
                var list8 = from item in ls where item.ChildGearOrder1 == 34 select item;
                foreach (var item in list8)
                {
                    blueHeadControl9.Visibility = Visibility.Visible;
                    blueHeadLabel9.Text = item.ChildGearOrderName;
                    blueHeadCheckBox9.IsChecked = true;
                    blueHeadTextBox9.Text = item.Mac;
                }
                var list9 = from item in ls where item.ChildGearOrder1 == 36 select item;
                foreach (var item in list9)
                {
                    blueHeadControl10.Visibility = Visibility.Visible;
                    blueHeadLabel10.Text = item.ChildGearOrderName;
                    blueHeadCheckBox10.IsChecked = true;
                    blueHeadTextBox10.Text = item.Mac;
                }
                var list10 = from item in ls where item.ChildGearOrder1 == 38 select item;
                foreach (var item in list10)
                {
                    blueHeadControl11.Visibility = Visibility.Visible;
                    blueHeadLabel11.Text = item.ChildGearOrderName;
                    blueHeadCheckBox11.IsChecked = true;
                    blueHeadTextBox11.Text = item.Mac;
                }
                var list11 = from item in ls where item.ChildGearOrder1 == 40 select item;
                foreach (var item in list11)
                {
                    blueHeadControl12.Visibility = Visibility.Visible;
                    blueHeadLabel12.Text = item.ChildGearOrderName;
                    blueHeadCheckBox12.IsChecked = true;
                    blueHeadTextBox12.Text = item.Mac;
                }
                var list12 = from item in ls where item.ChildGearOrder1 == 42 select item;
                foreach (var item in list12)
                {
                    blueHeadControl13.Visibility = Visibility.Visible;
                    blueHeadLabel13.Text = item.ChildGearOrderName;
                    blueHeadCheckBox13.IsChecked = true;
                    blueHeadTextBox13.Text = item.Mac;
                }
                var list13 = from item in ls where item.ChildGearOrder1 == 44 select item;
                foreach (var item in list13)
                {
                    blueHeadControl14.Visibility = Visibility.Visible;
                    blueHeadLabel14.Text = item.ChildGearOrderName;
                    blueHeadCheckBox14.IsChecked = true;
                    blueHeadTextBox14.Text = item.Mac;
                }
                // Slot 15 takes order 46, that is 30 + 2×8.
                var list14 = from item in ls where item.ChildGearOrder1 == 46 select item;
                foreach (var item in list14)
                {
                    blueHeadControl15.Visibility = Visibility.Visible;
                    blueHeadLabel15.Text = item.ChildGearOrderName;
                    blueHeadCheckBox15.IsChecked = true;
                    blueHeadTextBox15.Text = item.Mac;
                }
                var list15 = from item in ls where item.ChildGearOrder1 == 48 select item;
                foreach (var item in list15)
                {
                    blueHeadControl16.Visibility = Visibility.Visible;
                    blueHeadLabel16.Text = item.ChildGearOrderName;
                    blueHeadCheckBox16.IsChecked = true;
                    blueHeadTextBox16.Text = item.Mac;
                }
                var list16 = from item in ls where item.ChildGearOrder1 == 50 select item;
                foreach (var item in list16)
                {
                    blueHeadControl17.Visibility = Visibility.Visible;
                    blueHeadLabel17.Text = item.ChildGearOrderName;
                    blueHeadCheckBox17.IsChecked = true;
                    blueHeadTextBox17.Text = item.Mac;
                }
                var list17 = from item in ls where item.ChildGearOrder1 == 52 select item;
                foreach (var item in list17)
                {
                    blueHeadControl18.Visibility = Visibility.Visible;
                    blueHeadLabel18.Text = item.ChildGearOrderName;
                    blueHeadCheckBox18.IsChecked = true;
                    blueHeadTextBox18.Text = item.Mac;
                }
                var list18 = from item in ls where item.ChildGearOrder1 == 54 select item;
                foreach (var item in list18)
                {
                    blueHeadControl19.Visibility = Visibility.Visible;
                    blueHeadLabel19.Text = item.ChildGearOrderName;
                    blueHeadCheckBox19.IsChecked = true;
                    blueHeadTextBox19.Text = item.Mac;
                }
                var list19 = from item in ls where item.ChildGearOrder1 == 56 select item;
                foreach (var item in list19)
                {
                    blueHeadControl20.Visibility = Visibility.Visible;
                    blueHeadLabel20.Text = item.ChildGearOrderName;
                    blueHeadCheckBox20.IsChecked = true;
                    blueHeadTextBox20.Text = item.Mac;
                }
                // Order 58 is the highest blue head order. Together with blue body 59 it closes
                // the blue range 30 to 59, just before the red range resumes at 62.
                var list20 = from item in ls where item.ChildGearOrder1 == 58 select item;
                foreach (var item in list20)
                {
                    blueHeadControl21.Visibility = Visibility.Visible;
                    blueHeadLabel21.Text = item.ChildGearOrderName;
                    blueHeadCheckBox21.IsChecked = true;
                    blueHeadTextBox21.Text = item.Mac;
                }
            }
            //加载蓝方身体综合场馆2
            if (EquipmentLists.FirstOrDefault(item => item.ChildGearName == "bluebodyguard") != null)
            {
                // A blue body record is matched only under its own name, so a record with an odd
                // order but the name "blueheadguard" fills no slot.
                var ls = EquipmentLists.Where(item => item.ChildGearName == "bluebodyguard");
                // Blue body slots use the odd order next to the blue head slot: slot n ← 7 +
                // 2(n−1) for slots 1–6 (7 to 17).
                var list = from item in ls where item.ChildGearOrder1 == 7 select item;
                foreach (var item in list)
                {
                    blueBodyControl1.Visibility = Visibility.Visible;
                    blueBodyLabel1.Text = item.ChildGearOrderName;
                    blueBodyCheckBox1.IsChecked = true;
                    blueBodyTextBox1.Text = item.Mac;
                }
                var list1 = from item in ls where item.ChildGearOrder1 == 9 select item;
                foreach (var item in list1)
                {
                    blueBodyControl2.Visibility = Visibility.Visible;
                    blueBodyLabel2.Text = item.ChildGearOrderName;
                    blueBodyCheckBox2.IsChecked = true;
                    blueBodyTextBox2.Text = item.Mac;
                }
                var list2 = from item in ls where item.ChildGearOrder1 == 11 select item;
                foreach (var item in list2)
                {
                    blueBodyControl3.Visibility = Visibility.Visible;
                    blueBodyLabel3.Text = item.ChildGearOrderName;
                    blueBodyCheckBox3.IsChecked = true;
                    blueBodyTextBox3.Text = item.Mac;
                }
                var list3 = from item in ls where item.ChildGearOrder1 == 13 select item;
                foreach (var item in list3)
                {
                    blueBodyControl4.Visibility = Visibility.Visible;
                    blueBodyLabel4.Text = item.ChildGearOrderName;
                    blueBodyCheckBox4.IsChecked = true;
                    blueBodyTextBox4.Text = item.Mac;
                }
                var list4 = from item in ls where item.ChildGearOrder1 == 15 select item;
                foreach (var item in list4)
                {
                    blueBodyControl5.Visibility = Visibility.Visible;
                    blueBodyLabel5.Text = item.ChildGearOrderName;
                    blueBodyCheckBox5.IsChecked = true;
                    blueBodyTextBox5.Text = item.Mac;
                }
                // Order 17 ends the first blue body run. Odd orders 19 to 29 are read only under
                // the red body name, and the next blue body order is 31.
                var list5 = from item in ls where item.ChildGearOrder1 == 17 select item;
                foreach (var item in list5)
                {
                    blueBodyControl6.Visibility = Visibility.Visible;
                    blueBodyLabel6.Text = item.ChildGearOrderName;
                    blueBodyCheckBox6.IsChecked = true;
                    blueBodyTextBox6.Text = item.Mac;
                }
                // Blue body slots 7–21 use odd orders from 31: slot n ← 31 + 2(n−7), so slot 21 ←
                // 59.
                var list6 = from item in ls where item.ChildGearOrder1 == 31 select item;
                foreach (var item in list6)
                {
                    blueBodyControl7.Visibility = Visibility.Visible;
                    blueBodyLabel7.Text = item.ChildGearOrderName;
                    blueBodyCheckBox7.IsChecked = true;
                    blueBodyTextBox7.Text = item.Mac;
                }
                var list7 = from item in ls where item.ChildGearOrder1 == 33 select item;
                foreach (var item in list7)
                {
                    blueBodyControl8.Visibility = Visibility.Visible;
                    blueBodyLabel8.Text = item.ChildGearOrderName;
                    blueBodyCheckBox8.IsChecked = true;
                    blueBodyTextBox8.Text = item.Mac;
                }
                var list8 = from item in ls where item.ChildGearOrder1 == 35 select item;
                foreach (var item in list8)
                {
                    blueBodyControl9.Visibility = Visibility.Visible;
                    blueBodyLabel9.Text = item.ChildGearOrderName;
                    blueBodyCheckBox9.IsChecked = true;
                    blueBodyTextBox9.Text = item.Mac;
                }
                // Slot 10 takes order 37, that is 31 + 2×3.
                var list9 = from item in ls where item.ChildGearOrder1 == 37 select item;
                foreach (var item in list9)
                {
                    blueBodyControl10.Visibility = Visibility.Visible;
                    blueBodyLabel10.Text = item.ChildGearOrderName;
                    blueBodyCheckBox10.IsChecked = true;
                    blueBodyTextBox10.Text = item.Mac;
                }
                var list10 = from item in ls where item.ChildGearOrder1 == 39 select item;
                foreach (var item in list10)
                {
                    blueBodyControl11.Visibility = Visibility.Visible;
                    blueBodyLabel11.Text = item.ChildGearOrderName;
                    blueBodyCheckBox11.IsChecked = true;
                    blueBodyTextBox11.Text = item.Mac;
                }
                var list11 = from item in ls where item.ChildGearOrder1 == 41 select item;
                foreach (var item in list11)
                {
                    blueBodyControl12.Visibility = Visibility.Visible;
                    blueBodyLabel12.Text = item.ChildGearOrderName;
                    blueBodyCheckBox12.IsChecked = true;
                    blueBodyTextBox12.Text = item.Mac;
                }
                var list12 = from item in ls where item.ChildGearOrder1 == 43 select item;
                foreach (var item in list12)
                {
                    blueBodyControl13.Visibility = Visibility.Visible;
                    blueBodyLabel13.Text = item.ChildGearOrderName;
                    blueBodyCheckBox13.IsChecked = true;
                    blueBodyTextBox13.Text = item.Mac;
                }
                var list13 = from item in ls where item.ChildGearOrder1 == 45 select item;
                foreach (var item in list13)
                {
                    blueBodyControl14.Visibility = Visibility.Visible;
                    blueBodyLabel14.Text = item.ChildGearOrderName;
                    blueBodyCheckBox14.IsChecked = true;
                    blueBodyTextBox14.Text = item.Mac;
                }
                var list14 = from item in ls where item.ChildGearOrder1 == 47 select item;
                foreach (var item in list14)
                {
                    blueBodyControl15.Visibility = Visibility.Visible;
                    blueBodyLabel15.Text = item.ChildGearOrderName;
                    blueBodyCheckBox15.IsChecked = true;
                    blueBodyTextBox15.Text = item.Mac;
                }
                var list15 = from item in ls where item.ChildGearOrder1 == 49 select item;
                foreach (var item in list15)
                {
                    blueBodyControl16.Visibility = Visibility.Visible;
                    blueBodyLabel16.Text = item.ChildGearOrderName;
                    blueBodyCheckBox16.IsChecked = true;
                    blueBodyTextBox16.Text = item.Mac;
                }
                var list16 = from item in ls where item.ChildGearOrder1 == 51 select item;
                foreach (var item in list16)
                {
                    blueBodyControl17.Visibility = Visibility.Visible;
                    blueBodyLabel17.Text = item.ChildGearOrderName;
                    blueBodyCheckBox17.IsChecked = true;
                    blueBodyTextBox17.Text = item.Mac;
                }
                var list17 = from item in ls where item.ChildGearOrder1 == 53 select item;
                foreach (var item in list17)
                {
                    blueBodyControl18.Visibility = Visibility.Visible;
                    blueBodyLabel18.Text = item.ChildGearOrderName;
                    blueBodyCheckBox18.IsChecked = true;
                    blueBodyTextBox18.Text = item.Mac;
                }
                var list18 = from item in ls where item.ChildGearOrder1 == 55 select item;
                foreach (var item in list18)
                {
                    blueBodyControl19.Visibility = Visibility.Visible;
                    blueBodyLabel19.Text = item.ChildGearOrderName;
                    blueBodyCheckBox19.IsChecked = true;
                    blueBodyTextBox19.Text = item.Mac;
                }
                var list19 = from item in ls where item.ChildGearOrder1 == 57 select item;
                foreach (var item in list19)
                {
                    blueBodyControl20.Visibility = Visibility.Visible;
                    blueBodyLabel20.Text = item.ChildGearOrderName;
                    blueBodyCheckBox20.IsChecked = true;
                    blueBodyTextBox20.Text = item.Mac;
                }
                // Blue body slot 21 takes order 59 (31 + 2×14), the highest order on the blue
                // side.
                var list20 = from item in ls where item.ChildGearOrder1 == 59 select item;
                foreach (var item in list20)
                {
                    blueBodyControl21.Visibility = Visibility.Visible;
                    blueBodyLabel21.Text = item.ChildGearOrderName;
                    blueBodyCheckBox21.IsChecked = true;
                    blueBodyTextBox21.Text = item.Mac;
                }
            }
            //加载红方头盔综合场馆3
            if (EquipmentLists.FirstOrDefault(item => item.ChildGearName == "redheadguard") != null)
            {
                // Red head slot 1 uses order 18, right after 17, the last blue body order of the
                // first run.
                var ls = EquipmentLists.Where(item => item.ChildGearName == "redheadguard");
                // Red head slots 1–6 take even orders from 18: slot n ← 18 + 2(n−1), giving 18 to
                // 28.
                var list = from item in ls where item.ChildGearOrder1 == 18 select item;
                foreach (var item in list)
                {
                    redHeadControl1.Visibility = Visibility.Visible;
                    redHeadLabel1.Text = item.ChildGearOrderName;
                    redHeadCheckBox1.IsChecked = true;
                    redHeadTextBox1.Text = item.Mac;
                }
                var list1 = from item in ls where item.ChildGearOrder1 == 20 select item;
                foreach (var item in list1)
                {
                    redHeadControl2.Visibility = Visibility.Visible;
                    redHeadLabel2.Text = item.ChildGearOrderName;
                    redHeadCheckBox2.IsChecked = true;
                    redHeadTextBox2.Text = item.Mac;
                }
                var list2 = from item in ls where item.ChildGearOrder1 == 22 select item;
                foreach (var item in list2)
                {
                    redHeadControl3.Visibility = Visibility.Visible;
                    redHeadLabel3.Text = item.ChildGearOrderName;
                    redHeadCheckBox3.IsChecked = true;
                    redHeadTextBox3.Text = item.Mac;
                }
                var list3 = from item in ls where item.ChildGearOrder1 == 24 select item;
                foreach (var item in list3)
                {
                    redHeadControl4.Visibility = Visibility.Visible;
                    redHeadLabel4.Text = item.ChildGearOrderName;
                    redHeadCheckBox4.IsChecked = true;
                    redHeadTextBox4.Text = item.Mac;
                }
                var list4 = from item in ls where item.ChildGearOrder1 == 26 select item;
                foreach (var item in list4)
                {
                    redHeadControl5.Visibility = Visibility.Visible;
                    redHeadLabel5.Text = item.ChildGearOrderName;
                    redHeadCheckBox5.IsChecked = true;
                    redHeadTextBox5.Text = item.Mac;
                }
                // Slot 6 takes order 28 (18 + 2×5), the end of the first red head run.
                var list5 = from item in ls where item.ChildGearOrder1 == 28 select item;
                foreach (var item in list5)
                {
                    redHeadControl6.Visibility = Visibility.Visible;
                    redHeadLabel6.Text = item.ChildGearOrderName;
                    redHeadCheckBox6.IsChecked = true;
                    redHeadTextBox6.Text = item.Mac;
                }
                // Red head slots 7–21 start at 62, not 60: slot n ← 62 + 2(n−7), so slot 10 ← 68
                // and slot 21 ← 90. Orders 60 and 61 fill no slot.
                var list6 = from item in ls where item.ChildGearOrder1 == 62 select item;
                foreach (var item in list6)
                {
                    redHeadControl7.Visibility = Visibility.Visible;
                    redHeadLabel7.Text = item.ChildGearOrderName;
                    redHeadCheckBox7.IsChecked = true;
                    redHeadTextBox7.Text = item.Mac;
                }
                var list7 = from item in ls where item.ChildGearOrder1 == 64 select item;
                foreach (var item in list7)
                {
                    redHeadControl8.Visibility = Visibility.Visible;
                    redHeadLabel8.Text = item.ChildGearOrderName;
                    redHeadCheckBox8.IsChecked = true;
                    redHeadTextBox8.Text = item.Mac;
                }
                var list8 = from item in ls where item.ChildGearOrder1 == 66 select item;
                foreach (var item in list8)
                {
                    redHeadControl9.Visibility = Visibility.Visible;
                    redHeadLabel9.Text = item.ChildGearOrderName;
                    redHeadCheckBox9.IsChecked = true;
                    redHeadTextBox9.Text = item.Mac;
                }
                var list9 = from item in ls where item.ChildGearOrder1 == 68 select item;
                foreach (var item in list9)
                {
                    redHeadControl10.Visibility = Visibility.Visible;
                    redHeadLabel10.Text = item.ChildGearOrderName;
                    redHeadCheckBox10.IsChecked = true;
                    redHeadTextBox10.Text = item.Mac;
                }
                var list10 = from item in ls where item.ChildGearOrder1 == 70 select item;
                foreach (var item in list10)
                {
                    redHeadControl11.Visibility = Visibility.Visible;
                    redHeadLabel11.Text = item.ChildGearOrderName;
                    redHeadCheckBox11.IsChecked = true;
                    redHeadTextBox11.Text = item.Mac;
                }
                var list11 = from item in ls where item.ChildGearOrder1 == 72 select item;
                foreach (var item in list11)
                {
                    redHeadControl12.Visibility = Visibility.Visible;
                    redHeadLabel12.Text = item.ChildGearOrderName;
                    redHeadCheckBox12.IsChecked = true;
                    redHeadTextBox12.Text = item.Mac;
                }
                // Slot 13 takes order 74, that is 62 + 2×6.
                var list12 = from item in ls where item.ChildGearOrder1 == 74 select item;
                foreach (var item in list12)
                {
                    redHeadControl13.Visibility = Visibility.Visible;
                    redHeadLabel13.Text = item.ChildGearOrderName;
                    redHeadCheckBox13.IsChecked = true;
                    redHeadTextBox13.Text = item.Mac;
                }
                var list13 = from item in ls where item.ChildGearOrder1 == 76 select item;
                foreach (var item in list13)
                {
                    redHeadControl14.Visibility = Visibility.Visible;
                    redHeadLabel14.Text = item.ChildGearOrderName;
                    redHeadCheckBox14.IsChecked = true;
                    redHeadTextBox14.Text = item.Mac;
                }
                var list14 = from item in ls where item.ChildGearOrder1 == 78 select item;
                foreach (var item in list14)
                {
                    redHeadControl15.Visibility = Visibility.Visible;
                    redHeadLabel15.Text = item.ChildGearOrderName;
                    redHeadCheckBox15.IsChecked = true;
                    redHeadTextBox15.Text = item.Mac;
                }
                var list15 = from item in ls where item.ChildGearOrder1 == 80 select item;
                foreach (var item in list15)
                {
                    redHeadControl16.Visibility = Visibility.Visible;
                    redHeadLabel16.Text = item.ChildGearOrderName;
                    redHeadCheckBox16.IsChecked = true;
                    redHeadTextBox16.Text = item.Mac;
                }
                var list16 = from item in ls where item.ChildGearOrder1 == 82 select item;
                foreach (var item in list16)
                {
                    redHeadControl17.Visibility = Visibility.Visible;
                    redHeadLabel17.Text = item.ChildGearOrderName;
                    redHeadCheckBox17.IsChecked = true;
                    redHeadTextBox17.Text = item.Mac;
                }
                var list17 = from item in ls where item.ChildGearOrder1 == 84 select item;
                foreach (var item in list17)
                {
                    redHeadControl18.Visibility = Visibility.Visible;
                    redHeadLabel18.Text = item.ChildGearOrderName;
                    redHeadCheckBox18.IsChecked = true;
                    redHeadTextBox18.Text = item.Mac;
                }
                var list18 = from item in ls where item.ChildGearOrder1 == 86 select item;
                foreach (var item in list18)
                {
                    redHeadControl19.Visibility = Visibility.Visible;
                    redHeadLabel19.Text = item.ChildGearOrderName;
                    redHeadCheckBox19.IsChecked = true;
                    redHeadTextBox19.Text = item.Mac;
                }
                var list19 = from item in ls where item.ChildGearOrder1 == 88 select item;
                foreach (var item in list19)
                {
                    redHeadControl20.Visibility = Visibility.Visible;
                    redHeadLabel20.Text = item.ChildGearOrderName;
                    redHeadCheckBox20.IsChecked = true;
                    redHeadTextBox20.Text = item.Mac;
                }
                // Slot 21 takes order 90, that is 62 + 2×14.
                var list20 = from item in ls where item.ChildGearOrder1 == 90 select item;
                foreach (var item in list20)
                {
                    redHeadControl21.Visibility = Visibility.Visible;
                    redHeadLabel21.Text = item.ChildGearOrderName;
                    redHeadCheckBox21.IsChecked = true;
                    redHeadTextBox21.Text = item.Mac;
                }
            }
            //加载红方身体综合场馆4
            if (EquipmentLists.FirstOrDefault(item => item.ChildGearName == "redbodyguard") != null)
            {
                // Last of the four blocks. It runs even when the earlier blocks found nothing,
                // because each block tests only its own name.
                var ls = EquipmentLists.Where(item => item.ChildGearName == "redbodyguard");
                // Red body slots 1–6 take odd orders from 19 (19 to 29), each one above the red
                // head order for the same slot.
                var list = from item in ls where item.ChildGearOrder1 == 19 select item;
                foreach (var item in list)
                {
                    redBodyControl1.Visibility = Visibility.Visible;
                    redBodyLabel1.Text = item.ChildGearOrderName;
                    redBodyCheckBox1.IsChecked = true;
                    redBodyTextBox1.Text = item.Mac;
                }
                var list1 = from item in ls where item.ChildGearOrder1 == 21 select item;
                foreach (var item in list1)
                {
                    redBodyControl2.Visibility = Visibility.Visible;
                    redBodyLabel2.Text = item.ChildGearOrderName;
                    redBodyCheckBox2.IsChecked = true;
                    redBodyTextBox2.Text = item.Mac;
                }
                var list2 = from item in ls where item.ChildGearOrder1 == 23 select item;
                foreach (var item in list2)
                {
                    redBodyControl3.Visibility = Visibility.Visible;
                    redBodyLabel3.Text = item.ChildGearOrderName;
                    redBodyCheckBox3.IsChecked = true;
                    redBodyTextBox3.Text = item.Mac;
                }
                var list3 = from item in ls where item.ChildGearOrder1 == 25 select item;
                foreach (var item in list3)
                {
                    redBodyControl4.Visibility = Visibility.Visible;
                    redBodyLabel4.Text = item.ChildGearOrderName;
                    redBodyCheckBox4.IsChecked = true;
                    redBodyTextBox4.Text = item.Mac;
                }
                var list4 = from item in ls where item.ChildGearOrder1 == 27 select item;
                foreach (var item in list4)
                {
                    redBodyControl5.Visibility = Visibility.Visible;
                    redBodyLabel5.Text = item.ChildGearOrderName;
                    redBodyCheckBox5.IsChecked = true;
                    redBodyTextBox5.Text = item.Mac;
                }
                // Slot 6 takes order 29, the last order of the first run on either side. The red
                // body run resumes at 63.
                var list5 = from item in ls where item.ChildGearOrder1 == 29 select item;
                foreach (var item in list5)
                {
                    redBodyControl6.Visibility = Visibility.Visible;
                    redBodyLabel6.Text = item.ChildGearOrderName;
                    redBodyCheckBox6.IsChecked = true;
                    redBodyTextBox6.Text = item.Mac;
                }
                // Red body slots 7–21 use odd orders from 63: slot n ← 63 + 2(n−7), so slot 21 ←
                // 91.
                var list6 = from item in ls where item.ChildGearOrder1 == 63 select item;
                foreach (var item in list6)
                {
                    redBodyControl7.Visibility = Visibility.Visible;
                    redBodyLabel7.Text = item.ChildGearOrderName;
                    redBodyCheckBox7.IsChecked = true;
                    redBodyTextBox7.Text = item.Mac;
                }
                var list7 = from item in ls where item.ChildGearOrder1 == 65 select item;
                foreach (var item in list7)
                {
                    redBodyControl8.Visibility = Visibility.Visible;
                    redBodyLabel8.Text = item.ChildGearOrderName;
                    redBodyCheckBox8.IsChecked = true;
                    redBodyTextBox8.Text = item.Mac;
                }
                var list8 = from item in ls where item.ChildGearOrder1 == 67 select item;
                foreach (var item in list8)
                {
                    redBodyControl9.Visibility = Visibility.Visible;
                    redBodyLabel9.Text = item.ChildGearOrderName;
                    redBodyCheckBox9.IsChecked = true;
                    redBodyTextBox9.Text = item.Mac;
                }
                var list9 = from item in ls where item.ChildGearOrder1 == 69 select item;
                foreach (var item in list9)
                {
                    redBodyControl10.Visibility = Visibility.Visible;
                    redBodyLabel10.Text = item.ChildGearOrderName;
                    redBodyCheckBox10.IsChecked = true;
                    redBodyTextBox10.Text = item.Mac;
                }
                var list10 = from item in ls where item.ChildGearOrder1 == 71 select item;
                foreach (var item in list10)
                {
                    redBodyControl11.Visibility = Visibility.Visible;
                    redBodyLabel11.Text = item.ChildGearOrderName;
                    redBodyCheckBox11.IsChecked = true;
                    redBodyTextBox11.Text = item.Mac;
                }
                var list11 = from item in ls where item.ChildGearOrder1 == 73 select item;
                foreach (var item in list11)
                {
                    redBodyControl12.Visibility = Visibility.Visible;
                    redBodyLabel12.Text = item.ChildGearOrderName;
                    redBodyCheckBox12.IsChecked = true;
                    redBodyTextBox12.Text = item.Mac;
                }
                // Slot 13 takes order 75, that is 63 + 2×6.
                var list12 = from item in ls where item.ChildGearOrder1 == 75 select item;
                foreach (var item in list12)
                {
                    redBodyControl13.Visibility = Visibility.Visible;
                    redBodyLabel13.Text = item.ChildGearOrderName;
                    redBodyCheckBox13.IsChecked = true;
                    redBodyTextBox13.Text = item.Mac;
                }
                var list13 = from item in ls where item.ChildGearOrder1 == 77 select item;
                foreach (var item in list13)
                {
                    redBodyControl14.Visibility = Visibility.Visible;
                    redBodyLabel14.Text = item.ChildGearOrderName;
                    redBodyCheckBox14.IsChecked = true;
                    redBodyTextBox14.Text = item.Mac;
                }
                var list14 = from item in ls where item.ChildGearOrder1 == 79 select item;
                foreach (var item in list14)
                {
                    redBodyControl15.Visibility = Visibility.Visible;
                    redBodyLabel15.Text = item.ChildGearOrderName;
                    redBodyCheckBox15.IsChecked = true;
                    redBodyTextBox15.Text = item.Mac;
                }
                var list15 = from item in ls where item.ChildGearOrder1 == 81 select item;
                foreach (var item in list15)
                {
                    redBodyControl16.Visibility = Visibility.Visible;
                    redBodyLabel16.Text = item.ChildGearOrderName;
                    redBodyCheckBox16.IsChecked = true;
                    redBodyTextBox16.Text = item.Mac;
                }
                var list16 = from item in ls where item.ChildGearOrder1 == 83 select item;
                foreach (var item in list16)
                {
                    redBodyControl17.Visibility = Visibility.Visible;
                    redBodyLabel17.Text = item.ChildGearOrderName;
                    redBodyCheckBox17.IsChecked = true;
                    redBodyTextBox17.Text = item.Mac;
                }
                var list17 = from item in ls where item.ChildGearOrder1 == 85 select item;
                foreach (var item in list17)
                {
                    redBodyControl18.Visibility = Visibility.Visible;
                    redBodyLabel18.Text = item.ChildGearOrderName;
                    redBodyCheckBox18.IsChecked = true;
                    redBodyTextBox18.Text = item.Mac;
                }
                var list18 = from item in ls where item.ChildGearOrder1 == 87 select item;
                foreach (var item in list18)
                {
                    redBodyControl19.Visibility = Visibility.Visible;
                    redBodyLabel19.Text = item.ChildGearOrderName;
                    redBodyCheckBox19.IsChecked = true;
                    redBodyTextBox19.Text = item.Mac;
                }
                var list19 = from item in ls where item.ChildGearOrder1 == 89 select item;
                foreach (var item in list19)
                {
                    redBodyControl20.Visibility = Visibility.Visible;
                    redBodyLabel20.Text = item.ChildGearOrderName;
                    redBodyCheckBox20.IsChecked = true;
                    redBodyTextBox20.Text = item.Mac;
                }
                // Order 91 is the highest order any slot reads, so a record above it is never
                // displayed.
                var list20 = from item in ls where item.ChildGearOrder1 == 91 select item;
                foreach (var item in list20)
                {
                    redBodyControl21.Visibility = Visibility.Visible;
                    redBodyLabel21.Text = item.ChildGearOrderName;
                    redBodyCheckBox21.IsChecked = true;
                    redBodyTextBox21.Text = item.Mac;
                }
            }


        }

        /// <summary>
        /// 初始化默认值
        /// </summary>
        private void InitEvent()
        {
            // With no current-hardware record no area can match, so all four stay grey.
            if (Pscmd0025model == null || Pscmd0025model.Count == 0)
            {
                // The chained assignment gives all four areas one shared brush instance, parsed
                // once from #656565.
                HeadblueCanvas.Background = BodybleCanvas.Background = HeadblueCanvas1.Background = BodybleCanvas1.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#656565"));
                // Returning here also keeps the [0] reads below from running on an empty list,
                // where indexing would throw ArgumentOutOfRangeException.
                return;
            }
            // A slot is highlighted (#17B6FF) only when three things hold: the current hardware
            // address equals the configured text, the address is not blank, and OutSet is 0. Every
            // other case gets grey (#656565).
            if (Pscmd0025model[0].HardMacAddr == Config_BlueHeadTextBox.Text && Pscmd0025model[0].HardMacAddr.Trim() != "")
            {
                // Only OutSet == 0 counts as active. Any other value, negative ones included,
                // shows grey even when the address matches.
                if (Pscmd0025model[0].OutSet == 0)
                {
                    // A new brush is parsed from its hex string on every assignment. Unlike the
                    // early return, the areas here never share a brush instance.
                    HeadblueCanvas.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#17B6FF"));
                }
                else
                {
                    // A matching, non-blank address with an OutSet other than 0 is the one case
                    // where an area stays grey even though its box shows the current hardware
                    // address.
                    HeadblueCanvas.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#656565"));
                }


            }
            else
            {
                // The address is compared with the box's whole text using ordinal equality, so
                // values that differ only in letter case, such as "abc" and "ABC", leave this area
                // grey.
                HeadblueCanvas.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#656565"));
            }
            // Same rule as the blue head area, applied to the blue body configuration box.
            if (Pscmd0025model[0].HardMacAddr == Config_BlueBodyTextBox.Text && Pscmd0025model[0].HardMacAddr.Trim() != "")
            {
                // The target area and text box differ from the blue head test, but OutSet and
                // HardMacAddr come from the same first record every time.
                if (Pscmd0025model[0].OutSet == 0)
                {
                    BodybleCanvas.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#17B6FF"));

                }
                else
                {
                    BodybleCanvas.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#656565"));
                }
            }
            else
            {
                BodybleCanvas.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#656565"));
            }
            // HeadblueCanvas1 is the red head area despite its name. It is paired with
            // Config_RedHeadTextBox in InitializeComponent.
            if (Pscmd0025model[0].HardMacAddr == Config_RedHeadTextBox.Text && Pscmd0025model[0].HardMacAddr.Trim() != "")
            {
                // All four areas test the same HardMacAddr, so more than one can turn #17B6FF only
                // when two Config_ boxes hold the same text.
                if (Pscmd0025model[0].OutSet == 0)
                {
                    HeadblueCanvas1.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#17B6FF"));
                }
                else
                {
                    HeadblueCanvas1.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#656565"));
                }
            }
            else
            {
                HeadblueCanvas1.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#656565"));
            }
            // BodybleCanvas1 is the red body area, paired with Config_RedBodyTextBox.
            if (Pscmd0025model[0].HardMacAddr == Config_RedBodyTextBox.Text && Pscmd0025model[0].HardMacAddr.Trim() != "")
            {
                // With a whitespace-only address, for example "  " in both the record and the box,
                // the equality holds but the trimmed address is empty, so this area stays grey.
                if (Pscmd0025model[0].OutSet == 0)
                {
                    BodybleCanvas1.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#17B6FF"));
                }
                else
                {
                    BodybleCanvas1.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#656565"));
                }

            }
            else
            {
                // Last assignment. These colours are set only when InitEvent runs; the place and
                // check box handlers do not recompute them.
                BodybleCanvas1.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#656565"));
            }
        }

    }
}
