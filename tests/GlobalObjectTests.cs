/*
 * These tests cover the add-in's shared helpers, each on a fresh workbook from Book.New where
 * Excel is needed. They check the about and upgrade forms and the key checks of
 * ClsGetThisAddinInfo. The update check is run against UpdateServer.Server, reached by swapping
 * WebRequest.DefaultWebProxy for the length of that test. Other tests cover ClsExcelObject's view
 * switches, lists, address prompts and range tests, the undo sheet, error reports, colour
 * conversion and fading, and the two config stores.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using System.Windows.Forms;
using Config;
using DorreRen;
using Microsoft.Office.Interop.Excel;
using Xunit;

namespace Tests
{
    public class GlobalObjectTests
    {
        [Fact]
        public void AboutShowsVersionAndFreeEdition()
        {
            var app = Book.New();
            string[] labels = null;
            Ui.Run(() => new ClsGetThisAddinInfo(app).ShowAbout(), form =>
            {
                labels = form.Controls.OfType<System.Windows.Forms.Label>().Select(l => l.Text).ToArray();
                form.Close();
            });
            // The free edition is expected to be named in one label and the full version number in
            // another.
            Assert.Contains(labels, t => t.EndsWith(ClsGetThisAddinInfo.FullVersionNumber));
            Assert.Contains(labels, t => t.EndsWith("免费版"));
        }

        [Fact]
        public void UpgradeFormShowsMachineCodeAndRefusesWrongKeys()
        {
            // The three keys are typed into the same open form one after another, and each is
            // expected to be refused with its own message, in order: too short, not made of the
            // expected parts, and not fitting this machine.
            var app = Book.New();
            string code = null;
            var seen = Ui.Run(() => new ClsGetThisAddinInfo(app).ShowUpdateForm(), form =>
            {
                code = Ui.Find<TextBox>(form, "txtMachineCode").Text;
                foreach (string key in new[] { "123", "GGGGG-GGGGG-GGGGG-GGGGG-GGGGG", "00000-00000-00000-00000-000A0" })
                {
                    Ui.Find<TextBox>(form, "txtKey").Text = key;
                    Ui.Click(form, "btnOK");
                }
                form.Close();
            });
            // The code shown in the form must be the one derived from this computer's hard disk
            // number.
            Assert.Equal(ClsGetThisAddinInfo.GetMachineCode(ClsGetComputerInfo.GetHardDiskNumber()), code);
            Assert.Equal(new[] { "升级到高级版", "Key 长度不对，请重新输入。", "通行证由分步构成。向软邦申请。",
                "您的Key序列号不能适用于当前计算机，请确保您输入的是正版授权Key。" }, seen);
            // After the refused keys the edition is still Free.
            Assert.Equal(EnumVersionType.Free, ClsGetThisAddinInfo.GetVersionType());
            Assert.Equal("", ClsGetThisAddinInfo.GetPublicKey());
        }

        [Fact]
        public void KeyCheckRefusesEachMalformedKey()
        {
            // A fixed disk string makes the machine code independent of the computer; it is
            // expected to be 16 characters long.
            string machine = ClsGetThisAddinInfo.GetMachineCode("disk");
            var seen = Ui.Run(() =>
            {
                // Three malformed keys, in order: 28 characters with dashes fails the length
                // check; 29 characters without dashes fails the check on the part between the
                // dashes; 29 characters of zeros in five dashed groups passes both and fails on
                // its content.
                Assert.False(ClsGetThisAddinInfo.CheckKeyAndUpdate(machine, "00000-00000-00000-00000-0000"));
                Assert.False(ClsGetThisAddinInfo.CheckKeyAndUpdate(machine, "00000000000000000000000000000"));
                Assert.False(ClsGetThisAddinInfo.CheckKeyAndUpdate(machine, "00000-00000-00000-00000-00000"));
            });
            Assert.Equal(new[] { "Key 长度不对，请重新输入。", "Key 有效部分长度不对，请重新输入。", "通行证由分布构成，向软邦申请。" }, seen);
            Assert.Equal(16, machine.Length);
        }

        [Fact]
        public void UpdateCheckOffersNewerSaysLatestAndExplainsNoServer()
        {
            // A fresh folder per run keeps old files out, and port 0 lets the system pick a free
            // port, read back through server.Port.
            string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "upd" + Guid.NewGuid().ToString("N"))).FullName;
            var server = new UpdateServer.Server(folder, 0);
            IWebProxy proxy = WebRequest.DefaultWebProxy;
            // The add-in's fixed update links now go to the local server; the old proxy is put
            // back in finally so later tests are not routed here.
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + server.Port);
            try
            {
                File.WriteAllText(Path.Combine(folder, "NewVersion.txt"), "9.9.9");
                File.WriteAllText(Path.Combine(folder, "NewVersionDesc.txt"), "新增颜色统计");
                // 9.9.9 is expected to be newer than the running version; the offer joins version
                // and description with blank lines, and Cancel makes the check return false.
                Assert.True(ClsGetThisAddinInfo.CheckHaveNewVersion());
                var offered = Ui.Run(() => Assert.False(ClsGetThisAddinInfo.CheckUpateVersion()), Ui.Press("Cancel"));
                Assert.Equal("发现新版本：9.9.9\r\n\r\n新增颜色统计\r\n\r\n是否立即更新？", offered.Single());

                // 1.0.0 is not newer, so the same check now reports the add-in as up to date.
                File.WriteAllText(Path.Combine(folder, "NewVersion.txt"), "1.0.0");
                Assert.False(ClsGetThisAddinInfo.CheckHaveNewVersion());
                Assert.Equal("当前已是最新版本。", Ui.Run(() => ClsGetThisAddinInfo.CheckUpateVersion()).Single());

                // With the server stopped the request cannot connect, and the message must not
                // claim the add-in is up to date.
                server.Stop();
                var failed = Ui.Run(() => Assert.False(ClsGetThisAddinInfo.CheckUpateVersion()));
                Assert.NotEqual("当前已是最新版本。", failed.Single());
            }
            finally
            {
                WebRequest.DefaultWebProxy = proxy;
                server.Stop();
            }
        }

        [Fact]
        public void ShareLinkCopiesTheSite()
        {
            // Besides the confirmation message, the site link must be left on the clipboard.
            Assert.Equal("电脑软帮链接已复制到剪切板。", Ui.Run(ClsGetThisAddinInfo.CopyShareLink).Single());
            Assert.Equal(ClsGetThisAddinInfo.LinkWebsite, Clipboard.GetText());
        }

        [Fact]
        public void InputBoxReturnsTextOnOkAndEnterAndNothingOnCancel()
        {
            // Each answer runs against a new box whose default text is "Sheet9", so Result shows
            // what that one answer did.
            string Ask(Action<FrmInputBox> answer)
            {
                var box = new FrmInputBox("名称", "输入", "Sheet9");
                Ui.Run(() => box.ShowDialog(), f => answer((FrmInputBox)f));
                return box.Result;
            }
            // The controls are looked up by their names exactly as given: the first button keeps
            // the default text and the second gives no text.
            Assert.Equal("Sheet9", Ask(f => Ui.Click(f, "/oRxgOoG4zNvthfuWfk9UA")));
            Assert.Equal("", Ask(f => Ui.Click(f, "VhSm3lp2WNp+SXwtwqO1/A")));
            Assert.Equal("汇总", Ask(f =>
            {
                var text = Ui.Find<TextBox>(f, "NU+2DzGVp5sCIBURp41l0A");
                text.Text = "汇总";
                // OnKeyPress is protected on Control, so it is invoked by reflection with a
                // carriage return to stand for Enter pressed in the text box.
                typeof(Control).GetMethod("OnKeyPress", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                    .Invoke(text, new object[] { new KeyPressEventArgs('\r') });
            }));
        }

        [Fact]
        public void ExcelObjectSwitchesAndListsFollowTheWorkbook()
        {
            var app = Book.New(new object[] { "姓名", "年龄" }, new object[] { "张三", 30 });
            var excel = new ClsExcelObject(app);
            // Gridlines and headings belong to the active window and the status bar to the
            // application; scroll bars and workbook tabs are not touched and must stay on.
            excel.DisplayGridlines = false;
            excel.DisplayHeadings = false;
            excel.DisplayPageBreaks = true;
            excel.DisplayStatusBar = false;
            Assert.False(app.ActiveWindow.DisplayGridlines || app.ActiveWindow.DisplayHeadings || app.DisplayStatusBar);
            Assert.True(app.DisplayScrollBars && excel.DisplayPageBreaks && excel.DisplayWorkbookTabs && !excel.DisplayGridlines);

            app.ThisWorkbook.Sheets.Add(After: app.Sheet());
            app.ThisWorkbook.Names.Add("数据", app.At("A1:B2"));
            Assert.Equal(new[] { "Book1" }, excel.GetWorkbooks());
            Assert.Equal(new[] { "Sheet1", "Sheet2" }, excel.GetSheets());
            Assert.Equal(new[] { "数据" }, excel.GetNames());
            Assert.True(excel.IsExistThisSheet("Sheet2"));

            // ChangeViewForName toggles the zoom: the first call gives 25 and the second returns
            // to 100.
            excel.ChangeViewForName();
            Assert.Equal(25, app.ActiveWindow.Zoom);
            excel.ChangeViewForName();
            Assert.Equal(100, app.ActiveWindow.Zoom);

            app.CutCopyMode = XlCutCopyMode.xlCopy;
            app.DataEntryMode = 1;
            excel.CloseCopyMode();
            excel.CloseDataInputMode();
            Assert.Equal(0, (int)app.CutCopyMode);
            // Copy mode is expected to end at 0, and data entry mode at -4146, Excel's xlOff.
            Assert.Equal(-4146, app.DataEntryMode);
        }

        [Fact]
        public void NewSheetNameFollowsTheHighestNumberedSheet()
        {
            var app = Book.New();
            var excel = new ClsExcelObject(app);
            // The next name is one above the highest number among the Sheet names: with only
            // Sheet1 it is Sheet2; after Sheet7 it is Sheet8, not Sheet4 from the three sheets,
            // and SheetX, having no number, is ignored.
            Assert.Equal("Sheet2", excel.GetNewSheetName());
            ((Worksheet)app.ThisWorkbook.Sheets.Add()).Name = "Sheet7";
            ((Worksheet)app.ThisWorkbook.Sheets.Add()).Name = "SheetX";
            Assert.Equal("Sheet8", excel.GetNewSheetName());
        }

        [Fact]
        public void ListHeaderNamesEachColumn()
        {
            var app = Book.New(new object[] { "姓名", "年龄" }, new object[] { "张三", 30 });
            var header = new ClsExcelObject(app).GetListHeader();
            // Each item holds a column letter, and its second sub-item holds that column's row-1
            // heading.
            Assert.Equal(new[] { "A|姓名", "B|年龄" }, header.Select(i => i.Text + "|" + i.SubItems[1].Text));
        }

        [Fact]
        public void SelectionTypeTellsRangesShapesAndCharts()
        {
            var app = Book.New();
            var excel = new ClsExcelObject(app);
            // A selected cell is a Range, a selected rectangle a Rectangle, and a selected chart a
            // ChartObject; once the chart is activated it reads as ChartArea, and a line matches
            // none of these, so it is UnKnow.
            Assert.Equal(EnumSelectionType.Range, excel.GetSelectionType());
            app.Sheet().Shapes.AddShape(Microsoft.Office.Core.MsoAutoShapeType.msoShapeRectangle, 0, 0, 50, 20).Select();
            Assert.Equal(EnumSelectionType.Rectangle, excel.GetSelectionType());
            app.Sheet().Shapes.AddChart().Select();
            Assert.Equal(EnumSelectionType.ChartObject, excel.GetSelectionType());
            ((ChartObject)app.Selection).Activate();
            Assert.Equal(EnumSelectionType.ChartArea, excel.GetSelectionType());
            app.Sheet().Shapes.AddLine(0, 0, 10, 10).Select();
            Assert.Equal(EnumSelectionType.UnKnow, excel.GetSelectionType());
        }

        [Fact]
        public void AddressPickersAnswerThroughTheRangePrompt()
        {
            var app = Book.New();
            var excel = new ClsExcelObject(app);
            app.ThisWorkbook.Sheets.Add(After: app.Sheet());
            // The first sheet is made active again, so answers without a sheet name resolve to
            // Sheet1, and only the last answer names Sheet2.
            app.ThisWorkbook.Sheets[1].Activate();
            string Pick(Func<string> pick, string answer)
            {
                string result = null;
                Ui.Run(() => result = pick(), f =>
                {
                    Ui.Find<TextBox>(f, "txtAnswer").Text = answer;
                    Ui.Click(f, answer == null ? "btnCancel" : "btnOK");
                });
                return result;
            }
            // From "B2:C4,E5" the range prompt keeps only the first area; the row prompt keeps the
            // first row of B2:C4, the column prompt its first column with the sheet name in front,
            // and the cell prompt its top-left cell on the sheet named in the answer.
            Assert.Equal("$B$2:$C$4", Pick(() => excel.GetRangeAddress("区域", "选择"), "B2:C4,E5"));
            Assert.Equal("$B$2:$C$2", Pick(() => excel.GetRowAddress("区域", "选择"), "B2:C4"));
            Assert.Equal("Sheet1!$B$2:$B$4", Pick(() => excel.GetColumnAddress("区域", "选择", true), "B2:C4"));
            Assert.Equal("Sheet2!$B$2", Pick(() => excel.GetCellAddress("区域", "选择"), "Sheet2!B2:C4"));
            // A null answer clicks Cancel, and each prompt then gives an empty address.
            Assert.Equal("", Pick(() => excel.GetRangeAddress("区域", "选择"), null));
        }

        [Fact]
        public void ColumnNamesAndNumbersConvertBothWays()
        {
            // Column names count in base 26 with no zero digit: AA is 1×26+1=27, AZ 26+26=52, and
            // ZZ 26×26+26=702.
            foreach (var (name, number) in new[] { ("A", 1), ("Z", 26), ("AA", 27), ("AZ", 52), ("BA", 53), ("ZZ", 702) })
            {
                Assert.Equal(name, ClsExcelObject.GetColumnNameByNum(number));
                Assert.Equal(number, ClsExcelObject.GetColumnNumByName(name));
            }
        }

        [Fact]
        public void RangeTestsCompareAndTrimToTheUsedArea()
        {
            var app = Book.New(new object[] { 1, 2 }, new object[] { 3, 4 }, new object[] { 1, 2 });
            app.At("D1:E1").MergeCells = true;
            // A merged area such as D1:E1 still counts as one cell.
            Assert.True(ClsExcelObject.IsSingleCell(app.At("A1")) && ClsExcelObject.IsSingleCell(app.At("D1:E1")));
            Assert.False(ClsExcelObject.IsSingleCell(app.At("A1:B1")));
            Assert.True(ClsExcelObject.IsSingleRow(app.At("A1:B1")) && !ClsExcelObject.IsSingleColumn(app.At("A1:B1")));
            Assert.False(ClsExcelObject.IsSingleArea(app.At("A1,B2")));
            // Rows 1 and 3 hold the same values (1, 2), so they compare equal; row 2 holds 3, 4,
            // and a 1×2 range against a 2×1 range differs in shape.
            Assert.True(ClsExcelObject.CompareRanges(app.At("A1:B1"), app.At("A3:B3")));
            Assert.False(ClsExcelObject.CompareRanges(app.At("A1:B1"), app.At("A2:B2")));
            Assert.False(ClsExcelObject.CompareRanges(app.At("A1:B1"), app.At("A1:A2")));
            // Whole columns A:E are cut down to the filled block A1:B3; a range wholly below the
            // data, A5:B6, is cut to its first row.
            Assert.Equal("$A$1:$B$3", ClsExcelObject.OptimizeRangeArea(app.At("A:E"), true, true).get_Address());
            Assert.Equal("$A$5:$B$5", ClsExcelObject.OptimizeRangeArea(app.At("A5:B6"), true, true).get_Address());
            Assert.True(new ClsExcelObject().CellIsNumeric(app.At("A1")) && !new ClsExcelObject().CellIsNumeric(app.At("C1")));
        }

        [Fact]
        public void UndoSheetGetsFormulaFilledOverARectangle()
        {
            // An empty file at the undo path is enough for IsExistUndoXlam to find it.
            File.WriteAllText(ClsUndoXlam.strUndoFullPath, "");
            var app = Book.New();
            Assert.True(ClsUndoXlam.IsExistUndoXlam());
            Workbook undo = app.Workbooks.Open(ClsUndoXlam.strUndoFullPath);
            // The rectangle is read here as row 2, column 3, 3 rows and 2 columns, so C2:D4 is
            // filled; R[0]C[-1] is the cell to the left, giving =B2*2 in C2 and =C4*2 in D4, and
            // row 5 stays empty.
            new ClsUndoXlam(app).TempSheetFillFormula("=R[0]C[-1]*2", new ClsRangeRect(2, 3, 3, 2));
            Worksheet temp = undo.Worksheets[1];
            Assert.Equal("=B2*2", temp.Cells[2, 3].Formula);
            Assert.Equal("=C4*2", temp.Cells[4, 4].Formula);
            Assert.Equal("", temp.Cells[5, 3].Formula);
            // A rectangle taken from C2:D4 and turned back into a range gives the same address.
            Assert.Equal("$C$2:$D$4", new ClsRangeRect(temp.get_Range("C2:D4")).ToRange(temp).get_Address());
        }

        [Fact]
        public void ErrorReportWritesAndAppends()
        {
            string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "rep" + Guid.NewGuid().ToString("N"))).FullName;
            var report = new ClsErrorReport(folder, "第一行");
            report.Append("第二行");
            // The report lives in an ErrorReport subfolder, named ErrReport_ plus 14 digits;
            // Append adds one line after the first.
            Assert.Equal(Path.Combine(folder, "ErrorReport"), Path.GetDirectoryName(report.FullName));
            Assert.Matches(@"^ErrReport_\d{14}\.txt$", report.Name);
            Assert.Equal(new[] { "第一行", "第二行" }, File.ReadAllLines(report.FullName));
        }

        [Fact]
        public void ColorsConvertAndFade()
        {
            // The .NET colour R=CC, G=66, B=33 becomes the VBA value 0x3366CC: red sits in the
            // lowest byte, and ColorVba2Net reverses it.
            Assert.Equal(0x3366CC, ClsTurnColor.ColorNet2Vba(System.Drawing.Color.FromArgb(0xCC, 0x66, 0x33)));
            Assert.Equal(System.Drawing.Color.FromArgb(0xCC, 0x66, 0x33).ToArgb(), ClsTurnColor.ColorVba2Net(0x3366CC).ToArgb());

            var panel = new Panel { BackColor = System.Drawing.Color.FromArgb(10, 20, 30) };
            // Reading Handle creates the panel's window, which the fade needs in order to post its
            // colour steps back to this thread.
            Assert.NotEqual(IntPtr.Zero, panel.Handle);
            Thread ui = Thread.CurrentThread;
            bool offThread = false;
            // The handler records any colour change made on a thread other than the test thread.
            panel.BackColorChanged += (s, e) => offThread |= Thread.CurrentThread != ui;
            new ClsColorChange().ColorChange(panel, System.Drawing.Color.FromArgb(40, 20, 0));
            // Messages are pumped for up to 300 rounds of 10 ms until the panel reaches the target
            // colour; the fade must end exactly on that colour and must change it only on the test
            // thread.
            for (int i = 0; i < 300 && panel.BackColor.ToArgb() != System.Drawing.Color.FromArgb(40, 20, 0).ToArgb(); i++)
            {
                System.Windows.Forms.Application.DoEvents();
                Thread.Sleep(10);
            }
            Assert.Equal(System.Drawing.Color.FromArgb(40, 20, 0).ToArgb(), panel.BackColor.ToArgb());
            Assert.False(offThread);
        }

        [Fact]
        public void ConfigReadsBackWhatIsWritten()
        {
            var config = new ClsThisAddinConfig(ClsGetThisAddinInfo.PublicPath);
            config.WriteConfig("Test", "开", "True");
            config.WriteConfig("Test", "关", "0");
            config.WriteConfig("Test", "一", "1");
            config.WriteConfig("Test", "区域", "Sheet1!$A$1:$A$3");
            config.WriteConfig("Test", "数", "42");
            // "True" and "1" read back as true and "0" as false, and a number comes back as an
            // int.
            Assert.True(config.ReadConfig("Test", "开", false) && config.ReadConfig("Test", "一", false));
            Assert.False(config.ReadConfig("Test", "关", true));
            Assert.Equal("Sheet1!$A$1:$A$3", config.ReadConfig("Test", "区域", ""));
            Assert.Equal(42, config.ReadConfig("Test", "数", 0));
            // A value that is not a number, or a section that was never written, gives back the
            // supplied default.
            Assert.Equal(7, config.ReadConfig("Test", "区域", 7));
            Assert.Equal("无", config.ReadConfig("Other", "开", "无"));

            var quick = new ClsQuickInputConfig(ClsGetThisAddinInfo.PublicPath);
            // Clearing first keeps items from earlier runs out of the numbering.
            quick.DeleteAllItem();
            quick.AddItem("Book1", "Sheet1!$A$1:$A$3", true, false, true);
            quick.AddItem("Book2", "Sheet1!$B:$B", false, false, false);
            // Items are numbered from 1 in the order they are added, and each row carries number,
            // workbook, range and the three flags.
            Assert.Equal(new[] { "1|Book1|Sheet1!$A$1:$A$3|True|False|True", "2|Book2|Sheet1!$B:$B|False|False|False" },
                quick.GetItems().Select(i => string.Join("|", i.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text))));
            Assert.Equal("2", quick.GetItems("Book2").Single().Text);
            // Deleting item 1 succeeds once, and a second delete of the same number finds nothing
            // and returns false.
            Assert.True(quick.DelItem(1));
            Assert.False(quick.DelItem(1));
            Assert.True(quick.DeleteAllItem() && quick.GetItems().Length == 0);
        }
    }
}
