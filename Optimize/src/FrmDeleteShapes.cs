/*
 * A fixed-size dialog bound to an Excel application object, offering grouped check boxes, a delete
 * button, a cancel button and an all option. On load it sets a title, then starts three background
 * loader threads and a fourth thread that waits for them. Once all three loaded flags are true,
 * that waiting thread sets the title again on the UI thread. Checking the all box disables every
 * check box inside the group boxes.
 */
namespace Optimize
{
 using System;
 using System.ComponentModel;
 using System.Drawing;
 using System.Runtime.CompilerServices;
 using System.Threading;
 using System.Windows.Forms;

 public partial class FrmDeleteShapes : Form
 {
  private Microsoft.Office.Interop.Excel.Application excelApp;
  /// <summary>
  /// Volatile, so the spin loop in WaitForLoading rereads each flag on every pass instead of using
  /// a cached value.
  /// </summary>
  private volatile bool firstLoadDone;
  private volatile bool secondLoadDone;
  private volatile bool thirdLoadDone;
  private IContainer components = null;
  private GroupBox groupBox1;
  private CheckBox checkBox1;
  private CheckBox checkBox2;
  private CheckBox checkBox3;
  private CheckBox checkBox4;
  private CheckBox checkBox5;
  private CheckBox checkBox6;
  private CheckBox checkBox7;
  private CheckBox checkBox8;
  private GroupBox groupBox2;
  private CheckBox checkBox9;
  private CheckBox checkBox10;
  private CheckBox checkBox11;
  private CheckBox checkBox12;
  private CheckBox checkBox13;
  private CheckBox checkBox14;
  private CheckBox checkBox15;
  private CheckBox checkBox16;
  private CheckBox checkBox17;
  private GroupBox groupBox3;
  private CheckBox checkBox18;
  private CheckBox checkBox19;
  private CheckBox checkBox20;
  private CheckBox checkBox21;
  private CheckBox checkBox22;
  private CheckBox checkBox23;
  private CheckBox checkBox24;
  private CheckBox checkBox25;
  private CheckBox checkBox26;
  private CheckBox checkBox27;
  private CheckBox checkBox28;
  private CheckBox checkBox29;
  private GroupBox groupBox4;
  private Button btnDelete;
  private Button btnCancel;
  private CheckBox chkAll;

