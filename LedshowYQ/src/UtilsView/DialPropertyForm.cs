/*
 * Edits the dial look of a clock object and pushes each edit to a live screen preview. Config
 * binds a clock node and its screen, fills the shape lists, fits the clock rectangle inside the
 * screen, loads the stored values into the controls and sends a freshly built clock struct to the
 * screen through unmanaged memory. Each editable control raises OnColorChange, which writes all
 * control values back to the clock data and resends the struct, but only while the updating flag
 * is clear. The flag stays set from construction until Config finishes loading.
 */
using System;
using System.Data;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using CCWin.SkinControl;
using Alrerel.DynamicallyPre;
using Alrerel.Utils.Helper;
using System.Globalization;
using log4net;
using static Alrerel.DynamicallyPre.LedAreaInfo;
using LedshowYQ.Model;
using LedshowYQ.Utils;

namespace LedshowYQ.UtilsView
{
    public partial class DialPropertyForm :Form
    {
        private static readonly ILog logger = LogManager.GetLogger(typeof(DialPropertyForm));
        
        public TreePanelView treePanelView;
        private GNU.Gettext.WinForms.ObjectPropertiesStore store = new GNU.Gettext.WinForms.ObjectPropertiesStore();
        private ClockNode clockNode;
        private Alrerel.Xml.ClockType clockType;
        private ScreenNode screenInfo;
        private ProgramInfoNode programInfoNode;
        private bool updating;
        private ClockAreaData timeArea;

        public DialPropertyForm(TreePanelView treePanelView)
        {
            InitializeComponent();
            // Localizes in two passes, first under the "en" UI culture and then under the culture
            // named by GobalData.CurrentLanguage with underscores turned into hyphens, so "zh_CN"
            // becomes "zh-CN"; each pass reverts the stored properties before localizing again.
            System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("en");
            GNU.Gettext.WinForms.Localizer.Revert(this, store);
            GNU.Gettext.WinForms.Localizer.Localize(this, GobalData.allcatalog, store);
            System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(GobalData.CurrentLanguage.Replace('_', '-'));
            GNU.Gettext.WinForms.Localizer.Revert(this, store);
            GNU.Gettext.WinForms.Localizer.Localize(this, GobalData.allcatalog, store);
            this.treePanelView = treePanelView;
            // No save can run until Config has loaded the controls and cleared this flag.
            updating = true;
        }

