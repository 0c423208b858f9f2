/*
 * Shows a dialog that previews deleting text from a list of lines: either every occurrence of a
 * typed string, or a count of characters at the front, at the end or from an index. Each control's
 * change handler copies the control's value into a property and then calls RefreshPreview.
 * RefreshPreview picks the plain or the formula-including list by IsIncludeFormula, runs
 * ApplyDelete on every line and shows the result in the read-only text box. The supplied lists
 * themselves are never edited. OK asks for a Yes/No confirmation first when formulas are included.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace Optimize
{
    public class FrmTextDel : System.Windows.Forms.Form
    {
        /// <summary>
        /// Lines shown when formulas are excluded. RefreshPreview reads this without a null check,
        /// so it must be set before the form loads or any option changes.
        /// </summary>
        private List<string> preview;
        public List<string> Preview
        {
            get
            {
                return preview;
            }

            set
            {
                preview = value;
            }
        }

        private List<string> previewIncludeFormula;
        public List<string> PreviewIncludeFormula
        {
            get
            {
                return previewIncludeFormula;
            }

            set
            {
                previewIncludeFormula = value;
            }
        }

        private bool isIncludeFormula;
        public bool IsIncludeFormula
        {
            get
            {
                return isIncludeFormula;
            }

            set
            {
                isIncludeFormula = value;
            }
        }

        private EnumTextDelType textDelType;
        public EnumTextDelType TextDelType
        {
            get
            {
                return textDelType;
            }

            set
            {
                textDelType = value;
            }
        }

        private int deleteLength;
        public int DeleteLength
        {
            get
            {
                return deleteLength;
            }

            set
            {
                deleteLength = value;
            }
        }

        private int position;
        public int Position
        {
            get
            {
                return position;
            }

            set
            {
                position = value;
            }
        }

        private string deleteText;
        public string DeleteText
        {
            get
            {
                return deleteText;
            }

            set
            {
                deleteText = value;
            }
        }

        /// <summary>
        /// These defaults match the initial value of 1 in both numeric boxes and the empty search
        /// box, because the change handlers do not run for those initial values.
        /// </summary>
        public FrmTextDel()
        {
            deleteLength = 1;
            position = 1;
            deleteText = "";
            InitializeComponent();
        }

        public FrmTextDel(List<string> lstPreview, List<string> lstPreviewIncludeFormula)
        {
            deleteLength = 1;
            position = 1;
            deleteText = "";
            InitializeComponent();
            Preview = lstPreview;
            PreviewIncludeFormula = lstPreviewIncludeFormula;
        }

        private void FrmTextDel_Load(object sender, EventArgs e)
        {
            RefreshPreview();
        }

        /// <summary>
        /// CheckedChanged fires for both the button gaining the check and the one losing it, so
        /// groupBox1 follows either way. The Front, Last and Position buttons keep their state
        /// while the group is disabled. Their own handlers do not fire again on return, so their
        /// choice is read back here.
        /// </summary>
        private void rbDeletePosition_CheckedChanged(object sender, EventArgs e)
        {
            groupBox1.Enabled = rbDeletePosition.Checked;
            if (rbDeletePosition.Checked)
            {
                if (rbFront.Checked)
                    TextDelType = EnumTextDelType.Front;
                if (rbLast.Checked)
                    TextDelType = EnumTextDelType.Last;
                if (rbPosition.Checked)
                    TextDelType = EnumTextDelType.Position;
                RefreshPreview();
            }
        }

        private void rbIsByText_CheckedChanged(object sender, EventArgs e)
        {
            groupBox2.Enabled = rbIsByText.Checked;
            if (rbIsByText.Checked)
            {
                TextDelType = EnumTextDelType.ByText;
                RefreshPreview();
            }
        }

        /// <summary>
        /// Select builds a new list instead of editing the source, so every refresh starts again
        /// from the unedited lines.
        /// </summary>
        private void RefreshPreview()
        {
            List<string> lines;
            if (IsIncludeFormula)
                lines = PreviewIncludeFormula;
            else
                lines = Preview;
            lines = lines.Select ((string line)=> ApplyDelete (line)).ToList ();
            textBox1.Lines = lines.ToArray();
        }

        internal string ApplyDelete(string text)
        {
            // Empty lines skip the switch. A null line would throw here on Length, so the lists
            // must not contain nulls.
            if (text.Length == 0)
                return "";
            switch (TextDelType)
            {
                case EnumTextDelType.ByText:
                    // String.Replace throws on an empty search string, so an empty box leaves the
                    // line unchanged. Every occurrence is removed: "a-b-c" with "-" gives "abc".
                    if (DeleteText.Length > 0)
                        text = text.Replace(DeleteText, "");
                    break;
                case EnumTextDelType.Front:
                    // Drops the first DeleteLength characters, clamped to the line length:
                    // "abcdef" with 2 gives "cdef", and "ab" with 5 gives "".
                    text = text.Substring(text.Length > DeleteLength ? DeleteLength : text.Length);
                    break;
                case EnumTextDelType.Last:
                    // Keeps all but the last DeleteLength characters, and gives "" when the line
                    // is not longer than DeleteLength: "abcdef" with 2 gives "abcd".
                    text = text.Substring(0, text.Length > DeleteLength ? text.Length - DeleteLength : 0);
                    break;
                case EnumTextDelType.Position:
                    // Position serves as a zero-based index clamped to the length, and the count
                    // is clamped so Remove stays in range. "abcdef" with Position 1 and length 2
                    // gives "adef". Position 6 gives start 6 and count 0, leaving the line
                    // unchanged.
                    int start = text.Length > Position ? Position : text.Length;
                    text = text.Remove(start, DeleteLength + start > text.Length ? text.Length - start : DeleteLength);
                    break;
            }
            return text;
        }

        private void numDeleteLength_ValueChanged(object sender, EventArgs e)
        {
            // The box's minimum is 1, so the cast always yields at least 1.
            DeleteLength = (int)numDeleteLength.Value;
            RefreshPreview();
        }

        private void numPosition_ValueChanged(object sender, EventArgs e)
        {
            Position = (int)numPosition.Value;
            RefreshPreview();
        }

        private void txtByText_TextChanged(object sender, EventArgs e)
        {
            DeleteText = txtByText.Text;
            RefreshPreview();
        }

        private void rbFront_CheckedChanged(object sender, EventArgs e)
        {
            if (rbFront.Checked)
            {
                TextDelType = EnumTextDelType.Front;
                RefreshPreview();
            }
        }

        private void rbLast_CheckedChanged(object sender, EventArgs e)
        {
            if (rbLast.Checked)
            {
                TextDelType = EnumTextDelType.Last;
                RefreshPreview();
            }
        }

        private void rbPosition_CheckedChanged(object sender, EventArgs e)
        {
            // The index box is usable only in Position mode, while DeleteLength is shared by
            // Front, Last and Position.
            numPosition.Enabled = rbPosition.Checked;
            if (rbPosition.Checked)
            {
                TextDelType = EnumTextDelType.Position;
                RefreshPreview();
            }
        }

        private void cbIsIncludeFormula_CheckedChanged(object sender, EventArgs e)
        {
            IsIncludeFormula = cbIsIncludeFormula.Checked;
            RefreshPreview();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = System.Windows.Forms.DialogResult.Cancel;
            Close();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Only the formula-including choice asks for confirmation. Answering No returns
            // without setting DialogResult, so the dialog stays open.
            if (IsIncludeFormula)
            {
                System.Windows.Forms.DialogResult result = System.Windows.Forms.MessageBox.Show(StringTable.Get(11416), StringTable.Get(11476), System.Windows.Forms.MessageBoxButtons.YesNo);
                if (result == System.Windows.Forms.DialogResult.No)
                    return;
            }
            DialogResult = System.Windows.Forms.DialogResult.OK;
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.TextBox txtByText;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.NumericUpDown numDeleteLength;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.NumericUpDown numPosition;
        private System.Windows.Forms.RadioButton rbPosition;
        private System.Windows.Forms.RadioButton rbLast;
        private System.Windows.Forms.RadioButton rbFront;
        private System.Windows.Forms.CheckBox cbIsIncludeFormula;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.RadioButton rbDeletePosition;
        private System.Windows.Forms.RadioButton rbIsByText;
        /// <summary>
        /// Each control's initial Checked or Value is set before its handler is attached, so no
        /// RefreshPreview runs here while the preview lists are still unset.
        /// </summary>
        private void InitializeComponent()
        {
            groupBox2 = new System.Windows.Forms.GroupBox();
            txtByText = new System.Windows.Forms.TextBox();
            groupBox4 = new System.Windows.Forms.GroupBox();
            textBox1 = new System.Windows.Forms.TextBox();
            btnCancel = new System.Windows.Forms.Button();
            btnOK = new System.Windows.Forms.Button();
            groupBox1 = new System.Windows.Forms.GroupBox();
            numDeleteLength = new System.Windows.Forms.NumericUpDown();
            label1 = new System.Windows.Forms.Label();
            numPosition = new System.Windows.Forms.NumericUpDown();
            rbPosition = new System.Windows.Forms.RadioButton();
            rbLast = new System.Windows.Forms.RadioButton();
            rbFront = new System.Windows.Forms.RadioButton();
            cbIsIncludeFormula = new System.Windows.Forms.CheckBox();
            groupBox3 = new System.Windows.Forms.GroupBox();
            rbDeletePosition = new System.Windows.Forms.RadioButton();
            rbIsByText = new System.Windows.Forms.RadioButton();
            groupBox2.SuspendLayout();
            groupBox4.SuspendLayout();
            groupBox1.SuspendLayout();
((System.ComponentModel.ISupportInitialize)(numDeleteLength)).BeginInit();
((System.ComponentModel.ISupportInitialize)(numPosition)).BeginInit();
            groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox2
            // 
            groupBox2.Controls.Add(txtByText);
            groupBox2.Location = new System.Drawing.Point(12, 105);
            groupBox2.Name = StringTable.Get(11058);
            groupBox2.Size = new System.Drawing.Size(200, 62);
            groupBox2.TabIndex = 1;
            groupBox2.TabStop = false;
            groupBox2.Text = StringTable.Get(11490);
            // 
            // txtByText
            // 
            txtByText.Location = new System.Drawing.Point(7, 24);
            txtByText.Name = StringTable.Get(11134);
            txtByText.Size = new System.Drawing.Size(187, 21);
            txtByText.TabIndex = 0;
            txtByText.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            txtByText.TextChanged += new System.EventHandler(txtByText_TextChanged);
            // 
            // groupBox4
            // 
            groupBox4.Controls.Add(textBox1);
            groupBox4.Location = new System.Drawing.Point(220, 12);
            groupBox4.Name = StringTable.Get(6426);
            groupBox4.Size = new System.Drawing.Size(223, 306);
            groupBox4.TabIndex = 3;
            groupBox4.TabStop = false;
            groupBox4.Text = StringTable.Get(10864);
            // 
            // textBox1
            // 
            textBox1.BackColor = System.Drawing.Color.White;
            textBox1.Location = new System.Drawing.Point(7, 24);
            textBox1.Multiline = true;
            textBox1.Name = StringTable.Get(10884);
            textBox1.ReadOnly = true;
            textBox1.Size = new System.Drawing.Size(210, 270);
            textBox1.TabIndex = 0;
            textBox1.WordWrap = false;
            // 
            // btnCancel
            // 
            btnCancel.Location = new System.Drawing.Point(362, 327);
            btnCancel.Name = StringTable.Get(6188);
            btnCancel.Size = new System.Drawing.Size(75, 26);
            btnCancel.TabIndex = 6;
            btnCancel.Text = StringTable.Get(6210);
            btnCancel.UseVisualStyleBackColor = true;
            btnCancel.Click += new System.EventHandler(btnCancel_Click);
            // 
            // btnOK
            // 
            btnOK.Location = new System.Drawing.Point(281, 327);
            btnOK.Name = StringTable.Get(6166);
            btnOK.Size = new System.Drawing.Size(75, 26);
            btnOK.TabIndex = 5;
            btnOK.Text = StringTable.Get(6180);
            btnOK.UseVisualStyleBackColor = true;
            btnOK.Click += new System.EventHandler(btnOK_Click);
            // 
            // groupBox1
            // 
            groupBox1.Controls.Add(numDeleteLength);
            groupBox1.Controls.Add(label1);
            groupBox1.Controls.Add(numPosition);
            groupBox1.Controls.Add(rbPosition);
            groupBox1.Controls.Add(rbLast);
            groupBox1.Controls.Add(rbFront);
            groupBox1.Enabled = false;
            groupBox1.Location = new System.Drawing.Point(12, 174);
            groupBox1.Name = StringTable.Get(11092);
            groupBox1.Size = new System.Drawing.Size(200, 144);
            groupBox1.TabIndex = 7;
            groupBox1.TabStop = false;
            groupBox1.Text = StringTable.Get(11514);
            // 
            // numDeleteLength
            // 
            numDeleteLength.Location = new System.Drawing.Point(44, 25);
            numDeleteLength.Minimum = new decimal(new int[]{
1,
0,
0,
0});
            numDeleteLength.Name = StringTable.Get(11538);
            numDeleteLength.Size = new System.Drawing.Size(147, 21);
            numDeleteLength.TabIndex = 7;
            numDeleteLength.Value = new decimal(new int[]{
1,
0,
0,
0});
            numDeleteLength.ValueChanged += new System.EventHandler(numDeleteLength_ValueChanged);
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(6, 27);
            label1.Name = StringTable.Get(11560);
            label1.Size = new System.Drawing.Size(29, 12);
            label1.TabIndex = 6;
            label1.Text = StringTable.Get(11582);
            // 
            // numPosition
            // 
            numPosition.Enabled = false;
            numPosition.Location = new System.Drawing.Point(108, 106);
            numPosition.Minimum = new decimal(new int[]{
1,
0,
0,
0});
            numPosition.Name = StringTable.Get(11370);
            numPosition.Size = new System.Drawing.Size(83, 21);
            numPosition.TabIndex = 5;
            numPosition.Value = new decimal(new int[]{
1,
0,
0,
0});
            numPosition.ValueChanged += new System.EventHandler(numPosition_ValueChanged);
            // 
            // rbPosition
            // 
            rbPosition.AutoSize = true;
            rbPosition.Location = new System.Drawing.Point(7, 106);
            rbPosition.Name = StringTable.Get(11218);
            rbPosition.Size = new System.Drawing.Size(95, 16);
            rbPosition.TabIndex = 2;
            rbPosition.Text = StringTable.Get(11590);
            rbPosition.UseVisualStyleBackColor = true;
            rbPosition.CheckedChanged += new System.EventHandler(rbPosition_CheckedChanged);
            // 
            // rbLast
            // 
            rbLast.AutoSize = true;
            rbLast.Location = new System.Drawing.Point(7, 83);
            rbLast.Name = StringTable.Get(11186);
            rbLast.Size = new System.Drawing.Size(83, 16);
            rbLast.TabIndex = 1;
            rbLast.Text = StringTable.Get(11606);
            rbLast.UseVisualStyleBackColor = true;
            rbLast.CheckedChanged += new System.EventHandler(rbLast_CheckedChanged);
            // 
            // rbFront
            // 
            rbFront.AutoSize = true;
            rbFront.Checked = true;
            rbFront.Location = new System.Drawing.Point(7, 60);
            rbFront.Name = StringTable.Get(11152);
            rbFront.Size = new System.Drawing.Size(83, 16);
            rbFront.TabIndex = 0;
            rbFront.TabStop = true;
            rbFront.Text = StringTable.Get(11620);
            rbFront.UseVisualStyleBackColor = true;
            rbFront.CheckedChanged += new System.EventHandler(rbFront_CheckedChanged);
            // 
            // cbIsIncludeFormula
            // 
            cbIsIncludeFormula.AutoSize = true;
            cbIsIncludeFormula.Location = new System.Drawing.Point(12, 333);
            cbIsIncludeFormula.Name = StringTable.Get(11320);
            cbIsIncludeFormula.Size = new System.Drawing.Size(156, 16);
            cbIsIncludeFormula.TabIndex = 4;
            cbIsIncludeFormula.Text = StringTable.Get(11634);
            cbIsIncludeFormula.UseVisualStyleBackColor = true;
            cbIsIncludeFormula.CheckedChanged += new System.EventHandler(cbIsIncludeFormula_CheckedChanged);
            // 
            // groupBox3
            // 
            groupBox3.Controls.Add(rbDeletePosition);
            groupBox3.Controls.Add(rbIsByText);
            groupBox3.Location = new System.Drawing.Point(12, 12);
            groupBox3.Name = StringTable.Get(6044);
            groupBox3.Size = new System.Drawing.Size(200, 87);
            groupBox3.TabIndex = 8;
            groupBox3.TabStop = false;
            groupBox3.Text = StringTable.Get(11660);
            // 
            // rbDeletePosition
            // 
            rbDeletePosition.AutoSize = true;
            rbDeletePosition.Location = new System.Drawing.Point(8, 49);
            rbDeletePosition.Name = StringTable.Get(11672);
            rbDeletePosition.Size = new System.Drawing.Size(137, 16);
            rbDeletePosition.TabIndex = 1;
            rbDeletePosition.Text = StringTable.Get(11514);
            rbDeletePosition.UseVisualStyleBackColor = true;
            rbDeletePosition.CheckedChanged += new System.EventHandler(rbDeletePosition_CheckedChanged);
            // 
            // rbIsByText
            // 
            rbIsByText.AutoSize = true;
            rbIsByText.Checked = true;
            rbIsByText.Location = new System.Drawing.Point(8, 27);
            rbIsByText.Name = StringTable.Get(11708);
            rbIsByText.Size = new System.Drawing.Size(137, 16);
            rbIsByText.TabIndex = 0;
            rbIsByText.TabStop = true;
            rbIsByText.Text = StringTable.Get(11490);
            rbIsByText.UseVisualStyleBackColor = true;
            rbIsByText.CheckedChanged += new System.EventHandler(rbIsByText_CheckedChanged);
            // 
            // FrmTextDel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(455, 365);
            this.Controls.Add(groupBox3);
            this.Controls.Add(groupBox1);
            this.Controls.Add(cbIsIncludeFormula);
            this.Controls.Add(btnCancel);
            this.Controls.Add(btnOK);
            this.Controls.Add(groupBox4);
            this.Controls.Add(groupBox2);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            this.Name = StringTable.Get(11736);
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = StringTable.Get(11476);
            this.Load += new System.EventHandler(FrmTextDel_Load);
            groupBox2.ResumeLayout(false);
            groupBox2.PerformLayout();
            groupBox4.ResumeLayout(false);
            groupBox4.PerformLayout();
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
((System.ComponentModel.ISupportInitialize)(numDeleteLength)).EndInit();
((System.ComponentModel.ISupportInitialize)(numPosition)).EndInit();
            groupBox3.ResumeLayout(false);
            groupBox3.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
