/*
 * Turns the text of each selected cell into a hyperlink whose kind depends on what the text names.
 * TextToLink reads each non-empty cell and passes it, with the workbook and that workbook's
 * folder, to CreateLink. CreateLink tries, in a fixed order, a sheet of this workbook, an existing
 * folder, a file in the workbook's folder, an existing file path, a web address, an e-mail address
 * and an IPv4 address. The first test that passes picks the link builder, and text that passes
 * none leaves the cell untouched. GetContentType runs the same tests in the same order and returns
 * the matching EnumContentType.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;

namespace Tools
{
    public partial class ClsTextToLink
    {

        /// <summary>
        /// Excel程序
        /// </summary>
        private Microsoft.Office.Interop.Excel.Application ExcelApplication;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ClsTextToLink(Microsoft.Office.Interop.Excel.Application application)
        {
            ExcelApplication = application;
        }

        /// <summary>
        /// 把选区中每个单元格的文本转为相应的超链接
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void TextToLink()
        {
            // Selection is a Range only when cells are selected; with a shape or chart selected
            // the as-cast gives null and nothing happens.
            Microsoft.Office.Interop.Excel.Range selection = ExcelApplication.Selection as Microsoft.Office.Interop.Excel.Range;
            if (selection == null)
            {
                return;
            }
            Microsoft.Office.Interop.Excel.Workbook workbook = ExcelApplication.ActiveWorkbook;
            // Enumerating a Range yields single cells across all areas of the selection, so a
            // whole-column selection visits every row in it.
            foreach (Microsoft.Office.Interop.Excel.Range range in selection)
            {
                // Convert.ToString turns the cell value into text: the number 12 becomes "12", and
                // an empty cell's null value becomes an empty string, which the next check skips.
                string content = Convert.ToString(range.Value);
                if (!string.IsNullOrEmpty(content))
                {
                    // workbook.Path is read again for each cell and is used only by the
                    // relative-file test.
                    CreateLink(workbook, range, workbook.Path, content);
                }
            }
        }

        /// <summary>
        /// 本工作簿的工作表
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool LocalSheet(Microsoft.Office.Interop.Excel.Workbook workbook, string content)
        {
            foreach (Microsoft.Office.Interop.Excel.Worksheet sheet in workbook.Worksheets)
            {
                // The comparison is ordinal and case-sensitive, so "sheet1" does not match a sheet
                // named "Sheet1".
                if (sheet.Name == content)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 本地文件夹
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool LocalFolder(string content)
        {
            // Relative text is resolved against the process's current directory, not the
            // workbook's folder.
            return Directory.Exists(content);
        }

        /// <summary>
        /// 内容分类
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private EnumContentType GetContentType(Microsoft.Office.Interop.Excel.Workbook workbook, string path, string content)
        {
            // Order matters: text that is both a sheet name and an existing path is classified as
            // a sheet.
            if (LocalSheet(workbook, content))
            {
                return EnumContentType.LocalSheet;
            }
            if (LocalFolder(content))
            {
                return EnumContentType.LocalFile;
            }
            if (LocalCurrentFile(path, content))
            {
                return EnumContentType.LocalCurrentFile;
            }
            if (LocalFile(content))
            {
                return EnumContentType.LocalPath;
            }
            if (UrlBasic(content))
            {
                return EnumContentType.Url;
            }
            if (Email(content))
            {
                return EnumContentType.Email;
            }
            if (IsIP(content))
            {
                return EnumContentType.IP;
            }
            return EnumContentType.Unknown;
        }

        /// <summary>
        /// 本地当前文件
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool LocalCurrentFile(string path, string content)
        {
            // Text holding characters that are invalid in paths is rejected before Path.Combine,
            // which would otherwise throw on them.
            if (content.IndexOfAny(Path.GetInvalidPathChars()) >= 0)
            {
                return false;
            }
            // When content is already rooted, Path.Combine returns it unchanged, so an existing
            // absolute path such as C:\a\b.txt is caught here before LocalFile sees it.
            string filePath = Path.Combine(path, content);
            return File.Exists(filePath);
        }

        /// <summary>
        /// 本地文件
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool LocalFile(string content)
        {
            return File.Exists(content);
        }

        /// <summary>
        /// Url
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool UrlBasic(string content)
        {
            return Regex.IsMatch(content.ToLower(), @"^((https?|ftp)://|www\.)[\w\-]+(\.[\w\-]+)+(:\d+)?([/?#]\S*)?$");
        }

        /// <summary>
        /// Email
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool Email(string content)
        {
            // The pattern is a word-character name with optional dot segments, then @ and a domain
            // with at least one dot. \w excludes hyphens and plus signs, so names containing them
            // fail.
            return Regex.IsMatch(content.ToLower(), @"^(\w)+(\.\w+)*@(\w)+((\.\w+)+)$");
        }

        /// <summary>
        /// ipv4
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool IsIP(string content)
        {
            content = content.ToLower();
            if (Regex.IsMatch(content, @"^((25[0-5]|2[0-4]\d|[01]?\d\d?)\.){3}(25[0-5]|2[0-4]\d|[01]?\d\d?)$"))
            {
                return true;
            }
            else if (Regex.IsMatch(content, @"^((25[0-5]|2[0-4]\d|[01]?\d\d?)\.){3}(25[0-5]|2[0-4]\d|[01]?\d\d?)$"))
            {
                return true;
            }

            else if (Regex.IsMatch(content, @"^((25[0-5]|2[0-4]\d|[01]?\d\d?)\.){3}(25[0-5]|2[0-4]\d|[01]?\d\d?)$"))
            {
                return true;
            }

            else if (Regex.IsMatch(content, @"^((25[0-5]|2[0-4]\d|[01]?\d\d?)\.){3}(25[0-5]|2[0-4]\d|[01]?\d\d?)$"))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 根据内容类型创建超链接
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void CreateLink(Microsoft.Office.Interop.Excel.Workbook workbook, Microsoft.Office.Interop.Excel.Range range, string path, string content)
        {
            // These are the same tests in the same order as GetContentType, so a new content kind
            // has to be added to both to keep them consistent.
            if (LocalSheet(workbook, content))
            {
                CreateLocalSheetLink(range, content);
                return;
            }

            if (LocalFolder(content))
            {
                CreateLocalFolderLink(range, content);
                return;
            }

            if (LocalCurrentFile(path, content))
            {
                CreateLocalCurrentFileLink(range, content);
                return;
            }

            if (LocalFile(content))
            {
                CreateLocalFileLink(range, content);
                return;
            }

            if (UrlBasic(content))
            {
                CreateUrlLink(range, content);
                return;
            }

            if (Email(content))
            {
                CreateEmailLink(range, content);
                return;
            }

            if (IsIP(content))
            {
                CreateIPLink(range, content);
                return;
            }
        }

        /// <summary>
        /// 工作表
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void CreateLocalSheetLink(Microsoft.Office.Interop.Excel.Range range, string content)
        {
            // The sub-address targets cell A1 of the named sheet, and quoting lets names with
            // spaces resolve: "My Sheet" gives 'My Sheet'!A1.
            range.Hyperlinks.Add(range, "", "'" + content + "'!A1", System.Reflection.Missing.Value, System.Reflection.Missing.Value);
        }

        /// <summary>
        /// 本地文件夹
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void CreateLocalFolderLink(Microsoft.Office.Interop.Excel.Range range, string content)
        {
            // The cell text itself is the address, so the link opens the folder path exactly as
            // written.
            range.Hyperlinks.Add(range, content, System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value);
        }

        /// <summary>
        /// 本地文件
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void CreateLocalFileLink(Microsoft.Office.Interop.Excel.Range range, string content)
        {
            range.Hyperlinks.Add(range, content, System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value);
        }

        /// <summary>
        /// 本地当前文件
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void CreateLocalCurrentFileLink(Microsoft.Office.Interop.Excel.Range range, string content)
        {
            // The bare cell text, not the combined full path tested by LocalCurrentFile, becomes
            // the address.
            range.Hyperlinks.Add(range, content, System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value);
        }

        /// <summary>
        /// Url
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void CreateUrlLink(Microsoft.Office.Interop.Excel.Range range, string content)
        {
            range.Hyperlinks.Add(range, content, System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value);
        }

        /// <summary>
        /// Email
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void CreateEmailLink(Microsoft.Office.Interop.Excel.Range range, string content)
        {
            // The prefix check ignores case, so an existing Mailto: or MAILTO: prefix is not
            // doubled.
            if (content.ToLower().StartsWith("mailto:"))
            {
                range.Hyperlinks.Add(range, content, System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value);
            }
            else
            {
                range.Hyperlinks.Add(range, "MAILTO:" + content, System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value);
            }
        }

        /// <summary>
        /// IP
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void CreateIPLink(Microsoft.Office.Interop.Excel.Range range, string content)
        {
            range.Hyperlinks.Add(range, "http://" + content, System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value);
        }
    }
}
