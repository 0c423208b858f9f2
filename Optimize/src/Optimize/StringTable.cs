/*
 * Holds a fixed map from integer offsets to form control names and Chinese UI captions, and Get
 * looks each one up by its offset.
 */
namespace Optimize
{
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// 字符串表：混淆版本按偏移量从字符串块读取字面量，此处按偏移量直接给出。
    /// </summary>
    internal class StringTable
    {
        /// <summary>
        /// Values may repeat under different keys, for example "groupBox3" at 6044 and at 9602. A
        /// repeated key would instead make this initializer throw a TypeInitializationException on
        /// first use of the class.
        /// </summary>
        private static readonly Dictionary<int, string> strings = new Dictionary<int, string>
        {
            { 6044, "groupBox3" }, { 6166, "btnOK" }, { 6180, "确定" }, { 6188, "btnCancel" }, { 6210, "取消" },
            { 6426, "groupBox4" },
            { 8688, "正在统计当前工作表中的对象，请稍候..." }, { 8788, "批量删除对象" },
            { 8832, "groupBox1" }, { 8860, "基本形状" },
            { 8872, "checkBox1" }, { 8892, "自选图形（包括标注和自由曲线）" },
            { 8924, "checkBox2" }, { 8942, "线条（直线和箭头）" },
            { 8964, "checkBox3" }, { 8988, "组合（由多个形状组合而成）" },
            { 9018, "checkBox4" }, { 9038, "图片" },
            { 9046, "checkBox5" }, { 9066, "图表" },
            { 9074, "checkBox6" }, { 9100, "SmartArt" },
            { 9120, "checkBox7" }, { 9148, "OLE对象" },
            { 9162, "checkBox8" }, { 9186, "文本框" },
            { 9196, "groupBox2" }, { 9228, "表单控件" },
            { 9240, "checkBox9" }, { 9268, "滚动条" },
            { 9278, "checkBox10" }, { 9304, "列表框" },
            { 9314, "checkBox11" }, { 9344, "组合框" },
            { 9354, "checkBox12" }, { 9382, "微调框" },
            { 9392, "checkBox13" }, { 9420, "标签" },
            { 9428, "checkBox14" }, { 9462, "复选框" },
            { 9472, "checkBox15" }, { 9504, "选项按钮" },
            { 9516, "checkBox16" }, { 9550, "分组框" },
            { 9560, "checkBox17" }, { 9590, "命令按钮" },
            { 9602, "groupBox3" }, { 9626, "ActiveX控件" },
            { 9648, "checkBox18" }, { 9684, "切换按钮" },
            { 9696, "checkBox19" }, { 9730, "全部控件" },
            { 9742, "checkBox20" }, { 9776, "图像框" },
            { 9786, "checkBox21" }, { 9820, "checkBox22" }, { 9856, "checkBox23" },
            { 9894, "checkBox24" }, { 9928, "调节钮" },
            { 9938, "checkBox25" }, { 9974, "checkBox26" }, { 10006, "checkBox27" }, { 10044, "checkBox28" }, { 10084, "checkBox29" },
            { 10118, "groupBox4" }, { 10138, "其他对象" },
            { 10150, "btnDelete" }, { 10184, "删除选中的对象" },
            { 10202, "chkAll" }, { 10218, "所有对象" },
            { 10230, "FrmDeleteShapes" },
            { 10864, "处理后预览" }, { 10884, "textBox1" }, { 11058, "groupBox2" }, { 11092, "groupBox1" },
            { 11134, "txtByText" }, { 11152, "rbFront" }, { 11186, "rbLast" }, { 11218, "rbPosition" },
            { 11320, "cbIsIncludeFormula" }, { 11370, "numPosition" },
            { 11416, "包含公式时可能造成公式出错，确定继续吗？" }, { 11476, "删除文本" },
            { 11490, "按指定文本删除" }, { 11514, "按指定位置删除" },
            { 11538, "numDeleteLength" }, { 11560, "label1" }, { 11582, "个数" },
            { 11590, "从指定位置起" }, { 11606, "从后面删除" }, { 11620, "从前面删除" },
            { 11634, "按照包含公式的形式处理" }, { 11660, "删除方式" },
            { 11672, "rbDeletePosition" }, { 11708, "rbIsByText" }, { 11736, "FrmTextDel" }
        };

        /// <summary>
        /// Uses the dictionary indexer, so an offset missing from the table throws
        /// KeyNotFoundException rather than returning null or an empty string. Callers must pass
        /// only offsets listed above.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string Get(int offset)
        {
            return strings[offset];
        }
    }
}
