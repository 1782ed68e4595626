using System;
using System.IO;
using System.Text;

namespace Us.FrameWork
{
    /// <summary>
    /// 文件操作
    /// </summary>
    public class UsFile
    {
        /// <summary>
        /// 写文件（物理路径），bAppend 为 true 时追加；没有的目录先建立
        /// </summary>
        /// <returns>true:成功 false:失败</returns>
        public static bool UsFileWritePhysics(string sPath, string sInfo, bool bAppend, Encoding encoding)
        {
            try
            {
                string sDir = Path.GetDirectoryName(sPath);
                if (!string.IsNullOrEmpty(sDir))
                {
                    Directory.CreateDirectory(sDir);
                }
                using (StreamWriter writer = new StreamWriter(sPath, bAppend, encoding))
                {
                    writer.Write(sInfo);
                }
                return true;
            }
            catch (Exception ex)
            {
                FileError.FileWriteErrorInfo(ex);
                return false;
            }
        }
    }
}
