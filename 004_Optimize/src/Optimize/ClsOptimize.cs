using Excel = Microsoft.Office.Interop.Excel;

namespace Optimize
{
    public class ClsOptimize
    {
        private Excel.Application Application;

        public ClsOptimize(Excel.Application application)
        {
            this.Application = application;
        }
    }
}
