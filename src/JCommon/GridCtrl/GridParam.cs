/*
 * Builds a WinForms DataGridView inside the given container from a fixed set of column
 * descriptions, then fills it one row at a time with Param objects. ConstructGrid must run before
 * any other member that touches the view, because m_View is created there and the property
 * accessors, Clear, AddRow and GetCellData all use it. AddRow puts each Param in its cell's Tag,
 * so GetCellData returns that same object. A double-click on the view is passed on as
 * CellDoubleClicked with the clicked cell. Each column's minimum width comes from its header
 * length and ColumnPerCharWidth, and is worked out again whenever that width changes.
 */
using System.Windows.Forms;

namespace System.Windows.GridCtrl
{
    /// <summary>
    /// The editor a grid cell uses.
    /// </summary>
    public enum CtrlStyle
    {
        TextBox
    }

    /// <summary>
    /// One cell's value and how it is edited.
    /// </summary>
    public class Param
    {
        public string ParamName { get; set; }
        public string ParamValue { get; set; }
        public CtrlStyle EditType { get; set; }
        public bool ReadOnly { get; set; }
        public int MaxLength { get; set; }
    }

    /// <summary>
    /// A column of GridParam: its name and header text.
    /// </summary>
    public class DataShownGridColumn
    {
        public DataShownGridColumn()
        {
            // Columns are editable unless a caller turns this off; ConstructGrid turns the flag
            // into the column's ReadOnly.
            Editable = true;
        }

        public DataShownGridColumn(string name, string text)
            : this()
        {
            Name = name;
            Text = text;
        }

        public string Name { get; set; }
        public string Text { get; set; }
        public bool Editable { get; set; }
    }

    public class GridParamCellEventArgs : EventArgs
    {
        public GridParamCellEventArgs(DataGridViewCell cell)
        {
            GridCell = cell;
        }

        public DataGridViewCell GridCell { get; private set; }
    }

    /// <summary>
    /// A DataGridView built into a container from a list of columns, filled row by row with
    /// Params. Each cell keeps its Param, so GetCellData gives back what AddRow was given.
    /// </summary>
    public class GridParam
    {
        private readonly Control m_Container;
        private readonly DataShownGridColumn[] m_Columns;
        private DataGridView m_View;
        private int m_PerCharWidth = 7;

        public GridParam(Control container, params DataShownGridColumn[] columns)
        {
            m_Container = container;
            m_Columns = columns;
            // No row limit until a caller sets one.
            MaxRowsCount = int.MaxValue;
        }

        public event EventHandler<GridParamCellEventArgs> CellDoubleClicked;

        /// <summary>
        /// Rows past this count are not added.
        /// </summary>
        public int MaxRowsCount { get; set; }

        public bool AllowMultiSelect
        {
            get { return m_View.MultiSelect; }
            set { m_View.MultiSelect = value; }
        }

        public DataGridViewSelectionMode SelectMode
        {
            get { return m_View.SelectionMode; }
            set { m_View.SelectionMode = value; }
        }

        /// <summary>
        /// Pixels a header character takes. Each column is at least as wide as its header needs
        /// and grows to fit its cells.
        /// </summary>
        public int ColumnPerCharWidth
        {
            get { return m_PerCharWidth; }
            set
            {
                m_PerCharWidth = value;
                // Only recomputes columns that already exist, so on a grid not yet constructed
                // m_View is still null here.
                for (int i = 0; i < m_View.Columns.Count; i++)
                {
                    SetColumnWidth(i);
                }
            }
        }

        public int CurrentRowIndex
        {
            // With no current cell this reports row 0, the same as when the first row is current.
            get { return m_View.CurrentCell == null ? 0 : m_View.CurrentCell.RowIndex; }
            set
            {
                // Out-of-range values, and every value on an empty grid, are ignored rather than
                // thrown.
                if (value >= 0 && value < m_View.Rows.Count)
                {
                    m_View.CurrentCell = m_View.Rows[value].Cells[0];
                }
            }
        }

        public void ConstructGrid()
        {
            m_View = new DataGridView();
            m_View.Dock = DockStyle.Fill;
            m_View.AllowUserToAddRows = false;
            m_View.AllowUserToDeleteRows = false;
            m_View.RowHeadersWidth = 24;
            // AllCells sizing widens each column to fit its content, and the MinimumWidth set per
            // column keeps it from shrinking below its header.
            m_View.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            foreach (DataShownGridColumn c in m_Columns)
            {
                DataGridViewTextBoxColumn col = new DataGridViewTextBoxColumn();
                col.Name = c.Name;
                col.HeaderText = c.Text;
                col.ReadOnly = !c.Editable;
                // With sorting off, rows keep the order AddRow added them in, which is the order
                // GetCellData's row index counts.
                col.SortMode = DataGridViewColumnSortMode.NotSortable;
                m_View.Columns.Add(col);
                // The column just added is at Count - 1.
                SetColumnWidth(m_View.Columns.Count - 1);
            }
            m_View.CellDoubleClick += new DataGridViewCellEventHandler(m_View_CellDoubleClick);
            m_Container.Controls.Add(m_View);
        }

        public void Clear()
        {
            m_View.Rows.Clear();
        }

        public void AddRow(params Param[] cells)
        {
            // Once the limit is reached, further rows are dropped without any error.
            if (m_View.Rows.Count >= MaxRowsCount)
            {
                return;
            }
            int r = m_View.Rows.Add();
            // Params beyond the column count are ignored. With fewer Params the remaining cells
            // stay empty with a null Tag, so GetCellData returns null for them.
            for (int i = 0; i < cells.Length && i < m_View.Columns.Count; i++)
            {
                DataGridViewCell cell = m_View.Rows[r].Cells[i];
                cell.Value = cells[i].ParamValue;
                cell.Tag = cells[i];
                // A cell is read-only if either its Param or its column says so; a Param cannot
                // make a read-only column editable.
                cell.ReadOnly = cells[i].ReadOnly || m_View.Columns[i].ReadOnly;
            }
        }

        public Param GetCellData(int row, int col)
        {
            // Returns the Param AddRow stored. Editing in the grid changes only the cell's Value,
            // not this Param's ParamValue.
            return (Param)m_View.Rows[row].Cells[col].Tag;
        }

        private void SetColumnWidth(int i)
        {
            string text = m_View.Columns[i].HeaderText ?? "";
            // Header length plus two characters, at least 40 pixels. At 7 pixels, a 10-character
            // header gives (10+2)*7 = 84, and a 2-character header gives 28, raised to 40.
            m_View.Columns[i].MinimumWidth = Math.Max(40, (text.Length + 2) * m_PerCharWidth);
        }

        private void m_View_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header cells report index -1, so double-clicks on headers are not forwarded, and
            // nothing is raised when no handler is attached.
            if (e.RowIndex < 0 || e.ColumnIndex < 0 || CellDoubleClicked == null)
            {
                return;
            }
            CellDoubleClicked(this, new GridParamCellEventArgs(m_View.Rows[e.RowIndex].Cells[e.ColumnIndex]));
        }
    }
}
