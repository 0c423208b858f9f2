// Example host: does Excel's part for the add-in and no more. It creates the stand-in Excel (stubs/Office),
// opens a workbook (a CSV file given on the command line, else a blank book), starts the add-in, shows its
// ribbon as a tool bar (enabled state and clicks joined) over a grid of the active sheet (edits, selection,
// edit mode and sheet switch joined to the stand-in), and redraws the grid after each tool.
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DorreRen;
using Microsoft.Office.Interop.Excel;
using Microsoft.Office.Tools.Ribbon;
using Form = System.Windows.Forms.Form;

namespace ExcelHost
{
    public class HostForm : Form
    {
        private readonly ApplicationClass app;
        private readonly ThisAddIn addIn;
        private readonly ToolStrip ribbon = new ToolStrip { LayoutStyle = ToolStripLayoutStyle.Flow, Dock = DockStyle.Top };
        private readonly ToolStripComboBox sheets = new ToolStripComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly DataGridView grid = new DataGridView { Dock = DockStyle.Fill, AllowUserToAddRows = false, AllowUserToDeleteRows = false };
        private bool refreshing;

        public HostForm(ApplicationClass app)
        {
            this.app = app;
            Text = "Excel (stand-in) - DorreRen";
            ClientSize = new Size(1100, 700);
            var file = new ToolStrip { Dock = DockStyle.Top };
            file.Items.Add("新建", null, (s, e) => Do(() => app.Workbooks.Add()));
            file.Items.Add("打开…", null, (s, e) => Open());
            file.Items.Add("关闭", null, (s, e) => Do(() => app.ActiveWorkbook?.Close()));
            file.Items.Add(new ToolStripLabel("工作表"));
            file.Items.Add(sheets);
            sheets.SelectedIndexChanged += (s, e) => { if (!refreshing) Do(() => ((Worksheet)app.ActiveWorkbook.Sheets[sheets.SelectedIndex + 1]).Activate()); };
            Controls.Add(grid);
            Controls.Add(ribbon);
            Controls.Add(file);
            grid.CellBeginEdit += (s, e) => app.EditMode = true;
            grid.CellEndEdit += (s, e) => EndEdit(e.RowIndex, e.ColumnIndex);
            grid.SelectionChanged += (s, e) => Select();
            app.SheetChange += (sh, target) => Later(RefreshGrid);
            app.SheetActivate += sh => Later(RefreshGrid);
            app.Quitted += () => Later(Close);
            addIn = new ThisAddIn(app);
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            app.Hwnd = Handle.ToInt32();
            addIn.Start();
            // Office's tabs become one flat tool bar with no tab captions: each group shows as a
            // grey label, then its controls, then a separator.
            foreach (RibbonBase r in addIn.Ribbons)
            {
                foreach (RibbonGroup group in r.Tabs.SelectMany(t => t.Groups))
                {
                    ribbon.Items.Add(new ToolStripLabel(group.Label) { ForeColor = Color.Gray });
                    foreach (RibbonControl control in group.Items) ribbon.Items.Add(Item(control, false));
                    ribbon.Items.Add(new ToolStripSeparator());
                }
            }
            RefreshGrid();
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            addIn.Stop();
            base.OnFormClosing(e);
        }

        // A ribbon control as a tool bar item (a menu as a drop-down), following its Enabled state.
        private ToolStripItem Item(RibbonControl control, bool inMenu)
        {
            ToolStripItem item;
            if (control is RibbonMenu menu)
            {
                var dropDown = new ToolStripDropDownButton(menu.Label, menu.Image);
                foreach (RibbonControl child in menu.Items) dropDown.DropDownItems.Add(Item(child, true));
                item = dropDown;
            }
            else
            {
                // Any control that is not a menu must be a RibbonButton, or this cast throws.
                var button = (RibbonButton)control;
                EventHandler click = (s, e) => Do(button.PerformClick);
                item = inMenu ? new ToolStripMenuItem(button.Label, button.Image, click) : (ToolStripItem)new ToolStripButton(button.Label, button.Image, click);
            }
            item.Name = control.Name;
            item.Enabled = control.Enabled;
            control.EnabledChanged += (s, e) => Later(() => item.Enabled = control.Enabled);
            return item;
        }

        private void Later(Action action)
        {
            if (IsHandleCreated) BeginInvoke(action);
        }

        // Runs a command as Excel does; an error shows as Excel shows an add-in's error.
        private void Do(Action action)
        {
            grid.EndEdit();
            try
            {
                action();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Microsoft Excel");
            }
            RefreshGrid();
        }

