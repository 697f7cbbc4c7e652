/*
 * Provides symmetric TripleDES encryption and decryption over strings and byte arrays, with an
 * optional fixed default key. The string overloads turn text and key into bytes with
 * Encoding.Default and call the byte overloads. Encryption results are returned as Base64, and
 * decryption expects Base64. The byte overloads hash the key with MD5 to get a 16-byte TripleDES
 * key. They run in ECB mode, so encrypting and decrypting only need to agree on the key bytes.
 */
using System;
using System.Text;
using System.Security.Cryptography;
namespace Belrolio.Common.DEncrypt
{
    /// <summary>
    /// 加密解密类
    /// </summary>
    public class DEncrypt
    {
        /// <summary>
        /// 默认密钥的3DES加密方法 
        /// </summary>
        /// <param name="original">明文</param>
        /// <returns>密文</returns>
        public static string Encrypt(string original)
        {
            return Encrypt(original, "YOUR_DEFAULT_KEY");
        }
        /// <summary>
        /// 默认密钥的3DES解密方法
        /// </summary>
        /// <param name="original">密文</param>
        /// <returns>明文</returns>  
        public static string Decrypt(string original)
        {
            return Decrypt(original, "YOUR_DEFAULT_KEY", Encoding.Default);
        }
        /// <summary>
        /// 自定义密钥的3DES加密方法
        /// </summary>
        /// <param name="original">明文</param>
        /// <param name="key">密钥</param>
        /// <returns>密文</returns>
        public static string Encrypt(string original, string key)
        {
            // Both the text and the key use the system default code page. A string encrypted on a
            // machine with another default code page may not decrypt to the same text.
            byte[] buff = System.Text.Encoding.Default.GetBytes(original);
            byte[] kb = System.Text.Encoding.Default.GetBytes(key);
            return Convert.ToBase64String(Encrypt(buff, kb));
        }
        /// <summary>
        /// 自定义密钥的3DES解密方法
        /// </summary>
        /// <param name="original">密文</param>
        /// <param name="key">密钥</param>
        /// <returns>明文</returns>
        public static string Decrypt(string original, string key)
        {
            return Decrypt(original, key, Encoding.Default);
        }
        /// <summary>
        /// 自定义密钥的3DES解密方法
        /// </summary>
        /// <param name="encrypted">密文</param>
        /// <param name="key">密钥</param>
        /// <param name="encoding">字符编码</param>
        /// <returns>明文</returns>
        public static string Decrypt(string encrypted, string key, Encoding encoding)
        {
            byte[] buff = Convert.FromBase64String(encrypted);
            // The encoding argument applies only to the decrypted text. The key is always encoded
            // with Encoding.Default, matching Encrypt(string, string).
            byte[] kb = System.Text.Encoding.Default.GetBytes(key);
            return encoding.GetString(Decrypt(buff, kb));
        }

        /// <summary>
        ///  默认密钥的3DES解密方法
        /// </summary>
        /// <param name="encrypted">密文</param>
        /// <returns>明文</returns>
        public static byte[] Decrypt(byte[] encrypted)
        {
            byte[] key = System.Text.Encoding.Default.GetBytes("YOUR_DEFAULT_KEY");
            return Decrypt(encrypted, key);
        }
        /// <summary>
        /// 默认密钥的3DES加密方法 
        /// </summary>
        /// <param name="original">明文</param>
        /// <returns>密文</returns>
        public static byte[] Encrypt(byte[] original)
        {
            byte[] key = System.Text.Encoding.Default.GetBytes("YOUR_DEFAULT_KEY");
            return Encrypt(original, key);
        }
        /// <summary>
        /// 生成MD5摘要
        /// </summary>
        /// <param name="original">数据源</param>
        /// <returns>摘要</returns>
        public static byte[] MakeMD5(byte[] original)
        {
            MD5CryptoServiceProvider hashmd5 = new MD5CryptoServiceProvider();
            byte[] keyhash = hashmd5.ComputeHash(original);
            hashmd5 = null;
            return keyhash;
        }

        /// <summary>
        /// 自定义密钥的3DES加密方法
        /// </summary>
        /// <param name="original">明文</param>
        /// <param name="key">密钥</param>
        /// <returns>密文</returns>
        public static byte[] Encrypt(byte[] original, byte[] key)
        {
            TripleDESCryptoServiceProvider des = new TripleDESCryptoServiceProvider();
            // MD5 always yields 16 bytes, so a key of any length, even an empty one, becomes a
            // valid two-part TripleDES key. Two keys with the same MD5 hash act the same.
            des.Key = MakeMD5(key);
            // ECB uses no IV, so equal plaintext blocks under the same key always give equal
            // ciphertext. Decrypt must use the same mode.
            des.Mode = CipherMode.ECB;

            // With the provider's default PKCS7 padding, output is rounded up to whole 8-byte
            // blocks. A 5-byte input becomes 8 bytes, or 12 Base64 characters. An 8-byte input
            // becomes 16 bytes, because a full padding block is added.
            return des.CreateEncryptor().TransformFinalBlock(original, 0, original.Length);

        }
        /// <summary>
        /// 自定义密钥的3DES解密方法
        /// </summary>
        /// <param name="encrypted">密文字节数组</param>
        /// <param name="key">密钥</param>
        /// <returns>明文字节数组</returns>
        public static byte[] Decrypt(byte[] encrypted, byte[] key)
        {
            TripleDESCryptoServiceProvider des = new TripleDESCryptoServiceProvider();
            des.Key = MakeMD5(key);
            des.Mode = CipherMode.ECB;

            return des.CreateDecryptor().TransformFinalBlock(encrypted, 0, encrypted.Length);

        }
    }
}
