/*
 * A modal picker for an Excel date format code that previews each code on the current date. The
 * caller reads Format after the dialog closes, and Format keeps the value it was given when the
 * user cancels.
 */
namespace Tools
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// 选择 Excel 日期格式，列出每种格式及今天日期的效果
    /// </summary>
    public partial class FrmSelectDateFormat : Form
    {
        Microsoft.Office.Interop.Excel.Application application;

        /// <summary>
        /// These are Excel number-format codes, not .NET patterns, which is why the preview goes
        /// through Excel's TEXT function.
        /// </summary>
        private static readonly string[] Formats = { "yyyy/m/d", "yyyy-mm-dd", "yyyy年m月d日", "yyyy年mm月dd日", "m月d日", "yyyy年m月d日 aaaa", "yyyy/m/d h:mm", "yyyy/m/d h:mm AM/PM", "yyyy-mm-dd hh:mm:ss", "m/d/yyyy", "d-mmm-yy" };

        private ListBox lstFormat;
        private Label lblPreview;
        private Button btnOK;
        private Button btnCancel;

        /// <summary>
        /// 选中的格式
        /// </summary>
        public string Format { get; private set; }

        public FrmSelectDateFormat(Microsoft.Office.Interop.Excel.Application application, string format)
        {
            InitializeComponent();
            this.application = application;
            this.Format = format;
            this.lstFormat.Items.AddRange(Formats);
            this.lstFormat.SelectedItem = format;
        }

        private void lstFormat_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Formats the current time through Excel's TEXT function, so the preview matches what
            // a cell would show.
            this.lblPreview.Text = application.WorksheetFunction.Text(DateTime.Now, (string)this.lstFormat.SelectedItem);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // With nothing selected, the click does nothing and the dialog stays open. Setting
            // DialogResult on a modal form closes it.
            if (this.lstFormat.SelectedItem != null)
            {
                this.Format = (string)this.lstFormat.SelectedItem;
                this.DialogResult = DialogResult.OK;
            }
        }

        private void InitializeComponent()
        {
            this.lstFormat = new ListBox { Location = new Point(12, 12), Name = "lstFormat", Size = new Size(200, 160) };
            this.lblPreview = new Label { AutoSize = true, Location = new Point(12, 180), Name = "lblPreview" };
            this.btnOK = new Button { Location = new Point(56, 204), Name = "btnOK", Size = new Size(75, 25), Text = "确定" };
            this.btnCancel = new Button { DialogResult = DialogResult.Cancel, Location = new Point(137, 204), Name = "btnCancel", Size = new Size(75, 25), Text = "取消" };
            this.lstFormat.SelectedIndexChanged += new EventHandler(this.lstFormat_SelectedIndexChanged);
            this.lstFormat.DoubleClick += new EventHandler(this.btnOK_Click);
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(224, 241);
            this.Controls.AddRange(new Control[] { this.lstFormat, this.lblPreview, this.btnOK, this.btnCancel });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmSelectDateFormat";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "日期格式";
        }
    }
}
