/*
 * A dialog that takes a range address and a date format, then passes the resolved range and the
 * format text to the caller's DelegateDateTurnRight. It does no conversion itself.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Office.Interop.Excel;
using DorreRen;
using Application = Microsoft.Office.Interop.Excel.Application;

namespace Tools
{
    /// <summary>
    /// 把区域中的文本日期转为所选格式的日期
    /// </summary>
    public delegate void DelegateDateTurnRight(Range rng, string strFormat);

    public partial class FrmDateTurnRight : Form
    {
        private Application xlApp;
        private DelegateDateTurnRight fun;

        private Label lblRange;
        private TextBox txtRange;
        private Button btnSelectRange;
        private Label lblFormat;
        private ComboBox cboFormat;
        private Button btnOK;
        private Button btnCancel;

        public FrmDateTurnRight(Application application, DelegateDateTurnRight fun)
        {
            InitializeComponent();
            xlApp = application;
            this.fun = fun;
        }

        /// <summary>
        /// Pre-fills the range box with the selection's address when the selection is a range. It
        /// then selects the first format, so the format box is never empty at the start.
        /// </summary>
        private void FrmDateTurnRight_Load(object sender, EventArgs e)
        {
            Range selection = xlApp.Selection as Range;
            if (selection != null)
            {
                txtRange.Text = selection.get_Address(Type.Missing, Type.Missing, XlReferenceStyle.xlA1, Type.Missing, Type.Missing);
            }
            cboFormat.SelectedIndex = 0;
        }

        private void btnSelectRange_Click(object sender, EventArgs e)
        {
            string address = new ClsExcelObject(xlApp).GetRangeAddress("日期转换", "请选择需要转换的日期区域");
            if (address.Length > 0)
            {
                txtRange.Text = address;
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Only an empty address is rejected here. The address text is passed to GetRange
            // without further checks.
            if (txtRange.Text.Length == 0)
            {
                MessageBox.Show("请选择需要转换的日期区域！", "提示");
                return;
            }
            // cboFormat.Text is used rather than the selected item. The combo box keeps its
            // default editable style, so a format the user typed in is passed on as typed.
            fun(new ClsExcelObject(xlApp).GetRange(txtRange.Text), cboFormat.Text);
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void InitializeComponent()
        {
            lblRange = new Label { AutoSize = true, Location = new Point(12, 18), Name = "lblRange", Text = "日期区域" };
            txtRange = new TextBox { Location = new Point(80, 15), Name = "txtRange", Size = new Size(150, 21) };
            btnSelectRange = new Button { Image = Tools.Properties.Resources.SelectRange, Location = new Point(232, 14), Name = "btnSelectRange", Size = new Size(28, 23) };
            lblFormat = new Label { AutoSize = true, Location = new Point(12, 50), Name = "lblFormat", Text = "日期格式" };
            cboFormat = new ComboBox { Location = new Point(80, 47), Name = "cboFormat", Size = new Size(180, 20) };
            cboFormat.Items.AddRange(new object[] { "yyyy/m/d", "yyyy-mm-dd", "yyyy年m月d日", "yyyy.m.d", "yyyy年mm月dd日", "m/d/yyyy" });
            btnOK = new Button { Location = new Point(104, 82), Name = "btnOK", Size = new Size(75, 25), Text = "确定" };
            btnCancel = new Button { Location = new Point(185, 82), Name = "btnCancel", Size = new Size(75, 25), Text = "取消" };
            btnSelectRange.Click += new EventHandler(btnSelectRange_Click);
            btnOK.Click += new EventHandler(btnOK_Click);
            btnCancel.Click += new EventHandler(btnCancel_Click);
            AutoScaleDimensions = new SizeF(6F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(274, 120);
            Controls.AddRange(new Control[] { lblRange, txtRange, btnSelectRange, lblFormat, cboFormat, btnOK, btnCancel });
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FrmDateTurnRight";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "日期转换";
            Load += new EventHandler(FrmDateTurnRight_Load);
        }
    }
}
