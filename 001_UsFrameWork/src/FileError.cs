/*
 * Appends timestamped error records, holding the exception text and optional SQL, to
 * ~/App_Data/sqllog.txt as UTF-8 and creates the folder if needed; write failures are swallowed.
 */
using System;
using System.IO;

namespace Us.FrameWork
{
    /// <summary>
    /// 错误日志：写入 ~/App_Data/sqllog.txt
    /// </summary>
    public class FileError
    {
        /// <summary>
        /// 写文件，bCoverage 为 true 时追加
        /// </summary>
        public static bool FileWritePhysics(String sPath, String sInfo, bool bCoverage, System.Text.Encoding sType)
        {
            try
            {
                // The second StreamWriter argument means append; false overwrites the file.
                using (StreamWriter skyStreamFile = new StreamWriter(sPath, bCoverage, sType))
                {
                    skyStreamFile.Write(sInfo);
                }
                return (true);
            }
            catch
            {
                return (false);
            }
        }

        //写日志
        public static void FileWriteErrorInfo(Exception ex)
        {
            FileWriteErrorInfo(ex, "");
        }

        public static void FileWriteErrorInfo(Exception ex, string sSQL)
        {
            string sPath = UsMapPath.UsPath("~/App_Data/sqllog.txt");
            string strWrite = "\r\n" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "\r\n";
            if (ex != null)
            {
                strWrite = strWrite + "error信息:" + ex.ToString() + "\r\n";
            }
            if (!string.IsNullOrEmpty(sSQL))
            {
                strWrite = strWrite + "error:" + sSQL + "\r\n";
            }
            try
            {
                // A failure here is ignored; the write below then fails inside FileWritePhysics
                // and only returns false, which this method discards.
                Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(sPath)));
            }
            catch
            {
            }
            FileWritePhysics(sPath, strWrite, true, System.Text.Encoding.UTF8);
        }
    }
}
