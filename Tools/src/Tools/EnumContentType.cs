namespace Tools
{
    /// <summary>
    /// 单元格内容的链接类型
    /// </summary>
    public enum EnumContentType
    {
        /// <summary>
        /// 本工作簿的工作表
        /// </summary>
        LocalSheet,
        /// <summary>
        /// 本地文件夹
        /// </summary>
        LocalFile,
        /// <summary>
        /// 工作簿所在文件夹中的文件
        /// </summary>
        LocalCurrentFile,
        /// <summary>
        /// 文件路径
        /// </summary>
        LocalPath,
        /// <summary>
        /// Url, Email and IP are tried in this order, and only after every local check fails.
        /// </summary>
        Url,
        Email,
        IP,
        /// <summary>
        /// 无法识别，保持原样
        /// </summary>
        Unknown
    }
}
