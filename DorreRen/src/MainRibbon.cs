/*
 * Ribbon click handlers that each hand the running Excel application to one tool. Some open a form
 * owned by Excel's main window, others run an action directly on the selection or workbook, and
 * the help group calls into ClsGetThisAddinInfo. App is read through Globals.ThisAddIn on each
 * access, so every handler sees the live application object. The eye-protection object is the only
 * state kept between clicks; it is built in the Load handler and reused by the open and close
 * buttons. Two tool windows are opened non-modally, and a click while the form's static _instance
 * is non-null activates that form instead of creating another.
 */
using DorreRen;
using Microsoft.Office.Tools.Ribbon;
using Navgater;
using Optimize;
using Tools;
using Excel = Microsoft.Office.Interop.Excel;

namespace ValteTro.Tools
{
    /// <summary>
    /// 功能区：每个按钮在当前工作簿上打开对应的工具，窗体显示在 Excel 窗口之上
    /// </summary>
    public partial class MainRibbon
    {
        /// <summary>
        /// Created once in MainRibbon_Load. The open and close eye-protection handlers use it, so
        /// they depend on Load having run first; otherwise they dereference null.
        /// </summary>
        private ClsProtectEye protectEye;

        /// <summary>
        /// Fetched from Globals.ThisAddIn each time rather than cached, so it follows whatever
        /// application ThisAddIn.Initialize stored.
        /// </summary>
        private static Excel.Application App
        {
            get { return Globals.ThisAddIn.Application; }
        }

        /// <summary>
        /// Builds a new wrapper around Excel's main window handle on every access. Each form below
        /// is shown with that window as its owner, which keeps the form above Excel.
        /// </summary>
        private static ClsWinWrap Owner
        {
            get { return new ClsWinWrap(App.Hwnd); }
        }

        /// <summary>
        /// LoadProtect is called once here, at ribbon load, before any button can reach protectEye.
        /// </summary>
        private void MainRibbon_Load(object sender, System.EventArgs e)
        {
            protectEye = new ClsProtectEye(App);
            protectEye.LoadProtect();
        }

        #region 导航

        /// <summary>
        /// Modal tools receive App in their constructor, so they act on whatever workbook is active
        /// when the button is clicked.
        /// </summary>
        private void btnCreateTable_Click(object sender, RibbonControlEventArgs e)
        {
            Owner.ShowDialog(new FrmCreateNewSheet(App));
        }

        private void btnHighlightByWhere_Click(object sender, RibbonControlEventArgs e)
        {
            Owner.ShowDialog(new FrmHighLightRow(App));
        }

        #endregion

        #region 优化

        private void btnSuperOptimize_Click(object sender, RibbonControlEventArgs e)
        {
            Owner.ShowDialog(new FrmAnalysisTabel(App));
        }

        private void btnNumberToText_Click(object sender, RibbonControlEventArgs e)
        {
            // App.Selection is cast with as, so when the selection is not a Range, such as a
            // selected shape, ClsNumberChange receives null.
            new ClsNumberChange(App).NumberToText(App.Selection as Excel.Range);
        }

        private void btnTextToNumber_Click(object sender, RibbonControlEventArgs e)
        {
            new ClsNumberChange(App).TextToNumber(App.Selection as Excel.Range);
        }

        private void btnNumberToUpChar_Click(object sender, RibbonControlEventArgs e)
        {
            new ClsNumberChange(App).NumberToUpChar(App.Selection as Excel.Range);
        }

        private void btnNumberToChineseMoney_Click(object sender, RibbonControlEventArgs e)
        {
            new ClsNumberChange(App).NumberToChineseMoney(App.Selection as Excel.Range);
        }

        private void btnNumberToLowChar_Click(object sender, RibbonControlEventArgs e)
        {
            new ClsNumberChange(App).NumberToLowChar(App.Selection as Excel.Range);
        }

        private void btnNumberToEnglish_Click(object sender, RibbonControlEventArgs e)
        {
            new ClsNumberChange(App).NumberToEnglish(App.Selection as Excel.Range);
        }

        private void btnNumberToSort_Click(object sender, RibbonControlEventArgs e)
        {
            new ClsNumberChange(App).NumberToSort(App.Selection as Excel.Range);
        }

        private void btnGetNumber_Click(object sender, RibbonControlEventArgs e)
        {
            // No range is passed to these extraction actions; ClsGetDataInCells gets only App and
            // works from that.
            new ClsGetDataInCells(App).GetNumberFromCells();
        }

        private void btnGetEnglishChar_Click(object sender, RibbonControlEventArgs e)
        {
            new ClsGetDataInCells(App).GetEnglishCharFromCells();
        }

        private void btnGetTextAndPoint_Click(object sender, RibbonControlEventArgs e)
        {
            new ClsGetDataInCells(App).GetTextAndPointFromCells();
        }

        private void btnGetTextNoPoint_Click(object sender, RibbonControlEventArgs e)
        {
            new ClsGetDataInCells(App).GetTextNoPointFromCells();
        }

        private void btnGetChineseChar_Click(object sender, RibbonControlEventArgs e)
        {
            new ClsGetDataInCells(App).GetChineseCharFromCells();
        }

        private void btnGetComments_Click(object sender, RibbonControlEventArgs e)
        {
            new ClsGetDataInCells(App).GetCommentsFromCells();
        }

        private void btnGetDataBetween_Click(object sender, RibbonControlEventArgs e)
        {
            new ClsGetDataInCells(App).GetDataBetweenStrings();
        }

