/*
 * Static text helpers that strip HTML tags and links, cut text to a length, measure width with CJK
 * characters counted double, and wrap Regex calls that always match case-insensitively. Both
 * CutString overloads run delHtml first, so a length counts visible text only.
 */
using System;
using System.Text.RegularExpressions;

namespace Belrolio.Common
{
    public class StringOperate
    {
        /// <summary>
        /// 按SUFFIX字符截取RAWSTRING字符串中的前LENGTH个字符串。
        /// </summary>
        /// <param name="rawString">原始字符串</param>
        /// <param name="length">截取长度</param>
        /// <param name="suffix">后缀,如果没有后缀使用 ""</param>
        /// <returns>截取后的字符串</returns>
        public static string CutString(string rawString, int length, string suffix)
        {
            // Tags are removed before measuring, so "<b>Hello</b> world" with length 5 and suffix
            // "..." gives "Hello...".
            rawString = delHtml(rawString);
            // A length of -1 or below means no limit and returns the stripped text whole; the
            // suffix is added only when text is actually cut.
            if (rawString.Length <= length || length <= -1)
            {
                return rawString;
            }
            return rawString.Substring(0, length) + suffix;
        }

        /// <summary>
        /// 截取指定长度字符串
        /// </summary>
        /// <param name="rawString">原始字符串</param>
        /// <param name="length">截取长度</param>
        /// <returns>截取的字符串</returns>
        public static string CutString(string rawString, int length)
        {
            rawString = delHtml(rawString);
            int strLength;
            strLength = rawString.Length;
            if (strLength > length)
            {
                return rawString.Substring(0, length);
            }
            return rawString;
        }

        public static MatchCollection MatchCollection(string input, string patt)
        {
            // A new Regex is built on every call with IgnoreCase, so patterns need no upper and
            // lower case variants.
            Regex myRegex = new Regex(patt, RegexOptions.IgnoreCase);
            return myRegex.Matches(input);
        }


        /// <summary>
        /// 预处理输入参数函数:去除HTML标记
        /// </summary>
        /// <param name="str">原始文本</param>
        /// <returns>结果字符串</returns>
        public static string delHtml(string str)
        {
            // Null, empty or whitespace-only input is returned as it is; otherwise every span from
            // '<' to the next '>' is removed, so "a<br/>b" becomes "ab".
            if (str == null || str.Trim() == "")
                return str;
            else
                return Regex.Replace(str, "<[^>]+>", "");
        }

        /// <summary>
        /// 去除文本的A标记
        /// </summary>
        /// <param name="str">原始文本</param>
        /// <returns>结果文本</returns>
        public static string delLink(string str)
        {
            // Each <a ...>text</a> becomes its text; the lazy groups pair an opening tag with the
            // nearest closing one, and \b stops tags such as <abbr> from matching.
            if (str == null || str.Trim() == "")
                return str;
            else
                return Regex.Replace(str, @"(<[aA]\b[\s\S]*?>)([\s\S]*?)(</[aA]>)", "$2");
        }

        /// <summary>
        /// 正则替换
        /// </summary>
        /// <param name="input"></param>
        /// <param name="patt"></param>
        /// <param name="replacetext"></param>
        /// <returns></returns>
        public static string Replace(string input, string patt, string replacetext)
        {
            Regex myRegex = new Regex(patt, RegexOptions.IgnoreCase);
            return myRegex.Replace(input, replacetext);
        }

        /// <summary>
        /// 判断指定的文本是否符合指定的正则表达式字符串
        /// </summary>
        /// <param name="input"></param>
        /// <param name="patt"></param>
        /// <returns></returns>
        public static bool IsMatch(string input, string patt)
        {
            return Regex.IsMatch(input, patt, RegexOptions.IgnoreCase);
        }

        public static Match Match(string input, string patt)
        {
            Regex RE = new Regex(patt, RegexOptions.IgnoreCase);
            // Only the first match is returned; check Success before reading its groups.
            return RE.Match(input);
        }


        /// <summary>
        /// 得到字符串的长度，一个汉字长度为2
        /// </summary>
        /// <param name="s">字符串</param>
        /// <returns></returns>
        public static int GetTextLength(string s)
        {
            if (s == null)
                return -1;
            else
            {
                // Each character from 一 to 龥 becomes two asterisks, so "ab中" measures 4; null
                // gives -1 instead of throwing.
                s = Regex.Replace(s, "[一-龥]", "**", RegexOptions.IgnoreCase);
                return s.Length;
            }
        }

        /// <summary>
        /// 清楚HTML以清楚不必要的空格
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static string CleanHtml(string str)
        {
            // The brackets here are the full-width ＞ and ＜, not ASCII ones; whitespace between
            // them is dropped, then each CRLF with the whitespace after it.
            str = System.Text.RegularExpressions.Regex.Replace(str, @"＞\s+?＜", "＞＜");
            str = System.Text.RegularExpressions.Regex.Replace(str, @"\r\n\s*", "");
            return str;
        }
    }
}
