// Stand-in for Excel's object model (Microsoft.Office.Interop.Excel): the interfaces and enums that
// the add-in calls, with only the members it uses. Excel itself can't run here; ExcelModel.cs keeps
// the workbooks in memory behind these names. _Application and _Worksheet are the project's own
// embedded copies (GlobalObject/src/GOAddin), compiled here as the base interfaces.
using System.Collections;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Excel
{
    // The embedded copies carry [TypeIdentifier], which would make the compiler look for them in a primary
    // interop assembly; here they are the definitions themselves, so the name binds to this plain marker.
    [System.AttributeUsage(System.AttributeTargets.Interface)]
    internal sealed class TypeIdentifierAttribute : System.Attribute
    {
    }

    public delegate void AppEvents_SheetActivateEventHandler(object Sh);
    public delegate void AppEvents_SheetDeactivateEventHandler(object Sh);
    public delegate void AppEvents_WorkbookNewSheetEventHandler(Workbook Wb, object Sh);
    public delegate void AppEvents_WindowActivateEventHandler(Workbook Wb, Window Wn);
    public delegate void AppEvents_WindowDeactivateEventHandler(Workbook Wb, Window Wn);
    public delegate void AppEvents_SheetSelectionChangeEventHandler(object Sh, Range Target);
    public delegate void AppEvents_SheetChangeEventHandler(object Sh, Range Target);
    public delegate void AppEvents_WorkbookActivateEventHandler(Workbook Wb);

    public interface Application : _Application
    {
        bool Visible { get; set; }
        bool DisplayStatusBar { get; set; }
        Workbook ThisWorkbook { get; }
        Range ActiveCell { get; }
        WorksheetFunction WorksheetFunction { get; }
        bool Ready { get; }
        void Quit();
        event AppEvents_SheetActivateEventHandler SheetActivate;
        event AppEvents_SheetDeactivateEventHandler SheetDeactivate;
        event AppEvents_WorkbookNewSheetEventHandler WorkbookNewSheet;
        event AppEvents_WindowActivateEventHandler WindowActivate;
        event AppEvents_WindowDeactivateEventHandler WindowDeactivate;
        event AppEvents_SheetSelectionChangeEventHandler SheetSelectionChange;
        event AppEvents_SheetChangeEventHandler SheetChange;
        event AppEvents_WorkbookActivateEventHandler WorkbookActivate;
    }

    public interface AddIns : IEnumerable
    {
        int Count { get; }
    }

    public interface Workbooks : IEnumerable
    {
        int Count { get; }
        Workbook this[object Index] { get; }
        Workbook Add([Optional] object Template);
        /// <summary>
        /// Excel's Workbooks.Open also takes fourteen optional arguments after Filename
        /// (UpdateLinks, ReadOnly, Password and others); this stub declares Filename only, so a
        /// call passing any of them won't compile here.
        /// </summary>
        Workbook Open(string Filename);
    }

    public interface Workbook
    {
        string Name { get; }
        string FullName { get; }
        string Path { get; }
        Sheets Sheets { get; }
        Sheets Worksheets { get; }
        Names Names { get; }
        Windows Windows { get; }
        dynamic ActiveSheet { get; }
        Application Application { get; }
        void Activate();
        /// <summary>
        /// Excel's Close also takes Filename and RouteWorkbook after SaveChanges; only SaveChanges
        /// is declared here.
        /// </summary>
        void Close([Optional] object SaveChanges);
    }

    public interface Windows : IEnumerable
    {
        int Count { get; }
        Window this[object Index] { get; }
    }

    public interface Window
    {
        string Caption { get; }
        bool DisplayFormulas { get; set; }
        bool DisplayHorizontalScrollBar { get; set; }
        bool DisplayVerticalScrollBar { get; set; }
        bool DisplayWorkbookTabs { get; set; }
        bool DisplayGridlines { get; set; }
        bool DisplayHeadings { get; set; }
        bool DisplayZeros { get; set; }
        double Zoom { get; set; }
        object Selection { get; }
        void Activate();
    }

    public interface Sheets : IEnumerable
    {
        int Count { get; }
        dynamic this[object Index] { get; }
        dynamic Add([Optional] object Before, [Optional] object After, [Optional] object Count, [Optional] object Type);
    }

    public interface Worksheet : _Worksheet
    {
        int Index { get; }
        Workbook Parent { get; }
        Range Rows { get; }
        Range Columns { get; }
        Shapes Shapes { get; }
        Hyperlinks Hyperlinks { get; }
        Comments Comments { get; }
        bool DisplayPageBreaks { get; set; }
        void SetBackgroundPicture(string Filename);
        void Activate();
        void Delete();
    }

    public interface Range : IEnumerable
    {
        Application Application { get; }
        Worksheet Worksheet { get; }
        Range this[[Optional] object RowIndex, [Optional] object ColumnIndex] { get; }
        Range Cells { get; }
        Range Rows { get; }
        Range Columns { get; }
        Range EntireRow { get; }
        Range EntireColumn { get; }
        Areas Areas { get; }
        int Count { get; }
        int Row { get; }
        int Column { get; }
        double Left { get; }
        double Top { get; }
        double Width { get; }
        double Height { get; }
        dynamic Value { get; set; }
        dynamic Value2 { get; set; }
        dynamic Text { get; }
        dynamic Formula { get; set; }
        dynamic FormulaR1C1 { get; set; }
        bool HasFormula { get; }
        dynamic NumberFormat { get; set; }
        bool MergeCells { get; set; }
        bool Hidden { get; set; }
        int ListHeaderRows { get; }
        Interior Interior { get; }
        Font Font { get; }
        Borders Borders { get; }
        Comment Comment { get; }
        Hyperlinks Hyperlinks { get; }
        Range Precedents { get; }
        Range get_Resize([Optional] object RowSize, [Optional] object ColumnSize);
        Range get_Offset([Optional] object RowOffset, [Optional] object ColumnOffset);
        string get_Address([Optional] object RowAbsolute, [Optional] object ColumnAbsolute, [Optional] XlReferenceStyle ReferenceStyle, [Optional] object External, [Optional] object RelativeTo);
        Range SpecialCells(XlCellType Type, [Optional] object Value);
        object AutoFill(Range Destination, XlAutoFillType Type = XlAutoFillType.xlFillDefault);
        object Select();
        object Activate();
        object Delete([Optional] object Shift);
        object Clear();
        object ClearContents();
        object ClearFormats();
        object ClearComments();
        Comment AddComment([Optional] object Text);
    }

    public interface Areas : IEnumerable
    {
        int Count { get; }
        Range this[int Index] { get; }
    }

    public interface Interior
    {
        dynamic Color { get; set; }
        dynamic ColorIndex { get; set; }
    }

    public interface Font
    {
        dynamic Color { get; set; }
        dynamic Bold { get; set; }
    }

    public interface Borders : IEnumerable
    {
        Border this[XlBordersIndex Index] { get; }
        dynamic LineStyle { get; set; }
    }

    public interface Border
    {
        dynamic LineStyle { get; set; }
    }

    public interface Comment
    {
        string Text([Optional] object Text, [Optional] object Start, [Optional] object Overwrite);
        Shape Shape { get; }
        void Delete();
    }

    public interface Comments : IEnumerable
    {
        int Count { get; }
    }

    public interface Hyperlinks : IEnumerable
    {
        int Count { get; }
        Hyperlink this[object Index] { get; }
        object Add(object Anchor, string Address, [Optional] object SubAddress, [Optional] object ScreenTip, [Optional] object TextToDisplay);
        void Delete();
    }

    public interface Hyperlink
    {
        string Address { get; }
        string SubAddress { get; }
        Range Range { get; }
    }

    public interface Names : IEnumerable
    {
        int Count { get; }
        /// <summary>
        /// Excel's Names.Add takes nine more optional arguments (Visible, MacroType, ShortcutKey,
        /// Category and the local and R1C1 forms); this stub declares the first two only.
        /// </summary>
        Name Add([Optional] object Name, [Optional] object RefersTo);
    }

    public interface Name
    {
        string Name { get; }
        string RefersTo { get; }
    }

    public interface Shapes : IEnumerable
    {
        int Count { get; }
        Shape AddShape(Microsoft.Office.Core.MsoAutoShapeType Type, float Left, float Top, float Width, float Height);
        Shape AddLine(float BeginX, float BeginY, float EndX, float EndY);
        Shape AddTextbox(Microsoft.Office.Core.MsoTextOrientation Orientation, float Left, float Top, float Width, float Height);
        Shape AddPicture(string Filename, Microsoft.Office.Core.MsoTriState LinkToFile, Microsoft.Office.Core.MsoTriState SaveWithDocument, float Left, float Top, float Width, float Height);
        Shape AddChart([Optional] object XlChartType, [Optional] object Left, [Optional] object Top, [Optional] object Width, [Optional] object Height);
        Shape AddFormControl(XlFormControl Type, int Left, int Top, int Width, int Height);
        Shape AddOLEObject([Optional] object ClassType, [Optional] object Filename, [Optional] object Link, [Optional] object DisplayAsIcon, [Optional] object IconFileName, [Optional] object IconIndex, [Optional] object IconLabel, [Optional] object Left, [Optional] object Top, [Optional] object Width, [Optional] object Height);
    }

    public interface Shape
    {
        string Name { get; set; }
        Microsoft.Office.Core.MsoShapeType Type { get; }
        Microsoft.Office.Core.MsoAutoShapeType AutoShapeType { get; }
        XlFormControl FormControlType { get; }
        OLEFormat OLEFormat { get; }
        float Left { get; set; }
        float Top { get; set; }
        float Width { get; set; }
        float Height { get; set; }
        Range TopLeftCell { get; }
        object Select([Optional] object Replace);
        void Delete();
    }

    public interface OLEFormat
    {
        string progID { get; }
    }

    public interface WorksheetFunction
    {
        string Text(object Arg1, string Arg2);
    }

    public interface Rectangle { }

    public interface ChartObject
    {
        object Activate();
    }

    public interface ChartArea { }

    public enum XlCutCopyMode { xlCopy = 1, xlCut = 2 }

    public enum XlReferenceStyle { xlA1 = 1, xlR1C1 = -4150 }

    /// <summary>
    /// Excel's XlCellType has more members than these six, such as xlCellTypeAllFormatConditions
    /// and xlCellTypeSameValidation.
    /// </summary>
    public enum XlCellType
    {
        xlCellTypeBlanks = 4, xlCellTypeConstants = 2, xlCellTypeFormulas = -4123, xlCellTypeLastCell = 11,
        xlCellTypeComments = -4144, xlCellTypeVisible = 12
    }

    public enum XlAutoFillType { xlFillDefault = 0, xlFillCopy = 1 }

    public enum XlDeleteShiftDirection { xlShiftToLeft = -4159, xlShiftUp = -4162 }

    public enum XlFormControl
    {
        xlButtonControl = 0, xlCheckBox = 1, xlDropDown = 2, xlEditBox = 3, xlGroupBox = 4, xlLabel = 5,
        xlListBox = 6, xlOptionButton = 7, xlScrollBar = 8, xlSpinner = 9
    }

    public enum XlBordersIndex
    {
        xlEdgeLeft = 7, xlEdgeTop = 8, xlEdgeBottom = 9, xlEdgeRight = 10, xlInsideVertical = 11, xlInsideHorizontal = 12
    }

    public enum XlLineStyle { xlContinuous = 1, xlLineStyleNone = -4142 }

    public enum Constants { xlNone = -4142, xlAutomatic = -4105 }
}
