// Stand-in for Excel's number formatting (cell Text, WORKSHEETFUNCTION.TEXT) and its range-picker
// prompt (Application.InputBox): the format codes the add-in uses, and a small input window.
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace Microsoft.Office.Interop.Excel
{
    public static class ExcelFormat
    {
        private static readonly string[] ChineseWeekdays = { "日", "一", "二", "三", "四", "五", "六" };

        public static string Format(object value, string code)
        {
            if (value == null) return "";
            if (value is bool b) return b ? "TRUE" : "FALSE";
            code = string.IsNullOrEmpty(code) ? "General" : code;
            if (value is string s)
            {
                if (double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out double parsed)) value = parsed;
                else if (DateTime.TryParse(s, CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime date) && IsDate(code)) value = date;
                else return s;
            }
            if (code == "@") return value is double at ? General(at) : Convert.ToString(value, CultureInfo.InvariantCulture);
            double number = value is DateTime dt ? dt.ToOADate() : Convert.ToDouble(value, CultureInfo.InvariantCulture);
            string[] sections = code.Split(';');
            // A fourth (text) section is never picked, because text that does not parse is
            // returned unchanged above. Excel applies that section to text.
            string section = number < 0 && sections.Length > 1 ? sections[1] : number == 0 && sections.Length > 2 ? sections[2] : sections[0];
            if (number < 0 && sections.Length > 1) number = -number;
            // Bracketed parts are dropped, so colours and conditions such as [Red] or [>100] have
            // no effect here. In Excel, a condition chooses the section.
            section = System.Text.RegularExpressions.Regex.Replace(section, @"\[[^\]]*\]|_.|\*.", "");
            if (section.Equals("General", StringComparison.OrdinalIgnoreCase) || section.Length == 0) return General(number);
            if (IsDate(section)) return FormatDate(DateTime.FromOADate(number), section);
            return number.ToString(section, CultureInfo.InvariantCulture);
        }

        private static string General(double number)
        {
            if (Math.Abs(number) >= 1e11 || (number != 0 && Math.Abs(number) < 1e-9)) return number.ToString("0.#####E+00", CultureInfo.InvariantCulture);
            return Math.Round(number, 10 - Math.Max(1, (int)Math.Floor(Math.Log10(Math.Abs(number) + 1e-300)) + 1)).ToString("0.##########", CultureInfo.InvariantCulture);
        }

        private static bool IsDate(string code)
        {
            bool quoted = false;
            foreach (char ch in code)
            {
                if (ch == '"') quoted = !quoted;
                else if (!quoted && "ymdhsaYMDHSA".IndexOf(ch) >= 0 && !code.StartsWith("General")) return true;
            }
            return false;
        }

        private static string FormatDate(DateTime date, string code)
        {
            var output = new StringBuilder();
            bool ampm = code.IndexOf("AM/PM", StringComparison.OrdinalIgnoreCase) >= 0;
            string lower = code.ToLowerInvariant();
            for (int i = 0; i < code.Length;)
            {
                char ch = lower[i];
                int run = 1;
                while (i + run < code.Length && lower[i + run] == ch) run++;
                if (code[i] == '"')
                {
                    int end = code.IndexOf('"', i + 1);
                    end = end < 0 ? code.Length : end;
                    output.Append(code, i + 1, end - i - 1);
                    i = end + 1;
                    continue;
                }
                if (code[i] == '\\' && i + 1 < code.Length)
                {
                    output.Append(code[i + 1]);
                    i += 2;
                    continue;
                }
                if (string.Compare(code, i, "AM/PM", 0, 5, StringComparison.OrdinalIgnoreCase) == 0)
                {
                    output.Append(date.Hour < 12 ? "AM" : "PM");
                    i += 5;
                    continue;
                }
                switch (ch)
                {
                    case 'y': output.Append(run <= 2 ? date.ToString("yy") : date.Year.ToString("0000")); break;
                    // Weekday names always come from the invariant (English) culture, where Excel
                    // follows the system locale.
                    case 'd': output.Append(run == 1 ? date.Day.ToString() : run == 2 ? date.Day.ToString("00") : run == 3 ? date.ToString("ddd", CultureInfo.InvariantCulture) : date.ToString("dddd", CultureInfo.InvariantCulture)); break;
                    case 'a': output.Append(run >= 4 ? "星期" + ChineseWeekdays[(int)date.DayOfWeek] : ChineseWeekdays[(int)date.DayOfWeek]); break;
                    case 'h': int hour = ampm ? (date.Hour + 11) % 12 + 1 : date.Hour; output.Append(run == 1 ? hour.ToString() : hour.ToString("00")); break;
                    case 's': output.Append(run == 1 ? date.Second.ToString() : date.Second.ToString("00")); break;
                    case 'm':
                        bool minute = IsMinute(lower, i, run);
                        int part = minute ? date.Minute : date.Month;
                        output.Append(run == 1 ? part.ToString() : run == 2 ? part.ToString("00") : run == 3 ? date.ToString("MMM", CultureInfo.InvariantCulture) : date.ToString("MMMM", CultureInfo.InvariantCulture));
                        break;
                    default: output.Append(code, i, run); break;
                }
                i += run;
            }
            return output.ToString();
        }

        // An "m" right after an hour or right before seconds is minutes.
        private static bool IsMinute(string code, int at, int run)
        {
            if (run > 2) return false;
            string before = new string(code.Substring(0, at).Where(char.IsLetter).ToArray());
            string after = new string(code.Substring(at + run).Where(char.IsLetter).ToArray());
            return before.EndsWith("h") || after.StartsWith("s");
        }
    }

    // The small prompt that Application.InputBox shows; Type 8 answers are addresses.
    public class InputPrompt : Form
    {
        private readonly TextBox answer = new TextBox { Name = "txtAnswer", Left = 12, Top = 40, Width = 260 };

        private InputPrompt(string prompt, string title, string preset)
        {
            Text = title;
            Name = "InputPrompt";
            ClientSize = new System.Drawing.Size(284, 110);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            answer.Text = preset ?? "";
            var ok = new Button { Name = "btnOK", Text = "确定", Left = 116, Top = 72, DialogResult = DialogResult.OK };
            var cancel = new Button { Name = "btnCancel", Text = "取消", Left = 197, Top = 72, DialogResult = DialogResult.Cancel };
            Controls.AddRange(new Control[] { new Label { Text = prompt, Left = 12, Top = 12, Width = 260 }, answer, ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;
        }

        /// <summary>
        /// The answer can only be typed here; Excel's Type 8 prompt also lets the user pick the
        /// range on the sheet.
        /// </summary>
        public static string Ask(string prompt, string title, string preset)
        {
            using (var form = new InputPrompt(prompt, title, preset))
            {
                return form.ShowDialog() == DialogResult.OK ? form.answer.Text : null;
            }
        }
    }
}
