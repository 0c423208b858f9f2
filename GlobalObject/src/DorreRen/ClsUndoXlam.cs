/*
 * Groups several helpers. ClsUndoXlam locates the undo add-in file and fills formulas into a
 * rectangle of its scratch worksheet. ClsRangeRect carries that rectangle as a top-left row and
 * column plus row and column counts. ClsColorChange fades a control's background colour to a
 * target colour on a background thread. ClsErrorReport writes text to a per-instance report file
 * under a subfolder of a given path and can open that file.
 */
namespace DorreRen
{
    using Microsoft.Office.Interop.Excel;
    using System;
    using System.IO;
    using System.Runtime.CompilerServices;
    using System.Threading;
    using GlobalObject;

    public partial class ClsUndoXlam
    {
        public const string strAddinName = "ValteTroforExcelUndo";

        public const string strUndoXlamName = "ValteTroforExcelUndo.xlam";

        private Microsoft.Office.Interop.Excel.Application app;

        public Microsoft.Office.Interop.Excel.Application App
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.app;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.app = value;
            }
        }

        /// <summary>
        /// Full path of the add-in file: the add-in folder from ClsGetThisAddinInfo.Path joined
        /// with a file name from StringTable.
        /// </summary>
        public static string strUndoFullPath
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return Path.Combine(ClsGetThisAddinInfo.Path, StringTable.Get(98));
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsExistUndoXlam()
        {
            return File.Exists(strUndoFullPath);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ClsUndoXlam(Microsoft.Office.Interop.Excel.Application application)
        {
            this.App = application;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void TempSheetFillFormula(string strFormulaR1C1, ClsRangeRect rngRect)
        {
            Microsoft.Office.Interop.Excel.Range range = ((Microsoft.Office.Interop.Excel.Worksheet)this.GetTempSheet()).Cells[rngRect.X, rngRect.Y];
            range.FormulaR1C1 = strFormulaR1C1;
            if (rngRect.Cols > 1)
            {
                Microsoft.Office.Interop.Excel.Range range2 = ((Microsoft.Office.Interop.Excel.Worksheet)this.GetTempSheet()).Cells[rngRect.X, rngRect.Y + rngRect.Cols - 1];
                range2 = ((Microsoft.Office.Interop.Excel._Worksheet)this.GetTempSheet()).get_Range(range, range2);
                range.AutoFill(range2, XlAutoFillType.xlFillDefault);
                // range now covers the whole first row, so the next fill copies every column
                // downward, not just the first.
                range = range2;
            }
            if (rngRect.Rows > 1)
            {
                // This column index covers both cases: when Cols is 1 it equals Y, and only the
                // first column is filled down.
                Microsoft.Office.Interop.Excel.Range range3 = ((Microsoft.Office.Interop.Excel.Worksheet)this.GetTempSheet()).Cells[rngRect.X + rngRect.Rows - 1, rngRect.Y + rngRect.Cols - 1];
                range3 = ((Microsoft.Office.Interop.Excel._Worksheet)this.GetTempSheet()).get_Range(range, range3);
                range.AutoFill(range3, XlAutoFillType.xlFillDefault);
            }
        }
    }

    /// <summary>
    /// A cell rectangle in worksheet coordinates. X is the top row and Y the left column, both
    /// 1-based as in Cells; Rows and Cols give the size.
    /// </summary>
    public class ClsRangeRect
    {
        private int x;

        private int y;

        private int rows;

        private int cols;

        public int X
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.x;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.x = value;
            }
        }

        public int Y
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.y;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.y = value;
            }
        }

        public int Rows
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.rows;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.rows = value;
            }
        }

        public int Cols
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.cols;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.cols = value;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ClsRangeRect()
        {
            // All zero, so the values must be set before ToRange, since Cells needs indices of at
            // least 1.
            this.X = 0;
            this.Y = 0;
            this.Rows = 0;
            this.Cols = 0;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ClsRangeRect(int x, int y, int rows, int cols)
        {
            this.X = x;
            this.Y = y;
            this.Rows = rows;
            this.Cols = cols;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ClsRangeRect(Microsoft.Office.Interop.Excel.Range rng)
        {
            // Takes the top-left cell of rng and its row and column counts, the inverse of
            // ToRange.
            this.X = rng.Row;
            this.Y = rng.Column;
            this.Rows = rng.Rows.Count;
            this.Cols = rng.Columns.Count;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Microsoft.Office.Interop.Excel.Range ToRange(Microsoft.Office.Interop.Excel.Worksheet sht)
        {
            Microsoft.Office.Interop.Excel.Range range = sht.Cells[this.X, this.Y];
            // The bottom-right cell is offset by size minus one: X=2 with Rows=3 ends at row 4.
            Microsoft.Office.Interop.Excel.Range range2 = sht.Cells[(this.X + this.Rows) - 1, (this.Y + this.Cols) - 1];
            return ((Microsoft.Office.Interop.Excel._Worksheet)sht).get_Range(range, range2);
        }
    }

    public class ClsColorChange
    {
        /// <summary>
        /// Fades ctr.BackColor toward newColor by one unit per channel per step, with one step
        /// every 10 ms. The step count is the largest channel difference, and a channel stops
        /// moving once it reaches its target. Example: (0,100,200) to (50,100,180) takes 50 steps,
        /// about half a second; red rises each step, green stays, and blue falls for the first 20
        /// steps.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ColorChange(System.Windows.Forms.Control ctr, System.Drawing.Color newColor)
        {
            System.Drawing.Color oldColor = ctr.BackColor;
            int oldR = oldColor.R;
            int oldG = oldColor.G;
            int oldB = oldColor.B;
            int newR = newColor.R;
            int newG = newColor.G;
            int newB = newColor.B;
            int diffR = Math.Abs(newR - oldR);
            int diffG = Math.Abs(newG - oldG);
            int diffB = Math.Abs(newB - oldB);
            int dirR = Math.Sign(newR - oldR);
            int dirG = Math.Sign(newG - oldG);
            int dirB = Math.Sign(newB - oldB);
            int max = Math.Max(Math.Max(diffR, diffG), diffB);
            // The loop updates the captured oldR, oldG and oldB. ctr.Invoke runs the colour set on
            // the control's UI thread and waits for it, so each step paints the values just
            // computed.
            Thread thread = new Thread(() =>
            {
                for (int i = 1; i <= max; i++)
                {
                    while (!ctr.InvokeRequired)
                    {
                    }
                    if (newR != oldR)
                    {
                        oldR += dirR;
                    }
                    if (newG != oldG)
                    {
                        oldG += dirG;
                    }
                    if (newB != oldB)
                    {
                        oldB += dirB;
                    }
                    ctr.Invoke(new Action(() => ctr.BackColor = System.Drawing.Color.FromArgb(oldR, oldG, oldB)));
                    Thread.Sleep(10);
                }
            });
            // Background thread, so a fade still running does not keep the process alive at exit.
            thread.IsBackground = true;
            thread.Start();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ClsColorChange()
        {
        }
    }

    /// <summary>
    /// Each instance owns one report file, named once at construction from a time stamp; every
    /// later Append writes to that same file.
    /// </summary>
    public class ClsErrorReport
    {
        private string name;

        private string reportPath;

        public string ReportPath
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.reportPath;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.reportPath = value;
            }
        }

        /// <summary>
        /// Reports live in a fixed subfolder of ReportPath.
        /// </summary>
        public string DirectoryName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return Path.Combine(this.ReportPath, StringTable.Get(426));
            }
        }

        public string Name
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.name;
            }
        }

        public string FullName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return Path.Combine(this.DirectoryName, this.Name);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ClsErrorReport(string path)
        {
            this.name = "";
            this.ReportPath = path;
            this.InitReportFile();
            // The one-argument constructor still appends, writing an empty line, so the file
            // exists right after construction.
            this.Append("");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ClsErrorReport(string path, string strErrText)
        {
            this.name = "";
            this.ReportPath = path;
            this.InitReportFile();
            this.Append(strErrText);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitReportFile()
        {
            if (!Directory.Exists(this.DirectoryName))
            {
                Directory.CreateDirectory(this.DirectoryName);
            }
            // The name is a prefix, the current time formatted with a StringTable pattern, and a
            // suffix. Two instances whose formatted times match share a name, and the later one
            // deletes the earlier file below, so each report starts empty.
            this.name = StringTable.Get(452) + DateTime.Now.ToString(StringTable.Get(476)) + StringTable.Get(508);
            if (File.Exists(this.FullName))
            {
                File.Delete(this.FullName);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Append(string strErrText)
        {
            // Recreates the folder if it was removed after construction. FileMode.Append creates
            // the file when it is missing and writes at its end.
            if (!Directory.Exists(this.DirectoryName))
            {
                Directory.CreateDirectory(this.DirectoryName);
            }
            using (FileStream stream = new FileStream(this.FullName, System.IO.FileMode.Append, System.IO.FileAccess.Write))
            {
                using (StreamWriter writer = new StreamWriter(stream))
                {
                    writer.WriteLine(strErrText);
                    writer.Close();
                }
                stream.Close();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Show()
        {
            try
            {
                // Process.Start on a file path opens it with the program Windows associates with
                // its extension.
                System.Diagnostics.Process.Start(this.FullName);
            }
            catch (Exception exception)
            {
                throw exception;
            }
        }
    }
}
