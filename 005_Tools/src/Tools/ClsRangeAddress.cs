using DorreRen;
using Microsoft.Office.Interop.Excel;

namespace Tools
{
    /// <summary>
    /// 区域地址（取区域窗口返回的，可带“工作表!”前缀）转为区域
    /// </summary>
    internal static class ClsRangeAddress
    {
        internal static Range GetRange(Application application, string address)
        {
            int p = address.LastIndexOf(ConstString.SplitterForExcelSheetAndRange);
            Worksheet sheet = p < 0 ? application.ActiveSheet : application.ActiveWorkbook.Worksheets[address.Substring(0, p)];
            return sheet.get_Range(address.Substring(p + 1));
        }
    }
}
