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
            this.btnMezbarOpen = new System.Windows.Forms.Button();
            this.txtMezbar = new System.Windows.Forms.TextBox();
            this.lblMezbar = new System.Windows.Forms.Label();
            this.lblSheetName = new System.Windows.Forms.Label();
            this.cboSheet = new System.Windows.Forms.ComboBox();
            this.cboCode = new System.Windows.Forms.ComboBox();
            this.lblCode = new System.Windows.Forms.Label();
            this.btnHesabOpen = new System.Windows.Forms.Button();
            this.txtHesab = new System.Windows.Forms.TextBox();
            this.lblHesad = new System.Windows.Forms.Label();
            this.cblColumns = new System.Windows.Forms.CheckedListBox();
            this.grbMezbar = new System.Windows.Forms.GroupBox();
            this.grbHesab = new System.Windows.Forms.GroupBox();
            this.grbSelectColumns = new System.Windows.Forms.GroupBox();
            this.grbMezbar.SuspendLayout();
            this.grbHesab.SuspendLayout();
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
            // btnMezbarOpen
            // 
            this.btnMezbarOpen.Image = global::Tools.Properties.Resources.dnlPwvZQqw;
            this.btnMezbarOpen.Location = new System.Drawing.Point(174, 25);
            this.btnMezbarOpen.Name = "btnMezbarOpen";
            this.btnMezbarOpen.Size = new System.Drawing.Size(28, 23);
            this.btnMezbarOpen.TabIndex = 15;
            this.btnMezbarOpen.UseVisualStyleBackColor = true;
            this.btnMezbarOpen.Click += new System.EventHandler(this.btnMezbarOpen_Click);
            // 
            // txtMezbar
            // 
            this.txtMezbar.BackColor = System.Drawing.Color.White;
            this.txtMezbar.Location = new System.Drawing.Point(52, 27);
            this.txtMezbar.Name = "txtMezbar";
            this.txtMezbar.ReadOnly = true;
            this.txtMezbar.Size = new System.Drawing.Size(125, 21);
            this.txtMezbar.TabIndex = 14;
            // 
            // lblMezbar
            // 
            this.lblMezbar.AutoSize = true;
            this.lblMezbar.Location = new System.Drawing.Point(15, 31);
            this.lblMezbar.Name = "lblMezbar";
            this.lblMezbar.Size = new System.Drawing.Size(41, 12);
            this.lblMezbar.TabIndex = 13;
            this.lblMezbar.Text = "فایل : ";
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
            // btnHesabOpen
            // 
            this.btnHesabOpen.Image = global::Tools.Properties.Resources.dnlPwvZQqw;
            this.btnHesabOpen.Location = new System.Drawing.Point(174, 52);
            this.btnHesabOpen.Name = "btnHesabOpen";
            this.btnHesabOpen.Size = new System.Drawing.Size(28, 23);
            this.btnHesabOpen.TabIndex = 22;
            this.btnHesabOpen.UseVisualStyleBackColor = true;
            this.btnHesabOpen.Click += new System.EventHandler(this.btnHesabOpen_Click);
            // 
            // txtHesab
            // 
            this.txtHesab.BackColor = System.Drawing.Color.White;
            this.txtHesab.Location = new System.Drawing.Point(52, 54);
            this.txtHesab.Name = "txtHesab";
            this.txtHesab.ReadOnly = true;
            this.txtHesab.Size = new System.Drawing.Size(125, 21);
            this.txtHesab.TabIndex = 21;
            // 
            // lblHesad
            // 
            this.lblHesad.AutoSize = true;
            this.lblHesad.Location = new System.Drawing.Point(15, 58);
            this.lblHesad.Name = "lblHesad";
            this.lblHesad.Size = new System.Drawing.Size(41, 12);
            this.lblHesad.TabIndex = 20;
            this.lblHesad.Text = "فایل : ";
            // 
            // cblColumns
            // 
            this.cblColumns.FormattingEnabled = true;
            this.cblColumns.Location = new System.Drawing.Point(21, 25);
            this.cblColumns.Name = "cblColumns";
            this.cblColumns.Size = new System.Drawing.Size(157, 164);
            this.cblColumns.TabIndex = 23;
            // 
            // grbMezbar
            // 
            this.grbMezbar.Controls.Add(this.btnMezbarOpen);
            this.grbMezbar.Controls.Add(this.txtMezbar);
            this.grbMezbar.Controls.Add(this.lblMezbar);
            this.grbMezbar.Controls.Add(this.btnHesabOpen);
            this.grbMezbar.Controls.Add(this.txtHesab);
            this.grbMezbar.Controls.Add(this.lblHesad);
            this.grbMezbar.Location = new System.Drawing.Point(12, 12);
            this.grbMezbar.Name = "grbMezbar";
            this.grbMezbar.Size = new System.Drawing.Size(222, 100);
            this.grbMezbar.TabIndex = 24;
            this.grbMezbar.TabStop = false;
            this.grbMezbar.Text = "حساب";
            // 
            // grbHesab
            // 
            this.grbHesab.Controls.Add(this.cboSheet);
            this.grbHesab.Controls.Add(this.cboCode);
            this.grbHesab.Controls.Add(this.lblSheetName);
            this.grbHesab.Controls.Add(this.lblCode);
            this.grbHesab.Location = new System.Drawing.Point(12, 118);
            this.grbHesab.Name = "grbHesab";
            this.grbHesab.Size = new System.Drawing.Size(222, 100);
            this.grbHesab.TabIndex = 25;
            this.grbHesab.TabStop = false;
            this.grbHesab.Text = "برگه";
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
            // frmMezbarCode
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(445, 268);
            this.Controls.Add(this.grbSelectColumns);
            this.Controls.Add(this.grbHesab);
            this.Controls.Add(this.grbMezbar);
            this.Controls.Add(this.btn_Cancel);
            this.Controls.Add(this.btn_OK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmMezbarCode";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "1.4";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmColorTotal_FormClosing);
            this.Load += new System.EventHandler(this.frmMezbarCode_Load);
            this.grbMezbar.ResumeLayout(false);
            this.grbMezbar.PerformLayout();
            this.grbHesab.ResumeLayout(false);
            this.grbHesab.PerformLayout();
            this.grbSelectColumns.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button btn_OK;
        private System.Windows.Forms.Button btn_Cancel;
        private System.Windows.Forms.Button btnHesabOpen;
        private System.Windows.Forms.TextBox txtHesab;
        private System.Windows.Forms.Label lblHesad;
        private System.Windows.Forms.ComboBox cboCode;
        private System.Windows.Forms.Label lblCode;
        private System.Windows.Forms.Label lblSheetName;
        private System.Windows.Forms.Button btnMezbarOpen;
        private System.Windows.Forms.TextBox txtMezbar;
        private System.Windows.Forms.Label lblMezbar;
        private System.Windows.Forms.ComboBox cboSheet;
        private System.Windows.Forms.CheckedListBox cblColumns;
        private System.Windows.Forms.GroupBox grbMezbar;
        private System.Windows.Forms.GroupBox grbHesab;
        private System.Windows.Forms.GroupBox grbSelectColumns;
    }
}
