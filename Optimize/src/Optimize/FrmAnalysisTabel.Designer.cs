using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace Optimize;

public partial class FrmAnalysisTabel : Form
{
	private Microsoft.Office.Interop.Excel.Application excelApplication;

	private int panelCount;

	private int score;

	private IContainer components;

	private Button startButton;

	private Label scoreLabel;

	private Label scoreUnitLabel;

	private Panel titlePanel;

	private Panel resultPanel6;

	private Label detailsLabel6;

	private Button solveButton6;

	private Label completeLabel;

	private Panel resultPanel1;

	private Label detailsLabel1;

	private Button solveButton1;

	private Panel resultPanel2;

	private Label detailsLabel2;

	private Button solveButton2;

	private Panel resultPanel3;

	private Label detailsLabel3;

	private Button solveButton3;

	private Panel resultPanel4;

	private Label detailsLabel4;

	private Button solveButton4;

	private Label colorLabel6;

	private Label colorLabel1;

	private Label colorLabel2;

	private Label colorLabel3;

	private Label colorLabel4;

	private Panel resultPanel5;

	private Label colorLabel5;

	private Label detailsLabel5;

	private Button solveButton5;

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void ShowPanel(Panel panel)
	{
		panelCount++;
		base.Height += 68;
		panel.BackColor = ((panelCount % 2 != 1) ? Color.White : Color.FromArgb(236, 236, 236));
		panel.Top = 100 + 68 * (panelCount - 1);
		panel.Visible = true;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void DeductScore(int points)
	{
		score -= points;
		scoreLabel.Text = score.ToString();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private string GetRating()
	{
		string result;
		if (score >= 90)
		{
			result = "0000002 No bad format \t";
		}
		else if (score >= 80)
		{
			result = "0000002 No BAD \t";
		}
		else if (score >= 60)
		{
			result = "0000002 General";
		}
		else if (score >= 40)
		{
			result = "0000002 Not going";
		}
		else
		{
			result = "0000002 Poor";
		}
		return result;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void ShowPanelIf(Panel panel, PanelCondition condition)
	{
		if (condition())
		{
			ShowPanel(panel);
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public FrmAnalysisTabel(Microsoft.Office.Interop.Excel.Application application)
	{
		InitializeComponent();
		score = 100;
		excelApplication = application;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void DeleteEmptyRowsClick(object sender, EventArgs e)
	{
		new ClsOptimize(excelApplication).DeleteEmptyRow();
		detailsLabel1.Text = "0000001Row directory 0000002";
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void DeleteEmptyColumnsClick(object sender, EventArgs e)
	{
		new ClsOptimize(excelApplication).DeleteEmptyColumn();
		detailsLabel2.Text = "0000006Column Directory 0000002";
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void RemoveSpecialCharsClick(object sender, EventArgs e)
	{
		new ClsOptimize(excelApplication).RemoveSpecialChars();
		detailsLabel3.Text = "000000Delete the special word surname 0000002";
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void RemoveExtraSpacesClick(object sender, EventArgs e)
	{
		new ClsOptimize(excelApplication).RemoveExtraSpaces();
		detailsLabel4.Text = "0000008Delete multiple spaces 0000002";
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void ClearStyleClick(object sender, EventArgs e)
	{
		int num = new ClsOptimize(excelApplication).ClearStyle();
		if (num < 0)
		{
			return;
		}
		detailsLabel5.Text = $"9000Clear formatting { num} 000002processing completed";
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
		this.startButton = new System.Windows.Forms.Button();
		this.scoreLabel = new System.Windows.Forms.Label();
		this.scoreUnitLabel = new System.Windows.Forms.Label();
		this.titlePanel = new System.Windows.Forms.Panel();
		this.completeLabel = new System.Windows.Forms.Label();
		this.resultPanel6 = new System.Windows.Forms.Panel();
		this.colorLabel6 = new System.Windows.Forms.Label();
		this.detailsLabel6 = new System.Windows.Forms.Label();
		this.solveButton6 = new System.Windows.Forms.Button();
		this.resultPanel1 = new System.Windows.Forms.Panel();
		this.colorLabel1 = new System.Windows.Forms.Label();
		this.detailsLabel1 = new System.Windows.Forms.Label();
		this.solveButton1 = new System.Windows.Forms.Button();
		this.resultPanel2 = new System.Windows.Forms.Panel();
		this.colorLabel2 = new System.Windows.Forms.Label();
		this.detailsLabel2 = new System.Windows.Forms.Label();
		this.solveButton2 = new System.Windows.Forms.Button();
		this.resultPanel3 = new System.Windows.Forms.Panel();
		this.colorLabel3 = new System.Windows.Forms.Label();
		this.detailsLabel3 = new System.Windows.Forms.Label();
		this.solveButton3 = new System.Windows.Forms.Button();
		this.resultPanel4 = new System.Windows.Forms.Panel();
		this.colorLabel4 = new System.Windows.Forms.Label();
		this.detailsLabel4 = new System.Windows.Forms.Label();
		this.solveButton4 = new System.Windows.Forms.Button();
		this.resultPanel5 = new System.Windows.Forms.Panel();
		this.colorLabel5 = new System.Windows.Forms.Label();
		this.detailsLabel5 = new System.Windows.Forms.Label();
		this.solveButton5 = new System.Windows.Forms.Button();
		this.titlePanel.SuspendLayout();
		this.resultPanel6.SuspendLayout();
		this.resultPanel1.SuspendLayout();
		this.resultPanel2.SuspendLayout();
		this.resultPanel3.SuspendLayout();
		this.resultPanel4.SuspendLayout();
		this.resultPanel5.SuspendLayout();
		base.SuspendLayout();
		this.startButton.Location = new System.Drawing.Point(26, 23);
		this.startButton.Name = "startButton";
		this.startButton.Size = new System.Drawing.Size(126, 43);
		this.startButton.TabIndex = 0;
		this.startButton.Text = "0000010 Start 0000002";
		this.startButton.UseVisualStyleBackColor = true;
		this.startButton.Click += new System.EventHandler(StartAnalysisClick);
		this.scoreLabel.BackColor = System.Drawing.Color.Transparent;
		this.scoreLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 45f);
		this.scoreLabel.ForeColor = System.Drawing.Color.White;
		this.scoreLabel.Location = new System.Drawing.Point(279, 11);
		this.scoreLabel.Name = "finalScoreLabel";
		this.scoreLabel.Size = new System.Drawing.Size(149, 73);
		this.scoreLabel.TabIndex = 2;
		this.scoreLabel.Text = "100";
		this.scoreLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
		this.scoreUnitLabel.AutoSize = true;
		this.scoreUnitLabel.BackColor = System.Drawing.Color.Transparent;
		this.scoreUnitLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 134);
		this.scoreUnitLabel.ForeColor = System.Drawing.Color.White;
		this.scoreUnitLabel.Location = new System.Drawing.Point(413, 60);
		this.scoreUnitLabel.Name = "scoreUnitLabel";
		this.scoreUnitLabel.Size = new System.Drawing.Size(20, 17);
		this.scoreUnitLabel.TabIndex = 3;
		this.scoreUnitLabel.Text = "\t0000003";
		this.titlePanel.BackColor = System.Drawing.Color.LimeGreen;
		this.titlePanel.Controls.Add(this.completeLabel);
		this.titlePanel.Controls.Add(this.scoreUnitLabel);
		this.titlePanel.Controls.Add(this.startButton);
		this.titlePanel.Controls.Add(this.scoreLabel);
		this.titlePanel.Dock = System.Windows.Forms.DockStyle.Top;
		this.titlePanel.Location = new System.Drawing.Point(0, 0);
		this.titlePanel.Name = "titlePanel";
		this.titlePanel.Size = new System.Drawing.Size(470, 100);
		this.titlePanel.TabIndex = 5;
		this.completeLabel.AutoSize = true;
		this.completeLabel.BackColor = System.Drawing.Color.Transparent;
		this.completeLabel.ForeColor = System.Drawing.Color.Black;
		this.completeLabel.Location = new System.Drawing.Point(30, 73);
		this.completeLabel.Name = "completeLabel";
		this.completeLabel.Size = new System.Drawing.Size(53, 12);
		this.completeLabel.TabIndex = 4;
		this.completeLabel.Text = "0000009completion";
		this.completeLabel.Visible = false;
		this.resultPanel6.BackColor = System.Drawing.Color.White;
		this.resultPanel6.Controls.Add(this.colorLabel6);
		this.resultPanel6.Controls.Add(this.detailsLabel6);
		this.resultPanel6.Controls.Add(this.solveButton6);
		this.resultPanel6.Location = new System.Drawing.Point(0, 394);
		this.resultPanel6.Name = "resultPanel6";
		this.resultPanel6.Size = new System.Drawing.Size(470, 66);
		this.resultPanel6.TabIndex = 6;
		this.resultPanel6.Visible = false;
		this.colorLabel6.BackColor = System.Drawing.Color.SaddleBrown;
		this.colorLabel6.Dock = System.Windows.Forms.DockStyle.Left;
		this.colorLabel6.Location = new System.Drawing.Point(0, 0);
		this.colorLabel6.Name = "colorLabel6";
		this.colorLabel6.Size = new System.Drawing.Size(16, 66);
		this.colorLabel6.TabIndex = 3;
		this.detailsLabel6.AutoSize = true;
		this.detailsLabel6.Location = new System.Drawing.Point(24, 26);
		this.detailsLabel6.Name = "detailsLabel6";
		this.detailsLabel6.Size = new System.Drawing.Size(233, 12);
		this.detailsLabel6.TabIndex = 1;
		this.detailsLabel6.Text = "0000018Solve more ordinary completed";
		this.solveButton6.Location = new System.Drawing.Point(356, 21);
		this.solveButton6.Name = "solveBtn6";
		this.solveButton6.Size = new System.Drawing.Size(75, 23);
		this.solveButton6.TabIndex = 0;
		this.solveButton6.Text = "0000017Delete";
		this.solveButton6.UseVisualStyleBackColor = true;
		this.solveButton6.Click += new System.EventHandler(DeleteShapesClick);
		this.resultPanel1.BackColor = System.Drawing.Color.White;
		this.resultPanel1.Controls.Add(this.colorLabel1);
		this.resultPanel1.Controls.Add(this.detailsLabel1);
		this.resultPanel1.Controls.Add(this.solveButton1);
		this.resultPanel1.Location = new System.Drawing.Point(0, 106);
		this.resultPanel1.Name = "resultPanel1";
		this.resultPanel1.Size = new System.Drawing.Size(470, 66);
		this.resultPanel1.TabIndex = 7;
		this.resultPanel1.Visible = false;
		this.colorLabel1.BackColor = System.Drawing.Color.LightCoral;
		this.colorLabel1.Dock = System.Windows.Forms.DockStyle.Left;
		this.colorLabel1.Location = new System.Drawing.Point(0, 0);
		this.colorLabel1.Name = "colorLabel1";
		this.colorLabel1.Size = new System.Drawing.Size(16, 66);
		this.colorLabel1.TabIndex = 2;
		this.detailsLabel1.AutoSize = true;
		this.detailsLabel1.Location = new System.Drawing.Point(24, 26);
		this.detailsLabel1.Name = "detailsLabel1";
		this.detailsLabel1.Size = new System.Drawing.Size(179, 12);
		this.detailsLabel1.TabIndex = 1;
		this.detailsLabel1.Text = "0000005Empty column delete completed";
		this.solveButton1.Location = new System.Drawing.Point(356, 21);
		this.solveButton1.Name = "solveBtn1";
		this.solveButton1.Size = new System.Drawing.Size(75, 23);
		this.solveButton1.TabIndex = 0;
		this.solveButton1.Text = "0000004Delete";
		this.solveButton1.UseVisualStyleBackColor = true;
		this.solveButton1.Click += new System.EventHandler(DeleteEmptyRowsClick);
		this.resultPanel2.BackColor = System.Drawing.Color.White;
		this.resultPanel2.Controls.Add(this.colorLabel2);
		this.resultPanel2.Controls.Add(this.detailsLabel2);
		this.resultPanel2.Controls.Add(this.solveButton2);
		this.resultPanel2.Location = new System.Drawing.Point(0, 178);
		this.resultPanel2.Name = "resultPanel2";
		this.resultPanel2.Size = new System.Drawing.Size(470, 66);
		this.resultPanel2.TabIndex = 7;
		this.resultPanel2.Visible = false;
		this.colorLabel2.BackColor = System.Drawing.Color.Violet;
		this.colorLabel2.Dock = System.Windows.Forms.DockStyle.Left;
		this.colorLabel2.Location = new System.Drawing.Point(0, 0);
		this.colorLabel2.Name = "colorLabel2";
		this.colorLabel2.Size = new System.Drawing.Size(16, 66);
		this.colorLabel2.TabIndex = 3;
		this.detailsLabel2.AutoSize = true;
		this.detailsLabel2.Location = new System.Drawing.Point(24, 26);
		this.detailsLabel2.Name = "detailsLabel2";
		this.detailsLabel2.Size = new System.Drawing.Size(191, 12);
		this.detailsLabel2.TabIndex = 1;
		this.detailsLabel2.Text = "0000021Unnecessary column delete completed";
		this.solveButton2.Location = new System.Drawing.Point(356, 21);
		this.solveButton2.Name = "solveBtn2";
		this.solveButton2.Size = new System.Drawing.Size(75, 23);
		this.solveButton2.TabIndex = 0;
		this.solveButton2.Text = "0000020Delete";
		this.solveButton2.UseVisualStyleBackColor = true;
		this.solveButton2.Click += new System.EventHandler(DeleteEmptyColumnsClick);
		this.resultPanel3.BackColor = System.Drawing.Color.White;
		this.resultPanel3.Controls.Add(this.colorLabel3);
		this.resultPanel3.Controls.Add(this.detailsLabel3);
		this.resultPanel3.Controls.Add(this.solveButton3);
		this.resultPanel3.Location = new System.Drawing.Point(0, 250);
		this.resultPanel3.Name = "resultPanel3";
		this.resultPanel3.Size = new System.Drawing.Size(470, 66);
		this.resultPanel3.TabIndex = 8;
		this.resultPanel3.Visible = false;
		this.colorLabel3.BackColor = System.Drawing.Color.Red;
		this.colorLabel3.Dock = System.Windows.Forms.DockStyle.Left;
		this.colorLabel3.Location = new System.Drawing.Point(0, 0);
		this.colorLabel3.Name = "colorLabel3";
		this.colorLabel3.Size = new System.Drawing.Size(16, 66);
		this.colorLabel3.TabIndex = 3;
		this.detailsLabel3.AutoSize = true;
		this.detailsLabel3.Location = new System.Drawing.Point(24, 26);
		this.detailsLabel3.Name = "detailsLabel3";
		this.detailsLabel3.Size = new System.Drawing.Size(251, 12);
		this.detailsLabel3.TabIndex = 1;
		this.detailsLabel3.Text = "0000023Delete special characters successfully";
		this.solveButton3.Location = new System.Drawing.Point(356, 21);
		this.solveButton3.Name = "solveBtn3";
		this.solveButton3.Size = new System.Drawing.Size(75, 23);
		this.solveButton3.TabIndex = 0;
		this.solveButton3.Text = "0000024Delete";
		this.solveButton3.UseVisualStyleBackColor = true;
		this.solveButton3.Click += new System.EventHandler(RemoveSpecialCharsClick);
		this.resultPanel4.BackColor = System.Drawing.Color.White;
		this.resultPanel4.Controls.Add(this.colorLabel4);
		this.resultPanel4.Controls.Add(this.detailsLabel4);
		this.resultPanel4.Controls.Add(this.solveButton4);
		this.resultPanel4.Location = new System.Drawing.Point(0, 322);
		this.resultPanel4.Name = "resultPanel4";
		this.resultPanel4.Size = new System.Drawing.Size(470, 66);
		this.resultPanel4.TabIndex = 9;
		this.resultPanel4.Visible = false;
		this.colorLabel4.BackColor = System.Drawing.Color.DarkOrange;
		this.colorLabel4.Dock = System.Windows.Forms.DockStyle.Left;
		this.colorLabel4.Location = new System.Drawing.Point(0, 0);
		this.colorLabel4.Name = "colorLabel4";
		this.colorLabel4.Size = new System.Drawing.Size(16, 66);
		this.colorLabel4.TabIndex = 3;
		this.detailsLabel4.AutoSize = true;
		this.detailsLabel4.Location = new System.Drawing.Point(24, 26);
		this.detailsLabel4.Name = "detailsLabel4";
		this.detailsLabel4.Size = new System.Drawing.Size(179, 12);
		this.detailsLabel4.TabIndex = 1;
		this.detailsLabel4.Text = "0000028Blank space merge completed";
		this.solveButton4.Location = new System.Drawing.Point(356, 21);
		this.solveButton4.Name = "solveBtn4";
		this.solveButton4.Size = new System.Drawing.Size(75, 23);
		this.solveButton4.TabIndex = 0;
		this.solveButton4.Text = "0000029Delete";
		this.solveButton4.UseVisualStyleBackColor = true;
		this.solveButton4.Click += new System.EventHandler(RemoveExtraSpacesClick);
		this.resultPanel5.BackColor = System.Drawing.Color.White;
		this.resultPanel5.Controls.Add(this.colorLabel5);
		this.resultPanel5.Controls.Add(this.detailsLabel5);
		this.resultPanel5.Controls.Add(this.solveButton5);
		this.resultPanel5.Location = new System.Drawing.Point(0, 466);
		this.resultPanel5.Name = "resultPanel5";
		this.resultPanel5.Size = new System.Drawing.Size(470, 66);
		this.resultPanel5.TabIndex = 7;
		this.resultPanel5.Visible = false;
		this.colorLabel5.BackColor = System.Drawing.Color.FromArgb(255, 192, 128);
		this.colorLabel5.Dock = System.Windows.Forms.DockStyle.Left;
		this.colorLabel5.Location = new System.Drawing.Point(0, 0);
		this.colorLabel5.Name = "colorLabel5";
		this.colorLabel5.Size = new System.Drawing.Size(16, 66);
		this.colorLabel5.TabIndex = 3;
		this.detailsLabel5.AutoSize = true;
		this.detailsLabel5.Location = new System.Drawing.Point(24, 26);
		this.detailsLabel5.Name = "detailsLabel5";
		this.detailsLabel5.Size = new System.Drawing.Size(299, 12);
		this.detailsLabel5.TabIndex = 1;
		this.detailsLabel5.Text = "0000030These were all support deleted successfully";
		this.solveButton5.Location = new System.Drawing.Point(356, 21);
		this.solveButton5.Name = "solveBtn5";
		this.solveButton5.Size = new System.Drawing.Size(75, 23);
		this.solveButton5.TabIndex = 0;
		this.solveButton5.Text = "0000031Start";
		this.solveButton5.UseVisualStyleBackColor = true;
		this.solveButton5.Click += new System.EventHandler(ClearStyleClick);
		base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
		base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		base.ClientSize = new System.Drawing.Size(470, 100);
		base.Controls.Add(this.resultPanel5);
		base.Controls.Add(this.resultPanel4);
		base.Controls.Add(this.resultPanel3);
		base.Controls.Add(this.resultPanel2);
		base.Controls.Add(this.resultPanel1);
		base.Controls.Add(this.resultPanel6);
		base.Controls.Add(this.titlePanel);
		base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
		base.MaximizeBox = false;
		base.MinimizeBox = false;
		base.Name = "FrmAnalysisTabel";
		base.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
		this.Text = "data optimization";
		this.titlePanel.ResumeLayout(false);
		this.titlePanel.PerformLayout();
		this.resultPanel6.ResumeLayout(false);
		this.resultPanel6.PerformLayout();
		this.resultPanel1.ResumeLayout(false);
		this.resultPanel1.PerformLayout();
		this.resultPanel2.ResumeLayout(false);
		this.resultPanel2.PerformLayout();
		this.resultPanel3.ResumeLayout(false);
		this.resultPanel3.PerformLayout();
		this.resultPanel4.ResumeLayout(false);
		this.resultPanel4.PerformLayout();
		this.resultPanel5.ResumeLayout(false);
		this.resultPanel5.PerformLayout();
		this.ResumeLayout(false);
	}

	private delegate bool PanelCondition();
}
