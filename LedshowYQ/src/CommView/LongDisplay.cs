/*
 * Dialog that splits one long screen's total width into several folds and lets the user set each
 * fold's width. The constructor localizes the form, looks up the controller's element in the
 * device-list XML, fills the fold-count list and sets the width limits. Load selects the stored
 * fold count, which raises the selection handler to show the matching fields and fill default
 * widths, and then loads the stored widths into those fields. The Settings click checks the
 * entered widths against the screen and controller limits, then writes them into
 * m_srtLongDisplayFold and closes with DialogResult.OK. Every handler maps fold count to combo
 * index as count = SelectedIndex + 2.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Threading;
using System.Globalization;
using System.Resources;
using LedshowYQ.Model;
using LedshowYQ.BrireLix;

namespace LedshowYQ.CommView
{
    public partial class LongDisplay : Form
    {
        /// <summary>
        /// 当前屏幕对象
        /// </summary>
        private ScreenNode m_ybscreen = null;
        /// <summary>
        /// 控制器类型XML对象
        /// </summary>
        private XmlDocument m_device_list_xml = null;
        /// <summary>
        /// 当前控制器类型XML对象
        /// </summary>
        private XmlElement m_curDevice_element = null;
        /// <summary>
        ///  通讯协议版本索引
        /// </summary>
        private int m_protocol_ver_index;
        /// <summary>
        ///  当前控制器类型索引
        /// </summary>
        private int m_device_index;
        /// <summary>
        /// 异形屏对象
        /// </summary>
        public GobalData.srt_LongDisplayFold m_srtLongDisplayFold;
        #region[控件定义]
        /// <summary>
        /// Fold k is edited with num_Fold_k and captioned by lbl_Fold_k. There are ten such pairs,
        /// so at most ten widths are read or shown, whatever count the combo box lists.
        /// </summary>
        private Label lbl_FoldNum;
        private Label lbl_Fold_1;
        private NumericUpDown num_Fold_1;
        private Label lbl_Fold_2;
        private NumericUpDown num_Fold_2;
        private Label lbl_Fold_3;
        private NumericUpDown num_Fold_3;
        private Label lbl_Fold_4;
        private NumericUpDown num_Fold_4;
        private Label lbl_Fold_8;
        private NumericUpDown num_Fold_8;
        private Label lbl_Fold_7;
        private NumericUpDown num_Fold_7;
        private Label lbl_Fold_6;
        private NumericUpDown num_Fold_6;
        private Label lbl_Fold_5;
        private NumericUpDown num_Fold_5;
        private Button btn_OK;
        private ComboBox comb_FoldNum;
        private Label label1;
        private GroupBox groupBox;
        private Button cancelBtn;
        private Label lbl_Fold_10;
        private NumericUpDown num_Fold_10;
        private Label lbl_Fold_9;
        private NumericUpDown num_Fold_9;
        #endregion

        /// <summary>
        /// Keeps the controls' original property values, so each Localizer.Revert call restores
        /// them before the next Localize pass translates them.
        /// </summary>
        private GNU.Gettext.WinForms.ObjectPropertiesStore store = new GNU.Gettext.WinForms.ObjectPropertiesStore();

        #region[构造函数]
        /// <summary>
        /// Everything the dialog works on comes from the arguments. The screen object selects the
        /// controller entry, and srtLongDisplayFold supplies the total width, height and current
        /// folds that later handlers read.
        /// </summary>
        public LongDisplay(ScreenNode ybscreen, XmlDocument device_list_xml, GobalData.srt_LongDisplayFold srtLongDisplayFold)
        {
            InitializeComponent();
            // 加载语言资源
            Thread.CurrentThread.CurrentUICulture = new CultureInfo("en");
            // Localizes once under the "en" UI culture. The Revert/Localize pair below then redoes
            // this for the configured language, and the thread's UI culture is left at that
            // language afterwards.
            GNU.Gettext.WinForms.Localizer.Revert(this, store);
            GNU.Gettext.WinForms.Localizer.Localize(this, GobalData.allcatalog, store);
            // 加载语言资源
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(GobalData.CurrentLanguage.Replace('_', '-'));
            // CurrentLanguage has '_' turned into '-' before use because CultureInfo names use
            // hyphens; for example "zh_CN" becomes "zh-CN".
            GNU.Gettext.WinForms.Localizer.Revert(this, store);
            GNU.Gettext.WinForms.Localizer.Localize(this, GobalData.allcatalog, store);
            this.m_ybscreen = ybscreen;
            this.m_device_list_xml = device_list_xml;
            //支持异形屏制作的控制器
            if (!string.IsNullOrEmpty(m_ybscreen.Obj.barcode) && m_ybscreen.Obj.barcode.Length > 12 && m_ybscreen.Obj.barcode.Substring(4, 5).Contains("B"))
            {
                // When the barcode is over 12 characters and its five characters from index 4
                // contain a 'B', the lookup uses device type 11352 instead of the screen's own
                // type. The two ref arguments receive the protocol-version and device indices from
                // that lookup.
                this.m_curDevice_element = DeviceListXmlTools.Get_device_list_device_from_device_type(m_device_list_xml, 11352, ref m_protocol_ver_index, ref m_device_index);
            }
            else
            {
                // Otherwise the controller element is looked up by the screen's own device_type.
                this.m_curDevice_element = DeviceListXmlTools.Get_device_list_device_from_device_type(m_device_list_xml, this.m_ybscreen.Obj.device_type, ref m_protocol_ver_index, ref m_device_index);
            }
            // The fold descriptor passed in becomes the dialog's working state. It is only
            // overwritten in btn_OK_Click, after every check there has passed.
            this.m_srtLongDisplayFold = srtLongDisplayFold;
           
            // The constructor needs the found element to have both the fold-count and max-width
            // nodes holding integer text. SelectSingleNode or Convert.ToInt32 throws otherwise.
            int FoldCount = Convert.ToInt32(m_curDevice_element.SelectSingleNode(ProgramInfoXmlString.SO_FoldCount).InnerText);
            int YB_Soft_device_list_max_width=Convert.ToInt32(m_curDevice_element.SelectSingleNode(ProgramInfoXmlString.YB_Soft_device_list_max_width).InnerText);

            int FolCountIndex = 2;
            // Lists the fold counts 2..FoldCount as items. For example, FoldCount = 4 adds 2, 3
            // and 4 at indices 0, 1 and 2, which is why index + 2 gives the count. A FoldCount of
            // 1 or less adds nothing.
            for (int i = 1; i < FoldCount; i++)//添加折线数量
            {
                this.comb_FoldNum.Items.Add(FolCountIndex);
                FolCountIndex++;
            }
            // Picks the per-fold width ceiling by controller type: 3840 for type 10584, the XML
            // max width for type 10328, and 2048 for every other type.
            if (this.m_ybscreen.Obj.device_type == 10584) // 支持特大长宽的控制器
            {
                num_Fold_1.Maximum = 3840; num_Fold_2.Maximum = num_Fold_3.Maximum = num_Fold_4.Maximum = num_Fold_5.Maximum=3840;
                num_Fold_6.Maximum = num_Fold_7.Maximum = num_Fold_8.Maximum = num_Fold_9.Maximum = num_Fold_10.Maximum = 3840;
            }
            else if (this.m_ybscreen.Obj.device_type == 10328)
            {
                this.num_Fold_1.Maximum = YB_Soft_device_list_max_width;
                this.num_Fold_2.Maximum = YB_Soft_device_list_max_width;
                this.num_Fold_3.Maximum = YB_Soft_device_list_max_width;
                this.num_Fold_4.Maximum = YB_Soft_device_list_max_width;
                this.num_Fold_5.Maximum = YB_Soft_device_list_max_width;
                this.num_Fold_6.Maximum = YB_Soft_device_list_max_width;
                this.num_Fold_7.Maximum = YB_Soft_device_list_max_width;
                this.num_Fold_8.Maximum = YB_Soft_device_list_max_width;
                this.num_Fold_9.Maximum = YB_Soft_device_list_max_width;
                this.num_Fold_10.Maximum = YB_Soft_device_list_max_width;
            }
            else
            {
                this.num_Fold_1.Maximum = 2048;
                this.num_Fold_2.Maximum = 2048;
                this.num_Fold_3.Maximum = 2048;
                this.num_Fold_4.Maximum = 2048;
                this.num_Fold_5.Maximum = 2048;
                this.num_Fold_6.Maximum = 2048;
                this.num_Fold_7.Maximum = 2048;
                this.num_Fold_8.Maximum = 2048;
                this.num_Fold_9.Maximum = 2048;
                this.num_Fold_10.Maximum = 2048;
            }
            
        }
        #endregion 
        #region[按钮是否可用事件]
        /// <summary>
        /// Validates the widths of the selected folds and, only if all three checks pass, saves
        /// them and closes with OK. Each failed check shows a warning and returns, leaving the
        /// dialog open and m_srtLongDisplayFold untouched.
        /// </summary>
        private void btn_OK_Click(object sender, EventArgs e)//设置按钮
        {
            ResourceManager rm = GobalData.allcatalog;//多语言资源加载
            String Prompt = rm.GetString("Prompt");
            IList<int> IListWidth = new List<int>();//要保存的list数组
            int maxw=0;
            //FolCountIndex:折屏数量=comb_FoldNum.SelectedIndex+2;
            int FolCountIndex= this.comb_FoldNum.SelectedIndex + 2;
            // With no selection, SelectedIndex is -1 and the count is 1, so no width is collected
            // and the sum is 0. Otherwise fields 1 through count are read in order.
            if (FolCountIndex >= 2)
            {
                IListWidth.Add((int)num_Fold_1.Value);
                IListWidth.Add((int)num_Fold_2.Value);
                // maxw tracks the widest selected fold for the area check further down.
                if(maxw< (int)num_Fold_1.Value) maxw = (int)num_Fold_1.Value;
                if(maxw< (int)num_Fold_2.Value) maxw = (int)num_Fold_2.Value;
            }
            if (FolCountIndex >= 3)
            {
                IListWidth.Add((int)num_Fold_3.Value);
                if (maxw < (int)num_Fold_3.Value) maxw = (int)num_Fold_3.Value;
            }
            if (FolCountIndex >= 4)
            {
                IListWidth.Add((int)num_Fold_4.Value);
                if (maxw < (int)num_Fold_4.Value) maxw = (int)num_Fold_4.Value;
            }
            if (FolCountIndex >= 5)
            {
                IListWidth.Add((int)num_Fold_5.Value);
                if (maxw < (int)num_Fold_5.Value) maxw = (int)num_Fold_5.Value;
            }
            if (FolCountIndex >= 6)
            {
                IListWidth.Add((int)num_Fold_6.Value);
                if (maxw < (int)num_Fold_6.Value) maxw = (int)num_Fold_6.Value;
            }
            if (FolCountIndex >= 7)
            {
                IListWidth.Add((int)num_Fold_7.Value);
                if (maxw < (int)num_Fold_7.Value) maxw = (int)num_Fold_7.Value;
            } 
            if (FolCountIndex >= 8)
            {
                IListWidth.Add((int)num_Fold_8.Value);
                if (maxw < (int)num_Fold_8.Value) maxw = (int)num_Fold_8.Value;
            } 
            if (FolCountIndex >= 9)
            {
                IListWidth.Add((int)num_Fold_9.Value);
                if (maxw < (int)num_Fold_9.Value) maxw = (int)num_Fold_9.Value;
            }
            if (FolCountIndex >= 10)
            {
                IListWidth.Add((int)num_Fold_10.Value);
                if (maxw < (int)num_Fold_10.Value) maxw = (int)num_Fold_10.Value;
            }

            // The fold widths must add up exactly to the screen width. For example, a 5000-pixel
            // screen split 2048 + 2048 gives 4096 and is rejected.
            if (IListWidth.Sum() != m_srtLongDisplayFold.nWidth)
            {
                string str = "The total length of the folding screen of the current screen is {0} pixels, which is not consistent with the screen length of {1} pixels. Please reset it.";
                // The English sentence is used as the lookup key into the language catalog, and
                // the translated text is then formatted with the two sums.
                str = string.Format(rm.GetString(str),IListWidth.Sum(), m_srtLongDisplayFold.nWidth);
                MessageBox.Show(str, Prompt, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                
                return;
            }
            // The total limit evaluates to 16384 * 2 - 2048 = 30720 pixels.
            if (IListWidth.Sum() > 16384 * 2 -2048)
            {
                string str = "The total length of the folding screen can not be greater than {0}";
                str = string.Format(rm.GetString(str), 16384);
                MessageBox.Show(str, Prompt, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                
                return;
            }
            //控制器面积
            int device_zone_area = GobalData.GetXMLNodeValue(m_curDevice_element, ProgramInfoXmlString.YB_Soft_device_list_max_area,1310720);
            //m_srtLongDisplayFold.nHeight：最大高度       
            if (maxw * m_srtLongDisplayFold.nHeight * FolCountIndex > device_zone_area)
            {
                // The area check uses the widest fold times the height times the count, not the
                // true total area, so uneven widths cost more. Example with the 1310720 fallback
                // argument: widths 2048 x 3 at height 256 give 2048 * 256 * 3 = 1572864, which is
                // rejected. Widths 1024 x 2 give 524288, which passes.
                string str = "In the current screen folding mode, the maximum folding unit width ({0}), the screen height ({1}), the fold number ({2})) are larger than the control area ({3}) of the current type controller ({0} * {1} * {2} = {4}). Please reset it.";
                str = string.Format(rm.GetString(str), maxw, this.m_srtLongDisplayFold.nHeight, FolCountIndex, device_zone_area, maxw * this.m_srtLongDisplayFold.nHeight * FolCountIndex);
                MessageBox.Show(str, Prompt, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // All checks have passed, so the descriptor is rebuilt from scratch. The width and
            // height arrays are reallocated at exactly the fold count, discarding any earlier
            // entries.
            this.m_srtLongDisplayFold.nFoldCount = FolCountIndex;
            m_srtLongDisplayFold.arywidth = new int[m_srtLongDisplayFold.nFoldCount];
            // Every fold gets the same height, the screen's nHeight. Only the widths differ from
            // fold to fold.
            m_srtLongDisplayFold.aryHeight = new int[m_srtLongDisplayFold.nFoldCount];
            if (m_srtLongDisplayFold.nFoldCount >= 2)
            {
                this.m_srtLongDisplayFold.arywidth[0] = (int)num_Fold_1.Value;
                this.m_srtLongDisplayFold.arywidth[1] = (int)num_Fold_2.Value;

                this.m_srtLongDisplayFold.aryHeight[0] = this.m_srtLongDisplayFold.nHeight;
                this.m_srtLongDisplayFold.aryHeight[1] = this.m_srtLongDisplayFold.nHeight;
            }
            if (m_srtLongDisplayFold.nFoldCount >= 3)
            {
                this.m_srtLongDisplayFold.arywidth[2] = (int)num_Fold_3.Value;
                this.m_srtLongDisplayFold.aryHeight[2] = this.m_srtLongDisplayFold.nHeight;
            }
            if (m_srtLongDisplayFold.nFoldCount >= 4)
            {
                this.m_srtLongDisplayFold.arywidth[3] = (int)num_Fold_4.Value;
                this.m_srtLongDisplayFold.aryHeight[3] = this.m_srtLongDisplayFold.nHeight;
            }
            if (m_srtLongDisplayFold.nFoldCount >= 5)
            {
                this.m_srtLongDisplayFold.arywidth[4] = (int)num_Fold_5.Value;
                this.m_srtLongDisplayFold.aryHeight[4] = this.m_srtLongDisplayFold.nHeight;
            }
            if (m_srtLongDisplayFold.nFoldCount >= 6)
            {
                this.m_srtLongDisplayFold.arywidth[5] = (int)num_Fold_6.Value;
                this.m_srtLongDisplayFold.aryHeight[5] = this.m_srtLongDisplayFold.nHeight;
            }
            if (m_srtLongDisplayFold.nFoldCount >= 7)
            {
                this.m_srtLongDisplayFold.arywidth[6] = (int)num_Fold_7.Value;
                this.m_srtLongDisplayFold.aryHeight[6] = this.m_srtLongDisplayFold.nHeight;
            }
            if (m_srtLongDisplayFold.nFoldCount >= 8)
            {
                this.m_srtLongDisplayFold.arywidth[7] = (int)num_Fold_8.Value;
                this.m_srtLongDisplayFold.aryHeight[7] = this.m_srtLongDisplayFold.nHeight;
            }
            if (m_srtLongDisplayFold.nFoldCount >= 9)
            {
                this.m_srtLongDisplayFold.arywidth[8] = (int)num_Fold_9.Value;
                this.m_srtLongDisplayFold.aryHeight[8] = this.m_srtLongDisplayFold.nHeight;
            }
            if (m_srtLongDisplayFold.nFoldCount >= 10)
            {
                this.m_srtLongDisplayFold.arywidth[9] = (int)num_Fold_10.Value;
                this.m_srtLongDisplayFold.aryHeight[9] = this.m_srtLongDisplayFold.nHeight;
            }
            // Setting DialogResult before Close marks success. Closing through cancelBtn gives
            // DialogResult.Cancel instead, through its designer setting.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
        #endregion
        #region[折线选择事件]
        /// <summary>
        /// Runs when the fold count changes, including when Load sets the initial index. It first
        /// rejects counts too small for the screen, then shows exactly the first count fields and
        /// fills them with the widths that Default_FoldWidth writes into tempwidth.
        /// </summary>
        private void comb_FoldNum_SelectedIndexChanged(object sender, EventArgs e)//折线选择事件
        {
            
            ResourceManager rm = GobalData.allcatalog;//多语言资源加载
            String Prompt = rm.GetString("Prompt");
            // The per-fold maximum comes from the controller's XML, with 2048 as the third
            // argument to GetXMLNodeValue.
            int g_shortLeng = GobalData.GetXMLNodeValue(m_curDevice_element, ProgramInfoXmlString.YB_Soft_device_list_max_width, 2048);
            
            int nparent = m_srtLongDisplayFold.nWidth;
            int g = 0;

            // Computes g, the smallest fold count whose folds can each stay within g_shortLeng (a
            // ceiling division). Example: a width of 5000 with a limit of 2048 gives 5000 % 2048 =
            // 904, so g = 2 + 1 = 3. A width of 4096 gives exactly 2.
            if ((nparent % g_shortLeng) != 0)
            {
                g = nparent / g_shortLeng + 1;
            }
            else
            {
                g = nparent / g_shortLeng;
            }
            // A selected count below g only warns. The selection stays, and the fields keep their
            // previous values and visibility.
            if (g > this.comb_FoldNum.SelectedIndex + 2)
            {
                //当前屏幕需要至少折屏{0}次
                string str = "The current screen needs to be folded at least {0} times.";
                str = string.Format(rm.GetString(str), g);
                MessageBox.Show(str, Prompt, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                // Focus goes back to the combo box so a larger count can be chosen.
                comb_FoldNum.Focus();
                return;
            }
            int FolCountIndex = this.comb_FoldNum.SelectedIndex + 2;
            int[] tempwidth = new int[FolCountIndex];

            // tempwidth is sized to the selected count and passed by ref, and the fields below
            // read its first count entries.
            GobalData.Default_FoldWidth(FolCountIndex, g_shortLeng, nparent, ref tempwidth);
            // Assigning NumericUpDown.Value outside the control's Minimum..Maximum throws
            // ArgumentOutOfRangeException, so each default width must lie within the limits the
            // fields have at that moment. num_Fold_1 is never hidden here, since the count is at
            // least 2 when the method gets this far.
            if (FolCountIndex >= 2)
            {
                num_Fold_2.Visible = true;
                num_Fold_1.Value = tempwidth[0];
                num_Fold_2.Value = tempwidth[1];
            }
            else num_Fold_2.Visible = false;
            if (FolCountIndex >= 3)
            {
                num_Fold_3.Visible = true;
                num_Fold_3.Value = tempwidth[2];
            }
            else num_Fold_3.Visible = false;
            if (FolCountIndex >= 4)
            {
                num_Fold_4.Visible = true;
                num_Fold_4.Value = tempwidth[3];
            }
            else num_Fold_4.Visible = false;
            if (FolCountIndex >= 5)
            {
                num_Fold_5.Visible = true;
                num_Fold_5.Value = tempwidth[4];
            }
            else num_Fold_5.Visible = false;
            if (FolCountIndex >= 6)
            {
                num_Fold_6.Visible = true;
                num_Fold_6.Value = tempwidth[5];
            }
            else num_Fold_6.Visible = false;
            if (FolCountIndex >= 7)
            {
                num_Fold_7.Visible = true;
                num_Fold_7.Value = tempwidth[6];
            }
            else num_Fold_7.Visible = false;
            if (FolCountIndex >= 8)
            {
                num_Fold_8.Visible = true;
                num_Fold_8.Value = tempwidth[7];
            }
            else num_Fold_8.Visible = false;
            if (FolCountIndex >= 9)
            {
                num_Fold_9.Visible = true;
                num_Fold_9.Value = tempwidth[8];
            }
            else num_Fold_9.Visible = false;
            if (FolCountIndex >= 10)
            {
                num_Fold_10.Visible = true;
                num_Fold_10.Value = tempwidth[9];
            }
            else num_Fold_10.Visible = false;
            // Each caption follows its field's visibility. The first caption is not toggled.
            lbl_Fold_2.Visible = num_Fold_2.Visible;
            lbl_Fold_3.Visible = num_Fold_3.Visible;
            lbl_Fold_4.Visible = num_Fold_4.Visible;
            lbl_Fold_5.Visible = num_Fold_5.Visible;
            lbl_Fold_6.Visible = num_Fold_6.Visible;
            lbl_Fold_7.Visible = num_Fold_7.Visible;
            lbl_Fold_8.Visible = num_Fold_8.Visible;
            lbl_Fold_9.Visible = num_Fold_9.Visible;
            lbl_Fold_10.Visible = num_Fold_10.Visible;
        }
        #endregion 
        #region[异形屏折线设置窗体加载事件]
        /// <summary>
        /// Setting SelectedIndex from nFoldCount - 2 raises the selection handler, which fills
        /// default widths. This method then overwrites them with the stored widths. nFoldCount has
        /// to match a listed item, or be 1 (which clears the selection).
        /// </summary>
        private void LongDisplay_Load(object sender, EventArgs e)//异形屏折线设置窗体加载事件
        {
            //根据屏数量选择
            this.comb_FoldNum.SelectedIndex = this.m_srtLongDisplayFold.nFoldCount-2;
            //配置控制器的最大宽高
            int shortLeng = GobalData.GetXMLNodeValue(m_curDevice_element, ProgramInfoXmlString.YB_Soft_device_list_max_width, 2048);
            // Limits every field to the controller's XML max width for all device types, before
            // the stored widths are assigned. Otherwise an assignment above the old Maximum would
            // throw.
            num_Fold_1.Maximum = shortLeng;num_Fold_2.Maximum=shortLeng;num_Fold_3.Maximum=shortLeng;num_Fold_4.Maximum = shortLeng;
            num_Fold_5.Maximum = shortLeng; num_Fold_6.Maximum=shortLeng;num_Fold_7.Maximum = shortLeng; num_Fold_8.Maximum = shortLeng;
            num_Fold_9.Maximum = shortLeng;num_Fold_10.Maximum = shortLeng;
            //初始值配置
            int[] widths = m_srtLongDisplayFold.arywidth;
            // A fold's field is shown and filled only when both nFoldCount and the stored arywidth
            // reach that fold. A shorter array hides the remaining fields. Captions are left as
            // the selection handler set them.
            if (m_srtLongDisplayFold.nFoldCount >= 2 && widths.Length>=2)
            {
                num_Fold_1.Visible = true;
                num_Fold_1.Value = widths[0];
                num_Fold_2.Visible = true;
                num_Fold_2.Value = widths[1];
            }
            else { num_Fold_1.Visible = false; num_Fold_2.Visible = false; }
            if (m_srtLongDisplayFold.nFoldCount >= 3 && widths.Length >= 3)
            {
                num_Fold_3.Visible = true;
                num_Fold_3.Value = widths[2];
            }
            else num_Fold_3.Visible = false;
            if (m_srtLongDisplayFold.nFoldCount >= 4 && widths.Length >= 4)
            {
                num_Fold_4.Visible = true;
                num_Fold_4.Value = widths[3];
            }
            else num_Fold_4.Visible = false;
            if (m_srtLongDisplayFold.nFoldCount >= 5 && widths.Length >= 5)
            {
                num_Fold_5.Visible = true;
                num_Fold_5.Value = widths[4];
            }
            else num_Fold_5.Visible = false;
            if (m_srtLongDisplayFold.nFoldCount >= 6 && widths.Length >= 6)
            {
                num_Fold_6.Visible = true;
                num_Fold_6.Value = widths[5];
            }
            else num_Fold_6.Visible = false;
            if (m_srtLongDisplayFold.nFoldCount >= 7 && widths.Length >= 7)
            {
                num_Fold_7.Visible = true;
                num_Fold_7.Value = widths[6];
            }
            else num_Fold_7.Visible = false;
            if (m_srtLongDisplayFold.nFoldCount >= 8 && widths.Length >= 8)
            {
                num_Fold_8.Visible = true;
                num_Fold_8.Value = widths[7];
            }
            else num_Fold_8.Visible = false;
            if (m_srtLongDisplayFold.nFoldCount >= 9 && widths.Length >= 9)
            {
                num_Fold_9.Visible = true;
                num_Fold_9.Value = widths[8];
            }
            else num_Fold_9.Visible = false;
            if (m_srtLongDisplayFold.nFoldCount >= 10 && widths.Length >= 10)
            {
                num_Fold_10.Visible = true;
                num_Fold_10.Value = widths[9];
            }
            else num_Fold_10.Visible = false;
        }
        #endregion
    }
}