        private void btnDeleteShapes_Click(object sender, RibbonControlEventArgs e)
        {
            Owner.ShowDialog(new FrmDeleteShapes(App));
        }

        /// <summary>
        /// A fresh ClsOptimize is created on every click, so no state carries over between clicks
        /// of these buttons.
        /// </summary>
        private void btnAddChar_Click(object sender, RibbonControlEventArgs e)
        {
            new ClsOptimize(App).AddText();
        }

        private void btnDeleteChar_Click(object sender, RibbonControlEventArgs e)
        {
            new ClsOptimize(App).DeleteText();
        }

        private void btnTurnColor_Click(object sender, RibbonControlEventArgs e)
        {
            new ClsOptimize(App).TurnColor();
        }

        #endregion

        #region 工具

        private void btnExcelSetting_Click(object sender, RibbonControlEventArgs e)
        {
            Owner.ShowDialog(new FrmExcelDisplaySetting(App));
        }

        private void btnInsertCheckBox_Click(object sender, RibbonControlEventArgs e)
        {
            new ClsInsertControl(App).InsertCheckBox();
        }

        private void btnInsertOptionButton_Click(object sender, RibbonControlEventArgs e)
        {
            new ClsInsertControl(App).InsertOptionButton();
        }

        /// <summary>
        /// Unlike the modal tools, this uses Show, so the call returns while the form stays open.
        /// While FrmQuickInputTool._instance is non-null, the existing form is activated and no
        /// second one is built.
        /// </summary>
        private void btnQuickInputTool_Click(object sender, RibbonControlEventArgs e)
        {
            if (FrmQuickInputTool._instance == null)
            {
                Owner.Show(new FrmQuickInputTool(App));
            }
            else
            {
                FrmQuickInputTool._instance.Activate();
            }
        }

        private void btnQuickInputConfig_Click(object sender, RibbonControlEventArgs e)
        {
            Owner.ShowDialog(new FrmQuickInputConfig(App));
        }

        private void btnQuickInputAllConfig_Click(object sender, RibbonControlEventArgs e)
        {
            Owner.ShowDialog(new FrmQuickInputAllConfig(App));
        }

        /// <summary>
        /// Same single-window pattern as the quick input tool, keyed on FrmInputDate._instance.
        /// </summary>
        private void btnInputDate_Click(object sender, RibbonControlEventArgs e)
        {
            if (FrmInputDate._instance == null)
            {
                Owner.Show(new FrmInputDate(App));
            }
            else
            {
                FrmInputDate._instance.Activate();
            }
        }

        private void btnColorCount_Click(object sender, RibbonControlEventArgs e)
        {
            new ClsColorTotal(App).ColorTotal();
        }

        private void btnFormulaError_Click(object sender, RibbonControlEventArgs e)
        {
            new ClsAnalysisFormula(App).AnalysisFormula();
        }

        /// <summary>
        /// Uses the ClsProtectEye built at load time rather than a new one, so opening and closing
        /// act on the same object.
        /// </summary>
        private void btnOpenProtectEye_Click(object sender, RibbonControlEventArgs e)
        {
            protectEye.OpenProtect();
        }

        private void btnCloseProtectEye_Click(object sender, RibbonControlEventArgs e)
        {
            protectEye.CloseProtect();
        }

        private void btnRightDateFormat_Click(object sender, RibbonControlEventArgs e)
        {
            new ClsDateTurnRight(App).DateTurnRight();
        }

        private void btnText2Link_Click(object sender, RibbonControlEventArgs e)
        {
            new ClsTextToLink(App).TextToLink();
        }

        #endregion

        #region 帮助

        /// <summary>
        /// Most help actions are static calls that need no workbook; only About and the upgrade
        /// form build an instance with App.
        /// </summary>
        private void btnHelp_Click(object sender, RibbonControlEventArgs e)
        {
            ClsGetThisAddinInfo.OpenHelpLink();
        }

        private void btnReback_Click(object sender, RibbonControlEventArgs e)
        {
            ClsGetThisAddinInfo.OpenRebackLink();
        }

        private void btnCheckUpdate_Click(object sender, RibbonControlEventArgs e)
        {
            ClsGetThisAddinInfo.CheckUpateVersion();
        }

        private void btnAbout_Click(object sender, RibbonControlEventArgs e)
        {
            new ClsGetThisAddinInfo(App).ShowAbout();
        }

        private void btnAllProduct_Click(object sender, RibbonControlEventArgs e)
        {
            ClsGetThisAddinInfo.OpenAllProductLink();
        }

        private void btnExcelVba_Click(object sender, RibbonControlEventArgs e)
        {
            ClsGetThisAddinInfo.OpenExcelVbaClassLink();
        }

        private void btnFlowChart_Click(object sender, RibbonControlEventArgs e)
        {
            ClsGetThisAddinInfo.OpenFlowCharProductLink();
        }

        private void btnAccessUs_Click(object sender, RibbonControlEventArgs e)
        {
            ClsGetThisAddinInfo.OpenAccessUsLink();
        }

        private void btnUptoVip_Click(object sender, RibbonControlEventArgs e)
        {
            new ClsGetThisAddinInfo(App).ShowUpdateForm();
        }

        private void btnSharp_Click(object sender, RibbonControlEventArgs e)
        {
            ClsGetThisAddinInfo.CopyShareLink();
        }

        #endregion
    }
}
