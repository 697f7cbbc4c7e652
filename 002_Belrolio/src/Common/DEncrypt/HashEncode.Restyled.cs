/*
 * Produces random numeric strings and SHA-512 digests rendered as text; GetSecurity chains the two
 * to give a random token. The digest text lists the decimal value of each of the 64 hash bytes,
 * each followed by the letter O.
 */
using System;
using System.Data;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Security.Cryptography;

namespace Belrolio.Common.DEncrypt
{
    /// <summary>
    /// Hash加密类
    /// </summary>
    public class HashEncode
    {
        public HashEncode()
        {
        }

        /// <summary>
        /// 获取随机字符串
        /// </summary>
        /// <returns>随机字符串</returns>
        public static string GetSecurity()
        {
            return HashEncoding(GetRandomValue());
        }

        /// <summary>
        /// 返回一个随机字符串
        /// </summary>
        /// <returns>随机字符串</returns>
        public static string GetRandomValue()
        {
            byte[] RandomBytes = new byte[4];
            using (RNGCryptoServiceProvider RandomClass = new RNGCryptoServiceProvider())
            {
                RandomClass.GetBytes(RandomBytes);
            }
            // Masking with int.MaxValue clears the sign bit, giving 0 to 2147483647; the modulo
            // and +1 then map this to 1 to 2147483646, so the result is never zero or negative.
            int RandomNumber = (BitConverter.ToInt32(RandomBytes, 0) & int.MaxValue) % (int.MaxValue - 1) + 1;
            return RandomNumber.ToString();
        }

        /// <summary>
        /// Hash加密函数
        /// </summary>
        /// <param name="Security">哈希加密的敏感内容</param>
        /// <returns>加密完成的内容</returns>
        public static string HashEncoding(string Security)
        {
            byte[] HashValue;
            UnicodeEncoding ue = new UnicodeEncoding();
            // UnicodeEncoding is UTF-16 little-endian, so "A" is hashed as the two bytes 65, 0.
            byte[] MessageBytes = ue.GetBytes(Security);

            SHA512Managed SHACrypto = new SHA512Managed();
            HashValue = SHACrypto.ComputeHash(MessageBytes);
            Security = "";
            foreach (byte Tmp in HashValue)
            {
                // For example, hash bytes 7 and 255 produce "7O255O"; the whole string is 128 to
                // 256 characters long.
                Security += (int)Tmp + "O";
            }
            return Security;
        }
    }
}
