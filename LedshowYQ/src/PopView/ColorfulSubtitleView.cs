/*
 * Edits the settings of a colorful subtitle item in a tabbed WinForms user control, with base,
 * colorful, background and border pages. The fields hold the model nodes being edited (the
 * subtitle node and its type, the screen, program and border nodes) and the units currently
 * selected in the lists. The constructor builds the child controls and localizes them. It keeps
 * the tree panel view it is given, opens on the first tab and fills the border, speed and
 * drawing-style combo boxes. The flag `updating` is raised before any of these lists are filled.
 */
#region

using System;
using System.Windows.Forms;
using GNU.Gettext.WinForms;
using Alrerel.Xml;
using LedshowYQ.Model;
using LedshowYQ.Preview.ColorComBox;
using LedshowYQ.UtilsView;
using log4net;

#endregion

namespace LedshowYQ.PopView
{
    public partial class ColorfulSubtitleView : UserControl
    {
        #region 日志

        /// <summary>
        /// Logger named after the declaring type, which is found by reflection; the constructor
        /// writes its failures here.
        /// </summary>
        private static readonly ILog logger =
            LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        #endregion

        #region 变量

        /// <summary>
        ///     语言资源修改
        /// </summary>
        private readonly ObjectPropertiesStore store = new ObjectPropertiesStore();

        /// <summary>
        /// Container for designer components; it starts as null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        ///     菜单指针
        /// </summary>
        public TreePanelView treePanelView;
        /// <summary>
        ///     彩色字幕
        /// </summary>
        private ColorTextNode pictureNode;
        /// <summary>
        ///     字幕类型
        /// </summary>
        private ColorTextType pictureType;
        /// <summary>
        ///     屏参信息
        /// </summary>
        private ScreenNode screenInfo;
        /// <summary>
        ///     节目参数
        /// </summary>
        private ProgramInfoNode pin;
        /// <summary>
        ///     边框信息
        /// </summary>
        private BroderNode broderNode;

        /// <summary>
        ///     边框
        /// </summary>
        private BroderUnitType selectBroderUnit;
        /// <summary>
        /// Raised by the constructor before the combo boxes are filled, and left raised on both the
        /// success and the failure path.
        /// </summary>
        private bool updating = false;
        /// <summary>
        ///     对齐
        /// </summary>
        private int fontAlignment;

        /// <summary>
        ///     单元
        /// </summary>
        private PictureColorfulUnitType selectUnit;
        /// <summary>
        ///     镂空
        /// </summary>
        PictureColorfulStyleUnitType selectHollowUnit;
        /// <summary>
        ///     背景
        /// </summary>
        PictureColorfulBGType selectBGUnit;
        /// <summary>
        ///     选择单元
        /// </summary>
        private int selectedIndex;
        #endregion
        #region 字段
        /// <summary>
        /// Child controls of the view, grouped by name across the base, colorful, background and
        /// border tab pages.
        /// </summary>
        private GroupBox groupBoxAttri;
        private GroupBox groupBoxDisplayEffects;
        private NumericUpDown numUpDownStayTime;
        private Label labelStayTime;
        private Label labelDisplaySpeed;
        private Label labelDisplayEffects;
        private GroupBox groupBoxLocation;
        private NumericUpDown numUpDownY;
        private NumericUpDown numUpDownX;
        private Label labelH;
        private TextBox txtBoxName;
        private Label labelW;
        private Label labelY;
        private Label labelX;
        private Label labelName;
        /// <summary>
        /// Height and width boxes are internal, so other classes in the assembly can reach them,
        /// unlike the X and Y boxes.
        /// </summary>
        internal NumericUpDown numUpDownH;
        internal NumericUpDown numUpDownW;
        private TabControl tabControl;
        private TabPage baseTabPage;
        private TabPage colofulTabPage;
        private GroupBox groupBox1;
        public ListBox hollowListBox;
        private ToolStrip toolStrip1;
        private ToolStripButton colorfulSettingToolStripButton;
        private GroupBox groupBox2;
        private NumericUpDown hollowStayTimeCmb;
        private Label label1;
        private Label label2;
        private Label label3;
        private TabPage bgTabPage;
        private CheckBox enableCheckBox;
        private ToolStripButton colorfulDeleteToolStripButton;
        private ToolStripButton openPicToolStripButton;
        private ToolStrip toolStrip2;
        private ToolStripButton picToolStripButton;
        private ToolStripButton deleteUnitToolStripButton;
        private ToolStripButton toolStripButton3;
        private ToolStripButton toolStpBtnTxf;
        private Label label9;
        private Label label6;
        private Label label4;
        private Label alphaLabel;
        private Label label13;
        private Label label14;
        private Label label15;
        private Label label16;
        private Label label17;
        private GroupBox bgGroupBox;
        private Button addBtn;
        private GroupBox groupBox4;
        private Panel colorsPanel;
        private NumericUpDown countNumericUpDown;
        private Label label7;
        private Label label8;
        private PictureBox colorfulPictureBox;
        private CheckBox mutilCheckBox;
        private TabPage broderTabPage;
        private GroupBox colofulBorderGroupBox;
        private ComboBox borderStyleCmb;
        private Label label19;
        private Label label5;
        private Label label18;
        private CheckBox colofulBorderCheckBox;
        private ImageList imageList;
        /// <summary>
        /// Ten color pickers, numbered 1 to 10.
        /// </summary>
        private ColorCombox color1ComboBox;
        private ColorCombox color5ComboBox;
        private ColorCombox color4ComboBox;
        private ColorCombox color2ComboBox;
        private ColorCombox color3ComboBox;
        private ColorCombox color10ComboBox;
        private ColorCombox color6ComboBox;
        private ColorCombox color9ComboBox;
        private ColorCombox color7ComboBox;
        private ColorCombox color8ComboBox;
        private ToolStripSeparator toolStripButton1;
        /// <summary>
        /// Internal, like the height and width boxes, so it can be read or set from elsewhere in
        /// the assembly.
        /// </summary>
        internal CCWin.SkinControl.SkinTrackBar alphaProgressTrackBar;
        private CCWin.SkinControl.SkinComboBox waveCountCmb;
        private CCWin.SkinControl.SkinComboBox waveSpeedCmb;
        private CCWin.SkinControl.SkinComboBox waveStuntCmb;
        private CCWin.SkinControl.SkinComboBox unitDisplaySpeedCmb;
        private CCWin.SkinControl.SkinComboBox cmbDisplayEffects;
        private CCWin.SkinControl.SkinComboBox hollowDisplaySpeedCmb;
        private CCWin.SkinControl.SkinComboBox hollowDisplayEffectsCmb;
        private CCWin.SkinControl.SkinComboBox linergradientModeComboBox;
        private CCWin.SkinControl.SkinComboBox borderEffectsCmb;
        private CCWin.SkinControl.SkinComboBox borderSpeedCmb;
        private CCWin.SkinControl.SkinComboBox styleSizeCmb;
        private CCWin.SkinControl.SkinComboBox bgDisplyDensityCmb;
        private CCWin.SkinControl.SkinComboBox bgDirectionCmb;
        private CCWin.SkinControl.SkinComboBox bgDisplaySizeCmb;
        private CCWin.SkinControl.SkinComboBox bgDisplaySpeedCmb;
        private CCWin.SkinControl.SkinComboBox bgDisplayEffectsCmb;
        private Label label10;
        private ComboBox textureCmb;
        private ImageList imageList1;
        private Panel panel1;
        public ListBox unitListBox;
        #endregion

