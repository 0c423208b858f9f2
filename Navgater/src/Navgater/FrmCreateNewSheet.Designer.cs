namespace Navgater
{
    using System;
    using System.Runtime.CompilerServices;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using Microsoft.Office.Interop.Excel;
    using Excel = Microsoft.Office.Interop.Excel;

    public partial class FrmCreateNewSheet : Form
    {
        private Excel.Application myApplication;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.RadioButton rdb_CreateChildSheet;
        private System.Windows.Forms.RadioButton rdb_CreateSheet;
        private System.Windows.Forms.GroupBox Name_gb;
        private System.Windows.Forms.GroupBox TypeGbox;
        private System.Windows.Forms.RadioButton rdb_NormalSheet;
        private System.Windows.Forms.RadioButton rdb_NavSheet;
        private System.Windows.Forms.Button btn_Confirm;
        private System.Windows.Forms.Button btn_Cancel;
        private System.Windows.Forms.Label lb_Amount;
        private System.Windows.Forms.TextBox tb_SingleName;
        private System.Windows.Forms.Label lb_NumWarn;
        private System.Windows.Forms.TextBox tb_SheetCount;
        private System.Windows.Forms.ComboBox cmb_SheetReference;
        private System.Windows.Forms.RadioButton rdb_NavSheetTagP;
        private System.Windows.Forms.RadioButton rdb_NavSheetTag1;
        private System.Windows.Forms.Label lb_SheetReferrc;
        private System.Windows.Forms.Label lb_SheetType;
        private System.Windows.Forms.Label lb_Warn;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public FrmCreateNewSheet(Excel.Application application)
        {
            myApplication = application;
            InitializeComponent();
        }

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            this.rdb_CreateChildSheet = new System.Windows.Forms.RadioButton();
            this.rdb_CreateSheet = new System.Windows.Forms.RadioButton();
            this.Name_gb = new System.Windows.Forms.GroupBox();
            this.lb_NumWarn = new System.Windows.Forms.Label();
            this.tb_SheetCount = new System.Windows.Forms.TextBox();
            this.lb_Amount = new System.Windows.Forms.Label();
            this.tb_SingleName = new System.Windows.Forms.TextBox();
            this.TypeGbox = new System.Windows.Forms.GroupBox();
            this.lb_SheetType = new System.Windows.Forms.Label();
            this.lb_SheetReferrc = new System.Windows.Forms.Label();
            this.rdb_NavSheetTagP = new System.Windows.Forms.RadioButton();
            this.rdb_NavSheetTag1 = new System.Windows.Forms.RadioButton();
            this.cmb_SheetReference = new System.Windows.Forms.ComboBox();
            this.rdb_NormalSheet = new System.Windows.Forms.RadioButton();
            this.rdb_NavSheet = new System.Windows.Forms.RadioButton();
            this.btn_Confirm = new System.Windows.Forms.Button();
            this.btn_Cancel = new System.Windows.Forms.Button();
            this.lb_Warn = new System.Windows.Forms.Label();
            this.Name_gb.SuspendLayout();
            this.TypeGbox.SuspendLayout();
            this.SuspendLayout();
            // 
            // rdb_CreateChildSheet
            // 
            this.rdb_CreateChildSheet.AutoSize = true;
            this.rdb_CreateChildSheet.Checked = true;
            this.rdb_CreateChildSheet.Font = new System.Drawing.Font(GlobalObject.SysConfig.defaultFontName, 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.rdb_CreateChildSheet.Location = new System.Drawing.Point(18, 32);
            this.rdb_CreateChildSheet.Name = "rdb_CreateChildSheet";
            this.rdb_CreateChildSheet.Size = new System.Drawing.Size(131, 16);
            this.rdb_CreateChildSheet.TabIndex = 0;
            this.rdb_CreateChildSheet.TabStop = true;
            this.rdb_CreateChildSheet.Text = "Create Child Sheet";
            this.rdb_CreateChildSheet.UseVisualStyleBackColor = true;
            this.rdb_CreateChildSheet.CheckedChanged += new System.EventHandler(this.rdb_CreateSheetType_CheckedChanged);
            // 
            // rdb_CreateSheet
            // 
            this.rdb_CreateSheet.AutoSize = true;
            this.rdb_CreateSheet.Font = new System.Drawing.Font(GlobalObject.SysConfig.defaultFontName, 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.rdb_CreateSheet.Location = new System.Drawing.Point(18, 58);
            this.rdb_CreateSheet.Name = "rdb_CreateSheet";
            this.rdb_CreateSheet.Size = new System.Drawing.Size(131, 16);
            this.rdb_CreateSheet.TabIndex = 1;
            this.rdb_CreateSheet.Text = "Create Sheet";
            this.rdb_CreateSheet.UseVisualStyleBackColor = true;
            this.rdb_CreateSheet.CheckedChanged += new System.EventHandler(this.rdb_CreateSheetType_CheckedChanged);
            // 
            // Name_gb
            // 
            this.Name_gb.Controls.Add(this.lb_NumWarn);
            this.Name_gb.Controls.Add(this.tb_SheetCount);
            this.Name_gb.Controls.Add(this.lb_Amount);
            this.Name_gb.Controls.Add(this.tb_SingleName);
            this.Name_gb.Controls.Add(this.rdb_CreateChildSheet);
            this.Name_gb.Controls.Add(this.rdb_CreateSheet);
            this.Name_gb.Location = new System.Drawing.Point(12, 12);
            this.Name_gb.Name = "Name_gb";
            this.Name_gb.Size = new System.Drawing.Size(324, 100);
            this.Name_gb.TabIndex = 2;
            this.Name_gb.TabStop = false;
            this.Name_gb.Text = "Name ";
            // 
            // lb_NumWarn
            // 
            this.lb_NumWarn.AutoSize = true;
            this.lb_NumWarn.Location = new System.Drawing.Point(158, 60);
            this.lb_NumWarn.Name = "lb_NumWarn";
            this.lb_NumWarn.Size = new System.Drawing.Size(101, 12);
            this.lb_NumWarn.TabIndex = 5;
            this.lb_NumWarn.Text = "(Low below 10!!)";
            // 
            // tb_SheetCount
            // 
            this.tb_SheetCount.Enabled = false;
            this.tb_SheetCount.Location = new System.Drawing.Point(263, 57);
            this.tb_SheetCount.Name = "tb_SheetCount";
            this.tb_SheetCount.Size = new System.Drawing.Size(48, 21);
            this.tb_SheetCount.TabIndex = 4;
            // 
            // lb_Amount
            // 
            this.lb_Amount.AutoSize = true;
            this.lb_Amount.Location = new System.Drawing.Point(158, 34);
            this.lb_Amount.Name = "lb_Amount";
            this.lb_Amount.Size = new System.Drawing.Size(53, 12);
            this.lb_Amount.TabIndex = 3;
            this.lb_Amount.Text = "Amount:";
            // 
            // tb_SingleName
            // 
            this.tb_SingleName.Location = new System.Drawing.Point(221, 31);
            this.tb_SingleName.Name = "tb_SingleName";
            this.tb_SingleName.Size = new System.Drawing.Size(90, 21);
            this.tb_SingleName.TabIndex = 2;
            // 
            // TypeGbox
            // 
            this.TypeGbox.Controls.Add(this.lb_SheetType);
            this.TypeGbox.Controls.Add(this.lb_SheetReferrc);
            this.TypeGbox.Controls.Add(this.rdb_NavSheetTagP);
            this.TypeGbox.Controls.Add(this.rdb_NavSheetTag1);
            this.TypeGbox.Controls.Add(this.cmb_SheetReference);
            this.TypeGbox.Controls.Add(this.rdb_NormalSheet);
            this.TypeGbox.Controls.Add(this.rdb_NavSheet);
            this.TypeGbox.Location = new System.Drawing.Point(12, 119);
            this.TypeGbox.Name = "TypeGbox";
            this.TypeGbox.Size = new System.Drawing.Size(324, 112);
            this.TypeGbox.TabIndex = 3;
            this.TypeGbox.TabStop = false;
            this.TypeGbox.Text = "Sheet Type ";
            // 
            // lb_SheetType
            // 
            this.lb_SheetType.AutoSize = true;
            this.lb_SheetType.Location = new System.Drawing.Point(16, 26);
            this.lb_SheetType.Name = "lb_SheetType";
            this.lb_SheetType.Size = new System.Drawing.Size(77, 12);
            this.lb_SheetType.TabIndex = 9;
            this.lb_SheetType.Text = "Sheet Type:";
            // 
            // lb_SheetReferrc
            // 
            this.lb_SheetReferrc.AutoSize = true;
            this.lb_SheetReferrc.Location = new System.Drawing.Point(16, 55);
            this.lb_SheetReferrc.Name = "lb_SheetReferrc";
            this.lb_SheetReferrc.Size = new System.Drawing.Size(77, 12);
            this.lb_SheetReferrc.TabIndex = 8;
            this.lb_SheetReferrc.Text = "Sheet Referrc:";
            // 
            // rdb_NavSheetTagP
            // 
            this.rdb_NavSheetTagP.AutoSize = true;
            this.rdb_NavSheetTagP.Location = new System.Drawing.Point(265, 78);
            this.rdb_NavSheetTagP.Name = "rdb_NavSheetTagP";
            this.rdb_NavSheetTagP.Size = new System.Drawing.Size(47, 16);
            this.rdb_NavSheetTagP.TabIndex = 7;
            this.rdb_NavSheetTagP.Text = "TagP";
            this.rdb_NavSheetTagP.UseVisualStyleBackColor = true;
            // 
            // rdb_NavSheetTag1
            // 
            this.rdb_NavSheetTag1.AutoSize = true;
            this.rdb_NavSheetTag1.Location = new System.Drawing.Point(212, 78);
            this.rdb_NavSheetTag1.Name = "rdb_NavSheetTag1";
            this.rdb_NavSheetTag1.Size = new System.Drawing.Size(47, 16);
            this.rdb_NavSheetTag1.TabIndex = 6;
            this.rdb_NavSheetTag1.Text = "Tag1";
            this.rdb_NavSheetTag1.UseVisualStyleBackColor = true;
            // 
            // cmb_SheetReference
            // 
            this.cmb_SheetReference.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_SheetReference.FormattingEnabled = true;
            this.cmb_SheetReference.Location = new System.Drawing.Point(99, 52);
            this.cmb_SheetReference.Name = "cmb_SheetReference";
            this.cmb_SheetReference.Size = new System.Drawing.Size(219, 20);
            this.cmb_SheetReference.TabIndex = 3;
            // 
            // rdb_NormalSheet
            // 
            this.rdb_NormalSheet.AutoSize = true;
            this.rdb_NormalSheet.Checked = true;
            this.rdb_NormalSheet.Location = new System.Drawing.Point(164, 24);
            this.rdb_NormalSheet.Name = "rdb_NormalSheet";
            this.rdb_NormalSheet.Size = new System.Drawing.Size(59, 16);
            this.rdb_NormalSheet.TabIndex = 1;
            this.rdb_NormalSheet.TabStop = true;
            this.rdb_NormalSheet.Text = "Normal";
            this.rdb_NormalSheet.UseVisualStyleBackColor = true;
            // 
            // rdb_NavSheet
            // 
            this.rdb_NavSheet.AutoSize = true;
            this.rdb_NavSheet.Location = new System.Drawing.Point(99, 24);
            this.rdb_NavSheet.Name = "rdb_NavSheet";
            this.rdb_NavSheet.Size = new System.Drawing.Size(59, 16);
            this.rdb_NavSheet.TabIndex = 0;
            this.rdb_NavSheet.Text = "BeNav";
            this.rdb_NavSheet.UseVisualStyleBackColor = true;
            // 
            // btn_Confirm
            // 
            this.btn_Confirm.Location = new System.Drawing.Point(95, 238);
            this.btn_Confirm.Name = "btn_Confirm";
            this.btn_Confirm.Size = new System.Drawing.Size(75, 23);
            this.btn_Confirm.TabIndex = 4;
            this.btn_Confirm.Text = "确认";
            this.btn_Confirm.UseVisualStyleBackColor = true;
            this.btn_Confirm.Click += new System.EventHandler(this.btn_Confirm_Click);
            // 
            // btn_Cancel
            // 
            this.btn_Cancel.Location = new System.Drawing.Point(176, 238);
            this.btn_Cancel.Name = "btn_Cancel";
            this.btn_Cancel.Size = new System.Drawing.Size(75, 23);
            this.btn_Cancel.TabIndex = 5;
            this.btn_Cancel.Text = "取消";
            this.btn_Cancel.UseVisualStyleBackColor = true;
            this.btn_Cancel.Click += new System.EventHandler(this.btn_Cancel_Click);
            // 
            // lb_Warn
            // 
            this.lb_Warn.AutoSize = true;
            this.lb_Warn.ForeColor = System.Drawing.Color.Red;
            this.lb_Warn.Location = new System.Drawing.Point(10, 267);
            this.lb_Warn.Name = "lb_Warn";
            this.lb_Warn.Size = new System.Drawing.Size(35, 12);
            this.lb_Warn.TabIndex = 6;
            this.lb_Warn.Text = "label1";
            this.lb_Warn.Visible = false;
            // 
            // FrmCreateNewSheet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(350, 288);
            this.Controls.Add(this.lb_Warn);
            this.Controls.Add(this.btn_Cancel);
            this.Controls.Add(this.btn_Confirm);
            this.Controls.Add(this.TypeGbox);
            this.Controls.Add(this.Name_gb);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmCreateNewSheet";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Create New Sheet";
            this.Load += new System.EventHandler(this.FrmCreateNewSheet_Load);
            this.Name_gb.ResumeLayout(false);
            this.Name_gb.PerformLayout();
            this.TypeGbox.ResumeLayout(false);
            this.TypeGbox.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void btn_Cancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void rdb_CreateSheetType_CheckedChanged(object sender, EventArgs e)
        {
            bool is_CreateNoChild = rdb_CreateChildSheet.Checked;
            this.tb_SingleName.Enabled = is_CreateNoChild;
            this.tb_SheetCount.Enabled = !is_CreateNoChild;
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        private void lb_WarnMsg(string msg)
        {
            lb_Warn.Text = msg;
            lb_Warn.Visible = true;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void lb_WarnStop()
        {
            lb_Warn.Visible = false;
        }
    }
}
