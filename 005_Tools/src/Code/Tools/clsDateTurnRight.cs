using Microsoft.Office.Interop.Excel;
using DorreRen;

namespace Tools
{
    public partial class ClsDateTurnRight
    {
        private Application xlApp;

        public ClsDateTurnRight(Application application)
        {
            xlApp = application;
        }
        public void DateTurnRight()
        {
            DelegateDateTurnRight fun = DateTime_Trun_Right;
            FrmDateTurnRight frm = new FrmDateTurnRight(xlApp,fun);
            ClsWinWrap wrap=new ClsWinWrap(xlApp.Hwnd);
            wrap.Show (frm);
        }
    }
}
