/*
 * Sorts Excel's current state into one of three values: no open workbook, a cell being edited, or
 * ready. The workbook count is checked first, so with no workbooks the result is None whatever
 * Ready reports. A static method reads the live application through Globals.ThisAddIn on each
 * call.
 */
using System.Runtime.CompilerServices;
using Excel = Microsoft.Office.Interop.Excel;

namespace DorreRen
{
    /// <summary>
    /// Excel 的状态
    /// </summary>
    public enum EnumExcelStatus
    {
        /// <summary>
        /// 没有打开工作簿
        /// </summary>
        None,
        /// <summary>
        /// 正在编辑单元格
        /// </summary>
        Edited,
        /// <summary>
        /// 没有编辑单元格
        /// </summary>
        UndEdited
    }

    partial class ClsExcelRibbon
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static EnumExcelStatus CheckExcelStatus()
        {
            Excel.Application app = Globals.ThisAddIn.Application;
            if (app.Workbooks.Count == 0)
            {
                return EnumExcelStatus.None;
            }
            //编辑单元格时 Excel 不处于就绪状态
            if (!app.Ready)
            {
                return EnumExcelStatus.Edited;
            }
            return EnumExcelStatus.UndEdited;
        }
    }
}
