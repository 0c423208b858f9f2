/*
 * Reports the add-in's version, install and shared data folders, update status and license state,
 * and opens help pages and dialogs. The license state is found by hashing the hard disk number
 * into a 16-digit machine code, then checking the key and encoded check code stored in the current
 * user's registry against it. CheckKeyAndUpdate does the same checks on a key the user types,
 * showing a message for each failure, and only then writes the key, check code and time to the
 * registry through WriteDiskNumber. The update checks fetch a version string over HTTP through
 * ClsWebServer and compare it with an assembly version.
 */
namespace DorreRen
{
    using Microsoft.Office.Interop.Excel;
    using System;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Security.Cryptography;
    using System.Text;
    using System.Text.RegularExpressions;
    using System.Windows.Forms;

    public class ClsGetThisAddinInfo
    {
        public const string PublicFolderName = "ValteTro";
        public const string ThisAddinConfigFolder = "ExcelAddin";
        public const string LinkDownLoad = "http://open.valtetro.net/plugin/25-cn.html";
        public const string LinkReback = "http://www.valtetro.net/forum-387-1.html";
        public const string LinkHelp = "http://www.valtetro.net/t/exaddin/";
        public const string LinkVip = "http://www.valtetro.net/t/exaddin/index.html?WhyUpdateToVip.htm";
        public const string LinkValteTroQQ = "tencent://Message/?Uin=10000001&websiteName=q-zone.qq.com&Menu=yes";
        public const string LinkCompanyQQ = "http://wpa.b.qq.com/cgi/wpa.php?ln=1&key=YOUR_WPA_KEY";
        public const string LinkWebsite = "http://www.valtetro.net/";
        public const string LinkProduct = "http://www.valtetro.net/t/prod";
        public const string LinkCheckUpdate = "http://www.valtetro.net/Upd/exceladdin/NewVersion.txt";
        public const string LinkUpdateDetail = "http://www.valtetro.net/Upd/exceladdin/NewVersionDesc.txt";
        public const string LinkExcelVba = "http://www.valtetro.net/thread-118403-1-1.html";
        public const string LinkAccessUs = "http://www.valtetro.net/thread-117834-1-1.html";
        public const string LinkFlowChar = "http://open.valtetro.net/plat/24-cn.html";
        public const string UpdateExeName = "Update.exe";
        /// <summary>
        /// The Excel window handle taken from this is used only to parent the About and upgrade
        /// dialogs.
        /// </summary>
        private Microsoft.Office.Interop.Excel.Application excelApplication;

