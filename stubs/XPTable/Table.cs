// Stand-in for the Table control of XPTable.dll (namespace XPTable.Models), which no registry
// serves: a DataGridView that shows a ColumnModel and a TableModel, writes the user's edits, checks
// and clicks back into the model's cells and raises the XPTable cell events.
using System.Drawing;
using System.Windows.Forms;
using XPTable.Events;

namespace XPTable.Models
{
    public class Table : DataGridView
    {
        private ColumnModel columnModel;
        private TableModel tableModel;
        private int updateCount;
        private bool filling;

        public Table()
        {
            AutoGenerateColumns = false;
            AllowUserToAddRows = false;
            AllowUserToDeleteRows = false;
            AllowUserToResizeRows = false;
            RowHeadersVisible = false;
            MultiSelect = false;
            BackgroundColor = SystemColors.Window;
        }

        public event CellMouseEventHandler CellClick;

        public event CellCheckBoxEventHandler CellCheckChanged;

        public event CellButtonEventHandler CellButtonClicked;

        public bool FullRowSelect
        {
            get { return SelectionMode == DataGridViewSelectionMode.FullRowSelect; }
            set { SelectionMode = value ? DataGridViewSelectionMode.FullRowSelect : DataGridViewSelectionMode.CellSelect; }
        }

        public Font HeaderFont
        {
            get { return ColumnHeadersDefaultCellStyle.Font; }
            set { ColumnHeadersDefaultCellStyle.Font = value; }
        }

        /// <summary>Text shown while the table has no rows.</summary>
        public string NoItemsText { get; set; } = "";

        public ColumnModel ColumnModel
        {
            get { return columnModel; }
            set
            {
                columnModel = value;
                if (value != null)
                {
                    value.Table = this;
                }
                OnModelChanged();
            }
        }

        public TableModel TableModel
        {
            get { return tableModel; }
            set
            {
                tableModel = value;
                if (value != null)
                {
                    value.Table = this;
                }
                OnModelChanged();
            }
        }

        /// <summary>Holds back the redrawing of the models until EndUpdate.</summary>
        public void BeginUpdate()
        {
            updateCount++;
        }

        public void EndUpdate()
        {
            if (updateCount > 0)
            {
                updateCount--;
            }
            OnModelChanged();
        }

        /// <summary>Builds the grid's columns and rows again from the two models.</summary>
        internal void OnModelChanged()
        {
            if (updateCount > 0)
            {
                return;
            }
            filling = true;
            try
            {
                Rows.Clear();
                Columns.Clear();
                if (columnModel == null)
                {
                    return;
                }
                foreach (Column column in columnModel.Columns)
                {
                    // Only check box and button columns get their own kind of grid column here.
                    // Number, image and progress columns become plain text columns, and progress
                    // cells are then painted as bars in OnCellPainting. XPTable instead gives a
                    // NumberColumn an up-down editor and an ImageColumn drawn images.
                    DataGridViewColumn gridColumn = column is CheckBoxColumn ? new DataGridViewCheckBoxColumn()
                        : column is ButtonColumn ? new DataGridViewButtonColumn()
                        : (DataGridViewColumn)new DataGridViewTextBoxColumn();
                    gridColumn.HeaderText = column.Text;
                    gridColumn.MinimumWidth = 2;
                    gridColumn.Width = System.Math.Max(column.Width, 2);
                    gridColumn.Visible = column.Visible;
                    gridColumn.ReadOnly = !column.Editable;
                    gridColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
                    Columns.Add(gridColumn);
                }
                if (tableModel == null)
                {
                    return;
                }
                RowTemplate.Height = tableModel.RowHeight;
                foreach (Row row in tableModel.Rows)
                {
                    Rows.Add();
                    foreach (Cell cell in row.Cells)
                    {
                        ShowCell(cell);
                    }
                }
            }
            finally
            {
                filling = false;
                Invalidate();
            }
        }

        /// <summary>Shows a cell's new value, and raises CellCheckChanged when its check changed.</summary>
        internal void OnCellChanged(Cell cell, bool checkChanged)
        {
            if (updateCount == 0)
            {
                filling = true;
                try
                {
                    ShowCell(cell);
                }
                finally
                {
                    filling = false;
                }
            }
            if (checkChanged)
            {
                CellCheckChanged?.Invoke(this, new CellCheckBoxEventArgs(cell));
            }
        }

