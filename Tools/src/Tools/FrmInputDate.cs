/*
 * A date-insertion dialog for Excel: the user picks a day on a calendar and either a fixed default
 * format or a custom format string, and OK writes that date into the current selection. The
 * preview label is refreshed through Excel's TEXT worksheet function whenever the date, mode or
 * format changes. Mode, custom format and window position are persisted in the "DateSet" config
 * section and read back on load. The static instance reference is set in the constructor and
 * cleared when the form closes.
 */
namespace Tools
{
    #region 引用命名空间

    // Framework 类
    using System;
    using System.Windows.Forms;
    using System.Drawing;
    using System.ComponentModel;
    // 非 Framework 类
    using DorreRen;
    using Config;
    using GlobalObject;
    #endregion

    public partial class FrmInputDate : Form
    {

        #region 初始化命名空间

        /// <summary>
        /// Excel instance supplied by the caller; it is used for preview formatting, for reading
        /// the selection, and as the owner window handle for the format picker.
        /// </summary>
        Microsoft.Office.Interop.Excel.Application application;

        #endregion

        #region 初始化变量


        // 获取当前窗体示例，为了达到再次显示该窗体时，使用和前面一次相同的初始化设置的目的
        public static FrmInputDate _instance;

        #endregion

        #region 窗体控件

        private IContainer components = null;
        private MonthCalendar monthCalendar1;
        private TextBox txtFormat;
        private GroupBox grpFormat;
        private Label lblPreview;
        private Label lblPreviewTitle;
        private RadioButton rdoUserDefined;
        private RadioButton rdoCurrentDate;
        private Button btnSelFormat;
        private Button btnOK;
        private Button btnCancel;

        #endregion

        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="application"></param>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public FrmInputDate(Microsoft.Office.Interop.Excel.Application application)
        {
            InitializeComponent();

            // 初始化本地变量
            this.application = application;
            // Stays set until FormClosed clears it, so it is non-null only while this form is
            // alive.
            _instance = this;
        }

        /// <summary>
        /// 当加载窗体时执行此事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Globalization", "CA1305:SpecifyIFormatProvider", MessageId = "123223.ToString")]
        private void FrmInputDate_Load(object sender, EventArgs e)
        {
            // Restores saved settings; each ReadConfig falls back to the given default, so on
            // first run the form keeps its designer mode and its current Left/Top.
            ClsThisAddinConfig objThisAddinConfig = new ClsThisAddinConfig(ClsGetThisAddinInfo.PublicPath);
            bool isNow = objThisAddinConfig.ReadConfig<bool>("DateSet", "IsNow", false);
            string userDefine = objThisAddinConfig.ReadConfig<string>("DateSet", "UserDefine", "yyyy年m月d日");
            int left = objThisAddinConfig.ReadConfig<int>("DateSet", "Left", this.Left);
            int top = objThisAddinConfig.ReadConfig<int>("DateSet", "Top", this.Top);
            // The stored flag "IsNow" is true when custom mode was last chosen, matching what the
            // two CheckedChanged handlers write. Checking a radio here fires its handler, which
            // refreshes the preview and writes the flag back.
            if (isNow)
            {
                this.rdoUserDefined.Checked = true;
            }
            else
            {
                this.rdoCurrentDate.Checked = true;
            }
            // Assigning the text fires txtFormat_TextChanged, which re-saves the same value and
            // refreshes the preview.
            this.txtFormat.Text = userDefine;

            // 确定窗体所在位置能够完全呈现在显示区，如果不在，则重新定位。
            // http://msdn.microsoft.com/zh-cn/library/system.windows.forms.screen.workingarea.aspx
            Rectangle workingRectangle = Screen.GetWorkingArea(this);
            // Negative coordinates are clamped to 0, not to the working area's Left/Top.
            if (left < 0)
                left = 0;
            if (top < 0)
                top = 0;

            // Example: working area Right 1920, form Width 262, saved left 1800: 1800 + 262 = 2062
            // > 1920, so left becomes 1658 and the form sits flush with the right edge.
            if (left + this.Width > workingRectangle.Right)
            {
                left = workingRectangle.Right - this.Width;
            }
            if (top + this.Height > workingRectangle.Bottom)
            {
                top = workingRectangle.Bottom - this.Height;
            }

            // Only changed coordinates are assigned, so an in-range saved position leaves the form
            // where it is.
            if (left != this.Left)
            {
                this.Left = left;
            }
            if (top != this.Top)
            {
                this.Top = top;
            }

            this.UpdateLbl();
        }

