/*
 * Encrypts and decrypts strings with DES, turning the ciphertext into uppercase hex text and back
 * again. Both directions derive the same 8-byte key and IV from a key string: its MD5 hash as hex
 * text, the first 8 characters, as ASCII bytes. The one-argument overloads use a fixed default
 * key, so text only decrypts with the key it was encrypted with. Plaintext bytes use the system
 * default encoding on both sides, so both ends need the same default encoding.
 */
using System;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Security;
using System.IO;
using System.Security.Cryptography;
namespace Belrolio.Common.DEncrypt
{
    /// <summary>
    /// DES 编码解码
    /// </summary>
   public  class DESEncrypt
    {

       public DESEncrypt()
       {
       
       
       }
    /// <summary>
    /// 加密
    /// </summary>
    /// <param name="Text"></param>
    /// <returns></returns>
       public static string Encrypt(string Text)
       {
           return Encrypt(Text,"DES_KEY_PLACEHOLDER");
       }
       public static string Encrypt(string Text, string sKey)
       {
           DESCryptoServiceProvider des = new DESCryptoServiceProvider();
           byte[] aryText = System.Text.Encoding.Default.GetBytes(Text);
           // Key and IV are the same 8 bytes, so the same text and key always give the same
           // ciphertext.
           des.Key = System.Text.Encoding.ASCII.GetBytes(FormsAuthentication.HashPasswordForStoringInConfigFile(sKey, "md5").Substring(0, 8));
           des.IV = System.Text.Encoding.ASCII.GetBytes(FormsAuthentication.HashPasswordForStoringInConfigFile(sKey, "md5").Substring(0, 8));
           MemoryStream msCode = new MemoryStream();
           CryptoStream csCode = new CryptoStream(msCode, des.CreateEncryptor(), CryptoStreamMode.Write);
           csCode.Write(aryText, 0, aryText.Length);
           // Writes the final padded block; without it the last block would be missing. Output
           // length is a multiple of 8 bytes, e.g. 5 bytes of text give 8 bytes, or 16 hex
           // characters.
           csCode.FlushFinalBlock();
           StringBuilder cryptStringBuilder = new StringBuilder();
           foreach (byte b in msCode.ToArray())
           {
               // Each byte becomes two uppercase hex digits, e.g. 10 becomes "0A".
               cryptStringBuilder.AppendFormat("{0:X2}", b);
           }
           return cryptStringBuilder.ToString();
       }

       
       public static string Decrypt(string Text)
       {
           return Decrypt(Text, "DES_KEY_PLACEHOLDER");
       }

       public static string Decrypt(string Text,string sKey)
       {
           DESCryptoServiceProvider des = new DESCryptoServiceProvider();
           int len;
           // Each pair of hex digits is one byte; an odd trailing character is ignored.
           len = Text.Length / 2;
           byte[] aryText = new byte[len];
           int i;
           int j = 0;
           for (i = 0; i < len; i++)
           {
               // Throws FormatException if the pair is not hex.
               int c = Convert.ToInt32(Text.Substring(j, 2), 16);
               aryText[i] = (byte)c;
               j = j + 2;
           }
           des.Key = System.Text.Encoding.ASCII.GetBytes(FormsAuthentication.HashPasswordForStoringInConfigFile(sKey, "md5").Substring(0, 8));
           des.IV = System.Text.Encoding.ASCII.GetBytes(FormsAuthentication.HashPasswordForStoringInConfigFile(sKey, "md5").Substring(0, 8));
           MemoryStream msCode = new MemoryStream();
           CryptoStream csCode = new CryptoStream(msCode, des.CreateDecryptor(), CryptoStreamMode.Write);
           csCode.Write(aryText, 0, aryText.Length);
           // Removes the padding, and can throw CryptographicException when it does not check out,
           // as with a wrong key.
           csCode.FlushFinalBlock();
           return System.Text.Encoding.Default.GetString(msCode.ToArray());
       }

    }
}
