// Stand-in for the data side of XPTable.dll (namespace XPTable.Models), which no registry serves:
// the rows, cells and columns that the views fill and read back. A Table shows them (Table.cs).
using System.Collections.ObjectModel;
using System.Drawing;

namespace XPTable.Models
{
    /// <summary>Look of one cell.</summary>
    public class CellStyle
    {
        public Color ForeColor { get; set; } = Color.Empty;
    }

    /// <summary>One value of a row: its text, an object value (number, progress), a check state.</summary>
    public class Cell
    {
        private string text;
        private object data;
        private bool isChecked;
        private bool enabled = true;

        public Cell(string text)
        {
            this.text = text;
        }

        public Cell(object data)
        {
            this.data = data;
        }

        public Cell(string text, bool check)
        {
            this.text = text;
            this.isChecked = check;
        }

        public Cell(string text, CellStyle cellStyle)
        {
            this.text = text;
            this.CellStyle = cellStyle;
        }

        /// <summary>The text; a cell made from a value gives that value's text.</summary>
        public string Text
        {
            get { return text ?? data?.ToString(); }
            set { text = value; Changed(false); }
        }

        public object Data
        {
            get { return data; }
            set { data = value; Changed(false); }
        }

        public bool Checked
        {
            get { return isChecked; }
            set
            {
                bool changed = isChecked != value;
                isChecked = value;
                Changed(changed);
            }
        }

        public bool Enabled
        {
            get { return enabled; }
            set { enabled = value; Changed(false); }
        }

        public CellStyle CellStyle { get; set; }

        /// <summary>The row that holds the cell.</summary>
        public Row Row { get; internal set; }

        private void Changed(bool checkChanged)
        {
            Row?.TableModel?.Table?.OnCellChanged(this, checkChanged);
        }
    }

    public class CellCollection : Collection<Cell>
    {
        private readonly Row owner;

        internal CellCollection(Row owner)
        {
            this.owner = owner;
        }

        public void AddRange(Cell[] cells)
        {
            foreach (Cell cell in cells)
            {
                Add(cell);
            }
        }

        protected override void InsertItem(int index, Cell item)
        {
            item.Row = owner;
            base.InsertItem(index, item);
        }
    }

    public class Row
    {
        public Row()
        {
            Cells = new CellCollection(this);
        }

        public CellCollection Cells { get; }

        public object Tag { get; set; }

        /// <summary>The model that holds the row.</summary>
        public TableModel TableModel { get; internal set; }

        /// <summary>Position of the row in its model, -1 when it is in none.</summary>
        public int Index
        {
            get { return TableModel == null ? -1 : TableModel.Rows.IndexOf(this); }
        }
    }

    public class RowCollection : Collection<Row>
    {
        private readonly TableModel owner;

        internal RowCollection(TableModel owner)
        {
            this.owner = owner;
        }

        protected override void InsertItem(int index, Row item)
        {
            item.TableModel = owner;
            base.InsertItem(index, item);
        }
    }

    /// <summary>The rows that a Table shows.</summary>
    public class TableModel
    {
        public TableModel(Row[] rows)
        {
            Rows = new RowCollection(this);
            foreach (Row row in rows)
            {
                Rows.Add(row);
            }
        }

        public RowCollection Rows { get; }

        public int RowHeight { get; set; } = 20;

        /// <summary>The table that shows this model.</summary>
        public Table Table { get; internal set; }
    }

    /// <summary>A column: its header text, width, and whether it is shown and editable.</summary>
    public abstract class Column
    {
        protected Column(string text, int width)
        {
            Text = text;
            Width = width;
        }

        public string Text { get; set; }

        public int Width { get; set; }

        public bool Editable { get; set; } = true;

        public bool Visible
        {
            get { return visible; }
            set { visible = value; ColumnModel?.Table?.OnModelChanged(); }
        }

        /// <summary>The model that holds the column.</summary>
        public ColumnModel ColumnModel { get; internal set; }

        private bool visible = true;
    }

    public class TextColumn : Column
    {
        public TextColumn(string text, int width) : base(text, width) { }
    }

    /// <summary>Shows the cells' check state.</summary>
    public class CheckBoxColumn : Column
    {
        public CheckBoxColumn(string text, int width) : base(text, width) { }
    }

    public class NumberColumn : Column
    {
        public NumberColumn(string text, int width) : base(text, width) { }
    }

    /// <summary>Shows the cells' Data (0 to 100) as a bar.</summary>
    public class ProgressBarColumn : Column
    {
        public ProgressBarColumn(string text, int width) : base(text, width) { }
    }

    public class ImageColumn : Column
    {
        public ImageColumn(string text, int width) : base(text, width) { }
    }

    /// <summary>Shows each cell as a button; enabled cells raise Table.CellButtonClicked.</summary>
    public class ButtonColumn : Column
    {
        public ButtonColumn(string text, int width) : base(text, width) { }
    }

    public class ColumnModel
    {
        public ColumnModel(params Column[] columns)
        {
            Columns = new Collection<Column>(new System.Collections.Generic.List<Column>(columns));
            foreach (Column column in columns)
            {
                column.ColumnModel = this;
            }
        }

        public Collection<Column> Columns { get; }

        /// <summary>The table that shows this model.</summary>
        public Table Table { get; internal set; }
    }
}
