/*
 * Encrypts strings with DES into uppercase hex text and turns that hex back into the original
 * string. Both the key and the IV come from the first 8 hex characters of the passphrase's MD5
 * digest, as produced by FormsAuthentication.HashPasswordForStoringInConfigFile. The one-argument
 * overloads use a built-in passphrase. Text is converted to bytes with Encoding.Default in both
 * directions, so decryption needs the same passphrase and the same system code page as encryption.
 */
using System;
using System.Text;
using System.IO;

using System.Security.Cryptography;
using Belrolio.Common;
using System.Web;
using System.Web.Security;

namespace Belrolio.Common.DEncrypt
{
    public class DESEncrypt
    {
        public DESEncrypt()
        { }
        #region 加解密算法字符串
        /// <summary>
        /// 加密字符串
        /// </summary>
        /// <param name="Text">传入的字符串</param>
        /// <returns>返回加密后的字符串(X2格式)</returns>
        public static string Encrypt(string Text)
        {
            // Output from this overload decrypts only with the one-argument Decrypt or with the
            // same built-in passphrase passed explicitly.
            return Encrypt(Text, "AD");
        }

        /// <summary>
        /// 加密字符串
        /// </summary>
        /// <param name="Text">传入的字符串</param>
        /// <param name="sKey">密匙，密匙至少为8个字母</param>
        /// <returns>返回加密后的字符串(X2格式)</returns>
        public static string Encrypt(string Text, string sKey)
        {
            DESCryptoServiceProvider des = new DESCryptoServiceProvider();
            // Encoding.Default is the system ANSI code page, so characters it cannot represent are
            // replaced before encryption and never come back.
            byte[] inputByteArray = Encoding.Default.GetBytes(Text);

            // The MD5 digest is returned as 32 hex characters; taking the first 8 as ASCII bytes
            // gives exactly the 8-byte key DES requires. Because the passphrase is hashed first, a
            // passphrase of any length produces a key of the right size.
            des.Key = ASCIIEncoding.ASCII.GetBytes(System.Web.Security.FormsAuthentication.HashPasswordForStoringInConfigFile(sKey, "md5").Substring(0, 8));
            // The IV is derived exactly like the key, so the two byte arrays are identical.
            des.IV = ASCIIEncoding.ASCII.GetBytes(System.Web.Security.FormsAuthentication.HashPasswordForStoringInConfigFile(sKey, "md5").Substring(0, 8));
            MemoryStream ms = new MemoryStream();
            CryptoStream cs = new CryptoStream(ms, des.CreateEncryptor(), CryptoStreamMode.Write);
            cs.Write(inputByteArray, 0, inputByteArray.Length);
            // Writes the final padded block into ms; without it the last partial block would be
            // missing. DES output is always a multiple of 8 bytes, so a 5-byte input becomes 8
            // bytes of ciphertext.
            cs.FlushFinalBlock();
            StringBuilder ret = new StringBuilder();
            foreach (byte b in ms.ToArray())
            {
                // Each byte becomes two uppercase hex digits (0x0A gives "0A"), so 8 ciphertext
                // bytes become a 16-character string.
                ret.AppendFormat("{0:X2}", b);
            }
            return ret.ToString();
        }
        #endregion
        #region 解密算法
        /// <summary>
        /// 解密字符串
        /// </summary>
        /// <param name="Text">传入的字符串(X2格式)</param>
        /// <returns>返回解密后的字符串</returns>
        public static string Decrypt(string Text)
        {
            return Decrypt(Text, "AD");
        }
        /// <summary>
        /// 解密字符串
        /// </summary>
        /// <param name="Text">传入的字符串(X2格式)</param>
        /// <param name="sKey">密匙，密匙至少为8个字母</param>
        /// <returns>返回解密后的字符串</returns>
        public static string Decrypt(string Text, string sKey)
        {
            DESCryptoServiceProvider des = new DESCryptoServiceProvider();
            int len;
            // Two hex characters per byte; integer division drops an odd trailing character.
            len = Text.Length / 2;
            byte[] inputByteArray = new byte[len];
            int x, i;
            for (x = 0; x < len; x++)
            {
                // Parses one byte from two hex characters, for example "3F" gives 63; a non-hex
                // character makes Convert.ToInt32 throw FormatException.
                i = Convert.ToInt32(Text.Substring(x * 2, 2), 16);
                inputByteArray[x] = (byte)i;
            }

            // Must rebuild exactly the key and IV that Encrypt used, or the decrypted bytes will
            // not match.
            des.Key = ASCIIEncoding.ASCII.GetBytes(System.Web.Security.FormsAuthentication.HashPasswordForStoringInConfigFile(sKey, "md5").Substring(0, 8));
            des.IV = ASCIIEncoding.ASCII.GetBytes(System.Web.Security.FormsAuthentication.HashPasswordForStoringInConfigFile(sKey, "md5").Substring(0, 8));
            MemoryStream ms = new MemoryStream();
            CryptoStream cs = new CryptoStream(ms, des.CreateDecryptor(), CryptoStreamMode.Write);
            cs.Write(inputByteArray, 0, inputByteArray.Length);
            // Removing the padding here throws CryptographicException when the passphrase is wrong
            // or the hex has been altered.
            cs.FlushFinalBlock();
            // Decodes with the same Encoding.Default used by Encrypt, which restores the original
            // text only when the code pages match.
            return Encoding.Default.GetString(ms.ToArray());
        }
        #endregion


    }
}
