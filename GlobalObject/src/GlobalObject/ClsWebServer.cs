/*
 * Downloads a page as UTF-8 text and returns it with leading and trailing white space trimmed;
 * network errors reach the caller.
 */
namespace DorreRen
{
    using System.Net;
    using System.Runtime.CompilerServices;
    using System.Text;

    /// <summary>
    /// 读取网页内容（检查更新）。
    /// </summary>
    public class ClsWebServer
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string GetHtml(string url)
        {
            using (WebClient client = new WebClient())
            {
                client.Encoding = Encoding.UTF8;
                return client.DownloadString(url).Trim();
            }
        }
    }
}
