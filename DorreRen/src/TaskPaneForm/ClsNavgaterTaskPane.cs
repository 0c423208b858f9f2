/*
 * Finds the add-in's custom task pane titled "Navgater窗格" whose host Excel window caption equals
 * the given string, returning null when none matches.
 */
using Microsoft.Office.Tools;
using DorreRen;
using Excel = Microsoft.Office.Interop.Excel;

namespace DorreRen.TaskPaneForm
{
    class ClsNavgaterTaskPane
    {
        

        /// <summary>
        /// 找到当前工作薄下开启的自定义窗格元素里工作表名称和此索引一样的自定义窗格
        /// </summary>
        /// <param Name="strCaption">自定义窗格元素中的表索引值</param>
        /// <returns>找到且不为NULL则返回自定义窗格元素，否则返回NULL</returns>
        public static CustomTaskPane GetCTP(string strCaption)
        {
            try
            {
                // The first matching pane in collection order is returned, so duplicates after it
                // are ignored.
                foreach (CustomTaskPane pane1 in Globals.ThisAddIn.CustomTaskPanes)
                {
                    //判断是否为当前自定义窗格
                    if (pane1.Title == "Navgater窗格")
                    {
                        // A Window that is not an Excel.Window becomes null here, and reading
                        // Caption then throws into the catch below.
                        if ((pane1.Window as Excel.Window).Caption == strCaption)
                        {
                            return pane1;
                        }
                    }
                }
                return null;
            }
            catch
            {
                // Any exception also yields null, so callers see a failure the same as "not
                // found".
                return null;
            }
        }

        
    }
}
