using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace DorreRen
{
    public partial class FrmAbout : Form
    {
        private IContainer components;
        private Label label1;
        private Label label2;
        private Label lblVersion;
        private Label label4;
        private Label lblVersionType;
        private Button button1;
        private LinkLabel lnkGitHub;
        private LinkLabel lnkHelp;
        private LinkLabel lnkGuide;
        private LinkLabel lnkRecommend;
        private PictureBox pictureBox1;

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
            label2 = new Label();
            lblVersion = new Label();
            label4 = new Label();
            lblVersionType = new Label();
            button1 = new Button();
            lnkGitHub = new LinkLabel();
            lnkHelp = new LinkLabel();
            lnkGuide = new LinkLabel();
            lnkRecommend = new LinkLabel();
            pictureBox1 = new PictureBox();
            ((ISupportInitialize)pictureBox1).BeginInit();
            SuspendLayout();
            label1.AutoSize = true;
            label1.Font = new Font("GFb5RrSfPR3TKGuww09T9Q", 17f, FontStyle.Bold, GraphicsUnit.Point, 134);
            label1.Location = new Point(12, 22);
            label1.Name = "pji4RfrFxwa15608lAZCNuG2WYcD7X3UgbDcj9VD13w";
            label1.Size = new Size(436, 31);
            label1.TabIndex = 1;
            label1.Text = "0qWJR1YQTrHPaYLbCvNLJg";
            label2.AutoSize = true;
            label2.Location = new Point(31, 83);
            label2.Name = "bb4J3HT9ZmATc4qq0ZBSpg";
            label2.Size = new Size(221, 12);
            label2.TabIndex = 3;
            label2.Text = "0qWJR1YQTrHPaYLbCvNLJg";
            lblVersion.AutoSize = true;
            lblVersion.Location = new Point(31, 139);
            lblVersion.Name = "y96ShzHO5QXkc8lLn1jNzgAuICNnybKnCctUc8XUS4E";
            lblVersion.Size = new Size(65, 12);
            lblVersion.TabIndex = 4;
            lblVersion.Text = "GQ0idsyP2Dwdm2FnDwbSpA";
            label4.AutoSize = true;
            label4.Location = new Point(31, 107);
            label4.Name = "zrLwTxOSGeS5Toe3hW4WYg";
            label4.Size = new Size(197, 12);
            label4.TabIndex = 5;
            label4.Text = "9x5cAA+FdgG1L4YoF/fk9R9H2ihA5ZEzuTXjso3IHWc";
            lblVersionType.AutoSize = true;
            lblVersionType.Location = new Point(31, 163);
            lblVersionType.Name = "WNgPwPUcP5gdF70YuzC4cQ";
            lblVersionType.Size = new Size(65, 12);
            lblVersionType.TabIndex = 6;
            lblVersionType.Text = "GQ0idsyP2Dwdm2FnDwbSpA";
            button1.Location = new Point(341, 311);
            button1.Name = "/oRxgOoG4zNvthfuWfk9UA";
            button1.Size = new Size(75, 23);
            button1.TabIndex = 9;
            button1.Text = "V8FkSy44mkIgx54qKYSBzQ";
            button1.UseVisualStyleBackColor = true;
            button1.Click += new EventHandler(button1_Click);
            lnkGitHub.AutoSize = true;
            lnkGitHub.Location = new Point(27, 316);
            lnkGitHub.Name = "Ylvx4Y8IOz1wNwrahRSojg";
            lnkGitHub.Size = new Size(65, 12);
            lnkGitHub.TabIndex = 10;
            lnkGitHub.TabStop = true;
            lnkGitHub.Text = "EVI41dfHR+0DcgqDhaInLg";
            lnkGitHub.LinkClicked += new LinkLabelLinkClickedEventHandler(lnkGitHub_LinkClicked);
            lnkHelp.AutoSize = true;
            lnkHelp.Location = new Point(98, 316);
            lnkHelp.Name = "ZTpHapuA89vmn8iMKUTx3Q";
            lnkHelp.Size = new Size(53, 12);
            lnkHelp.TabIndex = 11;
            lnkHelp.TabStop = true;
            lnkHelp.Text = "lbMKmFNP9h+ELrsyrrcNJw";
            lnkHelp.LinkClicked += new LinkLabelLinkClickedEventHandler(lnkHelp_LinkClicked);
            lnkGuide.AutoSize = true;
            lnkGuide.LinkArea = new LinkArea(5, 28);
            lnkGuide.Location = new Point(27, 268);
            lnkGuide.Name = "PMpMxePw3uC9c5FJCxJRbewiVfIMwUl+pkm290COgfI";
            lnkGuide.Size = new Size(221, 19);
            lnkGuide.TabIndex = 12;
            lnkGuide.TabStop = true;
            lnkGuide.Text = "1jlqlcnl/ssbAaOShA+P/HcM3OSKTH+hlPH1{demoVariable79}F7WaAIgehF3z8A0tHMg";
            lnkGuide.UseCompatibleTextRendering = true;
            lnkGuide.LinkClicked += new LinkLabelLinkClickedEventHandler(lnkGuide_LinkClicked);
            lnkRecommend.AutoSize = true;
            lnkRecommend.LinkArea = new LinkArea(5, 31);
            lnkRecommend.Location = new Point(27, 287);
            lnkRecommend.Name = "wp0WiV/J3uh7sYnTn9Ctfg";
            lnkRecommend.Size = new Size(258, 19);
            lnkRecommend.TabIndex = 13;
            lnkRecommend.TabStop = true;
            lnkRecommend.Text = "ebQ18KA21SquhQ9bEgTe0RKGUnpNOvVZVszPtHxXCnw0HjjC100MyoSVufvIi8N9";
            lnkRecommend.UseCompatibleTextRendering = true;
            lnkRecommend.LinkClicked += new LinkLabelLinkClickedEventHandler(lnkRecommend_LinkClicked);
            pictureBox1.Image = GlobalObject.Properties.Resources.about_back;
            pictureBox1.Location = new Point(314, 76);
            pictureBox1.Name = "J6QkwbsEoy9089OYg0k8nw";
            pictureBox1.Size = new Size(122, 160);
            pictureBox1.TabIndex = 14;
            pictureBox1.TabStop = false;
            AutoScaleDimensions = new SizeF(6f, 12f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(465, 350);
            Controls.Add(pictureBox1);
            Controls.Add(lnkRecommend);
            Controls.Add(lnkGuide);
            Controls.Add(lnkHelp);
            Controls.Add(lnkGitHub);
            Controls.Add(button1);
            Controls.Add(lblVersionType);
            Controls.Add(label4);
            Controls.Add(lblVersion);
            Controls.Add(label2);
            Controls.Add(label1);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "JoGZeyvpsLm6futwpKWJfw";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "+PDJcxSVzVmJNlU04ZD0Mg";
            Load += new EventHandler(FrmAbout_Load);
            Paint += new PaintEventHandler(FrmAbout_Paint);
            ((ISupportInitialize)pictureBox1).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
