/*
 * Declares the Worksheet members the add-in uses, type-equivalent to Excel's _Worksheet by GUID.
 * It covers cell access through Cells, get_Range and UsedRange, and reading or renaming the sheet
 * through Name.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Excel
{
    [ComImport]
    [Guid("000208D8-0000-0000-C000-000000000046")]
    [TypeIdentifier]
    public interface _Worksheet
    {
        // 获取Excel表格中全部的Cell
        Range Cells { [DispId(238)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        /// <summary>
        /// Cell1 may be an address string or a Range; when Cell2 is given, it marks the opposite
        /// corner.
        /// </summary>
        [DispId(197)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Range get_Range([In][MarshalAs(UnmanagedType.Struct)] object Cell1, [In][Optional][MarshalAs(UnmanagedType.Struct)] object Cell2);

        Range UsedRange { [LCIDConversion(0)] [DispId(412)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        string Name { [DispId(110)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(110)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] set; }
    }
}
