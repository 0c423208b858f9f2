/*
 * Settings dialog for the quick-input feature of an Excel add-in. On load it reads a data-source
 * range address and three display flags from section "QuickInput" of the add-in config into a text
 * box and three checkboxes. The address can be picked from the workbook through a range prompt.
 * Activating writes the four values back, optionally records them for the current workbook, then
 * closes. Every close clears the static instance and refreshes any open FrmQuickInputTool.
 */
using Config;
using DorreRen;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace Tools
{
    public partial class FrmQuickInputConfig : Form
    {
        /// <summary>
        /// Excel application from the constructor, used for range selection, the owner window
        /// handle and the workbook name.
        /// </summary>
        private Microsoft.Office.Interop.Excel.Application mExcelApp;

        /// <summary>
        /// Set in the constructor and cleared in FormClosing, so a non-null value refers to the
        /// last constructed form that is still open.
        /// </summary>
        public static FrmQuickInputConfig _instance;
        private IContainer components = null;
        private Button btnGetDataRange;
        private TextBox txtShowFormDataRange;
        private Label label1;
        private CheckBox cbShowTemplate;
        private CheckBox cbShowImport;
        private CheckBox cbShowAll;
        private Label label2;
        private Label label3;
        private Label label4;
        private GroupBox groupBox1;
        private GroupBox groupBox2;
        private Button btnShowAllConfig;
        private Button btnActivate;
        private Button btnClose;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public FrmQuickInputConfig(Microsoft.Office.Interop.Excel.Application application)
        {
            InitializeComponent();
            mExcelApp = application;
            _instance = this;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void btnShowAllConfig_Click(object sender, EventArgs e)
        {
            FrmQuickInputAllConfig frmQuickInputAllConfig = new FrmQuickInputAllConfig(mExcelApp);
            // The child dialog is shown through a wrapper built from Excel's main window handle,
            // and ShowDialog blocks until it returns.
            ClsWinWrap clsWinWrap = new ClsWinWrap(mExcelApp.Hwnd);
            clsWinWrap.ShowDialog(frmQuickInputAllConfig);
            // Reloads the controls from config after the dialog returns, overwriting any unsaved
            // edits made in this form.
            GetCurrentSetting();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void btnGetDataRange_Click(object sender, EventArgs e)
        {
            string address = new ClsExcelObject(mExcelApp).GetRangeAddress("数据源设定", "请选择快捷录入的数据源区域", true);
            // An empty address leaves the existing text unchanged.
            if (address.Length > 0)
            {
                txtShowFormDataRange.Text = address;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void GetCurrentSetting()
        {
            // Reads from the config at PublicPath, and the key names must match those written in
            // btnActivate_Click.
            ClsThisAddinConfig clsThisAddinConfig = new ClsThisAddinConfig(ClsGetThisAddinInfo.PublicPath);
            txtShowFormDataRange.Text = clsThisAddinConfig.ReadConfig<string>("QuickInput", "用户配置数据源设定", "");
            cbShowAll.Checked = clsThisAddinConfig.ReadConfig<bool>("QuickInput", "显示快捷录入选项", false);
            cbShowTemplate.Checked = clsThisAddinConfig.ReadConfig<bool>("QuickInput", "显示模板", false);
            cbShowImport.Checked = clsThisAddinConfig.ReadConfig<bool>("QuickInput", "显示数据", false);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void FrmQuickConfig_Load(object sender, EventArgs e)
        {
            GetCurrentSetting();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void FrmQuickConfig_FormClosing(object sender, FormClosingEventArgs e)
        {
            _instance = null;
            // Runs on every close, including btnClose, so the tool window reloads its settings and
            // clears its data even when nothing was saved.
            if (FrmQuickInputTool._instance != null)
            {
                FrmQuickInputTool._instance.GetDataSetting();
                FrmQuickInputTool._instance.ClearData();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void btnActivate_Click(object sender, EventArgs e)
        {
            ClsThisAddinConfig clsThisAddinConfig = new ClsThisAddinConfig(ClsGetThisAddinInfo.PublicPath);
            clsThisAddinConfig.WriteConfig("QuickInput", "用户配置数据源设定", txtShowFormDataRange.Text);
            // Flags are stored as bool.ToString() text, "True" or "False", under the keys that
            // GetCurrentSetting reads as bool.
            clsThisAddinConfig.WriteConfig("QuickInput", "显示快捷录入选项", cbShowAll.Checked.ToString());
            clsThisAddinConfig.WriteConfig("QuickInput", "显示模板", cbShowTemplate.Checked.ToString());
            clsThisAddinConfig.WriteConfig("QuickInput", "显示数据", cbShowImport.Checked.ToString());
            // The config is written before the question, so answering No still keeps these
            // settings, while Yes also records them per workbook.
            if (MessageBox.Show("是否需要对此工作簿进行快速录入", "快捷数据录入设置", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                ClsQuickInputConfig clsQuickInputConfig = new ClsQuickInputConfig(ClsGetThisAddinInfo.PublicPath);
                // Keyed by the ThisWorkbook name, with the same four values just saved.
                clsQuickInputConfig.AddItem(mExcelApp.ThisWorkbook.Name, txtShowFormDataRange.Text, cbShowAll.Checked, cbShowTemplate.Checked, cbShowImport.Checked);
            }
            // Closing raises FormClosing, which notifies the tool window.
            Close();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on explicit disposal.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout and wires the Click, Load and FormClosing handlers, so
        /// GetCurrentSetting first runs when the form is shown.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            txtShowFormDataRange = new System.Windows.Forms.TextBox();
            label1 = new System.Windows.Forms.Label();
            cbShowAll = new System.Windows.Forms.CheckBox();
            cbShowTemplate = new System.Windows.Forms.CheckBox();
            cbShowImport = new System.Windows.Forms.CheckBox();
            label2 = new System.Windows.Forms.Label();
            label3 = new System.Windows.Forms.Label();
            label4 = new System.Windows.Forms.Label();
            groupBox1 = new System.Windows.Forms.GroupBox();
            groupBox2 = new System.Windows.Forms.GroupBox();
            btnGetDataRange = new System.Windows.Forms.Button();
            btnShowAllConfig = new System.Windows.Forms.Button();
            btnActivate = new System.Windows.Forms.Button();
            btnClose = new System.Windows.Forms.Button();
            groupBox1.SuspendLayout();
            groupBox2.SuspendLayout();
            SuspendLayout();
            txtShowFormDataRange.Location = new System.Drawing.Point(82, 29);
            txtShowFormDataRange.Name = "txtShowFormDataRange";
            txtShowFormDataRange.Size = new System.Drawing.Size(345, 21);
            txtShowFormDataRange.TabIndex = 14;
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(16, 32);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(65, 12);
            label1.TabIndex = 13;
            label1.Text = "数据源设定";
            cbShowAll.AutoSize = true;
            cbShowAll.Font = new System.Drawing.Font("宋体", 9f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, (byte)134);
            cbShowAll.Location = new System.Drawing.Point(18, 37);
            cbShowAll.Name = "cbShowAll";
            cbShowAll.Size = new System.Drawing.Size(167, 16);
            cbShowAll.TabIndex = 16;
            cbShowAll.Text = "显示快捷录入功能按钮";
            cbShowAll.UseVisualStyleBackColor = true;
            cbShowTemplate.AutoSize = true;
            cbShowTemplate.Font = new System.Drawing.Font("宋体", 9f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, (byte)134);
            cbShowTemplate.Location = new System.Drawing.Point(18, 119);
            cbShowTemplate.Name = "cbShowTemplate";
            cbShowTemplate.Size = new System.Drawing.Size(141, 16);
            cbShowTemplate.TabIndex = 17;
            cbShowTemplate.Text = "显示快捷录入模板";
            cbShowTemplate.UseVisualStyleBackColor = true;
            cbShowImport.AutoSize = true;
            cbShowImport.Font = new System.Drawing.Font("宋体", 9f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, (byte)134);
            cbShowImport.Location = new System.Drawing.Point(18, 202);
            cbShowImport.Name = "cbShowImport";
            cbShowImport.Size = new System.Drawing.Size(141, 16);
            cbShowImport.TabIndex = 18;
            cbShowImport.Text = "显示快捷录入数据";
            cbShowImport.UseVisualStyleBackColor = true;
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(201, 38);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(221, 48);
            label2.TabIndex = 19;
            label2.Text = "控制‘快捷录入’按钮是否显示，\r\n可在打开‘快捷录入’后，重新加载\r\n按钮显示状态。";
            label3.AutoSize = true;
            label3.Location = new System.Drawing.Point(201, 119);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(257, 48);
            label3.TabIndex = 20;
            label3.Text = "控制含有查询功能的窗口是否显示，\r\n在“快捷录入”窗口仍然可操作，\r\n用户操作关闭任务窗格按钮隐藏窗体；\r\n";
            label4.AutoSize = true;
            label4.Location = new System.Drawing.Point(201, 202);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(245, 60);
            label4.TabIndex = 21;
            label4.Text = "控制含有查询功能的窗口是否显示，在“快\r\n捷录入”窗口仍然可操作，如果隐藏窗体需\r\n要依次点击‘快捷管理’和‘隐藏控制面板’";
            groupBox1.Controls.Add(cbShowAll);
            groupBox1.Controls.Add(label4);
            groupBox1.Controls.Add(cbShowTemplate);
            groupBox1.Controls.Add(label3);
            groupBox1.Controls.Add(cbShowImport);
            groupBox1.Controls.Add(label2);
            groupBox1.Location = new System.Drawing.Point(14, 83);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new System.Drawing.Size(474, 278);
            groupBox1.TabIndex = 22;
            groupBox1.TabStop = false;
            groupBox1.Text = "显示og";
            groupBox2.Controls.Add(btnGetDataRange);
            groupBox2.Controls.Add(txtShowFormDataRange);
            groupBox2.Controls.Add(label1);
            groupBox2.Location = new System.Drawing.Point(14, 13);
            groupBox2.Name = "groupBox2";
            groupBox2.Size = new System.Drawing.Size(474, 64);
            groupBox2.TabIndex = 23;
            groupBox2.TabStop = false;
            groupBox2.Text = "配置";
            btnGetDataRange.Image = Tools.Properties.Resources.SelectRange;
            btnGetDataRange.Location = new System.Drawing.Point(423, 27);
            btnGetDataRange.Name = "btnGetDataRange";
            btnGetDataRange.Size = new System.Drawing.Size(28, 23);
            btnGetDataRange.TabIndex = 15;
            btnGetDataRange.UseVisualStyleBackColor = true;
            btnGetDataRange.Click += new System.EventHandler(btnGetDataRange_Click);
            btnShowAllConfig.Location = new System.Drawing.Point(14, 367);
            btnShowAllConfig.Name = "btnShowAllConfig";
            btnShowAllConfig.Size = new System.Drawing.Size(122, 27);
            btnShowAllConfig.TabIndex = 24;
            btnShowAllConfig.Text = "显示快捷管理表单";
            btnShowAllConfig.UseVisualStyleBackColor = true;
            btnShowAllConfig.Click += new System.EventHandler(btnShowAllConfig_Click);
            btnActivate.Location = new System.Drawing.Point(331, 367);
            btnActivate.Name = "btnActivate";
            btnActivate.Size = new System.Drawing.Size(75, 27);
            btnActivate.TabIndex = 25;
            btnActivate.Text = "设为激活";
            btnActivate.UseVisualStyleBackColor = true;
            btnActivate.Click += new System.EventHandler(btnActivate_Click);
            btnClose.Location = new System.Drawing.Point(412, 367);
            btnClose.Name = "btnClose";
            btnClose.Size = new System.Drawing.Size(75, 27);
            btnClose.TabIndex = 26;
            btnClose.Text = "关闭";
            btnClose.UseVisualStyleBackColor = true;
            btnClose.Click += new System.EventHandler(btnClose_Click);
            AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(502, 407);
            Controls.Add(btnClose);
            Controls.Add(btnActivate);
            Controls.Add(btnShowAllConfig);
            Controls.Add(groupBox2);
            Controls.Add(groupBox1);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FrmQuickConfig";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "设置";
            FormClosing += new System.Windows.Forms.FormClosingEventHandler(FrmQuickConfig_FormClosing);
            Load += new System.EventHandler(FrmQuickConfig_Load);
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            groupBox2.ResumeLayout(false);
            groupBox2.PerformLayout();
            ResumeLayout(false);
        }
    }
}
