// Stand-in for Excel: a plain window with one grid per sheet, an A1 selection, cell values and a menu.
// Workbooks are read and written as .xls bytes with NPOI (HSSF).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;

namespace ExcelStandIn
{
    public class ExcelWindow : Form
    {
        private const int MinRows = 50;
        private const int MinColumns = 26;

        private readonly MenuStrip m_menu = new MenuStrip();
        private readonly TabControl m_tabs = new TabControl();
        private bool m_bSettingValue; // true while values are set by code, not by the user

        public event EventHandler<CellChangedEventArgs> CellValueChanged;

        public ExcelWindow()
        {
            Text = "Excel (stand-in)";
            Size = new Size(900, 600);
            m_tabs.Dock = DockStyle.Fill;
            m_tabs.Alignment = TabAlignment.Bottom;
            Controls.Add(m_tabs);
            Controls.Add(m_menu);
            MainMenuStrip = m_menu;
            LoadWorkbook(null);
        }

        // ---- workbook bytes ----

        public void LoadWorkbook(byte[] data)
        {
            OnUi(() =>
            {
                m_bSettingValue = true;
                try
                {
                    m_tabs.TabPages.Clear();
                    if (data != null && data.Length > 0)
                    {
                        var wb = new HSSFWorkbook(new MemoryStream(data));
                        for (int s = 0; s < wb.NumberOfSheets; s++)
                            LoadSheet(wb.GetSheetAt(s));
                    }
                    if (m_tabs.TabPages.Count == 0)
                        AddSheet("Sheet1", MinRows, MinColumns);
                    m_tabs.SelectedIndex = 0;
                }
                finally { m_bSettingValue = false; }
                return 0;
            });
        }

        public byte[] SaveWorkbook()
        {
            return OnUi(() =>
            {
                var wb = new HSSFWorkbook();
                foreach (TabPage page in m_tabs.TabPages)
                {
                    ISheet sheet = wb.CreateSheet(page.Text);
                    DataGridView grid = GridOf(page);
                    for (int r = 0; r < grid.RowCount; r++)
                    {
                        IRow row = null;
                        for (int c = 0; c < grid.ColumnCount; c++)
                        {
                            object value = Normalize(grid[c, r].Value);
                            if (value == null) continue;
                            if (row == null) row = sheet.CreateRow(r);
                            ICell cell = row.CreateCell(c);
                            if (value is bool) cell.SetCellValue((bool)value);
                            else if (value is DateTime) cell.SetCellValue((DateTime)value);
                            else if (IsNumber(value)) cell.SetCellValue(Convert.ToDouble(value));
                            else cell.SetCellValue(Convert.ToString(value));
                        }
                    }
                }
                var ms = new MemoryStream();
                wb.Write(ms);
                return ms.ToArray();
            });
        }

        // ---- sheets, selection, values ----

        public IList<string> SheetNames
        {
            get
            {
                return OnUi(() =>
                {
                    var names = new List<string>();
                    foreach (TabPage page in m_tabs.TabPages) names.Add(page.Text);
                    return (IList<string>)names;
                });
            }
        }

        public string ActiveSheetName
        {
            get { return OnUi(() => m_tabs.SelectedTab == null ? null : m_tabs.SelectedTab.Text); }
        }

        public IList<string> GetSelectedAddresses()
        {
            return OnUi(() =>
            {
                var result = new List<string>();
                if (m_tabs.SelectedTab == null) return (IList<string>)result;
                DataGridView grid = GridOf(m_tabs.SelectedTab);
                var left = new HashSet<long>();
                var cells = new List<long>();
                foreach (DataGridViewCell cell in grid.SelectedCells)
                {
                    long key = Key(cell.RowIndex, cell.ColumnIndex);
                    if (left.Add(key)) cells.Add(key);
                }
                cells.Sort(); // by row, then column
                foreach (long key in cells)
                {
                    if (!left.Contains(key)) continue;
                    int r0 = (int)(key >> 32), c0 = (int)(key & 0xFFFFFFFF);
                    int c1 = c0;
                    while (left.Contains(Key(r0, c1 + 1))) c1++;
                    int r1 = r0;
                    while (RowSpanIn(left, r1 + 1, c0, c1)) r1++;
                    for (int r = r0; r <= r1; r++)
                        for (int c = c0; c <= c1; c++) left.Remove(Key(r, c));
                    string address = CellName(r0, c0);
                    if (r1 != r0 || c1 != c0) address += ":" + CellName(r1, c1);
                    result.Add(address);
                }
                return (IList<string>)result;
            });
        }

