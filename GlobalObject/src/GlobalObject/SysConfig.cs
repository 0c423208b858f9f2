/*
 * Holds a shared default font name; the field is public, static and writable, so any code can
 * change it.
 */
namespace GlobalObject
{
    /// <summary>
    /// 插件界面的公共设置。
    /// </summary>
    public class SysConfig
    {
        public static string defaultFontName = "宋体";
    }
}
