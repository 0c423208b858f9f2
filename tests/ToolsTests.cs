/*
 * Exercises the Tools features in a live Excel instance. These are formula checks, date repair,
 * quick input with its stored settings and tool window, eye-protection backgrounds,
 * text-to-hyperlink, display settings, colour totals and date insertion. Quick-input items and
 * some add-in settings are stored under ClsGetThisAddinInfo.PublicPath and outlive the objects
 * that wrote them. The quick-input tests therefore clear that store first, and the eye-protection
 * and date tests rely on new instances reading back what earlier ones saved. Forms are either
 * shown modally and driven inside Ui.Run handlers, or opened without waiting and fetched with
 * Ui.Open.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Config;
using DorreRen;
using Microsoft.Office.Interop.Excel;
using Tools;
using Xunit;
using CheckBox = System.Windows.Forms.CheckBox;
using TextBox = System.Windows.Forms.TextBox;
using ListBox = System.Windows.Forms.ListBox;

namespace Tests
{
    public class ToolsTests
    {
        /// <summary>
        /// Selects the cell, runs the analysis, expects exactly one message and returns its text.
        /// </summary>
        private static string Check(Microsoft.Office.Interop.Excel.Application app, string cell)
        {
            app.At(cell).Select();
            return Ui.Run(() => new ClsAnalysisFormula(app).AnalysisFormula()).Single();
        }

        /// <summary>
        /// The cast gives access to InputBoxDefault, which sets the address the range prompt
        /// answers with. The prompt's btnOK is then pressed.
        /// </summary>
        private static void Pick(Microsoft.Office.Interop.Excel.Application app, Form form, string button, string address)
        {
            ((ApplicationClass)app).InputBoxDefault = address;
            Ui.Run(() => Ui.Click(form, button), Ui.Press("btnOK"));
        }

        [Fact]
        public void FormulaCheckNamesHiddenPrecedentsForEachFunction()
        {
            // Hiding row 2 hides both A2 and B2.
            var app = Book.New(new object[] { 1, 5 }, new object[] { 2, 6 }, new object[] { 3, 7 });
            app.At("A2").EntireRow.Hidden = true;
            var cases = new[]
            {
                ("=SUM(A1:A3)", "第二参数为隐藏单元格A2，所以结果为0"),
                ("=SUMIFS(A1:A3,B1:B3,B1)", "参数区域A2,B2隐藏，所以结果为0!"),
                ("=AVERAGEIF(A1:A3,B1)", "第3参数为隐藏单元格A2，所以结果为0"),
                ("=MAX(A1:A3)", "第二参数为隐藏单元格A2，所以结果为0"),
                ("=MINIFS(A1:A3,B1:B3,B1)", "参数区域A2,B2隐藏，所以结果为0!"),
                ("=MAXIFS(A1:A3,B1:B3,B1)", "参数区域A2,B2隐藏，所以结果为0!"),
            };
            // The same D1 is reused for each formula. SUMIFS, MINIFS and MAXIFS list the hidden
            // cells of every argument range (A2,B2), while the other functions name only the
            // hidden cells of the summed range.
            foreach (var (formula, message) in cases)
            {
                app.At("D1").Formula = formula;
                Assert.Equal(message, Check(app, "D1"));
            }
        }

        [Fact]
        public void FormulaCheckTellsNoFormulaOtherFunctionsAndEachFinding()
        {
            var app = Book.New(new object[] { 1, 5 }, new object[] { 2, 6 });
            // Hiding column B hides B1 and B2, which the MAX check below names.
            app.At("B1").EntireColumn.Hidden = true;
            app.At("D1").Formula = "=SUM(A1:A2)";
            app.At("D2").Formula = "=ROUND(A1,0)";
            app.At("D3").Formula = "=SUM(A1:A2)*2";
            app.At("D4").Formula = "=SUMIFS(A1:A2,A1:A2,\">1\")";
            app.At("D5").Formula = "=MAX(B1:B2)";
            // Each message is compared verbatim: a visible SUM is normal, ROUND is not supported,
            // multiplication has its own message, and a cell without a formula says so.
            Assert.Equal("看起来是正常的！", Check(app, "D1"));
            Assert.Equal("暂不支持分析此公式：=ROUND(A1,0)", Check(app, "D2"));
            Assert.Equal("参考数组,有* ,或乘", Check(app, "D3"));
            Assert.Equal("求和区域有文本!", Check(app, "D4"));
            Assert.Equal("第二参数为隐藏单元格B1,B2，所以结果为0", Check(app, "D5"));
            Assert.Equal("活动单元格没有公式！", Check(app, "A1"));
        }

        [Fact]
        public void DatesMadeRightTurnEachTextFormIntoTheChosenFormat()
        {
            // The first four values are spellings of 5 Jan 2024: dotted, dashed, a yyyymmdd number
            // and Chinese. Then come a valid 2024/12/31, an invalid month 13, a word and the
            // number 12.
            var app = Book.New(new object[] { "2024.1.5" }, new object[] { "2024-01-05" }, new object[] { 20240105 }, new object[] { "2024年1月5日" },
                new object[] { "2024/12/31" }, new object[] { "2024-13-05" }, new object[] { "hello" }, new object[] { 12 });
            app.At("C1").Select();
            // The form opens without waiting, with the current selection C1 prefilled as its
            // range.
            new ClsDateTurnRight(app).DateTurnRight();
            var form = Ui.Open<FrmDateTurnRight>();
            Assert.Equal("$C$1", Ui.Find<TextBox>(form, "txtRange").Text);
            Pick(app, form, "btnSelectRange", "A1:A8");
            Assert.Equal("$A$1:$A$8", Ui.Find<TextBox>(form, "txtRange").Text);
            Ui.Find<ComboBox>(form, "cboFormat").Text = "yyyy年m月d日";
            Ui.Click(form, "btnOK");
            // OK leaves the form hidden.
            Assert.False(form.Visible);
            for (int r = 1; r <= 4; r++)
            {
                // Each recognised spelling becomes a real date shown in the chosen format.
                Assert.Equal(new DateTime(2024, 1, 5), app.Sheet().Cells[r, 1].Value);
                Assert.Equal("2024年1月5日", app.Sheet().Cells[r, 1].Text);
            }
            Assert.Equal("2024年12月31日", app.At("A5").Text);
            // Values that are not valid dates stay as they were, and 12 is not taken as a date.
            Assert.Equal(new object[] { "2024-13-05", "hello", 12.0 }, new[] { "A6", "A7", "A8" }.Select(a => (object)app.At(a).Value));
        }

        [Fact]
        public void QuickInputSavesItsSettingAndTheToolWritesAChosenValue()
        {
            // Clearing the shared store lets the later Single() see only this test's item.
            new ClsQuickInputConfig(ClsGetThisAddinInfo.PublicPath).DeleteAllItem();
            var app = Book.New(new object[] { "北京" }, new object[] { "上海" }, new object[] { "北京" }, new object[] { "广州" });
            ((Worksheet)app.ThisWorkbook.Sheets.Add(After: app.Sheet())).Activate();
            // A second sheet is active, so the address names Sheet1 explicitly.
            app.InputBoxDefault = "Sheet1!A1:A4";
            // The handlers run in turn: the config form, the range prompt's btnOK, and "Yes" to
            // the question whether this workbook should use quick input.
            var seen = Ui.Run(() => new ClsWinWrap(app.Hwnd).ShowDialog(new FrmQuickInputConfig(app)), f =>
            {
                Ui.Click(f, "btnGetDataRange");
                Ui.Find<CheckBox>(f, "cbShowAll").Checked = true;
                Ui.Click(f, "btnActivate");
            }, Ui.Press("btnOK"), Ui.Press("Yes"));
            Assert.Equal(new[] { "设置", "数据源设定", "是否需要对此工作簿进行快速录入" }, seen);
            // Sub-items 1 to 3 of the stored item hold the workbook name, the absolute range and
            // the show-all flag.
            Assert.Equal("Book1|Sheet1!$A$1:$A$4|True", string.Join("|", new ClsQuickInputConfig(ClsGetThisAddinInfo.PublicPath).GetItems().Single()
                .SubItems.Cast<ListViewItem.ListViewSubItem>().Skip(1).Take(3).Select(s => s.Text)));

            app.At("B3").Select();
            new ClsWinWrap(app.Hwnd).Show(new FrmQuickInputTool(app));
            var tool = Ui.Open<FrmQuickInputTool>();
            var list = Ui.Find<ListBox>(tool, "lstData");
            // Duplicates are dropped and first-seen order is kept, so 北京 appears once.
            Assert.Equal(new[] { "北京", "上海", "广州" }, list.Items.Cast<object>());
            list.SelectedItem = "上海";
            Ui.Click(tool, "btnInput");
            Assert.Equal("上海", app.At("B3").Value);
            // Reconfiguring while the tool is open refills the same list in place, now from A3:A4.
            app.InputBoxDefault = "Sheet1!A3:A4";
            Ui.Run(() => new ClsWinWrap(app.Hwnd).ShowDialog(new FrmQuickInputConfig(app)), f =>
            {
                Ui.Click(f, "btnGetDataRange");
                Ui.Click(f, "btnActivate");
            }, Ui.Press("btnOK"), Ui.Press("Yes"));
            Assert.Equal(new[] { "北京", "广州" }, list.Items.Cast<object>());
            tool.Close();
            // Closing the tool clears its static instance.
            Assert.Null(FrmQuickInputTool._instance);
        }

        [Fact]
        public void QuickInputSettingsReadBackAndTheListFiltersModifiesAndDeletes()
        {
            var quick = new ClsQuickInputConfig(ClsGetThisAddinInfo.PublicPath);
            quick.DeleteAllItem();
            // The Book1 item's flags are given in the same order the config form shows them below:
            // show-all false, template true, import true.
            quick.AddItem("Other.xlsx", "Sheet1!$C$1:$C$9", false, false, false);
            quick.AddItem("Book1", "Sheet1!$B$1:$B$5", false, true, true);
            var app = Book.New();
            Ui.Run(() => new ClsWinWrap(app.Hwnd).ShowDialog(new FrmQuickInputAllConfig(app)), f =>
            {
                var list = Ui.Find<ListView>(f, "lstAllConfig");
                Assert.Equal(2, list.Items.Count);
                // Filtering by the current workbook leaves the Book1 item, whose text is its
                // number "2".
                Ui.Find<CheckBox>(f, "chkOnlyDisplayToWorkbookName").Checked = true;
                Assert.Equal("2", list.Items.Cast<ListViewItem>().Single().Text);
                list.Items[0].Selected = true;
                // After Modify, the config form opened next shows the Book1 item's saved range and
                // flags.
                Ui.Click(f, "btnModify");
            });
            string[] shown = null;
            Ui.Run(() => new ClsWinWrap(app.Hwnd).ShowDialog(new FrmQuickInputConfig(app)), f =>
            {
                shown = new[] { Ui.Find<TextBox>(f, "txtShowFormDataRange").Text, Ui.Find<CheckBox>(f, "cbShowAll").Checked + "",
                    Ui.Find<CheckBox>(f, "cbShowTemplate").Checked + "", Ui.Find<CheckBox>(f, "cbShowImport").Checked + "" };
                f.Close();
            });
            Assert.Equal(new[] { "Sheet1!$B$1:$B$5", "False", "True", "True" }, shown);

            // Without the filter both items are listed again, and deleting the first leaves item
            // "2". Delete-all asks for confirmation as the second window, is answered "Yes", and
            // empties both the list and the store.
            var seen = Ui.Run(() => new ClsWinWrap(app.Hwnd).ShowDialog(new FrmQuickInputAllConfig(app)), f =>
            {
                var list = Ui.Find<ListView>(f, "lstAllConfig");
                list.Items[0].Selected = true;
                Ui.Click(f, "btnDeleteSelectedItem");
                Assert.Equal("2", list.Items.Cast<ListViewItem>().Single().Text);
                Ui.Click(f, "btnDeleteAll");
                Assert.Empty(list.Items);
                f.Close();
            }, Ui.Press("Yes"));
            Assert.Equal("您确定要删除全部数据吗？", seen[1]);
            Assert.Empty(quick.GetItems());
        }

        [Fact]
        public void EyeProtectionPutsThePictureBehindSheetsAndRemembersIt()
        {
            var app = Book.New();
            app.ThisWorkbook.Sheets.Add(After: app.Sheet());
            // Joins each worksheet's background file name in sheet order; an empty segment is a
            // sheet without a picture.
            string Pictures() => string.Join("|", app.ThisWorkbook.Worksheets.Cast<WorksheetClass>().Select(s => Path.GetFileName(s.BackgroundPicture)));
            var eye = new ClsProtectEye(app);
            // The question that OpenProtect asks mentions the picture file and is answered "Yes".
            var seen = Ui.Run(() => Assert.True(eye.OpenProtect()), Ui.Press("Yes"));
            Assert.Contains("ProtectEye.png", seen.Single());
            Assert.True(eye.IsOpen);
            Assert.Equal("ProtectEye.png|ProtectEye.png", Pictures());
            app.ThisWorkbook.Sheets.Add(After: app.Sheet());
            Assert.Equal("ProtectEye.png||ProtectEye.png", Pictures());
            app.ThisWorkbook.Worksheets[1].Activate();
            Assert.Equal("ProtectEye.png||", Pictures());

            // A new instance reads the remembered on state through LoadProtect, so that state
            // lives outside the instance.
            var other = new ClsProtectEye(app);
            other.LoadProtect();
            Assert.True(other.IsOpen);
            // Closing removes the picture from every sheet.
            Assert.True(eye.CloseProtect());
            Assert.Equal("||", Pictures());
            // After closing, a new instance on another workbook loads as off.
            var later = new ClsProtectEye(Book.New());
            later.LoadProtect();
            Assert.False(later.IsOpen);
            Ui.Run(() => Assert.True(later.OpenProtect()), Ui.Press("Yes"));
            // Once protection is on again, loading it into a fresh two-sheet workbook puts the
            // picture on every sheet.
            var restored = Book.New();
            restored.ThisWorkbook.Sheets.Add();
            new ClsProtectEye(restored).LoadProtect();
            Assert.All(restored.ThisWorkbook.Worksheets.Cast<WorksheetClass>(), s => Assert.EndsWith("ProtectEye.png", s.BackgroundPicture));
            // Turning protection off again leaves the remembered state off for later tests.
            later.CloseProtect();
        }

        [Fact]
        public void TextBecomesTheLinkItCallsFor()
        {
            // A unique temporary folder keeps the files of different runs apart.
            string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "lnk" + Guid.NewGuid().ToString("N"))).FullName;
            string docs = Directory.CreateDirectory(Path.Combine(folder, "docs")).FullName;
            string csv = Path.Combine(folder, "data.csv"), other = Path.Combine(docs, "note.txt");
            File.WriteAllText(csv, "x");
            File.WriteAllText(Path.Combine(folder, "readme.txt"), "");
            File.WriteAllText(other, "");
            var app = new ApplicationClass();
            // Opening the CSV gives the workbook a folder on disk, against which the relative name
            // readme.txt is resolved.
            app.Workbooks.Open(csv);
            ((Worksheet)app.ThisWorkbook.Sheets.Add(After: app.Sheet())).Name = "汇总";
            app.ThisWorkbook.Worksheets[1].Activate();
            // The texts are a sheet name, a folder, a relative and an absolute file, a full URL, a
            // bare www host, an e-mail address, an IP address, a word, a dotted number and an
            // incomplete e-mail address.
            string[] texts = { "汇总", docs, "readme.txt", other, "http://www.example.com/a?b=1", "www.example.com", "someone@example.com", "192.168.1.1", "hello", "1.2.3", "mail@" };
            for (int i = 0; i < texts.Length; i++) app.Sheet().Cells[i + 1, 1].Value = texts[i];
            app.At("A1:A11").Select();
            new ClsTextToLink(app).TextToLink();
            // Gives "Address#SubAddress" of the cell's first hyperlink, or null when the cell has
            // none.
            string Link(int row) => app.Sheet().Cells[row, 1].Hyperlinks.Count == 0 ? null
                : app.Sheet().Cells[row, 1].Hyperlinks[1].Address + "#" + app.Sheet().Cells[row, 1].Hyperlinks[1].SubAddress;
            Assert.Equal(new[] { "#'汇总'!A1", docs + "#", "readme.txt#", other + "#", "http://www.example.com/a?b=1#", "www.example.com#",
                "MAILTO:someone@example.com#", "http://192.168.1.1#", null, null, null }, Enumerable.Range(1, texts.Length).Select(Link));
        }

        [Fact]
        public void DisplaySettingsShowTheWindowAndApplyOnlyOnOk()
        {
            var app = Book.New();
            // These settings make the starting state mixed, so both checked and cleared boxes are
            // tested.
            app.ActiveWindow.DisplayHeadings = false;
            app.DisplayFormulaBar = false;
            app.DisplayStatusBar = false;
            app.Sheet().DisplayPageBreaks = true;
            string[] boxes = { "chkBackground", "chkHeadings", "chkSheetTabs", "chkFormulaBar", "chkStatusBar", "chkPageBreaks",
                "chkVerticalScrollBar", "chkHorizontalScrollBar", "chkOpenDate", "chkSaveDate" };
            // Both strings use the same order. The ten boxes are read against gridlines, headings,
            // tabs, formula bar, status bar, page breaks, both scroll bars, DisplayFormulas and
            // DisplayZeros.
            string State(Form f) => string.Concat(boxes.Select(b => Ui.Find<CheckBox>(f, b).Checked ? "1" : "0"));
            string Window() => string.Concat(new[] { app.ActiveWindow.DisplayGridlines, app.ActiveWindow.DisplayHeadings, app.ActiveWindow.DisplayWorkbookTabs,
                app.DisplayFormulaBar, app.DisplayStatusBar, app.Sheet().DisplayPageBreaks, app.ActiveWindow.DisplayVerticalScrollBar,
                app.ActiveWindow.DisplayHorizontalScrollBar, app.ActiveWindow.DisplayFormulas, app.ActiveWindow.DisplayZeros }.Select(b => b ? "1" : "0"));
            Assert.Equal("1010011101", Window());
            foreach (string button in new[] { "btnCancel", "btnOk" })
            {
                Ui.Run(() => new ClsWinWrap(app.Hwnd).ShowDialog(new FrmExcelDisplaySetting(app)), f =>
                {
                    Assert.Equal("1010011101", State(f));
                    int painted = 0;
                    Ui.Find<PictureBox>(f, "picPreview").Paint += (s, e) => painted++;
                    // Each toggled box repaints the preview once, which gives four paints for four
                    // boxes.
                    foreach (string b in new[] { "chkBackground", "chkHeadings", "chkOpenDate", "chkSaveDate" }) Ui.Find<CheckBox>(f, b).Checked ^= true;
                    Assert.Equal(4, painted);
                    Ui.Click(f, button);
                });
                // Cancel changes nothing. OK applies the four toggles, so "1010011101" becomes
                // "0110011110".
                Assert.Equal(button == "btnOk" ? "0110011110" : "1010011101", Window());
            }
        }

        [Fact]
        public void ColorTotalCountsAndSumsCellsOfTheChosenFillPerColumn()
        {
            // Row 2 has an extra value 5 in D2, so column D has no header.
            var app = Book.New(new object[] { "名称", "数量", "金额" }, new object[] { "甲", 10, 1.5, 5 }, new object[] { "乙", 20, 2 },
                new object[] { "丙", 30, 4 }, new object[] { "丁", "无", 8 });
            // Yellow (65535) is put on cells in B, C and D, and on E1, which lies outside the
            // range and serves as the sample cell. C5 gets a different fill.
            foreach (string a in new[] { "B2", "B4", "B5", "C2", "C3", "D2", "E1" }) app.At(a).Interior.Color = 65535;
            app.At("C5").Interior.Color = 255;
            new ClsColorTotal(app).ColorTotal();
            var form = Ui.Open<FrmColorTotal>();
            // A second call reuses the open form instead of opening another.
            new ClsColorTotal(app).ColorTotal();
            Assert.Single(System.Windows.Forms.Application.OpenForms.OfType<FrmColorTotal>());
            // OK before anything is chosen only warns.
            Assert.Equal("请选择统计区域、颜色和统计列。", Ui.Run(() => Ui.Click(form, "btn_OK")).Single());
            Pick(app, form, "btnRangeOpen", "A1:D5");
            Assert.Equal("Sheet1|$A$1:$D$5", Ui.Find<ComboBox>(form, "cboSheet").SelectedItem + "|" + Ui.Find<TextBox>(form, "txtRange").Text);
            var columns = Ui.Find<CheckedListBox>(form, "cblColumns");
            // A column without a header is listed by the address of its first cell.
            Assert.Equal(new[] { "名称", "数量", "金额", "D1" }, columns.Items.Cast<string>());
            // The fill codes are listed once each, in first-seen order, starting with the unfilled
            // A1.
            Assert.Equal(new[] { "16777215", "65535", "255" }, Ui.Find<ComboBox>(form, "cboCode").Items.Cast<string>());
            Pick(app, form, "btnColorCellOpen", "E1");
            Assert.Equal("65535", Ui.Find<ComboBox>(form, "cboCode").SelectedItem);
            columns.SetItemChecked(0, false);
            // In 数量, B2, B4 and B5 are yellow: 10 + 30 = 40 with a count of 3, so the text "无" is
            // counted but not added. In 金额, C2 and C3 give 1.5 + 2 = 3.5, and C5's other fill is
            // left out. D2 gives 5, and the cleared 名称 column is skipped.
            Assert.Equal("数量：个数 3，合计 40\r\n金额：个数 2，合计 3.5\r\nD1：个数 1，合计 5\r\n", Ui.Run(() => Ui.Click(form, "btn_OK")).Single().Replace(Environment.NewLine, "\r\n"));
            form.Close();
            Assert.Null(FrmColorTotal._instance);
        }

        [Fact]
        public void InsertDateWritesTheCalendarDateInTheChosenFormatAndRemembers()
        {
            // West of universal time, where a calendar date taken as universal would fall on the day before.
            string zone = Environment.GetEnvironmentVariable("TZ");
            // ClearCachedData makes TimeZoneInfo read the local zone again after the variable
            // changes.
            Environment.SetEnvironmentVariable("TZ", "America/New_York");
            TimeZoneInfo.ClearCachedData();
            try
            {
                InsertDate();
            }
            finally
            {
                // Setting the saved value back, where null removes the variable, and clearing the
                // cache again restores the zone for later tests.
                Environment.SetEnvironmentVariable("TZ", zone);
                TimeZoneInfo.ClearCachedData();
            }
        }

        private static void InsertDate()
        {
            var app = Book.New();
            app.At("A1:B2").Select();
            new ClsWinWrap(app.Hwnd).Show(new FrmInputDate(app));
            var form = Ui.Open<FrmInputDate>();
            // Picks the date in the calendar control.
            Ui.Find<MonthCalendar>(form, "monthCalendar1").SetDate(new DateTime(2024, 1, 5));
            Ui.Find<RadioButton>(form, "rdoCurrentDate").Checked = true;
            // The current-date preview begins with the calendar date and is followed by a time.
            Assert.StartsWith("2024/1/5 ", Ui.Find<Label>(form, "lblPreview").Text);
            Ui.Find<RadioButton>(form, "rdoUserDefined").Checked = true;
            Ui.Find<TextBox>(form, "txtFormat").Text = "yyyy年m月d日 aaaa";
            // "aaaa" is Excel's weekday-name code, and 5 Jan 2024 is a Friday.
            Assert.Equal("2024年1月5日 星期五", Ui.Find<Label>(form, "lblPreview").Text);
            string[] offered = null;
            // The format picker opens modally, and choosing a format with OK writes it back into
            // txtFormat and the preview.
            Ui.Run(() => Ui.Click(form, "btnSelFormat"), f =>
            {
                var list = Ui.Find<ListBox>(f, "lstFormat");
                offered = list.Items.Cast<string>().ToArray();
                list.SelectedItem = "yyyy-mm-dd";
                Ui.Click(f, "btnOK");
            });
            Assert.Contains("yyyy年m月d日", offered);
            Assert.Equal("2024-01-05", Ui.Find<Label>(form, "lblPreview").Text);
            // Moving the form before OK tests that its position is saved.
            form.Left = 40;
            Ui.Click(form, "btnOK");
            Assert.Null(FrmInputDate._instance);
            foreach (Range cell in app.At("A1:B2"))
            {
                // Every cell of the selection gets the date, not just the active cell. In the zone
                // set above, a date taken as universal time would read 2024-01-04.
                Assert.Equal(new DateTime(2024, 1, 5), cell.Value);
                Assert.Equal("2024-01-05", cell.Text);
            }
            // A new form restores the user-defined mode and format. Left is stored under DateSet
            // in the add-in config.
            var again = new FrmInputDate(app);
            new ClsWinWrap(app.Hwnd).Show(again);
            Assert.True(Ui.Find<RadioButton>(again, "rdoUserDefined").Checked);
            Assert.Equal("yyyy-mm-dd", Ui.Find<TextBox>(again, "txtFormat").Text);
            Assert.Equal(40, new ClsThisAddinConfig(ClsGetThisAddinInfo.PublicPath).ReadConfig("DateSet", "Left", 0));
            again.Close();
        }
    }
}
