/*
 * Reads a whole file into a byte array.
 */
using System.IO;

namespace Utilities
{
    public class FileUtil
    {
        /// <summary>
        /// 读取文件的全部字节
        /// </summary>
        public static byte[] ReadBinaryData(string strFileName)
        {
            return File.ReadAllBytes(strFileName);
        }
    }
}
