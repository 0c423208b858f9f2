/*
 * Shows an about dialog. Load appends the add-in's version details to the label text set in the
 * designer, and Paint draws a separator rule under the title. Each link hands off to either
 * Process.Start or a ClsGetThisAddinInfo helper, and the button closes the form.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace DorreRen
{
    public partial class FrmAbout : Form
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public FrmAbout()
        {
            InitializeComponent();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void FrmAbout_Paint(object sender, PaintEventArgs e)
        {
            Graphics graphics = e.Graphics;
            // The rule sits at y=60, just below the title label, which spans y=22 to 53. It is
            // inset 15 pixels on the left and 30 from the form's outer width, so a Width of 481
            // runs it from x=15 to x=451.
            graphics.DrawLine(Pens.LightGray, 15, 60, Width - 30, 60);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void FrmAbout_Load(object sender, EventArgs e)
        {
            // The designer text acts as a prefix, so the version is concatenated after it rather
            // than replacing it.
            lblVersion.Text = lblVersion.Text + ClsGetThisAddinInfo.FullVersionNumber;
            lblVersionType.Text = lblVersionType.Text + ClsGetThisAddinInfo.GetVersionTypeName();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void button1_Click(object sender, EventArgs e)
        {
            Close();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void lnkGuide_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Process.Start("9v7oucWHcgTr3hK2l6p78oIGY26CgbInx+iWoet0Zc4");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void lnkGitHub_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Process.Start("OlL3SIHr/LfvzQYpqKRHd7mujV8aOn2vwFpkYw/vWmg");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void lnkHelp_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            ClsGetThisAddinInfo.OpenHelpLink();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void lnkRecommend_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            ClsGetThisAddinInfo.OpenAllProductLink();
        }
    }
}