        /// <summary>
        /// The clock node's parent must be a ProgramInfoNode, or the cast throws and the catch
        /// below handles it.
        /// </summary>
        public void Config(ClockNode clockNode, ScreenNode screenInfo)
        {
            try
            {
                updating = true;
                this.clockNode = clockNode;
                this.clockType = clockNode.Obj;
                this.screenInfo = screenInfo;
                //3.6.9和时分的初始化
                Init369HourMinute();
                this.programInfoNode = (ProgramInfoNode)clockNode.Parent;
                //如果x坐标加上宽度大于	节目窗的宽度
                if (this.clockType.x + this.clockType.w > this.screenInfo.Obj.w)
                {
                    this.clockType.x = 0;
                    this.clockType.w = this.screenInfo.Obj.w;
                }

                if (this.clockType.y + this.clockType.h > this.screenInfo.Obj.h)
                {
                    this.clockType.y = 0;
                    this.clockType.h = this.screenInfo.Obj.h;
                }
                //初始化time
                updating = true;
                //3.6.9
                this.comboBox369Attri.SelectedIndex = this.clockType.rightangle_shape;
                // The three NumericUpDown controls accept only 1 to 50; a stored width outside
                // that range throws here and ends the load in the catch.
                this.numUpDown369Attri.Value = this.clockType.rightangle_width;
                this.colorComboBox369Attri.SelectColor = GlobalHelper.OnConvertStringToColor(this.clockType.rightangle_color);
                //时钟
                this.comboBoxHourAttri.SelectedIndex = this.clockType.integral_shape;
                this.numUpDownHourAttri.Value = this.clockType.integral_width;
                this.colorComboBoxHourColor.SelectColor = GlobalHelper.OnConvertStringToColor(this.clockType.integral_color);
                //分钟
                this.comboBoxMinute.SelectedIndex = this.clockType.minute_shape;
                this.numUpDownMinuteAttri.Value = clockType.minute_width;
                this.colorComboBoxMinuteColor.SelectColor = GlobalHelper.OnConvertStringToColor(this.clockType.minute_color);
                //时分秒
                this.colorComboBoxHourHand.SelectColor = GlobalHelper.OnConvertStringToColor(this.clockType.hourhand_color);
                this.colorComboBoxMinuteHand.SelectColor = GlobalHelper.OnConvertStringToColor(this.clockType.minhand_color);
                this.colorComboBoxSecondHand.SelectColor = GlobalHelper.OnConvertStringToColor(this.clockType.secondhand_color);
                //对钟表进行透明度处理
                GobalData.MainForm.MiddleView.AlphaValue = clockType.transparency;

                // Builds the native clock struct from the node and the screen's protocol version,
                // the same way SaveToClockType does.
                timeArea = UtiltsHelper.OnCreateClockStruct(this.clockNode, this.screenInfo.Obj.potocol_version);
                int TimeSize = Marshal.SizeOf(typeof(ClockAreaData));

                // The unmanaged buffer exists only for the ChangeClockObj call and is freed right
                // after it.
                IntPtr TimeBuffer = Marshal.AllocHGlobal(TimeSize);
                Marshal.StructureToPtr(timeArea, TimeBuffer, false);
                LedScreen.ChangeClockObj(screenInfo.DisplayKey, TimeBuffer);
                Marshal.FreeHGlobal(TimeBuffer);//释放非托管内存
                
                updating = false;
            }
            catch (Exception ex)
            {
                // The flag stays set on failure so that partly loaded controls are never saved back.
                updating = true;
                logger.ErrorFormat("Config >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// Loading values in Config fires these events as well; the updating flag makes them do
        /// nothing then.
        /// </summary>
        private void OnColorChange(object sender, EventArgs e)
        {
            if (updating)
            {
            }
            else
            {
                SaveToClockType();
            }
        }

        private void SaveToClockType()
        {
            // Returns without writing while a language change is in progress, so events raised
            // during that time leave the clock data unchanged.
            if (GobalData.IsChangeLanguage)
            {
                return;
            }

            // If no item is selected, SelectedIndex is -1 and that value is stored.
            this.clockType.rightangle_shape = this.comboBox369Attri.SelectedIndex;
            // The cast drops any fraction, though the spin boxes hold whole numbers from 1 to 50.
            this.clockType.rightangle_width = (int)(this.numUpDown369Attri.Value);
            this.clockType.rightangle_color = GlobalHelper.OnConvertColorToString(colorComboBox369Attri.SelectColor, "#FFFFFF");

            this.clockType.integral_shape = this.comboBoxHourAttri.SelectedIndex;
            this.clockType.integral_width = (int)(this.numUpDownHourAttri.Value);
            this.clockType.integral_color = GlobalHelper.OnConvertColorToString(colorComboBoxHourColor.SelectColor, "#FFFFFF");
            
            this.clockType.minute_shape = this.comboBoxMinute.SelectedIndex;
            this.clockType.minute_width = (int)(this.numUpDownMinuteAttri.Value);
            this.clockType.minute_color = GlobalHelper.OnConvertColorToString(colorComboBoxMinuteColor.SelectColor, "#FFFFFF");
            //时分秒
            this.clockType.hourhand_color = GlobalHelper.OnConvertColorToString(colorComboBoxHourHand.SelectColor, "#FFFFFF");
            this.clockType.minhand_color = GlobalHelper.OnConvertColorToString(colorComboBoxMinuteHand.SelectColor, "#FFFFFF");
            this.clockType.secondhand_color = GlobalHelper.OnConvertColorToString(colorComboBoxSecondHand.SelectColor, "#FFFFFF");

            // Every save resets these three adaptive flags to 0, whatever they held before.
            this.clockType.fixed_text_adaptive = 0;
            this.clockType.ymd_adaptive = 0;
            this.clockType.week_adaptive = 0;

            // Marks the program as changed so the main form knows it has unsaved edits.
            GobalData.MainForm.programSaved = false;
            // Assigns the edited object back to the node so that OnCreateClockStruct builds from
            // the current values.
            this.clockNode.Obj = this.clockType;

            timeArea = UtiltsHelper.OnCreateClockStruct(this.clockNode, screenInfo.Obj.potocol_version);

            Int32 TimeSize = Marshal.SizeOf(typeof(ClockAreaData));

            IntPtr TimeBuffer = Marshal.AllocHGlobal(TimeSize);
            Marshal.StructureToPtr(timeArea, TimeBuffer, false);
            LedScreen.ChangeClockObj(screenInfo.DisplayKey, TimeBuffer);
            Marshal.FreeHGlobal(TimeBuffer);//释放非托管内存            
        }

        /// <summary>
        /// Item order sets the numbers stored as shapes: 0 Linear, 1 Round, 2 Square, 3 Figure, 4
        /// Roman. The minute list stops at Square, so it has indices 0 to 2 only.
        /// </summary>
        private void Init369HourMinute()
        {
            //3.6.9的初始化
            this.comboBox369Attri.Items.Clear();
            this.comboBox369Attri.Items.Add(GobalData.allcatalog.GetString("Linear"));
            this.comboBox369Attri.Items.Add(GobalData.allcatalog.GetString("Round"));
            this.comboBox369Attri.Items.Add(GobalData.allcatalog.GetString("Square"));
            this.comboBox369Attri.Items.Add(GobalData.allcatalog.GetString("Figure"));
            this.comboBox369Attri.Items.Add(GobalData.allcatalog.GetString("Roman"));

            //时钟初始化数据
            this.comboBoxHourAttri.Items.Clear();
            this.comboBoxHourAttri.Items.Add(GobalData.allcatalog.GetString("Linear"));
            this.comboBoxHourAttri.Items.Add(GobalData.allcatalog.GetString("Round"));
            this.comboBoxHourAttri.Items.Add(GobalData.allcatalog.GetString("Square"));
            this.comboBoxHourAttri.Items.Add(GobalData.allcatalog.GetString("Figure"));
            this.comboBoxHourAttri.Items.Add(GobalData.allcatalog.GetString("Roman"));

            //分钟初始化数据
            this.comboBoxMinute.Items.Clear();
            this.comboBoxMinute.Items.Add(GobalData.allcatalog.GetString("Linear"));
            this.comboBoxMinute.Items.Add(GobalData.allcatalog.GetString("Round"));
            this.comboBoxMinute.Items.Add(GobalData.allcatalog.GetString("Square"));
        }
    }
}
