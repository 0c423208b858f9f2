/*
 * These tests drive the add-in the way Excel would: each one builds a workbook with Book.New,
 * starts ThisAddIn on that application through WithAddIn, and then acts only through the buttons
 * of the MainRibbon it is handed. The ribbon's enabled flags are expected to follow Excel's state
 * after that state changes, so those checks poll with WaitFor instead of asserting at once. Data
 * the commands work on is laid out by Book.New before the add-in starts, and results are read back
 * from cells, shapes and task panes.
 */
using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DorreRen;
using DorreRen.TaskPaneForm;
using Microsoft.Office.Interop.Excel;
using Microsoft.Office.Tools.Ribbon;
using ValteTro.Tools;
using Xunit;

namespace Tests
{
    // The add-in as Excel runs it: started on the stand-in, its ribbon clicked.
    public class AddInTests
    {
        /// <summary>
        /// The finally block stops the add-in even when an assertion inside the test throws, so a
        /// failing test does not leave it started.
        /// </summary>
        private static void WithAddIn(ApplicationClass app, Action<MainRibbon> test)
        {
            var addIn = new ThisAddIn(app);
            addIn.Start();
            try
            {
                // The ribbon is taken from Globals only after Start has run.
                test(Globals.Ribbons.MainRibbon);
            }
            finally
            {
                addIn.Stop();
            }
        }

        private static void Click(RibbonButton button) => button.PerformClick();

        /// <summary>
        /// Polls up to 100 times at 50 ms, about five seconds, and stops early once the state
        /// holds; the last Assert checks once more, so a state that never arrives fails the test.
        /// </summary>
        private static void WaitFor(Func<bool> state)
        {
            for (int i = 0; i < 100 && !state(); i++) Thread.Sleep(50);
            Assert.True(state());
        }

        [Fact]
        public void RibbonFollowsExcelState()
        {
            // Three Excel states are checked in turn: a book open, no book open, and cell edit
            // mode, then back to a book with edit mode off.
            var app = Book.New();
            WithAddIn(app, ribbon =>
            {
                Assert.True(ribbon.btnCreateTable.Enabled && ribbon.btnAbout.Enabled);
                app.ActiveWorkbook.Close();
                // With no workbook open, only commands that need no workbook are expected to stay
                // enabled: help, about and the super-merge menu.
                WaitFor(() => !ribbon.btnCreateTable.Enabled);
                Assert.True(ribbon.btnHelp.Enabled && ribbon.btnAbout.Enabled && ribbon.mnuSuperMerge.Enabled);
                Assert.False(ribbon.mnuTurnData.Enabled || ribbon.btnText2Link.Enabled || ribbon.btnMergeTable.Enabled);

                app.Workbooks.Add();
                app.EditMode = true;
                // In edit mode even help and about are expected to be disabled, unlike the
                // no-workbook state.
                WaitFor(() => !ribbon.btnHelp.Enabled);
                Assert.False(ribbon.btnCreateTable.Enabled || ribbon.mnuSuperMerge.Enabled || ribbon.btnAbout.Enabled);

                app.EditMode = false;
                WaitFor(() => ribbon.btnCreateTable.Enabled);
                Assert.True(ribbon.btnHelp.Enabled && ribbon.mnuSuperMerge.Enabled && ribbon.btnMergeTable.Enabled);
            });
        }

