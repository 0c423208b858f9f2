/*
 * Fixed lookup from integer offsets to string literals, read through Get.
 */
namespace GlobalObject
{
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// 字符串表：混淆版本按偏移量从字符串块读取字面量，此处按偏移量直接给出。
    /// </summary>
    internal class StringTable
    {
        private static readonly Dictionary<int, string> strings = new Dictionary<int, string>
        {
            { 98, "ValteTroforExcelUndo.xlam" },
            { 426, "ErrorReport" },
            { 452, "ErrReport_" },
            { 476, "yyyyMMddHHmmss" },
            { 508, ".txt" },
            { 520, "logo" },
            { 532, "vipMark" },
            { 550, "qrcode" }
        };

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string Get(int offset)
        {
            // The Dictionary indexer throws KeyNotFoundException for an offset not in the table,
            // so callers may pass only the listed keys.
            return strings[offset];
        }
    }
}
