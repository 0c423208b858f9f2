/*
 * Converts text to Base64 DES ciphertext and back, using UTF-8. One fixed key and IV are shared by
 * every instance, so text encoded by one instance decodes with any other.
 */
namespace DorreRen
{
    using System;
    using System.IO;
    using System.Runtime.CompilerServices;
    using System.Security.Cryptography;
    using System.Text;

    /// <summary>
    /// 可逆的加密与解密（DES，Base64 文本）。
    /// </summary>
    public class ClsEncryption
    {
        /// <summary>
        /// DES needs exactly 8 bytes for both key and IV, and each of these ASCII strings gives 8.
        /// </summary>
        private static readonly byte[] key = Encoding.ASCII.GetBytes("ValteTro");
        private static readonly byte[] iv = Encoding.ASCII.GetBytes("DorreRen");

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string Encode(string text)
        {
            using (DESCryptoServiceProvider des = new DESCryptoServiceProvider())
            {
                byte[] data = Encoding.UTF8.GetBytes(text);
                // The provider's defaults apply (CBC mode, PKCS7 padding), so the data grows to
                // the next multiple of 8 bytes before Base64 encoding.
                return Convert.ToBase64String(des.CreateEncryptor(key, iv).TransformFinalBlock(data, 0, data.Length));
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string Decode(string text)
        {
            try
            {
                using (DESCryptoServiceProvider des = new DESCryptoServiceProvider())
                {
                    byte[] data = Convert.FromBase64String(text);
                    return Encoding.UTF8.GetString(des.CreateDecryptor(key, iv).TransformFinalBlock(data, 0, data.Length));
                }
            }
            catch (FormatException)
            {
                return "";
            }
            catch (CryptographicException)
            {
                return "";
            }
        }
    }
}
