/*
 * Returns the first worksheet (Excel collections are 1-based) of the open undo add-in workbook,
 * looked up by name on each call.
 */
namespace DorreRen
{
    using System.Runtime.CompilerServices;

    public partial class ClsUndoXlam
    {
        /// <summary>
        /// 撤销插件（ValteTroforExcelUndo.xlam）里用作临时计算的工作表
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public object GetTempSheet()
        {
            return this.App.Workbooks[strUndoXlamName].Worksheets[1];
        }
    }
}
