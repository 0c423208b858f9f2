/*
 * Activation dialog that shows a read-only machine code built from the hard disk number and takes
 * a key. On load the code comes from ClsGetThisAddinInfo.GetMachineCode. The activate button
 * passes that code and the trimmed key to CheckKeyAndUpdate; only on success does it show a
 * thank-you message and close with DialogResult.OK. Cancel closes with DialogResult.Cancel.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace DorreRen
{
    /// <summary>
    /// 升级到高级版：显示本机的机器码，输入 Key 后激活。
    /// </summary>
    public partial class FrmUpdateToVip : Form
    {
        private IContainer components;
        private Label lblMachineCode;
        private TextBox txtMachineCode;
        private Label lblKey;
        private TextBox txtKey;
        private Button btnOK;
        private Button btnCancel;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public FrmUpdateToVip()
        {
            InitializeComponent();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void FrmUpdateToVip_Load(object sender, EventArgs e)
        {
            txtMachineCode.Text = ClsGetThisAddinInfo.GetMachineCode(ClsGetComputerInfo.GetHardDiskNumber());
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void btnOK_Click(object sender, EventArgs e)
        {
            // On a false result this method shows nothing and the dialog stays open with the
            // entered key, so the user can correct it and try again.
            if (ClsGetThisAddinInfo.CheckKeyAndUpdate(txtMachineCode.Text, txtKey.Text.Trim()))
            {
                MessageBox.Show("激活成功，感谢您的支持！", "激活提示");
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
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
            lblMachineCode = new Label();
            txtMachineCode = new TextBox();
            lblKey = new Label();
            txtKey = new TextBox();
            btnOK = new Button();
            btnCancel = new Button();
            SuspendLayout();
            lblMachineCode.AutoSize = true;
            lblMachineCode.Location = new Point(22, 24);
            lblMachineCode.Name = "lblMachineCode";
            lblMachineCode.Size = new Size(53, 12);
            lblMachineCode.TabIndex = 0;
            lblMachineCode.Text = "机器码：";
            txtMachineCode.Location = new Point(90, 21);
            txtMachineCode.Name = "txtMachineCode";
            txtMachineCode.ReadOnly = true;
            txtMachineCode.Size = new Size(240, 21);
            txtMachineCode.TabIndex = 1;
            lblKey.AutoSize = true;
            lblKey.Location = new Point(22, 58);
            lblKey.Name = "lblKey";
            lblKey.Size = new Size(53, 12);
            lblKey.TabIndex = 2;
            lblKey.Text = "Key：";
            txtKey.Location = new Point(90, 55);
            txtKey.Name = "txtKey";
            txtKey.Size = new Size(240, 21);
            txtKey.TabIndex = 3;
            btnOK.Location = new Point(174, 92);
            btnOK.Name = "btnOK";
            btnOK.Size = new Size(75, 23);
            btnOK.TabIndex = 4;
            btnOK.Text = "激活";
            btnOK.UseVisualStyleBackColor = true;
            btnOK.Click += new EventHandler(btnOK_Click);
            btnCancel.Location = new Point(255, 92);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(75, 23);
            btnCancel.TabIndex = 5;
            btnCancel.Text = "取消";
            btnCancel.UseVisualStyleBackColor = true;
            btnCancel.Click += new EventHandler(btnCancel_Click);
            AutoScaleDimensions = new SizeF(6f, 12f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(357, 132);
            Controls.Add(btnCancel);
            Controls.Add(btnOK);
            Controls.Add(txtKey);
            Controls.Add(lblKey);
            Controls.Add(txtMachineCode);
            Controls.Add(lblMachineCode);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FrmUpdateToVip";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "升级到高级版";
            Load += new EventHandler(FrmUpdateToVip_Load);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
