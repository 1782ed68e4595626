/*
 * Turns a GZip-compressed byte array back into text, and returns an empty string instead of
 * throwing on null or corrupt input.
 */
using System;
using System.IO;
using System.IO.Compression;

namespace LanviRen.Extend.admin.extbook
{
    /// <summary>
    /// GZip 解压.
    /// </summary>
    public class GzipHelper
    {
        /// <summary>
        /// 解压 GZip 数据为字符串，失败时返回空串.
        /// </summary>
        public static string DecompressGZip(byte[] buf)
        {
            string sRes = "";
            try
            {
                GZipStream zipStream = new GZipStream(new MemoryStream(buf), CompressionMode.Decompress);
                // StreamReader decodes as UTF-8 unless a byte order mark says otherwise, and
                // disposing it also closes the GZip and memory streams.
                using (StreamReader reader = new StreamReader(zipStream))
                {
                    sRes = reader.ReadToEnd();
                }
            }
            catch (Exception)
            {
                sRes = "";
            }
            return sRes;
        }
    }
}