        public static string Path
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // This is the folder the add-in loaded from; CheckUpateVersion looks for the
                // updater program here.
                return AppDomain.CurrentDomain.BaseDirectory;
            }
        }

        public static string PublicPath
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                try
                {
                    // The result is the common Documents folder joined with the two folder
                    // constants, and it is created on first use.
                    string folder = Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments);
                    folder = System.IO.Path.Combine(folder, PublicFolderName, ThisAddinConfigFolder);
                    if (!Directory.Exists(folder))
                    {
                        Directory.CreateDirectory(folder);
                    }
                    return folder;
                }
                catch (Exception exception)
                {
                    // On any failure the user sees the error and gets an empty string, so callers
                    // that combine it with a file name end up with a relative path.
                    MessageBox.Show(exception.Message);
                    return "";
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ClsGetThisAddinInfo(Microsoft.Office.Interop.Excel.Application application)
        {
            this.excelApplication = application;
        }

        public static string VersionNumber
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // This uses the assembly that calls the getter and gives three parts, while
                // FullVersionNumber uses this assembly and gives four parts.
                Version version = Assembly.GetCallingAssembly().GetName().Version;
                return string.Format("{0}.{1}.{2}", version.Major, version.Minor, version.Build);
            }
        }

        public static string FullVersionNumber
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                Version version = Assembly.GetExecutingAssembly().GetName().Version;
                return string.Format("{0}.{1}.{2}.{3}", new object[] { version.Major, version.Minor, version.Build, version.Revision });
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool CheckCdKeyValid(string strMachineCode, string strCdKeyNumber, string strCheckCode)
        {
            try
            {
                // The key must be 29 characters, of which 25 are not dashes, so it holds exactly 4
                // dashes; the check code must be 5 characters.
                if (strCdKeyNumber.Length != 29)
                {
                    return false;
                }
                if (strCdKeyNumber.Replace("-", "").Length != 0x19)
                {
                    return false;
                }
                if (strCheckCode.Length != 5)
                {
                    return false;
                }
                // These 16 positions of the key hold the complemented machine-code digits, in this
                // order.
                string str = new string(new char[] { strCdKeyNumber[1], strCdKeyNumber[3], strCdKeyNumber[6], strCdKeyNumber[9], strCdKeyNumber[12], strCdKeyNumber[15], strCdKeyNumber[18], strCdKeyNumber[20], strCdKeyNumber[2], strCdKeyNumber[4], strCdKeyNumber[8], strCdKeyNumber[10], strCdKeyNumber[13], strCdKeyNumber[0x10], strCdKeyNumber[0x13], strCdKeyNumber[0x16] });
                // These 5 positions must spell the stored check code exactly.
                string str2 = new string(new char[] { strCdKeyNumber[0], strCdKeyNumber[7], strCdKeyNumber[14], strCdKeyNumber[0x15], strCdKeyNumber[0x1c] });
                // Position 27 holds the checksum letter.
                char ch = strCdKeyNumber[0x1b];
                string str3 = ch.ToString();
                if (str2 != strCheckCode)
                {
                    return false;
                }
                // Each hex digit d becomes 15 - d in upper case, so to match a machine code
                // starting "A3" the key digits must be "5C". A non-hex character throws, and the
                // catch below returns false.
                string strCdKeyNameNumber = new string(str.ToCharArray().Select<char, int>(x => 15 - int.Parse(x.ToString(), System.Globalization.NumberStyles.HexNumber)).ToArray<int>().Select<int, char>(x => Convert.ToString(x, 0x10)[0]).ToArray<char>()).ToUpper();
                if (strCdKeyNameNumber != strMachineCode)
                {
                    return false;
                }
                // The checksum adds the character codes of the 5-character check code and of the
                // first 8 machine-code characters, then maps the total onto A to Z. For example, a
                // total of 1000 gives 1000 % 26 = 12, and 65 + 12 = 77, which is 'M'.
                int num = str2.ToCharArray().Select<char, int>(x => x).Sum();
                int[] array = strCdKeyNameNumber.Substring(0, 8).ToCharArray().Select<char, int>(x => x).ToArray<int>();
                int num2 = array.Sum();
                return (((char) ((((num + num2) % 0x1a) + 0x41))).ToString() == str3);
            }
            catch
            {
                return false;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetMachineCode(string strDiskNumber)
        {
            try
            {
                // Encoding.Default is the system ANSI code page, so a disk number with non-ASCII
                // characters can hash differently under another code page. A null input throws,
                // and the method returns an empty string.
                byte[] bytes = Encoding.Default.GetBytes(strDiskNumber.Trim());
                MD5 md5 = new MD5CryptoServiceProvider();
                byte[] hash = md5.ComputeHash(bytes);
                // BitConverter gives 32 upper-case hex digits with dashes; once the dashes are
                // removed, the 16 characters starting at index 8 become the machine code.
                return BitConverter.ToString(hash).Replace("-", "").Substring(8, 16);
            }
            catch
            {
                return "";
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string GetUpdateTip()
        {
            ClsWebServer server = new ClsWebServer();
            // The response is expected to be a bare version string that the Version constructor
            // can parse.
            return server.GetHtml(LinkCheckUpdate);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool CheckHaveNewVersion()
        {
            try
            {
                string updateTip = GetUpdateTip();
                // A network failure, or text that is not a valid version, ends in the catch and
                // counts as no new version.
                Version version = new Version(updateTip);
                Version version2 = Assembly.GetExecutingAssembly().GetName().Version;
                return (version.CompareTo(version2) > 0);
            }
            catch
            {
                return false;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool CheckUpateVersion()
        {
            try
            {
                string updateTip = GetUpdateTip();
                Version version = new Version(updateTip);
                // Unlike CheckHaveNewVersion, this compares against the version of the assembly
                // that called this method.
                Version version2 = Assembly.GetCallingAssembly().GetName().Version;
                if (version.CompareTo(version2) > 0)
                {
                    ClsWebServer server = new ClsWebServer();
                    string detail;
                    // If the description cannot be fetched, the prompt is still shown with an
                    // empty description.
                    try
                    {
                        detail = server.GetHtml(LinkUpdateDetail);
                    }
                    catch
                    {
                        detail = "";
                    }
                    string message = string.Format("发现新版本：{0}\r\n\r\n{1}\r\n\r\n是否立即更新？", updateTip, detail);
                    if (MessageBox.Show(message, "检查更新", MessageBoxButtons.OKCancel) == DialogResult.OK)
                    {
                        try
                        {
                            // The updater is started from the add-in folder; true is returned only
                            // when the process starts.
                            Process.Start(System.IO.Path.Combine(Path, UpdateExeName));
                            return true;
                        }
                        catch (Exception exception)
                        {
                            MessageBox.Show(string.Format("启动更新程序失败：{0}", exception.Message), "错误");
                            return false;
                        }
                    }
                    return false;
                }
                MessageBox.Show("当前已是最新版本。", "检查更新");
                return false;
            }
            catch (Exception exception2)
            {
                MessageBox.Show(exception2.Message, "检查更新");
                return false;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool CheckKeyAndUpdate(string strMachineCode, string strPublicKey)
        {
            try
            {
                // This validates the same layout as CheckCdKeyValid, but explains each failure in
                // a message box.
                if (strPublicKey.Length != 0x1d)
                {
                    MessageBox.Show("Key 长度不对，请重新输入。", "激活提示");
                    return false;
                }
                if (strPublicKey.Replace("-", "").Length != 0x19)
                {
                    MessageBox.Show("Key 有效部分长度不对，请重新输入。", "激活提示");
                    return false;
                }
                string str = new string(new char[] { strPublicKey[1], strPublicKey[3], strPublicKey[6], strPublicKey[9], strPublicKey[12], strPublicKey[15], strPublicKey[18], strPublicKey[20], strPublicKey[2], strPublicKey[4], strPublicKey[8], strPublicKey[10], strPublicKey[13], strPublicKey[0x10], strPublicKey[0x13], strPublicKey[0x16] });
                string str2 = new string(new char[] { strPublicKey[0], strPublicKey[7], strPublicKey[14], strPublicKey[0x15], strPublicKey[0x1c] });
                char ch = strPublicKey[0x1b];
                string str3 = ch.ToString();
                // Removing every hex character must leave nothing, so the 16 machine-code
                // positions may hold only hex digits.
                if (Regex.Replace(str, @"[0-9a-fA-F]+", "").Length > 0)
                {
                    MessageBox.Show("通行证由分步构成。向软邦申请。", "激活提示");
                    return false;
                }
                // The checksum position must be an upper-case letter, because the computed
                // checksum is always in 'A' to 'Z'.
                if (Regex.Replace(str3, @"[A-Z]+", "").Length > 0)
                {
                    MessageBox.Show("通行证由分布构成，向软邦申请。", "激活提示");
                    return false;
                }
                string str4 = new string(str.ToCharArray().Select<char, int>(x => 15 - int.Parse(x.ToString(), System.Globalization.NumberStyles.HexNumber)).ToArray<int>().Select<int, char>(x => Convert.ToString(x, 0x10)[0]).ToArray<char>()).ToUpper();
                if (str4 != strMachineCode)
                {
                    MessageBox.Show("您的Key序列号不能适用于当前计算机，请确保您输入的是正版授权Key。", "激活提示");
                    return false;
                }
                int num = str2.ToCharArray().Select<char, int>(x => x).Sum();
                // strMachineCode equals str4 at this point, so this is the same checksum that
                // CheckCdKeyValid computes.
                int[] array = strMachineCode.Substring(0, 8).ToCharArray().Select<char, int>(x => x).ToArray<int>();
                int num2 = array.Sum();
                string str5 = ((char) ((((num + num2) % 0x1a) + 0x41))).ToString();
                if (str5 != str3)
                {
                    MessageBox.Show("您输入的Key序列号错误，请确保您输入的是正版授权Key。", "激活提示");
                    return false;
                }
                // The key is stored only after every check passes, and the 5 check-code characters
                // are saved as CODE.
                return WriteDiskNumber(strPublicKey, str2);
            }
            catch
            {
                // Any exception, such as an index or hex-parse error, ends up here as one general
                // message.
                MessageBox.Show("由于钥匙编码程序升级，您目前使用的钥匙编写器过期。" + "Sm大管家软件使用了新的钥匙生成器，以确保用户使用安全，识别到旧钥匙，将提示过期。" + "请向软帮申请新的钥匙编码程序（修改软注册信息）。我们提供终身免费更新。", "激活提示");
                return false;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool WriteDiskNumber(string strPublicKey, string strCheckCode)
        {
            try
            {
                // The key is under HKEY_CURRENT_USER, so activation applies to the current Windows
                // user only.
                ClsRegEdit edit = new ClsRegEdit(@"Software\" + "ValteTro" + @"\" + "ExcelAddin" + "\\" + "Verify", EnumRegDomain.CurrentUser);
                ClsEncryption encryption = new ClsEncryption();
                // The check code is stored encoded and the key is stored as plain text;
                // GetDiskNumber reverses the encoding when reading.
                string strEncoded = encryption.Encode(strCheckCode);
                bool flag = edit.WriteRegeditKey("KEY", strPublicKey, EnumRegValueType.String);
                bool flag2 = edit.WriteRegeditKey("CODE", strEncoded, EnumRegValueType.String);
                // The time is written in the current culture's date format.
                bool flag3 = edit.WriteRegeditKey("TIME", DateTime.Now.ToLocalTime().ToString(), EnumRegValueType.String);
                // Activation counts only if all three writes succeed; values already written are
                // not removed when a later write fails.
                if (flag && flag2 && flag3)
                {
                    return true;
                }
                MessageBox.Show("注册信息保存失败，请重试。", "激活提示");
                return false;
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message, "激活提示");
                return false;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CopyShareLink()
        {
            Clipboard.SetText("http://www.valtetro.net/");
            MessageBox.Show("电脑软帮链接已复制到剪切板。", "提示");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void OpenHelpLink()
        {
            // With a URL, Process.Start opens the system's default browser; the same applies to
            // the other Open methods below.
            Process.Start(LinkHelp);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void OpenRebackLink()
        {
            Process.Start(LinkReback);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void OpenExcelVbaClassLink()
        {
            Process.Start(LinkExcelVba);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void OpenFlowCharProductLink()
        {
            Process.Start(LinkFlowChar);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void OpenAccessUsLink()
        {
            Process.Start(LinkAccessUs);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void OpenAllProductLink()
        {
            Process.Start(LinkProduct);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetPublicKey()
        {
            ClsRegEdit edit = new ClsRegEdit(@"Software\" + "ValteTro" + @"\" + "ExcelAddin" + "\\" + "Verify", EnumRegDomain.CurrentUser);
            object obj2 = edit.ReadRegeditKey("KEY");
            // A missing value reads as an empty string, which GetVersionType treats as no license.
            return (obj2 ?? "").ToString();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string GetDiskNumber()
        {
            ClsRegEdit edit = new ClsRegEdit(@"Software\" + "ValteTro" + @"\" + "ExcelAddin" + "\\" + "Verify", EnumRegDomain.CurrentUser);
            string str = (edit.ReadRegeditKey("CODE") ?? "").ToString();
            ClsEncryption encryption = new ClsEncryption();
            // Only a non-empty value is decoded, so a missing CODE stays empty rather than going
            // to Decode.
            if (str.Length > 0)
            {
                str = encryption.Decode(str);
            }
            return str;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetUpdateTime()
        {
            ClsRegEdit edit = new ClsRegEdit(@"Software\" + "ValteTro" + @"\" + "ExcelAddin" + "\\" + "Verify", EnumRegDomain.CurrentUser);
            object obj2 = edit.ReadRegeditKey("TIME");
            return (obj2 ?? "").ToString();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetVersionTypeName()
        {
            if (GetVersionType() == EnumVersionType.Vip)
            {
                return "高级版";
            }
            return "免费版";
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static EnumVersionType GetVersionType()
        {
            // With no readable disk number, the result is Free and the registry is not read.
            string strDiskNumber = ClsGetComputerInfo.GetHardDiskNumber();
            if (strDiskNumber.Length == 0)
            {
                return EnumVersionType.Free;
            }
            string strPublicKey = GetPublicKey();
            string diskNumber = GetDiskNumber();
            if ((strPublicKey.Length == 0) || (diskNumber.Length == 0))
            {
                return EnumVersionType.Free;
            }
            // The stored CODE is passed as the check code, so the key's five check positions must
            // equal what was saved at activation, and the key must also match this machine.
            bool flag = CheckCdKeyValid(GetMachineCode(strDiskNumber), strPublicKey, diskNumber);
            if (flag)
            {
                return EnumVersionType.Vip;
            }
            return EnumVersionType.Free;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ShowAbout()
        {
            FrmAbout form = new FrmAbout();
            // The dialog is shown modally, owned by Excel's main window through its handle.
            new ClsWinWrap(this.excelApplication.Hwnd).ShowDialog(form);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ShowUpdateForm()
        {
            FrmUpdateToVip form = new FrmUpdateToVip();
            new ClsWinWrap(this.excelApplication.Hwnd).ShowDialog(form);
        }
    }
}
