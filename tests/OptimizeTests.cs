/*
 * Exercises the Optimize tools in a live workbook. These cover the data-analysis dialog and
 * ClsOptimize's finders and fixers, ClsNumberChange's number-to-text conversions and
 * ClsGetDataInCells' extraction forms. They also cover bulk shape deletion, the add-text and
 * delete-text dialogs, and alternating row or column colours. Each test builds a sheet with
 * Book.New and drives the forms by control name through Ui. It then checks the preview or labels
 * the form shows, the windows Ui.Run reports in the order they appeared, and the values, formulas
 * and formats left in the cells.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DorreRen;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.Excel;
using Optimize;
using Xunit;

namespace Tests
{
    public class OptimizeTests
    {
        /// <summary>
        /// This exact text is what the Chinese-text and comment extraction tools show instead of
        /// running.
        /// </summary>
        private const string Licence = "该功能仅供免费版使用，请购买后继续使用，谢谢!";

        /// <summary>
        /// Collects its arguments as one row for Book.New; a call with no arguments gives a blank
        /// row.
        /// </summary>
        private static object[] Row(params object[] cells) => cells;

        /// <summary>
        /// Cells are enumerated row by row, so A1:B3 yields A1, B1, A2, B2, A3, B3.
        /// </summary>
        private static object[] Values(Microsoft.Office.Interop.Excel.Application app, string address) =>
            app.At(address).Cast<Range>().Select(c => (object)c.Value).ToArray();

        /// <summary>
        /// With formulas set, this reads Formula, which is the formula text for formula cells.
        /// Otherwise it reads Text, the displayed string.
        /// </summary>
        private static string[] Texts(Microsoft.Office.Interop.Excel.Application app, string address, bool formulas = false) =>
            app.At(address).Cast<Range>().Select(c => (string)(formulas ? c.Formula : c.Text)).ToArray();

        /// <summary>
        /// A hidden result panel gives null, so null means that check found nothing to report.
        /// </summary>
        private static string[] Labels(Form form, string prefix, int count) =>
            Enumerable.Range(1, count).Select(i => Ui.Find<Panel>(form, "resultPanel" + i).Visible ? Ui.Find<System.Windows.Forms.Label>(form, prefix + i).Text : null).ToArray();

        [Fact]
        public void DataOptimisationFindsEachFindingFixesItAndRates()
        {
            // The test data is built so each finder has one hit. B is an empty column inside the
            // data and row 3 an empty row. A2 holds the control character U+0007, and C2 has a run
            // of spaces. The fill on A6 lies outside the data, there is one oval shape, and C1
            // carries a comment.
            var app = Book.New(Row("名称", null, "备注"), Row("a\u0007b", null, "x   y"), Row(), Row("c", null, "z"));
            app.At("A6").Interior.Color = 255;
            app.Sheet().Shapes.AddShape(MsoAutoShapeType.msoShapeOval, 0, 0, 20, 20);
            app.At("C1").AddComment("说明");
            string[] found = null, done = null;
            string score = null, rating = null;
            // Ui.Press("Yes") answers the confirmation raised when the extra-formats fix is
            // pressed.
            var seen = Ui.Run(() => new ClsWinWrap(app.Hwnd).ShowDialog(new FrmAnalysisTabel(app)), form =>
            {
                Ui.Click(form, "startButton");
                found = Labels(form, "detailsLabel", 6);
                score = Ui.Find<System.Windows.Forms.Label>(form, "finalScoreLabel").Text;
                rating = Ui.Find<System.Windows.Forms.Label>(form, "completeLabel").Text;
                // The six fixes run in panel order, and the asserts below describe the sheet after
                // all of them.
                for (int i = 1; i <= 6; i++) Ui.Click(form, "solveBtn" + i);
                done = Labels(form, "detailsLabel", 6);
                form.Close();
            }, Ui.Press("Yes"));
            // Each label reports the count its check found, in panel order: empty rows, empty
            // columns, special characters, consecutive spaces, extra formats and objects.
            Assert.Equal(new[] { "发现 1 个空行", "发现 1 个空列", "发现 1 个单元格含有特殊字符", "发现 1 个单元格含有连续空格",
                "发现 6 个单元格有多余的格式", "发现 1 个对象（图形、图片、控件等）" }, found);
            // The score and rating texts are compared verbatim. The sheet with no findings below
            // scores 100.
            Assert.Equal("10", score);
            Assert.Equal("0000002 Poor", rating);
            Assert.Equal("9000Clear formatting 4 000002processing completed", done[4]);
            Assert.Equal("对象已全部删除", done[5]);
            // Only two windows appear: the dialog and the confirmation before the extra formatting
            // is cleared.
            Assert.Equal(new[] { "data optimization", "确定清除数据区域以外的多余格式吗？" }, seen);
            // The empty row and column are gone, the control character is stripped and the run of
            // spaces becomes one space. The data shrinks to A1:B3, and UsedRange shrinks with it.
            Assert.Equal(new object[] { "名称", "备注", "ab", "x y", "c", "z" }, Values(app, "A1:B3"));
            Assert.Equal("$A$1:$B$3", app.Sheet().UsedRange.get_Address());
            // Deleting objects removes the oval but spares the comment's shape.
            Assert.Equal(MsoShapeType.msoComment, app.Sheet().Shapes.Cast<Shape>().Single().Type);

            // "a b" has a single space and is not reported, so every panel stays hidden.
            var clean = Book.New(Row("名称", "数量"), Row("a b", 1));
            Ui.Run(() => new ClsWinWrap(clean.Hwnd).ShowDialog(new FrmAnalysisTabel(clean)), form =>
            {
                Ui.Click(form, "startButton");
                found = Labels(form, "detailsLabel", 6);
                score = Ui.Find<System.Windows.Forms.Label>(form, "finalScoreLabel").Text;
                rating = Ui.Find<System.Windows.Forms.Label>(form, "completeLabel").Text;
                form.Close();
            });
            Assert.All(found, Assert.Null);
            Assert.Equal("100", score);
            Assert.Equal("0000002 No bad format \t", rating);
        }

        [Fact]
        public void OptimisationLooksOnlyInsideTheDataAndKeepsFormatsWhenDeclined()
        {
            // Row 2 is blank. B3's formula appends two spaces, and C3 contains the zero-width
            // space U+200B. E5's fill lies outside the A1:C3 data.
            var app = Book.New(Row("a", null, "b"), Row(), Row("c", "=A1&\"  \"", "d\u200Be"));
            app.At("E5").Interior.Color = 255;
            var optimize = new ClsOptimize(app);
            // Row 2 is the only empty row. No column counts as empty because column B holds the
            // formula in B3.
            Assert.Equal(new[] { 2 }, optimize.GetEmptyLines(true));
            Assert.Empty(optimize.GetEmptyLines(false));
            // Formatting beyond the data is split into rows below it (A4:E5) and columns to its
            // right (D1:E3). Both reach out to the formatted E5.
            Assert.Equal(new[] { "$A$4:$E$5", "$D$1:$E$3" }, optimize.GetExtraStyleRanges().Select(r => r.get_Address()));
            // The two spaces produced by B3's formula are not reported.
            Assert.Empty(optimize.GetExtraSpaceCells());
            // The zero-width space counts as a special character.
            Assert.Equal("$C$3", optimize.GetSpecialCharCells().Single().get_Address());
            int cleared = 0;
            // Answering No makes ClearStyle return a negative number and leaves the fill on E5 in
            // place.
            Ui.Run(() => cleared = optimize.ClearStyle(), Ui.Press("No"));
            Assert.True(cleared < 0);
            Assert.Equal(255.0, app.At("E5").Interior.Color);

            // A blank workbook yields empty results from each finder.
            var empty = new ClsOptimize(Book.New());
            Assert.Empty(empty.GetEmptyLines(true).Concat(empty.GetEmptyLines(false)));
            Assert.Empty(empty.GetExtraStyleRanges());
        }

        /// <summary>
        /// Each row gives a method name, then a value with its converted form, then a second value
        /// with its converted form. The text "ab" and the formula =A1 in between must survive
        /// unchanged.
        /// </summary>
        [Theory]
        [InlineData("NumberToText", 12, "12", 3.5, "3.5")]
        [InlineData("TextToNumber", "'12", 12.0, "1,234.5", 1234.5)]
        [InlineData("NumberToUpChar", 1234, "壹仟贰佰叁拾肆", 10.5, "壹拾点伍")]
        [InlineData("NumberToChineseMoney", 1234.56, "壹仟贰佰叁拾肆元伍角陆分", 100, "壹佰元整")]
        [InlineData("NumberToLowChar", 1234, "一千二百三十四", 0, "零")]
        [InlineData("NumberToEnglish", 1234, "one thousand two hundred thirty-four", 21, "twenty-one")]
        [InlineData("NumberToSort", 1, "1st", 22, "22nd")]
        public void NumberConversionChangesTheNumbersOfTheSelection(string method, object first, object firstAfter, object last, object lastAfter)
        {
            var app = Book.New(Row(first), Row("ab"), Row(last), Row("=A1"));
            app.At("A1:A4").Select();
            // The method is found by its name through reflection, so each InlineData name must be
            // a public ClsNumberChange method taking the range.
            var seen = Ui.Run(() => typeof(ClsNumberChange).GetMethod(method).Invoke(new ClsNumberChange(app), new[] { app.Selection }));
            Assert.Equal(new[] { firstAfter, "ab", lastAfter, null }, Values(app, "A1:A4"));
            Assert.Equal("=A1", app.At("A4").Formula);
            // A single message reporting success (成功) is expected.
            Assert.Contains("成功", seen.Single());
            // NumberToText also sets the text format "@", so Excel keeps "12" as text.
            if (method == "NumberToText") Assert.Equal("@", app.At("A1").NumberFormat);
        }

        /// <summary>
        /// The range is passed directly rather than selected, and the displayed texts are returned
        /// in row order.
        /// </summary>
        private static string[] Converted(string method, params double[] numbers)
        {
            var app = Book.New(numbers.Select(n => Row(n)).ToArray());
            Range cells = app.At("A1:A" + numbers.Length);
            Ui.Run(() => typeof(ClsNumberChange).GetMethod(method).Invoke(new ClsNumberChange(app), new object[] { cells }));
            return cells.Cast<Range>().Select(c => (string)c.Text).ToArray();
        }

        [Fact]
        public void ChineseCapitalsAndLowerCaseReadZerosAndGroups()
        {
            // These cases cover zeros inside a number (1001 → 壹仟零壹), a zero before a group (10001
            // → 壹万零壹), and whole ten-thousand and hundred-million groups (100000 → 壹拾万, 110000000
            // → 壹亿壹仟万). Decimals are read digit by digit after 点, and negatives take 负. Tens keep
            // their leading one (10 → 壹拾 or 一十).
            double[] numbers = { 0, 10, 100, 1001, 10001, 100000, 1000100, 110000000, 1.05, -12.5 };
            Assert.Equal(new[] { "零", "壹拾", "壹佰", "壹仟零壹", "壹万零壹", "壹拾万", "壹佰万零壹佰", "壹亿壹仟万", "壹点零伍", "负壹拾贰点伍" },
                Converted("NumberToUpChar", numbers));
            Assert.Equal(new[] { "零", "一十", "一百", "一千零一", "一万零一", "一十万", "一百万零一百", "一亿一千万", "一点零五", "负一十二点五" },
                Converted("NumberToLowChar", numbers));
        }

        [Fact]
        public void RmbCapitalsEndInZhengOrFenAndRoundToFen()
        {
            // Whole amounts end in 整, while amounts with fen do not. 0.05 has no 元 part, and
            // 1001.05 puts 零 where the jiao digit is zero. 2.675 gives 捌分, so the amount is
            // rounded up to the fen rather than cut.
            Assert.Equal(new[] { "零元整", "壹拾元整", "壹佰元整", "壹仟零壹元整", "伍分", "伍角", "壹仟零壹元零伍分", "壹佰元伍角", "贰元陆角捌分", "负壹拾贰元伍角" },
                Converted("NumberToChineseMoney", 0, 10, 100, 1001, 0.05, 0.5, 1001.05, 100.5, 2.675, -12.5));
        }

        [Fact]
        public void EnglishWordsAndOrdinals()
        {
            // There is no "and", and a hyphen appears only between tens and units. Decimals are
            // read digit by digit after "point", and negatives take "minus".
            Assert.Equal(new[] { "zero", "ten", "one hundred", "one thousand one", "one million two", "one point zero five", "minus twelve point five", "one hundred fifteen thousand" },
                Converted("NumberToEnglish", 0, 10, 100, 1001, 1000002, 1.05, -12.5, 115000));
            // 11 to 13 and 111 take "th", while 101 and 1001 take "st". The sign is kept (-1st),
            // and a non-integer such as 2.5 is left as it displays.
            Assert.Equal(new[] { "0th", "1st", "2nd", "3rd", "4th", "10th", "11th", "12th", "13th", "21st", "100th", "101st", "111th", "1001st", "-1st", "2.5" },
                Converted("NumberToSort", 0, 1, 2, 3, 4, 10, 11, 12, 13, 21, 100, 101, 111, 1001, -1, 2.5));
        }

        [Fact]
        public void ConversionOfAnEmptySelectionSaysSoAndChangesNothing()
        {
            var app = Book.New();
            // A range of empty cells produces one message saying there is nothing to convert, and
            // no cell changes.
            var seen = Ui.Run(() => new ClsNumberChange(app).NumberToChineseMoney(app.At("B2:C3")));
            Assert.Equal("所选区域中没有可以转换的数据!", seen.Single());
            Assert.Equal(new object[] { null, null, null, null }, Values(app, "B2:C3"));
        }

        /// <summary>
        /// The source cells are "ab12.5cd", 34 and "x中y", and each case lists what lands in C2
        /// downwards, one piece per row. The number case yields only 34. Letters come one per row,
        /// digits and the point come from the first cell with the digits as numbers, and the last
        /// case keeps everything except digits and the point.
        /// </summary>
        [Theory]
        [InlineData("GetNumberFromCells", new object[] { 34.0 })]
        [InlineData("GetEnglishCharFromCells", new object[] { "a", "b", "c", "d", "x", "y" })]
        [InlineData("GetTextAndPointFromCells", new object[] { 1.0, 2.0, ".", 5.0 })]
        [InlineData("GetTextNoPointFromCells", new object[] { "a", "b", "c", "d", "x", "中", "y" })]
        public void ExtractionWritesOneColumnWhereTheUserSays(string method, object[] expected)
        {
            var app = Book.New(Row("ab12.5cd"), Row(34), Row("x中y"));
            app.At("A1:A3").Select();
            // The method opens FrmGetSingleData without waiting, and Ui.Open then fetches the open
            // form.
            typeof(ClsGetDataInCells).GetMethod(method).Invoke(new ClsGetDataInCells(app), null);
            var form = Ui.Open<FrmGetSingleData>();
            // The source box is prefilled with the selection's absolute address.
            Assert.Equal("$A$1:$A$3", Ui.Find<TextBox>(form, "txtSource").Text);
            Ui.Find<TextBox>(form, "txtAim").Text = "C2";
            Ui.Click(form, "btnOK");
            // Pressing OK clears the static _instance, so the next call builds a new form.
            Assert.Null(FrmGetSingleData._instance);
            // One cell past the expected results is checked to be empty, to show nothing extra was
            // written.
            Assert.Equal(expected.Concat(new object[] { null }), Values(app, "C2:C" + (expected.Length + 2)));
        }

        [Fact]
        public void ExtractionBetweenTwoStringsGivesOneRowPerCell()
        {
            // "编号[A1]号" gives A1 and "[B22]" gives B22. "无" has no start string and "[C3" lacks
            // the end string, so both leave their rows empty. Each source cell keeps its own row.
            var app = Book.New(Row("编号[A1]号"), Row("[B22]"), Row("无"), Row("[C3"));
            app.At("A1:A4").Select();
            new ClsGetDataInCells(app).GetDataBetweenStrings();
            var form = Ui.Open<FrmGetSingleDataEx>();
            Assert.Equal("开始字符串:", Ui.Find<System.Windows.Forms.Label>(form, "lblStart").Text);
            Ui.Find<TextBox>(form, "txtStart").Text = "[";
            Ui.Find<TextBox>(form, "txtEnd").Text = "]";
            // The prompt answers with C1:D2, but only its top-left cell $C$1 goes into txtAim.
            app.InputBoxDefault = "C1:D2";
            Ui.Run(() => Ui.Click(form, "btnAim"), Ui.Press("btnOK"));
            Assert.Equal("$C$1", Ui.Find<TextBox>(form, "txtAim").Text);
            Ui.Click(form, "btnOK");
            Assert.Null(FrmGetSingleDataEx._instance);
            Assert.Equal(new object[] { "A1", "B22", null, null }, Values(app, "C1:C4"));
        }

        [Fact]
        public void ChineseAndCommentExtractionStopAtTheLicence()
        {
            // Both tools stop at the licence message, and no extraction form is left open.
            var app = Book.New(Row("中文"));
            app.At("A1").AddComment("批注");
            var seen = Ui.Run(() =>
            {
                new ClsGetDataInCells(app).GetChineseCharFromCells();
                new ClsGetDataInCells(app).GetCommentsFromCells();
            });
            Assert.Equal(new[] { Licence, Licence }, seen);
            Assert.Null(FrmGetSingleData._instance);
        }

        /// <summary>
        /// Shows FrmDeleteShapes and records the caption of each listed check box. It then ticks
        /// the named boxes and presses delete.
        /// </summary>
        private static Dictionary<string, string> DeleteShapes(Microsoft.Office.Interop.Excel.Application app, params string[] boxes)
        {
            var texts = new Dictionary<string, string>();
            // The loop pumps messages until the form's caption is set, before any label is read.
            Ui.Run(() => new ClsWinWrap(app.Hwnd).ShowDialog(new FrmDeleteShapes(app)), form =>
            {
                while (form.Text != "批量删除对象") System.Windows.Forms.Application.DoEvents();
                // Each caption ends with the number of matching objects in parentheses.
                foreach (string name in new[] { "checkBox1", "checkBox2", "checkBox4", "checkBox5", "checkBox7", "checkBox8", "checkBox14", "checkBox17", "checkBox19", "checkBox22", "checkBox27" })
                {
                    texts[name] = Ui.Find<CheckBox>(form, name).Text;
                }
                foreach (string name in boxes) Ui.Find<CheckBox>(form, name).Checked = true;
                Ui.Click(form, "btnDelete");
            });
            return texts;
        }

        [Fact]
        public void DeleteShapesCountsEachTypeAndDeletesTheCheckedOnes()
        {
            var app = Book.New(Row("a"));
            Shapes shapes = app.Sheet().Shapes;
            // The sheet gets two auto shapes, a line, a text box, a chart, a button and a check
            // box form control, ActiveX command button and text box controls, a packaged OLE
            // object and a comment.
            shapes.AddShape(MsoAutoShapeType.msoShapeOval, 0, 0, 20, 20);
            shapes.AddShape(MsoAutoShapeType.msoShapeRectangle, 0, 0, 20, 20);
            shapes.AddLine(0, 0, 10, 10);
            shapes.AddTextbox(MsoTextOrientation.msoTextOrientationHorizontal, 0, 0, 50, 20);
            shapes.AddChart();
            shapes.AddFormControl(XlFormControl.xlButtonControl, 0, 0, 50, 20);
            shapes.AddFormControl(XlFormControl.xlCheckBox, 0, 0, 50, 20);
            shapes.AddOLEObject("Forms.CommandButton.1");
            shapes.AddOLEObject("Forms.TextBox.1");
            shapes.AddOLEObject("Package");
            app.At("A1").AddComment("批注");

            // checkBox1 deletes both auto shapes, checkBox17 the form button and checkBox27 the
            // ActiveX text box. The counts show that the ActiveX controls are counted apart from
            // form controls and shapes. OLE对象 counts only the package, and 全部控件 counts the two
            // ActiveX controls.
            var texts = DeleteShapes(app, "checkBox1", "checkBox17", "checkBox27");
            Assert.Equal(new[] { "自选图形（包括标注和自由曲线）(2)", "线条（直线和箭头）(1)", "图片(0)", "图表(1)", "OLE对象(1)", "文本框(1)", "复选框(1)",
                "命令按钮(1)", "全部控件(2)", "命令按钮(1)", "文本框(1)" }, texts.Values);
            // What survives is the line, the text box, the chart, the check box form control, the
            // ActiveX command button, the package and the comment.
            Assert.Equal(new[] { MsoShapeType.msoLine, MsoShapeType.msoTextBox, MsoShapeType.msoChart, MsoShapeType.msoFormControl,
                MsoShapeType.msoOLEControlObject, MsoShapeType.msoEmbeddedOLEObject, MsoShapeType.msoComment }, shapes.Cast<Shape>().Select(s => s.Type).ToArray());
            Assert.Equal(XlFormControl.xlCheckBox, shapes.Cast<Shape>().ElementAt(3).FormControlType);
            Assert.Equal("Forms.CommandButton.1", shapes.Cast<Shape>().ElementAt(4).OLEFormat.progID);

            // chkAll deletes every type, and only the comment's shape remains.
            DeleteShapes(app, "chkAll");
            Assert.Equal(MsoShapeType.msoComment, shapes.Cast<Shape>().Single().Type);
        }

        /// <summary>
        /// Runs show, then fills the first form with set and reads the preview's lines before
        /// pressing btnOK. Any extra handlers deal with the windows that follow, such as a
        /// confirmation.
        /// </summary>
        private static string[] Dialog(System.Action show, string preview, Action<Form> set, params Action<Form>[] more)
        {
            string[] lines = null;
            // The preview is read after set and before OK, so it must already reflect the changed
            // controls.
            Ui.Run(show, new Action<Form>[] { form =>
            {
                set(form);
                lines = Ui.Find<TextBox>(form, preview).Lines;
                Ui.Click(form, "btnOK");
            } }.Concat(more).ToArray());
            return lines;
        }

        /// <summary>
        /// Finds a control by name and type and applies the change to it.
        /// </summary>
        private static void Set<T>(Form form, string name, Action<T> set) where T : Control => set(Ui.Find<T>(form, name));

        [Fact]
        public void AddTextWritesWhatThePreviewShows()
        {
            // By default new text goes at the front, and formula cells are neither previewed nor
            // changed.
            var app = Book.New(Row("ab"), Row(12), Row("=LEN(A1)"));
            app.At("A1:A3").Select();
            var optimize = new ClsOptimize(app);
            string[] lines = Dialog(optimize.AddText, "txtPreview", f => Set<TextBox>(f, "txtNewText", t => t.Text = "X"));
            Assert.Equal(new[] { "Xab", "X12" }, lines);
            Assert.Equal(lines.Concat(new[] { "=LEN(A1)" }), Texts(app, "A1:A3", true));

            // Position mode with the default position inserts after the first character, so "Xab"
            // becomes "X-ab".
            lines = Dialog(optimize.AddText, "txtPreview", f =>
            {
                Set<RadioButton>(f, "rabPosition", r => r.Checked = true);
                Set<TextBox>(f, "txtNewText", t => t.Text = "-");
            });
            Assert.Equal(new[] { "X-ab", "X-12" }, lines);
            Assert.Equal(lines, Texts(app, "A1:A2"));

            // rabLast appends the text. With formulas included, "+1" is added to the formula text,
            // and "Yes" answers the confirmation that including formulas raises.
            lines = Dialog(optimize.AddText, "txtPreview", f =>
            {
                Set<RadioButton>(f, "rabLast", r => r.Checked = true);
                Set<CheckBox>(f, "chkIsIncludeFormula", c => c.Checked = true);
                Set<TextBox>(f, "txtNewText", t => t.Text = "+1");
            }, Ui.Press("Yes"));
            Assert.Equal(new[] { "X-ab+1", "X-12+1", "=LEN(A1)+1" }, lines);
            Assert.Equal(lines, Texts(app, "A1:A3", true));
        }

        [Fact]
        public void DeleteTextByTextFrontEndAndPositionWritesWhatThePreviewShows()
        {
            var app = Book.New(Row("a-b-c"), Row(12345), Row("=A1&\"-\""));
            app.At("A1:A3").Select();
            var optimize = new ClsOptimize(app);
            // Removes every "-" from text constants, so "a-b-c" becomes "abc". 12345 stays a
            // number and the formula is left alone.
            string[] lines = Dialog(optimize.DeleteText, "textBox1", f => Set<TextBox>(f, "txtByText", t => t.Text = "-"));
            Assert.Equal(new[] { "abc", "12345" }, lines);
            Assert.Equal(new object[] { "abc", 12345.0, null }, Values(app, "A1:A3"));

            // Deleting 2 characters from the front turns "abc" into "c" and "12345" into "345".
            lines = Dialog(optimize.DeleteText, "textBox1", f =>
            {
                Set<RadioButton>(f, "rbDeletePosition", r => r.Checked = true);
                Set<NumericUpDown>(f, "numDeleteLength", n => n.Value = 2);
            });
            Assert.Equal(new[] { "c", "345" }, lines);
            Assert.Equal(lines, Texts(app, "A1:A2"));

            // A new dialog starts again at length 1, so deleting from the end turns "c" into ""
            // and "345" into "34".
            lines = Dialog(optimize.DeleteText, "textBox1", f =>
            {
                Set<RadioButton>(f, "rbDeletePosition", r => r.Checked = true);
                Set<RadioButton>(f, "rbLast", r => r.Checked = true);
            });
            Assert.Equal(new[] { "", "34" }, lines);
            Assert.Equal(lines, Texts(app, "A1:A2"));

            // The default position deletes one character at position 2. "34" becomes "3", and with
            // formulas included =A1&"-" loses its A.
            lines = Dialog(optimize.DeleteText, "textBox1", f =>
            {
                Set<RadioButton>(f, "rbDeletePosition", r => r.Checked = true);
                Set<RadioButton>(f, "rbPosition", r => r.Checked = true);
                Set<CheckBox>(f, "cbIsIncludeFormula", c => c.Checked = true);
            }, Ui.Press("Yes"));
            Assert.Equal(new[] { "", "3", "=1&\"-\"" }, lines);
            Assert.Equal(lines, Texts(app, "A1:A3", true));
        }

        [Fact]
        public void TurnColorAlternatesByRowOrColumnWithTheChosenBorders()
        {
            // A 4-by-3 table is selected for the colouring runs.
            var app = Book.New(Row("a", "b", "c"), Row(1, 2, 3), Row(4, 5, 6), Row(7, 8, 9));
            app.At("A1:C4").Select();
            // These are the expected alternating colours: LightSkyBlue and White converted to
            // Excel colour values.
            double first = ClsTurnColor.ColorNet2Vba(Color.LightSkyBlue), second = ClsTurnColor.ColorNet2Vba(Color.White);
            // Reads the line style of one border index over the whole table. 1 is xlContinuous and
            // -4142 is xlNone.
            object Border(XlBordersIndex index) => app.At("A1:C4").Borders[index].LineStyle;
            var edges = new[] { XlBordersIndex.xlEdgeLeft, XlBordersIndex.xlEdgeTop, XlBordersIndex.xlEdgeBottom, XlBordersIndex.xlEdgeRight };

            Ui.Run(new ClsOptimize(app).TurnColor, f =>
            {
                // The first-colour button shows a colour sample as its image.
                Assert.NotNull(Ui.Find<Button>(f, "btnFirstColor").Image);
                Set<CheckBox>(f, "画竖格子线", c => c.Checked = false);
                Ui.Click(f, "确定");
            });
            // By rows, each row alternates between the two colours, starting with the header. The
            // outer edges and the inside horizontal lines are drawn, while the vertical ones are
            // left off.
            Assert.Equal(new object[] { first, second, first, second }, new[] { "A1:C1", "A2:C2", "A3:C3", "A4:C4" }.Select(a => (object)app.At(a).Interior.Color));
            Assert.All(edges.Select(Border).Append(Border(XlBordersIndex.xlInsideHorizontal)), b => Assert.Equal(1, b));
            Assert.Equal(-4142, Border(XlBordersIndex.xlInsideVertical));

            // By columns, the colours alternate per column. With both grid boxes cleared, only the
            // outer edges stay.
            Ui.Run(new ClsOptimize(app).TurnColor, f =>
            {
                Set<RadioButton>(f, "按列转换", r => r.Checked = true);
                Set<CheckBox>(f, "画横格子线", c => c.Checked = false);
                Set<CheckBox>(f, "画竖格子线", c => c.Checked = false);
                Ui.Click(f, "确定");
            });
            Assert.Equal(new object[] { first, second, first }, new[] { "A1:A4", "B1:B4", "C1:C4" }.Select(a => (object)app.At(a).Interior.Color));
            Assert.All(edges.Select(Border), b => Assert.Equal(1, b));
            // The inside horizontal lines drawn by the previous run are removed, not left in
            // place.
            Assert.Equal(new object[] { -4142, -4142 }, new[] { Border(XlBordersIndex.xlInsideHorizontal), Border(XlBordersIndex.xlInsideVertical) });

            // Cancel leaves the column colours of the previous run unchanged.
            Ui.Run(new ClsOptimize(app).TurnColor, Ui.Press("取消"));
            Assert.Equal(second, app.At("B1:B4").Interior.Color);
        }
    }
}
