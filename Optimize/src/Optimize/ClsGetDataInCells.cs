/*
 * Collects pieces of data from the cells of a selection and hands them to single-instance forms
 * for display or writing. Each public entry point passes a title and an extractor method to one of
 * two form launchers. The single-column extractors take the selected ranges and return a flat list
 * of strings. The between-strings extractor writes its results straight into a target range. The
 * forms are tracked by a static instance, so if one is already open it is only brought forward and
 * the new title and extractor are not used. Two entry points return early with a message box when
 * the add-in reports the Free version type.
 */
using System;
using System.Collections.Generic;

using Excel = Microsoft.Office.Interop.Excel;

namespace Optimize
{
    public class ClsGetDataInCells
    {
        /// <summary>
        /// Excel instance whose window handle owns the forms opened here; it is set once by the
        /// constructor.
        /// </summary>
        private Excel.Application Application;

        public ClsGetDataInCells(Excel.Application application)
        {
            this.Application = application;
        }


        /// <summary>
        /// 从选区单元格提取数字
        /// </summary>
        public void GetNumberFromCells()
        {
            // The extractor is not run here; it is handed to the form together with the title.
            ShowSingleColumnForm("从选区单元格提取数字", new DelegateGetDataInCells(ExtractNumbers));
        }

        /// <summary>
        /// Walks every cell of every range and keeps, as text, the Value2 of each cell that
        /// CellIsNumeric accepts. The list holds one entry per matching cell in range order and is
        /// empty when none match.
        /// </summary>
        private List<string> ExtractNumbers(List<Excel.Range> ranges)
        {
            List<string> result = new List<string>();
            DorreRen.ClsExcelObject _clsExcelObj = new DorreRen.ClsExcelObject();
            foreach (Excel.Range range in ranges)
            {
                foreach (Excel.Range cell in range)
                {
                    if (_clsExcelObj.CellIsNumeric(cell))
                    {
                        // Value2 is the stored value rather than the displayed text, so number
                        // formats are not reflected in the entry.
                        result.Add(Convert.ToString(cell.Value2));
                    }
                }
            }
            return result;
        }


        /// <summary>
        /// 从选区单元格提取英文字母
        /// </summary>
        public void GetEnglishCharFromCells()
        {
            ShowSingleColumnForm("从选区单元格提取英文字母", new DelegateGetDataInCells(ExtractEnglishChars));
        }

        /// <summary>
        /// Keeps each ASCII letter as its own entry, in reading order: a cell showing "ab1C" yields
        /// "a", "b" and "C". Letters outside A–Z and a–z, such as accented ones, are dropped.
        /// </summary>
        private List<string> ExtractEnglishChars(List<Excel.Range> ranges)
        {
            List<string> result = new List<string>();
            foreach (Excel.Range range in ranges)
            {
                foreach (Excel.Range cell in range)
                {
                    // Text is the displayed text; the null check skips any cell whose Text is not
                    // a string.
                    string str = cell.Text as string;
                    if (str != null)
                    {
                        foreach (char i in str)
                        {
                            if ((i >= 'a' && i <= 'z') || (i >= 'A' && i <= 'Z'))
                            {
                                result.Add(Convert.ToString(i));
                            }
                        }
                    }
                }
            }
            return result;
        }


        /// <summary>
        /// 从选区单元格提取文本和小数点
        /// </summary>
        public void GetTextAndPointFromCells()
        {
            ShowSingleColumnForm("从选区单元格提取文本和小数点", new DelegateGetDataInCells(ExtractDigitsAndPoints));
        }

