/*
 * Reads the volume serial number of the drive that holds the Windows system directory through the
 * Win32 GetVolumeInformation call and returns it as hex text.
 */
namespace DorreRen
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Text;

    /// <summary>
    /// 读取本机信息。
    /// </summary>
    public class ClsGetComputerInfo
    {
        [DllImport("kernel32.dll", CharSet = CharSet.Auto)]
        private static extern bool GetVolumeInformation(string rootPathName, StringBuilder volumeNameBuffer, int volumeNameSize,
            out uint volumeSerialNumber, out uint maximumComponentLength, out uint fileSystemFlags, StringBuilder fileSystemNameBuffer, int fileSystemNameSize);

        /// <summary>
        /// 系统盘的序列号；系统不提供时返回空字符串。
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetHardDiskNumber()
        {
            try
            {
                // GetPathRoot turns a path such as C:\Windows\System32 into its root C:\, the form
                // GetVolumeInformation expects.
                string root = System.IO.Path.GetPathRoot(Environment.SystemDirectory);
                uint serial, maxLength, flags;
                if (GetVolumeInformation(root, new StringBuilder(256), 256, out serial, out maxLength, out flags, new StringBuilder(256), 256))
                {
                    // Upper-case hex padded to eight digits: serial 0x1A2B becomes '00001A2B'.
                    return serial.ToString("X8");
                }
                // A false return from the API and any exception both give an empty string.
                return "";
            }
            catch
            {
                return "";
            }
        }
    }
}