        public object GetValue(string sheetName, int row, int column)
        {
            return OnUi(() =>
            {
                DataGridView grid = GridOf(Page(sheetName));
                if (row < 1 || column < 1 || row > grid.RowCount || column > grid.ColumnCount) return null;
                return Normalize(grid[column - 1, row - 1].Value);
            });
        }

        public void SetValue(string sheetName, int row, int column, object value)
        {
            OnUi(() =>
            {
                DataGridView grid = CellGrid(sheetName, row, column);
                m_bSettingValue = true;
                try { grid[column - 1, row - 1].Value = value; }
                finally { m_bSettingValue = false; }
                return 0;
            });
        }

        public void SetCellBackColor(string sheetName, int row, int column, Color color)
        {
            OnUi(() =>
            {
                // The color lives only in the grid: SaveWorkbook writes no styles, unlike Excel,
                // which saves cell formatting with the workbook.
                CellGrid(sheetName, row, column)[column - 1, row - 1].Style.BackColor = color;
                return 0;
            });
        }

        public ToolStripMenuItem AddCommand(string strMenu, string strText, EventHandler onClick)
        {
            return OnUi(() =>
            {
                ToolStripMenuItem top = null;
                foreach (ToolStripItem item in m_menu.Items)
                    if (item is ToolStripMenuItem && item.Text == strMenu) { top = (ToolStripMenuItem)item; break; }
                if (top == null)
                {
                    top = new ToolStripMenuItem(strMenu);
                    m_menu.Items.Add(top);
                }
                var command = new ToolStripMenuItem(strText, null, onClick);
                top.DropDownItems.Add(command);
                return command;
            });
        }

        // ---- helpers ----

        private T OnUi<T>(Func<T> f)
        {
            if (InvokeRequired) return (T)Invoke(f);
            return f();
        }

        private void LoadSheet(ISheet sheet)
        {
            int rows = sheet.LastRowNum + 1, columns = 0;
            for (int r = 0; r < rows; r++)
            {
                IRow row = sheet.GetRow(r);
                if (row != null && row.LastCellNum > columns) columns = row.LastCellNum;
            }
            DataGridView grid = AddSheet(sheet.SheetName, Math.Max(rows, MinRows), Math.Max(columns, MinColumns));
            for (int r = 0; r < rows; r++)
            {
                IRow row = sheet.GetRow(r);
                if (row == null) continue;
                for (int c = 0; c < row.LastCellNum; c++)
                {
                    ICell cell = row.GetCell(c);
                    if (cell != null) grid[c, r].Value = ReadCell(cell);
                }
            }
        }

        private static object ReadCell(ICell cell)
        {
            CellType type = cell.CellType;
            // Formula cells give their cached result, and SaveWorkbook writes only values, so
            // formulas in a loaded workbook are saved as constants, unlike Excel, which keeps
            // them.
            if (type == CellType.Formula) type = cell.CachedFormulaResultType;
            switch (type)
            {
                // Date cells come back as plain numbers here, unlike Excel, whose Value gives a
                // date for a date-formatted cell.
                case CellType.Numeric: return cell.NumericCellValue;
                case CellType.String: return Normalize(cell.StringCellValue);
                case CellType.Boolean: return cell.BooleanCellValue;
                default: return null;
            }
        }

