/*
 * A property panel bound to one TTSNode: Config copies the area and its units into the controls,
 * and the event handlers write edits back into the TTSType, the node tree and the list box,
 * marking the program unsaved. The updating flag shuts the handlers out while code sets control
 * values itself, so loading never counts as an edit. The handlers rely on list box rows and
 * ttsType.Items having the same indexes, and each unit's order is its 1-based place in the list.
 */
namespace LedshowYQ.PopView
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;

	using Alrerel.Utils.Helper;
	using Alrerel.Xml;

	using LedshowYQ.Model;

	using log4net;

	/// <summary>
	/// Properties of a speech (TTS) area: its name, place and size, and its speech units, each a
	/// text read out with a voice, a volume, a number of times and a pause between them.
	/// </summary>
	public class TTSView : UserControl
	{
		private static readonly ILog logger = LogManager.GetLogger(typeof(TTSView));

		private GroupBox groupBoxLocation;
		private Label labelName;
		private Label labelX;
		private Label labelY;
		private Label labelW;
		private Label labelH;
		private TextBox txtBoxName;
		private NumericUpDown numUpDownX;
		private NumericUpDown numUpDownY;
		internal NumericUpDown numUpDownW;
		internal NumericUpDown numUpDownH;
		private GroupBox groupBoxTTS;
		private ListBox ttsListBox;
		private Button addBtn;
		private Button deleteBtn;
		private TextBox contentTextBox;
		private Label labelVoice;
		private ComboBox ttsTypeComboBox;
		private Label labelVolume;
		private NumericUpDown numUpDownVolume;
		private Label labelTimes;
		private NumericUpDown numUpDownTimes;
		private Label labelInterval;
		private NumericUpDown numUpDownInterval;

		public UtilsView.TreePanelView treePanelView;
		private TTSNode ttsNode;
		private TTSType ttsType;
		private ScreenNode screenInfo;
		private bool updating;

		public TTSView(UtilsView.TreePanelView treePanelView)
		{
			this.InitializeComponent();
			this.treePanelView = treePanelView;
			// The voices of the bulletin's speech, in its order.
			foreach (string voice in new[] { "female standard", "male standard", "female treble", "male treble", "female broadcasting", "male broadcasting" })
			{
				string[] words = voice.Split(' ');
				this.ttsTypeComboBox.Items.Add(GobalData.allcatalog.GetString(words[0]) + " " + GobalData.allcatalog.GetString(words[1]));
			}

			// Stays true until Config runs, so control events raised before a node is bound are
			// ignored.
			this.updating = true;
		}

		public void Config(TTSNode node, ScreenNode screenInfo)
		{
			this.updating = true;
			try
			{
				this.ttsNode = node;
				this.ttsType = node.Obj;
				this.screenInfo = screenInfo;
				// Maxima are set before RefreshValue because setting a NumericUpDown value above
				// its Maximum throws; that would land in the catch below and leave the rest
				// unloaded.
				this.numUpDownX.Maximum = screenInfo.Obj.w;
				this.numUpDownY.Maximum = screenInfo.Obj.h;
				this.numUpDownW.Maximum = screenInfo.Obj.w;
				this.numUpDownH.Maximum = screenInfo.Obj.h;
				// A shared program makes the whole panel read-only.
				this.Enabled = !((ProgramInfoNode)node.Parent).Obj.program_share;
				this.txtBoxName.Text = this.ttsType.name;
				this.RefreshValue();
				// RefreshValue clears the flag on exit, so it is set again before the list box is
				// refilled.
				this.updating = true;
				this.ttsListBox.Items.Clear();
				foreach (TTSUnitType unit in this.ttsType.Items)
				{
					this.ttsListBox.Items.Add(this.OnUnitText(unit));
				}

				// Selects the last unit, or -1 on an empty list; the explicit call then refreshes
				// the buttons even when the index did not change.
				this.ttsListBox.SelectedIndex = this.ttsListBox.Items.Count - 1;
				this.OnUnitSelectChange(null, null);
			}
			catch (Exception ex)
			{
				logger.ErrorFormat("Config >> ERROR>{0:s}", ex.Message);
			}

			// Reached after success and after a logged failure alike, so an exception does not
			// leave the handlers shut out.
			this.updating = false;
		}

		public void RefreshValue()
		{
			this.updating = true;
			this.numUpDownX.Value = this.ttsType.x;
			this.numUpDownY.Value = this.ttsType.y;
			this.numUpDownW.Value = this.ttsType.w;
			this.numUpDownH.Value = this.ttsType.h;
			this.updating = false;
		}

		private string OnUnitText(TTSUnitType unit)
		{
			return unit.order + ". " + unit.content;
		}

		private TTSUnitType OnSelectedUnit()
		{
			// A -1 selection means no unit; otherwise the row index is used directly as the Items
			// index.
			return this.ttsListBox.SelectedIndex < 0 ? null : this.ttsType.Items[this.ttsListBox.SelectedIndex];
		}

		private void OnNameTextChange(object sender, EventArgs e)
		{
			// An empty name is not stored, so clearing the box keeps the last non-empty name in
			// the model and the tree.
			if (this.updating || string.IsNullOrEmpty(this.txtBoxName.Text))
			{
				return;
			}

			this.ttsType.name = this.txtBoxName.Text;
			// The selected tree node is taken to be this area's node and renamed to match.
			GobalData.MainForm.LeftView.treePanelView.programTreeView.SelectedNode.Text = this.ttsType.name;
			GobalData.MainForm.programSaved = false;
		}

		private void OnLocationSizeChanged(object sender, EventArgs e)
		{
			if (this.updating)
			{
				return;
			}

			// Each axis is stored only if the area still fits the screen; on a 128-wide screen, X
			// 100 with W 40 gives 140, so neither is stored and RefreshValue puts the old values
			// back in the controls.
			if (this.numUpDownX.Value + this.numUpDownW.Value <= this.screenInfo.Obj.w)
			{
				this.ttsType.x = (int)this.numUpDownX.Value;
				this.ttsType.w = (int)this.numUpDownW.Value;
			}

			if (this.numUpDownY.Value + this.numUpDownH.Value <= this.screenInfo.Obj.h)
			{
				this.ttsType.y = (int)this.numUpDownY.Value;
				this.ttsType.h = (int)this.numUpDownH.Value;
			}

			this.RefreshValue();
			GobalData.MainForm.programSaved = false;
		}

		private void OnUnitSelectChange(object sender, EventArgs e)
		{
			TTSUnitType unit = this.OnSelectedUnit();
			this.deleteBtn.Enabled = unit != null;
			this.contentTextBox.Enabled = unit != null;
			if (unit == null)
			{
				return;
			}

			// The previous flag is restored rather than cleared, so a call from Config stays
			// inside its updating window.
			bool oldUpdating = this.updating;
			this.updating = true;
			int voice;
			this.contentTextBox.Text = unit.content;
			// tts_gender holds the voice index as text; anything unparsable or outside the list
			// falls back to the first voice.
			this.ttsTypeComboBox.SelectedIndex = int.TryParse(unit.tts_gender, out voice) && voice >= 0 && voice < this.ttsTypeComboBox.Items.Count ? voice : 0;
			// Stored values are clamped to the control ranges (volume 0 to 100, times 1 to 99,
			// interval 0 to 99), so an out-of-range value cannot throw.
			this.numUpDownVolume.Value = Math.Min(Math.Max(unit.tts_volume, 0), 100);
			this.numUpDownTimes.Value = Math.Min(Math.Max(unit.tts_loop, 1), 99);
			this.numUpDownInterval.Value = Math.Min(Math.Max(unit.tts_silent, 0), 99);
			this.updating = oldUpdating;
		}

		private void OnAddUnit(object sender, EventArgs e)
		{
			TTSUnitType unit = new TTSUnitType();
			unit.unique_identifier = GlobalHelper.OnCreateGuid();
			// The next 1-based position: a fourth unit after three gets 4.
			unit.order = this.ttsType.Items.Count + 1;
			unit.content = "";
			unit.tts_volume = 50;
			unit.tts_loop = 1;
			this.OnSetVoice(unit, 0);
			// The row is added only after the node, since selecting the new row looks the unit up
			// in ttsType.Items by index.
			this.ttsNode.AddChildNode(new TTSUnitNode(unit) { Parent = this.ttsNode });
			this.ttsListBox.Items.Add(this.OnUnitText(unit));
			this.ttsListBox.SelectedIndex = this.ttsListBox.Items.Count - 1;
			GobalData.MainForm.programSaved = false;
		}

		private void OnDeleteUnit(object sender, EventArgs e)
		{
			int index = this.ttsListBox.SelectedIndex;
			if (index < 0)
			{
				return;
			}

			// The node goes first; the loop then renumbers the remaining units 1..n and rewrites
			// their rows, so deleting unit 2 of 1, 2, 3 leaves orders 1, 2.
			this.ttsNode.RemoveChildNode(this.ttsNode.Children[index]);
			this.ttsListBox.Items.RemoveAt(index);
			for (int i = 0; i < this.ttsType.Items.Count; i++)
			{
				this.ttsType.Items[i].order = i + 1;
				this.ttsListBox.Items[i] = this.OnUnitText(this.ttsType.Items[i]);
			}

			// Keeps the same row selected, or the new last row when the last was deleted, and -1
			// once the list is empty.
			this.ttsListBox.SelectedIndex = Math.Min(index, this.ttsListBox.Items.Count - 1);
			this.OnUnitSelectChange(null, null);
			GobalData.MainForm.programSaved = false;
		}

		/// <summary>
		/// Each voice sets gender, effect, tone and speed as the bulletin's speech does; tts_gender
		/// then keeps the voice's place in the list.
		/// </summary>
		private void OnSetVoice(TTSUnitType unit, int voice)
		{
			unit.tts_one = 0;
			// Voices 4 and 5 get effect 2; voices 2 and 3 get tone 65 or 70 and speed 25; all
			// others tone 50 and speed 30.
			unit.tts_effect = voice >= 4 ? 2 : 0;
			unit.tts_tone = voice == 2 ? 65 : voice == 3 ? 70 : 50;
			unit.tts_speed = voice == 2 || voice == 3 ? 25 : 30;
			unit.tts_gender = voice.ToString();
		}

		private void OnUnitValueChange(object sender, EventArgs e)
		{
			TTSUnitType unit = this.OnSelectedUnit();
			if (this.updating || unit == null)
			{
				return;
			}

			unit.content = this.contentTextBox.Text;
			// Every edit rewrites all of the unit's fields, so any change re-applies the selected
			// voice's tone, speed and effect; no selection counts as voice 0.
			this.OnSetVoice(unit, Math.Max(this.ttsTypeComboBox.SelectedIndex, 0));
			unit.tts_volume = (int)this.numUpDownVolume.Value;
			unit.tts_loop = (int)this.numUpDownTimes.Value;
			unit.tts_silent = (int)this.numUpDownInterval.Value;
			// The flag is raised while the row text is replaced, so that any control events this
			// causes are not taken as edits.
			this.updating = true;
			this.ttsListBox.Items[this.ttsListBox.SelectedIndex] = this.OnUnitText(unit);
			this.updating = false;
			GobalData.MainForm.programSaved = false;
		}

		private void InitializeComponent()
		{
			this.labelName = new Label { AutoSize = true, Location = new Point(6, 25), Name = "labelName", Text = GobalData.allcatalog.GetString("Name") };
			this.txtBoxName = new TextBox { Location = new Point(60, 22), Name = "txtBoxName", Size = new Size(200, 27) };
			this.txtBoxName.TextChanged += this.OnNameTextChange;
			this.labelX = new Label { AutoSize = true, Location = new Point(6, 60), Name = "labelX", Text = GobalData.allcatalog.GetString("X") };
			this.numUpDownX = new NumericUpDown { Location = new Point(60, 57), Name = "numUpDownX", Size = new Size(70, 27) };
			this.labelY = new Label { AutoSize = true, Location = new Point(140, 60), Name = "labelY", Text = GobalData.allcatalog.GetString("Y") };
			this.numUpDownY = new NumericUpDown { Location = new Point(190, 57), Name = "numUpDownY", Size = new Size(70, 27) };
			this.labelW = new Label { AutoSize = true, Location = new Point(6, 95), Name = "labelW", Text = GobalData.allcatalog.GetString("Width") };
			this.numUpDownW = new NumericUpDown { Location = new Point(60, 92), Name = "numUpDownW", Size = new Size(70, 27) };
			this.labelH = new Label { AutoSize = true, Location = new Point(140, 95), Name = "labelH", Text = GobalData.allcatalog.GetString("Height") };
			this.numUpDownH = new NumericUpDown { Location = new Point(190, 92), Name = "numUpDownH", Size = new Size(70, 27) };
			foreach (NumericUpDown location in new[] { this.numUpDownX, this.numUpDownY, this.numUpDownW, this.numUpDownH })
			{
				location.ValueChanged += this.OnLocationSizeChanged;
			}

			this.groupBoxLocation = new GroupBox { Location = new Point(3, 3), Name = "groupBoxLocation", Size = new Size(270, 130), Text = GobalData.allcatalog.GetString("Location") };
			this.groupBoxLocation.Controls.AddRange(new Control[] { this.labelName, this.txtBoxName, this.labelX, this.numUpDownX, this.labelY, this.numUpDownY, this.labelW, this.numUpDownW, this.labelH, this.numUpDownH });

			this.ttsListBox = new ListBox { IntegralHeight = false, Location = new Point(6, 22), Name = "ttsListBox", Size = new Size(166, 90) };
			this.ttsListBox.SelectedIndexChanged += this.OnUnitSelectChange;
			this.addBtn = new Button { Location = new Point(178, 22), Name = "addBtn", Size = new Size(84, 30), Text = GobalData.allcatalog.GetString("Add") };
			this.addBtn.Click += this.OnAddUnit;
			this.deleteBtn = new Button { Location = new Point(178, 58), Name = "deleteBtn", Size = new Size(84, 30), Text = GobalData.allcatalog.GetString("Delete") };
			this.deleteBtn.Click += this.OnDeleteUnit;
			this.contentTextBox = new TextBox { Location = new Point(6, 118), Multiline = true, Name = "contentTextBox", ScrollBars = ScrollBars.Vertical, Size = new Size(256, 80) };
			this.labelVoice = new Label { AutoSize = true, Location = new Point(6, 210), Name = "labelVoice", Text = GobalData.allcatalog.GetString("Voice") };
			this.ttsTypeComboBox = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(100, 206), Name = "ttsTypeComboBox", Size = new Size(162, 28) };
			this.labelVolume = new Label { AutoSize = true, Location = new Point(6, 245), Name = "labelVolume", Text = GobalData.allcatalog.GetString("Volume") };
			this.numUpDownVolume = new NumericUpDown { Location = new Point(100, 242), Name = "numUpDownVolume", Size = new Size(70, 27) };
			this.labelTimes = new Label { AutoSize = true, Location = new Point(6, 280), Name = "labelTimes", Text = GobalData.allcatalog.GetString("times") };
			this.numUpDownTimes = new NumericUpDown { Location = new Point(100, 277), Maximum = 99, Minimum = 1, Name = "numUpDownTimes", Size = new Size(70, 27) };
			this.labelInterval = new Label { AutoSize = true, Location = new Point(6, 315), Name = "labelInterval", Text = GobalData.allcatalog.GetString("Interval(s)") };
			this.numUpDownInterval = new NumericUpDown { Location = new Point(100, 312), Maximum = 99, Name = "numUpDownInterval", Size = new Size(70, 27) };
			this.contentTextBox.TextChanged += this.OnUnitValueChange;
			this.ttsTypeComboBox.SelectedIndexChanged += this.OnUnitValueChange;
			this.numUpDownVolume.ValueChanged += this.OnUnitValueChange;
			this.numUpDownTimes.ValueChanged += this.OnUnitValueChange;
			this.numUpDownInterval.ValueChanged += this.OnUnitValueChange;
			this.groupBoxTTS = new GroupBox { Location = new Point(3, 139), Name = "groupBoxTTS", Size = new Size(270, 350), Text = GobalData.allcatalog.GetString("Voice broadcast") };
			this.groupBoxTTS.Controls.AddRange(new Control[] { this.ttsListBox, this.addBtn, this.deleteBtn, this.contentTextBox, this.labelVoice, this.ttsTypeComboBox,
				this.labelVolume, this.numUpDownVolume, this.labelTimes, this.numUpDownTimes, this.labelInterval, this.numUpDownInterval });

			this.SuspendLayout();
			this.Controls.AddRange(new Control[] { this.groupBoxLocation, this.groupBoxTTS });
			this.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
			this.Name = "TTSView";
			this.Size = new Size(280, 495);
			this.ResumeLayout(false);
		}
	}
}
