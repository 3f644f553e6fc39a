/*
 * Declares the fields of a Windows Forms user control for editing a picture item, along with its
 * disposal logic. The fields cover toolbar buttons, a picture/list tab pair with preview boxes,
 * display-effect and border combo boxes, and position and size inputs. Alongside the controls, the
 * class holds model nodes for the picture, screen and border. It also holds Office interop
 * application and document handles for PowerPoint, Excel and Word. Dispose releases the designer
 * component container and then lets the base control clean up.
 */
using CCWin.SkinControl;
using LedshowYQ.Model;
using LedshowYQ.UtilsView;
using Alrerel.Xml;
using System.ComponentModel;
using System.Windows.Forms;

namespace LedshowYQ.PopView
{
    public partial class PictureView1 : UserControl
    {
		/// <summary>
		/// 0x400 is the Win32 WM_USER base, and the two notice messages below sit 0x5E and 0x5F
		/// above it, inside the application-defined message range.
		/// </summary>
		private const int USER_INFO = 0x400;
		private const int WM_NOTICE = 0x45E;
		private const int WM_NOTICE_DOUBLE = 0x45F;
		private GroupBox groupBoxAttri;
		private ToolStrip toolStripToolbar;
		private ToolStripButton toolStpBtnOpenFile;
		private ToolStripButton toolStpBtnTxs;
		private ToolStripButton toolStpBtnTable;
		private ToolStripSeparator toolStripSeparator;
		private ToolStripButton toolStpBtnUp;
		private ToolStripButton toolStpBtnDown;
		private ToolStripButton toolStpBtnDelete;
		private ToolStripButton toolStpBtnSettings;
		private GroupBox groupBoxDisplayEffects;
		private NumericUpDown numUpDownStayTime;
		private Label labelStayTime;
		private Label labelDisplaySpeed;
		private Label labelDisplayEffects;
		private CheckBox checkBoxBackground;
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
		/// Height and width inputs are internal rather than private, so other types in the assembly
		/// can read or set them directly.
		/// </summary>
		internal NumericUpDown numUpDownH;
		internal NumericUpDown numUpDownW;
		private ToolStripButton rtxtToolStripButton;
		private ImageList imageList;
		private Label label3;
		private Label label2;
		private ComboBox borderStyleCmb;
		private ToolStrip toolStrip1;
		private ToolStripButton toolStripButton1;
		private ToolStripButton toolStripButton2;
		private Panel pictruePanel;
		private GroupBox borderGroupBox;
		private CheckBox borderCheckBox;
		private ToolStripSeparator toolStripButton3;
		private SkinComboBox styleSizeCmb;
		private SkinComboBox borderEffectsCmb;
		private SkinComboBox borderSpeedCmb;
		private SkinComboBox numUpDownDisplaySpeed;
		private SkinComboBox cmbDisplayEffects;
        private Label shareProgramLabel;
		private ListBox picListBox;
		private TabControl tabControl;
		private TabPage picTabPage;
		private TabPage listTabPage;
		private PictureBox picPreviewPictureBox;
		private PictureBox listPreviewPictureBox;
		private ToolStripButton colorToolStripButton;
		public TreePanelView treePanelView;
        private LedshowYQ.Model.PictureNode pictureNode;
        private PictureType pictureType;
		private ScreenNode screenInfo;
		private ProgramInfoNode pin;
		private BroderNode broderNode;
		private BroderUnitType selectBroderUnit;
		private bool updating;
		private int selectedIndex;
		/// <summary>
		/// The Office application and document objects are held as fields, so their lifetime
		/// follows this control instance rather than a single method call.
		/// </summary>
		private Microsoft.Office.Interop.PowerPoint.Application pptApp;
		private Microsoft.Office.Interop.PowerPoint.Presentation ppt;
		private Microsoft.Office.Interop.Excel.Application excelApp;
		private Microsoft.Office.Interop.Excel.Workbook excel;
		private Microsoft.Office.Interop.Word.Application wordApp;
		private Microsoft.Office.Interop.Word.Document word;
		private int color;
        private PreviewMoreInfoForm infoForm;
		/// <summary>
		/// The designer container stays null when no component is registered, which is why Dispose
		/// checks it before use.
		/// </summary>
		private IContainer components;
		protected override void Dispose(bool disposing)
		{
			// Managed components are disposed only on an explicit Dispose call, not during
			// finalization, where they may already have been collected.
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			// The base call runs in every case so the window handle and child controls are still
			// released.
			base.Dispose(disposing);
		}
	}
}
