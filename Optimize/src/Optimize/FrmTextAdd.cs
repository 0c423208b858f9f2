/*
 * Shows a dialog where the user picks text to insert into every string of a supplied list, either
 * before it, after it or at a character index, and previews the result live. Each control's change
 * handler copies its value into a public property and then calls txtPreview_Fill. txtPreview_Fill
 * picks one of the two supplied lists according to IsIncludeFormula and maps each entry through
 * AddText2Str. The supplied lists are never modified. After the dialog closes with OK, the caller
 * reads the chosen settings from the properties.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;
using System.Collections.Generic;

namespace Optimize
{
    public class FrmTextAdd : System.Windows.Forms.Form
    {
        public List<string> Preview { get; set; }
        public List<string> PreviewIncludeFormula { get; set; }
        public EnumTextAddType TextAddType { get; set; }
        /// <summary>
        /// This is a zero-based character index in AddText2Str. Because numPosition has a minimum
        /// of 1, a position taken from the UI never inserts before the first character.
        /// </summary>
        public int Position { get; set; }
        public bool IsSkipSame { get; set; }
        public bool IsIncludeFormula { get; set; }

        public string AddText { get; set; }

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox gbNewText;
        private System.Windows.Forms.TextBox txtNewText;
        private System.Windows.Forms.GroupBox gbAddPosition;
        private System.Windows.Forms.CheckBox chkIsIncludeFormula;
        private System.Windows.Forms.CheckBox chkIsSkipSame;
        private System.Windows.Forms.RadioButton rabPosition;
        private System.Windows.Forms.RadioButton rabLast;
        private System.Windows.Forms.RadioButton rabFront;
        private System.Windows.Forms.GroupBox gbResultPreview;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.TextBox txtPreview;
        private System.Windows.Forms.NumericUpDown numPosition;

        public FrmTextAdd()
        {
            InitializeComponent();
        }
        /// <summary>
        /// The lists are stored as given and must be non-null before the form loads, because the
        /// Load handler builds the preview from them.
        /// </summary>
        public FrmTextAdd(List<string> lstPreview, List<string> lstPreviewIncludeFormula)
        {
            //
            // Windows窗体设计器支持所必需的
            //
            InitializeComponent();
            Preview = lstPreview;
            PreviewIncludeFormula = lstPreviewIncludeFormula;
        }

        private void btnCancel_Click(object o, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void rabPosition_CheckedChanged(object o, EventArgs e)
        {
            // This handler also runs when the radio is unchecked; in that case it only disables
            // the spinner and leaves TextAddType to the newly checked radio's handler.
            numPosition.Enabled = rabPosition.Checked;
            if (rabPosition.Checked)
            {
                TextAddType = EnumTextAddType.Position;
                Position = ((int)numPosition.Value);
                txtPreview_Fill();
            }
        }

        private void btnOK_Click(object o, EventArgs e)
        {
            // The confirmation appears only when there is text to add and formula mode is on.
            // Answering No returns with DialogResult unset, so the dialog stays open.
            if (!string.IsNullOrEmpty(AddText) && IsIncludeFormula)
            {
                DialogResult bOK = MessageBox.Show("选项是包含公式的，如果你确保所选文本不在公式里，可能会造成公式得出错误结果或者产生按展错误，确定继续操作？", "警告", MessageBoxButtons.YesNo);
                if (bOK == DialogResult.No)
                {
                    return;
                }
            }
            DialogResult = DialogResult.OK;
            Close();
        }

        private void FrmTextAdd_Load(object o, EventArgs e)
        {
            txtPreview_Fill();
        }

        private void chkIsIncludeFormula_CheckedChanged(object o, EventArgs e)
        {
            IsIncludeFormula = chkIsIncludeFormula.Checked;
            txtPreview_Fill();
        }

        private void numPosition_ValueChanged_1(object o, EventArgs e)
        {
            Position = ((int)numPosition.Value);
            txtPreview_Fill();
        }

        private void txtNewText_TextChanged(object o, EventArgs e)
        {
            AddText = txtNewText.Text;
            txtPreview_Fill();
        }

        private void rabFront_CheckedChanged(object o, EventArgs e)
        {
            if (rabFront.Checked)
            {
                TextAddType = EnumTextAddType.Front;
                txtPreview_Fill();
            }
        }

        private void rabLast_CheckedChanged(object o, EventArgs e)
        {
            if (rabLast.Checked)
            {
                TextAddType = EnumTextAddType.Last;
                txtPreview_Fill();
            }
        }

        private void chkIsSkipSame_CheckedChanged(object o, EventArgs e)
        {
            IsSkipSame = chkIsSkipSame.Checked;
            txtPreview_Fill();
        }

        private void txtPreview_Fill()
        {
            // Both branches produce a new projected list, so the stored source lists are left
            // untouched.
            List<string> preview;
            if (IsIncludeFormula)
            {
                preview = PreviewIncludeFormula;
            }
            else
            {
                preview = Preview;
            }
            preview = preview.Select(AddText2Str).ToList();

            txtPreview.Lines = preview.ToArray();
        }

        internal string AddText2Str(string oldStr)
        {
            // An empty input stays empty, so blank entries never receive the added text.
            if (oldStr.Length == 0)
            {
                return "";
            }
            // With no text to add, every entry passes through unchanged, whatever mode is
            // selected.
            if (string.IsNullOrEmpty(AddText))
            {
                return oldStr;
            }
            switch (TextAddType)
            {
                case EnumTextAddType.Front:
                    if (IsSkipSame)
                    {
                        // StartsWith with ignoreCase true and a null culture compares
                        // case-insensitively under the current culture. For example, with AddText
                        // "ab", "ABc" is left unchanged.
                        if (!oldStr.StartsWith(AddText, true, null))
                        {
                            oldStr = AddText + oldStr;
                        }
                    }
                    else
                    {
                        oldStr = AddText + oldStr;
                    }
                    break;
                case EnumTextAddType.Last:
                    if (IsSkipSame)
                    {
                        if (!oldStr.EndsWith(AddText, true, null))
                        {
                            oldStr = oldStr + AddText;
                        }
                    }
                    else
                    {
                        oldStr = oldStr + AddText;
                    }
                    break;
                case EnumTextAddType.Position:
                    // Clamping keeps Substring in range. For example, Position 5 on "abc" gives
                    // addPos 3, so the text is appended at the end.
                    int addPos = Math.Min(Position, oldStr.Length);
                    string endStr = oldStr.Substring(addPos);
                    // The skip check looks only at the text right after the insertion point. For
                    // example, with "abXYc", AddText "xy" and Position 2, endStr is "XYc", which
                    // starts with "xy" when case is ignored, so the string is returned unchanged.
                    if (IsSkipSame)
                    {
                        if (!endStr.StartsWith(AddText, true, null))
                        {
                            endStr = AddText + endStr;
                        }
                    }
                    else
                    {
                        endStr = AddText + endStr;
                    }
                    oldStr = oldStr.Substring(0, addPos) + endStr;
                    break;
            }

            return oldStr;
        }


        /// <summary>
        /// This releases the designer component container along with the form's own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        
        /// <summary>
        /// rabFront is marked Checked before its CheckedChanged handler is attached, so building
        /// the form raises no handler and does not set TextAddType. numPosition starts disabled
        /// because rabPosition starts unchecked.
        /// </summary>
        private void InitializeComponent()
        {
            this.gbNewText = new System.Windows.Forms.GroupBox();
            this.gbAddPosition = new System.Windows.Forms.GroupBox();
            this.gbResultPreview = new System.Windows.Forms.GroupBox();
            this.txtNewText = new System.Windows.Forms.TextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.txtPreview = new System.Windows.Forms.TextBox();
            this.rabPosition = new System.Windows.Forms.RadioButton();
            this.rabLast = new System.Windows.Forms.RadioButton();
            this.rabFront = new System.Windows.Forms.RadioButton();
            this.chkIsSkipSame = new System.Windows.Forms.CheckBox();
            this.chkIsIncludeFormula = new System.Windows.Forms.CheckBox();
            this.numPosition = new System.Windows.Forms.NumericUpDown();
            this.gbNewText.SuspendLayout();
            this.gbAddPosition.SuspendLayout();
            this.gbResultPreview.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numPosition)).BeginInit();
            this.SuspendLayout();

            this.gbNewText.Controls.Add(this.txtNewText);
            this.gbNewText.Location = new System.Drawing.Point(13, 13);
            this.gbNewText.Name = "gbNewText";
            this.gbNewText.Size = new System.Drawing.Size(200, 62);
            this.gbNewText.TabIndex = 0;
            this.gbNewText.TabStop = false;
            this.gbNewText.Text = "新文本";

            this.gbAddPosition.Controls.Add(this.numPosition);
            this.gbAddPosition.Controls.Add(this.chkIsIncludeFormula);
            this.gbAddPosition.Controls.Add(this.chkIsSkipSame);
            this.gbAddPosition.Controls.Add(this.rabPosition);
            this.gbAddPosition.Controls.Add(this.rabLast);
            this.gbAddPosition.Controls.Add(this.rabFront);
            this.gbAddPosition.Location = new System.Drawing.Point(13, 81);
            this.gbAddPosition.Name = "gbAddPosition";
            this.gbAddPosition.Size = new System.Drawing.Size(200, 238);
            this.gbAddPosition.TabIndex = 1;
            this.gbAddPosition.TabStop = false;
            this.gbAddPosition.Text = "附加位置";

            this.gbResultPreview.Controls.Add(this.txtPreview);
            this.gbResultPreview.Location = new System.Drawing.Point(220, 13);
            this.gbResultPreview.Name = "gbResultPreview";
            this.gbResultPreview.Size = new System.Drawing.Size(223, 306);
            this.gbResultPreview.TabIndex = 2;
            this.gbResultPreview.TabStop = false;
            this.gbResultPreview.Text = "处理后预览";

            //
            // txtNewText
            //
            this.txtNewText.Location = new System.Drawing.Point(7, 24);
            this.txtNewText.Name = "txtNewText";
            this.txtNewText.Size = new System.Drawing.Size(187, 21);
            this.txtNewText.TabIndex = 0;
            this.txtNewText.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtNewText.TextChanged += new System.EventHandler(this.txtNewText_TextChanged);
            //
            // btnOK
            //
            this.btnOK.Location = new System.Drawing.Point(281, 325);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 26);
            this.btnOK.TabIndex = 3;
            this.btnOK.Text = "确定(&O)";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            //
            // btnCancel
            //
            this.btnCancel.Location = new System.Drawing.Point(362, 325);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 26);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "取消(&C)";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);

            //
            // rabPosition
            //
            this.rabPosition.AutoSize = true;
            this.rabPosition.Location = new System.Drawing.Point(7, 76);
            this.rabPosition.Name = "rabPosition";
            this.rabPosition.Size = new System.Drawing.Size(107, 16);
            this.rabPosition.TabIndex = 2;
            this.rabPosition.Text = "指定插入位置";
            this.rabPosition.UseVisualStyleBackColor = true;
            this.rabPosition.CheckedChanged += new System.EventHandler(this.rabPosition_CheckedChanged);
            //
            // rabLast
            //
            this.rabLast.AutoSize = true;
            this.rabLast.Location = new System.Drawing.Point(7, 53);
            this.rabLast.Name = "rabLast";
            this.rabLast.Size = new System.Drawing.Size(83, 16);
            this.rabLast.TabIndex = 1;
            this.rabLast.Text = "原文本后";
            this.rabLast.UseVisualStyleBackColor = true;
            this.rabLast.CheckedChanged += new System.EventHandler(this.rabLast_CheckedChanged);
            //
            // rabFront
            //
            this.rabFront.AutoSize = true;
            this.rabFront.Checked = true;
            this.rabFront.Location = new System.Drawing.Point(7, 30);
            this.rabFront.Name = "rabFront";
            this.rabFront.Size = new System.Drawing.Size(83, 16);
            this.rabFront.TabIndex = 0;
            this.rabFront.TabStop = true;
            this.rabFront.Text = "原文本前";
            this.rabFront.UseVisualStyleBackColor = true;
            this.rabFront.CheckedChanged += new System.EventHandler(this.rabFront_CheckedChanged);

            this.chkIsSkipSame.AutoSize = true;
            this.chkIsSkipSame.Location = new System.Drawing.Point(7, 187);
            this.chkIsSkipSame.Name = "chkIsSkipSame";
            this.chkIsSkipSame.Size = new System.Drawing.Size(186, 16);
            this.chkIsSkipSame.TabIndex = 3;
            this.chkIsSkipSame.Text = "原文本包含此文本时被忽略";
            this.chkIsSkipSame.UseVisualStyleBackColor = true;
            this.chkIsSkipSame.CheckedChanged += new System.EventHandler(this.chkIsSkipSame_CheckedChanged);

            this.chkIsIncludeFormula.AutoSize = true;
            this.chkIsIncludeFormula.Location = new System.Drawing.Point(7, 210);
            this.chkIsIncludeFormula.Name = "chkIsIncludeFormula";
            this.chkIsIncludeFormula.Size = new System.Drawing.Size(156, 16);
            this.chkIsIncludeFormula.TabIndex = 4;
            this.chkIsIncludeFormula.Text = "按照包含公式的形式处理";
            this.chkIsIncludeFormula.UseVisualStyleBackColor = true;
            this.chkIsIncludeFormula.CheckedChanged += new System.EventHandler(this.chkIsIncludeFormula_CheckedChanged);

            //
            // txtPreview
            //
            this.txtPreview.BackColor = System.Drawing.Color.White;
            this.txtPreview.Location = new System.Drawing.Point(7, 24);
            this.txtPreview.Multiline = true;
            this.txtPreview.Name = "txtPreview";
            this.txtPreview.ReadOnly = true;
            this.txtPreview.Size = new System.Drawing.Size(210, 270);
            this.txtPreview.TabIndex = 0;
            this.txtPreview.WordWrap = false;

            this.numPosition.Enabled = false;
            this.numPosition.Location = new System.Drawing.Point(120, 76);
            this.numPosition.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numPosition.Name = "numPosition";
            this.numPosition.Size = new System.Drawing.Size(71, 21);
            this.numPosition.TabIndex = 5;
            this.numPosition.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.numPosition.ValueChanged += new System.EventHandler(this.numPosition_ValueChanged_1);
            //
            // FrmTextAdd
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(455, 365);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.gbResultPreview);
            this.Controls.Add(this.gbAddPosition);
            this.Controls.Add(this.gbNewText);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmTextAdd";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "警告";
            this.Load += new System.EventHandler(this.FrmTextAdd_Load);
            this.gbNewText.ResumeLayout(false);
            this.gbNewText.PerformLayout();
            this.gbAddPosition.ResumeLayout(false);
            this.gbAddPosition.PerformLayout();
            this.gbResultPreview.ResumeLayout(false);
            this.gbResultPreview.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numPosition)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
