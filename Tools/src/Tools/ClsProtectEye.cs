/*
 * Keeps a background picture on Excel worksheets while an eye-care flag is on. The constructor
 * finds the picture beside the add-in assembly and hooks five application events. Each handler
 * acts only when the flag is on and screen updating is enabled: it adds the picture to sheets or
 * workbooks being entered and clears it from those being left. LoadProtect sets the flag from the
 * add-in config at startup. OpenProtect sets it after the user confirms and stores "1", and
 * CloseProtect clears it, strips every open workbook and stores "0".
 */
using Microsoft.Office.Interop.Excel;
using DorreRen;
using System.IO;
using System.Windows.Forms;

namespace Tools
{
    /// <summary>
    /// 护眼模式
    /// </summary>
    public class ClsProtectEye
    {
        /// <summary>
        /// Excel程序
        /// </summary>
        private Microsoft.Office.Interop.Excel.Application ExcelApplication;
        /// <summary>
        /// 护眼模式是否打开
        /// </summary>
        private bool IsProtectedEye;
        /// <summary>
        /// 背景图片路径
        /// </summary>
        private string PictureFilePath;

        /// <summary>
        /// 护眼模式：背景图片随插件放在程序目录（影子复制时取原目录），订阅Excel事件
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ClsProtectEye(Microsoft.Office.Interop.Excel.Application application)
        {
            ExcelApplication = application;
            // CodeBase is a file URI, so it is wrapped in a Uri and LocalPath turns it into a
            // plain file-system path; that path's directory plus the picture name gives the file
            // the Set helpers look for.
            PictureFilePath = Path.Combine(Path.GetDirectoryName(new System.Uri(typeof(ClsProtectEye).Assembly.CodeBase).LocalPath), "ProtectEye.png");
            // The handlers stay subscribed; the IsProtectedEye flag, not subscribing or
            // unsubscribing, decides whether they do anything.
            ExcelApplication.WorkbookNewSheet += OnWorkbookNewSheet;
            ExcelApplication.WindowActivate += OnWindowActivate;
            ExcelApplication.WindowDeactivate += OnWindowDeactivate;
            ExcelApplication.SheetActivate += OnSheetActivate;
            ExcelApplication.SheetDeactivate += OnSheetDeactivate;
        }

        /// <summary>
        /// 护眼模式是否已经打开
        /// </summary>
        public bool IsOpen
        {
            get
            {
                return IsProtectedEye;
            }
        }

        /// <summary>
        /// 新建工作表事件，为新工作表设置背景
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnWorkbookNewSheet(Workbook workbook, object sheet)
        {
            // The sheet arrives as object, and only Worksheet instances get the picture. Requiring
            // ScreenUpdating to be on also keeps every handler idle while the helpers below, or
            // any other code, have switched it off.
            if (IsOpen && ExcelApplication.ScreenUpdating && sheet is Worksheet)
            {
                SetPictureBackgroundSheet((Worksheet)sheet);
            }
        }

        /// <summary>
        /// 窗口激活事件
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnWindowActivate(Workbook workbook, Window window)
        {
            // Activating a workbook window paints every worksheet in that workbook, not just the
            // visible one.
            if (IsOpen && ExcelApplication.ScreenUpdating)
            {
                SetPictureBackgroundWorkbook(workbook);
            }
        }

        /// <summary>
        /// 窗口取消激活事件
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnWindowDeactivate(Workbook workbook, Window window)
        {
            if (IsOpen && ExcelApplication.ScreenUpdating)
            {
                // Clearing the whole workbook on deactivation, paired with painting on activation,
                // leaves the picture only on the workbook in the active window.
                RemovePictureBackgroundWorkbook(workbook);
            }
        }

        /// <summary>
        /// 工作表激活事件，为活动工作表设置背景
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnSheetActivate(object sheet)
        {
            if (IsOpen && ExcelApplication.ScreenUpdating)
            {
                // The sheet argument is ignored and ActiveSheet is used instead.
                SetPictureBackgroundActiveSheet();
            }
        }

        /// <summary>
        /// 工作表取消激活事件，移除该工作表背景
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnSheetDeactivate(object sheet)
        {
            if (IsOpen && ExcelApplication.ScreenUpdating && sheet is Worksheet)
            {
                // Clearing the sheet being left while activation paints the new one makes
                // switching tabs move the picture from sheet to sheet.
                RemovePictureBackgroundSheet((Worksheet)sheet);
            }
        }

        /// <summary>
        /// 为活动工作表设置护眼模式背景
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void SetPictureBackgroundActiveSheet()
        {
            try
            {
                // Screen updating is off during the change and is switched back on in finally,
                // even when SetBackgroundPicture throws and the empty catch swallows it; a missing
                // picture file just leaves the sheet unchanged.
                ExcelApplication.ScreenUpdating = false;
                if (File.Exists(PictureFilePath))
                {
                    // ActiveSheet is loosely typed here, so this call is bound at run time.
                    ExcelApplication.ActiveSheet.SetBackgroundPicture(PictureFilePath);
                }
            }
            catch
            {
            }
            finally
            {
                ExcelApplication.ScreenUpdating = true;
            }
        }