  [MethodImpl(MethodImplOptions.NoInlining)]
  public FrmDeleteShapes(Microsoft.Office.Interop.Excel.Application application)
  {
    this.excelApp = application;
    this.InitializeComponent();
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  private void btnCancel_Click(object sender, EventArgs e)
  {
    this.Close();
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  private void chkAll_CheckedChanged(object sender, EventArgs e)
  {
    // When the all box is checked, the individual boxes are disabled; unchecking it enables them
    // again. Only CheckBoxes directly inside a GroupBox are changed, so chkAll, which sits on the
    // form itself, stays enabled.
    bool enabled = !this.chkAll.Checked;
    foreach (Control control in this.Controls)
    {
      if (control.GetType() == typeof (GroupBox))
      {
        foreach (Control child in control.Controls)
        {
          if (child.GetType() == typeof (CheckBox))
            child.Enabled = enabled;
        }
      }
    }
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  private void FrmDeleteShapes_Load(object sender, EventArgs e)
  {
    this.Text = StringTable.Get(8688);
    // Background threads, so none of them keeps the process alive after the form closes.
    new Thread(new ThreadStart(this.LoadFirst))
    {
      IsBackground = true
    }.Start();
    new Thread(new ThreadStart(this.LoadSecond))
    {
      IsBackground = true
    }.Start();
    new Thread(new ThreadStart(this.LoadThird))
    {
      IsBackground = true
    }.Start();
    new Thread(new ThreadStart(this.WaitForLoading))
    {
      IsBackground = true
    }.Start();
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  protected override void Dispose(bool disposing)
  {
    if (disposing && this.components != null)
      this.components.Dispose();
    base.Dispose(disposing);
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  private void InitializeComponent()
  {
    this.groupBox1 = new GroupBox();
    this.checkBox1 = new CheckBox();
    this.checkBox2 = new CheckBox();
    this.checkBox3 = new CheckBox();
    this.checkBox4 = new CheckBox();
    this.checkBox5 = new CheckBox();
    this.checkBox6 = new CheckBox();
    this.checkBox7 = new CheckBox();
    this.checkBox8 = new CheckBox();
    this.groupBox2 = new GroupBox();
    this.checkBox9 = new CheckBox();
    this.checkBox10 = new CheckBox();
    this.checkBox11 = new CheckBox();
    this.checkBox12 = new CheckBox();
    this.checkBox13 = new CheckBox();
    this.checkBox14 = new CheckBox();
    this.checkBox15 = new CheckBox();
    this.checkBox16 = new CheckBox();
    this.checkBox17 = new CheckBox();
    this.groupBox3 = new GroupBox();
    this.checkBox18 = new CheckBox();
    this.checkBox19 = new CheckBox();
    this.checkBox20 = new CheckBox();
    this.checkBox21 = new CheckBox();
    this.checkBox22 = new CheckBox();
    this.checkBox23 = new CheckBox();
    this.checkBox24 = new CheckBox();
    this.checkBox25 = new CheckBox();
    this.checkBox26 = new CheckBox();
    this.checkBox27 = new CheckBox();
    this.checkBox28 = new CheckBox();
    this.checkBox29 = new CheckBox();
    this.groupBox4 = new GroupBox();
    this.btnDelete = new Button();
    this.btnCancel = new Button();
    this.chkAll = new CheckBox();
    this.groupBox1.SuspendLayout();
    this.groupBox2.SuspendLayout();
    this.groupBox3.SuspendLayout();
    this.groupBox4.SuspendLayout();
    this.SuspendLayout();
    this.groupBox1.Controls.Add(this.checkBox1);
    this.groupBox1.Controls.Add(this.checkBox2);
    this.groupBox1.Location = new Point(12, 12);
    this.groupBox1.Name = StringTable.Get(8832);
    this.groupBox1.Size = new Size(250, 98);
    this.groupBox1.TabIndex = 0;
    this.groupBox1.TabStop = false;
    this.groupBox1.Text = StringTable.Get(8860);
    this.checkBox1.AutoSize = true;
    this.checkBox1.Location = new Point(17, 48);
    this.checkBox1.Name = StringTable.Get(8872);
    this.checkBox1.Size = new Size(180, 16);
    this.checkBox1.TabIndex = 1;
    this.checkBox1.Text = StringTable.Get(8892);
    this.checkBox1.UseVisualStyleBackColor = true;
    this.checkBox2.AutoSize = true;
    this.checkBox2.Location = new Point(17, 25);
    this.checkBox2.Name = StringTable.Get(8924);
    this.checkBox2.Size = new Size(120, 16);
    this.checkBox2.TabIndex = 0;
    this.checkBox2.Text = StringTable.Get(8942);
    this.checkBox2.UseVisualStyleBackColor = true;
    this.checkBox3.AutoSize = true;
    this.checkBox3.Location = new Point(16, 25);
    this.checkBox3.Name = StringTable.Get(8964);
    this.checkBox3.Size = new Size(168, 16);
    this.checkBox3.TabIndex = 1;
    this.checkBox3.Text = StringTable.Get(8988);
    this.checkBox3.UseVisualStyleBackColor = true;
    this.checkBox4.AutoSize = true;
    this.checkBox4.Location = new Point(16, 47);
    this.checkBox4.Name = StringTable.Get(9018);
    this.checkBox4.Size = new Size(48, 16);
    this.checkBox4.TabIndex = 2;
    this.checkBox4.Text = StringTable.Get(9038);
    this.checkBox4.UseVisualStyleBackColor = true;
    this.checkBox5.AutoSize = true;
    this.checkBox5.Location = new Point(16, 154);
    this.checkBox5.Name = StringTable.Get(9046);
    this.checkBox5.Size = new Size(48, 16);
    this.checkBox5.TabIndex = 3;
    this.checkBox5.Text = StringTable.Get(9066);
    this.checkBox5.UseVisualStyleBackColor = true;
    this.checkBox6.AutoSize = true;
    this.checkBox6.Location = new Point(16, 69);
    this.checkBox6.Name = StringTable.Get(9074);
    this.checkBox6.Size = new Size(72, 16);
    this.checkBox6.TabIndex = 4;
    this.checkBox6.Text = StringTable.Get(9100);
    this.checkBox6.UseVisualStyleBackColor = true;
    this.checkBox7.AutoSize = true;
    this.checkBox7.Location = new Point(16, 109);
    this.checkBox7.Name = StringTable.Get(9120);
    this.checkBox7.Size = new Size(66, 16);
    this.checkBox7.TabIndex = 5;
    this.checkBox7.Text = StringTable.Get(9148);
    this.checkBox7.UseVisualStyleBackColor = true;
    this.checkBox8.AutoSize = true;
    this.checkBox8.Location = new Point(16, 132);
    this.checkBox8.Name = StringTable.Get(9162);
    this.checkBox8.Size = new Size(60, 16);
    this.checkBox8.TabIndex = 6;
    this.checkBox8.Text = StringTable.Get(9186);
    this.checkBox8.UseVisualStyleBackColor = true;
    this.groupBox2.Controls.Add(this.checkBox9);
    this.groupBox2.Controls.Add(this.checkBox10);
    this.groupBox2.Controls.Add(this.checkBox11);
    this.groupBox2.Controls.Add(this.checkBox12);
    this.groupBox2.Controls.Add(this.checkBox13);
    this.groupBox2.Controls.Add(this.checkBox14);
    this.groupBox2.Controls.Add(this.checkBox15);
    this.groupBox2.Controls.Add(this.checkBox16);
    this.groupBox2.Controls.Add(this.checkBox17);
    this.groupBox2.Location = new Point(268, 13);
    this.groupBox2.Name = StringTable.Get(9196);
    this.groupBox2.Size = new Size(158, 333);
    this.groupBox2.TabIndex = 7;
    this.groupBox2.TabStop = false;
    this.groupBox2.Text = StringTable.Get(9228);
    this.checkBox9.AutoSize = true;
    this.checkBox9.Location = new Point(18, 196);
    this.checkBox9.Name = StringTable.Get(9240);
    this.checkBox9.Size = new Size(60, 16);
    this.checkBox9.TabIndex = 8;
    this.checkBox9.Text = StringTable.Get(9268);
    this.checkBox9.UseVisualStyleBackColor = true;
    this.checkBox10.AutoSize = true;
    this.checkBox10.Location = new Point(18, 150);
    this.checkBox10.Name = StringTable.Get(9278);
    this.checkBox10.Size = new Size(60, 16);
    this.checkBox10.TabIndex = 7;
    this.checkBox10.Text = StringTable.Get(9304);
    this.checkBox10.UseVisualStyleBackColor = true;
    this.checkBox11.AutoSize = true;
    this.checkBox11.Location = new Point(18, 46);
    this.checkBox11.Name = StringTable.Get(9314);
    this.checkBox11.Size = new Size(60, 16);
    this.checkBox11.TabIndex = 6;
    this.checkBox11.Text = StringTable.Get(9344);
    this.checkBox11.UseVisualStyleBackColor = true;
    this.checkBox12.AutoSize = true;
    this.checkBox12.Location = new Point(18, 90);
    this.checkBox12.Name = StringTable.Get(9354);
    this.checkBox12.Size = new Size(60, 16);
    this.checkBox12.TabIndex = 5;
    this.checkBox12.Text = StringTable.Get(9382);
    this.checkBox12.UseVisualStyleBackColor = true;
    this.checkBox13.AutoSize = true;
    this.checkBox13.Location = new Point(18, 172);
    this.checkBox13.Name = StringTable.Get(9392);
    this.checkBox13.Size = new Size(48, 16);
    this.checkBox13.TabIndex = 4;
    this.checkBox13.Text = StringTable.Get(9420);
    this.checkBox13.UseVisualStyleBackColor = true;
    this.checkBox14.AutoSize = true;
    this.checkBox14.Location = new Point(18, 68);
    this.checkBox14.Name = StringTable.Get(9428);
    this.checkBox14.Size = new Size(60, 16);
    this.checkBox14.TabIndex = 3;
    this.checkBox14.Text = StringTable.Get(9462);
    this.checkBox14.UseVisualStyleBackColor = true;
    this.checkBox15.AutoSize = true;
    this.checkBox15.Location = new Point(18, 218);
    this.checkBox15.Name = StringTable.Get(9472);
    this.checkBox15.Size = new Size(72, 16);
    this.checkBox15.TabIndex = 2;
    this.checkBox15.Text = StringTable.Get(9504);
    this.checkBox15.UseVisualStyleBackColor = true;
    this.checkBox16.AutoSize = true;
    this.checkBox16.Location = new Point(18, 128);
    this.checkBox16.Name = StringTable.Get(9516);
    this.checkBox16.Size = new Size(60, 16);
    this.checkBox16.TabIndex = 1;
    this.checkBox16.Text = StringTable.Get(9550);
    this.checkBox16.UseVisualStyleBackColor = true;
    this.checkBox17.AutoSize = true;
    this.checkBox17.Location = new Point(18, 24);
    this.checkBox17.Name = StringTable.Get(9560);
    this.checkBox17.Size = new Size(72, 16);
    this.checkBox17.TabIndex = 0;
    this.checkBox17.Text = StringTable.Get(9590);
    this.checkBox17.UseVisualStyleBackColor = true;
    this.groupBox3.Controls.Add(this.checkBox18);
    this.groupBox3.Controls.Add(this.checkBox19);
    this.groupBox3.Controls.Add(this.checkBox20);
    this.groupBox3.Controls.Add(this.checkBox21);
    this.groupBox3.Controls.Add(this.checkBox22);
    this.groupBox3.Controls.Add(this.checkBox23);
    this.groupBox3.Controls.Add(this.checkBox24);
    this.groupBox3.Controls.Add(this.checkBox25);
    this.groupBox3.Controls.Add(this.checkBox26);
    this.groupBox3.Controls.Add(this.checkBox27);
    this.groupBox3.Controls.Add(this.checkBox28);
    this.groupBox3.Controls.Add(this.checkBox29);
    this.groupBox3.Location = new Point(432, 13);
    this.groupBox3.Name = StringTable.Get(9602);
    this.groupBox3.Size = new Size(156, 333);
    this.groupBox3.TabIndex = 8;
    this.groupBox3.TabStop = false;
    this.groupBox3.Text = StringTable.Get(9626);
    this.checkBox18.AutoSize = true;
    this.checkBox18.Location = new Point(21, 280);
    this.checkBox18.Name = StringTable.Get(9648);
    this.checkBox18.Size = new Size(72, 16);
    this.checkBox18.TabIndex = 19;
    this.checkBox18.Text = StringTable.Get(9684);
    this.checkBox18.UseVisualStyleBackColor = true;
    this.checkBox19.AutoSize = true;
    this.checkBox19.Location = new Point(21, 302);
    this.checkBox19.Name = StringTable.Get(9696);
    this.checkBox19.Size = new Size(72, 16);
    this.checkBox19.TabIndex = 20;
    this.checkBox19.Text = StringTable.Get(9730);
    this.checkBox19.UseVisualStyleBackColor = true;
    this.checkBox20.AutoSize = true;
    this.checkBox20.Location = new Point(21, 258);
    this.checkBox20.Name = StringTable.Get(9742);
    this.checkBox20.Size = new Size(60, 16);
    this.checkBox20.TabIndex = 18;
    this.checkBox20.Text = StringTable.Get(9776);
    this.checkBox20.UseVisualStyleBackColor = true;
    this.checkBox21.AutoSize = true;
    this.checkBox21.Location = new Point(21, 214);
    this.checkBox21.Name = StringTable.Get(9786);
    this.checkBox21.Size = new Size(60, 16);
    this.checkBox21.TabIndex = 17;
    this.checkBox21.Text = StringTable.Get(9268);
    this.checkBox21.UseVisualStyleBackColor = true;
    this.checkBox22.AutoSize = true;
    this.checkBox22.Location = new Point(21, 24);
    this.checkBox22.Name = StringTable.Get(9820);
    this.checkBox22.Size = new Size(72, 16);
    this.checkBox22.TabIndex = 9;
    this.checkBox22.Text = StringTable.Get(9590);
    this.checkBox22.UseVisualStyleBackColor = true;
    this.checkBox23.AutoSize = true;
    this.checkBox23.Location = new Point(21, 150);
    this.checkBox23.Name = StringTable.Get(9856);
    this.checkBox23.Size = new Size(60, 16);
    this.checkBox23.TabIndex = 16;
    this.checkBox23.Text = StringTable.Get(9304);
    this.checkBox23.UseVisualStyleBackColor = true;
    this.checkBox24.AutoSize = true;
    this.checkBox24.Location = new Point(21, 128);
    this.checkBox24.Name = StringTable.Get(9894);
    this.checkBox24.Size = new Size(60, 16);
    this.checkBox24.TabIndex = 10;
    this.checkBox24.Text = StringTable.Get(9928);
    this.checkBox24.UseVisualStyleBackColor = true;
    this.checkBox25.AutoSize = true;
    this.checkBox25.Location = new Point(21, 46);
    this.checkBox25.Name = StringTable.Get(9938);
    this.checkBox25.Size = new Size(60, 16);
    this.checkBox25.TabIndex = 15;
    this.checkBox25.Text = StringTable.Get(9344);
    this.checkBox25.UseVisualStyleBackColor = true;
    this.checkBox26.AutoSize = true;
    this.checkBox26.Location = new Point(21, 236);
    this.checkBox26.Name = StringTable.Get(9974);
    this.checkBox26.Size = new Size(72, 16);
    this.checkBox26.TabIndex = 11;
    this.checkBox26.Text = StringTable.Get(9504);
    this.checkBox26.UseVisualStyleBackColor = true;
    this.checkBox27.AutoSize = true;
    this.checkBox27.Location = new Point(21, 106);
    this.checkBox27.Name = StringTable.Get(10006);
    this.checkBox27.Size = new Size(60, 16);
    this.checkBox27.TabIndex = 14;
    this.checkBox27.Text = StringTable.Get(9186);
    this.checkBox27.UseVisualStyleBackColor = true;
    this.checkBox28.AutoSize = true;
    this.checkBox28.Location = new Point(21, 68);
    this.checkBox28.Name = StringTable.Get(10044);
    this.checkBox28.Size = new Size(60, 16);
    this.checkBox28.TabIndex = 12;
    this.checkBox28.Text = StringTable.Get(9462);
    this.checkBox28.UseVisualStyleBackColor = true;
    this.checkBox29.AutoSize = true;
    this.checkBox29.Location = new Point(21, 190);
    this.checkBox29.Name = StringTable.Get(10084);
    this.checkBox29.Size = new Size(48, 16);
    this.checkBox29.TabIndex = 13;
    this.checkBox29.Text = StringTable.Get(9420);
    this.checkBox29.UseVisualStyleBackColor = true;
    this.groupBox4.Controls.Add(this.checkBox3);
    this.groupBox4.Controls.Add(this.checkBox4);
    this.groupBox4.Controls.Add(this.checkBox5);
    this.groupBox4.Controls.Add(this.checkBox6);
    this.groupBox4.Controls.Add(this.checkBox8);
    this.groupBox4.Controls.Add(this.checkBox7);
    this.groupBox4.Location = new Point(13, 116);
    this.groupBox4.Name = StringTable.Get(10118);
    this.groupBox4.Size = new Size(249, 230);
    this.groupBox4.TabIndex = 21;
    this.groupBox4.TabStop = false;
    this.groupBox4.Text = StringTable.Get(10138);
    this.btnDelete.Location = new Point(196, 361);
    this.btnDelete.Name = StringTable.Get(10150);
    this.btnDelete.Size = new Size(114, 23);
    this.btnDelete.TabIndex = 22;
    this.btnDelete.Text = StringTable.Get(10184);
    this.btnDelete.UseVisualStyleBackColor = true;
    this.btnDelete.Click += new EventHandler(this.btnDelete_Click);
    this.btnCancel.Location = new Point(316, 361);
    this.btnCancel.Name = StringTable.Get(6188);
    this.btnCancel.Size = new Size(75, 23);
    this.btnCancel.TabIndex = 23;
    this.btnCancel.Text = StringTable.Get(6210);
    this.btnCancel.UseVisualStyleBackColor = true;
    this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
    this.chkAll.AutoSize = true;
    this.chkAll.ForeColor = Color.Red;
    this.chkAll.Location = new Point(13, 352);
    this.chkAll.Name = StringTable.Get(10202);
    this.chkAll.Size = new Size(72, 16);
    this.chkAll.TabIndex = 24;
    this.chkAll.Text = StringTable.Get(10218);
    this.chkAll.UseVisualStyleBackColor = true;
    this.chkAll.CheckedChanged += new EventHandler(this.chkAll_CheckedChanged);
    this.AutoScaleDimensions = new SizeF(6f, 12f);
    this.AutoScaleMode = AutoScaleMode.Font;
    this.ClientSize = new Size(604, 401);
    this.Controls.Add(this.chkAll);
    this.Controls.Add(this.btnCancel);
    this.Controls.Add(this.btnDelete);
    this.Controls.Add(this.groupBox4);
    this.Controls.Add(this.groupBox3);
    this.Controls.Add(this.groupBox2);
    this.Controls.Add(this.groupBox1);
    this.FormBorderStyle = FormBorderStyle.FixedDialog;
    this.MaximizeBox = false;
    this.MinimizeBox = false;
    this.Name = StringTable.Get(10230);
    this.StartPosition = FormStartPosition.CenterScreen;
    this.Text = StringTable.Get(8788);
    this.Load += new EventHandler(this.FrmDeleteShapes_Load);
    this.groupBox1.ResumeLayout(false);
    this.groupBox1.PerformLayout();
    this.groupBox2.ResumeLayout(false);
    this.groupBox2.PerformLayout();
    this.groupBox3.ResumeLayout(false);
    this.groupBox3.PerformLayout();
    this.groupBox4.ResumeLayout(false);
    this.groupBox4.PerformLayout();
    this.ResumeLayout(false);
    this.PerformLayout();
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  private void WaitForLoading()
  {
    // Spins with no pause until all three flags are true.
    do
    {}
    while (!this.firstLoadDone || !this.secondLoadDone || !this.thirdLoadDone);
    // Then spins until InvokeRequired is true, which needs the form's handle to exist and the
    // caller to be off the UI thread, so that Invoke below has a window to post to.
    do
    {}
    while (!this.InvokeRequired);
    // Invoke runs the title change on the UI thread and blocks this thread until it finishes.
    this.Invoke(new MethodInvoker(delegate
    {
      this.Text = StringTable.Get(8788);
    }));
  }
 }
}
