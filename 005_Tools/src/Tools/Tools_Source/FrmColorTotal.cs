using System;
using System.Windows.Forms;
using Microsoft.Office.Interop.Excel;

namespace Tools
{
    public partial class FrmColorTotal : Form
    {
        private DelegateTotalColor delegateColor;
        private Microsoft.Office.Interop.Excel.Application application;

        public static FrmColorTotal _instance;

        public FrmColorTotal(Microsoft.Office.Interop.Excel.Application application, DelegateTotalColor delegateColor)
        {
            InitializeComponent();

            this.application = application;
            this.delegateColor = delegateColor;

            _instance = this;
        }

        private void btn_Cancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void FrmColorTotal_FormClosing(object sender, FormClosingEventArgs e)
        {
            _instance = null;
        }
    }
}
