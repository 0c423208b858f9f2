/*
 * Converts the cells of a range as a Chinese title string selects. The options are text to number,
 * number to text, Chinese numerals in formal or plain digits, RMB amounts, English words and
 * English ordinals. ConvertRange walks each area after OptimizeRangeArea, skips formula cells and
 * counts the cells ConvertCell changed. ConvertCell parses text to numbers itself and sends
 * doubles to ConvertNumber; a null result there leaves the cell alone. A title that matches no
 * case falls to the ordinal conversion.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

using Excel = Microsoft.Office.Interop.Excel;

namespace Optimize
{
    public partial class ClsNumberChange
    {
        private const string UpperDigits = "零壹贰叁肆伍陆柒捌玖";
        private const string UpperUnits = "拾佰仟";
        private const string LowerDigits = "零一二三四五六七八九";
        private const string LowerUnits = "十百千";
        private static readonly string[] EnglishOnes = { "zero", "one", "two", "three", "four", "five", "six", "seven", "eight", "nine", "ten",
            "eleven", "twelve", "thirteen", "fourteen", "fifteen", "sixteen", "seventeen", "eighteen", "nineteen" };
        private static readonly string[] EnglishTens = { "", "", "twenty", "thirty", "forty", "fifty", "sixty", "seventy", "eighty", "ninety" };
        private static readonly string[] EnglishScales = { "", " thousand", " million", " billion", " trillion", " quadrillion", " quintillion" };

        /// <summary>
        /// 按标题所说的方式转换区域中的每个单元格（公式和不是数字的单元格保持原样），再报告结果
        /// </summary>
        private void ConvertRange(Excel.Range rng, string title, string message)
        {
            int count = 0;
            foreach (Excel.Range area in rng.Areas)
            {
                foreach (Excel.Range cell in DorreRen.ClsExcelObject.OptimizeRangeArea(area, true, true).Cells)
                {
                    if (!cell.HasFormula && ConvertCell(cell, title))
                    {
                        count++;
                    }
                }
            }
            // The caller's message appears only when at least one cell changed; otherwise a fixed
            // no-data message is shown.
            System.Windows.Forms.MessageBox.Show(count > 0 ? message : "所选区域中没有可以转换的数据!", title);
        }

        private static bool ConvertCell(Excel.Range cell, string title)
        {
            object value = cell.Value2;
            if (title == "将文本转换为数字")
            {
                double number;
                // Only string values are parsed, with invariant culture, trimming and thousands
                // separators, so " 1,234.5 " becomes 1234.5; values already stored as numbers are
                // not counted.
                if (!(value is string) || !double.TryParse(((string)value).Trim(), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out number))
                {
                    return false;
                }
                // A text format "@" would keep the cell showing text, so it is reset to General
                // before the number is written.
                if (Convert.ToString(cell.NumberFormat) == "@")
                {
                    cell.NumberFormat = "General";
                }
                cell.Value2 = number;
                return true;
            }
            // Only double values go on to conversion; strings, booleans and empty cells give null
            // and stay unchanged.
            string text = value is double ? ConvertNumber((double)value, title) : null;
            if (text == null)
            {
                return false;
            }
            if (title == "将数字转换为文本")
            {
                // The text format is set before the write so that Excel keeps the string as text
                // and does not read it back as a number.
                cell.NumberFormat = "@";
            }
            cell.Value2 = text;
            return true;
        }

        /// <summary>
        /// 数字按标题所说的方式转换后的文本，不能转换时为 null
        /// </summary>
        internal static string ConvertNumber(double number, string title)
        {
            switch (title)
            {
                case "将数字转换为文本":
                    // Invariant culture always uses '.' as the decimal point, e.g. 1234.5 gives
                    // "1234.5" with no grouping.
                    return number.ToString(CultureInfo.InvariantCulture);
                case "将数字转换为大写":
                    return ToChinese(number, UpperDigits, UpperUnits);
                case "将数字转换为人民币大写":
                    return ToChineseMoney(number);
                case "将数字转换为小写":
                    return ToChinese(number, LowerDigits, LowerUnits);
                case "将数字转换为英文":
                    return ToEnglish(number);
                default:
                    return ToOrdinal(number);
            }
        }

        private static string ToChinese(double number, string digits, string units)
        {
            // The format keeps at most 15 decimals and drops trailing zeros, so 12.50 splits into
            // "12" and "5"; the integer part goes to ChineseInteger and each decimal digit is
            // mapped on its own after 点.
            string[] parts = Math.Abs(number).ToString("0.###############", CultureInfo.InvariantCulture).Split('.');
            string result = (number < 0 ? "负" : "") + ChineseInteger(parts[0], digits, units);
            if (parts.Length > 1)
            {
                result += "点" + string.Concat(parts[1].Select(c => digits[c - '0']));
            }
            return result;
        }

        // 四位一节：节内用拾佰仟，节后用万、亿、万亿……，中间的零只读一个
        private static string ChineseInteger(string number, string digits, string units)
        {
            // A lone "0" would otherwise produce an empty string, since zero digits write nothing.
            if (number == "0")
            {
                return digits.Substring(0, 1);
            }
            StringBuilder result = new StringBuilder();
            // zero remembers skipped zeros so that one 零 goes before the next nonzero digit; group
            // records whether the current four-digit section had a nonzero digit, so an all-zero
            // section adds no 万 or 亿.
            bool zero = false, group = false;
            for (int i = 0; i < number.Length; i++)
            {
                // p is the digit's power of ten: p % 4 selects 拾, 佰 or 仟 within a section, and p /
                // 4 selects the section.
                int d = number[i] - '0', p = number.Length - 1 - i;
                if (d == 0)
                {
                    zero = true;
                }
                else
                {
                    result.Append(zero ? digits.Substring(0, 1) : "").Append(digits[d]).Append(p % 4 > 0 ? units.Substring(p % 4 - 1, 1) : "");
                    zero = false;
                    group = true;
                }
                if (p % 4 == 0 && p > 0 && group)
                {
                    // At p = 4, 8, 12, 16 an odd p / 4 adds 万 and p / 8 adds that many 亿, so 12
                    // gives 万亿 and 16 gives 亿亿; e.g. 10005 gives 一 then 万, zeros set zero, and 5
                    // gives 零五, so the result is 一万零五.
                    result.Append(p / 4 % 2 == 1 ? "万" : "").Append(string.Concat(Enumerable.Repeat("亿", p / 8)));
                    group = false;
                }
            }
            return result.ToString();
        }

        private static string ToChineseMoney(double number)
        {
            // The absolute value is rounded to fen in decimal with halves away from zero, e.g.
            // 12.345 becomes 12.35, giving yuan 12, jiao 3 and fen 5; values outside the decimal
            // range make the cast throw OverflowException.
            decimal money = Math.Round((decimal)Math.Abs(number), 2, MidpointRounding.AwayFromZero);
            decimal yuan = Math.Truncate(money);
            int jiao = (int)(money * 10 % 10), fen = (int)(money * 100 % 10);
            string result = yuan > 0 ? ChineseInteger(yuan.ToString("0", CultureInfo.InvariantCulture), UpperDigits, UpperUnits) + "元" : "";
            if (jiao == 0 && fen == 0)
            {
                // Whole amounts end in 整, and zero gives 零元整.
                result = (result.Length > 0 ? result : "零元") + "整";
            }
            else
            {
                // 12.05 gives 壹拾贰元, then 零 for the missing jiao, then 伍分; 0.5 gives 伍角 with no 元,
                // because 零 is added only when there is a yuan part.
                result += (jiao > 0 ? UpperDigits[jiao] + "角" : yuan > 0 ? "零" : "") + (fen > 0 ? UpperDigits[fen] + "分" : "");
            }
            return (number < 0 ? "负" : "") + result;
        }

        private static string ToEnglish(double number)
        {
            string[] parts = Math.Abs(number).ToString("0.###############", CultureInfo.InvariantCulture).Split('.');
            // Integer digits are grouped by three from the right: 1234567 has 7 digits, so 3
            // groups, padded to 001234567; more than seven groups, that is over 21 digits, returns
            // null.
            int groups = (parts[0].Length + 2) / 3;
            if (groups > EnglishScales.Length)
            {
                return null;
            }
            string digits = parts[0].PadLeft(groups * 3, '0');
            List<string> words = new List<string>();
            for (int g = 0; g < groups; g++)
            {
                int n = int.Parse(digits.Substring(g * 3, 3));
                if (n > 0)
                {
                    // All-zero groups add nothing, so 1000005 reads as one million five.
                    words.Add(EnglishHundreds(n) + EnglishScales[groups - 1 - g]);
                }
            }
            string result = words.Count > 0 ? string.Join(" ", words) : EnglishOnes[0];
            if (parts.Length > 1)
            {
                // Decimal digits are read one by one, e.g. 2.05 gives two point zero five.
                result += " point " + string.Join(" ", parts[1].Select(c => EnglishOnes[c - '0']));
            }
            return (number < 0 ? "minus " : "") + result;
        }

        private static string EnglishHundreds(int n)
        {
            List<string> words = new List<string>();
            if (n >= 100)
            {
                words.Add(EnglishOnes[n / 100] + " hundred");
            }
            n %= 100;
            if (n > 0)
            {
                // Values below 20 are looked up directly, and larger ones join tens and units with
                // a hyphen, e.g. 342 gives three hundred forty-two.
                words.Add(n < 20 ? EnglishOnes[n] : EnglishTens[n / 10] + (n % 10 > 0 ? "-" + EnglishOnes[n % 10] : ""));
            }
            return string.Join(" ", words);
        }

        // 整数才有序数：11、12、13 结尾用 th，其余按个位用 st、nd、rd、th
        private static string ToOrdinal(double number)
        {
            // Non-integers return null so the cell stays unchanged.
            if (number != Math.Floor(number))
            {
                return null;
            }
            string text = number.ToString("0", CultureInfo.InvariantCulture);
            int last = text[text.Length - 1] - '0';
            // teen is true whenever the tens digit is 1, so 11, 12, 113 and 1012 end in th; 22
            // gives 22nd and 101 gives 101st.
            bool teen = text.Length > 1 && text[text.Length - 2] == '1';
            return text + (teen || last == 0 || last > 3 ? "th" : new[] { "", "st", "nd", "rd" }[last]);
        }
    }
}
