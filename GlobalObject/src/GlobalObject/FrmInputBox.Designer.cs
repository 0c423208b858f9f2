using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace DorreRen
{
    public partial class FrmInputBox : Form
    {
        private IContainer components;
        private Label label1;
        private TextBox textBox1;
        private Button button1;
        private Button button2;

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
            label1 = new Label();
            textBox1 = new TextBox();
            button1 = new Button();
            button2 = new Button();
            SuspendLayout();
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(22, 21);
            label1.Name = "TGbRSlrFTWSPFFuNxufnyQ";
            label1.Size = new System.Drawing.Size(0, 12);
            label1.TabIndex = 0;
            textBox1.Location = new System.Drawing.Point(24, 87);
            textBox1.Name = "NU+2DzGVp5sCIBURp41l0A";
            textBox1.Size = new System.Drawing.Size(309, 21);
            textBox1.TabIndex = 1;
            textBox1.KeyPress += new KeyPressEventHandler(textBox1_KeyPress);
            button1.Location = new System.Drawing.Point(177, 114);
            button1.Name = "/oRxgOoG4zNvthfuWfk9UA";
            button1.Size = new System.Drawing.Size(75, 23);
            button1.TabIndex = 2;
            button1.Text = "V8FkSy44mkIgx54qKYSBzQ";
            button1.UseVisualStyleBackColor = true;
            button1.Click += new EventHandler(btnOK_Click);
            button2.Location = new System.Drawing.Point(258, 114);
            button2.Name = "VhSm3lp2WNp+SXwtwqO1/A";
            button2.Size = new System.Drawing.Size(75, 23);
            button2.TabIndex = 3;
            button2.Text = "VWE3C55OyJ3PgTt1UlPz5A";
            button2.UseVisualStyleBackColor = true;
            button2.Click += new EventHandler(btnCancel_Click);
            AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
            AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new System.Drawing.Size(357, 151);
            base.Controls.Add(button2);
            base.Controls.Add(button1);
            base.Controls.Add(textBox1);
            base.Controls.Add(label1);
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "b0BIILD7BZ1eXWJwtHKRcw";
            base.StartPosition = FormStartPosition.CenterScreen;
            base.Text = "Aa8pCLXmP/PhLclEsrqV/A";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