        #region 构造函数

        /// <summary>
        /// Takes the tree panel view and keeps it in a public field. Construction never throws: any
        /// exception is logged and swallowed.
        /// </summary>
        public ColorfulSubtitleView(TreePanelView treePanelView)
        {
            try
            {
                // Must run first, because the localization and list setup below work on the
                // controls it creates.
                InitializeComponent();
                #region 语言
                // First pass under English: Revert restores any texts held in the store, then
                // Localize translates the control tree against the shared catalog and records the
                // texts in the store.
                System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("en");
                GNU.Gettext.WinForms.Localizer.Revert(this, this.store);
                GNU.Gettext.WinForms.Localizer.Localize(this, GobalData.allcatalog, this.store);
                // Second pass under the user's language; '_' is turned into '-' so that a name
                // like "zh_CN" becomes "zh-CN", the form CultureInfo accepts. This sets the
                // culture of the whole current thread, not only of this control.
                System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo((GobalData.CurrentLanguage).Replace('_', '-'));
                // Reverting first puts back the texts kept by the first pass, so the second
                // translation starts from them rather than from the English result.
                GNU.Gettext.WinForms.Localizer.Revert(this, this.store);
                GNU.Gettext.WinForms.Localizer.Localize(this, GobalData.allcatalog, this.store);
                #endregion
                this.treePanelView = treePanelView;
                // Opens the view on the base settings page.
                tabControl.SelectedIndex = 0;
                // Raised before the combo boxes are filled.
                updating = true;
                InitBorderStyle();//边框样式
                InitBroderSpeed();//边框速度
                // The display, wave and hollow speed lists are filled with the argument 16, the
                // background speed list with 10.
                InitDisplaySpeed(16);//移动速度
                OnInitWaveSpeed(16);//波浪速度
                OnInitHollowSpeed(16);//镂空速度
                OnInitBGDisplaySpeed(10); //背景移动速度
                InitAnimationPicStyle();//绘制样式
                // Raised again once all the lists are filled.
                updating = true;
            }
            catch (Exception ex)
            {
                // If construction fails partway, the flag is still raised and the caller still
                // gets the control, though some lists may be empty.
                updating = true;
                // Only the exception message is logged, not the stack trace.
                logger.ErrorFormat("ColorfulSubtitleView >> ERROR>{0:s}", ex.Message);
            }
        }
        #endregion
    }
}
