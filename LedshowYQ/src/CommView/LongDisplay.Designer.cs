namespace LedshowYQ.CommView
{
    partial class LongDisplay
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LongDisplay));
            this.lbl_FoldNum = new System.Windows.Forms.Label();
            this.lbl_Fold_1 = new System.Windows.Forms.Label();
            this.num_Fold_1 = new System.Windows.Forms.NumericUpDown();
            this.lbl_Fold_2 = new System.Windows.Forms.Label();
            this.num_Fold_2 = new System.Windows.Forms.NumericUpDown();
            this.lbl_Fold_3 = new System.Windows.Forms.Label();
            this.num_Fold_3 = new System.Windows.Forms.NumericUpDown();
            this.lbl_Fold_4 = new System.Windows.Forms.Label();
            this.num_Fold_4 = new System.Windows.Forms.NumericUpDown();
            this.lbl_Fold_8 = new System.Windows.Forms.Label();
            this.num_Fold_8 = new System.Windows.Forms.NumericUpDown();
            this.lbl_Fold_7 = new System.Windows.Forms.Label();
            this.num_Fold_7 = new System.Windows.Forms.NumericUpDown();
            this.lbl_Fold_6 = new System.Windows.Forms.Label();
            this.num_Fold_6 = new System.Windows.Forms.NumericUpDown();
            this.lbl_Fold_5 = new System.Windows.Forms.Label();
            this.num_Fold_5 = new System.Windows.Forms.NumericUpDown();
            this.btn_OK = new System.Windows.Forms.Button();
            this.comb_FoldNum = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox = new System.Windows.Forms.GroupBox();
            this.cancelBtn = new System.Windows.Forms.Button();
            this.lbl_Fold_10 = new System.Windows.Forms.Label();
            this.num_Fold_10 = new System.Windows.Forms.NumericUpDown();
            this.lbl_Fold_9 = new System.Windows.Forms.Label();
            this.num_Fold_9 = new System.Windows.Forms.NumericUpDown();
            ((System.ComponentModel.ISupportInitialize)(this.num_Fold_1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_Fold_2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_Fold_3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_Fold_4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_Fold_8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_Fold_7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_Fold_6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_Fold_5)).BeginInit();
            this.groupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.num_Fold_10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_Fold_9)).BeginInit();
            this.SuspendLayout();
            // 
            // lbl_FoldNum
            // 
            this.lbl_FoldNum.AutoSize = true;
            this.lbl_FoldNum.Location = new System.Drawing.Point(6, 15);
            this.lbl_FoldNum.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbl_FoldNum.Name = "lbl_FoldNum";
            this.lbl_FoldNum.Size = new System.Drawing.Size(128, 20);
            this.lbl_FoldNum.TabIndex = 15;
            this.lbl_FoldNum.Text = "Number of folds";
            // 
            // lbl_Fold_1
            // 
            this.lbl_Fold_1.AutoSize = true;
            this.lbl_Fold_1.Location = new System.Drawing.Point(6, 69);
            this.lbl_Fold_1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbl_Fold_1.Name = "lbl_Fold_1";
            this.lbl_Fold_1.Size = new System.Drawing.Size(131, 20);
            this.lbl_Fold_1.TabIndex = 17;
            this.lbl_Fold_1.Text = "Width of 1st fold";
            // 
            // num_Fold_1
            // 
            this.num_Fold_1.Location = new System.Drawing.Point(9, 91);
            this.num_Fold_1.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.num_Fold_1.Maximum = new decimal(new int[] {
            2048,
            0,
            0,
            0});
            this.num_Fold_1.Minimum = new decimal(new int[] {
            128,
            0,
            0,
            0});
            this.num_Fold_1.Name = "num_Fold_1";
            this.num_Fold_1.Size = new System.Drawing.Size(87, 27);
            this.num_Fold_1.TabIndex = 18;
            this.num_Fold_1.Value = new decimal(new int[] {
            256,
            0,
            0,
            0});
            // 
            // lbl_Fold_2
            // 
            this.lbl_Fold_2.AutoSize = true;
            this.lbl_Fold_2.Location = new System.Drawing.Point(132, 69);
            this.lbl_Fold_2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbl_Fold_2.Name = "lbl_Fold_2";
            this.lbl_Fold_2.Size = new System.Drawing.Size(137, 20);
            this.lbl_Fold_2.TabIndex = 19;
            this.lbl_Fold_2.Text = "Width of 2nd fold";
            // 
            // num_Fold_2
            // 
            this.num_Fold_2.Location = new System.Drawing.Point(135, 91);
            this.num_Fold_2.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.num_Fold_2.Maximum = new decimal(new int[] {
            2048,
            0,
            0,
            0});
            this.num_Fold_2.Minimum = new decimal(new int[] {
            128,
            0,
            0,
            0});
            this.num_Fold_2.Name = "num_Fold_2";
            this.num_Fold_2.Size = new System.Drawing.Size(87, 27);
            this.num_Fold_2.TabIndex = 20;
            this.num_Fold_2.Value = new decimal(new int[] {
            256,
            0,
            0,
            0});
            // 
            // lbl_Fold_3
            // 
            this.lbl_Fold_3.AutoSize = true;
            this.lbl_Fold_3.Location = new System.Drawing.Point(258, 69);
            this.lbl_Fold_3.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbl_Fold_3.Name = "lbl_Fold_3";
            this.lbl_Fold_3.Size = new System.Drawing.Size(134, 20);
            this.lbl_Fold_3.TabIndex = 21;
            this.lbl_Fold_3.Text = "Width of 3rd fold";
            // 
            // num_Fold_3
            // 
            this.num_Fold_3.Location = new System.Drawing.Point(261, 91);
            this.num_Fold_3.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.num_Fold_3.Maximum = new decimal(new int[] {
            2048,
            0,
            0,
            0});
            this.num_Fold_3.Minimum = new decimal(new int[] {
            128,
            0,
            0,
            0});
            this.num_Fold_3.Name = "num_Fold_3";
            this.num_Fold_3.Size = new System.Drawing.Size(87, 27);
            this.num_Fold_3.TabIndex = 22;
            this.num_Fold_3.Value = new decimal(new int[] {
            256,
            0,
            0,
            0});
            // 
            // lbl_Fold_4
            // 
            this.lbl_Fold_4.AutoSize = true;
            this.lbl_Fold_4.Location = new System.Drawing.Point(384, 69);
            this.lbl_Fold_4.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbl_Fold_4.Name = "lbl_Fold_4";
            this.lbl_Fold_4.Size = new System.Drawing.Size(133, 20);
            this.lbl_Fold_4.TabIndex = 23;
            this.lbl_Fold_4.Text = "Width of 4th fold";
            // 
            // num_Fold_4
            // 
            this.num_Fold_4.Location = new System.Drawing.Point(387, 91);
            this.num_Fold_4.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.num_Fold_4.Maximum = new decimal(new int[] {
            2048,
            0,
            0,
            0});
            this.num_Fold_4.Minimum = new decimal(new int[] {
            128,
            0,
            0,
            0});
            this.num_Fold_4.Name = "num_Fold_4";
            this.num_Fold_4.Size = new System.Drawing.Size(87, 27);
            this.num_Fold_4.TabIndex = 24;
            this.num_Fold_4.Value = new decimal(new int[] {
            256,
            0,
            0,
            0});
            // 
            // lbl_Fold_8
            // 
            this.lbl_Fold_8.AutoSize = true;
            this.lbl_Fold_8.Location = new System.Drawing.Point(384, 123);
            this.lbl_Fold_8.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbl_Fold_8.Name = "lbl_Fold_8";
            this.lbl_Fold_8.Size = new System.Drawing.Size(133, 20);
            this.lbl_Fold_8.TabIndex = 31;
            this.lbl_Fold_8.Text = "Width of 8th fold";
            // 
            // num_Fold_8
            // 
            this.num_Fold_8.Location = new System.Drawing.Point(387, 148);
            this.num_Fold_8.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.num_Fold_8.Maximum = new decimal(new int[] {
            2048,
            0,
            0,
            0});
            this.num_Fold_8.Minimum = new decimal(new int[] {
            128,
            0,
            0,
            0});
            this.num_Fold_8.Name = "num_Fold_8";
            this.num_Fold_8.Size = new System.Drawing.Size(87, 27);
            this.num_Fold_8.TabIndex = 32;
            this.num_Fold_8.Value = new decimal(new int[] {
            256,
            0,
            0,
            0});
            // 
            // lbl_Fold_7
            // 
            this.lbl_Fold_7.AutoSize = true;
            this.lbl_Fold_7.Location = new System.Drawing.Point(258, 123);
            this.lbl_Fold_7.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbl_Fold_7.Name = "lbl_Fold_7";
            this.lbl_Fold_7.Size = new System.Drawing.Size(133, 20);
            this.lbl_Fold_7.TabIndex = 29;
            this.lbl_Fold_7.Text = "Width of 7th fold";
            // 
            // num_Fold_7
            // 
            this.num_Fold_7.Location = new System.Drawing.Point(261, 148);
            this.num_Fold_7.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.num_Fold_7.Maximum = new decimal(new int[] {
            2048,
            0,
            0,
            0});
            this.num_Fold_7.Minimum = new decimal(new int[] {
            128,
            0,
            0,
            0});
            this.num_Fold_7.Name = "num_Fold_7";
            this.num_Fold_7.Size = new System.Drawing.Size(87, 27);
            this.num_Fold_7.TabIndex = 30;
            this.num_Fold_7.Value = new decimal(new int[] {
            256,
            0,
            0,
            0});
            // 
            // lbl_Fold_6
            // 
            this.lbl_Fold_6.AutoSize = true;
            this.lbl_Fold_6.Location = new System.Drawing.Point(132, 123);
            this.lbl_Fold_6.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbl_Fold_6.Name = "lbl_Fold_6";
            this.lbl_Fold_6.Size = new System.Drawing.Size(133, 20);
            this.lbl_Fold_6.TabIndex = 27;
            this.lbl_Fold_6.Text = "Width of 6th fold";
            // 
            // num_Fold_6
            // 
            this.num_Fold_6.Location = new System.Drawing.Point(135, 148);
            this.num_Fold_6.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.num_Fold_6.Maximum = new decimal(new int[] {
            2048,
            0,
            0,
            0});
            this.num_Fold_6.Minimum = new decimal(new int[] {
            128,
            0,
            0,
            0});
            this.num_Fold_6.Name = "num_Fold_6";
            this.num_Fold_6.Size = new System.Drawing.Size(87, 27);
            this.num_Fold_6.TabIndex = 28;
            this.num_Fold_6.Value = new decimal(new int[] {
            256,
            0,
            0,
            0});
            // 
            // lbl_Fold_5
            // 
            this.lbl_Fold_5.AutoSize = true;
            this.lbl_Fold_5.Location = new System.Drawing.Point(5, 123);
            this.lbl_Fold_5.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbl_Fold_5.Name = "lbl_Fold_5";
            this.lbl_Fold_5.Size = new System.Drawing.Size(133, 20);
            this.lbl_Fold_5.TabIndex = 25;
            this.lbl_Fold_5.Text = "Width of 5th fold";
            // 
            // num_Fold_5
            // 
            this.num_Fold_5.Location = new System.Drawing.Point(9, 148);
            this.num_Fold_5.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.num_Fold_5.Maximum = new decimal(new int[] {
            2048,
            0,
            0,
            0});
            this.num_Fold_5.Minimum = new decimal(new int[] {
            128,
            0,
            0,
            0});
            this.num_Fold_5.Name = "num_Fold_5";
            this.num_Fold_5.Size = new System.Drawing.Size(87, 27);
            this.num_Fold_5.TabIndex = 26;
            this.num_Fold_5.Value = new decimal(new int[] {
            256,
            0,
            0,
            0});
            // 
            // btn_OK
            // 
            this.btn_OK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_OK.Location = new System.Drawing.Point(325, 275);
            this.btn_OK.Name = "btn_OK";
            this.btn_OK.Size = new System.Drawing.Size(93, 35);
            this.btn_OK.TabIndex = 33;
            this.btn_OK.Text = "Settings";
            this.btn_OK.UseVisualStyleBackColor = true;
            this.btn_OK.Click += new System.EventHandler(this.btn_OK_Click);
            // 
            // comb_FoldNum
            // 
            this.comb_FoldNum.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comb_FoldNum.FormattingEnabled = true;
            this.comb_FoldNum.Location = new System.Drawing.Point(10, 38);
            this.comb_FoldNum.Name = "comb_FoldNum";
            this.comb_FoldNum.Size = new System.Drawing.Size(87, 28);
            this.comb_FoldNum.TabIndex = 34;
            this.comb_FoldNum.SelectedIndexChanged += new System.EventHandler(this.comb_FoldNum_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.ForeColor = System.Drawing.Color.Blue;
            this.label1.Location = new System.Drawing.Point(6, 235);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(511, 46);
            this.label1.TabIndex = 35;
            this.label1.Text = "In the folding screen setting, to ensure the maximum operating efficiency, please" +
    " minimize the number of folding screen and keep the width of folding screen cons" +
    "istent as far as possible.";
            // 
            // groupBox
            // 
            this.groupBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox.Controls.Add(this.lbl_Fold_10);
            this.groupBox.Controls.Add(this.num_Fold_10);
            this.groupBox.Controls.Add(this.lbl_Fold_9);
            this.groupBox.Controls.Add(this.num_Fold_9);
            this.groupBox.Controls.Add(this.cancelBtn);
            this.groupBox.Controls.Add(this.btn_OK);
            this.groupBox.Controls.Add(this.comb_FoldNum);
            this.groupBox.Controls.Add(this.lbl_FoldNum);
            this.groupBox.Controls.Add(this.label1);
            this.groupBox.Controls.Add(this.lbl_Fold_8);
            this.groupBox.Controls.Add(this.num_Fold_3);
            this.groupBox.Controls.Add(this.num_Fold_8);
            this.groupBox.Controls.Add(this.num_Fold_1);
            this.groupBox.Controls.Add(this.lbl_Fold_7);
            this.groupBox.Controls.Add(this.lbl_Fold_1);
            this.groupBox.Controls.Add(this.num_Fold_7);
            this.groupBox.Controls.Add(this.num_Fold_2);
            this.groupBox.Controls.Add(this.lbl_Fold_6);
            this.groupBox.Controls.Add(this.lbl_Fold_2);
            this.groupBox.Controls.Add(this.num_Fold_6);
            this.groupBox.Controls.Add(this.lbl_Fold_3);
            this.groupBox.Controls.Add(this.lbl_Fold_5);
            this.groupBox.Controls.Add(this.num_Fold_4);
            this.groupBox.Controls.Add(this.num_Fold_5);
            this.groupBox.Controls.Add(this.lbl_Fold_4);
            this.groupBox.Location = new System.Drawing.Point(12, 4);
            this.groupBox.Name = "groupBox";
            this.groupBox.Size = new System.Drawing.Size(523, 316);
            this.groupBox.TabIndex = 36;
            this.groupBox.TabStop = false;
            // 
            // cancelBtn
            // 
            this.cancelBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelBtn.Location = new System.Drawing.Point(424, 275);
            this.cancelBtn.Name = "cancelBtn";
            this.cancelBtn.Size = new System.Drawing.Size(93, 35);
            this.cancelBtn.TabIndex = 36;
            this.cancelBtn.Text = "Cancel";
            this.cancelBtn.UseVisualStyleBackColor = true;
            // 
            // lbl_Fold_10
            // 
            this.lbl_Fold_10.AutoSize = true;
            this.lbl_Fold_10.Location = new System.Drawing.Point(132, 178);
            this.lbl_Fold_10.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbl_Fold_10.Name = "lbl_Fold_10";
            this.lbl_Fold_10.Size = new System.Drawing.Size(142, 20);
            this.lbl_Fold_10.TabIndex = 39;
            this.lbl_Fold_10.Text = "Width of 10th fold";
            // 
            // num_Fold_10
            // 
            this.num_Fold_10.Location = new System.Drawing.Point(135, 203);
            this.num_Fold_10.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.num_Fold_10.Maximum = new decimal(new int[] {
            2048,
            0,
            0,
            0});
            this.num_Fold_10.Minimum = new decimal(new int[] {
            128,
            0,
            0,
            0});
            this.num_Fold_10.Name = "num_Fold_10";
            this.num_Fold_10.Size = new System.Drawing.Size(87, 27);
            this.num_Fold_10.TabIndex = 40;
            this.num_Fold_10.Value = new decimal(new int[] {
            256,
            0,
            0,
            0});
            // 
            // lbl_Fold_9
            // 
            this.lbl_Fold_9.AutoSize = true;
            this.lbl_Fold_9.Location = new System.Drawing.Point(6, 178);
            this.lbl_Fold_9.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbl_Fold_9.Name = "lbl_Fold_9";
            this.lbl_Fold_9.Size = new System.Drawing.Size(133, 20);
            this.lbl_Fold_9.TabIndex = 37;
            this.lbl_Fold_9.Text = "Width of 9th fold";
            // 
            // num_Fold_9
            // 
            this.num_Fold_9.Location = new System.Drawing.Point(9, 203);
            this.num_Fold_9.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.num_Fold_9.Maximum = new decimal(new int[] {
            2048,
            0,
            0,
            0});
            this.num_Fold_9.Minimum = new decimal(new int[] {
            128,
            0,
            0,
            0});
            this.num_Fold_9.Name = "num_Fold_9";
            this.num_Fold_9.Size = new System.Drawing.Size(87, 27);
            this.num_Fold_9.TabIndex = 38;
            this.num_Fold_9.Value = new decimal(new int[] {
            256,
            0,
            0,
            0});
            // 
            // LongDisplay
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(547, 332);
            this.Controls.Add(this.groupBox);
            this.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LongDisplay";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "LongDisplay";
            this.Load += new System.EventHandler(this.LongDisplay_Load);
            ((System.ComponentModel.ISupportInitialize)(this.num_Fold_1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_Fold_2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_Fold_3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_Fold_4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_Fold_8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_Fold_7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_Fold_6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_Fold_5)).EndInit();
            this.groupBox.ResumeLayout(false);
            this.groupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.num_Fold_10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_Fold_9)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
