namespace LedshowYQ.UtilsView
{
    partial class DialPropertyForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.labelMinutePoint = new System.Windows.Forms.Label();
            this.label369Attribute = new System.Windows.Forms.Label();
            this.labelHourPoint = new System.Windows.Forms.Label();
            this.numUpDown369Attri = new System.Windows.Forms.NumericUpDown();
            this.numUpDownMinuteAttri = new System.Windows.Forms.NumericUpDown();
            this.numUpDownHourAttri = new System.Windows.Forms.NumericUpDown();
            this.labelHourHand = new System.Windows.Forms.Label();
            this.labelMinuteHand = new System.Windows.Forms.Label();
            this.labelSecondHand = new System.Windows.Forms.Label();
            this.colorComboBoxSecondHand = new LedshowYQ.Preview.ColorComBox.ColorCombox();
            this.colorComboBoxMinuteHand = new LedshowYQ.Preview.ColorComBox.ColorCombox();
            this.colorComboBoxHourHand = new LedshowYQ.Preview.ColorComBox.ColorCombox();
            this.colorComboBoxMinuteColor = new LedshowYQ.Preview.ColorComBox.ColorCombox();
            this.colorComboBoxHourColor = new LedshowYQ.Preview.ColorComBox.ColorCombox();
            this.colorComboBox369Attri = new LedshowYQ.Preview.ColorComBox.ColorCombox();
            this.comboBox369Attri = new CCWin.SkinControl.SkinComboBox();
            this.comboBoxHourAttri = new CCWin.SkinControl.SkinComboBox();
            this.comboBoxMinute = new CCWin.SkinControl.SkinComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDown369Attri)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownMinuteAttri)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownHourAttri)).BeginInit();
            this.SuspendLayout();
            // 
            // labelMinutePoint
            // 
            this.labelMinutePoint.AutoSize = true;
            this.labelMinutePoint.Location = new System.Drawing.Point(377, 8);
            this.labelMinutePoint.Name = "labelMinutePoint";
            this.labelMinutePoint.Size = new System.Drawing.Size(108, 17);
            this.labelMinutePoint.TabIndex = 8;
            this.labelMinutePoint.Text = "Minute Attributes";
            // 
            // label369Attribute
            // 
            this.label369Attribute.AutoSize = true;
            this.label369Attribute.Location = new System.Drawing.Point(2, 8);
            this.label369Attribute.Name = "label369Attribute";
            this.label369Attribute.Size = new System.Drawing.Size(95, 17);
            this.label369Attribute.TabIndex = 0;
            this.label369Attribute.Text = "3.6.9 Attributes";
            // 
            // labelHourPoint
            // 
            this.labelHourPoint.AutoSize = true;
            this.labelHourPoint.Location = new System.Drawing.Point(187, 8);
            this.labelHourPoint.Name = "labelHourPoint";
            this.labelHourPoint.Size = new System.Drawing.Size(97, 17);
            this.labelHourPoint.TabIndex = 4;
            this.labelHourPoint.Text = "Hour Attributes";
            // 
            // numUpDown369Attri
            // 
            this.numUpDown369Attri.Location = new System.Drawing.Point(139, 25);
            this.numUpDown369Attri.Margin = new System.Windows.Forms.Padding(3, 6, 3, 6);
            this.numUpDown369Attri.Maximum = new decimal(new int[] { 50, 0, 0, 0 });
            this.numUpDown369Attri.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numUpDown369Attri.Name = "numUpDown369Attri";
            this.numUpDown369Attri.Size = new System.Drawing.Size(45, 23);
            this.numUpDown369Attri.TabIndex = 3;
            this.numUpDown369Attri.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.numUpDown369Attri.ValueChanged += new System.EventHandler(this.OnColorChange);
            // 
            // numUpDownMinuteAttri
            // 
            this.numUpDownMinuteAttri.Location = new System.Drawing.Point(514, 25);
            this.numUpDownMinuteAttri.Margin = new System.Windows.Forms.Padding(3, 6, 3, 6);
            this.numUpDownMinuteAttri.Maximum = new decimal(new int[] { 50, 0, 0, 0 });
            this.numUpDownMinuteAttri.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numUpDownMinuteAttri.Name = "numUpDownMinuteAttri";
            this.numUpDownMinuteAttri.Size = new System.Drawing.Size(50, 23);
            this.numUpDownMinuteAttri.TabIndex = 11;
            this.numUpDownMinuteAttri.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.numUpDownMinuteAttri.ValueChanged += new System.EventHandler(this.OnColorChange);
            // 
            // numUpDownHourAttri
            // 
            this.numUpDownHourAttri.Location = new System.Drawing.Point(324, 26);
            this.numUpDownHourAttri.Margin = new System.Windows.Forms.Padding(3, 6, 3, 6);
            this.numUpDownHourAttri.Maximum = new decimal(new int[] { 50, 0, 0, 0 });
            this.numUpDownHourAttri.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numUpDownHourAttri.Name = "numUpDownHourAttri";
            this.numUpDownHourAttri.Size = new System.Drawing.Size(50, 23);
            this.numUpDownHourAttri.TabIndex = 7;
            this.numUpDownHourAttri.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.numUpDownHourAttri.ValueChanged += new System.EventHandler(this.OnColorChange);
            // 
            // labelHourHand
            // 
            this.labelHourHand.AutoSize = true;
            this.labelHourHand.Location = new System.Drawing.Point(2, 51);
            this.labelHourHand.Name = "labelHourHand";
            this.labelHourHand.Size = new System.Drawing.Size(70, 17);
            this.labelHourHand.TabIndex = 12;
            this.labelHourHand.Text = "Hour hand";
            // 
            // labelMinuteHand
            // 
            this.labelMinuteHand.AutoSize = true;
            this.labelMinuteHand.Location = new System.Drawing.Point(91, 51);
            this.labelMinuteHand.Name = "labelMinuteHand";
            this.labelMinuteHand.Size = new System.Drawing.Size(81, 17);
            this.labelMinuteHand.TabIndex = 14;
            this.labelMinuteHand.Text = "Minute hand";
            // 
            // labelSecondHand
            // 
            this.labelSecondHand.AutoSize = true;
            this.labelSecondHand.Location = new System.Drawing.Point(187, 51);
            this.labelSecondHand.Name = "labelSecondHand";
            this.labelSecondHand.Size = new System.Drawing.Size(84, 17);
            this.labelSecondHand.TabIndex = 16;
            this.labelSecondHand.Text = "Second hand";
            // 
            // colorComboBoxSecondHand
            // 
            this.colorComboBoxSecondHand.BackColor = System.Drawing.Color.Black;
            this.colorComboBoxSecondHand.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.colorComboBoxSecondHand.Location = new System.Drawing.Point(190, 67);
            this.colorComboBoxSecondHand.Margin = new System.Windows.Forms.Padding(3, 16, 3, 16);
            this.colorComboBoxSecondHand.Name = "colorComboBoxSecondHand";
            this.colorComboBoxSecondHand.SelectColor = System.Drawing.Color.Black;
            this.colorComboBoxSecondHand.Size = new System.Drawing.Size(39, 21);
            this.colorComboBoxSecondHand.TabIndex = 17;
            this.colorComboBoxSecondHand.Click += new System.EventHandler(this.OnColorChange);
            // 
            // colorComboBoxMinuteHand
            // 
            this.colorComboBoxMinuteHand.BackColor = System.Drawing.Color.Black;
            this.colorComboBoxMinuteHand.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.colorComboBoxMinuteHand.Location = new System.Drawing.Point(94, 67);
            this.colorComboBoxMinuteHand.Margin = new System.Windows.Forms.Padding(3, 16, 3, 16);
            this.colorComboBoxMinuteHand.Name = "colorComboBoxMinuteHand";
            this.colorComboBoxMinuteHand.SelectColor = System.Drawing.Color.Black;
            this.colorComboBoxMinuteHand.Size = new System.Drawing.Size(39, 21);
            this.colorComboBoxMinuteHand.TabIndex = 15;
            this.colorComboBoxMinuteHand.Click += new System.EventHandler(this.OnColorChange);
            // 
            // colorComboBoxHourHand
            // 
            this.colorComboBoxHourHand.BackColor = System.Drawing.Color.Black;
            this.colorComboBoxHourHand.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.colorComboBoxHourHand.Location = new System.Drawing.Point(5, 67);
            this.colorComboBoxHourHand.Margin = new System.Windows.Forms.Padding(3, 16, 3, 16);
            this.colorComboBoxHourHand.Name = "colorComboBoxHourHand";
            this.colorComboBoxHourHand.SelectColor = System.Drawing.Color.Black;
            this.colorComboBoxHourHand.Size = new System.Drawing.Size(39, 21);
            this.colorComboBoxHourHand.TabIndex = 13;
            this.colorComboBoxHourHand.Click += new System.EventHandler(this.OnColorChange);
            // 
            // colorComboBoxMinuteColor
            // 
            this.colorComboBoxMinuteColor.BackColor = System.Drawing.Color.Black;
            this.colorComboBoxMinuteColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.colorComboBoxMinuteColor.Location = new System.Drawing.Point(469, 25);
            this.colorComboBoxMinuteColor.Margin = new System.Windows.Forms.Padding(3, 10, 3, 10);
            this.colorComboBoxMinuteColor.Name = "colorComboBoxMinuteColor";
            this.colorComboBoxMinuteColor.SelectColor = System.Drawing.Color.Black;
            this.colorComboBoxMinuteColor.Size = new System.Drawing.Size(39, 21);
            this.colorComboBoxMinuteColor.TabIndex = 10;
            this.colorComboBoxMinuteColor.Click += new System.EventHandler(this.OnColorChange);
            // 
            // colorComboBoxHourColor
            // 
            this.colorComboBoxHourColor.BackColor = System.Drawing.Color.Black;
            this.colorComboBoxHourColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.colorComboBoxHourColor.Location = new System.Drawing.Point(279, 25);
            this.colorComboBoxHourColor.Margin = new System.Windows.Forms.Padding(3, 10, 3, 10);
            this.colorComboBoxHourColor.Name = "colorComboBoxHourColor";
            this.colorComboBoxHourColor.SelectColor = System.Drawing.Color.Black;
            this.colorComboBoxHourColor.Size = new System.Drawing.Size(39, 21);
            this.colorComboBoxHourColor.TabIndex = 6;
            this.colorComboBoxHourColor.Click += new System.EventHandler(this.OnColorChange);
            // 
            // colorComboBox369Attri
            // 
            this.colorComboBox369Attri.BackColor = System.Drawing.Color.Black;
            this.colorComboBox369Attri.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.colorComboBox369Attri.Location = new System.Drawing.Point(94, 25);
            this.colorComboBox369Attri.Margin = new System.Windows.Forms.Padding(3, 10, 3, 10);
            this.colorComboBox369Attri.Name = "colorComboBox369Attri";
            this.colorComboBox369Attri.SelectColor = System.Drawing.Color.Black;
            this.colorComboBox369Attri.Size = new System.Drawing.Size(39, 21);
            this.colorComboBox369Attri.TabIndex = 2;
            this.colorComboBox369Attri.Click += new System.EventHandler(this.OnColorChange);
            // 
            // comboBox369Attri
            // 
            this.comboBox369Attri.BaseColor = System.Drawing.SystemColors.Control;
            this.comboBox369Attri.BorderColor = System.Drawing.SystemColors.ButtonShadow;
            this.comboBox369Attri.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBox369Attri.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox369Attri.FormattingEnabled = true;
            this.comboBox369Attri.Location = new System.Drawing.Point(5, 24);
            this.comboBox369Attri.Name = "comboBox369Attri";
            this.comboBox369Attri.Size = new System.Drawing.Size(83, 24);
            this.comboBox369Attri.TabIndex = 1;
            this.comboBox369Attri.WaterText = "";
            this.comboBox369Attri.SelectedIndexChanged += new System.EventHandler(this.OnColorChange);
            // 
            // comboBoxHourAttri
            // 
            this.comboBoxHourAttri.BaseColor = System.Drawing.SystemColors.Control;
            this.comboBoxHourAttri.BorderColor = System.Drawing.SystemColors.ButtonShadow;
            this.comboBoxHourAttri.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBoxHourAttri.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxHourAttri.FormattingEnabled = true;
            this.comboBoxHourAttri.Location = new System.Drawing.Point(190, 24);
            this.comboBoxHourAttri.Name = "comboBoxHourAttri";
            this.comboBoxHourAttri.Size = new System.Drawing.Size(83, 24);
            this.comboBoxHourAttri.TabIndex = 5;
            this.comboBoxHourAttri.WaterText = "";
            this.comboBoxHourAttri.SelectedIndexChanged += new System.EventHandler(this.OnColorChange);
            // 
            // comboBoxMinute
            // 
            this.comboBoxMinute.BaseColor = System.Drawing.SystemColors.Control;
            this.comboBoxMinute.BorderColor = System.Drawing.SystemColors.ButtonShadow;
            this.comboBoxMinute.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBoxMinute.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxMinute.FormattingEnabled = true;
            this.comboBoxMinute.Location = new System.Drawing.Point(380, 25);
            this.comboBoxMinute.Name = "comboBoxMinute";
            this.comboBoxMinute.Size = new System.Drawing.Size(83, 24);
            this.comboBoxMinute.TabIndex = 9;
            this.comboBoxMinute.WaterText = "";
            this.comboBoxMinute.SelectedIndexChanged += new System.EventHandler(this.OnColorChange);
            // 
            // DialPropertyForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(569, 92);
            this.Controls.Add(this.comboBoxMinute);
            this.Controls.Add(this.comboBoxHourAttri);
            this.Controls.Add(this.comboBox369Attri);
            this.Controls.Add(this.colorComboBoxSecondHand);
            this.Controls.Add(this.colorComboBoxMinuteHand);
            this.Controls.Add(this.colorComboBoxHourHand);
            this.Controls.Add(this.colorComboBoxMinuteColor);
            this.Controls.Add(this.colorComboBoxHourColor);
            this.Controls.Add(this.labelMinutePoint);
            this.Controls.Add(this.colorComboBox369Attri);
            this.Controls.Add(this.label369Attribute);
            this.Controls.Add(this.labelHourPoint);
            this.Controls.Add(this.numUpDown369Attri);
            this.Controls.Add(this.numUpDownMinuteAttri);
            this.Controls.Add(this.numUpDownHourAttri);
            this.Controls.Add(this.labelHourHand);
            this.Controls.Add(this.labelMinuteHand);
            this.Controls.Add(this.labelSecondHand);
            this.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DialPropertyForm";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Dial properties";
            ((System.ComponentModel.ISupportInitialize)(this.numUpDown369Attri)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownMinuteAttri)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownHourAttri)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private LedshowYQ.Preview.ColorComBox.ColorCombox colorComboBoxSecondHand;
        private LedshowYQ.Preview.ColorComBox.ColorCombox colorComboBoxMinuteHand;
        private LedshowYQ.Preview.ColorComBox.ColorCombox colorComboBoxHourHand;
        private LedshowYQ.Preview.ColorComBox.ColorCombox colorComboBoxMinuteColor;
        private LedshowYQ.Preview.ColorComBox.ColorCombox colorComboBoxHourColor;
        private System.Windows.Forms.Label labelMinutePoint;
        private LedshowYQ.Preview.ColorComBox.ColorCombox colorComboBox369Attri;
        private System.Windows.Forms.Label label369Attribute;
        private System.Windows.Forms.Label labelHourPoint;
        private System.Windows.Forms.NumericUpDown numUpDown369Attri;
        private System.Windows.Forms.NumericUpDown numUpDownMinuteAttri;
        private System.Windows.Forms.NumericUpDown numUpDownHourAttri;
        private System.Windows.Forms.Label labelHourHand;
        private System.Windows.Forms.Label labelMinuteHand;
        private System.Windows.Forms.Label labelSecondHand;
        private CCWin.SkinControl.SkinComboBox comboBox369Attri;
        private CCWin.SkinControl.SkinComboBox comboBoxHourAttri;
        private CCWin.SkinControl.SkinComboBox comboBoxMinute;
    }
}
