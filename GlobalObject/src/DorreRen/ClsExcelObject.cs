using System;
using System.Windows.Forms;
using Excel = Microsoft.Office.Interop.Excel;
using Microsoft.Win32;
using System.Collections.Generic;
using System.Linq;

namespace DorreRen
{
    public class ClsExcelObject
    {
        private Excel.Application _app;
        private static double _lastZoom = 0;
        public Excel.Application App
        {
#if !DEBUG
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
#endif
            get
            {
                return _app;
            }
#if !DEBUG
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
#endif
            set
            {
                _app = value;
            }
        }

        public Excel.Workbook ThisWorkbook
        {
#if !DEBUG
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
#endif
            get
            {
                return App.ActiveWorkbook;
            }
        }

        public Excel.Worksheet ActiveSheet
        {
#if !DEBUG
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
#endif
            get
            {
                return App.ActiveSheet;
            }
        }

        public bool ScreentUpdate
        {
#if !DEBUG
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
#endif
            get
            {
                return App.ScreenUpdating;
            }
#if !DEBUG
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
#endif
            set
            {
                App.ScreenUpdating = value;
            }
        }

        public bool DisplayAlerts
        {
#if !DEBUG
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
#endif
            get
            {
                return App.DisplayAlerts;
            }
#if !DEBUG
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
#endif
            set
            {
                App.DisplayAlerts = value;
            }
        }

        public bool DisplayFormulas
        {
#if !DEBUG
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
#endif
            get
            {
                if (App.ActiveWindow == null)
                {
                    return false;
                }
                return App.ActiveWindow.DisplayFormulas;
            }
#if !DEBUG
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
#endif
            set
            {
                try
                {
                    if (App.ActiveWindow != null)
                    {
                        App.ActiveWindow.DisplayFormulas = value;
                    }
                }
                catch
                {

                }
            }
        }

        public bool DisplayFormulaBar
        {
#if !DEBUG
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
#endif
            get
            {
                return App.DisplayFormulaBar;
            }
#if !DEBUG
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
#endif
            set
            {
                App.DisplayFormulaBar = value;
            }
        }

        public bool DisplayHorizontalScrollBar
        {
#if !DEBUG
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
#endif
            get
            {
                if (App.ActiveWindow == null)
                {
                    return false;
                }
                return App.ActiveWindow.DisplayHorizontalScrollBar;
            }
#if !DEBUG
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
#endif
            set
            {
                try
                {
                    if (App.ActiveWindow != null)
                    {
                        App.ActiveWindow.DisplayHorizontalScrollBar = value;
                    }
                }
                catch
                {

                }
            }
        }

        public bool DisplayVerticalScrollBar
        {
#if !DEBUG
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
#endif
            get
            {
                if (App.ActiveWindow == null)
                {
                    return false;
                }
                return App.ActiveWindow.DisplayVerticalScrollBar;
            }
#if !DEBUG
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
#endif
            set
            {
                try
                {
                    if (App.ActiveWindow != null)
                    {
                        App.ActiveWindow.DisplayVerticalScrollBar = value;
                    }
                }
                catch
                {

                }
            }
        }

        public bool DisplayWorkbookTabs
        {
#if !DEBUG
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
#endif
            get
            {
                if (App.ActiveWindow == null)
                {
                    return false;
                }
                return App.ActiveWindow.DisplayWorkbookTabs;
            }
#if !DEBUG
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
#endif
            set
            {
                try
                {
                    if (App.ActiveWindow != null)
                    {
                        App.ActiveWindow.DisplayWorkbookTabs = value;
                    }
                }
                catch
                {

                }
            }
        }

        public bool DisplayGridlines
        {
#if !DEBUG
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
#endif
            get
            {
                if (App.ActiveWindow == null)
                {
                    return false;
                }
                return App.ActiveWindow.DisplayGridlines;
            }
#if !DEBUG
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
#endif
            set
            {
                try
                {
                    if (App.ActiveWindow != null)
                    {
                        App.ActiveWindow.DisplayGridlines = value;
                    }
                }
                catch
                {

                }
            }
        }

