namespace DorreRen
{
    /// <summary>
    /// Takes no arguments, so each undo method must capture its own state.
    /// </summary>
    public delegate void DelegateUndo();

    /// <summary>
    /// Unset values read as Free, which is 0.
    /// </summary>
    public enum EnumVersionType
    {
        /// <summary>
        /// 免费基础版
        /// </summary>
        Free,
        /// <summary>
        /// 收费高级版
        /// </summary>
        Vip
    }

    public enum EnumSameNameTodo
    {
        /// <summary>
        /// ch:覆盖。//en: cover
        /// </summary>
        Cover,
        /// <summary>
        ///  自动编码的意思是，需要事先想好要给类别起什么前缀，然后会在前缀后面自动的给不同的裁剪出来的内容编号；//en:This means we need to think of prefix first, and then automatically put an ordinal number after the prefix.
        /// </summary>
        AutoCode
    }
}
