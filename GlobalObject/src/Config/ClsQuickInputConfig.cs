/*
 * Stores quick-input settings as one INI section per entry, named by a numeric id, each holding
 * the workbook, data range and three display flags. Entries are read back as ListView rows whose
 * first column is the id and whose second is the workbook name, which is what the per-workbook
 * filter matches. Each change loads the whole file, edits the dictionary and saves it back.
 */
namespace Config
{
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    /// <summary>
    /// 快捷录入的各工作簿设置（QuickInput.ini，每项一节，节名为编号）
    /// </summary>
    public class ClsQuickInputConfig : ClsBaseConfig
    {
        private const string KeyWorkbook = "工作簿";
        private const string KeyDataRange = "数据源";
        private const string KeyShowAll = "显示快捷录入选项";
        private const string KeyShowTemplate = "显示模板";
        private const string KeyShowImport = "显示数据";

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ClsQuickInputConfig(string path) : base(Path.Combine(path, "QuickInput.ini"))
        {
        }

        /// <summary>
        /// 全部设置：编号、工作簿、数据源、显示快捷录入选项、显示模板、显示数据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ListViewItem[] GetItems()
        {
            // The indexers throw KeyNotFoundException if any section lacks one of the five keys,
            // so one incomplete entry makes the whole call fail.
            return this.Load().Select(section => new ListViewItem(new string[]
            {
                section.Key, section.Value[KeyWorkbook], section.Value[KeyDataRange], section.Value[KeyShowAll], section.Value[KeyShowTemplate], section.Value[KeyShowImport]
            })).ToArray();
        }

        /// <summary>
        /// 某个工作簿的设置
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ListViewItem[] GetItems(string strWorkbookName)
        {
            // Exact, case-sensitive comparison against the workbook column.
            return this.GetItems().Where(item => item.SubItems[1].Text == strWorkbookName).ToArray();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool AddItem(string strWorkbookName, string strDataRange, bool blnShowAll, bool blnShowTemplate, bool blnShowImport)
        {
            Dictionary<string, Dictionary<string, string>> sections = this.Load();
            // The new id is one more than the largest existing section name: sections 1 and 3 give
            // 4, and an empty file gives 1. Any non-numeric section name makes int.Parse throw.
            int id = sections.Keys.Select(int.Parse).DefaultIfEmpty(0).Max() + 1;
            // Flags are written with bool.ToString as 'True' or 'False', which the bool rule in
            // ReadConfig also accepts.
            sections[id.ToString()] = new Dictionary<string, string>
            {
                { KeyWorkbook, strWorkbookName },
                { KeyDataRange, strDataRange },
                { KeyShowAll, blnShowAll.ToString() },
                { KeyShowTemplate, blnShowTemplate.ToString() },
                { KeyShowImport, blnShowImport.ToString() }
            };
            this.Save(sections);
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool DelItem(int id)
        {
            Dictionary<string, Dictionary<string, string>> sections = this.Load();
            // An unknown id returns false without rewriting the file.
            if (!sections.Remove(id.ToString()))
            {
                return false;
            }
            this.Save(sections);
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool DeleteAllItem()
        {
            this.Save(new Dictionary<string, Dictionary<string, string>>());
            return true;
        }
    }
}
