/*
 * Keeps the add-in's main ribbon in step with Excel's state by polling from a background thread.
 * StartThread launches ThreadFunction, which every 800 ms asks CheckExcelStatus for the current
 * status and compares it with the last one stored in enumExcelStatus. Only when the status changes
 * does it apply one of three ribbon layouts: no workbook, edited, or not edited. If there is no
 * workbook and Excel is hidden, it quits Excel instead. Dispose aborts the thread and clears the
 * shared static reference, so StartThread can create a new one.
 */
using System.Runtime.CompilerServices;
using System;
using System.Security.Cryptography;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Office.Interop.Excel;
using Office = Microsoft.Office.Core;
using ValteTro.Tools;

using Excel = Microsoft.Office.Interop.Excel;

namespace DorreRen
{
    partial class ClsExcelRibbon : IDisposable
    {

        /// <summary>
        /// Last status the ribbon was set for. It is shared by every instance and written only by
        /// the polling thread. Because it starts as UndEdited, a first poll that returns the same
        /// value makes no ribbon change.
        /// </summary>
        private static EnumExcelStatus enumExcelStatus = EnumExcelStatus.UndEdited;
        /// <summary>
        /// Polling thread created by StartThread and cleared by Dispose; null before the start and
        /// after disposal.
        /// </summary>
        private static Thread thdCheckStatus;

        /// <summary>
        /// Endless polling loop. It exits only when the thread is aborted, or ends with the process
        /// because the thread is a background thread.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void ThreadFunction()
        {
            while (true)
            {
                // Any exception from a status check or ribbon update is dropped, and the loop
                // sleeps and polls again. The stored status is not updated, so a failed change is
                // tried again on the next pass.
                try
                {

                    var eStatus = CheckExcelStatus();

                    // Acting only on a change keeps the ribbon from being rewritten every 800 ms.
                    // For example, None, then None, then Edited gives one no-workbook layout and
                    // one edited layout.
                    if (enumExcelStatus != eStatus)
                    {
                        //状态改变
                        if (eStatus == EnumExcelStatus.None)
                        {
                            //没有打开工作簿
                            if (Globals.ThisAddIn.Application.Visible)
                            {
                                NoneWorkbookRibbon();
                            }
                            else
                            {
                                // With no workbook open and the application window hidden, the
                                // add-in closes Excel rather than updating a ribbon nobody can
                                // see.
                                Globals.ThisAddIn.Application.Quit();
                            }

                        }
                        else if (eStatus == EnumExcelStatus.Edited)
                        {
                            EditedRibbon();
                        }
                        else
                        {
                            UnEditedRibbon();
                        }
                        // Recorded only after the ribbon update succeeds; an exception above skips
                        // this line.
                        enumExcelStatus = eStatus;

                    }

                }
                catch
                {
                }

                //睡眠
                Thread.Sleep(800);

            }



        }

        /// <summary>
        /// Starts polling on a new background thread, replacing any stored reference. A failure
        /// while creating or starting the thread is dropped silently, and then no ribbon updates
        /// happen.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void StartThread()
        {
            try
            {
                thdCheckStatus = new Thread(ThreadFunction);
                // As a background thread it does not keep the process alive when Excel's
                // foreground threads end.
                thdCheckStatus.IsBackground = true;

                thdCheckStatus.Start();
            }
            catch
            {
            }

        }