        private void Open()
        {
            using (var dialog = new OpenFileDialog { Filter = "CSV (*.csv)|*.csv" })
            {
                if (dialog.ShowDialog(this) == DialogResult.OK) Do(() => app.Workbooks.Open(dialog.FileName));
            }
        }

        private void EndEdit(int row, int col)
        {
            app.EditMode = false;
            if (app.ActiveSheet is Worksheet sheet) sheet.Cells[row + 1, col + 1].Value = Convert.ToString(grid[col, row].Value);
        }

        private void Select()
        {
            if (refreshing || !(app.ActiveSheet is Worksheet sheet) || grid.SelectedCells.Count == 0) return;
            var cells = grid.SelectedCells.Cast<DataGridViewCell>().ToList();
            Range first = sheet.Cells[cells.Min(c => c.RowIndex) + 1, cells.Min(c => c.ColumnIndex) + 1];
            Range last = sheet.Cells[cells.Max(c => c.RowIndex) + 1, cells.Max(c => c.ColumnIndex) + 1];
            sheet.get_Range(first, last).Select();
            if (grid.CurrentCell != null) sheet.Cells[grid.CurrentCell.RowIndex + 1, grid.CurrentCell.ColumnIndex + 1].Activate();
        }

        // The active sheet's cells: text as Excel shows it, with fill and font colours.
        private void RefreshGrid()
        {
            refreshing = true;
            try
            {
                Worksheet sheet = app.ActiveSheet;
                sheets.Items.Clear();
                grid.Rows.Clear();
                grid.ColumnCount = 0;
                Text = "Excel (stand-in) - " + (app.ActiveWorkbook?.Name ?? "") + " - DorreRen";
                // Excel shows a sheet's background picture behind its unfilled cells; the picture's colour stands for it here.
                string picture = (sheet as WorksheetClass)?.BackgroundPicture ?? "";
                using (var image = picture.Length > 0 ? new Bitmap(picture) : null) grid.DefaultCellStyle.BackColor = image?.GetPixel(0, 0) ?? Color.White;
                if (sheet == null) return;
                foreach (Worksheet s in app.ActiveWorkbook.Sheets) sheets.Items.Add(s.Name);
                sheets.SelectedIndex = sheet.Index - 1;
                Range used = sheet.UsedRange;
                // Unlike Excel's sheet, which has no visible end, the grid reaches only ten rows
                // and four columns past the used range, with at least 30 rows and 12 columns. A
                // used range of A1:C5 gives 1+5+10=16 rows, raised to 30, and 1+3+4=8 columns,
                // raised to 12.
                int rows = Math.Max(used.Row + used.Rows.Count + 10, 30), cols = Math.Max(used.Column + used.Columns.Count + 4, 12);
                grid.ColumnCount = cols;
                for (int c = 0; c < cols; c++) grid.Columns[c].HeaderText = ClsExcelObject.GetColumnNameByNum(c + 1);
                grid.RowCount = rows;
                for (int r = 0; r < rows; r++)
                {
                    grid.Rows[r].HeaderCell.Value = (r + 1).ToString();
                    grid.Rows[r].Visible = !sheet.Rows[r + 1].Hidden;
                }
                foreach (Range cell in used)
                {
                    DataGridViewCell view = grid[cell.Column - 1, cell.Row - 1];
                    view.Value = cell.HasFormula && app.ActiveWindow.DisplayFormulas ? cell.Formula : cell.Text;
                    int fill = Convert.ToInt32(cell.Interior.Color);
                    if (fill != 16777215) view.Style.BackColor = ClsTurnColor.ColorVba2Net(fill);
                    view.Style.ForeColor = cell.Hyperlinks.Count > 0 ? Color.Blue : ClsTurnColor.ColorVba2Net(Convert.ToInt32(cell.Font.Color));
                }
                // An active cell beyond that grid is not made current here, where Excel would
                // scroll to it.
                if (app.ActiveCell is Range active && active.Row <= rows && active.Column <= cols) grid.CurrentCell = grid[active.Column - 1, active.Row - 1];
            }
            finally
            {
                refreshing = false;
            }
        }

        [STAThread]
        public static void Main(string[] args)
        {
            var app = new ApplicationClass();
            if (args.Length > 0) app.Workbooks.Open(args[0]);
            else app.Workbooks.Add();
            System.Windows.Forms.Application.Run(new HostForm(app));
        }
    }
}