        public bool DisplayHeadings
        {
#if !DEBUG
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
#endif
            get
            {
                if (App.ActiveWindow == null)
                {
                    return false;
                }
                return App.ActiveWindow.DisplayHeadings;
            }
#if !DEBUG
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
#endif
            set
            {
                try
                {
                    if (App.ActiveWindow != null)
                    {
                        App.ActiveWindow.DisplayHeadings = value;
                    }
                }
                catch
                {

                }
            }
        }

        public bool DisplayZeros
        {
#if !DEBUG
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
#endif
            get
            {
                if (App.ActiveWindow == null)
                {
                    return false;
                }
                return App.ActiveWindow.DisplayZeros;
            }
#if !DEBUG
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
#endif
            set
            {
                try
                {
                    if (App.ActiveWindow != null)
                    {
                        App.ActiveWindow.DisplayZeros = value;
                    }
                }
                catch
                {

                }
            }
        }

        public bool DisplayPageBreaks
        {
#if !DEBUG
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
#endif
            get
            {
                if (App.ActiveSheet == null)
                {
                    return false;
                }
                return App.ActiveSheet.DisplayPageBreaks;
            }
#if !DEBUG
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
#endif
            set
            {
                try
                {
                    if (App.ActiveSheet != null)
                    {
                        App.ActiveSheet.DisplayPageBreaks = value;
                    }
                }
                catch
                {

                }
            }
        }

        public bool DisplayStatusBar
        {
#if !DEBUG
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
#endif
            get
            {
                return App.DisplayStatusBar;
            }
#if !DEBUG
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
#endif
            set
            {
                App.DisplayStatusBar = value;
            }
        }

#if !DEBUG
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
#endif
        public ClsExcelObject(Excel.Application App)
        {
            this.App = App;
        }

#if !DEBUG
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
#endif
        public ClsExcelObject()
        {
        }

        // 取区域窗口返回的地址（可带“工作表!”前缀）所指的区域
#if !DEBUG
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
#endif
        public Excel.Range GetRange(string strAddress)
        {
            int split = strAddress.LastIndexOf(ConstString.SplitterForExcelSheetAndRange, StringComparison.Ordinal);
            Excel.Worksheet sheet = split < 0 ? this.ActiveSheet : this.ThisWorkbook.Worksheets[strAddress.Substring(0, split)];
            return sheet.get_Range(strAddress.Substring(split + 1), Type.Missing);
        }