        private DataGridView AddSheet(string name, int rows, int columns)
        {
            var grid = new DataGridView
            {
                Dock = DockStyle.Fill,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                SelectionMode = DataGridViewSelectionMode.CellSelect,
                MultiSelect = true,
                RowHeadersWidth = 50,
            };
            var page = new TabPage(name) { Name = name };
            page.Controls.Add(grid);
            m_tabs.TabPages.Add(page);
            grid.CellValueChanged += Grid_CellValueChanged;
            grid.KeyDown += Grid_KeyDown;
            Grow(grid, rows, columns);
            return grid;
        }

        private static void Grow(DataGridView grid, int rows, int columns)
        {
            while (grid.ColumnCount < columns)
            {
                var column = new DataGridViewTextBoxColumn();
                column.HeaderText = ColumnName(grid.ColumnCount);
                column.SortMode = DataGridViewColumnSortMode.NotSortable;
                column.Width = 80;
                grid.Columns.Add(column);
            }
            if (grid.RowCount < rows) grid.Rows.Add(rows - grid.RowCount);
            for (int r = 0; r < grid.RowCount; r++)
                if (grid.Rows[r].HeaderCell.Value == null) grid.Rows[r].HeaderCell.Value = (r + 1).ToString();
        }

        private void Grid_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (m_bSettingValue || e.RowIndex < 0 || e.ColumnIndex < 0) return;
            var grid = (DataGridView)sender;
            var handler = CellValueChanged;
            if (handler != null)
                handler(this, new CellChangedEventArgs { SheetName = ((TabPage)grid.Parent).Text, Row = e.RowIndex + 1, Column = e.ColumnIndex + 1 });
        }

        // Delete clears the selected cells, as the user's own edit.
        private void Grid_KeyDown(object sender, KeyEventArgs e)
        {
            var grid = (DataGridView)sender;
            if (e.KeyCode != Keys.Delete || grid.IsCurrentCellInEditMode) return;
            foreach (DataGridViewCell cell in grid.SelectedCells)
                if (cell.Value != null) cell.Value = null;
            e.Handled = true;
        }

        private TabPage Page(string sheetName)
        {
            foreach (TabPage page in m_tabs.TabPages)
                if (string.Equals(page.Text, sheetName, StringComparison.OrdinalIgnoreCase)) return page;
            throw new ArgumentException("No sheet named '" + sheetName + "'.", "sheetName");
        }

        // The grid of the sheet, grown if needed so that the cell exists.
        private DataGridView CellGrid(string sheetName, int row, int column)
        {
            if (row < 1 || column < 1) throw new ArgumentOutOfRangeException(row < 1 ? "row" : "column");
            DataGridView grid = GridOf(Page(sheetName));
            if (row > grid.RowCount || column > grid.ColumnCount)
                Grow(grid, Math.Max(row, grid.RowCount), Math.Max(column, grid.ColumnCount));
            return grid;
        }

        private static DataGridView GridOf(TabPage page) { return (DataGridView)page.Controls[0]; }

        private static object Normalize(object value)
        {
            if (value == null || value is DBNull) return null;
            if (value is string && ((string)value).Length == 0) return null;
            return value;
        }

        private static bool IsNumber(object value)
        {
            return value is double || value is float || value is decimal || value is int || value is long
                || value is short || value is byte || value is uint || value is ulong || value is ushort || value is sbyte;
        }

        private static bool RowSpanIn(HashSet<long> cells, int row, int c0, int c1)
        {
            for (int c = c0; c <= c1; c++)
                if (!cells.Contains(Key(row, c))) return false;
            return true;
        }

        private static long Key(int row, int column) { return ((long)row << 32) | (uint)column; }

        private static string CellName(int rowIndex, int columnIndex) { return ColumnName(columnIndex) + (rowIndex + 1); }

        // 0 -> A, 25 -> Z, 26 -> AA
        private static string ColumnName(int index)
        {
            string name = "";
            for (int n = index + 1; n > 0; n = (n - 1) / 26)
                name = (char)('A' + (n - 1) % 26) + name;
            return name;
        }
    }
}
