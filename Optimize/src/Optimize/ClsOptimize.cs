/*
 * Tidies the active worksheet. It finds and deletes empty rows and columns inside the data, strips
 * non-printing characters and runs of spaces from text constants, and clears formatting left
 * beyond the last data. It also edits selected cell text through preview dialogs and applies
 * banded colours with borders. Data extent comes from GetDataEnd, which treats any cell with a
 * non-empty Formula as data. The finder methods return rows, columns, cells or ranges, which the
 * matching action methods then change.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;

using Excel = Microsoft.Office.Interop.Excel;

namespace Optimize
{
    public class ClsOptimize
    {
        private Excel.Application Application;

        public ClsOptimize(Excel.Application application)
        {
            this.Application = application;
        }

        /// <summary>
        /// This is not cached: each access returns the sheet active at that moment.
        /// GetExtraStyleRanges copies it into a local so that all of its ranges come from one
        /// sheet.
        /// </summary>
        private Excel.Worksheet Sheet
        {
            get { return Application.ActiveSheet; }
        }

        /// <summary>
        /// 已用区域中有数据的最后一行、最后一列（没有数据时为 0）
        /// </summary>
        private void GetDataEnd(Excel.Range used, out int lastRow, out int lastCol)
        {
            // Starting at 0 makes 0 the result for a sheet with no data. Rows and columns are
            // absolute sheet numbers, not offsets in the used range. Example: used range B2:D10
            // with content only in C5 and B7 gives lastRow 7 and lastCol 3.
            lastRow = 0;
            lastCol = 0;
            foreach (Excel.Range cell in used.Cells)
            {
                // Formula holds the constant for plain values and the formula for formula cells,
                // so only blank cells compare equal to the empty string.
                if (Convert.ToString(cell.Formula) != "")
                {
                    lastRow = Math.Max(lastRow, cell.Row);
                    lastCol = Math.Max(lastCol, cell.Column);
                }
            }
        }

        /// <summary>
        /// Returns false at the first non-blank cell; a range with no non-blank cell counts as
        /// empty.
        /// </summary>
        private static bool IsEmpty(Excel.Range rng)
        {
            foreach (Excel.Range cell in rng.Cells)
            {
                if (Convert.ToString(cell.Formula) != "")
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// 数据区域中的空行（或空列）的行号（列号）
        /// </summary>
        public List<int> GetEmptyLines(bool byRow)
        {
            Excel.Range used = Sheet.UsedRange;
            int lastRow, lastCol;
            GetDataEnd(used, out lastRow, out lastCol);
            List<int> lines = new List<int>();
            // Rows and Columns enumerate in ascending order, so the returned list is ascending,
            // which the delete methods rely on when they reverse it.
            foreach (Excel.Range line in byRow ? used.Rows : used.Columns)
            {
                int at = byRow ? line.Row : line.Column;
                // Lines after the last data line are left out, so blank trailing rows or columns
                // of the used range are not reported. Example: used rows 1–10 with data ending at
                // row 8 and blank rows 3 and 9 gives [3].
                if (at <= (byRow ? lastRow : lastCol) && IsEmpty(line))
                {
                    lines.Add(at);
                }
            }
            return lines;
        }

        /// <summary>
        /// 删除空行
        /// </summary>
        public void DeleteEmptyRow()
        {
            // Deleting from the bottom up keeps the numbers of the remaining rows valid; removing
            // row 3 before row 5 would shift old row 5 up to 4.
            foreach (int row in Enumerable.Reverse(GetEmptyLines(true)))
            {
                Sheet.Cells[row, 1].EntireRow.Delete(Type.Missing);
            }
        }

        /// <summary>
        /// 删除空列
        /// </summary>
        public void DeleteEmptyColumn()
        {
            // Works right to left, for the same reason as DeleteEmptyRow.
            foreach (int col in Enumerable.Reverse(GetEmptyLines(false)))
            {
                Sheet.Cells[1, col].EntireColumn.Delete(Type.Missing);
            }
        }

        // 不可打印的字符：控制字符和格式字符（如零宽空格）
        private static bool IsSpecialChar(char c)
        {
            // Tab, line feed and carriage return are control characters, so they count as special
            // too.
            return char.IsControl(c) || char.GetUnicodeCategory(c) == UnicodeCategory.Format;
        }

        /// <summary>
        /// Only text constants qualify: casting Value2 to string drops numbers, dates, booleans and
        /// blanks, and HasFormula drops formula results. As a result, the removal methods never
        /// overwrite a formula.
        /// </summary>
        private List<Excel.Range> GetTextCells(Func<string, bool> test)
        {
            List<Excel.Range> cells = new List<Excel.Range>();
            foreach (Excel.Range cell in Sheet.UsedRange.Cells)
            {
                string text = cell.Value2 as string;
                if (text != null && !cell.HasFormula && test(text))
                {
                    cells.Add(cell);
                }
            }
            return cells;
        }

        /// <summary>
        /// 含有特殊字符的单元格
        /// </summary>
        public List<Excel.Range> GetSpecialCharCells()
        {
            return GetTextCells(text => text.Any(IsSpecialChar));
        }

        /// <summary>
        /// 含有连续空格的单元格
        /// </summary>
        public List<Excel.Range> GetExtraSpaceCells()
        {
            // Only two consecutive ordinary spaces (U+0020) count; tabs and non-breaking spaces do
            // not.
            return GetTextCells(text => text.Contains("  "));
        }

        /// <summary>
        /// 删除特殊字符
        /// </summary>
        public void RemoveSpecialChars()
        {
            foreach (Excel.Range cell in GetSpecialCharCells())
            {
                // The list is built before any write and holds only text constants, so the cast to
                // string holds for each cell.
                cell.Value2 = new string(((string)cell.Value2).Where(c => !IsSpecialChar(c)).ToArray());
            }
        }

        /// <summary>
        /// 连续的空格合并为一个
        /// </summary>
        public void RemoveExtraSpaces()
        {
            foreach (Excel.Range cell in GetExtraSpaceCells())
            {
                // Example: "a   b  c" becomes "a b c"; single spaces are left as they are.
                cell.Value2 = Regex.Replace((string)cell.Value2, " {2,}", " ");
            }
        }

        /// <summary>
        /// 数据区域以外（最后一行数据之下、最后一列数据之右）仍带格式的区域
        /// </summary>
        public List<Excel.Range> GetExtraStyleRanges()
        {
            Excel.Worksheet sheet = Sheet;
            Excel.Range used = sheet.UsedRange;
            int lastRow, lastCol;
            GetDataEnd(used, out lastRow, out lastCol);
            // endRow and endCol are the absolute bottom row and right column of the used range.
            int endRow = used.Row + used.Rows.Count - 1, endCol = used.Column + used.Columns.Count - 1;
            List<Excel.Range> ranges = new List<Excel.Range>();
            // lastRow is 0 only when the used range holds no data, and then neither range is
            // added.
            if (lastRow > 0 && endRow > lastRow)
            {
                // This is the part below the data: from the row after lastRow to the bottom,
                // across every used column. Example: used A1:F20 with data ending at row 12 and
                // column D gives A13:F20.
                ranges.Add(sheet.get_Range(sheet.Cells[lastRow + 1, used.Column], sheet.Cells[endRow, endCol]));
            }
            if (lastCol > 0 && endCol > lastCol)
            {
                // This is the part right of the data, only down to lastRow, so it does not overlap
                // the first range; in the same example it is E1:F12.
                ranges.Add(sheet.get_Range(sheet.Cells[used.Row, lastCol + 1], sheet.Cells[lastRow, endCol]));
            }
            return ranges;
        }

        /// <summary>
        /// 清除多余的格式，返回清除的单元格数；用户取消时返回 -1
        /// </summary>
        public int ClearStyle()
        {
            // Any answer other than Yes returns -1 before anything is cleared, so callers can tell
            // a cancel from a count of zero.
            if (MessageBox.Show("确定清除数据区域以外的多余格式吗？", "清除多余格式", MessageBoxButtons.YesNo) != DialogResult.Yes)
            {
                return -1;
            }
            int count = 0;
            foreach (Excel.Range rng in GetExtraStyleRanges())
            {
                // The two ranges do not overlap, so summing their Count counts no cell twice.
                count += rng.Count;
                rng.ClearFormats();
            }
            return count;
        }

        /// <summary>
        /// 选区中的单元格（整行、整列只到最后一个有数据的单元格）
        /// </summary>
        private List<Excel.Range> GetSelectedCells()
        {
            List<Excel.Range> cells = new List<Excel.Range>();
            // Selection is not a Range when, for example, a shape is selected; then the list is
            // empty.
            Excel.Range selection = Application.Selection as Excel.Range;
            if (selection != null)
            {
                // Each area of a multi-area selection goes through OptimizeRangeArea on its own
                // before its cells are added to one flat list.
                foreach (Excel.Range area in selection.Areas)
                {
                    cells.AddRange(DorreRen.ClsExcelObject.OptimizeRangeArea(area, true, true).Cells.Cast<Excel.Range>());
                }
            }
            return cells;
        }

        private static List<string> GetTexts(List<Excel.Range> cells)
        {
            // Formula cells are left out here but kept by GetFormulas, so the two lists given to
            // the forms can differ in length.
            return cells.Where(cell => !cell.HasFormula).Select(cell => Convert.ToString((object)cell.Text)).ToList();
        }

        private static List<string> GetFormulas(List<Excel.Range> cells)
        {
            return cells.Select(cell => Convert.ToString((object)cell.Formula)).ToList();
        }

        /// <summary>
        /// 把窗体预览中的变化写入单元格：包含公式时改写公式，否则只改写不是公式的单元格
        /// </summary>
        private static void ApplyText(List<Excel.Range> cells, bool includeFormula, Func<string, string> change)
        {
            foreach (Excel.Range cell in cells)
            {
                if (!includeFormula && cell.HasFormula)
                {
                    continue;
                }
                // With formulas included, Formula is read and written, which also covers
                // constants, since their Formula is their text. Otherwise the displayed Text is
                // read and the result is written to Value.
                string text = Convert.ToString((object)(includeFormula ? cell.Formula : cell.Text));
                string result = change(text);
                // Skipping unchanged cells avoids rewriting them, which in the Text path would
                // replace a stored value with its displayed text.
                if (result == text)
                {
                    continue;
                }
                if (includeFormula)
                {
                    cell.Formula = result;
                }
                else
                {
                    cell.Value = result;
                }
            }
        }

        /// <summary>
        /// 在选区单元格的文本中添加文本
        /// </summary>
        public void AddText()
        {
            List<Excel.Range> cells = GetSelectedCells();
            FrmTextAdd frm = new FrmTextAdd(GetTexts(cells), GetFormulas(cells));
            // Changes are written only when the dialog returns OK, and the same cell list serves
            // both the preview and the write.
            if (new DorreRen.ClsWinWrap(Application.Hwnd).ShowDialog(frm) == DialogResult.OK)
            {
                ApplyText(cells, frm.IsIncludeFormula, frm.AddText2Str);
            }
        }

        /// <summary>
        /// 删除选区单元格文本中的字符
        /// </summary>
        public void DeleteText()
        {
            List<Excel.Range> cells = GetSelectedCells();
            FrmTextDel frm = new FrmTextDel(GetTexts(cells), GetFormulas(cells));
            if (new DorreRen.ClsWinWrap(Application.Hwnd).ShowDialog(frm) == DialogResult.OK)
            {
                ApplyText(cells, frm.IsIncludeFormula, frm.ApplyDelete);
            }
        }

        /// <summary>
        /// 选区按行（或按列）相间变色，并按选择画格子线
        /// </summary>
        public void TurnColor()
        {
            // Because of the short-circuit below, the dialog is never shown when the selection is
            // not a range.
            Excel.Range rng = Application.Selection as Excel.Range;
            FrmTurnColor frm = new FrmTurnColor();
            if (rng == null || new DorreRen.ClsWinWrap(Application.Hwnd).ShowDialog(frm) != DialogResult.OK)
            {
                return;
            }
            int i = 0;
            foreach (Excel.Range line in frm.TurnColorType == EnumTurnColorType.ByRow ? rng.Rows : rng.Columns)
            {
                // i counts lines from 0, so the first, third and fifth lines get FirstColor and
                // the others get SecondColor.
                line.Interior.Color = DorreRen.ClsTurnColor.ColorNet2Vba(i++ % 2 == 0 ? frm.FirstColor : frm.SecondColor);
            }
            foreach (Excel.XlBordersIndex edge in new[] { Excel.XlBordersIndex.xlEdgeLeft, Excel.XlBordersIndex.xlEdgeTop, Excel.XlBordersIndex.xlEdgeBottom, Excel.XlBordersIndex.xlEdgeRight })
            {
                // The four outer edges are always drawn, whatever the dialog's border choices.
                rng.Borders[edge].LineStyle = Excel.XlLineStyle.xlContinuous;
            }
            // Unchecked inside lines are explicitly set to none, which also removes any lines
            // already there.
            rng.Borders[Excel.XlBordersIndex.xlInsideHorizontal].LineStyle = frm.UseRowBorder ? Excel.XlLineStyle.xlContinuous : Excel.XlLineStyle.xlLineStyleNone;
            rng.Borders[Excel.XlBordersIndex.xlInsideVertical].LineStyle = frm.UseColBorder ? Excel.XlLineStyle.xlContinuous : Excel.XlLineStyle.xlLineStyleNone;
        }
    }
}
