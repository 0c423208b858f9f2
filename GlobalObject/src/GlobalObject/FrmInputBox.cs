/*
 * Prompts for one line of text: a constructor fills the tip label, the caption and an optional
 * default, and each handler copies the outcome into Result before closing, so callers read Result
 * once the form has closed.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace DorreRen
{
    public partial class FrmInputBox : Form
    {
        /// <summary>
        /// Starts null, so closing through the title bar without a button or Enter leaves Result
        /// null rather than empty.
        /// </summary>
        private string result;

        public string Result
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return result;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                result = value;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public FrmInputBox(string strTip, string strCaption)
        {
            InitializeComponent();
            label1.Text = strTip;
            Text = strCaption;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public FrmInputBox(string strTip, string strCaption, string strDefualt)
        {
            InitializeComponent();
            label1.Text = strTip;
            textBox1.Text = strDefualt;
            Text = strCaption;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Cancel clears Result to an empty string so text typed before cancelling is not
            // returned.
            Result = "";
            DialogResult = DialogResult.Cancel;
            Close();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void btnOK_Click(object sender, EventArgs e)
        {
            Result = textBox1.Text;
            DialogResult = DialogResult.OK;
            Close();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void textBox1_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter ('\r') commits the text as OK does but leaves DialogResult unassigned, so only
            // Result carries the outcome.
            if (e.KeyChar == '\r')
            {
                Result = textBox1.Text;
                Close();
            }
        }
    }
}
