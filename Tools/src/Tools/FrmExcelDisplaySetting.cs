/*
 * Edits the on-screen display switches of a running Excel application through a
 * DorreRen.ClsExcelObject wrapper. Load copies ten switches from the wrapper into ten check boxes.
 * Each check box change repaints a preview picture. OK writes all ten back and closes, while
 * Cancel closes without writing anything. The preview is a fixed resource image on which the paint
 * handler covers a region with white for each switch that is off, so the coordinates there are
 * pixels of the 377 by 304 picture box.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using GlobalObject;

namespace Tools
{
	public partial class FrmExcelDisplaySetting : System.Windows.Forms.Form
	{
		/// <summary>
		/// Set by the constructor before InitializeComponent runs. Load and OK each wrap it in a
		/// new ClsExcelObject, so no wrapper state is kept between them.
		/// </summary>
		private Microsoft.Office.Interop.Excel.Application excelApplication = null;

		private System.ComponentModel.IContainer components = null;

		private System.Windows.Forms.CheckBox chkBackground;
		private System.Windows.Forms.CheckBox chkHeadings;
		private System.Windows.Forms.CheckBox chkSheetTabs;
		private System.Windows.Forms.CheckBox chkFormulaBar;
		private System.Windows.Forms.CheckBox chkStatusBar;
		private System.Windows.Forms.CheckBox chkPageBreaks;
		private System.Windows.Forms.CheckBox chkVerticalScrollBar;
		private System.Windows.Forms.CheckBox chkHorizontalScrollBar;
		private System.Windows.Forms.CheckBox chkOpenDate;
		private System.Windows.Forms.CheckBox chkSaveDate;
		private System.Windows.Forms.GroupBox grpOptions;
		private System.Windows.Forms.GroupBox grpPreview;
		private System.Windows.Forms.Button btnOk;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.PictureBox picPreview;

		public FrmExcelDisplaySetting(Microsoft.Office.Interop.Excel.Application application)
		{
			excelApplication = application;
			InitializeComponent();
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// 读取当前窗口的显示开关（开檔日期对应显示公式，存檔日期对应显示零值）
		/// </summary>
		private void FrmExcelDisplaySetting_Load(object sender, System.EventArgs e)
		{
			// Each Checked assignment that changes a box raises that box's CheckedChanged handler,
			// so the preview is repainted to match Excel's current state.
			DorreRen.ClsExcelObject excel = new DorreRen.ClsExcelObject(excelApplication);
			chkBackground.Checked = excel.DisplayGridlines;
			chkHeadings.Checked = excel.DisplayHeadings;
			chkSheetTabs.Checked = excel.DisplayWorkbookTabs;
			chkFormulaBar.Checked = excel.DisplayFormulaBar;
			chkStatusBar.Checked = excel.DisplayStatusBar;
			chkPageBreaks.Checked = excel.DisplayPageBreaks;
			chkVerticalScrollBar.Checked = excel.DisplayVerticalScrollBar;
			chkHorizontalScrollBar.Checked = excel.DisplayHorizontalScrollBar;
			chkOpenDate.Checked = excel.DisplayFormulas;
			chkSaveDate.Checked = excel.DisplayZeros;
		}

		private void btnOk_Click(object sender, System.EventArgs e)
		{
			// Nothing reaches Excel before this point; all ten properties are written in one pass
			// from the current box states.
			DorreRen.ClsExcelObject excel = new DorreRen.ClsExcelObject(excelApplication);
			excel.DisplayGridlines = chkBackground.Checked;
			excel.DisplayHeadings = chkHeadings.Checked;
			excel.DisplayWorkbookTabs = chkSheetTabs.Checked;
			excel.DisplayFormulaBar = chkFormulaBar.Checked;
			excel.DisplayStatusBar = chkStatusBar.Checked;
			excel.DisplayPageBreaks = chkPageBreaks.Checked;
			excel.DisplayVerticalScrollBar = chkVerticalScrollBar.Checked;
			excel.DisplayHorizontalScrollBar = chkHorizontalScrollBar.Checked;
			excel.DisplayFormulas = chkOpenDate.Checked;
			excel.DisplayZeros = chkSaveDate.Checked;
			Close();
		}

		private void picPreview_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			base.OnPaint(e);

			Graphics g = e.Graphics;
			Font f = new Font("Times New Roman", 8);
			// Blanks the grid area, x 21 to 356 and y 71 to 274, when the switch is off. It runs
			// first so the page-break line and the cell text drawn afterward stay visible on top.
			if (chkBackground.Checked == false)
				g.FillRectangle(Brushes.White, 21, 71, 336, 204);

			if (chkPageBreaks.Checked == true)
			{
				Pen pen = new Pen(Color.Black, 1);
				pen.DashStyle = DashStyle.Custom;
				pen.DashPattern = new float[] { 3, 3 };

				// A solid white line goes under the dashed pen, which draws 3 pixels on and 3 off,
				// so the gaps show white: y 71 to 73 are black, 74 to 76 are white, and so on down
				// to 274.
				g.DrawLine(Pens.White, 294, 71, 294, 274);
				g.DrawLine(pen, 294, 71, 294, 274);
				pen.Dispose();
			}
			if (chkHeadings.Checked == false)
			{
				// Covers the row-number strip at x 0 to 19 and the column-letter strip at y 57 to
				// 69, the two header bands bordering the grid.
				g.FillRectangle(Brushes.White, 0, 72, 20, 204);
				g.FillRectangle(Brushes.White, 21, 57, 336, 13);
			}

			if (chkFormulaBar.Checked == false)
			{
				// Spans the full 377-pixel width of the picture to hide the band at y 45 to 55.
				g.FillRectangle(Brushes.White, 0, 45, 377, 11);
			}

			string r = "";
			if (chkOpenDate.Checked == true)
			{
				r = " 　　　　　　";
			}
			else
			{
				// Erases the one-pixel line at x 72 across the first row so the long date text,
				// which can run past it, is not crossed.
				g.DrawLine(Pens.White, 72, 71, 72, 86);
				r = DateTime.Now.ToLongDateString().ToString();
			}
			// The text starts at (22, 72), just inside the first cell, whose top edge is y 71.
			g.DrawString(r, f, Brushes.Black, 22, 72);

			if (chkSaveDate.Checked == true)
			{
				g.DrawString(" ,", f, Brushes.Black, 22, 88);
			}
			
			if (chkStatusBar.Checked == false)
				g.FillRectangle(Brushes.White, 0, 292, 377, 12);

			// Sheet tabs (x 0 to 151) and the horizontal scroll bar (x 153 to 356) share the
			// bottom band at y 277 to 289. The vertical scroll bar strip ends at x 376, the
			// picture's right edge.
			if (chkSheetTabs.Checked == false)
				g.FillRectangle(Brushes.White, 0, 277, 152, 13);

			if (chkHorizontalScrollBar.Checked == false)
				g.FillRectangle(Brushes.White, 153, 277, 204, 13);

			if (chkVerticalScrollBar.Checked == false)
				g.FillRectangle(Brushes.White, 359, 57, 18, 218); 
			// The font is created on every paint, so it is released here.
			f.Dispose();
		}

		private void chkOpenDate_CheckedChanged(object sender, System.EventArgs e)
		{
			// Refresh invalidates and repaints at once, so the preview follows each click. The
			// other nine handlers do the same.
			picPreview.Refresh();
		}

		private void chkSaveDate_CheckedChanged(object sender, System.EventArgs e)
		{
			picPreview.Refresh();
		}

		private void chkBackground_CheckedChanged(object sender, System.EventArgs e)
		{
			picPreview.Refresh();
		}

		private void chkSheetTabs_CheckedChanged(object sender, System.EventArgs e)
		{
			picPreview.Refresh();
		}

		private void chkHeadings_CheckedChanged(object sender, System.EventArgs e)
		{
			picPreview.Refresh();
		}

		private void chkVerticalScrollBar_CheckedChanged(object sender, System.EventArgs e)
		{
			picPreview.Refresh();
		}

		private void chkHorizontalScrollBar_CheckedChanged(object sender, System.EventArgs e)
		{
			picPreview.Refresh();
		}

		private void chkFormulaBar_CheckedChanged(object sender, System.EventArgs e)
		{
			picPreview.Refresh();
		}

		private void chkPageBreaks_CheckedChanged(object sender, System.EventArgs e)
		{
			picPreview.Refresh();
		}

		private void chkStatusBar_CheckedChanged(object sender, System.EventArgs e)
		{
			picPreview.Refresh();
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			// Only the designer container is released here. The Excel application passed to the
			// constructor is left to the caller.
			base.Dispose(disposing);
		}

		// <summary>
		// Required method for Designer support - do not modify
		// the contents of this method with the code editor.
		// </summary>
		private void InitializeComponent()
		{
			this.chkBackground = new System.Windows.Forms.CheckBox();
			this.chkHeadings = new System.Windows.Forms.CheckBox();
			this.chkSheetTabs = new System.Windows.Forms.CheckBox();
			this.chkFormulaBar = new System.Windows.Forms.CheckBox();
			this.chkStatusBar = new System.Windows.Forms.CheckBox();
			this.chkPageBreaks = new System.Windows.Forms.CheckBox();
			this.chkVerticalScrollBar = new System.Windows.Forms.CheckBox();
			this.chkHorizontalScrollBar = new System.Windows.Forms.CheckBox();
			this.chkOpenDate = new System.Windows.Forms.CheckBox();
			this.chkSaveDate = new System.Windows.Forms.CheckBox();
			this.grpOptions = new System.Windows.Forms.GroupBox();
			this.grpPreview = new System.Windows.Forms.GroupBox();
			this.picPreview = new System.Windows.Forms.PictureBox();
			this.btnOk = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.grpOptions.SuspendLayout();
			this.grpPreview.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.picPreview)).BeginInit();
			this.SuspendLayout();
			// 
			// chkBackground
			// 
			this.chkBackground.AutoSize = true;
			this.chkBackground.Location = new System.Drawing.Point(18, 74);
			this.chkBackground.Name = "chkBackground";
			this.chkBackground.Size = new System.Drawing.Size(84, 16);
			this.chkBackground.TabIndex = 0;
			this.chkBackground.Text = "表格背景色";
			this.chkBackground.UseVisualStyleBackColor = true;
			this.chkBackground.CheckedChanged += new System.EventHandler(this.chkBackground_CheckedChanged);
			// 
			// chkHeadings
			// 
			this.chkHeadings.AutoSize = true;
			this.chkHeadings.Location = new System.Drawing.Point(18, 52);
			this.chkHeadings.Name = "chkHeadings";
			this.chkHeadings.Size = new System.Drawing.Size(102, 16);
			this.chkHeadings.TabIndex = 1;
			this.chkHeadings.Text = "行號、列號區";
			this.chkHeadings.UseVisualStyleBackColor = true;
			this.chkHeadings.CheckedChanged += new System.EventHandler(this.chkHeadings_CheckedChanged);
			// 
			// chkSheetTabs
			// 
			this.chkSheetTabs.AutoSize = true;
			this.chkSheetTabs.Location = new System.Drawing.Point(18, 274);
			this.chkSheetTabs.Name = "chkSheetTabs";
			this.chkSheetTabs.Size = new System.Drawing.Size(108, 16);
			this.chkSheetTabs.TabIndex = 2;
			this.chkSheetTabs.Text = "左右分頁線顯示";
			this.chkSheetTabs.UseVisualStyleBackColor = true;
			this.chkSheetTabs.CheckedChanged += new System.EventHandler(this.chkSheetTabs_CheckedChanged);
			// 
			// chkFormulaBar
			// 
			this.chkFormulaBar.AutoSize = true;
			this.chkFormulaBar.Location = new System.Drawing.Point(18, 30);
			this.chkFormulaBar.Name = "chkFormulaBar";
			this.chkFormulaBar.Size = new System.Drawing.Size(84, 16);
			this.chkFormulaBar.TabIndex = 3;
			this.chkFormulaBar.Text = "編輯欄區域";
			this.chkFormulaBar.UseVisualStyleBackColor = true;
			this.chkFormulaBar.CheckedChanged += new System.EventHandler(this.chkFormulaBar_CheckedChanged);
			// 
			// chkStatusBar
			// 
			this.chkStatusBar.AutoSize = true;
			this.chkStatusBar.Location = new System.Drawing.Point(18, 296);
			this.chkStatusBar.Name = "chkStatusBar";
			this.chkStatusBar.Size = new System.Drawing.Size(84, 16);
			this.chkStatusBar.TabIndex = 4;
			this.chkStatusBar.Text = "頁尾左側區";
			this.chkStatusBar.UseVisualStyleBackColor = true;
			this.chkStatusBar.CheckedChanged += new System.EventHandler(this.chkStatusBar_CheckedChanged);
			// 
			// chkPageBreaks
			// 
			this.chkPageBreaks.AutoSize = true;
			this.chkPageBreaks.Location = new System.Drawing.Point(18, 230);
			this.chkPageBreaks.Name = "chkPageBreaks";
			this.chkPageBreaks.Size = new System.Drawing.Size(84, 16);
			this.chkPageBreaks.TabIndex = 9;
			this.chkPageBreaks.Text = "垂直分頁線";
			this.chkPageBreaks.UseVisualStyleBackColor = true;
			this.chkPageBreaks.CheckedChanged += new System.EventHandler(this.chkPageBreaks_CheckedChanged);
			// 
			// chkVerticalScrollBar
			// 
			this.chkVerticalScrollBar.AutoSize = true;
			this.chkVerticalScrollBar.Location = new System.Drawing.Point(18, 120);
			this.chkVerticalScrollBar.Name = "chkVerticalScrollBar";
			this.chkVerticalScrollBar.Size = new System.Drawing.Size(108, 16);
			this.chkVerticalScrollBar.TabIndex = 8;
			this.chkVerticalScrollBar.Text = "垂直卷軸列區域";
			this.chkVerticalScrollBar.UseVisualStyleBackColor = true;
			this.chkVerticalScrollBar.CheckedChanged += new System.EventHandler(this.chkVerticalScrollBar_CheckedChanged);
			// 
			// chkHorizontalScrollBar
			// 
			this.chkHorizontalScrollBar.AutoSize = true;
			this.chkHorizontalScrollBar.Location = new System.Drawing.Point(18, 142);
			this.chkHorizontalScrollBar.Name = "chkHorizontalScrollBar";
			this.chkHorizontalScrollBar.Size = new System.Drawing.Size(108, 16);
			this.chkHorizontalScrollBar.TabIndex = 7;
			this.chkHorizontalScrollBar.Text = "右方水平捲軸區";
			this.chkHorizontalScrollBar.UseVisualStyleBackColor = true;
			this.chkHorizontalScrollBar.CheckedChanged += new System.EventHandler(this.chkHorizontalScrollBar_CheckedChanged);
			// 
			// chkOpenDate
			// 
			this.chkOpenDate.AutoSize = true;
			this.chkOpenDate.Location = new System.Drawing.Point(18, 186);
			this.chkOpenDate.Name = "chkOpenDate";
			this.chkOpenDate.Size = new System.Drawing.Size(72, 16);
			this.chkOpenDate.TabIndex = 6;
			this.chkOpenDate.Text = "開檔日期";
			this.chkOpenDate.UseVisualStyleBackColor = true;
			this.chkOpenDate.CheckedChanged += new System.EventHandler(this.chkOpenDate_CheckedChanged);
			// 
			// chkSaveDate
			// 
			this.chkSaveDate.AutoSize = true;
			this.chkSaveDate.Location = new System.Drawing.Point(18, 208);
			this.chkSaveDate.Name = "chkSaveDate";
			this.chkSaveDate.Size = new System.Drawing.Size(72, 16);
			this.chkSaveDate.TabIndex = 5;
			this.chkSaveDate.Text = "存檔日期";
			this.chkSaveDate.UseVisualStyleBackColor = true;
			this.chkSaveDate.CheckedChanged += new System.EventHandler(this.chkSaveDate_CheckedChanged);
			// 
			// grpOptions
			// 
			this.grpOptions.Controls.Add(this.chkPageBreaks);
			this.grpOptions.Controls.Add(this.chkFormulaBar);
			this.grpOptions.Controls.Add(this.chkStatusBar);
			this.grpOptions.Controls.Add(this.chkHeadings);
			this.grpOptions.Controls.Add(this.chkBackground);
			this.grpOptions.Controls.Add(this.chkVerticalScrollBar);
			this.grpOptions.Controls.Add(this.chkSheetTabs);
			this.grpOptions.Controls.Add(this.chkHorizontalScrollBar);
			this.grpOptions.Controls.Add(this.chkSaveDate);
			this.grpOptions.Controls.Add(this.chkOpenDate);
			this.grpOptions.Location = new System.Drawing.Point(12, 12);
			this.grpOptions.Name = "grpOptions";
			this.grpOptions.Size = new System.Drawing.Size(156, 331);
			this.grpOptions.TabIndex = 10;
			this.grpOptions.TabStop = false;
			this.grpOptions.Text = "功能表";
			// 
			// grpPreview
			// 
			this.grpPreview.Controls.Add(this.picPreview);
			this.grpPreview.Location = new System.Drawing.Point(175, 13);
			this.grpPreview.Name = "grpPreview";
			this.grpPreview.Size = new System.Drawing.Size(392, 330);
			this.grpPreview.TabIndex = 11;
			this.grpPreview.TabStop = false;
			this.grpPreview.Text = "顯示願";
			// 
			// picPreview
			// 
			this.picPreview.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.picPreview.Image = global::Tools.Properties.Resources.DisplayPreview;
			this.picPreview.Location = new System.Drawing.Point(6, 20);
			this.picPreview.Name = "picPreview";
			this.picPreview.Size = new System.Drawing.Size(377, 304);
			this.picPreview.TabIndex = 0;
			this.picPreview.TabStop = false;
			this.picPreview.Paint += new System.Windows.Forms.PaintEventHandler(this.picPreview_Paint);
			// 
			// btnOk
			// 
			this.btnOk.Location = new System.Drawing.Point(402, 349);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new System.Drawing.Size(75, 28);
			this.btnOk.TabIndex = 12;
			this.btnOk.Text = "確定";
			this.btnOk.UseVisualStyleBackColor = true;
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Location = new System.Drawing.Point(483, 349);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 28);
			this.btnCancel.TabIndex = 13;
			this.btnCancel.Text = "取消";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// FrmExcelDisplaySetting
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(581, 389);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOk);
			this.Controls.Add(this.grpPreview);
			this.Controls.Add(this.grpOptions);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FrmExcelDisplaySetting";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Excel 版面設定";
			this.Load += new System.EventHandler(this.FrmExcelDisplaySetting_Load);
			this.grpOptions.ResumeLayout(false);
			this.grpOptions.PerformLayout();
			this.grpPreview.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.picPreview)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion
	}
}