        /// <summary>
        /// Layout for no open workbook: tools that need a sheet are off, while the help, update,
        /// about, product, upgrade and mnuSuperMerge entries stay on.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void NoneWorkbookRibbon()
        {
            MainRibbon cRibbon = Globals.Ribbons.GetRibbon<MainRibbon>();


            cRibbon.btnCreateMenu.Enabled = false;
            cRibbon.btnReturnMenu.Enabled = false;
            cRibbon.btnCreateTable.Enabled = false;
            cRibbon.btnGotoFirstCell.Enabled = false;
            cRibbon.btnGotoFirstColumn.Enabled = false;
            cRibbon.btnGotoFirstRow.Enabled = false;
            cRibbon.btnGotoLastCell.Enabled = false;
            cRibbon.btnGotoLastColumn.Enabled = false;
            cRibbon.btnGotoLastRow.Enabled = false;
            cRibbon.btnHighlightByWhere.Enabled = false;
            cRibbon.btnCurrentRange.Enabled = false;
            cRibbon.btnSuperOptimize.Enabled = false;
            cRibbon.mnuTurnData.Enabled = false;
            cRibbon.mnuGetData.Enabled = false;
            cRibbon.mnuOptimize.Enabled = false;
            cRibbon.btnAddChar.Enabled = false;
            cRibbon.btnDeleteChar.Enabled = false;
            cRibbon.btnClearFormat.Enabled = false;
            cRibbon.btnSlashHeader.Enabled = false;
            cRibbon.btnTurnColor.Enabled = false;
            cRibbon.btnClearFormula.Enabled = false;
            cRibbon.mnuArea.Enabled = false;
            cRibbon.mnuSuperSplit.Enabled = false;
            // The merge menu stays open, but each of its buttons below is disabled, so the menu
            // shows without usable actions.
            cRibbon.mnuSuperMerge.Enabled = true;     //有这个就可以
            cRibbon.btnExcelSetting.Enabled = false;
            cRibbon.mnuPassword.Enabled = false;
            cRibbon.mnuInsertBox.Enabled = false;
            cRibbon.mnuQuickInputTool.Enabled = false;
            cRibbon.btnInputDate.Enabled = false;
            cRibbon.btnColorCount.Enabled = false;
            cRibbon.btnFormulaError.Enabled = false;
            cRibbon.mnuProtectEye.Enabled = false;
            cRibbon.btnRightDateFormat.Enabled = false;
            cRibbon.btnText2Link.Enabled = false;

            //帮助菜单得开放哦
            cRibbon.btnHelp.Enabled = true;
            cRibbon.btnReback.Enabled = true;
            cRibbon.btnCheckUpdate.Enabled = true;
            cRibbon.btnAbout.Enabled = true;
            cRibbon.mnuProduct.Enabled = true;
            cRibbon.btnUptoVip.Enabled = true;
            cRibbon.btnSharp.Enabled = true;         

            // The merge-menu buttons are turned off here. EditedRibbon does not set them, so after
            // a switch from this state to edited they remain disabled.
            cRibbon.btnMergeAllText.Enabled = false;
            cRibbon.btnMergeByEnter.Enabled = false;
            cRibbon.btnMergeByChar.Enabled = false;
            cRibbon.btmMergeBySimple.Enabled = false;
            cRibbon.btnMergeRow.Enabled = false;
            cRibbon.btnMergeByColumn.Enabled = false;
            cRibbon.btnMergeTable.Enabled = false;



        }

        /// <summary>
        /// Layout while a cell is being edited: every control it sets is disabled, help entries
        /// included. The individual merge buttons keep their previous state, but their parent menu
        /// mnuSuperMerge is disabled.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void EditedRibbon()
        {
            MainRibbon cRibbon = Globals.Ribbons.GetRibbon<MainRibbon>();

            cRibbon.btnCreateMenu.Enabled = false;
            cRibbon.btnReturnMenu.Enabled = false;
            cRibbon.btnCreateTable.Enabled = false;
            cRibbon.btnGotoFirstCell.Enabled = false;
            cRibbon.btnGotoFirstColumn.Enabled = false;
            cRibbon.btnGotoFirstRow.Enabled = false;
            cRibbon.btnGotoLastCell.Enabled = false;
            cRibbon.btnGotoLastColumn.Enabled = false;
            cRibbon.btnGotoLastRow.Enabled = false;
            cRibbon.btnHighlightByWhere.Enabled = false;
            cRibbon.btnCurrentRange.Enabled = false;
            cRibbon.btnSuperOptimize.Enabled = false;
            cRibbon.mnuTurnData.Enabled = false;
            cRibbon.mnuGetData.Enabled = false;
            cRibbon.mnuOptimize.Enabled = false;
            cRibbon.btnAddChar.Enabled = false;
            cRibbon.btnDeleteChar.Enabled = false;
            cRibbon.btnClearFormat.Enabled = false;
            cRibbon.btnSlashHeader.Enabled = false;
            cRibbon.btnTurnColor.Enabled = false;
            cRibbon.btnClearFormula.Enabled = false;
            cRibbon.mnuArea.Enabled = false;
            cRibbon.mnuSuperSplit.Enabled = false;
            cRibbon.mnuSuperMerge.Enabled = false;
            cRibbon.btnExcelSetting.Enabled = false;
            cRibbon.mnuPassword.Enabled = false;
            cRibbon.mnuInsertBox.Enabled = false;
            cRibbon.mnuQuickInputTool.Enabled = false;
            cRibbon.btnInputDate.Enabled = false;
            cRibbon.btnColorCount.Enabled = false;
            cRibbon.btnFormulaError.Enabled = false;
            cRibbon.mnuProtectEye.Enabled = false;
            cRibbon.btnRightDateFormat.Enabled = false;
            cRibbon.btnText2Link.Enabled = false;

            cRibbon.btnHelp.Enabled = false;
            cRibbon.btnReback.Enabled = false;
            cRibbon.btnCheckUpdate.Enabled = false;
            cRibbon.btnAbout.Enabled = false;
            cRibbon.mnuProduct.Enabled = false;
            cRibbon.btnUptoVip.Enabled = false;
            cRibbon.btnSharp.Enabled = false;



        }

