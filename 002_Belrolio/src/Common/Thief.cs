using System;
using System.Text;
using System.Data;
using System.IO;
using System.Net;


namespace Belrolio.Common
{
    /// <summary>
    /// Fetches pages over HTTP. Every method blocks until the whole response has been read, except
    /// GetStreamRSS, which hands back the open stream.
    /// </summary>
    public class Thief
    {
        public Thief()
        {
        }

        /// <summary>
        /// 向指定 URL 发送POST数据包
        /// </summary>
        /// <param name="Web">URL</param>
        /// <param name="postData">POST的数据</param>
        /// <returns></returns>
        public string Post(string Web, string postData)
        {
            string retString = "";
            // Only spaces are escaped here. The caller must pass postData already in
            // name=value&name=value form, with any other reserved characters encoded.
            postData = postData.Replace(" ", "%20");
            try
            {
                //指定要提交页面的URL
                HttpWebRequest webRequest = (HttpWebRequest)WebRequest.Create(Web);
                //将POST数据转换为字节数组，以便以流的形式传输
                //这里的 Stream 和 StreamWriter 均包含在 System.IO 命名空间中
                Stream tempStream = new MemoryStream();
                // The body is first written to a memory stream only to count its bytes in
                // Encoding.Default. Both writers must use the same encoding, or ContentLength will
                // not match the bytes actually sent.
                StreamWriter sw = new StreamWriter(tempStream, System.Text.Encoding.Default);
                //标准HTML输入域的"name=value"形式
                sw.Write(postData);
                sw.Flush();
                // Flush comes first because the writer buffers. Length must be read before
                // sw.Close, which also closes tempStream; reading Length on a closed MemoryStream
                // throws.
                long length = tempStream.Length;
                sw.Close();

                //用于表示提交请求中包含的数据类型和长度
                webRequest.ContentType = "application/x-www-form-urlencoded";
                //表示提交请求中包含的数据长度
                webRequest.ContentLength = length;
                //发送HTTP请求方式是POST
                webRequest.Method = "POST";

                Stream stream;
                // ContentLength and Method must be set before this call, because the request
                // cannot be changed once its stream is open.
                stream = webRequest.GetRequestStream();
                //将POST数据以字节流方式写入请求流中，其HTTP实体主体部分将为这些数据
                sw = new StreamWriter(stream, System.Text.Encoding.Default);
                sw.Write(postData);
                sw.Close();
                //检索Web服务器的响应
                HttpWebResponse webResponse = (HttpWebResponse)webRequest.GetResponse();
                Stream isr = webResponse.GetResponseStream();
                Encoding encode;
                // Only utf-8 is decoded as declared. Every other charset, including an empty one,
                // is decoded as gb2312.
                switch (webResponse.CharacterSet.ToLower())
                {
                    case "utf-8":
                        encode = Encoding.GetEncoding("utf-8");
                        break;
                    case "gb2312":
                        encode = Encoding.GetEncoding("gb2312");
                        break;
                    default:
                        encode = Encoding.GetEncoding("gb2312");
                        break;
                }

                StreamReader sr = new StreamReader(isr, encode);
                retString = sr.ReadToEnd();
                sr.Close();
                webResponse.Close();
                return retString;
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }

        /// <summary>
        /// 向预设编码的URL发送请求,如果出现中文会被URL编码
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        public string Get(string url)
        {
            // Non-ASCII characters in the URL are sent as percent-encoded gb2312 bytes. The page
            // itself is decoded by the response charset, as in Post.
            string encUrl = UrlEncode(url, Encoding.GetEncoding("gb2312"));
            HttpWebRequest webRequest = (HttpWebRequest)WebRequest.Create(encUrl);
            HttpWebResponse webResponse = (HttpWebResponse)webRequest.GetResponse();
            Stream isr = webResponse.GetResponseStream();
            Encoding encode;
            switch (webResponse.CharacterSet.ToLower())
            {
                case "utf-8":
                    encode = Encoding.GetEncoding("utf-8");
                    break;
                case "gb2312":
                    encode = Encoding.GetEncoding("gb2312");
                    break;
                default:
                    encode = Encoding.GetEncoding("gb2312");
                    break;
            }
            StreamReader sr = new StreamReader(isr, encode);
            string strWeb = sr.ReadToEnd();
            sr.Close();
            webResponse.Close();
            return strWeb;
        }

        /// <summary>
        /// 将rss供粤贤的流数据返回
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        public Stream GetStreamRSS(string url)
        {
            string encUrl = UrlEncode(url, Encoding.GetEncoding("gb2312"));
            HttpWebRequest webRequest = (HttpWebRequest)WebRequest.Create(encUrl);
            HttpWebResponse webResponse = (HttpWebResponse)webRequest.GetResponse();

            // The caller owns this stream and must close it. The response is not closed here, so
            // its connection is held until then.
            return webResponse.GetResponseStream();
        }

        /// <summary>
        /// 将获取的文件二进制的流缓存
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        public byte[] GetStream(string url)
        {
            string encUrl = UrlEncode(url, Encoding.GetEncoding("gb2312"));
            byte[] buffer = null;

            HttpWebRequest webRequest = (HttpWebRequest)WebRequest.Create(encUrl);
            HttpWebResponse webResponse = (HttpWebResponse)webRequest.GetResponse();

            // Get a response stream from the response object.
            Stream stream = webResponse.GetResponseStream();
            // The body is read to its end whatever Content-Length says: it is -1 when the header is
            // missing or the response is chunked.
            MemoryStream body = new MemoryStream();

            int nSingle;
            while ((nSingle = stream.ReadByte()) != -1)
            {
                body.WriteByte(System.Convert.ToByte(nSingle));
            }
            buffer = body.ToArray();
            webResponse.Close();

            return buffer;
        }

        /// <summary>
        /// 向指定编码的URL发送请求
        /// </summary>
        /// <param name="url"></param>
        /// <param name="enc"></param>
        /// <returns></returns>
        public string Get(string url, Encoding enc)
        {
            // enc is used both to encode the URL and to decode the reply. The charset the server
            // declares is ignored.
            string encUrl = UrlEncode(url, enc);
            HttpWebRequest webRequest = (HttpWebRequest)WebRequest.Create(encUrl);
            HttpWebResponse webResponse = (HttpWebResponse)webRequest.GetResponse();

            Stream isr = webResponse.GetResponseStream();
            StreamReader sr = new StreamReader(isr, enc);
            string strWeb = sr.ReadToEnd();
            sr.Close();
            webResponse.Close();
            return strWeb;
        }

        /// <summary>
        /// 对指定的字符进行编码
        /// </summary>
        /// <param name="url"></param>
        /// <param name="enc"></param>
        /// <returns></returns>
        private string UrlEncode(string url, Encoding enc)
        {
            // Characters below 128 are copied unchanged, so '/', '?', '&' and '=' keep their
            // meaning and a whole URL can be passed. Every other character is written as all of its
            // bytes in enc, in lower-case hex: in gb2312 the bytes b0 a1 become "%b0%a1", in utf-8
            // a character of three bytes gives three.
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < url.Length; i++)
            {
                if (url[i] < 128)
                    sb.Append(url[i]);
                else
                {
                    int n = char.IsSurrogatePair(url, i) ? 2 : 1;
                    foreach (byte b in enc.GetBytes(url.Substring(i, n)))
                        sb.Append("%" + b.ToString("x").PadLeft(2, '0'));
                    i += n - 1;
                }
            }
            return sb.ToString();
        }
    }
}