        /// <summary>
        /// 顺带提醒，使用区域的Value属性为对区域单元赋值时，此时Excel镜像的时间相当于使用工作表时间的功能给这些单元赋值。（也可以使用Value2属性）
        /// 原文引用：
        /// Because the Currency, Date, and Boolean data types are tagged data types, other processes and applications, such as Web Query, can use the tags to determine what type of value is stored in this cell. When you use Microsoft Visual Basic for Applications (VBA) instead of the worksheet functions to enter these data types, the built-in worksheet functions interpret the input, insert the value in the Value property, and tag the expression based on rules similar to the rules that govern Cell Format. However, because VBA is a low-level programming language that is not associated with a cell and because VBA is not locale sensitive, VBA does not set the underlying value that has been tagged as a Date, Currency, or Boolean data type to the same underlying value that appears in the cell. When you retrieve from VBA the value of a Range that has been tagged as a Date or Currency data type, this value is affected by the Regional Settings option that has been configured in the Control Panel.
        /// </summary>
        private void UpdateLbl()
        {
            // Any failure, such as a format string Excel rejects, is swallowed, and the label
            // keeps its previous text.
            try
            {
                // Only the date part is passed, so the time is midnight; with the default format
                // the preview ends in "12:00 AM".
                this.lblPreview.Text = application.WorksheetFunction.Text(this.monthCalendar1.SelectionStart.Date, this.GetFormatString());
            }
            catch
            {
            }
        }

        /// <summary>
        /// 获取格式
        /// </summary>
        /// <returns></returns>
        private string GetFormatString()
        {
            // Default mode ignores the text box and returns a fixed format with date, hour,
            // minutes and an AM/PM marker.
            if (this.rdoCurrentDate.Checked)
            {
                return "yyyy/m/d h:mm AM/PM";
            }
            else
            {
                return this.txtFormat.Text;
            }
            
        }

        /// <summary>
        /// 单击月历时初始化标签的值
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0#")]
        private void monthCalendar1_DateChanged(object sender, DateRangeEventArgs e)
        {
            this.UpdateLbl();
        }

        /// <summary>
        /// 记录时间的形式
        /// 存储当前选中状态
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rdoCurrentDate_CheckedChanged(object sender, EventArgs e)
        {
            // CheckedChanged also fires on the radio being unchecked; only the newly checked radio
            // saves the mode.
            if (this.rdoCurrentDate.Checked)
            {
                this.UpdateLbl();
                ClsThisAddinConfig objThisAddinConfig = new ClsThisAddinConfig(ClsGetThisAddinInfo.PublicPath);
                objThisAddinConfig.WriteConfig("DateSet", "IsNow", false.ToString());
            }
        }

        /// <summary>
        /// 记录时间的形式
        /// 存储当前选中状态
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rdoUserDefined_CheckedChanged(object sender, EventArgs e)
        {
            bool b = this.rdoUserDefined.Checked;
            if (b)
            {
                this.UpdateLbl();
                ClsThisAddinConfig objThisAddinConfig = new ClsThisAddinConfig(ClsGetThisAddinInfo.PublicPath);
                objThisAddinConfig.WriteConfig("DateSet", "IsNow", true.ToString());
            }
            // The text box and picker button follow the custom radio in both directions; the
            // designer starts them disabled.
            this.txtFormat.Enabled = b;
            this.btnSelFormat.Enabled = b;

        }