        /// <summary>
        /// Only for cells that CellIsNumeric rejects, this keeps each digit 0–9 and each '.' as its
        /// own entry, so "v1.5a" gives "1", "." and "5". Numeric cells contribute nothing.
        /// </summary>
        private List<string> ExtractDigitsAndPoints(List<Excel.Range> ranges)
        {
            List<string> result = new List<string>();
            DorreRen.ClsExcelObject _clsExcelObj = new DorreRen.ClsExcelObject();
            foreach (Excel.Range range in ranges)
            {
                foreach (Excel.Range cell in range)
                {
                    if (!_clsExcelObj.CellIsNumeric(cell))
                    {
                        string str = cell.Text as string;
                        if (str != null)
                        {
                            foreach (char i in str)
                            {
                                if ((i >= '0' && i <= '9') || (i == '.'))
                                {
                                    result.Add(Convert.ToString(i));
                                }
                            }
                        }
                    }
                }
            }
            return result;
        }


        /// <summary>
        /// 从选区单元格提取文本和中文
        /// </summary>
        public void GetTextNoPointFromCells()
        {
            ShowSingleColumnForm("从选区单元格提取文本和中文", new DelegateGetDataInCells(ExtractTextWithoutDigits));
        }

        /// <summary>
        /// This is the complement of ExtractDigitsAndPoints over the same non-numeric cells. Every
        /// character other than 0–9 and '.' is kept, spaces and Chinese characters included, one
        /// entry per character.
        /// </summary>
        private List<string> ExtractTextWithoutDigits(List<Excel.Range> ranges)
        {
            List<string> result = new List<string>();
            DorreRen.ClsExcelObject _clsExcelObj = new DorreRen.ClsExcelObject();
            foreach (Excel.Range range in ranges)
            {
                foreach (Excel.Range cell in range)
                {
                    if (!_clsExcelObj.CellIsNumeric(cell))
                    {
                        string str = cell.Text as string;
                        if (str != null)
                        {
                            foreach (char i in str)
                            {
                                if ((i < '0' || i > '9') && (i != '.'))
                                {
                                    result.Add(Convert.ToString(i));
                                }
                            }
                        }
                    }
                }
            }
            return result;
        }


        /// <summary>
        /// 从选区单元格提取中文字符
        /// </summary>
        public void GetChineseCharFromCells()
        {
            //购买版
            if (DorreRen.ClsGetThisAddinInfo.GetVersionType() == DorreRen.EnumVersionType.Free)
            {
                System.Windows.Forms.MessageBox.Show("该功能仅供免费版使用，请购买后继续使用，谢谢!", "查看详情...");
                // Returning here keeps the form from opening when the version type is Free.
                return;
            }
            ShowSingleColumnForm("从选区单元格提取中文字符", new DelegateGetDataInCells(ExtractChineseChars));
        }

        /// <summary>
        /// Keeps, one per entry, each character that passes the range test below. Unlike the digit
        /// extractors, it reads every cell whether numeric or not.
        /// </summary>
        private List<string> ExtractChineseChars(List<Excel.Range> ranges)
        {
            List<string> result = new List<string>();
            foreach (Excel.Range range in ranges)
            {
                foreach (Excel.Range cell in range)
                {
                    string str = cell.Text as string;
                    if (str != null)
                    {
                        foreach (char i in str)
                        {
                            //中文位于十六进制的 0x4e00 ~ 0x9fa5 之间
                            if (i >= 0x4e00 && i <= 0x9fa5)
                            {
                                result.Add(Convert.ToString(i));
                            }
                        }
                    }
                }
            }
            return result;
        }


        /// <summary>
        /// 从选区单元格提取批注文本
        /// </summary>
        public void GetCommentsFromCells()
        {
            //购买版
            if (DorreRen.ClsGetThisAddinInfo.GetVersionType() == DorreRen.EnumVersionType.Free)
            {
                System.Windows.Forms.MessageBox.Show("该功能仅供免费版使用，请购买后继续使用，谢谢!", "查看详情...");
                // As in GetChineseCharFromCells, the Free version type stops here before any form
                // is shown.
                return;
            }
            ShowSingleColumnForm("从选区单元格提取批注文本", new DelegateGetDataInCells(ExtractComments));
        }