        /// <summary>
        /// 为工作表设置护眼模式背景
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void SetPictureBackgroundSheet(Worksheet sheet)
        {
            try
            {
                ExcelApplication.ScreenUpdating = false;
                if (File.Exists(PictureFilePath))
                {
                    sheet.SetBackgroundPicture(PictureFilePath);
                }
            }
            catch
            {
            }
            finally
            {
                ExcelApplication.ScreenUpdating = true;
            }
        }

        /// <summary>
        /// 为工作簿的每个工作表设置护眼模式背景
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void SetPictureBackgroundWorkbook(Workbook workbook)
        {
            try
            {
                ExcelApplication.ScreenUpdating = false;
                if (File.Exists(PictureFilePath))
                {
                    // Only the Worksheets collection is walked, so chart sheets are skipped; an
                    // exception on one sheet ends the loop and leaves later sheets as they were.
                    foreach (Worksheet w in workbook.Worksheets)
                    {
                        w.SetBackgroundPicture(PictureFilePath);
                    }
                }
            }
            catch
            {
            }
            finally
            {
                ExcelApplication.ScreenUpdating = true;
            }
        }

        /// <summary>
        /// 为活动工作表移除护眼模式背景
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void RemovePictureBackgroundActiveSheet()
        {
            try
            {
                ExcelApplication.ActiveSheet.SetBackgroundPicture("");
            }
            catch { }
        }

        /// <summary>
        /// 为工作表移除护眼模式背景
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void RemovePictureBackgroundSheet(Worksheet sheet)
        {
            try
            {
                // Unlike the workbook variant, this does not touch ScreenUpdating; errors are
                // swallowed.
                sheet.SetBackgroundPicture("");
            }
            catch { }
        }

        /// <summary>
        /// 为工作簿移除护眼模式背景
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void RemovePictureBackgroundWorkbook(Workbook workbook)
        {
            try
            {
                ExcelApplication.ScreenUpdating = false;
                // Each worksheet is cleared in turn; as with setting, an exception stops the loop
                // at that sheet.
                foreach (Worksheet w in workbook.Worksheets)
                {
                    w.SetBackgroundPicture("");
                }
            }
            catch
            {
            }
            finally
            {
                ExcelApplication.ScreenUpdating = true;
            }
        }

        /// <summary>
        /// 加载护眼模式
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void LoadProtect()
        {
            Config.ClsThisAddinConfig addinConfig = new Config.ClsThisAddinConfig(ClsGetThisAddinInfo.PublicPath);
            // The entry is read from section "SetProtected", key "protected"; a missing entry
            // yields false, so eye-care starts off by default.
            IsProtectedEye = addinConfig.ReadConfig<bool>("SetProtected", "protected", false);
            if (IsProtectedEye)
            {
                // Only the active workbook is painted now; other workbooks get the picture when
                // their window is activated. With no workbook open, the null access throws inside
                // the helper's try and is swallowed.
                SetPictureBackgroundWorkbook(ExcelApplication.ActiveWorkbook);
            }
        }

        /// <summary>
        /// Asks for confirmation, then turns the flag on, paints the active workbook and stores
        /// "1". It returns false when the user picks No or anything throws, and true otherwise. The
        /// flag is set before the config write, so it stays on for this session even if the write
        /// throws and false is returned.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool OpenProtect()
        {
            try
            {
                if (MessageBox.Show("确定要开启护眼模式吗？\n图片路径：" + PictureFilePath + "\n重启程序后注销和安装Addin后恢复", "开启护眼模式", MessageBoxButtons.YesNo) == DialogResult.No)
                {
                    return false;
                }
                else
                {
                    IsProtectedEye = true;
                    SetPictureBackgroundWorkbook(ExcelApplication.ActiveWorkbook);
                    Config.ClsThisAddinConfig addinConfig = new Config.ClsThisAddinConfig(ClsGetThisAddinInfo.PublicPath);
                    addinConfig.WriteConfig("SetProtected", "protected", "1");
                    return true;
                }
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Clears the flag first so the event handlers stop acting, strips the picture from every
        /// open workbook, then stores "0". The per-workbook helper swallows its own errors, so
        /// false comes back only when enumerating workbooks or writing the config throws.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool CloseProtect()
        {
            try
            {
                IsProtectedEye = false;
                foreach (Workbook w in ExcelApplication.Workbooks)
                {
                    RemovePictureBackgroundWorkbook(w);
                }
                Config.ClsThisAddinConfig addinConfig = new Config.ClsThisAddinConfig(ClsGetThisAddinInfo.PublicPath);
                addinConfig.WriteConfig("SetProtected", "protected", "0");
                return true;
            }
            catch
            {
                return false;
            }
        }
    }
}
