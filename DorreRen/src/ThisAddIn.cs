/*
 * Startup and shutdown hooks of the add-in. InternalStartup, called from Initialize, attaches
 * them. Startup starts the ClsExcelRibbon status thread that enables or disables ribbon buttons
 * according to Excel's state, and shutdown disposes a ClsExcelRibbon.
 */
using System;
using System.Runtime.CompilerServices;

namespace DorreRen
{
    public partial class ThisAddIn
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ThisAddIn_Startup(object sender, EventArgs e)
        {
            //检查 Excel 状态，随之启用或禁用功能区按钮
            ClsExcelRibbon.StartThread();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ThisAddIn_Shutdown(object sender, EventArgs e)
        {
            new ClsExcelRibbon().Dispose();
        }

        #region VSTO 生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InternalStartup()
        {
            this.Startup += new EventHandler(ThisAddIn_Startup);
            this.Shutdown += new EventHandler(ThisAddIn_Shutdown);
        }

        #endregion
    }
}
