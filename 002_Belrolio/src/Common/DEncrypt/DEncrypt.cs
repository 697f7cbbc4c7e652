/*
 * String and byte helpers around TripleDES. The key bytes are hashed with MD5 to get the 16-byte
 * cipher key, and data is transformed in ECB mode with the provider's default padding. The string
 * overloads wrap the result in Base64. Overloads without a key fall back to one fixed key string,
 * and every string key is turned into bytes with Encoding.Default.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace Belrolio.Common.DEncrypt
{
    /// <summary>
    /// Summary description for DEncrypt.
    /// </summary>
    public class DEncrypt
    {
        public DEncrypt()
        {
        }
        //只提供加密静态函数

        /// <summary>
        /// ToBase64
        /// AD
        /// </summary>
        /// <param name="original"></param>
        /// <returns></returns>
        public static string Encrypt(string original)
        {
            return Encrypt(original, "AD");
        }

        /// <summary>
        /// FromBase64
        /// AD
        /// </summary>
        /// <param name="original"></param>
        /// <returns></returns>
        public static String Decrypt(string original)
        {
            // Decodes the plaintext bytes with Encoding.Default, the same encoding Encrypt(string)
            // uses on the way in.
            return Decrypt(original, "AD", Encoding.Default);
        }

        /// <summary>
        /// Encrypt
        /// </summary>
        /// <param name="original"></param>
        /// <param name="key"></param>
        /// <returns></returns>
        public static string Encrypt(string original, string key)
        {
            // Encoding.Default follows the system code page, so text only comes back unchanged
            // when it is decrypted under the same code page it was encrypted with.
            byte[] buff = System.Text.Encoding.Default.GetBytes(original);
            byte[] kb = System.Text.Encoding.Default.GetBytes(key);
            // With the default PKCS7 padding the output rounds up to the next 8-byte block: a
            // 5-byte input gives 8 bytes and 12 Base64 characters, and an 8-byte input gives 16
            // bytes.
            return Convert.ToBase64String(Encrypt(buff, kb));
        }

        /// <summary>
        /// Decrypt
        /// </summary>
        /// <param name="original"></param>
        /// <param name="key"></param>
        /// <returns></returns>
        public static string Decrypt(string original, string key)
        {
            return Decrypt(original, key, Encoding.Default);
        }
        /// <summary>
        /// Decrypt
        /// </summary>
        /// <param name="encrypted"></param>
        /// <param name="key"></param>
        /// <param name="encoding"></param>
        /// <returns></returns>
        public static string Decrypt(string encrypted, string key, Encoding encoding)
        {
            // The input must be valid Base64, otherwise FromBase64String throws before any
            // decryption starts.
            byte[] buff = Convert.FromBase64String(encrypted);
            // The key is always read with Encoding.Default, whatever encoding is passed for the
            // result.
            byte[] kb = System.Text.Encoding.Default.GetBytes(key);
            return encoding.GetString(Decrypt(buff, kb));
        }

        /// <summary>
        /// Decrypt
        /// </summary>
        /// <param name="encrypted"></param>
        /// <returns></returns>
        public static byte[] Decrypt(byte[] encrypted)
        {
            byte[] key = System.Text.Encoding.Default.GetBytes("AD");
            return Decrypt(encrypted, key);
        }
        /// <summary>
        /// Encrypt
        /// </summary>
        /// <param name="original"></param>
        /// <returns></returns>
        public static byte[] Encrypt(byte[] original)
        {
            byte[] key = System.Text.Encoding.Default.GetBytes("AD");
            return Encrypt(original, key);
        }
        /// <summary>
        /// MakeMD5
        /// </summary>
        /// <param name="original"></param>
        /// <returns></returns>
        public static byte[] MakeMD5(byte[] original)
        {
            MD5CryptoServiceProvider hashmd5 = new MD5CryptoServiceProvider();
            // Always returns 16 bytes whatever the input length, which TripleDES accepts as a
            // two-part key.
            byte[] keyhash = hashmd5.ComputeHash(original);
            hashmd5 = null;
            return keyhash;
        }
        /// <summary>
        /// Encrypt
        /// </summary>
        /// <param name="original"></param>
        /// <param name="key"></param>
        /// <returns></returns>
        public static byte[] Encrypt(byte[] original, byte[] key)
        {
            TripleDESCryptoServiceProvider des = new TripleDESCryptoServiceProvider();
            des.Key = MakeMD5(key);
            // ECB uses no IV, so the same key and input always give the same output, and Decrypt
            // can rebuild the cipher from the key alone.
            des.Mode = CipherMode.ECB;

            return des.CreateEncryptor().TransformFinalBlock(original, 0, original.Length);
        }

        /// <summary>
        /// Decrypt
        /// </summary>
        /// <param name="encrypted"></param>
        /// <param name="key"></param>
        /// <returns></returns>
        public static byte[] Decrypt(byte[] encrypted, byte[] key)
        {
            TripleDESCryptoServiceProvider des = new TripleDESCryptoServiceProvider();
            des.Key = MakeMD5(key);
            des.Mode = CipherMode.ECB;

            // Must get the same key bytes as Encrypt did; a different key normally fails the
            // padding check and throws a CryptographicException.
            return des.CreateDecryptor().TransformFinalBlock(encrypted, 0, encrypted.Length);
        }
    }
}
