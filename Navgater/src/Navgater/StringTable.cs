/*
 * Maps integer offsets to literal strings: control names, captions and, at offsets 2206 to 2316,
 * twelve comparison labels in the same order as the EnumWhereType members.
 */
namespace Navgater
{
    using System.Collections.Generic;

    /// <summary>
    /// 字符串表：混淆版本按偏移量从字符串块读取字面量，此处按偏移量直接给出。
    /// </summary>
    internal class StringTable
    {
        /// <summary>
        /// Offsets rise with gaps and must be unique, because a duplicate key makes the collection
        /// initializer throw when the type is first used.
        /// </summary>
        private static readonly Dictionary<int, string> strings = new Dictionary<int, string>
        {
            { 508, "宋体" },
            { 982, "lblColumn" },
            { 1994, "btnCancel" },
            { 2016, "取消" },
            { 2174, "高亮预览 AaBbCc123" },
            { 2206, "等于" },
            { 2214, "不等于" },
            { 2224, "大于" },
            { 2232, "大于等于" },
            { 2244, "小于" },
            { 2252, "小于等于" },
            { 2264, "开头是" },
            { 2274, "开头不是" },
            { 2286, "结尾是" },
            { 2296, "结尾不是" },
            { 2308, "包含" },
            { 2316, "不包含" },
            { 2910, "按条件高亮显示行" },
            { 2930, "btnSelectRange" },
            { 2962, "txtRange" },
            { 2982, "lblRange" },
            { 3002, "选择区域：" },
            { 3016, "比较列：" },
            { 3028, "txtValue" },
            { 3056, "lblCondition" },
            { 3084, "条件：" },
            { 3094, "btnBackColor" },
            { 3122, "选择背景颜色" },
            { 3138, "btnFontColor" },
            { 3166, "选择字体颜色" },
            { 3182, "picPreview" },
            { 3206, "grpCondition" },
            { 3226, "筛选条件" },
            { 3238, "lblHint" },
            { 3254, "数字按数值比较，文字按文本比较。" },
            { 3290, "cboColumn" },
            { 3312, "cboWhereType" },
            { 3340, "lblValue" },
            { 3368, "比较值：" },
            { 3380, "grpRange" },
            { 3400, "数据区域" },
            { 3412, "grpColor" },
            { 3432, "高亮颜色" },
            { 3444, "btnOk" },
            { 3458, "确定" },
            { 3466, "FrmHighLightRow" }
        };

        internal static string Get(int offset)
        {
            // An offset not in the table throws KeyNotFoundException instead of returning null.
            return strings[offset];
        }
    }
}
