/*
 * Drives the Navgater dialogs in a live Excel instance and checks what they leave in the workbook.
 * FrmCreateNewSheet inserts a named sheet, or a count of numbered sheets, next to a chosen
 * reference sheet and fills in hyperlinks to other sheets. FrmHighLightRow colours the rows of a
 * picked range whose chosen column meets a condition. Each helper shows its form modally, owned by
 * the Excel window through ClsWinWrap, and sets controls by name through Ui. It then presses the
 * confirm button, and the test compares sheet order, hyperlink targets, cell colours or the
 * warning text that was shown.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DorreRen;
using Microsoft.Office.Interop.Excel;
using Navgater;
using Xunit;

namespace Tests
{
    public class NavgaterTests
    {
        // Fills FrmCreateNewSheet, presses 确认 and returns the warning shown ("" for none).
        private static string CreateSheets(ApplicationClass app, Action<Form> fill)
        {
            string warn = null;
            // The form is shown modally, so ShowDialog blocks until it closes. The lambda that
            // follows receives the open form and does all the filling and reading while the dialog
            // is up.
            Ui.Run(() => new ClsWinWrap(app.Hwnd).ShowDialog(new FrmCreateNewSheet(app)), f =>
            {
                fill(f);
                // The warning label is blanked before the click, so any text read afterwards comes
                // from this confirm. An empty result therefore means the input was accepted.
                Ui.Find<System.Windows.Forms.Label>(f, "lb_Warn").Text = "";
                Ui.Click(f, "btn_Confirm");
                warn = Ui.Find<System.Windows.Forms.Label>(f, "lb_Warn").Text;
                // Closing the form ends the modal ShowDialog. Without it, a form that stays open
                // after a warning would keep Ui.Run waiting.
                f.Close();
            });
            return warn;
        }

        /// <summary>
        /// Names come back in tab order, so the asserts check where new sheets were inserted and
        /// not only that they exist.
        /// </summary>
        private static string[] Sheets(ApplicationClass app) => app.ActiveWorkbook.Sheets.Cast<Worksheet>().Select(s => s.Name).ToArray();

        /// <summary>
        /// Formats the cell's first hyperlink as "display text&gt;SubAddress". For example, a link
        /// labelled Sheet1 that jumps to A1 of Sheet1 gives "Sheet1&gt;'Sheet1'!A1".
        /// </summary>
        private static string Link(ApplicationClass app, string sheet, string cell)
        {
            Hyperlink link = ((Worksheet)app.ActiveWorkbook.Sheets[sheet]).get_Range(cell).Hyperlinks[1];
            return link.Range.Value + ">" + link.SubAddress;
        }

        [Fact]
        public void CreatesChildSheetAndNumberedSheetsByTheReference()
        {
            var app = Book.New();
            // A second sheet after Sheet1 gives the reference combo two entries and lets the test
            // see that new sheets land between the two.
            app.ActiveWorkbook.Sheets.Add(After: app.Sheet()).Name = "汇总";
            string[] listed = null;
            Assert.Equal("", CreateSheets(app, f =>
            {
                // The items are captured before a selection is made, to show that the combo lists
                // every existing sheet in tab order.
                listed = Ui.Find<ComboBox>(f, "cmb_SheetReference").Items.Cast<string>().ToArray();
                Ui.Find<ComboBox>(f, "cmb_SheetReference").SelectedItem = "Sheet1";
                Ui.Find<TextBox>(f, "tb_SingleName").Text = "明细";
                // With this option the single new sheet 明细 is placed after the reference sheet and
                // gets one link back to it in A1.
                Ui.Find<RadioButton>(f, "rdb_NavSheetTagP").Checked = true;
            }));
            Assert.Equal(new[] { "Sheet1", "汇总" }, listed);
            Assert.Equal(new[] { "Sheet1", "明细", "汇总" }, Sheets(app));
            Assert.Equal("Sheet1>'Sheet1'!A1", Link(app, "明细", "A1"));

            // Count mode with 2 inserts Sheet2 and Sheet3 after 明细. Sheet2 then gets one link per
            // other sheet in A1:A4, in tab order, with itself skipped.
            Assert.Equal("", CreateSheets(app, f =>
            {
                Ui.Find<ComboBox>(f, "cmb_SheetReference").SelectedItem = "明细";
                Ui.Find<RadioButton>(f, "rdb_CreateSheet").Checked = true;
                Ui.Find<TextBox>(f, "tb_SheetCount").Text = "2";
                Ui.Find<RadioButton>(f, "rdb_NavSheet").Checked = true;
            }));
            Assert.Equal(new[] { "Sheet1", "明细", "Sheet2", "Sheet3", "汇总" }, Sheets(app));
            Assert.Equal(new[] { "Sheet1>'Sheet1'!A1", "明细>'明细'!A1", "Sheet3>'Sheet3'!A1", "汇总>'汇总'!A1" },
                new[] { "A1", "A2", "A3", "A4" }.Select(c => Link(app, "Sheet2", c)));

            // The reference is now the last sheet, so the new sheet is appended at the end and
            // numbering continues at Sheet4. Its A1 links to the first sheet. The warning of this
            // pass is not checked.
            CreateSheets(app, f =>
            {
                Ui.Find<ComboBox>(f, "cmb_SheetReference").SelectedItem = "汇总";
                Ui.Find<RadioButton>(f, "rdb_CreateSheet").Checked = true;
                Ui.Find<TextBox>(f, "tb_SheetCount").Text = "1";
                Ui.Find<RadioButton>(f, "rdb_NavSheetTag1").Checked = true;
            });
            Assert.Equal("Sheet4", Sheets(app).Last());
            Assert.Equal("Sheet1>'Sheet1'!A1", Link(app, "Sheet4", "A1"));
        }

        [Fact]
        public void CreateWarnsOfEmptyOrTakenNameAndBadCount()
        {
            var app = Book.New();
            // The query is lazy, so the seven dialogs actually open when Assert.Equal enumerates
            // it, and that happens before the sheet-count check. The first two calls test an empty
            // and an existing name. The next five test the counts "", "abc", "-1", "0" and "10".
            // All but the last fail the positive-integer check, and 10 fails the less-than-10
            // check.
            var warnings = new[] { "", "Sheet1" }.Select(name => CreateSheets(app, f => Ui.Find<TextBox>(f, "tb_SingleName").Text = name))
                .Concat(new[] { "", "abc", "-1", "0", "10" }.Select(count => CreateSheets(app, f =>
                {
                    Ui.Find<RadioButton>(f, "rdb_CreateSheet").Checked = true;
                    Ui.Find<TextBox>(f, "tb_SheetCount").Text = count;
                })));
            Assert.Equal(new[] { "请输入工作表名称！", "工作表名称已存在！", "数量必须是正整数！", "数量必须是正整数！", "数量必须是正整数！",
                "数量必须是正整数！", "数量必须小于10！" }, warnings);
            Assert.Equal(new[] { "Sheet1" }, Sheets(app));
            // Nine is the largest accepted count: the one existing sheet plus nine new ones makes
            // ten.
            Assert.Equal("", CreateSheets(app, f =>
            {
                Ui.Find<RadioButton>(f, "rdb_CreateSheet").Checked = true;
                Ui.Find<TextBox>(f, "tb_SheetCount").Text = "9";
            }));
            Assert.Equal(10, Sheets(app).Length);
        }

        // Picks the range through the range prompt (unless null), sets the condition and presses OK; returns the windows seen.
        private static List<string> HighLight(ApplicationClass app, string range, int column, EnumWhereType where, string value)
        {
            // Sets the address that the range prompt opened by btnSelectRange answers with.
            app.InputBoxDefault = range;
            // The trailing handler deals with the window after the dialog. When a range is given,
            // it presses the range prompt's btnOK. Otherwise it just closes that window.
            return Ui.Run(() => new ClsWinWrap(app.Hwnd).ShowDialog(new FrmHighLightRow(app)), f =>
            {
                ((FrmHighLightRow)f).HighLightBackColor = Color.Blue;
                ((FrmHighLightRow)f).HighLightFontColor = Color.White;
                // With a null range the column combo is left untouched, and the OK press is
                // expected to stop at the missing-range warning.
                if (range != null)
                {
                    Ui.Click(f, "btnSelectRange");
                    // Columns are counted from 1 within the picked range, while combo indexes
                    // start at 0. So column 2 of A2:B4 selects index 1, which is column B.
                    Ui.Find<ComboBox>(f, "cboColumn").SelectedIndex = column - 1;
                }
                // The enum value is used as the combo index, so the order of the condition list
                // must match the order in which EnumWhereType is declared.
                Ui.Find<ComboBox>(f, "cboWhereType").SelectedIndex = (int)where;
                Ui.Find<TextBox>(f, "txtValue").Text = value;
                Ui.Click(f, "btnOk");
                f.Close();
            }, range != null ? Ui.Press("btnOK") : f => f.Close());
        }

        /// <summary>
        /// Only column A is inspected. A row counts as coloured when its fill differs from
        /// 16777215, which is the value the tests also expect from an untouched cell.
        /// </summary>
        private static int[] Coloured(ApplicationClass app, int rows) =>
            Enumerable.Range(1, rows).Where(r => app.Sheet().Cells[r, 1].Interior.Color != 16777215.0).ToArray();

        [Fact]
        public void HighLightsTheRowsWhoseColumnMeetsTheCondition()
        {
            var app = Book.New(new object[] { "姓名", "分数" }, new object[] { "张三", 90 }, new object[] { "李四", 55 }, new object[] { "王五", 75 });
            // The scores are 90, 55 and 75 in rows 2 to 4. The condition ">= 75" on column 2
            // colours rows 2 and 4; header row 1 and row 5, which lie outside the range, stay
            // plain.
            var seen = HighLight(app, "A2:B4", 2, EnumWhereType.MoreAndEqual, "75");
            // Both windows seen carry the same caption: the dialog and the range prompt it opens.
            Assert.Equal(new[] { "按条件高亮显示行", "按条件高亮显示行" }, seen);
            Assert.Equal(new[] { 2, 4 }, Coloured(app, 5));
            // Only the matching rows of the picked range change. Their fill is Blue and their font
            // White, both converted by ColorNet2Vba. Row 3's font stays 0, and C2, outside the
            // range, keeps the untouched fill.
            Assert.Equal((double)ClsTurnColor.ColorNet2Vba(Color.Blue), app.At("A2:B2").Interior.Color);
            Assert.Equal((double)ClsTurnColor.ColorNet2Vba(Color.White), app.At("A4:B4").Font.Color);
            Assert.Equal(0.0, app.At("A3:B3").Font.Color);
            Assert.Equal(16777215.0, app.At("C2").Interior.Color);
        }

        [Fact]
        public void EachConditionComparesNumbersAsNumbersAndTextAsText()
        {
            // Column A holds 9, 10, 100, "10a" and "a10", and each is compared with "10". Numbers
            // compare as numbers, so 9 < 10 < 100. The text cells compare as text and both sort
            // above "10", so More gives rows 3 to 5. StartWith matches 10, 100 and 10a; EndWith
            // matches 10 and a10; Include matches every cell containing "10".
            var expected = new Dictionary<EnumWhereType, int[]>
            {
                { EnumWhereType.Equal, new[] { 2 } }, { EnumWhereType.UnEqual, new[] { 1, 3, 4, 5 } },
                { EnumWhereType.More, new[] { 3, 4, 5 } }, { EnumWhereType.MoreAndEqual, new[] { 2, 3, 4, 5 } },
                { EnumWhereType.Less, new[] { 1 } }, { EnumWhereType.LessAndEqual, new[] { 1, 2 } },
                { EnumWhereType.StartWith, new[] { 2, 3, 4 } }, { EnumWhereType.StartNoWith, new[] { 1, 5 } },
                { EnumWhereType.EndWith, new[] { 2, 5 } }, { EnumWhereType.EndNoWith, new[] { 1, 3, 4 } },
                { EnumWhereType.Include, new[] { 2, 3, 4, 5 } }, { EnumWhereType.UnInclude, new[] { 1 } }
            };
            foreach (var pair in expected)
            {
                // A fresh workbook per condition keeps the colours of one case from leaking into
                // the next.
                var app = Book.New(new object[] { 9 }, new object[] { 10 }, new object[] { 100 }, new object[] { "10a" }, new object[] { "a10" });
                HighLight(app, "A1:A5", 1, pair.Key, "10");
                Assert.Equal(pair.Value, Coloured(app, 5));
            }
        }

        [Fact]
        public void HighLightNeedsARangeAndAValue()
        {
            var app = Book.New(new object[] { 1 }, new object[] { 2 });
            // Without a range, the second window is the missing-range warning. With a range but no
            // value, the third window warns about the empty value under Include. Neither run
            // colours anything.
            Assert.Equal("请先选择数据区域！", HighLight(app, null, 1, EnumWhereType.More, "1")[1]);
            Assert.Equal("请输入比较值！", HighLight(app, "A1:A2", 1, EnumWhereType.Include, "")[2]);
            Assert.Empty(Coloured(app, 2));
            // Equal with an empty value is accepted and matches the blank A3 inside A1:A3, so
            // whether an empty value is refused depends on the condition.
            HighLight(app, "A1:A3", 1, EnumWhereType.Equal, "");
            Assert.Equal(new[] { 3 }, Coloured(app, 3));
        }
    }
}