        private void ShowCell(Cell cell)
        {
            int rowIndex = cell.Row.Index;
            int columnIndex = cell.Row.Cells.IndexOf(cell);
            if (rowIndex < 0 || rowIndex >= Rows.Count || columnIndex >= Columns.Count)
            {
                return;
            }
            DataGridViewCell gridCell = Rows[rowIndex].Cells[columnIndex];
            Column column = columnModel.Columns[columnIndex];
            gridCell.Value = column is CheckBoxColumn ? (object)cell.Checked
                : column is ProgressBarColumn ? cell.Data
                : cell.Text;
            Color foreColor = cell.CellStyle == null ? Color.Empty : cell.CellStyle.ForeColor;
            gridCell.Style.ForeColor = cell.Enabled ? foreColor : SystemColors.GrayText;
        }

        private Cell ModelCell(int rowIndex, int columnIndex)
        {
            if (tableModel == null || rowIndex < 0 || columnIndex < 0 || rowIndex >= tableModel.Rows.Count)
            {
                return null;
            }
            Row row = tableModel.Rows[rowIndex];
            return columnIndex < row.Cells.Count ? row.Cells[columnIndex] : null;
        }

        protected override void OnCellMouseClick(DataGridViewCellMouseEventArgs e)
        {
            base.OnCellMouseClick(e);
            Cell cell = ModelCell(e.RowIndex, e.ColumnIndex);
            if (cell == null)
            {
                return;
            }
            CellClick?.Invoke(this, new CellMouseEventArgs(cell, e.Button, e.Clicks, e.X, e.Y));
            if (columnModel.Columns[e.ColumnIndex] is ButtonColumn && cell.Enabled)
            {
                CellButtonClicked?.Invoke(this, new CellButtonEventArgs(cell));
            }
        }

        protected override void OnCurrentCellDirtyStateChanged(System.EventArgs e)
        {
            base.OnCurrentCellDirtyStateChanged(e);
            // A check box is written to its cell as soon as it is clicked, not when the cell is left.
            if (IsCurrentCellDirty && CurrentCell is DataGridViewCheckBoxCell)
            {
                CommitEdit(DataGridViewDataErrorContexts.Commit);
            }
        }

        protected override void OnCellValueChanged(DataGridViewCellEventArgs e)
        {
            base.OnCellValueChanged(e);
            Cell cell = ModelCell(e.RowIndex, e.ColumnIndex);
            if (filling || cell == null)
            {
                return;
            }
            object value = Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
            if (columnModel.Columns[e.ColumnIndex] is CheckBoxColumn)
            {
                cell.Checked = value is bool && (bool)value;
            }
            else
            {
                cell.Text = value?.ToString();
            }
        }

        protected override void OnCellPainting(DataGridViewCellPaintingEventArgs e)
        {
            base.OnCellPainting(e);
            if (e.Handled || e.RowIndex < 0 || e.ColumnIndex < 0 || columnModel == null
                || !(columnModel.Columns[e.ColumnIndex] is ProgressBarColumn))
            {
                return;
            }
            // Progress cells are drawn as a bar filled to their Data (0 to 100) with the percentage on it.
            int percent = 0;
            if (e.Value != null)
            {
                int.TryParse(e.Value.ToString(), out percent);
            }
            percent = System.Math.Max(0, System.Math.Min(100, percent));
            e.PaintBackground(e.CellBounds, true);
            Rectangle bar = new Rectangle(e.CellBounds.X + 2, e.CellBounds.Y + 3, e.CellBounds.Width - 5, e.CellBounds.Height - 7);
            e.Graphics.DrawRectangle(SystemPens.ControlDark, bar);
            e.Graphics.FillRectangle(Brushes.LimeGreen, bar.X + 1, bar.Y + 1, (bar.Width - 1) * percent / 100, bar.Height - 1);
            TextRenderer.DrawText(e.Graphics, percent + "%", Font, bar, ForeColor);
            e.Handled = true;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (Rows.Count == 0 && !string.IsNullOrEmpty(NoItemsText))
            {
                TextRenderer.DrawText(e.Graphics, NoItemsText, Font, ClientRectangle, SystemColors.GrayText);
            }
        }
    }
}
