/*
 * Wraps a native window handle, passed as an int, as an IWin32Window so that forms can be shown
 * owned by that window, either modeless or modal.
 */
namespace DorreRen
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    /// <summary>
    /// 把 Excel 主窗口的句柄包装成窗体的所有者，使插件窗体显示在 Excel 之上。
    /// </summary>
    public class ClsWinWrap : IWin32Window
    {
        private readonly IntPtr handle;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ClsWinWrap(int hwnd)
        {
            this.handle = new IntPtr(hwnd);
        }

        public IntPtr Handle
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.handle;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Show(Form form)
        {
            // A zero handle means there is no owner window, so the form is shown unowned rather
            // than attached to an invalid handle.
            form.Show(this.handle == IntPtr.Zero ? null : this);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DialogResult ShowDialog(Form form)
        {
            return form.ShowDialog(this.handle == IntPtr.Zero ? null : this);
        }
    }
}