        [Fact]
        public void RibbonOpensAToolOfEachPart()
        {
            // Row 1 holds a web address and 12.5, row 2 a mail address and 3; column A feeds the
            // link tool and column B the money tool.
            var app = Book.New(new object[] { "http://www.valtetro.net", 12.5 }, new object[] { "kf@valtetro.net", 3 });
            WithAddIn(app, ribbon =>
            {
                Form shown = null;
                Ui.Run(() => Click(ribbon.btnAbout), f => { shown = f; f.Close(); });
                Assert.IsType<FrmAbout>(shown);

                Ui.Run(() => Click(ribbon.btnCreateTable), f =>
                {
                    Ui.Find<TextBox>(f, "tb_SingleName").Text = "汇总";
                    Ui.Click(f, "btn_Confirm");
                });
                // The table tool is expected to add one sheet named from the text box, which makes
                // two sheets.
                Assert.Equal(2, app.ActiveWorkbook.Sheets.Count);
                ((Worksheet)app.ActiveWorkbook.Sheets[1]).Activate();

                // The first sheet is activated again because the selections below must fall on the
                // sheet that holds the data rows.
                app.At("B1:B2").Select();
                Ui.Run(() => Click(ribbon.btnNumberToChineseMoney), Ui.Press("OK"));
                // 12.5 and 3 are expected to come back as the amounts written in Chinese money
                // words, replacing the numbers in place.
                Assert.Equal("壹拾贰元伍角", app.At("B1").Value);
                Assert.Equal("叁元整", app.At("B2").Value);

                app.At("A1:A2").Select();
                Ui.Run(() => Click(ribbon.btnText2Link));
                Assert.Equal("http://www.valtetro.net", app.At("A1").Hyperlinks[1].Address);
                // The mail address must come back with a mailto prefix; the address is lowered
                // before comparing, so the case of that prefix does not matter.
                Assert.Equal("mailto:kf@valtetro.net", app.At("A2").Hyperlinks[1].Address.ToLower());
            });
        }

        [Fact]
        public void InsertControlsOnePerCellBehindTheGuard()
        {
            var app = Book.New();
            WithAddIn(app, ribbon =>
            {
                app.At("B2:C3").Select();
                Click(ribbon.btnInsertCheckBox);
                app.At("E2").Select();
                Click(ribbon.btnInsertOptionButton);
                var shapes = app.Sheet().Shapes.Cast<Shape>().ToList();
                // B2:C3 gives four check boxes, one per cell, in row order: across row 2, then
                // across row 3; the option button for E2 comes fifth.
                Assert.Equal(new[] { "$B$2", "$C$2", "$B$3", "$C$3" }, shapes.Take(4).Select(s => s.TopLeftCell.get_Address()));
                Assert.True(shapes.Take(4).All(s => s.FormControlType == XlFormControl.xlCheckBox));
                Assert.Equal(XlFormControl.xlOptionButton, shapes[4].FormControlType);

                // Three guarded clicks: 1500 cells ask first and are answered No, 3000 cells
                // exceed the 2000 limit and are refused, and a selected chart has no cells at all.
                app.At("A1:A1500").Select();
                var asked = Ui.Run(() => Click(ribbon.btnInsertCheckBox), Ui.Press("No"));
                app.At("A1:B1500").Select();
                var refused = Ui.Run(() => Click(ribbon.btnInsertCheckBox));
                app.Sheet().Shapes.AddChart().Select();
                var none = Ui.Run(() => Click(ribbon.btnInsertCheckBox));
                Assert.StartsWith("您选择的范围比较大", asked.Single());
                Assert.Equal("数量大于2000，程序无法正常运行。建议缩小范围。", refused.Single());
                Assert.Equal("请先选择要插入控件的单元格！", none.Single());
                // Six shapes means the five controls plus the chart, so none of the three guarded
                // clicks inserted anything.
                Assert.Equal(6, app.Sheet().Shapes.Count);
            });
        }

        [Fact]
        public void NavgaterPaneIsFoundByItsWindowCaption()
        {
            var app = Book.New();
            WithAddIn(app, ribbon =>
            {
                // A pane with another title is added to the same window first, so the lookup must
                // match on the Navgater title and not just take any pane.
                Globals.ThisAddIn.CustomTaskPanes.Add(new UserControl(), "其他窗格", app.ActiveWindow);
                var pane = Globals.ThisAddIn.CustomTaskPanes.Add(new UserControl(), "Navgater窗格", app.ActiveWindow);
                // The window is found by its caption: "Book1" is the active window, which holds
                // the pane, and "Book2" matches no window, so the result is null.
                Assert.Same(pane, ClsNavgaterTaskPane.GetCTP("Book1"));
                Assert.Null(ClsNavgaterTaskPane.GetCTP("Book2"));
            });
        }
    }
}
