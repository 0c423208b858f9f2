namespace jbf3b15mhHdGfIWB8C
{
    using System.Runtime.CompilerServices;

    /// <summary>
    /// 混淆版本的启动钩子：此处无事可做。
    /// </summary>
    internal class meRX53iD9jdxwGDeqS
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void BTiCmHZzIClVb()
        {
        }
    }
}
