/*
 * Counts cells by fill colour. ColorTotal opens a single FrmColorTotal window and hands it
 * Color_Total as a delegate. The form then calls back with the data range, a colour and the column
 * indexes, and shows the text that Color_Total returns.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Microsoft.Office.Interop.Excel;
using DorreRen;

namespace Tools
{
    /// <summary>
    /// 按底色统计：区域（首行为标题）中所选各列底色为指定颜色的单元格，返回各列的个数与合计
    /// </summary>
    public delegate string DelegateTotalColor(Range rngData, int intColor, List<int> lstColumns);

    public class ClsColorTotal
    {
        private Application xlApp;

        public ClsColorTotal(Application application)
        {
            xlApp = application;
        }

        public void ColorTotal()
        {
            // Only one window at a time: an open one is brought forward instead.
            if (FrmColorTotal._instance != null)
            {
                FrmColorTotal._instance.Activate();
                return;
            }
            DelegateTotalColor fun = Color_Total;
            FrmColorTotal frm = new FrmColorTotal(xlApp, fun);
            ClsWinWrap wrap = new ClsWinWrap(xlApp.Hwnd);
            wrap.Show(frm);
        }

        private string Color_Total(Range rngData, int intColor, List<int> lstColumns)
        {
            StringBuilder sb = new StringBuilder();
            int rows = rngData.Rows.Count;
            foreach (int col in lstColumns)
            {
                int count = 0;
                double sum = 0;
                // Row 1 is the title row, so scanning starts at row 2.
                for (int r = 2; r <= rows; r++)
                {
                    Range cell = rngData.Cells[r, col];
                    if (Convert.ToInt32(cell.Interior.Color) == intColor)
                    {
                        count++;
                        object value = cell.Value2;
                        // Matching text cells are counted but not summed. For example, matching
                        // cells 5, "a" and 3 give a count of 3 and a sum of 8.
                        if (value is double)
                        {
                            sum += (double)value;
                        }
                    }
                }
                // Adds one line per requested column, in the order of lstColumns.
                sb.AppendLine(FrmColorTotal.ColumnTitle(rngData, col) + "：个数 " + count + "，合计 " + sum);
            }
            return sb.ToString();
        }
    }
}
