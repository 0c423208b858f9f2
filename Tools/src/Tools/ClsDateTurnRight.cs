/*
 * Converts text dates in a range into real Excel dates. DateTurnRight opens a form, wrapped with
 * Excel's window handle, and passes it DateTime_Trun_Right as a callback. The callback rewrites
 * each cell whose text parses as a date and leaves other cells unchanged.
 */
using System;
using System.Globalization;
using System.Text.RegularExpressions;
using Microsoft.Office.Interop.Excel;
using DorreRen;

namespace Tools
{
    public partial class ClsDateTurnRight
    {
        private Application xlApp;

        public ClsDateTurnRight(Application application)
        {
            xlApp = application;
        }
        public void DateTurnRight()
        {
            DelegateDateTurnRight fun = DateTime_Trun_Right;
            FrmDateTurnRight frm = new FrmDateTurnRight(xlApp,fun);
            ClsWinWrap wrap=new ClsWinWrap(xlApp.Hwnd);
            wrap.Show (frm);
        }

        /// <summary>
        /// 区域中的文本日期（2024.1.5、2024-01-05、20240105、2024年1月5日）转为真正的日期，设为所选格式；其他单元格不变
        /// </summary>
        private void DateTime_Trun_Right(Range rng, string strFormat)
        {
            foreach (Range cell in rng)
            {
                DateTime date;
                // Value2 is read as invariant text, so a number like 20240105 becomes "20240105"
                // and can match the eight-digit form.
                if (TextToDate(Convert.ToString(cell.Value2, CultureInfo.InvariantCulture), out date))
                {
                    // The number format is set before the value so the new date shows in the
                    // chosen format.
                    cell.NumberFormat = strFormat;
                    cell.Value = date;
                }
            }
        }

        private static bool TextToDate(string text, out DateTime date)
        {
            date = DateTime.MinValue;
            // The pattern accepts a four-digit year followed by either separated month and day,
            // such as "2024.1.5" or "2024年1月5日", or exactly four more digits, as in "20240105".
            Match m = Regex.Match((text ?? "").Trim(), @"^(\d{4})(?:[./\-年](\d{1,2})[./\-月](\d{1,2})日?|(\d{2})(\d{2}))$");
            if (!m.Success)
            {
                return false;
            }
            string month = m.Groups[2].Success ? m.Groups[2].Value : m.Groups[4].Value;
            string day = m.Groups[3].Success ? m.Groups[3].Value : m.Groups[5].Value;
            // Both forms are rebuilt as "year-month-day", for example "2024-01-05". TryParseExact
            // then rejects impossible values, such as month 13, and returns false for them.
            return DateTime.TryParseExact(m.Groups[1].Value + "-" + month + "-" + day, "yyyy-M-d", CultureInfo.InvariantCulture, DateTimeStyles.None, out date);
        }
    }
}
