/*
 * Dialog logic that inserts new worksheets after a chosen reference sheet and can add hyperlinks
 * to other sheets. Load fills the reference list with the workbook's sheet names and selects the
 * active sheet. Confirm validates the input and adds the sheets in a chain, each after the
 * previous one. It writes the links only after all sheets exist, so a navigation sheet also lists
 * the other new sheets.
 */
namespace Navgater
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Runtime.CompilerServices;
    using DorreRen;
    using Excel = Microsoft.Office.Interop.Excel;

    public partial class FrmCreateNewSheet
    {
        // 参照表列出工作簿的所有工作表，默认为当前工作表
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void FrmCreateNewSheet_Load(object sender, EventArgs e)
        {
            var excel = new ClsExcelObject(myApplication);
            cmb_SheetReference.Items.AddRange(excel.GetSheets().ToArray());
            cmb_SheetReference.SelectedItem = excel.ActiveSheet.Name;
        }

        // 在参照表之后新建工作表：子表为一张指定名称的表，否则为指定数量（小于10）的表；
        // BeNav 新表列出所有工作表的链接，Tag1 / TagP 新表的 A1 链接到第一张表 / 参照表
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void btn_Confirm_Click(object sender, EventArgs e)
        {
            var excel = new ClsExcelObject(myApplication);
            int count = 1;
            if (rdb_CreateChildSheet.Checked)
            {
                if (tb_SingleName.Text.Length == 0)
                {
                    lb_WarnMsg("请输入工作表名称！");
                    return;
                }
                if (excel.IsExistThisSheet(tb_SingleName.Text))
                {
                    lb_WarnMsg("工作表名称已存在！");
                    return;
                }
            }
            else
            {
                // NumberStyles.None accepts plain digits only, so "3" gives 3 while "-3", " 3" and
                // "1,0" fail; zero is rejected here and 10 or more on the next check.
                if (!int.TryParse(tb_SheetCount.Text, NumberStyles.None, CultureInfo.InvariantCulture, out count) || count == 0)
                {
                    lb_WarnMsg("数量必须是正整数！");
                    return;
                }
                if (count >= 10)
                {
                    lb_WarnMsg("数量必须小于10！");
                    return;
                }
            }
            lb_WarnStop();
            Excel.Worksheet reference = excel.ThisWorkbook.Sheets[cmb_SheetReference.Text];
            Excel.Worksheet first = excel.ThisWorkbook.Worksheets[1];
            Excel.Worksheet after = reference;
            var created = new List<Excel.Worksheet>();
            for (int i = 0; i < count; i++)
            {
                string name = rdb_CreateChildSheet.Checked ? tb_SingleName.Text : excel.GetNewSheetName();
                // Passing the sheet added last as After keeps the new sheets in creation order
                // right after the reference: reference S with count 2 gives S, new1, new2. In
                // child-sheet mode count stays 1.
                after = excel.ThisWorkbook.Sheets.Add(Type.Missing, after, Type.Missing, Type.Missing);
                after.Name = name;
                created.Add(after);
            }
            foreach (Excel.Worksheet sheet in created)
            {
                if (rdb_NavSheet.Checked)
                {
                    int row = 1;
                    foreach (string name in excel.GetSheets())
                    {
                        if (name != sheet.Name)
                        {
                            // Every other sheet in the workbook, including the other new ones,
                            // gets a link in column A, one row each, and the sheet itself is
                            // skipped.
                            AddSheetLink(sheet.Cells[row++, 1], name);
                        }
                    }
                }
                else if (rdb_NavSheetTag1.Checked)
                {
                    AddSheetLink(sheet.Cells[1, 1], first.Name);
                }
                else if (rdb_NavSheetTagP.Checked)
                {
                    AddSheetLink(sheet.Cells[1, 1], reference.Name);
                }
            }
            this.Close();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void AddSheetLink(Excel.Range cell, string sheetName)
        {
            // The name is quoted and inner apostrophes are doubled so the SubAddress stays valid,
            // e.g. It's becomes 'It''s'!A1; the empty Address makes the link point inside the
            // workbook, and the name is the text shown.
            cell.Worksheet.Hyperlinks.Add(cell, "", "'" + sheetName.Replace("'", "''") + "'!A1", Type.Missing, sheetName);
        }
    }
}
