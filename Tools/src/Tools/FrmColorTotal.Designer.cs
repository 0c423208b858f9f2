using System;
using System.Windows.Forms;

namespace Tools
{
    partial class FrmColorTotal
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.btn_OK = new System.Windows.Forms.Button();
            this.btn_Cancel = new System.Windows.Forms.Button();
            this.btnRangeOpen = new System.Windows.Forms.Button();
            this.txtRange = new System.Windows.Forms.TextBox();
            this.lblRange = new System.Windows.Forms.Label();
            this.lblSheetName = new System.Windows.Forms.Label();
            this.cboSheet = new System.Windows.Forms.ComboBox();
            this.cboCode = new System.Windows.Forms.ComboBox();
            this.lblCode = new System.Windows.Forms.Label();
            this.btnColorCellOpen = new System.Windows.Forms.Button();
            this.txtColorCell = new System.Windows.Forms.TextBox();
            this.lblColorCell = new System.Windows.Forms.Label();
            this.cblColumns = new System.Windows.Forms.CheckedListBox();
            this.grbRange = new System.Windows.Forms.GroupBox();
            this.grbSheet = new System.Windows.Forms.GroupBox();
            this.grbSelectColumns = new System.Windows.Forms.GroupBox();
            this.grbRange.SuspendLayout();
            this.grbSheet.SuspendLayout();
            this.grbSelectColumns.SuspendLayout();
            this.SuspendLayout();
            // 
            // btn_OK
            // 
            this.btn_OK.Location = new System.Drawing.Point(261, 224);
            this.btn_OK.Name = "btn_OK";
            this.btn_OK.Size = new System.Drawing.Size(75, 28);
            this.btn_OK.TabIndex = 1;
            this.btn_OK.Text = "ثبت";
            this.btn_OK.UseVisualStyleBackColor = true;
            this.btn_OK.Click += new System.EventHandler(this.btn_OK_Click);
            // 
            // btn_Cancel
            // 
            this.btn_Cancel.Location = new System.Drawing.Point(342, 224);
            this.btn_Cancel.Name = "btn_Cancel";
            this.btn_Cancel.Size = new System.Drawing.Size(75, 28);
            this.btn_Cancel.TabIndex = 2;
            this.btn_Cancel.Text = "انصراف";
            this.btn_Cancel.UseVisualStyleBackColor = true;
            this.btn_Cancel.Click += new System.EventHandler(this.btn_Cancel_Click);
            // 
            // btnRangeOpen
            // 
            this.btnRangeOpen.Image = global::Tools.Properties.Resources.OpenRange;
            this.btnRangeOpen.Location = new System.Drawing.Point(174, 25);
            this.btnRangeOpen.Name = "btnRangeOpen";
            this.btnRangeOpen.Size = new System.Drawing.Size(28, 23);
            this.btnRangeOpen.TabIndex = 15;
            this.btnRangeOpen.UseVisualStyleBackColor = true;
            this.btnRangeOpen.Click += new System.EventHandler(this.btnRangeOpen_Click);
            // 
            // txtRange
            // 
            this.txtRange.BackColor = System.Drawing.Color.White;
            this.txtRange.Location = new System.Drawing.Point(52, 27);
            this.txtRange.Name = "txtRange";
            this.txtRange.ReadOnly = true;
            this.txtRange.Size = new System.Drawing.Size(125, 21);
            this.txtRange.TabIndex = 14;
            // 
            // lblRange
            // 
            this.lblRange.AutoSize = true;
            this.lblRange.Location = new System.Drawing.Point(15, 31);
            this.lblRange.Name = "lblRange";
            this.lblRange.Size = new System.Drawing.Size(41, 12);
            this.lblRange.TabIndex = 13;
            this.lblRange.Text = "فایل : ";
            // 
            // lblSheetName
            // 
            this.lblSheetName.AutoSize = true;
            this.lblSheetName.Location = new System.Drawing.Point(15, 38);
            this.lblSheetName.Name = "lblSheetName";
            this.lblSheetName.Size = new System.Drawing.Size(65, 12);
            this.lblSheetName.TabIndex = 16;
            this.lblSheetName.Text = "نام برگه : ";
            // 
            // cboSheet
            // 
            this.cboSheet.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSheet.FormattingEnabled = true;
            this.cboSheet.Location = new System.Drawing.Point(75, 35);
            this.cboSheet.Name = "cboSheet";
            this.cboSheet.Size = new System.Drawing.Size(128, 20);
            this.cboSheet.TabIndex = 17;
            // 
            // cboCode
            // 
            this.cboCode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboCode.FormattingEnabled = true;
            this.cboCode.Location = new System.Drawing.Point(75, 61);
            this.cboCode.Name = "cboCode";
            this.cboCode.Size = new System.Drawing.Size(128, 20);
            this.cboCode.TabIndex = 19;
            // 
            // lblCode
            // 
            this.lblCode.AutoSize = true;
            this.lblCode.Location = new System.Drawing.Point(15, 64);
            this.lblCode.Name = "lblCode";
            this.lblCode.Size = new System.Drawing.Size(65, 12);
            this.lblCode.TabIndex = 18;
            this.lblCode.Text = "ستون کد : ";
            // 
            // btnColorCellOpen
            // 
            this.btnColorCellOpen.Image = global::Tools.Properties.Resources.OpenRange;
            this.btnColorCellOpen.Location = new System.Drawing.Point(174, 52);
            this.btnColorCellOpen.Name = "btnColorCellOpen";
            this.btnColorCellOpen.Size = new System.Drawing.Size(28, 23);
            this.btnColorCellOpen.TabIndex = 22;
            this.btnColorCellOpen.UseVisualStyleBackColor = true;
            this.btnColorCellOpen.Click += new System.EventHandler(this.btnColorCellOpen_Click);
            // 
            // txtColorCell
            // 
            this.txtColorCell.BackColor = System.Drawing.Color.White;
            this.txtColorCell.Location = new System.Drawing.Point(52, 54);
            this.txtColorCell.Name = "txtColorCell";
            this.txtColorCell.ReadOnly = true;
            this.txtColorCell.Size = new System.Drawing.Size(125, 21);
            this.txtColorCell.TabIndex = 21;
            // 
            // lblColorCell
            // 
            this.lblColorCell.AutoSize = true;
            this.lblColorCell.Location = new System.Drawing.Point(15, 58);
            this.lblColorCell.Name = "lblColorCell";
            this.lblColorCell.Size = new System.Drawing.Size(41, 12);
            this.lblColorCell.TabIndex = 20;
            this.lblColorCell.Text = "فایل : ";
            // 
            // cblColumns
            // 
            this.cblColumns.FormattingEnabled = true;
            this.cblColumns.Location = new System.Drawing.Point(21, 25);
            this.cblColumns.Name = "cblColumns";
            this.cblColumns.Size = new System.Drawing.Size(157, 164);
            this.cblColumns.TabIndex = 23;
            // 
            // grbRange
            // 
            this.grbRange.Controls.Add(this.btnRangeOpen);
            this.grbRange.Controls.Add(this.txtRange);
            this.grbRange.Controls.Add(this.lblRange);
            this.grbRange.Controls.Add(this.btnColorCellOpen);
            this.grbRange.Controls.Add(this.txtColorCell);
            this.grbRange.Controls.Add(this.lblColorCell);
            this.grbRange.Location = new System.Drawing.Point(12, 12);
            this.grbRange.Name = "grbRange";
            this.grbRange.Size = new System.Drawing.Size(222, 100);
            this.grbRange.TabIndex = 24;
            this.grbRange.TabStop = false;
            this.grbRange.Text = "حساب";
            // 
            // grbSheet
            // 
            this.grbSheet.Controls.Add(this.cboSheet);
            this.grbSheet.Controls.Add(this.cboCode);
            this.grbSheet.Controls.Add(this.lblSheetName);
            this.grbSheet.Controls.Add(this.lblCode);
            this.grbSheet.Location = new System.Drawing.Point(12, 118);
            this.grbSheet.Name = "grbSheet";
            this.grbSheet.Size = new System.Drawing.Size(222, 100);
            this.grbSheet.TabIndex = 25;
            this.grbSheet.TabStop = false;
            this.grbSheet.Text = "برگه";
            // 
            // grbSelectColumns
            // 
            this.grbSelectColumns.Controls.Add(this.cblColumns);
            this.grbSelectColumns.Location = new System.Drawing.Point(240, 12);
            this.grbSelectColumns.Name = "grbSelectColumns";
            this.grbSelectColumns.Size = new System.Drawing.Size(192, 206);
            this.grbSelectColumns.TabIndex = 26;
            this.grbSelectColumns.TabStop = false;
            this.grbSelectColumns.Text = "سرعنوان های قابل ثبت";
            // 
            // FrmColorTotal
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(445, 268);
            this.Controls.Add(this.grbSelectColumns);
            this.Controls.Add(this.grbSheet);
            this.Controls.Add(this.grbRange);
            this.Controls.Add(this.btn_Cancel);
            this.Controls.Add(this.btn_OK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmColorTotal";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "1.4";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmColorTotal_FormClosing);
            this.Load += new System.EventHandler(this.FrmColorTotal_Load);
            this.grbRange.ResumeLayout(false);
            this.grbRange.PerformLayout();
            this.grbSheet.ResumeLayout(false);
            this.grbSheet.PerformLayout();
            this.grbSelectColumns.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button btn_OK;
        private System.Windows.Forms.Button btn_Cancel;
        private System.Windows.Forms.Button btnColorCellOpen;
        private System.Windows.Forms.TextBox txtColorCell;
        private System.Windows.Forms.Label lblColorCell;
        private System.Windows.Forms.ComboBox cboCode;
        private System.Windows.Forms.Label lblCode;
        private System.Windows.Forms.Label lblSheetName;
        private System.Windows.Forms.Button btnRangeOpen;
        private System.Windows.Forms.TextBox txtRange;
        private System.Windows.Forms.Label lblRange;
        private System.Windows.Forms.ComboBox cboSheet;
        private System.Windows.Forms.CheckedListBox cblColumns;
        private System.Windows.Forms.GroupBox grbRange;
        private System.Windows.Forms.GroupBox grbSheet;
        private System.Windows.Forms.GroupBox grbSelectColumns;
    }
}
