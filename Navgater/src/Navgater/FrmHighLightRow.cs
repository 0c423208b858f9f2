/*
 * Lets the user pick a worksheet range, a key column, a comparison and a value, then recolors each
 * row of that range whose key cell matches. Choosing a range fills the column list with one entry
 * per range column, so a range has to be picked before OK can apply anything. On OK, each row's
 * cell in the chosen column goes through IsMatch, and matching rows get the colors held in the two
 * color properties. The color buttons update those properties and repaint a preview box, and the
 * comparison list is filled when the form loads.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GlobalObject;
using DorreRen;
using Excel = Microsoft.Office.Interop.Excel;

namespace Navgater
{
    public partial class FrmHighLightRow : Form
    {
        /// <summary>
        /// Excel instance passed in by the caller; a new ClsExcelObject is wrapped around it each
        /// time a range is read or resolved.
        /// </summary>
        private readonly Excel.Application excelApplication;
        private IContainer components;
        private Button btnFontColor;
        private Button btnOk;
        private Button btnCancel;
        private Button btnSelectRange;
        private Button btnBackColor;
        private Color highLightFontColor;
        private ComboBox cboWhereType;
        private ComboBox cboColumn;
        private Color highLightBackColor;
        private Label lblRange;
        private Label lblHint;
        private Label lblValue;
        private Label lblCondition;
        private Label lblColumn;
        private PictureBox picPreview;
        private GroupBox grpColor;
        private GroupBox grpCondition;
        private GroupBox grpRange;
        private TextBox txtRange;
        private TextBox txtValue;

        public FrmHighLightRow(Excel.Application application)
        {
            InitializeComponent();

            // Default highlight colors, set after the designer code so the preview paints with
            // them from the first Paint.
            HighLightBackColor = Color.Yellow;
            HighLightFontColor = Color.Red;
            excelApplication = application;
        }


        /// <summary>
        /// Read by the preview painter and by btnOk_Click when coloring rows; the color buttons
        /// write it.
        /// </summary>
        public Color HighLightBackColor
        {
            get { return highLightBackColor; }
            set { highLightBackColor = value; }
        }

        public Color HighLightFontColor
        {
            get { return highLightFontColor; }
            set { highLightFontColor = value; }
        }

        private void picPreview_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;

            string text = StringTable.Get(2174);
            g.Clear(Color.White);
            using (var backBrush = new SolidBrush(HighLightBackColor))
            using (var font = new Font(StringTable.Get(508), 10))
            using (var fontBrush = new SolidBrush(HighLightFontColor))
            {
                // Fills the box minus a margin: with the designer size of 214 by 34 the colored
                // rectangle is 204 by 24 from (4, 4), and the sample text is drawn on it at (64,
                // 10).
                g.FillRectangle(backBrush, 4, 4, picPreview.Width - 10, picPreview.Height - 10);
                g.DrawString(text, font, fontBrush, 64, 10);
            }
        }

        public void LoadWhereType()
        {
            // The array order is the order the comparisons appear in the drop-down; each entry
            // pairs an EnumWhereType value, which btnOk_Click reads back through SelectedValue,
            // with its display text.
            ClsComboData<EnumWhereType>.BindingData(cboWhereType, new[]
            {
                new ClsComboData<EnumWhereType>(EnumWhereType.Equal, StringTable.Get(2206)),
                new ClsComboData<EnumWhereType>(EnumWhereType.UnEqual, StringTable.Get(2214)),
                new ClsComboData<EnumWhereType>(EnumWhereType.More, StringTable.Get(2224)),
                new ClsComboData<EnumWhereType>(EnumWhereType.MoreAndEqual, StringTable.Get(2232)),
                new ClsComboData<EnumWhereType>(EnumWhereType.Less, StringTable.Get(2244)),
                new ClsComboData<EnumWhereType>(EnumWhereType.LessAndEqual, StringTable.Get(2252)),
                new ClsComboData<EnumWhereType>(EnumWhereType.StartWith, StringTable.Get(2264)),
                new ClsComboData<EnumWhereType>(EnumWhereType.StartNoWith, StringTable.Get(2274)),
                new ClsComboData<EnumWhereType>(EnumWhereType.EndWith, StringTable.Get(2286)),
                new ClsComboData<EnumWhereType>(EnumWhereType.EndNoWith, StringTable.Get(2296)),
                new ClsComboData<EnumWhereType>(EnumWhereType.Include, StringTable.Get(2308)),
                new ClsComboData<EnumWhereType>(EnumWhereType.UnInclude, StringTable.Get(2316))
            });
        }

        private void btnBackColor_Click(object sender, EventArgs e)
        {
            var dialog = new ColorDialog();
            dialog.Color = HighLightBackColor;
            // The dialog result is not checked, so the color is read back whether the user
            // confirms or cancels.
            dialog.ShowDialog();
            HighLightBackColor = dialog.Color;
            dialog.Dispose();

            // Refresh repaints picPreview at once so picPreview_Paint shows the new color.
            picPreview.Refresh();
        }

        private void btnFontColor_Click(object sender, EventArgs e)
        {
            var dialog = new ColorDialog();
            dialog.Color = HighLightFontColor;
            dialog.ShowDialog();
            HighLightFontColor = dialog.Color;
            dialog.Dispose();

            picPreview.Refresh();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void FrmHighLightRow_Load(object sender, EventArgs e)
        {
            LoadWhereType();
        }

        private void btnSelectRange_Click(object sender, EventArgs e)
        {
            string address = new ClsExcelObject(excelApplication).GetRangeAddress(Text, "请选择数据区域：");
            // An empty address means no range was chosen, so the text box and column list keep
            // their previous contents.
            if (address.Length == 0)
            {
                return;
            }
            txtRange.Text = address;
            Excel.Range range = new ClsExcelObject(excelApplication).GetRange(txtRange.Text);
            // The stored value is the 1-based position inside the range, while the label comes
            // from the sheet column number: for a range starting at column 3 with three columns,
            // values 1, 2, 3 get labels from columns 3, 4, 5.
            var columns = new ClsComboData<int>[range.Columns.Count];
            for (int i = 0; i < columns.Length; i++)
            {
                columns[i] = new ClsComboData<int>(i + 1, ClsExcelObject.GetColumnNameByNum(range.Column + i));
            }
            ClsComboData<int>.BindingData(cboColumn, columns);
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // cboColumn only gets items in btnSelectRange_Click, so without a range there is no
            // column to read.
            if (txtRange.Text.Length == 0)
            {
                MessageBox.Show("请先选择数据区域！", Text);
                return;
            }
            var whereType = (EnumWhereType)cboWhereType.SelectedValue;
            // Equal and UnEqual may run with an empty value, which matches blank key cells: an
            // empty cell converts to an empty string and compares equal to it.
            if (txtValue.Text.Length == 0 && whereType != EnumWhereType.Equal && whereType != EnumWhereType.UnEqual)
            {
                MessageBox.Show("请输入比较值！", Text);
                return;
            }
            int column = (int)cboColumn.SelectedValue;
            // Each element of Rows is a one-row range, so Cells[1, column] addresses the key cell
            // relative to that row and to the range's first column.
            foreach (Excel.Range row in new ClsExcelObject(excelApplication).GetRange(txtRange.Text).Rows)
            {
                if (IsMatch((object)row.Cells[1, column].Value, whereType, txtValue.Text))
                {
                    // Colors are written straight into the workbook; nothing here records the
                    // previous formatting.
                    row.Interior.Color = ClsTurnColor.ColorNet2Vba(HighLightBackColor);
                    row.Font.Color = ClsTurnColor.ColorNet2Vba(HighLightFontColor);
                }
            }
            Close();
        }

        // 单元格和比较值都是数字时按数值比较，否则按文本比较
        private static bool IsMatch(object cellValue, EnumWhereType whereType, string value)
        {
            string text = Convert.ToString(cellValue);
            double number;
            // Excel returns numeric cells as double, and the value must also parse with the
            // current culture. A cell holding 10 against value 9 compares as greater, whereas the
            // ordinal text comparison of "10" with "9" would give less; a text cell or a value
            // like "abc" falls back to text.
            int compare = cellValue is double && double.TryParse(value, out number)
                ? ((double)cellValue).CompareTo(number)
                : string.CompareOrdinal(text, value);
            switch (whereType)
            {
                case EnumWhereType.Equal: return compare == 0;
                case EnumWhereType.UnEqual: return compare != 0;
                case EnumWhereType.More: return compare > 0;
                case EnumWhereType.MoreAndEqual: return compare >= 0;
                case EnumWhereType.Less: return compare < 0;
                case EnumWhereType.LessAndEqual: return compare <= 0;
                // The prefix, suffix and contains tests always use the cell's text, even for
                // numbers, and are case-sensitive.
                case EnumWhereType.StartWith: return text.StartsWith(value, StringComparison.Ordinal);
                case EnumWhereType.StartNoWith: return !text.StartsWith(value, StringComparison.Ordinal);
                case EnumWhereType.EndWith: return text.EndsWith(value, StringComparison.Ordinal);
                case EnumWhereType.EndNoWith: return !text.EndsWith(value, StringComparison.Ordinal);
                case EnumWhereType.Include: return text.Contains(value);
                // Catches UnInclude and any value not listed above.
                default: return !text.Contains(value);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Releases the designer container only when disposing from code, then lets the base
            // Form clean up.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Builds and positions the controls, nests them into the three group boxes, takes names
        /// and captions from StringTable, and hooks up the click, paint and load handlers while
        /// layout is suspended.
        /// </summary>
        private void InitializeComponent()
        {
            btnSelectRange = new Button();
            txtRange = new TextBox();
            lblRange = new Label();
            lblColumn = new Label();
            txtValue = new TextBox();
            lblCondition = new Label();
            btnBackColor = new Button();
            btnFontColor = new Button();
            picPreview = new PictureBox();
            grpCondition = new GroupBox();
            lblHint = new Label();
            cboColumn = new ComboBox();
            cboWhereType = new ComboBox();
            lblValue = new Label();
            grpRange = new GroupBox();
            grpColor = new GroupBox();
            btnCancel = new Button();
            btnOk = new Button();
            ((ISupportInitialize)(picPreview)).BeginInit();
            grpCondition.SuspendLayout();
            grpRange.SuspendLayout();
            grpColor.SuspendLayout();
            SuspendLayout();
            // 
            // btnSelectRange
            // 
            btnSelectRange.Image = Properties.Resources.LoadBitmap();
            btnSelectRange.Location = new Point(207, 25);
            btnSelectRange.Name = StringTable.Get(2930);
            btnSelectRange.Size = new Size(28, 23);
            btnSelectRange.TabIndex = 15;
            btnSelectRange.UseVisualStyleBackColor = true;
            btnSelectRange.Click += new EventHandler(btnSelectRange_Click);
            // 
            // txtRange
            // 
            txtRange.BackColor = Color.White;
            txtRange.Location = new Point(80, 27);
            txtRange.Name = StringTable.Get(2962);
            txtRange.ReadOnly = true;
            txtRange.Size = new Size(127, 21);
            txtRange.TabIndex = 14;
            // 
            // lblRange
            // 
            lblRange.AutoSize = true;
            lblRange.Location = new Point(19, 30);
            lblRange.Name = StringTable.Get(2982);
            lblRange.Size = new Size(65, 12);
            lblRange.TabIndex = 13;
            lblRange.Text = StringTable.Get(3002);
            // 
            // lblColumn
            // 
            lblColumn.AutoSize = true;
            lblColumn.Location = new Point(20, 26);
            lblColumn.Name = StringTable.Get(982);
            lblColumn.Size = new Size(53, 12);
            lblColumn.TabIndex = 16;
            lblColumn.Text = StringTable.Get(3016);
            // 
            // txtValue
            // 
            txtValue.Location = new Point(81, 77);
            txtValue.Name = StringTable.Get(3028);
            txtValue.Size = new Size(155, 21);
            txtValue.TabIndex = 20;
            // 
            // lblCondition
            // 
            lblCondition.AutoSize = true;
            lblCondition.Location = new Point(20, 53);
            lblCondition.Name = StringTable.Get(3056);
            lblCondition.Size = new Size(41, 12);
            lblCondition.TabIndex = 21;
            lblCondition.Text = StringTable.Get(3084);
            // 
            // btnBackColor
            // 
            btnBackColor.Location = new Point(21, 27);
            btnBackColor.Name = StringTable.Get(3094);
            btnBackColor.Size = new Size(104, 25);
            btnBackColor.TabIndex = 23;
            btnBackColor.Text = StringTable.Get(3122);
            btnBackColor.UseVisualStyleBackColor = true;
            btnBackColor.Click += new EventHandler(btnBackColor_Click);
            // 
            // btnFontColor
            // 
            btnFontColor.Location = new Point(131, 27);
            btnFontColor.Name = StringTable.Get(3138);
            btnFontColor.Size = new Size(104, 25);
            btnFontColor.TabIndex = 24;
            btnFontColor.Text = StringTable.Get(3166);
            btnFontColor.UseVisualStyleBackColor = true;
            btnFontColor.Click += new EventHandler(btnFontColor_Click);
            // 
            // picPreview
            // 
            picPreview.BackColor = Color.White;
            picPreview.BorderStyle = BorderStyle.FixedSingle;
            picPreview.Location = new Point(21, 58);
            picPreview.Name = StringTable.Get(3182);
            picPreview.Size = new Size(214, 34);
            picPreview.TabIndex = 25;
            picPreview.TabStop = false;
            picPreview.Paint += new PaintEventHandler(picPreview_Paint);
            // 
            // grpCondition
            // 
            grpCondition.Controls.Add(lblHint);
            grpCondition.Controls.Add(cboColumn);
            grpCondition.Controls.Add(cboWhereType);
            grpCondition.Controls.Add(lblColumn);
            grpCondition.Controls.Add(lblValue);
            grpCondition.Controls.Add(txtValue);
            grpCondition.Controls.Add(lblCondition);
            grpCondition.Location = new Point(14, 88);
            grpCondition.Name = StringTable.Get(3206);
            grpCondition.Size = new Size(261, 128);
            grpCondition.TabIndex = 1;
            grpCondition.TabStop = false;
            grpCondition.Text = StringTable.Get(3226);
            // 
            // lblHint
            // 
            lblHint.AutoSize = true;
            lblHint.Location = new Point(29, 104);
            lblHint.Name = StringTable.Get(3238);
            lblHint.Size = new Size(197, 12);
            lblHint.TabIndex = 24;
            lblHint.Text = StringTable.Get(3254);
            // 
            // cboColumn
            // 
            cboColumn.DropDownStyle = ComboBoxStyle.DropDownList;
            cboColumn.FormattingEnabled = true;
            cboColumn.Location = new Point(81, 23);
            cboColumn.Name = StringTable.Get(3290);
            cboColumn.Size = new Size(155, 20);
            cboColumn.TabIndex = 23;
            // 
            // cboWhereType
            // 
            cboWhereType.DropDownStyle = ComboBoxStyle.DropDownList;
            cboWhereType.FormattingEnabled = true;
            cboWhereType.Location = new Point(81, 50);
            cboWhereType.Name = StringTable.Get(3312);
            cboWhereType.Size = new Size(127, 20);
            cboWhereType.TabIndex = 22;
            // 
            // lblValue
            // 
            lblValue.AutoSize = true;
            lblValue.Location = new Point(20, 80);
            lblValue.Name = StringTable.Get(3340);
            lblValue.Size = new Size(53, 12);
            lblValue.TabIndex = 19;
            lblValue.Text = StringTable.Get(3368);
            // 
            // grpRange
            // 
            grpRange.Controls.Add(txtRange);
            grpRange.Controls.Add(btnSelectRange);
            grpRange.Controls.Add(lblRange);
            grpRange.Location = new Point(15, 15);
            grpRange.Name = StringTable.Get(3380);
            grpRange.Size = new Size(260, 67);
            grpRange.TabIndex = 0;
            grpRange.TabStop = false;
            grpRange.Text = StringTable.Get(3400);
            // 
            // grpColor
            // 
            grpColor.Controls.Add(picPreview);
            grpColor.Controls.Add(btnBackColor);
            grpColor.Controls.Add(btnFontColor);
            grpColor.Location = new Point(15, 222);
            grpColor.Name = StringTable.Get(3412);
            grpColor.Size = new Size(260, 104);
            grpColor.TabIndex = 26;
            grpColor.TabStop = false;
            grpColor.Text = StringTable.Get(3432);
            // 
            // btnCancel
            // 
            btnCancel.Location = new Point(200, 341);
            btnCancel.Name = StringTable.Get(1994);
            btnCancel.Size = new Size(75, 29);
            btnCancel.TabIndex = 28;
            btnCancel.Text = StringTable.Get(2016);
            btnCancel.UseVisualStyleBackColor = true;
            btnCancel.Click += new EventHandler(btnCancel_Click);
            // 
            // btnOk
            // 
            btnOk.Location = new Point(118, 341);
            btnOk.Name = StringTable.Get(3444);
            btnOk.Size = new Size(75, 29);
            btnOk.TabIndex = 27;
            btnOk.Text = StringTable.Get(3458);
            btnOk.UseVisualStyleBackColor = true;
            btnOk.Click += new EventHandler(btnOk_Click);
            // 
            // FrmHighLightRow
            // 
            AutoScaleDimensions = new SizeF(6F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(291, 382);
            Controls.Add(btnCancel);
            Controls.Add(btnOk);
            Controls.Add(grpColor);
            Controls.Add(grpRange);
            Controls.Add(grpCondition);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = StringTable.Get(3466);
            StartPosition = FormStartPosition.CenterScreen;
            Text = StringTable.Get(2910);
            Load += new EventHandler(FrmHighLightRow_Load);
            ((ISupportInitialize)(picPreview)).EndInit();
            grpCondition.ResumeLayout(false);
            grpCondition.PerformLayout();
            grpRange.ResumeLayout(false);
            grpRange.PerformLayout();
            grpColor.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion
    }
}
