/*
 * Fetches remote pages and files over HTTP. Post sends form data, the Get overloads return text,
 * GetStreamRSS returns a rewound in-memory copy of the body, and GetStream returns raw bytes.
 * Every GET URL first passes through UrlEncode, which percent-encodes only non-ASCII characters.
 * Text responses are read as UTF-8 when the server declares it and as gb2312 otherwise, unless the
 * caller passes an encoding.
 */
using System;
using System.Web;
using System.Net;
using System.Text;
using System.IO;

namespace Belrolio.Common
{
    public class Thief
    {
        public Thief()
        { }

        #region Post相关数据
        /// <summary>
        /// 向指定Url提交数据。
        /// </summary>
        /// <param name="Web">要提交的Url</param>
        /// <param name="postData">要提交的数据.</param>
        /// <returns>响应内容，若提交失败则抛出异常</returns>
        public string Post(string Web, string postData)
        {
            string responseData = "";

            // Only spaces are escaped here; any other reserved character in postData must already
            // be encoded by the caller.
            postData = postData.Replace(" ", "%20");
            try
            {
                HttpWebRequest myReq = (HttpWebRequest)WebRequest.Create(Web);
                // The body is first written to a memory stream only to measure its byte length in
                // Encoding.Default; ContentLength must match that count exactly before the real
                // write below, which uses the same text and encoding.
                Stream requestStream = new MemoryStream();
                StreamWriter loginStreamWriter = new StreamWriter(requestStream, System.Text.Encoding.Default);
                loginStreamWriter.Write(postData);
                loginStreamWriter.Flush();
                long length = requestStream.Length;
                loginStreamWriter.Close();

                myReq.ContentType = "application/x-www-form-urlencoded";
                myReq.ContentLength = length;
                myReq.Method = "POST";
                Stream stream = myReq.GetRequestStream();
                loginStreamWriter = new StreamWriter(stream, System.Text.Encoding.Default);
                loginStreamWriter.Write(postData);

                loginStreamWriter.Close();

                HttpWebResponse HttpWResp = (HttpWebResponse)myReq.GetResponse();
                Stream myStream = HttpWResp.GetResponseStream();
                Encoding enc;
                // Any charset other than utf-8, including an empty one, falls back to gb2312.
                switch (HttpWResp.CharacterSet.ToLower())
                {
                    case "utf-8":
                        enc = System.Text.Encoding.GetEncoding("utf-8");
                        break;
                    case "gb2312":
                        enc = System.Text.Encoding.GetEncoding("gb2312");
                        break;
                    default:
                        enc = System.Text.Encoding.GetEncoding("gb2312");
                        break;
                }
                //用指定的编码格式读取响应流
                StreamReader sr = new StreamReader(myStream, enc);

                responseData = sr.ReadToEnd();
                //关闭Stream对象资源
                sr.Close();
                HttpWResp.Close();
                return responseData;
            }
            catch (Exception e)
            {
                throw e;
            }

        }
        #endregion

        #region Get相关数据
        public string Get(string url)
        {
            // Non-ASCII characters in the URL are sent as gb2312 bytes, whatever encoding the
            // server uses.
            string temp = UrlEncode(url, System.Text.Encoding.GetEncoding("gb2312"));
            HttpWebRequest myReq = (HttpWebRequest)WebRequest.Create(temp);
            HttpWebResponse HttpWResp = (HttpWebResponse)myReq.GetResponse();
            Stream myStream = HttpWResp.GetResponseStream();
            Encoding enc;
            switch (HttpWResp.CharacterSet.ToLower())
            {
                case "utf-8":
                    enc = System.Text.Encoding.GetEncoding("utf-8");
                    break;
                case "gb2312":
                    enc = System.Text.Encoding.GetEncoding("gb2312");
                    break;
                default:
                    enc = System.Text.Encoding.GetEncoding("gb2312");
                    break;
            }
            //用指定的编码格式读取响应流
            StreamReader sr = new StreamReader(myStream, enc);

            string content = sr.ReadToEnd();
            //关闭Stream对象资源
            sr.Close();
            HttpWResp.Close();
            return content;
        }

        public Stream GetStreamRSS(string url)
        {
            string temp = UrlEncode(url, System.Text.Encoding.GetEncoding("gb2312"));

            HttpWebRequest myReq = (HttpWebRequest)WebRequest.Create(temp);
            HttpWebResponse HttpWResp = (HttpWebResponse)myReq.GetResponse();
            Stream myStream = HttpWResp.GetResponseStream();
            MemoryStream copyStream = new MemoryStream();
            // Copying into memory lets the caller read the body after the response is closed
            // below; Position is reset so reading starts at the first byte.
            myStream.CopyTo(copyStream);
            copyStream.Position = 0;

            //关闭Stream对象资源
            HttpWResp.Close();
            return copyStream;
        }

        public byte[] GetStream(string url)
        {
            string temp = UrlEncode(url, System.Text.Encoding.GetEncoding("gb2312"));
            byte[] fileBts = null;
            HttpWebRequest req = (HttpWebRequest)WebRequest.Create(temp);
            HttpWebResponse res = (HttpWebResponse)req.GetResponse();
            Stream resSt = res.GetResponseStream();
            MemoryStream copyStream = new MemoryStream();

            int tempSt = 0;

            // ReadByte returns -1 only at the end of the stream, so the loop copies the whole body
            // one byte at a time.
            while ((tempSt = resSt.ReadByte()) != -1)
            {
                copyStream.WriteByte(Convert.ToByte(tempSt));
            }
            fileBts = copyStream.ToArray();
            res.Close();
            return fileBts;
        }

        public string Get(string url, Encoding enc)
        {
            // The given encoding is used both to encode the URL and to read the response, and the
            // charset the server reports is ignored.
            string temp = UrlEncode(url, enc);
            HttpWebRequest myReq = (HttpWebRequest)WebRequest.Create(temp);
            HttpWebResponse HttpWResp = (HttpWebResponse)myReq.GetResponse();
            Stream myStream = HttpWResp.GetResponseStream();

            //用指定的编码格式读取响应流
            StreamReader sr = new StreamReader(myStream, enc);

            string content = sr.ReadToEnd();
            //关闭Stream对象资源
            sr.Close();
            HttpWResp.Close();
            return content;
        }

        private string UrlEncode(string url, Encoding enc)
        {
            StringBuilder strB = new StringBuilder();
            for (int i = 0; i < url.Length; i++)
            {
                // Characters below 128 are copied unchanged, including spaces and '%', so ASCII
                // escapes already present are not encoded a second time.
                if (url[i] < 128) strB.Append(url[i]);
                else
                {
                    // A surrogate pair is encoded as one character so its bytes are valid, and i
                    // then skips the low surrogate; with UTF-8, for example, "é" gives bytes C3 A9
                    // and becomes "%c3%a9".
                    int n = char.IsSurrogatePair(url, i) ? 2 : 1;
                    foreach (byte b in enc.GetBytes(url.Substring(i, n)))
                        strB.Append("%" + b.ToString("x").PadLeft(2, '0'));
                    i += n - 1;
                }
            }
            return strB.ToString();
        }
        #endregion
    }
}
