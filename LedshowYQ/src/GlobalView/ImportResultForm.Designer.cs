namespace LedshowYQ.GlobalView
{
    partial class ImportResultForm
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
            this.tableBoard = new XPTable.Models.Table();
            ((System.ComponentModel.ISupportInitialize)(this.tableBoard)).BeginInit();
            this.SuspendLayout();
            // 
            // tableBoard
            // 
            this.tableBoard.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableBoard.FullRowSelect = true;
            this.tableBoard.HeaderFont = new System.Drawing.Font("Microsoft YaHei", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tableBoard.Location = new System.Drawing.Point(14, 17);
            this.tableBoard.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.tableBoard.Name = "tableBoard";
            this.tableBoard.Size = new System.Drawing.Size(927, 500);
            this.tableBoard.TabIndex = 2;
            this.tableBoard.Text = "table1";
            // 
            // ImportResultForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(954, 535);
            this.Controls.Add(this.tableBoard);
            this.Font = new System.Drawing.Font("Microsoft YaHei", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ImportResultForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "ImportResultForm";
            ((System.ComponentModel.ISupportInitialize)(this.tableBoard)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private XPTable.Models.Table tableBoard;
    }
}
