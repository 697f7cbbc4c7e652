/*
 * Makes random security codes in three steps: four bytes from the cryptographic random generator
 * become a positive decimal number. That number's UTF-16 text is hashed with SHA-512. Each of the
 * 64 hash bytes is then written out as a decimal number followed by the letter "O". HashEncoding
 * can also be called on its own to hash any string into the same format.
 */
using System;
using System.Text;
using System.Security.Cryptography;
namespace Belrolio.Common.DEncrypt
{
    /// <summary>
    /// 提供哈希加密
    /// </summary>
    public class HashEncode
    {
        public HashEncode()
        { }

        /// <summary>
        /// 生成随机安全码
        /// </summary>
        public static string GetSecurity()
        {
            //得到哈希码
            return HashEncoding(GetRandomValue());
        }

        /// <summary>
        /// 生成随机数
        /// </summary>
        /// <returns>返回一个随机数</returns>
        public static string GetRandomValue()
        {
            byte[] buffer = new byte[4];
            using (RNGCryptoServiceProvider rng = new RNGCryptoServiceProvider())
            {
                rng.GetBytes(buffer);
            }
            // Masking clears the sign bit, giving 0..int.MaxValue. The modulo then gives
            // 0..int.MaxValue-2, and adding 1 makes the result 1..int.MaxValue-1, never zero or
            // negative. For example, a raw int.MaxValue gives 1, plus 1, which is 2.
            int value = (BitConverter.ToInt32(buffer, 0) & int.MaxValue) % (int.MaxValue - 1) + 1;
            return value.ToString();
        }
        /// <summary>
        /// 获取哈希码
        /// </summary>
        ///<param name="Security">用于计算哈希码的字符串</param>
        ///<returns>返回哈希码</returns>
        public static string HashEncoding(string Security)
        {
            byte[] HashCode;
            //得到字符的字节数组
            UnicodeEncoding Encode = new UnicodeEncoding();
            // UnicodeEncoding is UTF-16 little-endian, two bytes per character, so the hash
            // differs from the hash of the same text's UTF-8 bytes.
            byte[] bytValue = Encode.GetBytes(Security);
            //得到哈希码
            SHA512 Sha = new SHA512Managed();
            // SHA-512 always yields 64 bytes, whatever the input length.
            HashCode = Sha.ComputeHash(bytValue);
            Security = ""; //清空当前的字符串
            foreach (byte Code in HashCode)
            {
                // Each byte is written as a decimal value from 0 to 255 followed by "O", so bytes
                // 7 and 200 give "7O200O". The result's length varies with the values, and it
                // always ends in "O".
                Security += Code + "O"; //字母用于分隔每位数
            }

            return Security;
        }
    }
}
