/*
 * Declares the part of Excel's Application COM interface that the add-in uses, so that calls reach
 * the running Excel object. Each member carries its dispatch ID. LCIDConversion marks methods
 * whose unmanaged form takes an extra locale argument at the given position, which the runtime
 * fills in. Object-typed parameters and results are marshaled as VARIANTs.
 */
using System;
using System.Runtime.InteropServices;
using System.Reflection;

namespace Microsoft.Office.Interop.Excel
{
    /// <summary>
    /// ComImport with this GUID, together with TypeIdentifier, makes this interface type-equivalent
    /// to Excel's own _Application, so the GUID must not change.
    /// </summary>
    [ComImport]
    [DefaultMember("_Default")]
    [TypeIdentifier]
    [Guid("000208D5-0000-0000-C000-000000000046")]
    public interface _Application
    {
        Window ActiveWindow { [DispId(759)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        Workbook ActiveWorkbook { [DispId(308)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        /// <summary>
        /// Typed dynamic and marshaled as IDispatch because the active sheet may be a worksheet or
        /// a chart, so its members are resolved at run time.
        /// </summary>
        dynamic ActiveSheet { [DispId(307)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        AddIns AddIns { [DispId(549)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        Names Names { [DispId(442)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        /// <summary>
        /// Runs the macro named by Macro with up to thirty optional positional arguments. Omitted
        /// arguments are sent as missing VARIANTs, and the macro's return value comes back as an
        /// object.
        /// </summary>
        [DispId(259)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object Run([In][Optional][MarshalAs(UnmanagedType.Struct)] object Macro, [In][Optional][MarshalAs(UnmanagedType.Struct)] object Arg1, [In][Optional][MarshalAs(UnmanagedType.Struct)] object Arg2, [In][Optional][MarshalAs(UnmanagedType.Struct)] object Arg3, [In][Optional][MarshalAs(UnmanagedType.Struct)] object Arg4, [In][Optional][MarshalAs(UnmanagedType.Struct)] object Arg5, [In][Optional][MarshalAs(UnmanagedType.Struct)] object Arg6, [In][Optional][MarshalAs(UnmanagedType.Struct)] object Arg7, [In][Optional][MarshalAs(UnmanagedType.Struct)] object Arg8, [In][Optional][MarshalAs(UnmanagedType.Struct)] object Arg9, [In][Optional][MarshalAs(UnmanagedType.Struct)] object Arg10, [In][Optional][MarshalAs(UnmanagedType.Struct)] object Arg11, [In][Optional][MarshalAs(UnmanagedType.Struct)] object Arg12, [In][Optional][MarshalAs(UnmanagedType.Struct)] object Arg13, [In][Optional][MarshalAs(UnmanagedType.Struct)] object Arg14, [In][Optional][MarshalAs(UnmanagedType.Struct)] object Arg15, [In][Optional][MarshalAs(UnmanagedType.Struct)] object Arg16, [In][Optional][MarshalAs(UnmanagedType.Struct)] object Arg17, [In][Optional][MarshalAs(UnmanagedType.Struct)] object Arg18, [In][Optional][MarshalAs(UnmanagedType.Struct)] object Arg19, [In][Optional][MarshalAs(UnmanagedType.Struct)] object Arg20, [In][Optional][MarshalAs(UnmanagedType.Struct)] object Arg21, [In][Optional][MarshalAs(UnmanagedType.Struct)] object Arg22, [In][Optional][MarshalAs(UnmanagedType.Struct)] object Arg23, [In][Optional][MarshalAs(UnmanagedType.Struct)] object Arg24, [In][Optional][MarshalAs(UnmanagedType.Struct)] object Arg25, [In][Optional][MarshalAs(UnmanagedType.Struct)] object Arg26, [In][Optional][MarshalAs(UnmanagedType.Struct)] object Arg27, [In][Optional][MarshalAs(UnmanagedType.Struct)] object Arg28, [In][Optional][MarshalAs(UnmanagedType.Struct)] object Arg29, [In][Optional][MarshalAs(UnmanagedType.Struct)] object Arg30);

        /// <summary>
        /// Returned as a bare IDispatch object because the selection may be a range, a shape or a
        /// chart element, so callers must check its type before using it.
        /// </summary>
        object Selection { [DispId(147)] [LCIDConversion(0)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        Workbooks Workbooks { [DispId(572)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        XlCutCopyMode CutCopyMode { [LCIDConversion(0)] [DispId(330)] get; [LCIDConversion(0)] [DispId(330)] [param: In] set; }

        int DataEntryMode { [LCIDConversion(0)] [DispId(331)] get; [DispId(331)] [LCIDConversion(0)] [param: In] set; }

        bool DisplayAlerts { [DispId(343)] [LCIDConversion(0)] get; [LCIDConversion(0)] [DispId(343)] [param: In] set; }

        bool DisplayFormulaBar { [DispId(344)] [LCIDConversion(0)] get; [DispId(344)] [LCIDConversion(0)] [param: In] set; }

        bool DisplayScrollBars { [DispId(346)] [LCIDConversion(0)] get; [DispId(346)] [LCIDConversion(0)] [param: In] set; }

        /// <summary>
        /// LCIDConversion(8) puts the locale ID after all eight declared parameters. Every argument
        /// after Prompt may be omitted.
        /// </summary>
        [DispId(357)]
        [LCIDConversion(8)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object InputBox([In][MarshalAs(UnmanagedType.BStr)] string Prompt, [In][Optional][MarshalAs(UnmanagedType.Struct)] object Title, [In][Optional][MarshalAs(UnmanagedType.Struct)] object Default, [In][Optional][MarshalAs(UnmanagedType.Struct)] object Left, [In][Optional][MarshalAs(UnmanagedType.Struct)] object Top, [In][Optional][MarshalAs(UnmanagedType.Struct)] object HelpFile, [In][Optional][MarshalAs(UnmanagedType.Struct)] object HelpContextID, [In][Optional][MarshalAs(UnmanagedType.Struct)] object Type);

        /// <summary>
        /// Sets the Undo text and the procedure Excel runs when the user undoes; the locale ID
        /// follows both strings.
        /// </summary>
        [LCIDConversion(2)]
        [DispId(770)]
        void OnUndo([In][MarshalAs(UnmanagedType.BStr)] string Text, [In][MarshalAs(UnmanagedType.BStr)] string Procedure);

        /// <summary>
        /// Has a setter, so callers can turn redraw off; it stays off until set back to true.
        /// </summary>
        bool ScreenUpdating { [DispId(382)] [LCIDConversion(0)] get; [LCIDConversion(0)] [DispId(382)] [param: In] set; }

        string Version { [DispId(392)] [LCIDConversion(0)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        /// <summary>
        /// Handle of the Excel main window as an int, for use where a native parent window is
        /// needed.
        /// </summary>
        int Hwnd { [DispId(1950)] get; }
    }
}
