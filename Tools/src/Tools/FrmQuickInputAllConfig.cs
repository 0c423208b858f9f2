/*
 * Lists the stored quick-input configuration records and lets the user filter them to one
 * workbook, delete one or all of them, or copy one into the current add-in settings. Each handler
 * opens its own config object on ClsGetThisAddinInfo.PublicPath, so the list is only a view of the
 * stored records. Rows are removed or cleared only after the store reports success, which keeps
 * the list and the store in step. The Excel application given to the constructor is used only to
 * supply the workbook name for the filter.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Excel = Microsoft.Office.Interop.Excel;
using Config;
using DorreRen;

namespace Tools
{
    public partial class FrmQuickInputAllConfig : Form
    {
        /// <summary>
        /// Read only by the filter handler, for the name of its ThisWorkbook.
        /// </summary>
        Excel.Application MyApplication;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ListView lstAllConfig;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private System.Windows.Forms.ColumnHeader columnHeader5;
        private System.Windows.Forms.ColumnHeader columnHeader6;
        private System.Windows.Forms.Label lblAllConfig;
        private System.Windows.Forms.Button btnModify;
        private System.Windows.Forms.Button btnDeleteSelectedItem;
        private System.Windows.Forms.Button btnExit;
        private System.Windows.Forms.CheckBox chkOnlyDisplayToWorkbookName;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.Button btnDeleteAll;

        public FrmQuickInputAllConfig(Excel.Application application)
        {
            InitializeComponent();
            MyApplication = application;
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Loads every record unfiltered, which matches the checkbox starting unchecked.
        /// </summary>
        private void FrmQuickInputAllConfig_Load(object sender, EventArgs e)
        {
            this.lstAllConfig.Items.Clear();
            ClsQuickInputConfig aClsQuickInputConfig = new ClsQuickInputConfig(ClsGetThisAddinInfo.PublicPath);
            this.lstAllConfig.Items.AddRange(aClsQuickInputConfig.GetItems());
        }

        private void btnDeleteSelectedItem_Click(object sender, EventArgs e)
        {
            if (this.lstAllConfig.SelectedItems.Count > 0)
            {
                ClsQuickInputConfig aClsQuickInputConfig = new ClsQuickInputConfig(ClsGetThisAddinInfo.PublicPath);
                // The first column must hold the record's numeric ID, because Convert.ToInt32
                // parses its text into the key that DelItem deletes.
                bool IsSuccess = aClsQuickInputConfig.DelItem(Convert.ToInt32(this.lstAllConfig.SelectedItems[0].Text));
                if (IsSuccess)
                {
                    // The row is removed only when DelItem returns true, so a failed delete leaves
                    // it visible.
                    this.lstAllConfig.Items.RemoveAt(this.lstAllConfig.SelectedItems[0].Index);
                }
            }
        }

        /// <summary>
        /// 把选中的设置设为当前设置（设置窗体关闭本窗体后重新读取，可再修改并保存）
        /// </summary>
        private void btnModify_Click(object sender, EventArgs e)
        {
            if (this.lstAllConfig.SelectedItems.Count > 0)
            {
                ListViewItem item = this.lstAllConfig.SelectedItems[0];
                ClsThisAddinConfig aClsThisAddinConfig = new ClsThisAddinConfig(ClsGetThisAddinInfo.PublicPath);
                // SubItems[2] to [5] map in order to the four QuickInput keys, and the second
                // column is not written. Reordering the columns in InitializeComponent would
                // therefore write the wrong values.
                aClsThisAddinConfig.WriteConfig("QuickInput", "用户配置数据源设定", item.SubItems[2].Text);
                aClsThisAddinConfig.WriteConfig("QuickInput", "显示快捷录入选项", item.SubItems[3].Text);
                aClsThisAddinConfig.WriteConfig("QuickInput", "显示模板", item.SubItems[4].Text);
                aClsThisAddinConfig.WriteConfig("QuickInput", "显示数据", item.SubItems[5].Text);
                // An OK result lets the opening form know that a record was copied and that it
                // should read the settings again.
                this.DialogResult = System.Windows.Forms.DialogResult.OK;
                this.Close();
            }
        }

        /// <summary>
        /// Each toggle reloads the whole list from the store, so any current selection is dropped.
        /// </summary>
        private void chkOnlyDisplayToWorkbookName_CheckedChanged(object sender, EventArgs e)
        {
            this.lstAllConfig.Items.Clear();
            ClsQuickInputConfig aClsQuickInputConfig = new ClsQuickInputConfig(ClsGetThisAddinInfo.PublicPath);
            if (this.chkOnlyDisplayToWorkbookName.Checked)
            {
                this.lstAllConfig.Items.AddRange(aClsQuickInputConfig.GetItems(this.MyApplication.ThisWorkbook.Name));
            }
            else
            {
                this.lstAllConfig.Items.AddRange(aClsQuickInputConfig.GetItems());
            }
        }

        private void btnDeleteAll_Click(object sender, EventArgs e)
        {
            // The store is cleared only after the user confirms the Yes/No prompt, and the list is
            // cleared only if DeleteAllItem succeeds.
            if (MessageBox.Show("您确定要删除全部数据吗？", "数据库删除确认!", MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
            {
                ClsQuickInputConfig aClsQuickInputConfig = new ClsQuickInputConfig(ClsGetThisAddinInfo.PublicPath);
                bool IsSuccess = aClsQuickInputConfig.DeleteAllItem();
                if (IsSuccess)
                {
                    this.lstAllConfig.Items.Clear();
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the controls and attaches each button, the checkbox and the form's Load event to
        /// their handlers. The order of the six columns fixes the SubItems indexes that
        /// btnModify_Click reads.
        /// </summary>
        private void InitializeComponent()
        {
            this.lstAllConfig = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
            this.lblAllConfig = new System.Windows.Forms.Label();
            this.btnModify = new System.Windows.Forms.Button();
            this.btnDeleteSelectedItem = new System.Windows.Forms.Button();
            this.btnExit = new System.Windows.Forms.Button();
            this.chkOnlyDisplayToWorkbookName = new System.Windows.Forms.CheckBox();
            this.btnDeleteAll = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lstAllConfig
            // 
            this.lstAllConfig.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3,
            this.columnHeader4,
            this.columnHeader5,
            this.columnHeader6});
            this.lstAllConfig.FullRowSelect = true;
            this.lstAllConfig.GridLines = true;
            this.lstAllConfig.HideSelection = false;
            this.lstAllConfig.Location = new System.Drawing.Point(14, 39);
            this.lstAllConfig.Name = "lstAllConfig";
            this.lstAllConfig.Size = new System.Drawing.Size(636, 256);
            this.lstAllConfig.TabIndex = 0;
            this.lstAllConfig.UseCompatibleStateImageBehavior = false;
            this.lstAllConfig.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "ID";
            this.columnHeader1.Width = 37;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Column 2";
            this.columnHeader2.Width = 186;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "Column 3";
            this.columnHeader3.Width = 108;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "Column 4";
            this.columnHeader4.Width = 86;
            // 
            // columnHeader5
            // 
            this.columnHeader5.Text = "Column 5";
            this.columnHeader5.Width = 108;
            // 
            // columnHeader6
            // 
            this.columnHeader6.Text = "Column 6";
            this.columnHeader6.Width = 98;
            // 
            // lblAllConfig
            // 
            this.lblAllConfig.AutoSize = true;
            this.lblAllConfig.Location = new System.Drawing.Point(12, 17);
            this.lblAllConfig.Name = "lblAllConfig";
            this.lblAllConfig.Size = new System.Drawing.Size(89, 12);
            this.lblAllConfig.TabIndex = 1;
            this.lblAllConfig.Text = "All settings";
            // 
            // btnModify
            // 
            this.btnModify.Location = new System.Drawing.Point(298, 301);
            this.btnModify.Name = "btnModify";
            this.btnModify.Size = new System.Drawing.Size(107, 27);
            this.btnModify.TabIndex = 2;
            this.btnModify.Text = "Modify";
            this.btnModify.UseVisualStyleBackColor = true;
            this.btnModify.Click += new System.EventHandler(this.btnModify_Click);
            // 
            // btnDeleteSelectedItem
            // 
            this.btnDeleteSelectedItem.Location = new System.Drawing.Point(411, 301);
            this.btnDeleteSelectedItem.Name = "btnDeleteSelectedItem";
            this.btnDeleteSelectedItem.Size = new System.Drawing.Size(75, 27);
            this.btnDeleteSelectedItem.TabIndex = 3;
            this.btnDeleteSelectedItem.Text = "Delete";
            this.btnDeleteSelectedItem.UseVisualStyleBackColor = true;
            this.btnDeleteSelectedItem.Click += new System.EventHandler(this.btnDeleteSelectedItem_Click);
            // 
            // btnExit
            // 
            this.btnExit.Location = new System.Drawing.Point(573, 301);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(75, 27);
            this.btnExit.TabIndex = 4;
            this.btnExit.Text = "Exit";
            this.btnExit.UseVisualStyleBackColor = true;
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // chkOnlyDisplayToWorkbookName
            // 
            this.chkOnlyDisplayToWorkbookName.AutoSize = true;
            this.chkOnlyDisplayToWorkbookName.Location = new System.Drawing.Point(14, 307);
            this.chkOnlyDisplayToWorkbookName.Name = "chkOnlyDisplayToWorkbookName";
            this.chkOnlyDisplayToWorkbookName.Size = new System.Drawing.Size(204, 16);
            this.chkOnlyDisplayToWorkbookName.TabIndex = 5;
            this.chkOnlyDisplayToWorkbookName.Text = "Only show this workbook";
            this.chkOnlyDisplayToWorkbookName.UseVisualStyleBackColor = true;
            this.chkOnlyDisplayToWorkbookName.CheckedChanged += new System.EventHandler(this.chkOnlyDisplayToWorkbookName_CheckedChanged);
            // 
            // btnDeleteAll
            // 
            this.btnDeleteAll.Location = new System.Drawing.Point(492, 301);
            this.btnDeleteAll.Name = "btnDeleteAll";
            this.btnDeleteAll.Size = new System.Drawing.Size(75, 27);
            this.btnDeleteAll.TabIndex = 6;
            this.btnDeleteAll.Text = "数据库删除确认!";
            this.btnDeleteAll.UseVisualStyleBackColor = true;
            this.btnDeleteAll.Click += new System.EventHandler(this.btnDeleteAll_Click);
            // 
            // FrmQuickInputAllConfig
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(661, 341);
            this.Controls.Add(this.btnDeleteAll);
            this.Controls.Add(this.chkOnlyDisplayToWorkbookName);
            this.Controls.Add(this.btnExit);
            this.Controls.Add(this.btnDeleteSelectedItem);
            this.Controls.Add(this.btnModify);
            this.Controls.Add(this.lblAllConfig);
            this.Controls.Add(this.lstAllConfig);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmQuickInputAllConfig";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Quick input settings";
            this.Load += new System.EventHandler(this.FrmQuickInputAllConfig_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
