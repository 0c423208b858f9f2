/*
 * Holds a shared sheet/range separator constant and a check for strings made only of ASCII digits.
 */
namespace DorreRen
{
    using System.Runtime.CompilerServices;
    using System.Text.RegularExpressions;

    public class ConstString
    {
        /// <summary>
        /// 工作表名称和区域地址之间的分隔符，如 Sheet1!$A$1
        /// </summary>
        public const string SplitterForExcelSheetAndRange = "!";
    }

    public class ClsExpCheck
    {
        /// <summary>
        /// 是否为非负整数
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsNumberic(string strText)
        {
            // Empty and null return false, since + needs at least one digit; '007' is true, while
            // '-1' and '1.5' are false.
            return strText != null && Regex.IsMatch(strText, "^[0-9]+$");
        }
    }
}
