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
        private Microsoft.Office.Interop.Excel.Application mExcelApp;

        public static FrmQuickInputConfig _instance;
        private IContainer components = (IContainer)null;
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
            ClsWinWrap clsWinWrap = new ClsWinWrap(mExcelApp.Hwnd);
            clsWinWrap.ShowDialog(frmQuickInputAllConfig);
            GetCurrentSetting();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void btnGetDataRange_Click(object sender, EventArgs e)
        {
            string address = new ClsExcelObject(mExcelApp).GetRangeAddress("数据源设定", "请选择快捷录入的数据源区域", true);
            if (address.Length > 0)
            {
                txtShowFormDataRange.Text = address;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void GetCurrentSetting()
        {
            ClsThisAddinConfig clsThisAddinConfig = new ClsThisAddinConfig(ClsGetThisAddinInfo.PublicPath);
            txtShowFormDataRange.Text = ((ClsBaseConfig)(object)clsThisAddinConfig).ReadConfig<string>("QuickInput", "用户配置数据源设定", "");
            cbShowAll.Checked = ((ClsBaseConfig)(object)clsThisAddinConfig).ReadConfig<bool>("QuickInput", "显示快捷录入选项", false);
            cbShowTemplate.Checked = ((ClsBaseConfig)(object)clsThisAddinConfig).ReadConfig<bool>("QuickInput", "显示模板", false);
            cbShowImport.Checked = ((ClsBaseConfig)(object)clsThisAddinConfig).ReadConfig<bool>("QuickInput", "显示数据", false);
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
            ((ClsBaseConfig)(object)clsThisAddinConfig).WriteConfig("QuickInput", "用户配置数据源设定", txtShowFormDataRange.Text);
            ((ClsBaseConfig)(object)clsThisAddinConfig).WriteConfig("QuickInput", "显示快捷录入选项", ((CheckBox)(object)cbShowAll).Checked.ToString());
            ((ClsBaseConfig)(object)clsThisAddinConfig).WriteConfig("QuickInput", "显示模板", ((CheckBox)(object)cbShowTemplate).Checked.ToString());
            ((ClsBaseConfig)(object)clsThisAddinConfig).WriteConfig("QuickInput", "显示数据", ((CheckBox)(object)cbShowImport).Checked.ToString());
            if (MessageBox.Show("是否需要对此工作簿进行快速录入", "快捷数据录入设置", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                ClsQuickInputConfig clsQuickInputConfig = new ClsQuickInputConfig(ClsGetThisAddinInfo.PublicPath);
                clsQuickInputConfig.AddItem(mExcelApp.ThisWorkbook.Name, txtShowFormDataRange.Text, ((CheckBox)cbShowAll).Checked, ((CheckBox)cbShowTemplate).Checked, ((CheckBox)cbShowImport).Checked);
            }
            Close();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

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
            ((System.Windows.Forms.Control)groupBox1).SuspendLayout();
            ((System.Windows.Forms.Control)groupBox2).SuspendLayout();
            ((System.Windows.Forms.Control)this).SuspendLayout();
            ((System.Windows.Forms.Control)(object)txtShowFormDataRange).Location = new System.Drawing.Point(82, 29);
            ((System.Windows.Forms.Control)(object)txtShowFormDataRange).Name = "txtShowFormDataRange";
            ((System.Windows.Forms.Control)(object)txtShowFormDataRange).Size = new System.Drawing.Size(345, 21);
            ((System.Windows.Forms.Control)(object)txtShowFormDataRange).TabIndex = 14;
            ((System.Windows.Forms.Control)(object)label1).AutoSize = true;
            ((System.Windows.Forms.Control)(object)label1).Location = new System.Drawing.Point(16, 32);
            ((System.Windows.Forms.Control)(object)label1).Name = "label1";
            ((System.Windows.Forms.Control)(object)label1).Size = new System.Drawing.Size(65, 12);
            ((System.Windows.Forms.Control)(object)label1).TabIndex = 13;
            ((System.Windows.Forms.Control)(object)label1).Text = "数据源设定";
            ((System.Windows.Forms.Control)(object)cbShowAll).AutoSize = true;
            ((Control)(object)cbShowAll).Font = new System.Drawing.Font("宋体", 9f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, (byte)134);
            ((System.Windows.Forms.Control)(object)cbShowAll).Location = new System.Drawing.Point(18, 37);
            ((System.Windows.Forms.Control)(object)cbShowAll).Name = "cbShowAll";
            ((System.Windows.Forms.Control)(object)cbShowAll).Size = new System.Drawing.Size(167, 16);
            ((System.Windows.Forms.Control)(object)cbShowAll).TabIndex = 16;
            ((System.Windows.Forms.Control)(object)cbShowAll).Text = "显示快捷录入功能按钮";
            ((System.Windows.Forms.ButtonBase)(object)cbShowAll).UseVisualStyleBackColor = true;
            ((System.Windows.Forms.Control)(object)cbShowTemplate).AutoSize = true;
            ((Control)(object)cbShowTemplate).Font = new System.Drawing.Font("宋体", 9f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, (byte)134);
            ((System.Windows.Forms.Control)(object)cbShowTemplate).Location = new System.Drawing.Point(18, 119);
            ((System.Windows.Forms.Control)(object)cbShowTemplate).Name = "cbShowTemplate";
            ((System.Windows.Forms.Control)(object)cbShowTemplate).Size = new System.Drawing.Size(141, 16);
            ((System.Windows.Forms.Control)(object)cbShowTemplate).TabIndex = 17;
            ((System.Windows.Forms.Control)(object)cbShowTemplate).Text = "显示快捷录入模板";
            ((System.Windows.Forms.ButtonBase)(object)cbShowTemplate).UseVisualStyleBackColor = true;
            ((System.Windows.Forms.Control)(object)cbShowImport).AutoSize = true;
            ((Control)(object)cbShowImport).Font = new System.Drawing.Font("宋体", 9f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, (byte)134);
            ((System.Windows.Forms.Control)(object)cbShowImport).Location = new System.Drawing.Point(18, 202);
            ((System.Windows.Forms.Control)(object)cbShowImport).Name = "cbShowImport";
            ((System.Windows.Forms.Control)(object)cbShowImport).Size = new System.Drawing.Size(141, 16);
            ((System.Windows.Forms.Control)(object)cbShowImport).TabIndex = 18;
            ((System.Windows.Forms.Control)(object)cbShowImport).Text = "显示快捷录入数据";
            ((System.Windows.Forms.ButtonBase)(object)cbShowImport).UseVisualStyleBackColor = true;
            ((System.Windows.Forms.Control)(object)label2).AutoSize = true;
            ((System.Windows.Forms.Control)(object)label2).Location = new System.Drawing.Point(201, 38);
            ((System.Windows.Forms.Control)(object)label2).Name = "label2";
            ((System.Windows.Forms.Control)(object)label2).Size = new System.Drawing.Size(221, 48);
            ((System.Windows.Forms.Control)(object)label2).TabIndex = 19;
            ((System.Windows.Forms.Control)(object)label2).Text = "控制‘快捷录入’按钮是否显示，\r\n可在打开‘快捷录入’后，重新加载\r\n按钮显示状态。";
            ((System.Windows.Forms.Control)(object)label3).AutoSize = true;
            ((System.Windows.Forms.Control)(object)label3).Location = new System.Drawing.Point(201, 119);
            ((System.Windows.Forms.Control)(object)label3).Name = "label3";
            ((System.Windows.Forms.Control)(object)label3).Size = new System.Drawing.Size(257, 48);
            ((System.Windows.Forms.Control)(object)label3).TabIndex = 20;
            ((System.Windows.Forms.Control)(object)label3).Text = "控制含有查询功能的窗口是否显示，\r\n在“快捷录入”窗口仍然可操作，\r\n用户操作关闭任务窗格按钮隐藏窗体；\r\n";
            ((System.Windows.Forms.Control)(object)label4).AutoSize = true;
            ((System.Windows.Forms.Control)(object)label4).Location = new System.Drawing.Point(201, 202);
            ((System.Windows.Forms.Control)(object)label4).Name = "label4";
            ((System.Windows.Forms.Control)(object)label4).Size = new System.Drawing.Size(245, 60);
            ((System.Windows.Forms.Control)(object)label4).TabIndex = 21;
            ((System.Windows.Forms.Control)(object)label4).Text = "控制含有查询功能的窗口是否显示，在“快\r\n捷录入”窗口仍然可操作，如果隐藏窗体需\r\n要依次点击‘快捷管理’和‘隐藏控制面板’";
            ((System.Windows.Forms.Control)(object)groupBox1).Controls.Add((System.Windows.Forms.Control)(object)cbShowAll);
            ((System.Windows.Forms.Control)(object)groupBox1).Controls.Add((System.Windows.Forms.Control)(object)label4);
            ((System.Windows.Forms.Control)(object)groupBox1).Controls.Add((System.Windows.Forms.Control)(object)cbShowTemplate);
            ((System.Windows.Forms.Control)(object)groupBox1).Controls.Add((System.Windows.Forms.Control)(object)label3);
            ((System.Windows.Forms.Control)(object)groupBox1).Controls.Add((System.Windows.Forms.Control)(object)cbShowImport);
            ((System.Windows.Forms.Control)(object)groupBox1).Controls.Add((System.Windows.Forms.Control)(object)label2);
            ((System.Windows.Forms.Control)(object)groupBox1).Location = new System.Drawing.Point(14, 83);
            ((System.Windows.Forms.Control)(object)groupBox1).Name = "groupBox1";
            ((System.Windows.Forms.Control)(object)groupBox1).Size = new System.Drawing.Size(474, 278);
            ((System.Windows.Forms.Control)(object)groupBox1).TabIndex = 22;
            groupBox1.TabStop = false;
            ((System.Windows.Forms.Control)(object)groupBox1).Text = "显示og";
            ((System.Windows.Forms.Control)(object)groupBox2).Controls.Add((System.Windows.Forms.Control)(object)btnGetDataRange);
            ((System.Windows.Forms.Control)(object)groupBox2).Controls.Add((System.Windows.Forms.Control)(object)txtShowFormDataRange);
            ((System.Windows.Forms.Control)(object)groupBox2).Controls.Add((System.Windows.Forms.Control)(object)label1);
            ((System.Windows.Forms.Control)(object)groupBox2).Location = new System.Drawing.Point(14, 13);
            ((System.Windows.Forms.Control)(object)groupBox2).Name = "groupBox2";
            ((System.Windows.Forms.Control)(object)groupBox2).Size = new System.Drawing.Size(474, 64);
            ((System.Windows.Forms.Control)(object)groupBox2).TabIndex = 23;
            groupBox2.TabStop = false;
            ((System.Windows.Forms.Control)(object)groupBox2).Text = "配置";
            ((System.Windows.Forms.ButtonBase)(object)btnGetDataRange).Image = (System.Drawing.Image)Tools.Properties.Resources.SelectRange;
            ((System.Windows.Forms.Control)(object)btnGetDataRange).Location = new System.Drawing.Point(423, 27);
            ((System.Windows.Forms.Control)(object)btnGetDataRange).Name = "btnGetDataRange";
            ((System.Windows.Forms.Control)(object)btnGetDataRange).Size = new System.Drawing.Size(28, 23);
            ((System.Windows.Forms.Control)(object)btnGetDataRange).TabIndex = 15;
            ((System.Windows.Forms.ButtonBase)(object)btnGetDataRange).UseVisualStyleBackColor = true;
            ((System.Windows.Forms.Control)(object)btnGetDataRange).Click += new System.EventHandler(btnGetDataRange_Click);
            ((System.Windows.Forms.Control)(object)btnShowAllConfig).Location = new System.Drawing.Point(14, 367);
            ((System.Windows.Forms.Control)(object)btnShowAllConfig).Name = "btnShowAllConfig";
            ((System.Windows.Forms.Control)(object)btnShowAllConfig).Size = new System.Drawing.Size(122, 27);
            ((System.Windows.Forms.Control)(object)btnShowAllConfig).TabIndex = 24;
            ((System.Windows.Forms.Control)(object)btnShowAllConfig).Text = "显示快捷管理表单";
            ((System.Windows.Forms.ButtonBase)(object)btnShowAllConfig).UseVisualStyleBackColor = true;
            ((System.Windows.Forms.Control)(object)btnShowAllConfig).Click += new System.EventHandler(btnShowAllConfig_Click);
            ((System.Windows.Forms.Control)(object)btnActivate).Location = new System.Drawing.Point(331, 367);
            ((System.Windows.Forms.Control)(object)btnActivate).Name = "btnActivate";
            ((System.Windows.Forms.Control)(object)btnActivate).Size = new System.Drawing.Size(75, 27);
            ((System.Windows.Forms.Control)(object)btnActivate).TabIndex = 25;
            ((System.Windows.Forms.Control)(object)btnActivate).Text = "设为激活";
            ((System.Windows.Forms.ButtonBase)(object)btnActivate).UseVisualStyleBackColor = true;
            ((System.Windows.Forms.Control)(object)btnActivate).Click += new System.EventHandler(btnActivate_Click);
            ((System.Windows.Forms.Control)(object)btnClose).Location = new System.Drawing.Point(412, 367);
            ((System.Windows.Forms.Control)(object)btnClose).Name = "btnClose";
            ((System.Windows.Forms.Control)(object)btnClose).Size = new System.Drawing.Size(75, 27);
            ((System.Windows.Forms.Control)(object)btnClose).TabIndex = 26;
            ((System.Windows.Forms.Control)(object)btnClose).Text = "关闭";
            ((System.Windows.Forms.ButtonBase)(object)btnClose).UseVisualStyleBackColor = true;
            ((System.Windows.Forms.Control)(object)btnClose).Click += new System.EventHandler(btnClose_Click);
            ((System.Windows.Forms.ContainerControl)this).AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
            ((ContainerControl)this).AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ((Form)this).ClientSize = new System.Drawing.Size(502, 407);
            ((System.Windows.Forms.Control)this).Controls.Add((System.Windows.Forms.Control)(object)btnClose);
            ((System.Windows.Forms.Control)this).Controls.Add((System.Windows.Forms.Control)(object)btnActivate);
            ((System.Windows.Forms.Control)this).Controls.Add((System.Windows.Forms.Control)(object)btnShowAllConfig);
            ((System.Windows.Forms.Control)this).Controls.Add((System.Windows.Forms.Control)(object)groupBox2);
            ((System.Windows.Forms.Control)this).Controls.Add((System.Windows.Forms.Control)(object)groupBox1);
            ((Form)this).FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            ((Form)this).MaximizeBox = false;
            ((Form)this).MinimizeBox = false;
            ((System.Windows.Forms.Control)this).Name = "FrmQuickConfig";
            ((Form)this).StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            ((System.Windows.Forms.Control)this).Text = "设置";
            ((Form)this).FormClosing += new System.Windows.Forms.FormClosingEventHandler(FrmQuickConfig_FormClosing);
            ((Form)this).Load += new System.EventHandler(FrmQuickConfig_Load);
            ((System.Windows.Forms.Control)groupBox1).ResumeLayout(false);
            ((System.Windows.Forms.Control)groupBox1).PerformLayout();
            ((System.Windows.Forms.Control)groupBox2).ResumeLayout(false);
            ((System.Windows.Forms.Control)groupBox2).PerformLayout();
            ((System.Windows.Forms.Control)this).ResumeLayout(false);
        }
    }
}