        /// <summary>
        /// Saves the format on every text change, so each keystroke is written to config.
        /// </summary>
        private void txtFormat_TextChanged(object sender, EventArgs e)
        {
            try
            {
                this.UpdateLbl();
                ClsThisAddinConfig objThisAddinConfig = new ClsThisAddinConfig(ClsGetThisAddinInfo.PublicPath);
                objThisAddinConfig.WriteConfig("DateSet", "UserDefine", (sender as TextBox).Text);
            }
            catch
            {

            }
        }

        /// <summary>
        /// 进入自定义时间格式，可以选具体的应用格式
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSelFormat_Click(object sender, EventArgs e)
        {
            // The picker is seeded with the current custom format and is shown through a wrapper
            // around Excel's window handle.
            FrmSelectDateFormat objForm = new FrmSelectDateFormat(application, this.txtFormat.Text);
            ClsWinWrap winWrap = new ClsWinWrap(application.Hwnd);
            if (winWrap.ShowDialog(objForm) == DialogResult.OK)
            {
                // Setting the text fires TextChanged, which already saves and refreshes; the
                // UpdateLbl call that follows repeats the refresh.
                this.txtFormat.Text = objForm.Format;
                this.UpdateLbl();
            }
            // Disposed whether the picker returned OK or not.
            objForm.Dispose();
        }

        /// <summary>
        /// 把月历选中的日期以所选格式写入选中的单元格
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // If the selection is not a cell range, nothing is written, but the form still closes.
            Microsoft.Office.Interop.Excel.Range range = application.Selection as Microsoft.Office.Interop.Excel.Range;
            if (range != null)
            {
                // The same format used for the preview is applied to the cells before the value is
                // assigned. The value is the selected date at midnight.
                range.NumberFormat = this.GetFormatString();
                range.Value = this.monthCalendar1.SelectionStart.Date;
            }
            // The mode and custom format are already in config from the handlers, so closing only
            // has to save the position.
            this.Close();
        }

        /// <summary>
        /// 关闭事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// 当关闭窗体时执行此事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Globalization", "CA1305:SpecifyIFormatProvider", MessageId = "System.Int32.ToString")]
        private void FrmInputDate_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Saves the final position that FrmInputDate_Load reads and clamps next time.
            ClsThisAddinConfig objThisAddinConfig = new ClsThisAddinConfig(ClsGetThisAddinInfo.PublicPath);
            objThisAddinConfig.WriteConfig("DateSet", "Left", this.Left.ToString());
            objThisAddinConfig.WriteConfig("DateSet", "Top", this.Top.ToString());

