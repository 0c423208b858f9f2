/*
 * A tool window that lists the distinct values of a configured data-source range and writes the
 * chosen value into the active cell. On load, GetDataSetting finds the source address and
 * ClearData fills the list from it. Both are public, so they can be called again later to refresh
 * the list. _instance tracks the open window.
 */
using Config;
using DorreRen;
using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Range = Microsoft.Office.Interop.Excel.Range;

namespace Tools
{
    /// <summary>
    /// 快捷录入：列出数据源区域的值，选中的值写入活动单元格
    /// </summary>
    public partial class FrmQuickInputTool : Form
    {
        private Microsoft.Office.Interop.Excel.Application mExcelApp;

        public static FrmQuickInputTool _instance;
        /// <summary>
        /// Empty means no data source is set, and ClearData then leaves the list empty.
        /// </summary>
        private string strDataRange = "";
        private Label lblDataRange;
        private ListBox lstData;
        private Button btnInput;
        private Button btnClose;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public FrmQuickInputTool(Microsoft.Office.Interop.Excel.Application application)
        {
            InitializeComponent();
            mExcelApp = application;
            _instance = this;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void FrmQuickInputTool_Load(object sender, EventArgs e)
        {
            // GetDataSetting must run first, because ClearData reads the strDataRange it sets.
            GetDataSetting();
            ClearData();
        }

        /// <summary>
        /// 读取数据源设定：本工作簿的快捷录入设置（最后一项）优先，否则用当前设置
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void GetDataSetting()
        {
            ListViewItem[] items = new ClsQuickInputConfig(ClsGetThisAddinInfo.PublicPath).GetItems(mExcelApp.ThisWorkbook.Name);
            // When this workbook has several quick-input items, the last one wins, and its third
            // column (SubItems[2]) holds the address. With none, the add-in setting is used, which
            // falls back to an empty string.
            strDataRange = items.Length > 0 ? items[items.Length - 1].SubItems[2].Text
                : new ClsThisAddinConfig(ClsGetThisAddinInfo.PublicPath).ReadConfig<string>("QuickInput", "用户配置数据源设定", "");
            lblDataRange.Text = "数据源：" + strDataRange;
        }

        /// <summary>
        /// 清除列出的数据，按数据源设定重新列出（不重复、非空的值）
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ClearData()
        {
            lstData.Items.Clear();
            if (strDataRange.Length == 0)
            {
                return;
            }
            try
            {
                foreach (Range cell in new ClsExcelObject(mExcelApp).GetRange(strDataRange))
                {
                    object value = cell.Value;
                    // Duplicates are found with Equals on the boxed values, so the number 1 and
                    // the text "1" both appear in the list. Empty cells are skipped.
                    if (value != null && !lstData.Items.Contains(value))
                    {
                        lstData.Items.Add(value);
                    }
                }
            }
            catch
            {
                lblDataRange.Text = "数据源无效：" + strDataRange;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void btnInput_Click(object sender, EventArgs e)
        {
            // Also runs on a double-click of the list. Nothing is written when no value is
            // selected.
            if (lstData.SelectedItem != null && mExcelApp.ActiveCell != null)
            {
                mExcelApp.ActiveCell.Value = lstData.SelectedItem;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void FrmQuickInputTool_FormClosed(object sender, FormClosedEventArgs e)
        {
            _instance = null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            lblDataRange = new Label { AutoSize = true, Location = new Point(12, 12), Name = "lblDataRange" };
            lstData = new ListBox { Location = new Point(12, 32), Name = "lstData", Size = new Size(200, 244) };
            btnInput = new Button { Location = new Point(56, 284), Name = "btnInput", Size = new Size(75, 27), Text = "录入" };
            btnClose = new Button { Location = new Point(137, 284), Name = "btnClose", Size = new Size(75, 27), Text = "关闭" };
            lstData.DoubleClick += new EventHandler(btnInput_Click);
            btnInput.Click += new EventHandler(btnInput_Click);
            btnClose.Click += new EventHandler(btnClose_Click);
            AutoScaleDimensions = new SizeF(6f, 12f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(224, 323);
            Controls.AddRange(new Control[] { lblDataRange, lstData, btnInput, btnClose });
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            Name = "FrmQuickInputTool";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "快捷录入";
            Load += new EventHandler(FrmQuickInputTool_Load);
            FormClosed += new FormClosedEventHandler(FrmQuickInputTool_FormClosed);
        }
    }
}
