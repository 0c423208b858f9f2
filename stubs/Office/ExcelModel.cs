// Stand-in for Excel itself: a plain in-memory spreadsheet behind the object model's names (Excel.cs).
// It keeps workbooks, sheets, cell values, formulas (as text: it does not calculate them), number
// formats, colours, borders, comments, hyperlinks, shapes and window switches, and raises the events
// that the add-in subscribes to. Workbooks.Open reads CSV files; any other existing file opens as an
// empty book, as the stand-in can't read Excel's file formats.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.Excel
{
    public class ApplicationClass : Application
    {
        internal readonly WorkbooksClass books;
        internal WorkbookClass activeBook;

        public ApplicationClass()
        {
            books = new WorkbooksClass(this);
        }

        // The host's window handle, the edit mode of a cell and the answer preset in the range picker:
        // Excel's own state that the host (or a test) sets on the stand-in.
        public int Hwnd { get; set; }
        public bool EditMode { get; set; }
        public string InputBoxDefault { get; set; }
        public string UndoText { get; private set; }
        public event Action Quitted;

        public bool Ready => !EditMode;
        public bool Visible { get; set; } = true;
        /// <summary>
        /// DisplayAlerts, ScreenUpdating and the other switches are only stored: nothing here reads
        /// them, so no alert is shown and nothing is drawn either way.
        /// </summary>
        public bool DisplayAlerts { get; set; } = true;
        public bool DisplayFormulaBar { get; set; } = true;
        public bool DisplayScrollBars { get; set; } = true;
        public bool DisplayStatusBar { get; set; } = true;
        public bool ScreenUpdating { get; set; } = true;
        public XlCutCopyMode CutCopyMode { get; set; }
        public int DataEntryMode { get; set; } = -4146;
        /// <summary>
        /// A fixed value here; Excel reports its own version.
        /// </summary>
        public string Version => "16.0";
        public Workbooks Workbooks => books;
        public Workbook ActiveWorkbook => activeBook;
        /// <summary>
        /// The active book here; in Excel ThisWorkbook is the workbook holding the running code,
        /// which for an add-in is its own workbook, not the active one.
        /// </summary>
        public Workbook ThisWorkbook => activeBook;
        public Window ActiveWindow => activeBook?.window;
        public dynamic ActiveSheet => activeBook?.ActiveSheet;
        public object Selection => activeBook?.window.Selection;
        public Range ActiveCell => activeBook?.activeSheet.activeCell;
        public Names Names => activeBook?.Names;
        public AddIns AddIns { get; } = new AddInsClass();
        public WorksheetFunction WorksheetFunction { get; } = new WorksheetFunctionClass();

        public event AppEvents_SheetActivateEventHandler SheetActivate;
        public event AppEvents_SheetDeactivateEventHandler SheetDeactivate;
        public event AppEvents_WorkbookNewSheetEventHandler WorkbookNewSheet;
        public event AppEvents_WindowActivateEventHandler WindowActivate;
        public event AppEvents_WindowDeactivateEventHandler WindowDeactivate;
        public event AppEvents_SheetSelectionChangeEventHandler SheetSelectionChange;
        public event AppEvents_SheetChangeEventHandler SheetChange;
        public event AppEvents_WorkbookActivateEventHandler WorkbookActivate;

        internal void OnSheetActivate(WorksheetClass old, WorksheetClass sheet)
        {
            if (old != null) SheetDeactivate?.Invoke(old);
            SheetActivate?.Invoke(sheet);
        }

        internal void OnNewSheet(WorkbookClass book, WorksheetClass sheet) => WorkbookNewSheet?.Invoke(book, sheet);
        internal void OnSelectionChange(RangeClass target) => SheetSelectionChange?.Invoke(target.sheet, target);
        internal void OnChange(RangeClass target) => SheetChange?.Invoke(target.sheet, target);

        internal void Activate(WorkbookClass book)
        {
            if (book == activeBook) return;
            WorkbookClass old = activeBook;
            activeBook = book;
            if (old != null && books.list.Contains(old)) WindowDeactivate?.Invoke(old, old.window);
            if (book != null)
            {
                WorkbookActivate?.Invoke(book);
                WindowActivate?.Invoke(book, book.window);
            }
        }

        public object InputBox(string Prompt, [Optional] object Title, [Optional] object Default, [Optional] object Left, [Optional] object Top,
            [Optional] object HelpFile, [Optional] object HelpContextID, [Optional] object Type)
        {
            bool isRange = !Util.Missing(Type) && Convert.ToInt32(Type) == 8;
            string preset = !Util.Missing(Default) ? Convert.ToString(Default)
                : isRange ? InputBoxDefault ?? (Selection as RangeClass)?.get_Address() : "";
            string answer = InputPrompt.Ask(Prompt, Util.Missing(Title) ? "输入" : Convert.ToString(Title), preset);
            if (answer == null) return false;
            if (!isRange) return answer;
            // A reference that doesn't parse gives false here; Excel's range picker instead
            // reports the invalid reference and keeps asking.
            try
            {
                return Util.ParseRange(this, answer);
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Only keeps the text; the procedure is never run, while Excel puts it on its Undo
        /// command.
        /// </summary>
        public void OnUndo(string Text, string Procedure) => UndoText = Text;

        public object Run([Optional] object Macro, [Optional] object Arg1, [Optional] object Arg2, [Optional] object Arg3, [Optional] object Arg4, [Optional] object Arg5, [Optional] object Arg6, [Optional] object Arg7, [Optional] object Arg8, [Optional] object Arg9, [Optional] object Arg10, [Optional] object Arg11, [Optional] object Arg12, [Optional] object Arg13, [Optional] object Arg14, [Optional] object Arg15, [Optional] object Arg16, [Optional] object Arg17, [Optional] object Arg18, [Optional] object Arg19, [Optional] object Arg20, [Optional] object Arg21, [Optional] object Arg22, [Optional] object Arg23, [Optional] object Arg24, [Optional] object Arg25, [Optional] object Arg26, [Optional] object Arg27, [Optional] object Arg28, [Optional] object Arg29, [Optional] object Arg30)
        {
            // Never runs anything: every macro name throws here, where Excel runs the named macro
            // and returns its result.
            throw new COMException("Cannot run the macro '" + Macro + "'. The macro may not be available in this workbook.");
        }

        /// <summary>
        /// Only raises Quitted; Excel closes its workbooks (asking about unsaved changes while
        /// alerts are on) and exits.
        /// </summary>
        public void Quit() => Quitted?.Invoke();
    }

    public class AddInsClass : AddIns
    {
        public int Count => 0;
        public IEnumerator GetEnumerator() => new object[0].GetEnumerator();
    }

    public class WorkbooksClass : Workbooks
    {
        private readonly ApplicationClass app;
        internal readonly List<WorkbookClass> list = new List<WorkbookClass>();
        private int counter;

        internal WorkbooksClass(ApplicationClass app)
        {
            this.app = app;
        }

        public int Count => list.Count;

        public Workbook this[object Index] => Index is string name
            ? list.FirstOrDefault(b => string.Equals(b.Name, name, StringComparison.OrdinalIgnoreCase)) ?? throw new COMException("Subscript out of range")
            : list[Convert.ToInt32(Index) - 1];

        /// <summary>
        /// Template is ignored, so every new book is blank with one sheet; Excel can base it on a
        /// template file or a sheet type.
        /// </summary>
        public Workbook Add([Optional] object Template) => Open(new WorkbookClass(app, "Book" + ++counter, ""));

        public Workbook Open(string Filename)
        {
            string full = System.IO.Path.GetFullPath(Filename);
            if (!File.Exists(full)) throw new COMException("'" + Filename + "' could not be found.");
            // Opening the same file twice adds a second book here; Excel returns the workbook
            // already open.
            var book = new WorkbookClass(app, System.IO.Path.GetFileName(full), System.IO.Path.GetDirectoryName(full));
            if (full.EndsWith(".csv", StringComparison.OrdinalIgnoreCase))
            {
                book.sheets.list[0].name = System.IO.Path.GetFileNameWithoutExtension(full);
                int row = 0;
                // Each line becomes one row, so a quoted field spanning lines, which Excel reads
                // as one cell, splits over several rows here.
                foreach (string line in File.ReadAllLines(full))
                {
                    row++;
                    List<string> fields = Util.SplitCsv(line);
                    for (int col = 1; col <= fields.Count; col++)
                    {
                        if (fields[col - 1].Length > 0) book.sheets.list[0].Cell(row, col).Set(fields[col - 1]);
                    }
                }
            }
            return Open(book);
        }

        private Workbook Open(WorkbookClass book)
        {
            list.Add(book);
            app.Activate(book);
            return book;
        }

        public IEnumerator GetEnumerator() => list.ToList().GetEnumerator();
    }

    public class WorkbookClass : Workbook
    {
        private readonly ApplicationClass app;
        internal readonly SheetsClass sheets;
        internal readonly WindowClass window;
        internal WorksheetClass activeSheet;
        internal int sheetCounter;

        internal WorkbookClass(ApplicationClass app, string name, string path)
        {
            this.app = app;
            Name = name;
            Path = path;
            window = new WindowClass(this);
            sheets = new SheetsClass(this);
            activeSheet = sheets.NewSheet(0);
        }

        internal ApplicationClass App => app;
        public string Name { get; }
        public string Path { get; }
        public string FullName => Path.Length == 0 ? Name : System.IO.Path.Combine(Path, Name);
        public Sheets Sheets => sheets;
        public Sheets Worksheets => sheets;
        public Names Names { get; } = new NamesClass();
        /// <summary>
        /// Always the book's single window; Excel can open several windows on one workbook.
        /// </summary>
        public Windows Windows => new WindowsClass(window);
        public dynamic ActiveSheet => activeSheet;
        public Application Application => app;

        public void Activate() => app.Activate(this);

        /// <summary>
        /// SaveChanges is ignored: nothing is written or asked, where Excel saves (or prompts)
        /// before closing a changed book.
        /// </summary>
        public void Close([Optional] object SaveChanges)
        {
            app.books.list.Remove(this);
            if (app.activeBook == this) app.Activate(app.books.list.LastOrDefault());
        }
    }

    public class WindowsClass : Windows
    {
        private readonly WindowClass window;

        internal WindowsClass(WindowClass window)
        {
            this.window = window;
        }

        public int Count => 1;
        public Window this[object Index] => Convert.ToInt32(Index) == 1 ? window : throw new COMException("Subscript out of range");
        public IEnumerator GetEnumerator() => new[] { window }.GetEnumerator();
    }

    public class WindowClass : Window
    {
        private readonly WorkbookClass book;

        internal WindowClass(WorkbookClass book)
        {
            this.book = book;
        }

        public string Caption => book.Name;
        public bool DisplayFormulas { get; set; }
        public bool DisplayHorizontalScrollBar { get; set; } = true;
        public bool DisplayVerticalScrollBar { get; set; } = true;
        public bool DisplayWorkbookTabs { get; set; } = true;
        public bool DisplayGridlines { get; set; } = true;
        public bool DisplayHeadings { get; set; } = true;
        public bool DisplayZeros { get; set; } = true;
        public double Zoom { get; set; } = 100;
        public object Selection => book.activeSheet.selection;
        public void Activate() => book.Activate();
    }

    public class SheetsClass : Sheets
    {
        private readonly WorkbookClass book;
        internal readonly List<WorksheetClass> list = new List<WorksheetClass>();

        internal SheetsClass(WorkbookClass book)
        {
            this.book = book;
        }

        public int Count => list.Count;

        public dynamic this[object Index] => Index is string name
            ? list.FirstOrDefault(s => string.Equals(s.Name, name, StringComparison.OrdinalIgnoreCase)) ?? throw new COMException("Subscript out of range")
            : list[Convert.ToInt32(Index) - 1];

        internal WorksheetClass NewSheet(int position)
        {
            string name;
            do
            {
                name = "Sheet" + ++book.sheetCounter;
            }
            while (list.Any(s => string.Equals(s.Name, name, StringComparison.OrdinalIgnoreCase)));
            var sheet = new WorksheetClass(book, name);
            list.Insert(position, sheet);
            return sheet;
        }

        /// <summary>
        /// Type is ignored, so every added sheet is a worksheet; Excel can also add chart sheets.
        /// </summary>
        public dynamic Add([Optional] object Before, [Optional] object After, [Optional] object Count, [Optional] object Type)
        {
            int position = !Util.Missing(Before) ? list.IndexOf((WorksheetClass)Before)
                : !Util.Missing(After) ? list.IndexOf((WorksheetClass)After) + 1
                : list.IndexOf(book.activeSheet);
            int count = Util.Missing(Count) ? 1 : Convert.ToInt32(Count);
            WorksheetClass sheet = null;
            for (int i = 0; i < count; i++)
            {
                sheet = NewSheet(position + i);
                book.App.OnNewSheet(book, sheet);
            }
            sheet?.Activate();
            return sheet;
        }

        public IEnumerator GetEnumerator() => list.ToList().GetEnumerator();
    }

    internal class Cell
    {
        internal object Value;
        internal string Formula;
        internal string NumberFormat = "General";
        internal int? Fill;
        internal int? FontColor;
        internal bool Bold;
        internal int Borders;
        internal CommentClass Comment;
        internal HyperlinkClass Link;

        internal bool IsEmpty => Value == null && Formula == null;
        internal bool IsUsed => !IsEmpty || NumberFormat != "General" || Fill != null || FontColor != null || Bold || Borders != 0;

        // A value as Excel takes typed input: "=…" is a formula, a number is a number unless the cell is text.
        internal void Set(object value)
        {
            Formula = null;
            if (value is string s && s.StartsWith("=") && s.Length > 1)
            {
                Formula = s;
                Value = null;
                return;
            }
            // Only numbers are recognised in text: a date-like or TRUE/FALSE string stays text
            // here, while Excel turns it into a date or a boolean.
            if (value is string t && NumberFormat != "@" && double.TryParse(t, NumberStyles.Float, CultureInfo.InvariantCulture, out double d))
            {
                value = d;
            }
            else if (value is string p && p.StartsWith("'"))
            {
                value = p.Substring(1);
            }
            else if (value is int || value is long || value is float || value is decimal || value is short)
            {
                value = Convert.ToDouble(value);
            }
            else if (value is DateTime && NumberFormat == "General")
            {
                NumberFormat = "yyyy/m/d";
            }
            Value = value is string e && e.Length == 0 ? null : value;
        }

        internal Cell Copy() => (Cell)MemberwiseClone();
    }

    public class WorksheetClass : Worksheet
    {
        internal readonly WorkbookClass book;
        internal string name;
        internal readonly Dictionary<(int, int), Cell> cells = new Dictionary<(int, int), Cell>();
        internal readonly HashSet<int> hiddenRows = new HashSet<int>();
        internal readonly HashSet<int> hiddenColumns = new HashSet<int>();
        internal readonly List<Util.Rect> merges = new List<Util.Rect>();
        internal readonly ShapesClass shapes;
        internal object selection;
        internal RangeClass activeCell;

        internal WorksheetClass(WorkbookClass book, string name)
        {
            this.book = book;
            this.name = name;
            shapes = new ShapesClass(this);
            activeCell = new RangeClass(this, new Util.Rect(1, 1, 1, 1));
            selection = activeCell;
        }

        // The picture that SetBackgroundPicture put behind the sheet ("" for none).
        public string BackgroundPicture { get; private set; } = "";

        internal ApplicationClass App => book.App;

        public string Name
        {
            get => name;
            set
            {
                if (string.IsNullOrEmpty(value) || value.Length > 31 || value.IndexOfAny(new[] { ':', '\\', '/', '?', '*', '[', ']' }) >= 0
                    || book.sheets.list.Any(s => s != this && string.Equals(s.name, value, StringComparison.OrdinalIgnoreCase)))
                {
                    throw new COMException("That name is already taken or is not valid. Try a different one.");
                }
                name = value;
            }
        }

        public int Index => book.sheets.list.IndexOf(this) + 1;
        public Workbook Parent => book;
        public Range Cells => new RangeClass(this, Util.Rect.All);
        public Range Rows => new RangeClass(this, new[] { Util.Rect.All }, RangeMode.Rows);
        public Range Columns => new RangeClass(this, new[] { Util.Rect.All }, RangeMode.Columns);
        public Shapes Shapes => shapes;
        public Hyperlinks Hyperlinks => new HyperlinksClass(Cells);
        public Comments Comments => new CommentsClass(cells.Values.Where(c => c.Comment != null).Select(c => c.Comment).ToList());
        public bool DisplayPageBreaks { get; set; }

        public Range UsedRange
        {
            get
            {
                var used = cells.Where(kv => kv.Value.IsUsed).Select(kv => kv.Key).ToList();
                if (used.Count == 0) return new RangeClass(this, new Util.Rect(1, 1, 1, 1));
                return new RangeClass(this, new Util.Rect(used.Min(k => k.Item1), used.Min(k => k.Item2), used.Max(k => k.Item1), used.Max(k => k.Item2)));
            }
        }

        public Range get_Range(object Cell1, [Optional] object Cell2)
        {
            RangeClass first = Cell1 as RangeClass ?? (RangeClass)Util.ParseRange(this, Convert.ToString(Cell1));
            if (Util.Missing(Cell2)) return first;
            RangeClass second = Cell2 as RangeClass ?? (RangeClass)Util.ParseRange(this, Convert.ToString(Cell2));
            Util.Rect a = first.areas[0], b = second.areas[0];
            return new RangeClass(this, new Util.Rect(Math.Min(a.R1, b.R1), Math.Min(a.C1, b.C1), Math.Max(a.R2, b.R2), Math.Max(a.C2, b.C2)));
        }

        public void SetBackgroundPicture(string Filename)
        {
            if (!string.IsNullOrEmpty(Filename) && !File.Exists(Filename)) throw new COMException("Unable to set the background picture.");
            BackgroundPicture = Filename ?? "";
        }

        public void Activate()
        {
            WorksheetClass old = book.activeSheet;
            book.Activate();
            if (old == this) return;
            book.activeSheet = this;
            App.OnSheetActivate(old, this);
        }

        public void Delete()
        {
            // Deletes without asking; Excel asks for confirmation first while DisplayAlerts is on.
            if (book.sheets.list.Count == 1) throw new COMException("A workbook must contain at least one visible worksheet.");
            int index = book.sheets.list.IndexOf(this);
            book.sheets.list.Remove(this);
            if (book.activeSheet == this) book.sheets.list[Math.Max(0, index - 1)].Activate();
        }

        internal Cell Cell(int row, int col)
        {
            if (!cells.TryGetValue((row, col), out Cell cell)) cells[(row, col)] = cell = new Cell();
            return cell;
        }

        internal Cell Peek(int row, int col) => cells.TryGetValue((row, col), out Cell cell) ? cell : null;

        // Moves every cell through map (null drops it), as row and column deletion do.
        internal void Move(Func<int, int, (int, int)?> map)
        {
            var moved = new Dictionary<(int, int), Cell>();
            foreach (var kv in cells)
            {
                var to = map(kv.Key.Item1, kv.Key.Item2);
                if (to != null) moved[to.Value] = kv.Value;
                else if (kv.Value.Comment != null) shapes.list.Remove(kv.Value.Comment.shape);
            }
            cells.Clear();
            foreach (var kv in moved) cells[kv.Key] = kv.Value;
        }
    }

    public enum RangeMode { Cells, Rows, Columns }

    public class RangeClass : Range
    {
        internal readonly WorksheetClass sheet;
        internal readonly List<Util.Rect> areas;
        internal readonly RangeMode mode;

        internal RangeClass(WorksheetClass sheet, Util.Rect rect) : this(sheet, new[] { rect }, RangeMode.Cells)
        {
        }

        internal RangeClass(WorksheetClass sheet, IEnumerable<Util.Rect> areas, RangeMode mode)
        {
            this.sheet = sheet;
            this.areas = areas.ToList();
            this.mode = mode;
        }

        private Util.Rect First => areas[0];
        private IEnumerable<(int, int)> Positions => areas.SelectMany(a => a.Positions());
        private bool Single => areas.Count == 1 && First.R1 == First.R2 && First.C1 == First.C2;
        private Cell Peek() => sheet.Peek(First.R1, First.C1);
        internal bool Holds(int row, int col) => areas.Any(a => a.Contains(new Util.Rect(row, col, row, col)));
        private RangeClass With(Util.Rect rect, RangeMode m = RangeMode.Cells) => new RangeClass(sheet, new[] { rect }, m);

        public Application Application => sheet.App;
        public Worksheet Worksheet => sheet;
        public Range Cells => new RangeClass(sheet, areas, RangeMode.Cells);
        public Range Rows => new RangeClass(sheet, areas, RangeMode.Rows);
        public Range Columns => new RangeClass(sheet, areas, RangeMode.Columns);
        public Range EntireRow => new RangeClass(sheet, areas.Select(a => new Util.Rect(a.R1, 1, a.R2, Util.MaxCols)), RangeMode.Rows);
        public Range EntireColumn => new RangeClass(sheet, areas.Select(a => new Util.Rect(1, a.C1, Util.MaxRows, a.C2)), RangeMode.Columns);
        public Areas Areas => new AreasClass(areas.Select(a => With(a)).ToList());
        public int Row => First.R1;
        public int Column => First.C1;
        /// <summary>
        /// Positions use fixed sizes (48 points per column, 15 per row) and ignore hidden rows and
        /// columns; Excel uses each row's and column's real size, zero when hidden.
        /// </summary>
        public double Left => (First.C1 - 1) * Util.ColumnWidth;
        public double Top => (First.R1 - 1) * Util.RowHeight;
        public double Width => (First.C2 - First.C1 + 1) * Util.ColumnWidth;
        public double Height => (First.R2 - First.R1 + 1) * Util.RowHeight;

        /// <summary>
        /// Huge ranges clamp to int.MaxValue here (a whole sheet's 17,179,869,184 cells give
        /// 2,147,483,647); Excel's Count raises an overflow error instead, and CountLarge gives the
        /// full number.
        /// </summary>
        public int Count => (int)Math.Min(int.MaxValue, mode == RangeMode.Rows ? areas.Sum(a => (long)a.R2 - a.R1 + 1)
            : mode == RangeMode.Columns ? areas.Sum(a => (long)a.C2 - a.C1 + 1) : areas.Sum(a => a.Size));

        public Range this[[Optional] object RowIndex, [Optional] object ColumnIndex]
        {
            get
            {
                int i = Convert.ToInt32(RowIndex);
                if (!Util.Missing(ColumnIndex))
                {
                    int r = First.R1 + i - 1, c = First.C1 + Convert.ToInt32(ColumnIndex) - 1;
                    return With(new Util.Rect(r, c, r, c));
                }
                if (mode == RangeMode.Rows) return With(new Util.Rect(First.R1 + i - 1, First.C1, First.R1 + i - 1, First.C2), RangeMode.Rows);
                if (mode == RangeMode.Columns) return With(new Util.Rect(First.R1, First.C1 + i - 1, First.R2, First.C1 + i - 1), RangeMode.Columns);
                int width = First.C2 - First.C1 + 1;
                int row = First.R1 + (i - 1) / width, col = First.C1 + (i - 1) % width;
                return With(new Util.Rect(row, col, row, col));
            }
        }

        public IEnumerator GetEnumerator()
        {
            if (mode == RangeMode.Rows) return areas.SelectMany(a => Enumerable.Range(a.R1, a.R2 - a.R1 + 1).Select(r => With(new Util.Rect(r, a.C1, r, a.C2), RangeMode.Rows))).GetEnumerator();
            if (mode == RangeMode.Columns) return areas.SelectMany(a => Enumerable.Range(a.C1, a.C2 - a.C1 + 1).Select(c => With(new Util.Rect(a.R1, c, a.R2, c), RangeMode.Columns))).GetEnumerator();
            return Positions.Select(p => With(new Util.Rect(p.Item1, p.Item2, p.Item1, p.Item2))).GetEnumerator();
        }

        // One value for a cell, a 1-based array for a block, as Excel gives them.
        private object Read(Func<Cell, object> read)
        {
            if (Single) return read(Peek() ?? new Cell());
            var values = Array.CreateInstance(typeof(object), new[] { First.R2 - First.R1 + 1, First.C2 - First.C1 + 1 }, new[] { 1, 1 });
            foreach (var (r, c) in First.Positions()) values.SetValue(read(sheet.Peek(r, c) ?? new Cell()), r - First.R1 + 1, c - First.C1 + 1);
            return values;
        }

        private void Write(object value, Action<Cell, int, int, object> write)
        {
            if (value is Array array && array.Rank == 2)
            {
                int r0 = array.GetLowerBound(0), c0 = array.GetLowerBound(1);
                foreach (var (r, c) in First.Positions())
                {
                    int i = r - First.R1 + r0, j = c - First.C1 + c0;
                    if (i <= array.GetUpperBound(0) && j <= array.GetUpperBound(1)) write(sheet.Cell(r, c), r, c, array.GetValue(i, j));
                }
            }
            else
            {
                foreach (var (r, c) in Positions) write(sheet.Cell(r, c), r, c, value);
            }
            sheet.App.OnChange(this);
        }

        // A value common to every cell, else null (Excel's answer for mixed formats).
        private object Common(Func<Cell, object> read)
        {
            var values = Positions.Select(p => read(sheet.Peek(p.Item1, p.Item2) ?? new Cell())).Distinct().Take(2).ToList();
            return values.Count == 1 ? values[0] : null;
        }

        public dynamic Value
        {
            // A formula cell reads as null here because nothing is calculated; Excel returns the
            // formula's result.
            get => Read(c => c.Value);
            set => Write((object)value, (cell, r, c, v) => cell.Set(v));
        }

        public dynamic Value2
        {
            get => Read(c => c.Value is DateTime d ? d.ToOADate() : c.Value);
            set => Write((object)value, (cell, r, c, v) => cell.Set(v));
        }

        public dynamic Text => Common(c => ExcelFormat.Format(c.Value, c.NumberFormat));

        public dynamic Formula
        {
            get => Read(c => c.Formula ?? Util.Invariant(c.Value));
            set => Write((object)value, (cell, r, c, v) => cell.Set(v is string s && s.StartsWith("=") ? Util.ShiftFormula(s, r - First.R1, c - First.C1) : v));
        }

        public dynamic FormulaR1C1
        {
            get => Read(c => c.Formula == null ? Util.Invariant(c.Value) : Util.ToR1C1(c.Formula, First.R1, First.C1));
            set => Write((object)value, (cell, r, c, v) => cell.Set(v is string s && s.StartsWith("=") ? Util.FromR1C1(s, r, c) : v));
        }

        /// <summary>
        /// A mix of formula and plain cells gives false here; Excel returns null for a mixed range.
        /// </summary>
        public bool HasFormula => Positions.All(p => sheet.Peek(p.Item1, p.Item2)?.Formula != null);

        public dynamic NumberFormat
        {
            get => Common(c => c.NumberFormat);
            set => Write((object)value, (cell, r, c, v) => cell.NumberFormat = Convert.ToString(v));
        }

        public bool MergeCells
        {
            // A range only partly merged gives false here; Excel returns null.
            get => areas.All(a => sheet.merges.Any(m => m.Contains(a)) && a.Size > 1);
            set
            {
                sheet.merges.RemoveAll(m => areas.Any(a => a.Intersects(m)));
                // Merging keeps every cell's value here; Excel keeps only the upper-left one
                // (warning first while alerts are on).
                if (value) sheet.merges.AddRange(areas);
            }
        }

        public bool Hidden
        {
            get
            {
                if (mode == RangeMode.Rows) return areas.All(a => Enumerable.Range(a.R1, a.R2 - a.R1 + 1).All(sheet.hiddenRows.Contains));
                if (mode == RangeMode.Columns) return areas.All(a => Enumerable.Range(a.C1, a.C2 - a.C1 + 1).All(sheet.hiddenColumns.Contains));
                throw new COMException("Unable to get the Hidden property of the Range class");
            }
            set
            {
                if (mode == RangeMode.Cells) throw new COMException("Unable to set the Hidden property of the Range class");
                foreach (Util.Rect a in areas)
                {
                    var set = mode == RangeMode.Rows ? sheet.hiddenRows : sheet.hiddenColumns;
                    for (int i = mode == RangeMode.Rows ? a.R1 : a.C1; i <= (mode == RangeMode.Rows ? a.R2 : a.C2); i++)
                    {
                        if (value) set.Add(i); else set.Remove(i);
                    }
                }
            }
        }

        // 1 when the first row is all text over a second row that is not, as Excel guesses a list's header.
        public int ListHeaderRows
        {
            get
            {
                if (First.R2 == First.R1) return 0;
                var head = Enumerable.Range(First.C1, First.C2 - First.C1 + 1).Select(c => sheet.Peek(First.R1, c)?.Value).ToList();
                var next = Enumerable.Range(First.C1, First.C2 - First.C1 + 1).Select(c => sheet.Peek(First.R1 + 1, c)?.Value).ToList();
                return head.All(v => v is string) && next.Any(v => v != null && !(v is string)) ? 1 : 0;
            }
        }

        public Interior Interior => new InteriorClass(this);
        public Font Font => new FontClass(this);
        public Borders Borders => new BordersClass(this);
        public Comment Comment => Peek()?.Comment;
        public Hyperlinks Hyperlinks => new HyperlinksClass(this);

        internal IEnumerable<Cell> CellsToWrite => Positions.Select(p => sheet.Cell(p.Item1, p.Item2));
        internal object CommonOf(Func<Cell, object> read) => Common(read);

        public Range Precedents
        {
            get
            {
                var found = new List<Util.Rect>();
                var todo = new Queue<(int, int)>(Positions.Where(p => sheet.Peek(p.Item1, p.Item2)?.Formula != null));
                var seen = new HashSet<(int, int)>();
                while (todo.Count > 0)
                {
                    var p = todo.Dequeue();
                    if (!seen.Add(p)) continue;
                    string formula = sheet.Peek(p.Item1, p.Item2)?.Formula;
                    if (formula == null) continue;
                    foreach (Util.Rect rect in Util.References(formula))
                    {
                        Util.Rect clipped = rect.Clip(((RangeClass)sheet.UsedRange).First);
                        found.Add(rect.R2 == Util.MaxRows ? clipped : rect);
                        foreach (var q in (rect.R2 == Util.MaxRows ? clipped : rect).Positions()) todo.Enqueue(q);
                    }
                }
                if (found.Count == 0) throw new COMException("No cells were found.");
                return new RangeClass(sheet, found.Distinct(), RangeMode.Cells);
            }
        }

        public Range get_Resize([Optional] object RowSize, [Optional] object ColumnSize)
        {
            int rows = Util.Missing(RowSize) ? First.R2 - First.R1 + 1 : Convert.ToInt32(RowSize);
            int cols = Util.Missing(ColumnSize) ? First.C2 - First.C1 + 1 : Convert.ToInt32(ColumnSize);
            return With(new Util.Rect(First.R1, First.C1, First.R1 + rows - 1, First.C1 + cols - 1));
        }

        public Range get_Offset([Optional] object RowOffset, [Optional] object ColumnOffset)
        {
            int r = Util.Missing(RowOffset) ? 0 : Convert.ToInt32(RowOffset), c = Util.Missing(ColumnOffset) ? 0 : Convert.ToInt32(ColumnOffset);
            return new RangeClass(sheet, areas.Select(a => new Util.Rect(a.R1 + r, a.C1 + c, a.R2 + r, a.C2 + c)), mode);
        }

        /// <summary>
        /// RelativeTo is ignored and R1C1 addresses always use absolute numbers, where Excel writes
        /// relative parts such as R[1]C[2] when RowAbsolute or ColumnAbsolute is false.
        /// </summary>
        public string get_Address([Optional] object RowAbsolute, [Optional] object ColumnAbsolute, [Optional] XlReferenceStyle ReferenceStyle, [Optional] object External, [Optional] object RelativeTo)
        {
            bool rowAbs = Util.Missing(RowAbsolute) || Convert.ToBoolean(RowAbsolute), colAbs = Util.Missing(ColumnAbsolute) || Convert.ToBoolean(ColumnAbsolute);
            string address = string.Join(",", areas.Select(a => a.Address(rowAbs, colAbs, ReferenceStyle)));
            return !Util.Missing(External) && Convert.ToBoolean(External) ? "[" + sheet.book.Name + "]" + sheet.Name + "!" + address : address;
        }

        /// <summary>
        /// Value, which in Excel narrows constants and formulas to numbers, text, logicals or
        /// errors, is ignored; and each found cell is its own area here, where Excel joins
        /// neighbours into blocks.
        /// </summary>
        public Range SpecialCells(XlCellType Type, [Optional] object Value)
        {
            Util.Rect used = ((RangeClass)sheet.UsedRange).First;
            if (Type == XlCellType.xlCellTypeLastCell) return With(new Util.Rect(used.R2, used.C2, used.R2, used.C2));
            Func<int, int, bool> test;
            switch (Type)
            {
                case XlCellType.xlCellTypeConstants: test = (r, c) => sheet.Peek(r, c)?.Value != null && sheet.Peek(r, c).Formula == null; break;
                case XlCellType.xlCellTypeFormulas: test = (r, c) => sheet.Peek(r, c)?.Formula != null; break;
                case XlCellType.xlCellTypeBlanks: test = (r, c) => sheet.Peek(r, c)?.IsEmpty ?? true; break;
                case XlCellType.xlCellTypeComments: test = (r, c) => sheet.Peek(r, c)?.Comment != null; break;
                default: test = (r, c) => !sheet.hiddenRows.Contains(r) && !sheet.hiddenColumns.Contains(c); break;
            }
            var found = areas.SelectMany(a => a.Clip(used).Positions()).Where(p => test(p.Item1, p.Item2)).ToList();
            if (found.Count == 0) throw new COMException("No cells were found.");
            return new RangeClass(sheet, found.Select(p => new Util.Rect(p.Item1, p.Item2, p.Item1, p.Item2)), RangeMode.Cells);
        }

        // Repeats this range over the destination; formulas move their relative references as they go.
        public object AutoFill(Range Destination, XlAutoFillType Type = XlAutoFillType.xlFillDefault)
        {
            // Type is ignored and values are only repeated, so 1, 2 fills on as 1, 2 rather than
            // Excel's series 3, 4; no SheetChange is raised, unlike Excel.
            Util.Rect source = First, dest = ((RangeClass)Destination).First;
            int h = source.R2 - source.R1 + 1, w = source.C2 - source.C1 + 1;
            foreach (var (r, c) in dest.Positions())
            {
                if (source.Contains(new Util.Rect(r, c, r, c))) continue;
                int sr = source.R1 + Util.Mod(r - source.R1, h), sc = source.C1 + Util.Mod(c - source.C1, w);
                Cell from = sheet.Peek(sr, sc) ?? new Cell();
                Cell to = from.Copy();
                to.Comment = null;
                to.Link = null;
                if (from.Formula != null) to.Formula = Util.ShiftFormula(from.Formula, r - sr, c - sc);
                sheet.cells[(r, c)] = to;
            }
            return true;
        }

        public object Select()
        {
            // Selects on any sheet; Excel fails unless the range's sheet is the active one.
            sheet.selection = this;
            if (!Holds(sheet.activeCell.Row, sheet.activeCell.Column)) sheet.activeCell = With(new Util.Rect(First.R1, First.C1, First.R1, First.C1));
            sheet.App.OnSelectionChange(this);
            return true;
        }

        public object Activate()
        {
            sheet.activeCell = With(new Util.Rect(First.R1, First.C1, First.R1, First.C1));
            if (!(sheet.selection is RangeClass current) || !current.Holds(First.R1, First.C1)) sheet.selection = sheet.activeCell;
            return true;
        }

        // Whole rows and columns go with their cells; other cells shift up (or left).
        public object Delete([Optional] object Shift)
        {
            // Shifts up unless xlShiftToLeft is given, while with Shift omitted Excel picks the
            // direction from the range's shape; merges and shapes stay put here, whereas Excel
            // moves them with the cells.
            foreach (Util.Rect a in areas.OrderByDescending(a => mode == RangeMode.Columns ? a.C1 : a.R1))
            {
                bool rows = mode == RangeMode.Rows || (mode == RangeMode.Cells && a.C1 == 1 && a.C2 == Util.MaxCols);
                bool cols = mode == RangeMode.Columns || (mode == RangeMode.Cells && a.R1 == 1 && a.R2 == Util.MaxRows);
                bool left = !Util.Missing(Shift) && Convert.ToInt32(Shift) == (int)XlDeleteShiftDirection.xlShiftToLeft;
                int h = a.R2 - a.R1 + 1, w = a.C2 - a.C1 + 1;
                sheet.Move((r, c) =>
                {
                    bool inRows = r >= a.R1 && r <= a.R2, inCols = c >= a.C1 && c <= a.C2;
                    if (rows) return inRows ? ((int, int)?)null : r > a.R2 ? (r - h, c) : (r, c);
                    if (cols || left) return inRows && inCols || cols && inCols ? ((int, int)?)null : (cols || inRows) && c > a.C2 ? (r, c - w) : (r, c);
                    return inRows && inCols ? ((int, int)?)null : inCols && r > a.R2 ? (r - h, c) : (r, c);
                });
                if (rows) Util.Renumber(sheet.hiddenRows, a.R1, a.R2);
                if (cols) Util.Renumber(sheet.hiddenColumns, a.C1, a.C2);
            }
            sheet.App.OnChange(this);
            return true;
        }

        public object Clear()
        {
            // No SheetChange is raised here; Excel's Clear raises one.
            ClearComments();
            foreach (var p in Positions.ToList()) sheet.cells.Remove(p);
            return true;
        }

        public object ClearContents()
        {
            foreach (var p in Positions) if (sheet.Peek(p.Item1, p.Item2) is Cell cell) { cell.Value = null; cell.Formula = null; }
            sheet.App.OnChange(this);
            return true;
        }

        public object ClearFormats()
        {
            foreach (var p in Positions)
            {
                if (sheet.Peek(p.Item1, p.Item2) is Cell cell)
                {
                    cell.NumberFormat = "General";
                    cell.Fill = cell.FontColor = null;
                    cell.Bold = false;
                    cell.Borders = 0;
                }
            }
            return true;
        }

        public object ClearComments()
        {
            foreach (var p in Positions) sheet.Peek(p.Item1, p.Item2)?.Comment?.Delete();
            return true;
        }

        public Comment AddComment([Optional] object Text)
        {
            Cell cell = sheet.Cell(First.R1, First.C1);
            if (cell.Comment != null) throw new COMException("Application-defined or object-defined error");
            cell.Comment = new CommentClass(this, Util.Missing(Text) ? "" : Convert.ToString(Text));
            return cell.Comment;
        }
    }

    public class AreasClass : Areas
    {
        private readonly List<RangeClass> areas;

        internal AreasClass(List<RangeClass> areas)
        {
            this.areas = areas;
        }

        public int Count => areas.Count;
        public Range this[int Index] => areas[Index - 1];
        public IEnumerator GetEnumerator() => areas.GetEnumerator();
    }

    public class InteriorClass : Interior
    {
        private readonly RangeClass range;

        internal InteriorClass(RangeClass range)
        {
            this.range = range;
        }

        // 16777215 (white) where a cell has no fill, as Excel reports it.
        public dynamic Color
        {
            get => range.CommonOf(c => (double)(c.Fill ?? 16777215));
            set { foreach (Cell cell in range.CellsToWrite) cell.Fill = Convert.ToInt32(value); }
        }

        public dynamic ColorIndex
        {
            // Any fill reads as 0 here rather than Excel's palette index, and only xlNone is acted
            // on: other indexes change nothing.
            get => range.CommonOf(c => c.Fill == null ? (int)Constants.xlNone : 0);
            set { if (Convert.ToInt32(value) == (int)Constants.xlNone) foreach (Cell cell in range.CellsToWrite) cell.Fill = null; }
        }
    }

    public class FontClass : Font
    {
        private readonly RangeClass range;

        internal FontClass(RangeClass range)
        {
            this.range = range;
        }

        public dynamic Color
        {
            get => range.CommonOf(c => (double)(c.FontColor ?? 0));
            set { foreach (Cell cell in range.CellsToWrite) cell.FontColor = Convert.ToInt32(value); }
        }

        public dynamic Bold
        {
            get => range.CommonOf(c => c.Bold);
            set { foreach (Cell cell in range.CellsToWrite) cell.Bold = Convert.ToBoolean(value); }
        }
    }

    public class BordersClass : Borders
    {
        private readonly RangeClass range;

        internal BordersClass(RangeClass range)
        {
            this.range = range;
        }

        public Border this[XlBordersIndex Index] => new BorderClass(range, Index);

        public dynamic LineStyle
        {
            get => new BorderClass(range, null).LineStyle;
            set => new BorderClass(range, null).LineStyle = value;
        }

        public IEnumerator GetEnumerator() => new[] { XlBordersIndex.xlEdgeLeft, XlBordersIndex.xlEdgeTop, XlBordersIndex.xlEdgeBottom, XlBordersIndex.xlEdgeRight }
            .Select(i => (Border)this[i]).GetEnumerator();
    }

    // A cell keeps its edges as bits (left 1, top 2, bottom 4, right 8); an index picks the edges of the range it names.
    public class BorderClass : Border
    {
        private readonly RangeClass range;
        private readonly XlBordersIndex? index;

        internal BorderClass(RangeClass range, XlBordersIndex? index)
        {
            this.range = range;
            this.index = index;
        }

        private IEnumerable<(Cell, int)> Edges()
        {
            Util.Rect a = range.areas[0];
            foreach (var (r, c) in range.areas.SelectMany(x => x.Positions()))
            {
                int bits;
                switch (index)
                {
                    case XlBordersIndex.xlEdgeLeft: bits = c == a.C1 ? 1 : 0; break;
                    case XlBordersIndex.xlEdgeTop: bits = r == a.R1 ? 2 : 0; break;
                    case XlBordersIndex.xlEdgeBottom: bits = r == a.R2 ? 4 : 0; break;
                    case XlBordersIndex.xlEdgeRight: bits = c == a.C2 ? 8 : 0; break;
                    case XlBordersIndex.xlInsideHorizontal: bits = r < a.R2 ? 4 : 0; break;
                    case XlBordersIndex.xlInsideVertical: bits = c < a.C2 ? 8 : 0; break;
                    default: bits = 15; break;
                }
                if (bits != 0) yield return (range.sheet.Cell(r, c), bits);
            }
        }

        public dynamic LineStyle
        {
            get
            {
                var states = Edges().Select(e => (e.Item1.Borders & e.Item2) == e.Item2).Distinct().ToList();
                return states.Count != 1 ? null : (object)(int)(states[0] ? XlLineStyle.xlContinuous : XlLineStyle.xlLineStyleNone);
            }
            set
            {
                bool on = Convert.ToInt32(value) != (int)XlLineStyle.xlLineStyleNone;
                foreach (var (cell, bits) in Edges().ToList()) cell.Borders = on ? cell.Borders | bits : cell.Borders & ~bits;
            }
        }
    }

    public class CommentClass : Comment
    {
        private string text;
        internal readonly ShapeClass shape;

        internal CommentClass(RangeClass cell, string text)
        {
            this.text = text;
            shape = cell.sheet.shapes.Add(MsoShapeType.msoComment, MsoAutoShapeType.msoShapeRectangle, (float)cell.Left + 50, (float)cell.Top, 100, 60);
            shape.comment = this;
            shape.cell = (cell.Row, cell.Column);
        }

        public Shape Shape => shape;

        public string Text([Optional] object Text, [Optional] object Start, [Optional] object Overwrite)
        {
            // Start and Overwrite are ignored, so a new Text replaces the whole comment; Excel can
            // insert it at Start.
            if (!Util.Missing(Text)) text = Convert.ToString(Text);
            return text;
        }

        public void Delete() => shape.Delete();
    }

    public class CommentsClass : Comments
    {
        private readonly List<CommentClass> comments;

        internal CommentsClass(List<CommentClass> comments)
        {
            this.comments = comments;
        }

        public int Count => comments.Count;
        public IEnumerator GetEnumerator() => comments.GetEnumerator();
    }

    public class HyperlinksClass : Hyperlinks
    {
        private readonly RangeClass range;

        internal HyperlinksClass(Range range)
        {
            this.range = (RangeClass)range;
        }

        private List<HyperlinkClass> Links => range.sheet.cells.Where(kv => kv.Value.Link != null && range.Holds(kv.Key.Item1, kv.Key.Item2))
            .OrderBy(kv => kv.Key).Select(kv => kv.Value.Link).ToList();

        public int Count => Links.Count;
        public Hyperlink this[object Index] => Links[Convert.ToInt32(Index) - 1];

        // Excel shows the address in an empty cell.
        public object Add(object Anchor, string Address, [Optional] object SubAddress, [Optional] object ScreenTip, [Optional] object TextToDisplay)
        {
            // ScreenTip is ignored, and Anchor must be a range here; Excel also takes a shape.
            var anchor = (RangeClass)Anchor;
            string sub = Util.Missing(SubAddress) ? "" : Convert.ToString(SubAddress);
            var link = new HyperlinkClass(anchor, Address ?? "", sub);
            Cell cell = anchor.sheet.Cell(anchor.Row, anchor.Column);
            cell.Link = link;
            if (!Util.Missing(TextToDisplay)) cell.Set(Convert.ToString(TextToDisplay));
            else if (cell.IsEmpty) cell.Value = link.Address.Length > 0 ? link.Address : link.SubAddress;
            return link;
        }

        public void Delete()
        {
            foreach (Cell cell in range.sheet.cells.Values.Where(c => Links.Contains(c.Link)).ToList()) cell.Link = null;
        }

        public IEnumerator GetEnumerator() => Links.GetEnumerator();
    }

    public class HyperlinkClass : Hyperlink
    {
        internal HyperlinkClass(RangeClass range, string address, string subAddress)
        {
            Range = range;
            Address = address;
            SubAddress = subAddress;
        }

        public string Address { get; }
        public string SubAddress { get; }
        public Range Range { get; }
    }

    public class NamesClass : Names
    {
        private readonly List<NameClass> names = new List<NameClass>();

        public int Count => names.Count;

        public Name Add([Optional] object Name, [Optional] object RefersTo)
        {
            // The sheet name is never quoted, so a sheet called My sheet gives =My sheet!$A$1
            // where Excel writes ='My sheet'!$A$1; and a name replaces only an exact-case match,
            // though Excel ignores case in names.
            var name = new NameClass(Convert.ToString(Name), RefersTo is RangeClass r ? "=" + r.sheet.Name + "!" + r.get_Address() : Convert.ToString(RefersTo));
            names.RemoveAll(n => n.Name == name.Name);
            names.Add(name);
            return name;
        }

        public IEnumerator GetEnumerator() => names.ToList().GetEnumerator();
    }

    public class NameClass : Name
    {
        internal NameClass(string name, string refersTo)
        {
            Name = name;
            RefersTo = refersTo;
        }

        public string Name { get; }
        public string RefersTo { get; }
    }

    public class ShapesClass : Shapes
    {
        private readonly WorksheetClass sheet;
        internal readonly List<ShapeClass> list = new List<ShapeClass>();
        private int counter;

        internal ShapesClass(WorksheetClass sheet)
        {
            this.sheet = sheet;
        }

        public int Count => list.Count;

        // Excel enumerates the live collection by position: a shape deleted meanwhile moves the later ones up.
        public IEnumerator GetEnumerator()
        {
            for (int i = 0; i < list.Count; i++) yield return list[i];
        }

        internal ShapeClass Add(MsoShapeType type, MsoAutoShapeType autoType, float left, float top, float width, float height,
            XlFormControl formType = (XlFormControl)(-1), string progId = "")
        {
            var shape = new ShapeClass(sheet, type, autoType, formType, progId)
            {
                Name = type.ToString().Substring(3) + " " + ++counter, Left = left, Top = top, Width = width, Height = height
            };
            list.Add(shape);
            return shape;
        }

        private static float F(object value, float otherwise) => Util.Missing(value) ? otherwise : Convert.ToSingle(value);

        public Shape AddShape(MsoAutoShapeType Type, float Left, float Top, float Width, float Height) => Add(MsoShapeType.msoAutoShape, Type, Left, Top, Width, Height);
        public Shape AddLine(float BeginX, float BeginY, float EndX, float EndY) => Add(MsoShapeType.msoLine, MsoAutoShapeType.msoShapeMixed, BeginX, BeginY, EndX - BeginX, EndY - BeginY);
        public Shape AddTextbox(MsoTextOrientation Orientation, float Left, float Top, float Width, float Height) => Add(MsoShapeType.msoTextBox, MsoAutoShapeType.msoShapeRectangle, Left, Top, Width, Height);

        public Shape AddPicture(string Filename, MsoTriState LinkToFile, MsoTriState SaveWithDocument, float Left, float Top, float Width, float Height)
        {
            if (!File.Exists(Filename)) throw new COMException("The specified file wasn't found.");
            return Add(MsoShapeType.msoPicture, MsoAutoShapeType.msoShapeRectangle, Left, Top, Width, Height);
        }

        public Shape AddChart([Optional] object XlChartType, [Optional] object Left, [Optional] object Top, [Optional] object Width, [Optional] object Height)
            => Add(MsoShapeType.msoChart, MsoAutoShapeType.msoShapeRectangle, F(Left, 0), F(Top, 0), F(Width, 360), F(Height, 216));

        public Shape AddFormControl(XlFormControl Type, int Left, int Top, int Width, int Height)
            => Add(MsoShapeType.msoFormControl, MsoAutoShapeType.msoShapeMixed, Left, Top, Width, Height, Type);

        // Forms.* classes are ActiveX controls; any other class is an embedded object.
        public Shape AddOLEObject([Optional] object ClassType, [Optional] object Filename, [Optional] object Link, [Optional] object DisplayAsIcon, [Optional] object IconFileName, [Optional] object IconIndex, [Optional] object IconLabel, [Optional] object Left, [Optional] object Top, [Optional] object Width, [Optional] object Height)
        {
            string progId = Util.Missing(ClassType) ? "Package" : Convert.ToString(ClassType);
            var type = progId.StartsWith("Forms.") ? MsoShapeType.msoOLEControlObject : MsoShapeType.msoEmbeddedOLEObject;
            return Add(type, MsoAutoShapeType.msoShapeRectangle, F(Left, 0), F(Top, 0), F(Width, 72), F(Height, 24), progId: progId);
        }
    }

    public class ShapeClass : Shape, OLEFormat
    {
        private readonly WorksheetClass sheet;
        internal CommentClass comment;
        internal (int, int) cell;

        internal ShapeClass(WorksheetClass sheet, MsoShapeType type, MsoAutoShapeType autoType, XlFormControl formType, string progId)
        {
            this.sheet = sheet;
            Type = type;
            AutoShapeType = autoType;
            formControlType = formType;
            progID = progId;
        }

        private readonly XlFormControl formControlType;
        public string Name { get; set; }
        public MsoShapeType Type { get; }
        public MsoAutoShapeType AutoShapeType { get; }
        public float Left { get; set; }
        public float Top { get; set; }
        public float Width { get; set; }
        public float Height { get; set; }
        public string progID { get; }

        public XlFormControl FormControlType => Type == MsoShapeType.msoFormControl ? formControlType : throw new COMException("Unable to get the FormControlType property");
        public OLEFormat OLEFormat => Type == MsoShapeType.msoOLEControlObject || Type == MsoShapeType.msoEmbeddedOLEObject ? this : throw new COMException("Unable to get the OLEFormat property");

        public Range TopLeftCell
        {
            get
            {
                int row = (int)(Top / Util.RowHeight) + 1, col = (int)(Left / Util.ColumnWidth) + 1;
                return new RangeClass(sheet, new Util.Rect(row, col, row, col));
            }
        }

        public object Select([Optional] object Replace)
        {
            // Replace is ignored and the shape always replaces the selection; Excel with Replace
            // false adds it to the selection.
            sheet.selection = Type == MsoShapeType.msoChart ? new ChartObjectClass(sheet)
                : AutoShapeType == MsoAutoShapeType.msoShapeRectangle && Type == MsoShapeType.msoAutoShape ? new RectangleClass() : (object)this;
            return true;
        }

        public void Delete()
        {
            sheet.shapes.list.Remove(this);
            if (comment != null && sheet.Peek(cell.Item1, cell.Item2) is Cell owner) owner.Comment = null;
        }
    }

    public class RectangleClass : Rectangle
    {
    }

    public class ChartObjectClass : ChartObject
    {
        private readonly WorksheetClass sheet;

        internal ChartObjectClass(WorksheetClass sheet)
        {
            this.sheet = sheet;
        }

        public object Activate()
        {
            sheet.selection = new ChartAreaClass();
            return true;
        }
    }

    public class ChartAreaClass : ChartArea
    {
    }

    public class WorksheetFunctionClass : WorksheetFunction
    {
        public string Text(object Arg1, string Arg2) => ExcelFormat.Format(Arg1, Arg2);
    }

    // Addresses, references and formulas in A1 and R1C1 notation.
    public static class Util
    {
        public const int MaxRows = 1048576, MaxCols = 16384;
        public const double ColumnWidth = 48, RowHeight = 15;

        public struct Rect
        {
            public readonly int R1, C1, R2, C2;

            public Rect(int r1, int c1, int r2, int c2)
            {
                if (r1 < 1 || c1 < 1 || r2 > MaxRows || c2 > MaxCols || r2 < r1 || c2 < c1) throw new COMException("Application-defined or object-defined error");
                R1 = r1; C1 = c1; R2 = r2; C2 = c2;
            }

            public static Rect All => new Rect(1, 1, MaxRows, MaxCols);
            public long Size => (long)(R2 - R1 + 1) * (C2 - C1 + 1);
            public bool Contains(Rect o) => o.R1 >= R1 && o.R2 <= R2 && o.C1 >= C1 && o.C2 <= C2;
            public bool Intersects(Rect o) => o.R1 <= R2 && o.R2 >= R1 && o.C1 <= C2 && o.C2 >= C1;
            public Rect Clip(Rect o) => Intersects(o) ? new Rect(Math.Max(R1, o.R1), Math.Max(C1, o.C1), Math.Min(R2, o.R2), Math.Min(C2, o.C2)) : new Rect(1, 1, 1, 1);

            public IEnumerable<(int, int)> Positions()
            {
                for (int r = R1; r <= R2; r++)
                    for (int c = C1; c <= C2; c++)
                        yield return (r, c);
            }

            public string Address(bool rowAbs, bool colAbs, XlReferenceStyle style)
            {
                string rp = rowAbs ? "$" : "", cp = colAbs ? "$" : "";
                if (style == XlReferenceStyle.xlR1C1)
                {
                    return R1 == R2 && C1 == C2 ? "R" + R1 + "C" + C1 : "R" + R1 + "C" + C1 + ":R" + R2 + "C" + C2;
                }
                if (R1 == 1 && R2 == MaxRows) return cp + ColumnName(C1) + ":" + cp + ColumnName(C2);
                if (C1 == 1 && C2 == MaxCols) return rp + R1 + ":" + rp + R2;
                string first = cp + ColumnName(C1) + rp + R1;
                return R1 == R2 && C1 == C2 ? first : first + ":" + cp + ColumnName(C2) + rp + R2;
            }
        }

        public static bool Missing(object value) => value == null || value is Missing;

        public static int Mod(int a, int b) => ((a % b) + b) % b;

        public static string Invariant(object value) => value is DateTime d ? d.ToString("M/d/yyyy", CultureInfo.InvariantCulture) : Convert.ToString(value, CultureInfo.InvariantCulture) ?? "";

        public static string ColumnName(int col)
        {
            string name = "";
            for (; col > 0; col = (col - 1) / 26) name = (char)('A' + (col - 1) % 26) + name;
            return name;
        }

        public static int ColumnNumber(string name) => name.ToUpperInvariant().Aggregate(0, (n, ch) => n * 26 + ch - 'A' + 1);

        internal static void Renumber(HashSet<int> set, int first, int last)
        {
            var kept = set.Where(i => i < first || i > last).Select(i => i > last ? i - (last - first + 1) : i).ToList();
            set.Clear();
            set.UnionWith(kept);
        }

        private const string Ref = @"(\$?)([A-Za-z]{1,3})(\$?)(\d+)";
        private static readonly System.Text.RegularExpressions.Regex RefPattern =
            new System.Text.RegularExpressions.Regex(@"(?<![A-Za-z0-9_.\]!""])" + Ref + @"(?![A-Za-z0-9_(!])");
        private static readonly System.Text.RegularExpressions.Regex RangePattern =
            new System.Text.RegularExpressions.Regex(@"(?<![A-Za-z0-9_.\]!""])(" + Ref + "(?::" + Ref + @")?|\$?([A-Za-z]{1,3}):\$?([A-Za-z]{1,3}))(?![A-Za-z0-9_(!])");

        // Each string of a formula stays; refs outside them go through map.
        private static string OutsideStrings(string formula, Func<string, string> map)
        {
            string[] parts = formula.Split('"');
            for (int i = 0; i < parts.Length; i += 2) parts[i] = map(parts[i]);
            return string.Join("\"", parts);
        }

        public static string ShiftFormula(string formula, int rows, int cols) => OutsideStrings(formula, part => RefPattern.Replace(part, m =>
            m.Groups[1].Value + (m.Groups[1].Value == "$" ? m.Groups[2].Value : ColumnName(ColumnNumber(m.Groups[2].Value) + cols))
            + m.Groups[3].Value + (m.Groups[3].Value == "$" ? m.Groups[4].Value : (int.Parse(m.Groups[4].Value) + rows).ToString())));

        public static string FromR1C1(string formula, int row, int col) => OutsideStrings(formula, part =>
            System.Text.RegularExpressions.Regex.Replace(part, @"(?<![A-Za-z_])R(\[-?\d+\]|\d+)?C(\[-?\d+\]|\d+)?(?![A-Za-z_(])", m =>
            {
                string Part(string g, int at, Func<int, string> name)
                {
                    if (g.Length == 0) return name(at);
                    return g.StartsWith("[") ? name(at + int.Parse(g.Trim('[', ']'))) : "$" + name(int.Parse(g));
                }
                return Part(m.Groups[2].Value, col, ColumnName) + Part(m.Groups[1].Value, row, r => r.ToString());
            }));

        public static string ToR1C1(string formula, int row, int col) => OutsideStrings(formula, part => RefPattern.Replace(part, m =>
        {
            int r = int.Parse(m.Groups[4].Value), c = ColumnNumber(m.Groups[2].Value);
            string rp = m.Groups[3].Value == "$" ? "R" + r : r == row ? "R" : "R[" + (r - row) + "]";
            string cp = m.Groups[1].Value == "$" ? "C" + c : c == col ? "C" : "C[" + (c - col) + "]";
            return rp + cp;
        }));

        // The rectangles a formula refers to on its own sheet.
        public static IEnumerable<Rect> References(string formula)
        {
            var found = new List<Rect>();
            OutsideStrings(formula, part =>
            {
                foreach (System.Text.RegularExpressions.Match m in RangePattern.Matches(part))
                {
                    if (m.Groups[10].Success)
                    {
                        int a = ColumnNumber(m.Groups[10].Value), b = ColumnNumber(m.Groups[11].Value);
                        found.Add(new Rect(1, Math.Min(a, b), MaxRows, Math.Max(a, b)));
                        continue;
                    }
                    int r1 = int.Parse(m.Groups[5].Value), c1 = ColumnNumber(m.Groups[3].Value);
                    int r2 = m.Groups[9].Success ? int.Parse(m.Groups[9].Value) : r1, c2 = m.Groups[7].Success ? ColumnNumber(m.Groups[7].Value) : c1;
                    found.Add(new Rect(Math.Min(r1, r2), Math.Min(c1, c2), Math.Max(r1, r2), Math.Max(c1, c2)));
                }
                return part;
            });
            return found;
        }

        // "A1", "$A$1:$B$3", "A:B", "2:4", "A1,C3" and a "Sheet!" (or "'My sheet'!") in front.
        public static Range ParseRange(object where, string address)
        {
            WorksheetClass sheet = where as WorksheetClass ?? (where as ApplicationClass)?.activeBook?.activeSheet;
            address = address.Trim().TrimStart('=');
            int bang = address.LastIndexOf('!');
            if (bang > 0)
            {
                string name = address.Substring(0, bang).Trim('\'');
                sheet = sheet.book.sheets.list.First(s => string.Equals(s.Name, name, StringComparison.OrdinalIgnoreCase));
                address = address.Substring(bang + 1);
            }
            var rects = new List<Rect>();
            foreach (string area in address.Replace("$", "").Split(','))
            {
                string[] ends = area.Trim().Split(':');
                var m1 = System.Text.RegularExpressions.Regex.Match(ends[0], @"^([A-Za-z]{0,3})(\d*)$");
                var m2 = System.Text.RegularExpressions.Regex.Match(ends[ends.Length - 1], @"^([A-Za-z]{0,3})(\d*)$");
                if (!m1.Success || !m2.Success || ends.Length > 2 || ends[0].Length == 0) throw new COMException("Invalid reference: " + address);
                int c1 = m1.Groups[1].Length > 0 ? ColumnNumber(m1.Groups[1].Value) : 1, c2 = m2.Groups[1].Length > 0 ? ColumnNumber(m2.Groups[1].Value) : MaxCols;
                int r1 = m1.Groups[2].Length > 0 ? int.Parse(m1.Groups[2].Value) : 1, r2 = m2.Groups[2].Length > 0 ? int.Parse(m2.Groups[2].Value) : MaxRows;
                if (ends.Length == 1 && (m1.Groups[1].Length == 0 || m1.Groups[2].Length == 0)) throw new COMException("Invalid reference: " + address);
                rects.Add(new Rect(Math.Min(r1, r2), Math.Min(c1, c2), Math.Max(r1, r2), Math.Max(c1, c2)));
            }
            return new RangeClass(sheet, rects, RangeMode.Cells);
        }

        public static List<string> SplitCsv(string line)
        {
            var fields = new List<string>();
            var field = new System.Text.StringBuilder();
            bool quoted = false;
            for (int i = 0; i < line.Length; i++)
            {
                char ch = line[i];
                if (quoted && ch == '"' && i + 1 < line.Length && line[i + 1] == '"') { field.Append('"'); i++; }
                else if (ch == '"') quoted = !quoted;
                else if (ch == ',' && !quoted) { fields.Add(field.ToString()); field.Clear(); }
                else field.Append(ch);
            }
            fields.Add(field.ToString());
            return fields;
        }
    }
}