            // Clearing the static reference signals that no live instance exists.
            _instance = null;
        }

        /// <summary>
        /// 进入格式文本框时执行此事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtFormat_Enter(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 清理所有正在使用的资源
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Standard designer disposal; the base call releases the form's own window and
            // controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// Designer layout. Both radios are in one group box, so checking one unchecks the other.
        /// rdoCurrentDate starts checked, and the custom text box and "..." button start disabled.
        /// </summary>
        private void InitializeComponent()
        {
            this.monthCalendar1 = new MonthCalendar();
            this.txtFormat = new TextBox();
            this.grpFormat = new GroupBox();
            this.btnSelFormat = new Button();
            this.lblPreview = new Label();
            this.lblPreviewTitle = new Label();
            this.rdoUserDefined = new RadioButton();
            this.rdoCurrentDate = new RadioButton();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.grpFormat.SuspendLayout();
            this.SuspendLayout();
            // 
            // monthCalendar1
            // 
            this.monthCalendar1.Location = new Point(13, 13);
            this.monthCalendar1.Name = "monthCalendar1";
            this.monthCalendar1.TabIndex = 0;
            this.monthCalendar1.DateChanged += new DateRangeEventHandler(this.monthCalendar1_DateChanged);
            // 
            // txtFormat
            // 
            this.txtFormat.Enabled = false;
            this.txtFormat.Location = new Point(92, 47);
            this.txtFormat.Name = "txtFormat";
            this.txtFormat.Size = new Size(100, 21);
            this.txtFormat.TabIndex = 2;
            this.txtFormat.TextChanged += new EventHandler(this.txtFormat_TextChanged);
            this.txtFormat.Enter += new EventHandler(this.txtFormat_Enter);
            // 
            // grpFormat
            // 
            this.grpFormat.Controls.Add(this.txtFormat);
            this.grpFormat.Controls.Add(this.btnSelFormat);
            this.grpFormat.Controls.Add(this.lblPreview);
            this.grpFormat.Controls.Add(this.lblPreviewTitle);
            this.grpFormat.Controls.Add(this.rdoUserDefined);
            this.grpFormat.Controls.Add(this.rdoCurrentDate);
            this.grpFormat.Location = new Point(13, 207);
            this.grpFormat.Name = "grpFormat";
            this.grpFormat.Size = new Size(220, 100);
            this.grpFormat.TabIndex = 3;
            this.grpFormat.TabStop = false;
            this.grpFormat.Text = "日期格式";
            // 
            // btnSelFormat
            // 
            this.btnSelFormat.Enabled = false;
            this.btnSelFormat.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.btnSelFormat.Location = new Point(192, 45);
            this.btnSelFormat.Name = "btnSelFormat";
            this.btnSelFormat.Size = new Size(25, 23);
            this.btnSelFormat.TabIndex = 4;
            this.btnSelFormat.Text = "...";
            this.btnSelFormat.UseVisualStyleBackColor = true;
            this.btnSelFormat.Click += new EventHandler(this.btnSelFormat_Click);
            // 
            // lblPreview
            // 
            this.lblPreview.AutoSize = true;
            this.lblPreview.Font = new Font("宋体", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            this.lblPreview.Location = new Point(80, 80);
            this.lblPreview.Name = "lblPreview";
            this.lblPreview.Size = new Size(0, 12);
            this.lblPreview.TabIndex = 4;
            // 
            // lblPreviewTitle
            // 
            this.lblPreviewTitle.AutoSize = true;
            this.lblPreviewTitle.Font = new Font("宋体", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            this.lblPreviewTitle.Location = new Point(10, 80);
            this.lblPreviewTitle.Name = "lblPreviewTitle";
            this.lblPreviewTitle.Size = new Size(64, 12);
            this.lblPreviewTitle.TabIndex = 3;
            this.lblPreviewTitle.Text = "预览效果：";
            // 
            // rdoUserDefined
            // 
            this.rdoUserDefined.AutoSize = true;
            this.rdoUserDefined.Location = new Point(9, 48);
            this.rdoUserDefined.Name = "rdoUserDefined";
            this.rdoUserDefined.Size = new Size(83, 16);
            this.rdoUserDefined.TabIndex = 1;
            this.rdoUserDefined.Text = "自定义格式";
            this.rdoUserDefined.UseVisualStyleBackColor = true;
            this.rdoUserDefined.CheckedChanged += new EventHandler(this.rdoUserDefined_CheckedChanged);
            // 
            // rdoCurrentDate
            // 
            this.rdoCurrentDate.AutoSize = true;
            this.rdoCurrentDate.Checked = true;
            this.rdoCurrentDate.Location = new Point(9, 26);
            this.rdoCurrentDate.Name = "rdoCurrentDate";
            this.rdoCurrentDate.Size = new Size(71, 16);
            this.rdoCurrentDate.TabIndex = 0;
            this.rdoCurrentDate.TabStop = true;
            this.rdoCurrentDate.Text = "默认格式";
            this.rdoCurrentDate.UseVisualStyleBackColor = true;
            this.rdoCurrentDate.CheckedChanged += new EventHandler(this.rdoCurrentDate_CheckedChanged);
            // 
            // btnOK
            // 
            this.btnOK.Location = new Point(45, 320);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 25);
            this.btnOK.TabIndex = 4;
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new Point(127, 320);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 25);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // FrmInputDate
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(246, 360);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.grpFormat);
            this.Controls.Add(this.monthCalendar1);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmInputDate";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "插入日期";
            this.FormClosed += new FormClosedEventHandler(this.FrmInputDate_FormClosed);
            this.Load += new EventHandler(this.FrmInputDate_Load);
            this.grpFormat.ResumeLayout(false);
            this.grpFormat.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion


    }
}