        /// <summary>
        /// Layout for a workbook that is open and not in edit mode: every control named in the
        /// other two layouts is enabled, including each merge button.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void UnEditedRibbon()
        {
            MainRibbon cRibbon = Globals.Ribbons.GetRibbon<MainRibbon>();

            cRibbon.btnCreateMenu.Enabled = true;
            cRibbon.btnReturnMenu.Enabled = true;
            cRibbon.btnCreateTable.Enabled = true;
            cRibbon.btnGotoFirstCell.Enabled = true;
            cRibbon.btnGotoFirstColumn.Enabled = true;
            cRibbon.btnGotoFirstRow.Enabled = true;
            cRibbon.btnGotoLastCell.Enabled = true;
            cRibbon.btnGotoLastColumn.Enabled = true;
            cRibbon.btnGotoLastRow.Enabled = true;
            cRibbon.btnHighlightByWhere.Enabled = true;
            cRibbon.btnCurrentRange.Enabled = true;
            cRibbon.btnSuperOptimize.Enabled = true;
            cRibbon.mnuTurnData.Enabled = true;
            cRibbon.mnuGetData.Enabled = true;
            cRibbon.mnuOptimize.Enabled = true;
            cRibbon.btnAddChar.Enabled = true;
            cRibbon.btnDeleteChar.Enabled = true;
            cRibbon.btnClearFormat.Enabled = true;
            cRibbon.btnSlashHeader.Enabled = true;
            cRibbon.btnTurnColor.Enabled = true;
            cRibbon.btnClearFormula.Enabled = true;
            cRibbon.mnuArea.Enabled = true;
            cRibbon.mnuSuperSplit.Enabled = true;
            cRibbon.mnuSuperMerge.Enabled = true;
            cRibbon.btnExcelSetting.Enabled = true;
            cRibbon.mnuPassword.Enabled = true;
            cRibbon.mnuInsertBox.Enabled = true;
            cRibbon.mnuQuickInputTool.Enabled = true;
            cRibbon.btnInputDate.Enabled = true;
            cRibbon.btnColorCount.Enabled = true;
            cRibbon.btnFormulaError.Enabled = true;
            cRibbon.mnuProtectEye.Enabled = true;
            cRibbon.btnRightDateFormat.Enabled = true;
            cRibbon.btnText2Link.Enabled = true;

            cRibbon.btnHelp.Enabled = true;
            cRibbon.btnReback.Enabled = true;
            cRibbon.btnCheckUpdate.Enabled = true;
            cRibbon.btnAbout.Enabled = true;
            cRibbon.mnuProduct.Enabled = true;
            cRibbon.btnUptoVip.Enabled = true;
            cRibbon.btnSharp.Enabled = true;

            cRibbon.btnMergeAllText.Enabled = true;
            cRibbon.btnMergeByEnter.Enabled = true;
            cRibbon.btnMergeByChar.Enabled = true;
            cRibbon.btmMergeBySimple.Enabled = true;
            cRibbon.btnMergeRow.Enabled = true;
            cRibbon.btnMergeByColumn.Enabled = true;
            cRibbon.btnMergeTable.Enabled = true;

        }


        /// <summary>
        /// Stops the shared polling thread even though this is an instance method, so disposing any
        /// instance stops polling for all of them.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Dispose()
        {
            try
            {
                if (thdCheckStatus != null)
                {
                    // On .NET Framework, Abort raises ThreadAbortException in the loop. The loop's
                    // catch cannot swallow it for good, because that exception is raised again at
                    // the end of the catch block.
                    thdCheckStatus.Abort();
                }
            }
            finally
            {
                // Cleared in finally, so the reference is dropped even if Abort throws.
                thdCheckStatus = null;
            }
        }


    }
}
