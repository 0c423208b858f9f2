/*
 * Implements a modal dialog where the user picks two alternating colors, chooses whether they
 * alternate by row or by column, and toggles horizontal and vertical grid lines, with a live
 * preview. Every control handler writes its choice straight into the public properties and then
 * refreshes the preview box, whose Paint handler draws from those properties. The Load handler
 * copies the properties into the controls, so callers set them before showing the form. OK and
 * Cancel only set DialogResult; the properties already hold the user's edits either way, so
 * callers must check the result.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Optimize
{
	/// <summary>
	/// 转换颜色对话框。
	/// </summary>
	public class FrmTurnColor : System.Windows.Forms.Form
	{
		/// <summary>
		/// Backing fields for the public properties, read by the preview painter and returned to
		/// the caller.
		/// </summary>
		private Color firstColor;
		private Color secondColor;
		private EnumTurnColorType turnColorType;
		private bool useRowBorder;
		private bool useColBorder;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.GroupBox grpColor;
		private System.Windows.Forms.Label lblSecondColor;
		private System.Windows.Forms.Button btnSecondColor;
		private System.Windows.Forms.Button btnFirstColor;
		private System.Windows.Forms.Label lblSecondColorCaption;
		private System.Windows.Forms.Label lblFirstColor;
		private System.Windows.Forms.Label lblFirstColorCaption;
		private System.Windows.Forms.GroupBox grpSample;
		private System.Windows.Forms.PictureBox picSample;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.GroupBox grpType;
		private System.Windows.Forms.RadioButton rdoByColumn;
		private System.Windows.Forms.RadioButton rdoByRow;
		private System.Windows.Forms.CheckBox chkRowBorder;
		private System.Windows.Forms.CheckBox chkColBorder;

		/// <summary>
		/// 第一种颜色。
		/// </summary>
		public Color FirstColor
		{
			get{return firstColor;}
			set{firstColor=value;}
		}

		/// <summary>
		/// 第二种颜色。
		/// </summary>
		public Color SecondColor
		{
			get{return secondColor;}
			set{secondColor=value;}
		}

		/// <summary>
		/// 颜色转换类型（按行转换、按列转换）。
		/// </summary>
		public EnumTurnColorType TurnColorType
		{
			get{return turnColorType;}
			set{turnColorType=value;}
		}

		/// <summary>
		/// 是否画横格。
		/// </summary>
		public bool UseRowBorder
		{
			get{return useRowBorder;}
			set{useRowBorder=value;}
		}

		/// <summary>
		/// 是否画竖格。
		/// </summary>
		public bool UseColBorder
		{
			get{return useColBorder;}
			set{useColBorder=value;}
		}

		/// <summary>
		/// 初始化对象的新实例。
		/// </summary>
		public FrmTurnColor()
		{
			// Defaults are set before InitializeComponent, so the Load handler finds valid values
			// even if the caller sets nothing.
			firstColor=Color.LightSkyBlue;
			secondColor=Color.White;
			useRowBorder=true;
			useColBorder=true;
			InitializeComponent();
		}

		/// <summary>
		/// 初始化对象的新实例。
		/// </summary>
		/// <param name="FirstColor">第一种颜色。</param>
		/// <param name="SecondColor">第二种颜色。</param>
		/// <param name="TurnColorType">颜色转换类型（按行转换、按列转换）。</param>
		public FrmTurnColor(Color FirstColor,Color SecondColor,EnumTurnColorType TurnColorType)
		{
			// Border flags keep their defaults here; only the colors and the alternation type come
			// from the arguments.
			firstColor=Color.LightSkyBlue;
			secondColor=Color.White;
			useRowBorder=true;
			useColBorder=true;
			InitializeComponent();
			this.FirstColor=FirstColor;
			this.SecondColor=SecondColor;
			this.TurnColorType=TurnColorType;
		}

		/// <summary>
		/// Assigning the check boxes raises their CheckedChanged handlers, which write the same
		/// values back and repaint.
		/// </summary>
		private void FrmTurnColor_Load(object sender, System.EventArgs e)
		{
			lblFirstColor.BackColor=FirstColor;
			lblSecondColor.BackColor=SecondColor;
			chkRowBorder.Checked=UseRowBorder;
			chkColBorder.Checked=UseColBorder;
			// Only ByColumn is handled, because the designer already checks rdoByRow.
			if(TurnColorType==EnumTurnColorType.ByColumn)rdoByColumn.Checked=true;
		}
		
		private void btnFirstColor_Click(object sender, System.EventArgs e)
		{
			Color real=SelectColor(lblFirstColor.BackColor);
			// If the user cancels, the dialog returns the color it was given, so this equality
			// test treats cancel the same as picking the unchanged color.
			if(real==lblFirstColor.BackColor)return;
			FirstColor=real;
			lblFirstColor.BackColor=real;
			picSample.Refresh();
		}
		
		private void btnSecondColor_Click(object sender, System.EventArgs e)
		{
			Color real=SelectColor(lblSecondColor.BackColor);
			if(real==lblSecondColor.BackColor)return;
			SecondColor=real;
			lblSecondColor.BackColor=real;
			picSample.Refresh();
		}

		private void rdoByRow_CheckedChanged(object sender, System.EventArgs e)
		{
			if(rdoByRow.Checked)
			{
				TurnColorType=EnumTurnColorType.ByRow;
				picSample.Refresh();
			}
		}

		private void rdoByColumn_CheckedChanged(object sender, System.EventArgs e)
		{
			if(rdoByColumn.Checked)
			{
				TurnColorType=EnumTurnColorType.ByColumn;
				picSample.Refresh();
			}
		}

		private void chkRowBorder_CheckedChanged(object sender, System.EventArgs e)
		{
			UseRowBorder=chkRowBorder.Checked;
			picSample.Refresh();
		}

		private void chkColBorder_CheckedChanged(object sender, System.EventArgs e)
		{
			UseColBorder=chkColBorder.Checked;
			picSample.Refresh();
		}

		/// <summary>
		/// Paints a 5-column by 7-row grid: the whole area is filled with SecondColor, and every
		/// other band is then filled with FirstColor.
		/// </summary>
		private void picSample_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			//取得GDI+对象
			Graphics GDI=e.Graphics;
			//取得画面对象信息
			Rectangle Rect=picSample.ClientRectangle;
			// Integer division, e.g. the 225x147 designer size gives Col=45 and Row=21; any
			// remainder is a leftover strip on the right or bottom.
			int Col=Rect.Right/5,Row=Rect.Bottom/7;

			//进行颜色转换
			SolidBrush Brush_1=new SolidBrush(FirstColor);
			SolidBrush Brush_2=new SolidBrush(SecondColor);
			GDI.FillRectangle(Brush_2,Rect);
			switch (TurnColorType)
			{
				case EnumTurnColorType.ByRow:
					// i = 0,2,4,6 fills rows 0, 2, 4 and 6 of 7 (y = 0, 42, 84, 126 when Row is
					// 21), leaving rows 1, 3 and 5 in SecondColor.
					for(int i=0;i<8;i+=2)
					{
						GDI.FillRectangle(Brush_1,0,i*Row,Rect.Right,Row);
					}//for
					break;
				case EnumTurnColorType.ByColumn:
					// i = 0,2,4 fills columns 0, 2 and 4 of 5 (x = 0, 90, 180 when Col is 45).
					for(int i=0;i<6;i+=2)
					{
						GDI.FillRectangle(Brush_1,i*Col,0,Col,Rect.Bottom);
					}//for
					break;
			}//switch
			GDI.DrawRectangle(Pens.Gray,Rect);
			// Six vertical lines at i*Col, from x=0 up to 5*Col, which is the right edge when the
			// width divides evenly.
			if(useColBorder)
			{
				for(int i=0;i<6;i++)
				{
					GDI.DrawLine(Pens.Gray,i*Col,0,i*Col,Rect.Bottom);
				}//for
			}//if
			if(useRowBorder)
			{
				for(int i=0;i<8;i++)
				{
					GDI.DrawLine(Pens.Gray,0,i*Row,Rect.Right,i*Row);
				}//for
			}//if
			Brush_1.Dispose();
			Brush_2.Dispose();
		}
		
		/// <summary>
		/// The dialog result is not checked; the caller tells a change from a cancel only by
		/// comparing the returned color.
		/// </summary>
		private Color SelectColor(Color color)
		{
			using(ColorDialog my=new ColorDialog())
			{
				my.Color=color;
				my.ShowDialog();
				return my.Color;
			}
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			this.DialogResult=DialogResult.Cancel;
			Close();
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			this.DialogResult=DialogResult.OK;
			Close();
		}

		/// <summary>
		/// Disposes the designer component container, if one was created, along with the form.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if(disposing)
			{
				if(components!=null)components.Dispose();			
			}
			base.Dispose(disposing);
		}
		#region 由 Windows 窗体设计器生成的代码
		private void InitializeComponent()
		{
			this.grpColor = new System.Windows.Forms.GroupBox();
			this.lblSecondColor = new System.Windows.Forms.Label();
			this.btnSecondColor = new System.Windows.Forms.Button();
			this.btnFirstColor = new System.Windows.Forms.Button();
			this.lblSecondColorCaption = new System.Windows.Forms.Label();
			this.lblFirstColor = new System.Windows.Forms.Label();
			this.lblFirstColorCaption = new System.Windows.Forms.Label();
			this.grpSample = new System.Windows.Forms.GroupBox();
			this.picSample = new System.Windows.Forms.PictureBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.grpType = new System.Windows.Forms.GroupBox();
			this.rdoByColumn = new System.Windows.Forms.RadioButton();
			this.rdoByRow = new System.Windows.Forms.RadioButton();
			this.chkRowBorder = new System.Windows.Forms.CheckBox();
			this.chkColBorder = new System.Windows.Forms.CheckBox();
			this.grpColor.SuspendLayout();
			this.grpSample.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.picSample)).BeginInit();
			this.grpType.SuspendLayout();
			this.SuspendLayout();
			this.grpColor.Controls.Add(this.lblSecondColor);
			this.grpColor.Controls.Add(this.btnSecondColor);
			this.grpColor.Controls.Add(this.btnFirstColor);
			this.grpColor.Controls.Add(this.lblSecondColorCaption);
			this.grpColor.Controls.Add(this.lblFirstColor);
			this.grpColor.Controls.Add(this.lblFirstColorCaption);
			this.grpColor.Location = new System.Drawing.Point(13, 13);
			this.grpColor.Name = "grpColor";
			this.grpColor.Size = new System.Drawing.Size(238, 90);
			this.grpColor.TabIndex = 0;
			this.grpColor.TabStop = false;
			this.grpColor.Text = "颜色转换";
			this.lblSecondColor.BorderStyle = BorderStyle.FixedSingle;
			this.lblSecondColor.Location = new System.Drawing.Point(65, 54);
			this.lblSecondColor.Name = "lblSecondColor";
			this.lblSecondColor.Size = new System.Drawing.Size(140, 23);
			this.lblSecondColor.TabIndex = 6;
			this.btnSecondColor.Image = Optimize.Properties.Resources.LoadColorPicker();
			this.btnSecondColor.Location = new System.Drawing.Point(205, 54);
			this.btnSecondColor.Name = "btnSecondColor";
			this.btnSecondColor.Size = new System.Drawing.Size(27, 23);
			this.btnSecondColor.TabIndex = 5;
			this.btnSecondColor.UseVisualStyleBackColor = true;
			this.btnSecondColor.Click += new System.EventHandler(this.btnSecondColor_Click);
			this.btnFirstColor.Image = Optimize.Properties.Resources.LoadColorPicker();
			this.btnFirstColor.Location = new System.Drawing.Point(205, 20);
			this.btnFirstColor.Name = "btnFirstColor";
			this.btnFirstColor.Size = new System.Drawing.Size(27, 23);
			this.btnFirstColor.TabIndex = 4;
			this.btnFirstColor.UseVisualStyleBackColor = true;
			this.btnFirstColor.Click += new System.EventHandler(this.btnFirstColor_Click);
			this.lblSecondColorCaption.AutoSize = true;
			this.lblSecondColorCaption.Location = new System.Drawing.Point(9, 60);
			this.lblSecondColorCaption.Name = "lblSecondColorCaption";
			this.lblSecondColorCaption.Size = new System.Drawing.Size(53, 12);
			this.lblSecondColorCaption.TabIndex = 2;
			this.lblSecondColorCaption.Text = "第二颜色";
			this.lblFirstColor.BorderStyle = BorderStyle.FixedSingle;
			this.lblFirstColor.Location = new System.Drawing.Point(65, 21);
			this.lblFirstColor.Name = "lblFirstColor";
			this.lblFirstColor.Size = new System.Drawing.Size(140, 23);
			this.lblFirstColor.TabIndex = 1;
			this.lblFirstColorCaption.AutoSize = true;
			this.lblFirstColorCaption.Location = new System.Drawing.Point(9, 26);
			this.lblFirstColorCaption.Name = "lblFirstColorCaption";
			this.lblFirstColorCaption.Size = new System.Drawing.Size(53, 12);
			this.lblFirstColorCaption.TabIndex = 0;
			this.lblFirstColorCaption.Text = "第一颜色";
			this.grpSample.Controls.Add(this.picSample);
			this.grpSample.Location = new System.Drawing.Point(257, 13);
			this.grpSample.Name = "grpSample";
			this.grpSample.Size = new System.Drawing.Size(238, 174);
			this.grpSample.TabIndex = 1;
			this.grpSample.TabStop = false;
			this.grpSample.Text = "样例";
			this.picSample.Location = new System.Drawing.Point(7, 21);
			this.picSample.Name = "picSample";
			this.picSample.Size = new System.Drawing.Size(225, 147);
			this.picSample.TabIndex = 0;
			this.picSample.TabStop = false;
			this.picSample.Paint += new System.Windows.Forms.PaintEventHandler(this.picSample_Paint);
			this.btnOK.Location = new System.Drawing.Point(331, 198);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 27);
			this.btnOK.TabIndex = 2;
			this.btnOK.Text = "确定";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			this.btnCancel.Location = new System.Drawing.Point(413, 198);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 27);
			this.btnCancel.TabIndex = 3;
			this.btnCancel.Text = "取消";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			this.grpType.Controls.Add(this.rdoByColumn);
			this.grpType.Controls.Add(this.rdoByRow);
			this.grpType.Location = new System.Drawing.Point(13, 109);
			this.grpType.Name = "grpType";
			this.grpType.Size = new System.Drawing.Size(238, 78);
			this.grpType.TabIndex = 4;
			this.grpType.TabStop = false;
			this.grpType.Text = "类型";
			this.rdoByColumn.AutoSize = true;
			this.rdoByColumn.Location = new System.Drawing.Point(88, 34);
			this.rdoByColumn.Name = "rdoByColumn";
			this.rdoByColumn.Size = new System.Drawing.Size(71, 16);
			this.rdoByColumn.TabIndex = 1;
			this.rdoByColumn.Text = "按列转换";
			this.rdoByColumn.UseVisualStyleBackColor = true;
			this.rdoByColumn.CheckedChanged += new System.EventHandler(this.rdoByColumn_CheckedChanged);
			this.rdoByRow.AutoSize = true;
			this.rdoByRow.Checked = true;
			this.rdoByRow.Location = new System.Drawing.Point(11, 34);
			this.rdoByRow.Name = "rdoByRow";
			this.rdoByRow.Size = new System.Drawing.Size(71, 16);
			this.rdoByRow.TabIndex = 0;
			this.rdoByRow.TabStop = true;
			this.rdoByRow.Text = "按行转换";
			this.rdoByRow.UseVisualStyleBackColor = true;
			this.rdoByRow.CheckedChanged += new System.EventHandler(this.rdoByRow_CheckedChanged);
			this.chkRowBorder.AutoSize = true;
			this.chkRowBorder.Checked = true;
			this.chkRowBorder.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkRowBorder.Location = new System.Drawing.Point(24, 203);
			this.chkRowBorder.Name = "chkRowBorder";
			this.chkRowBorder.Size = new System.Drawing.Size(96, 16);
			this.chkRowBorder.TabIndex = 5;
			this.chkRowBorder.Text = "画横格子线";
			this.chkRowBorder.UseVisualStyleBackColor = true;
			this.chkRowBorder.CheckedChanged += new System.EventHandler(this.chkRowBorder_CheckedChanged);
			this.chkColBorder.AutoSize = true;
			this.chkColBorder.Checked = true;
			this.chkColBorder.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkColBorder.Location = new System.Drawing.Point(126, 203);
			this.chkColBorder.Name = "chkColBorder";
			this.chkColBorder.Size = new System.Drawing.Size(96, 16);
			this.chkColBorder.TabIndex = 6;
			this.chkColBorder.Text = "画竖格子线";
			this.chkColBorder.UseVisualStyleBackColor = true;
			this.chkColBorder.CheckedChanged += new System.EventHandler(this.chkColBorder_CheckedChanged);
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(508, 238);
			this.Controls.Add(this.chkColBorder);
			this.Controls.Add(this.chkRowBorder);
			this.Controls.Add(this.grpType);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.grpSample);
			this.Controls.Add(this.grpColor);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FrmTurnColor";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "转换颜色";
			this.Load += new System.EventHandler(this.FrmTurnColor_Load);
			this.grpColor.ResumeLayout(false);
			this.grpColor.PerformLayout();
			this.grpSample.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.picSample)).EndInit();
			this.grpType.ResumeLayout(false);
			this.grpType.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}//class


}//namespace
