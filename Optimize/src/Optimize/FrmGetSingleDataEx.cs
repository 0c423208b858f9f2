/*
 * A dialog that gathers a source range address, a destination cell address and two delimiter
 * strings, then passes all four to the extractor delegate supplied by the caller. The constructor
 * fills both delimiter labels from the caller's headers and pre-fills the source box with the
 * current selection's A1 address. The two "..." buttons let the user pick addresses in Excel
 * instead of typing them. The OK button resolves both addresses on the active sheet before calling
 * the extractor. _instance is set when the form is built and cleared when it closes, so callers
 * can tell whether a dialog is already open.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Excel = Microsoft.Office.Interop.Excel;

namespace Optimize
{
    /// <summary>
    /// 按起止字符串从数据源区域提取数据，按单列写入存放位置
    /// </summary>
    public class FrmGetSingleDataEx : System.Windows.Forms.Form
    {
        /// <summary>
        /// Holds the open dialog, or null after FormClosed, so a caller can reactivate it instead
        /// of opening a second one.
        /// </summary>
        public static FrmGetSingleDataEx _instance;

        private Excel.Application app;
        private DelegateGetDataInCellsEx extractor;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label lblSource;
        private System.Windows.Forms.TextBox txtSource;
        private System.Windows.Forms.Button btnSource;
        private System.Windows.Forms.Label lblAim;
        private System.Windows.Forms.TextBox txtAim;
        private System.Windows.Forms.Button btnAim;
        private System.Windows.Forms.Label lblStart;
        private System.Windows.Forms.TextBox txtStart;
        private System.Windows.Forms.Label lblEnd;
        private System.Windows.Forms.TextBox txtEnd;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;

        public FrmGetSingleDataEx(Excel.Application application, string title, DelegateGetDataInCellsEx extractor, List<string> headers)
        {
            InitializeComponent();
            this.app = application;
            this.extractor = extractor;
            this.Text = title;
            // The headers list needs at least two entries: index 0 labels the start delimiter and
            // index 1 labels the end delimiter, and a shorter list throws here.
            this.lblStart.Text = headers[0] + ":";
            this.lblEnd.Text = headers[1] + ":";
            // The selection can be something other than a range, such as a shape; in that case the
            // cast gives null and the source box stays empty.
            Excel.Range selection = application.Selection as Excel.Range;
            if (selection != null)
            {
                this.txtSource.Text = selection.get_Address(Type.Missing, Type.Missing, Excel.XlReferenceStyle.xlA1, Type.Missing, Type.Missing);
            }
            _instance = this;
        }

        private void btnSource_Click(object sender, EventArgs e)
        {
            string address = new DorreRen.ClsExcelObject(this.app).GetRangeAddress(this.Text, "请选择数据源区域:");
            // An empty address leaves whatever the box already held unchanged.
            if (address.Length > 0)
            {
                this.txtSource.Text = address;
            }
        }

        private void btnAim_Click(object sender, EventArgs e)
        {
            string address = new DorreRen.ClsExcelObject(this.app).GetCellAddress(this.Text, "请选择存放位置:");
            if (address.Length > 0)
            {
                this.txtAim.Text = address;
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            Excel.Worksheet sheet = this.app.ActiveSheet;
            Excel.Range source, aim;
            // Both addresses are resolved against the sheet that is active now, because the A1
            // text carries no sheet name. A malformed address makes get_Range throw, and the
            // dialog stays open for correction.
            try
            {
                source = DorreRen.ClsExcelObject.OptimizeRangeArea(sheet.get_Range(this.txtSource.Text), true, true);
                aim = sheet.get_Range(this.txtAim.Text);
            }
            catch
            {
                MessageBox.Show("请输入正确的区域地址!", this.Text);
                return;
            }
            // The extractor runs outside the try block, so its own exceptions are not reported as
            // bad addresses, and the dialog closes only after it returns.
            this.extractor(source, aim, this.txtStart.Text, this.txtEnd.Text);
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void FrmGetSingleDataEx_FormClosed(object sender, FormClosedEventArgs e)
        {
            _instance = null;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lblSource = new System.Windows.Forms.Label();
            this.txtSource = new System.Windows.Forms.TextBox();
            this.btnSource = new System.Windows.Forms.Button();
            this.lblAim = new System.Windows.Forms.Label();
            this.txtAim = new System.Windows.Forms.TextBox();
            this.btnAim = new System.Windows.Forms.Button();
            this.lblStart = new System.Windows.Forms.Label();
            this.txtStart = new System.Windows.Forms.TextBox();
            this.lblEnd = new System.Windows.Forms.Label();
            this.txtEnd = new System.Windows.Forms.TextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            this.lblSource.AutoSize = true;
            this.lblSource.Location = new System.Drawing.Point(12, 16);
            this.lblSource.Name = "lblSource";
            this.lblSource.Text = "数据源区域:";
            this.txtSource.Location = new System.Drawing.Point(100, 12);
            this.txtSource.Name = "txtSource";
            this.txtSource.Size = new System.Drawing.Size(180, 21);
            this.txtSource.TabIndex = 0;
            this.btnSource.Location = new System.Drawing.Point(286, 11);
            this.btnSource.Name = "btnSource";
            this.btnSource.Size = new System.Drawing.Size(30, 23);
            this.btnSource.TabIndex = 1;
            this.btnSource.Text = "...";
            this.btnSource.Click += new System.EventHandler(this.btnSource_Click);
            this.lblAim.AutoSize = true;
            this.lblAim.Location = new System.Drawing.Point(12, 46);
            this.lblAim.Name = "lblAim";
            this.lblAim.Text = "存放位置:";
            this.txtAim.Location = new System.Drawing.Point(100, 42);
            this.txtAim.Name = "txtAim";
            this.txtAim.Size = new System.Drawing.Size(180, 21);
            this.txtAim.TabIndex = 2;
            this.btnAim.Location = new System.Drawing.Point(286, 41);
            this.btnAim.Name = "btnAim";
            this.btnAim.Size = new System.Drawing.Size(30, 23);
            this.btnAim.TabIndex = 3;
            this.btnAim.Text = "...";
            this.btnAim.Click += new System.EventHandler(this.btnAim_Click);
            this.lblStart.AutoSize = true;
            this.lblStart.Location = new System.Drawing.Point(12, 76);
            this.lblStart.Name = "lblStart";
            this.txtStart.Location = new System.Drawing.Point(100, 72);
            this.txtStart.Name = "txtStart";
            this.txtStart.Size = new System.Drawing.Size(180, 21);
            this.txtStart.TabIndex = 4;
            this.lblEnd.AutoSize = true;
            this.lblEnd.Location = new System.Drawing.Point(12, 106);
            this.lblEnd.Name = "lblEnd";
            this.txtEnd.Location = new System.Drawing.Point(100, 102);
            this.txtEnd.Name = "txtEnd";
            this.txtEnd.Size = new System.Drawing.Size(180, 21);
            this.txtEnd.TabIndex = 5;
            this.btnOK.Location = new System.Drawing.Point(160, 140);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 26);
            this.btnOK.TabIndex = 6;
            this.btnOK.Text = "确定";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            this.btnCancel.Location = new System.Drawing.Point(241, 140);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 26);
            this.btnCancel.TabIndex = 7;
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(330, 178);
            this.Controls.Add(this.lblSource);
            this.Controls.Add(this.txtSource);
            this.Controls.Add(this.btnSource);
            this.Controls.Add(this.lblAim);
            this.Controls.Add(this.txtAim);
            this.Controls.Add(this.btnAim);
            this.Controls.Add(this.lblStart);
            this.Controls.Add(this.txtStart);
            this.Controls.Add(this.lblEnd);
            this.Controls.Add(this.txtEnd);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmGetSingleDataEx";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FrmGetSingleDataEx_FormClosed);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
