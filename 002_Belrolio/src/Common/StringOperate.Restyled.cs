using System;
using System.Text.RegularExpressions;
using System.Web;

namespace Belrolio.Common
{
    /// <summary>
    /// 字符串处理类
    /// </summary>
    public class StringOperate
    {
        public StringOperate()
        {
        }


        /// <summary>
        /// 截取字符并添加省略符
        /// </summary>
        /// <param name="rawString">原始字符串</param>
        /// <param name="length">保留长度</param>
        /// <param name="suffix">省略符，如“...”、“>>”</param>
        /// <returns></returns>
        public static string CutString(string rawString, int length, string suffix)
        {
            rawString = StringOperate.delHtml(rawString);
            if (rawString.Length > length && length > -1)
            {
                return rawString.Substring(0, length) + suffix;
            }
            else
                return rawString;
        }
        /// <summary>
        /// 截取字符
        /// </summary>
        /// <param name="rawString">原始字符串</param>
        /// <param name="length">保留长度</param>
        /// <returns></returns>
        public static string CutString(string rawString, int length)
        {
            rawString = StringOperate.delHtml(rawString);
            int len = rawString.Length;
            if (len > length)
            {

                return rawString.Substring(0, length);
            }
            return rawString;
        }
        /// <summary>
        /// 获取匹配表达式的数据集合
        /// </summary>
        /// <param name="input">测试文本</param>
        /// <param name="patt">正则表达式</param>
        /// <returns></returns>
        public static MatchCollection MatchCollection(string input, string patt)
        {
            return Regex.Matches(input, patt, RegexOptions.IgnoreCase);
        }
        /// <summary>
        /// 删除所有HTML标签
        /// </summary>
        /// <param name="str">测试文本</param>
        /// <returns></returns>
        public static string delHtml(string str)
        {
            if (str != null && str.Trim() != "")
                return Regex.Replace(str, "<[^>]+>", "");
            else
                return str;
        }
        /// <summary>
        /// 删除所有连接,如果链接中有文字将保留
        /// </summary>
        /// <param name="str">测试文本</param>
        /// <returns></returns>
        public static string delLink(string str)
        {
            if (str != null && str.Trim() != "")
                return Regex.Replace(str, @"(<[aA]\b[\s\S]*?>)([\s\S]*?)(</[aA]>)", "$2");
            else
                return str;
        }
        /// <summary>
        /// 按匹配替换
        /// </summary>
        /// <param name="input">测试文本</param>
        /// <param name="patt">正则表达式</param>
        /// <param name="replacetext">替换字符</param>
        /// <returns></returns>
        public static string Replace(string input, string patt, string replacetext)
        {
            return Regex.Replace(input, patt, replacetext, RegexOptions.IgnoreCase);
        }
        /// <summary>
        /// 是否是正确匹配
        /// </summary>
        /// <param name="input"></param>
        /// <param name="patt"></param>
        /// <returns></returns>
        public static bool IsMatch(string input, string patt)
        {
            return Regex.IsMatch(input, patt, RegexOptions.IgnoreCase);
        }
        /// <summary>
        /// 获取匹配表达式的字符
        /// </summary>
        /// <param name="input"></param>
        /// <param name="patt"></param>
        /// <returns></returns>
        public static System.Text.RegularExpressions.Match Match(string input, string patt)
        {
            return Regex.Match(input, patt, RegexOptions.IgnoreCase);
        }
        /// <summary>
        /// 获取字符串长度，一个汉字算两个字符
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        public static int GetTextLength(string s)
        {
            if (s == null) return -1;
            //获取字符串的长度,一个汉字算两个字符
            s = Regex.Replace(s, @"[一-龥]", "**", RegexOptions.IgnoreCase);
            return s.Length;//取得字符串长度
        }


        /// <summary>
        /// 清除Html代码中不显示成分
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static string CleanHtml(string str)
        {
            str = Regex.Replace(str, @"＞\s+?＜", "＞＜");
            str = Regex.Replace(str, @"\r\n\s*", "");
            return str;
        }
    }
}
