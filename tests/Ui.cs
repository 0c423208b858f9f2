using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace Tests
{
    // Drives the windows that a call waits on: each step gets the next new modal window (a message box
    // or a dialog), in order; a window beyond the steps is cancelled. Returns each window's message or title.
    public static class Ui
    {
        public static List<string> Run(Action action, params Action<Form>[] steps)
        {
            var seen = new List<string>();
            var handled = new HashSet<Form>();
            Exception failure = null;
            var timer = new Timer { Interval = 30 };
            timer.Tick += (s, e) =>
            {
                // Picks the newest visible modal window not yet handled, so a window still open
                // after its step runs is never counted twice.
                Form form = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && f.Modal && !handled.Contains(f));
                if (form == null) return;
                handled.Add(form);
                seen.Add(Text(form));
                // Windows beyond the given steps are closed, which cancels them.
                Action<Form> step = seen.Count <= steps.Length ? steps[seen.Count - 1] : f => f.Close();
                // Queued so the step runs after this tick returns rather than inside it.
                form.BeginInvoke(new Action(() =>
                {
                    try
                    {
                        step(form);
                    }
                    catch (Exception ex)
                    {
                        // Only the first failure is kept; closing the window lets the action
                        // return.
                        failure = failure ?? ex;
                        form.Close();
                    }
                }));
            };
            timer.Start();
            try
            {
                action();
            }
            finally
            {
                // Stops further ticks once the action returns.
                timer.Dispose();
            }
            if (failure != null) throw new Exception("A step failed", failure);
            return seen;
        }

        /// <summary>
        /// Reads the message box's private text field by reflection; any other form gives its
        /// title.
        /// </summary>
        public static string Text(Form form) =>
            form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(form) as string ?? form.Text;

        // A control by its Name, else by its Text.
        public static T Find<T>(Control root, string name) where T : Control
        {
            var all = new List<Control>();
            void Walk(Control c)
            {
                foreach (Control child in c.Controls)
                {
                    all.Add(child);
                    Walk(child);
                }
            }
            Walk(root);
            // A Name match wins; the Text lookup throws when nothing matches.
            return all.OfType<T>().FirstOrDefault(c => c.Name == name) ?? all.OfType<T>().First(c => c.Text == name);
        }

        public static void Click(Form form, string button) => Find<Button>(form, button).PerformClick();

        // A step that clicks a button of the window.
        public static Action<Form> Press(string button) => form => Click(form, button);

        /// <summary>
        /// The most recently opened form of that type; throws when none is open.
        /// </summary>
        public static T Open<T>() where T : Form => Application.OpenForms.OfType<T>().Last();
    }
}

namespace Tests
{
    using Microsoft.Office.Interop.Excel;

    // A stand-in Excel with one open workbook whose first sheet holds the given rows (from A1).
    public static class Book
    {
        public static ApplicationClass New(params object[][] rows)
        {
            var app = new ApplicationClass();
            app.Workbooks.Add();
            Worksheet sheet = app.ActiveSheet;
            for (int r = 0; r < rows.Length; r++)
            {
                for (int c = 0; c < rows[r].Length; c++)
                {
                    // Excel cells are 1-based; null entries leave the cell empty.
                    if (rows[r][c] != null) sheet.Cells[r + 1, c + 1].Value = rows[r][c];
                }
            }
            return app;
        }

        public static Worksheet Sheet(this Application app) => app.ActiveSheet;

        public static Range At(this Application app, string address) => ((Worksheet)app.ActiveSheet).get_Range(address);
    }
}