        /// <summary>
        /// Produces one entry per commented cell, holding the whole comment text. Cells without a
        /// comment are skipped, so the list length equals the number of commented cells, in range
        /// order.
        /// </summary>
        private List<string> ExtractComments(List<Excel.Range> ranges)
        {
            List<string> result = new List<string>();
            foreach (Excel.Range range in ranges)
            {
                foreach (Excel.Range cell in range)
                {
                    Excel.Comment comment = cell.Comment;
                    if (comment != null)
                    {
                        // The three Type.Missing arguments leave the optional text, start and
                        // overwrite parameters unset, so the call only reads the text.
                        string str = comment.Text(Type.Missing, Type.Missing, Type.Missing);
                        if (str != null)
                        {
                            result.Add(Convert.ToString(str));
                        }
                    }
                }
            }
            return result;
        }


        /// <summary>
        /// 从选区单元格提取两个字符串之间的文本
        /// </summary>
        public void GetDataBetweenStrings()
        {
            ShowMultiColumnForm("从选区单元格提取两个字符串之间的文本", new DelegateGetDataInCellsEx(ExtractBetweenStrings), new List<string> { "开始字符串", "结束字符串" });
        }

        /// <summary>
        /// Writes one result per source cell into column 1 of rngAim, starting at its first row, so
        /// rngAim needs as many rows as rngSrc has cells. The text after the first ordinal match of
        /// strStart, up to the next strEnd, is taken; a missing start or end writes an empty
        /// string. Example: "id[42]x" with "[" and "]": IndexOf gives 2, start becomes 3, end is 5,
        /// and Substring(3, 2) is "42".
        /// </summary>
        private void ExtractBetweenStrings(Excel.Range rngSrc, Excel.Range rngAim, string strStart, string strEnd)
        {
            int row = 1;
            foreach (Excel.Range cell in rngSrc)
            {
                string str = Convert.ToString(cell.Text);
                string result = "";
                int start = str.IndexOf(strStart, StringComparison.Ordinal);
                if (start >= 0)
                {
                    start += strStart.Length;
                    // An empty end string takes everything to the end of the text. Otherwise the
                    // search begins after the start marker, so an end marker that also occurs
                    // before it is ignored.
                    int end = strEnd.Length == 0 ? str.Length : str.IndexOf(strEnd, start, StringComparison.Ordinal);
                    if (end >= 0)
                    {
                        result = str.Substring(start, end - start);
                    }
                }
                // The row counter advances for every cell, even for an empty result, which keeps
                // output rows aligned with the order of the source cells.
                rngAim.Cells[row++, 1].Value = result;
            }
        }


        /// <summary>
        /// 形成单列
        /// </summary>
        private void ShowSingleColumnForm(string title, DelegateGetDataInCells extractor)
        {
            // _instance is static on the form class, so a second request while the window is open
            // only activates it.
            if (FrmGetSingleData._instance == null)
            {
                FrmGetSingleData frmGetSingleData = new FrmGetSingleData(this.Application, title, extractor);
                // The form is shown through a ClsWinWrap built from Excel's main window handle.
                DorreRen.ClsWinWrap ClsWinWrap = new DorreRen.ClsWinWrap(this.Application.Hwnd);
                ClsWinWrap.Show(frmGetSingleData);
            }
            else
            {
                FrmGetSingleData._instance.Activate();
            }
        }

        /// <summary>
        /// 形成多列
        /// </summary>
        private void ShowMultiColumnForm(string title, DelegateGetDataInCellsEx extractor, List<string> headers)
        {
            // Follows the same single-instance rule as ShowSingleColumnForm, for the form that
            // also receives the header labels.
            if (FrmGetSingleDataEx._instance == null)
            {
                FrmGetSingleDataEx frmGetSingleDataEx = new FrmGetSingleDataEx(this.Application, title, extractor, headers);
                DorreRen.ClsWinWrap ClsWinWrap = new DorreRen.ClsWinWrap(this.Application.Hwnd);
                ClsWinWrap.Show(frmGetSingleDataEx);
            }
            else
            {
                FrmGetSingleDataEx._instance.Activate();
            }
        }
    }
}