        // 单元格的值是否为数字
#if !DEBUG
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
#endif
        public bool CellIsNumeric(Excel.Range rng)
        {
            return rng.Value2 is double;
        }

#if !DEBUG
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
#endif
        public List<string> GetWorkbooks()
        {
            var rValue = new List<string>();
            var wbs = App.Workbooks;
            foreach (Excel.Workbook wb in wbs)
            {
                rValue.Add(wb.Name);
            }
            return rValue;
        }

#if !DEBUG
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
#endif
        public List<string> GetSheets()
        {
            var rValue = new List<string>();
            var tsh = ThisWorkbook.Worksheets;
            foreach (Excel.Worksheet tw in tsh)
            {
                rValue.Add(tw.Name);
            }
            return rValue;
        }

#if !DEBUG
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
#endif
        public string GetNewSheetName()
        {
            List<string> sheets = this.GetSheets();
            List<int> Sdt = new List<int>();
            List<string> ht = sheets.Where(it => it.StartsWith("Sheet")).ToList();
            foreach (string s2 in ht)
            {
                string it = s2.Substring(5);
                if (ClsExpCheck.IsNumberic(it))
                {
                    Sdt.Add(int.Parse(s2.Substring(5)));
                }
            }
            int sp = 0;
            if (Sdt.Count > 0)
            {
                sp = Sdt.Max();
            }
            string rValue = "Sheet" + (sp + 1);
            return rValue;
        }

#if !DEBUG
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
#endif
        public bool IsExistThisSheet(string strSheetName)
        {
            var tsh = this.GetSheets();
            var ht = tsh.Where(x => x == strSheetName).ToList();
            return ht.Count > 0;
        }

#if !DEBUG
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
#endif
        public List<string> GetNames()
        {
            var rValue = new List<string>();
            var wbs = App.Names;
            foreach (Excel.Name nm in wbs)
            {
                rValue.Add(nm.Name);
            }
            return rValue;
        }

#if !DEBUG
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
#endif
        public void ChangeViewForName()
        {
            if (ThisWorkbook == null)
            {
                return;
            }
            if (_lastZoom == 0)
            {
                _lastZoom = App.ActiveWindow.Zoom;
            }
            double sZoom = App.ActiveWindow.Zoom;
            if (sZoom > 25)
            {
                if (_lastZoom > 25)
                {
                    _lastZoom = 25;
                }
            }
            else
            {
                if (_lastZoom <= 25)
                {
                    _lastZoom = 100;
                }
            }
            App.ActiveWindow.Zoom = _lastZoom;
            _lastZoom = sZoom;
            App.ActiveWindow.Activate();
        }

#if !DEBUG
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
#endif
        public Excel.Range GetListHeaderRow()
        {
            var rVal = this.ActiveSheet.UsedRange;
            int sid = rVal.ListHeaderRows;
            rVal = rVal.get_Resize(1, System.Type.Missing);
            if (sid > 1)
            {
                rVal = rVal.get_Offset(sid - 1, System.Type.Missing);
            }
            return rVal;
        }

#if !DEBUG
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
#endif
        public ListViewItem[] GetListHeader()
        {
            var rValue = new List<ListViewItem>();
            if (ThisWorkbook != null)
            {
                var ttr = this.GetListHeaderRow();
                foreach (Excel.Range tt in ttr)
                {
                    var lvi = new ListViewItem();
                    lvi.Text = GetColumnNameByNum(tt.Column);
                    if (tt.Value != null)
                    {
                        lvi.SubItems.Add(Convert.ToString(tt.Value));
                    }
                    rValue.Add(lvi);
                }
            }
            return rValue.ToArray();
        }

#if !DEBUG
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
#endif
        public EnumSelectionType GetSelectionType()
        {
            var ttr = App.Selection;
            if (ttr is Excel.Range)
            {
                return EnumSelectionType.Range;
            }
            else if (ttr is Excel.Rectangle)
            {
                return EnumSelectionType.Rectangle;
            }
            else if (ttr is Excel.ChartObject)
            {
                return EnumSelectionType.ChartObject;
            }
            else if (ttr is Excel.ChartArea)
            {
                return EnumSelectionType.ChartArea;
            }
            else
            {
                return EnumSelectionType.UnKnow;
            }
        }

#if !DEBUG
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
#endif
        public string GetRangeAddress(string strTitle, string strText, bool blnMustRetrunSheet = false)
        {
            try
            {
                var rVal = App.InputBox(strText, strTitle, System.Type.Missing, System.Type.Missing,
                    System.Type.Missing, System.Type.Missing, System.Type.Missing, 8) as Excel.Range;
                if (rVal != null)
                {
                    if (rVal.Areas.Count > 1)
                    {
                        rVal = rVal.Areas[1];
                    }
                    if (blnMustRetrunSheet)
                    {
                        return rVal.Worksheet.Name + ConstString.SplitterForExcelSheetAndRange + rVal.get_Address(Type.Missing, Type.Missing, Excel.XlReferenceStyle.xlA1, Type.Missing, Type.Missing);
                    }
                    else
                    {
                        if (rVal.Worksheet.Name == this.ActiveSheet.Name)
                        {
                            return rVal.get_Address(Type.Missing, Type.Missing, Excel.XlReferenceStyle.xlA1, Type.Missing, Type.Missing);
                        }
                        else
                        {
                            return rVal.Worksheet.Name + ConstString.SplitterForExcelSheetAndRange + rVal.get_Address(Type.Missing, Type.Missing, Excel.XlReferenceStyle.xlA1, Type.Missing, Type.Missing);
                        }
                    }
                }
                else
                {
                    return "";
                }
            }
            catch
            {
                return "";
            }
        }

#if !DEBUG
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
#endif
        public string GetRowAddress(string strTitle, string strText, bool blnMustRetrunSheet = false)
        {
            try
            {
                var rVal = App.InputBox(strText, strTitle, System.Type.Missing, System.Type.Missing,
                    System.Type.Missing, System.Type.Missing, System.Type.Missing, 8) as Excel.Range;
                if (rVal != null)
                {
                    if (rVal.Areas.Count > 1)
                    {
                        rVal = rVal.Areas[1];
                    }
                    rVal = rVal.get_Resize(1, System.Type.Missing);
                    if (blnMustRetrunSheet)
                    {
                        return rVal.Worksheet.Name + ConstString.SplitterForExcelSheetAndRange + rVal.get_Address(Type.Missing, Type.Missing, Excel.XlReferenceStyle.xlA1, Type.Missing, Type.Missing);
                    }
                    else
                    {
                        if (rVal.Worksheet.Name == this.ActiveSheet.Name)
                        {
                            return rVal.get_Address(Type.Missing, Type.Missing, Excel.XlReferenceStyle.xlA1, Type.Missing, Type.Missing);
                        }
                        else
                        {
                            return rVal.Worksheet.Name + ConstString.SplitterForExcelSheetAndRange + rVal.get_Address(Type.Missing, Type.Missing, Excel.XlReferenceStyle.xlA1, Type.Missing, Type.Missing);
                        }
                    }
                }
                else
                {
                    return "";
                }
            }
            catch
            {
                return "";
            }
        }

#if !DEBUG
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
#endif
        public string GetColumnAddress(string strTitle, string strText, bool blnMustRetrunSheet = false)
        {
            try
            {
                var rVal = App.InputBox(strText, strTitle, System.Type.Missing, System.Type.Missing,
                    System.Type.Missing, System.Type.Missing, System.Type.Missing, 8) as Excel.Range;
                if (rVal != null)
                {
                    if (rVal.Areas.Count > 1)
                    {
                        rVal = rVal.Areas[1];
                    }
                    rVal = rVal.get_Resize(Type.Missing, 1);
                    if (blnMustRetrunSheet)
                    {
                        return rVal.Worksheet.Name + ConstString.SplitterForExcelSheetAndRange + rVal.get_Address(Type.Missing, Type.Missing, Excel.XlReferenceStyle.xlA1, Type.Missing, Type.Missing);
                    }
                    else
                    {
                        if (rVal.Worksheet.Name == this.ActiveSheet.Name)
                        {
                            return rVal.get_Address(Type.Missing, Type.Missing, Excel.XlReferenceStyle.xlA1, Type.Missing, Type.Missing);
                        }
                        else
                        {
                            return rVal.Worksheet.Name + ConstString.SplitterForExcelSheetAndRange + rVal.get_Address(Type.Missing, Type.Missing, Excel.XlReferenceStyle.xlA1, Type.Missing, Type.Missing);
                        }
                    }
                }
                else
                {
                    return "";
                }
            }
            catch
            {
                return "";
            }
        }

#if !DEBUG
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
#endif
        public string GetCellAddress(string strTitle, string strText, bool blnMustRetrunSheet = false)
        {
            try
            {
                var rVal = App.InputBox(strText, strTitle, System.Type.Missing, System.Type.Missing,
                    System.Type.Missing, System.Type.Missing, System.Type.Missing, 8) as Excel.Range;
                if (rVal != null)
                {
                    rVal = rVal.Areas[1].get_Resize(1, 1);
                    if (blnMustRetrunSheet)
                    {
                        return rVal.Worksheet.Name + ConstString.SplitterForExcelSheetAndRange + rVal.get_Address(Type.Missing, Type.Missing, Excel.XlReferenceStyle.xlA1, Type.Missing, Type.Missing);
                    }
                    else
                    {
                        if (rVal.Worksheet.Name == this.ActiveSheet.Name)
                        {
                            return rVal.get_Address(Type.Missing, Type.Missing, Excel.XlReferenceStyle.xlA1, Type.Missing, Type.Missing);
                        }
                        else
                        {
                            return rVal.Worksheet.Name + ConstString.SplitterForExcelSheetAndRange + rVal.get_Address(Type.Missing, Type.Missing, Excel.XlReferenceStyle.xlA1, Type.Missing, Type.Missing);
                        }
                    }
                }
                else
                {
                    return "";
                }
            }
            catch
            {
                return "";
            }
        }

#if !DEBUG
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
#endif
        public void CloseCopyMode()
        {
            this.App.CutCopyMode = 0;
        }

#if !DEBUG
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
#endif
        public void CloseDataInputMode()
        {
            try
            {
                if (App.DataEntryMode == 1 || App.DataEntryMode == 2)
                {
                    App.DataEntryMode = -4146;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

#if !DEBUG
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
#endif
        public static string GetColumnNameByNum(int intColumnNum)
        {
            string rValue = "";
            if ((intColumnNum % 26) == 0)
            {
                if ((intColumnNum / 26) != 1)
                {
                    rValue = GetColumnNameByNum((intColumnNum / 26) - 1);
                }
                return rValue + ((char)(26 + 64)).ToString();
            }
            else
            {
                if ((intColumnNum / 26) != 0)
                {
                    rValue = GetColumnNameByNum(intColumnNum / 26);
                }
                return rValue + ((char)((intColumnNum % 26) + 64)).ToString();
            }
        }

#if !DEBUG
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
#endif
        public static int GetColumnNumByName(string strColumnName)
        {
            int rValue = 0;
            foreach (char c in strColumnName)
            {
                rValue = rValue * 26 + (int)c - 64;
            }
            return rValue;
        }

#if !DEBUG
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
#endif
        public static bool IsSingleCell(Excel.Range rng)
        {
            if (rng.Count == 1)
            {
                return true;
            }
            else
            {
                try
                {
                    return rng.MergeCells;
                }
                catch
                {

                    return false;
                }
            }
        }

#if !DEBUG
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
#endif
        public static bool IsSingleRow(Excel.Range rng)
        {
            return rng.Rows.Count == 1;
        }

#if !DEBUG
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
#endif
        public static bool IsSingleColumn(Excel.Range rng)
        {
            return rng.Columns.Count == 1;
        }

#if !DEBUG
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
#endif
        public static bool IsSingleArea(Excel.Range rng)
        {
            return rng.Areas.Count == 1;
        }

#if !DEBUG
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
#endif
        public static bool IsInculdeMergeCells(Excel.Range rng)
        {
            try
            {
                return rng.MergeCells;
            }
            catch
            {
                return true;
            }
        }

        // 比较2个区域是否完全一样
#if !DEBUG
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
#endif
        public static bool CompareRanges(Excel.Range rng1, Excel.Range rng2)
        {
            try
            {
                int lRow, lCol;
                //值的比较只能比较 Rows ,columns,count 都相同的区域
                if (rng1.Rows.Count != rng2.Rows.Count)
                {
                    return false;
                }
                if (rng1.Columns.Count != rng2.Columns.Count)
                {
                    return false;
                }
                if (rng1.Count != rng2.Count)
                {
                    return false;
                }
                for (lRow = 1; lRow <= rng1.Rows.Count; lRow++)
                {
                    for (lCol = 1; lCol <= rng1.Columns.Count; lCol++)
                    {
                        var myValue1 = rng1[lRow, lCol].Value != null ? rng1[lRow, lCol].Value.ToString() : "";
                        var myValue2 = rng2[lRow, lCol].Value != null ? rng2[lRow, lCol].Value.ToString() : "";
                        if (myValue1 != myValue2)
                        {
                            return false;
                        }
                    }
                }
                return true;
            }
            catch
            {
            }

            return false;
        }

#if !DEBUG
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
#endif
        public static Excel.Range OptimizeRangeArea(Excel.Range rng, bool OptimizeRow, bool OptimizeCol)
        {
            Excel.Range lastCell = rng.SpecialCells(Excel.XlCellType.xlCellTypeLastCell);
            int lmr = lastCell.Row;
            int lmc = lastCell.Column;
            if (lastCell.MergeCells)
            {
                lmr = lmr + lastCell.Rows.Count - 1;
                lmc = lmc + lastCell.Columns.Count - 1;
            }

            if (OptimizeRow)
            {
                if (rng.Row < lmr)
                {
                    if ((rng.Row + rng.Rows.Count) > lmr)
                    {
                        rng = rng.get_Resize(lmr - rng.Row + 1, Type.Missing);
                    }
                }
                else
                {
                    rng = rng.get_Resize(1, Type.Missing);
                }
            }

            if (OptimizeCol)
            {
                if (rng.Column < lmc)
                {
                    if ((rng.Column + rng.Columns.Count) > lmc)
                    {
                        rng = rng.get_Resize(Type.Missing, lmc - rng.Column + 1);
                    }
                }
                else
                {
                    rng = rng.get_Resize(Type.Missing, 1);
                }
            }
            return rng;
        }
    }
}
