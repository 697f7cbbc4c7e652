/*
 * Removes and lists folders on disk. DeletePath takes a path relative to the site root and deletes
 * that folder with all its contents, doing nothing if it is absent. GetDirectoryList takes a full
 * physical path instead.
 */
using System.IO;

namespace Belrolio.Common
{
    /// <summary>
    /// 文件操作
    /// </summary>
    public class FileOperate
    {
        /// <summary>
        /// 删除网站下的文件夹(如静态页的文件夹 /0/5/)
        /// </summary>
        public static void DeletePath(string path)
        {
            string dir = Tools.PhysicalPath + path;
            if (Directory.Exists(dir))
            {
                Directory.Delete(dir, true);
            }
        }

        /// <summary>
        /// 子文件夹列表
        /// </summary>
        public static DirectoryInfo[] GetDirectoryList(string path)
        {
            return new DirectoryInfo(path).GetDirectories();
        }
    }
}
