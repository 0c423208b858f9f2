namespace DorreRen
{
    /// <summary>
    /// <para>数组初始化的方向，选择行还是列</para>
    /// <para>用于FastArray打开方式</para>
    /// </summary>
    public enum EnumDirect
    {
        /// <summary>
        /// ByRow is 0, so it is the direction used when none is set.
        /// </summary>
        ByRow,
        ByColumn
    }

    /// <summary>
    /// <para>多次引用的文件合并类型</para>
    /// <para>选择加入已有文件，建立新文件，当前文件</para>
    /// </summary>
    public enum EnumMergeResultType
    {
        ToLocal,
        ToNewTable,
        ToNewFile
    }

    /// <summary>
    /// <para>合并规模，以表还是以文件</para>
    /// </summary>
    public enum EnumMergeTablesType
    {
        SingleTable,
        AllTable
    }

    /// <summary>
    /// 正则选择的时候的类型
    /// </summary>
    public enum EnumSelectionType
    {
        /// <summary>
        /// 未知，比如选中就立刻取消了，没有选择任何内容
        /// </summary>
        UnKnow,

        /// <summary>
        /// 选中了一个或者多个Range
        /// </summary>
        Range,

        /// <summary>
        /// 选中了一个或者多个的表格方框
        /// </summary>
        Rectangle,

        /// <summary>
        /// 选中了图表的对象
        /// </summary>
        ChartObject,

        /// <summary>
        /// 选中了图表的区域（不是对象）
        /// </summary>
        ChartArea,
    }

    /// <summary>
    /// 多格式转换中间的间接型，行优先还是列优先
    /// </summary>
    public enum EnumIndirectFirst
    {
        RowFirst,
        ColFirst
    }

    /// <summary>
    /// 常用五个hive项域枚举,增加至七个上下文域枚举
    /// </summary>
    public enum EnumRegDomain
    {
        /// <summary>
        /// Values follow declaration order, 0 to 6; inserting or reordering members shifts the
        /// number of every later member.
        /// </summary>
        ClassesRoot,
        CurrentUser,
        LocalMachine,
        User,
        CurrentConfig,
        DynDa,
        PerformanceData
    }

    /// <summary>
    /// 键值类型的枚举
    /// </summary>
    public enum EnumRegValueType
    {
        /// <summary>
        /// Unknown is 0, so an unassigned field of this type reads as Unknown rather than String.
        /// </summary>
        Unknown,
        String,
        ExpandString,
        Binary,
        DWord,
        MultiString,
        QWord
    }
}
