/*
 * Puts form controls on the sheet, one for each cell in the current Excel selection, each sized to
 * its cell. InsertCheckBox and InsertOptionButton both go through InsertControls, which first asks
 * IsContinue to check the selection size.
 */
using System;
using Excel = Microsoft.Office.Interop.Excel;
using System.Windows.Forms;
using ValteTro.Tools;
using Microsoft.Office.Interop.Excel;

namespace DorreRen
{
    public class ClsInsertControl
    {
        /// <summary>
        /// Excel application passed in through the constructor; its Selection is read each time a
        /// control is inserted.
        /// </summary>
        Excel.Application App;

        public ClsInsertControl(Excel.Application application)
        {
            App = application;
        }

        #region 公共性方法

        /// <summary>
        /// Limits the selection size. Up to 1000 cells passes, 1001 to 2000 asks the user (for
        /// example, 1500 cells shows a Yes/No prompt), and more than 2000 is refused. If Count
        /// throws, as a null range does, the user is told to select cells first and false is
        /// returned.
        /// </summary>
        private bool IsContinue(Excel.Range rng)
        {
            //原设计的拓展性不够，无法插入过多的控件，所以需要进行判断
            try
            {
                if (rng.Count > 1000 && rng.Count <= 2000)
                {
                    if (MessageBox.Show("您选择的范围比较大（超过1000个），会降低程序的速度，建议缩小范围。\n\n确定要继续操作吗？", "ValteTro 提示", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else if (rng.Count > 2000)
                {
                    MessageBox.Show("数量大于2000，程序无法正常运行。建议缩小范围。", "ValteTro 提示");
                    return false;
                }
                else
                {
                    return true;
                }
            }
            catch
            {
                MessageBox.Show("请先选择要插入控件的单元格！", "ValteTro 提示");
                return false;
            }

        }

        #endregion

        #region 插入控件

        /// <summary>
        /// 在选中的每个单元格中插入复选框
        /// </summary>
        public void InsertCheckBox()
        {
            InsertControls(XlFormControl.xlCheckBox);
        }

        /// <summary>
        /// 在选中的每个单元格中插入单选按钮
        /// </summary>
        public void InsertOptionButton()
        {
            InsertControls(XlFormControl.xlOptionButton);
        }

        /// <summary>
        /// Adds one form control of the given type over each cell of the selection, on the
        /// selection's own worksheet.
        /// </summary>
        private void InsertControls(XlFormControl type)
        {
            // The as-cast gives null when the selection is not a range, such as a chart or shape.
            // IsContinue then rejects it through its catch before rng is used here.
            Excel.Range rng = App.Selection as Excel.Range;
            if (!IsContinue(rng))
            {
                return;
            }
            Excel.Worksheet sheet = rng.Worksheet;
            foreach (Excel.Range cell in rng)
            {
                // Position and size are cut to whole numbers, so a cell with Left 48.75 and Height
                // 14.25 gets a control at 48 with height 14. Controls therefore can sit slightly
                // inside the cell edges.
                sheet.Shapes.AddFormControl(type, (int)cell.Left, (int)cell.Top, (int)cell.Width, (int)cell.Height);
            }
        }

        #endregion
    }
}
