/*
 * Collects an Excel range whose first row holds titles, a background colour and a set of its
 * columns, then passes them to the injected delegate and shows its result in a message box. On
 * load the sheet list is filled and the active sheet is selected. Picking a range fills the column
 * titles, all checked, and every distinct colour of the data cells. Picking a sample cell adds its
 * colour and selects it. The static _instance refers to this form from construction until it
 * closes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.Office.Interop.Excel;
using DorreRen;

namespace Tools
{
    public partial class FrmColorTotal : Form
    {
        private DelegateTotalColor delegateColor;
        private Microsoft.Office.Interop.Excel.Application application;

        public static FrmColorTotal _instance;

        public FrmColorTotal(Microsoft.Office.Interop.Excel.Application application, DelegateTotalColor delegateColor)
        {
            InitializeComponent();

            this.application = application;
            this.delegateColor = delegateColor;

            _instance = this;
        }

        private void btn_Cancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        // 工作表列表，选中活动工作表
        private void FrmColorTotal_Load(object sender, EventArgs e)
        {
            cboSheet.Items.AddRange(new ClsExcelObject(application).GetSheets().ToArray());
            cboSheet.SelectedItem = ((Worksheet)application.ActiveSheet).Name;
        }

        // 统计区域：所在工作表选入cboSheet，各列标题列入cblColumns，数据单元格的底色列入cboCode
        private void btnRangeOpen_Click(object sender, EventArgs e)
        {
            string address = new ClsExcelObject(application).GetRangeAddress("颜色统计", "请选择统计区域（首行为标题）", true);
            if (address.Length == 0)
            {
                return;
            }
            // The sheet name is everything before the last splitter, so a sheet name that contains
            // the splitter still yields the right range part.
            int p = address.LastIndexOf(ConstString.SplitterForExcelSheetAndRange);
            cboSheet.SelectedItem = address.Substring(0, p);
            txtRange.Text = address.Substring(p + 1);
            Range rng = new ClsExcelObject(application).GetRange(address);
            cblColumns.Items.Clear();
            cboCode.Items.Clear();
            // Row 1 only supplies titles, so colours come from row 2 down; a one-row range lists
            // titles but no colours.
            for (int c = 1; c <= rng.Columns.Count; c++)
            {
                cblColumns.Items.Add(ColumnTitle(rng, c), true);
                for (int r = 2; r <= rng.Rows.Count; r++)
                {
                    AddColor(rng.Cells[r, c]);
                }
            }
            if (cboCode.Items.Count > 0)
            {
                cboCode.SelectedIndex = 0;
            }
        }

        // 颜色样本单元格：其底色为要统计的颜色
        private void btnColorCellOpen_Click(object sender, EventArgs e)
        {
            string address = new ClsExcelObject(application).GetCellAddress("颜色统计", "请选择颜色样本单元格", true);
            if (address.Length == 0)
            {
                return;
            }
            txtColorCell.Text = address;
            // AddColor returns the colour text even when it is already listed, so the sample's
            // colour is selected either way.
            cboCode.SelectedItem = AddColor(new ClsExcelObject(application).GetRange(address));
        }

        private void btn_OK_Click(object sender, EventArgs e)
        {
            if (txtRange.Text.Length == 0 || cboSheet.SelectedItem == null || cboCode.SelectedItem == null || cblColumns.CheckedIndices.Count == 0)
            {
                MessageBox.Show("请选择统计区域、颜色和统计列。", "颜色统计");
                return;
            }
            // The range is rebuilt from the current sheet choice, so changing the sheet after
            // picking a range applies the same address to that sheet.
            Range rng = new ClsExcelObject(application).GetRange(cboSheet.SelectedItem + ConstString.SplitterForExcelSheetAndRange + txtRange.Text);
            List<int> columns = new List<int>();
            // CheckedIndices are zero-based, while the delegate gets one-based column numbers
            // within the range; checking the first and third titles gives 1 and 3.
            foreach (int i in cblColumns.CheckedIndices)
            {
                columns.Add(i + 1);
            }
            MessageBox.Show(delegateColor(rng, Convert.ToInt32(cboCode.SelectedItem), columns), "颜色统计");
        }

        private string AddColor(Range cell)
        {
            // Colours are kept as decimal text, so Contains compares strings and btn_OK converts
            // the text back with Convert.ToInt32.
            string color = Convert.ToInt32(cell.Interior.Color).ToString();
            if (!cboCode.Items.Contains(color))
            {
                cboCode.Items.Add(color);
            }
            return color;
        }

        // 列标题，空标题用首个单元格地址
        internal static string ColumnTitle(Range rng, int column)
        {
            // A null header value becomes an empty string, so a blank title falls back to the
            // cell's relative address, such as "C1".
            string title = Convert.ToString((object)rng.Cells[1, column].Value);
            return title.Length > 0 ? title : rng.Cells[1, column].get_Address(false, false);
        }

        private void FrmColorTotal_FormClosing(object sender, FormClosingEventArgs e)
        {
            _instance = null;
        }
    }
}
