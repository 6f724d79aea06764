using System;
using System.IO;

namespace Utilities.Log
{
    /// <summary>
    /// 写日志文件的单件，文件在程序目录下的log.txt
    /// </summary>
    public class SingletonLogger
    {
        private static readonly SingletonLogger m_oInstance = new SingletonLogger();
        /// <summary>
        /// Fixed to the application base directory, not the working directory.
        /// </summary>
        private readonly string m_strFileName = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "log.txt");

        public static SingletonLogger Instance
        {
            get { return m_oInstance; }
        }

        public void Info(string strMessage)
        {
            Write("INFO", strMessage);
        }

        public void Debug(string strMessage)
        {
            Write("DEBUG", strMessage);
        }

        private void Write(string strLevel, string strMessage)
        {
            // Serializes writes from threads of this process only.
            lock (this)
            {
                try
                {
                    // Only IOException is dropped; UnauthorizedAccessException, for example, still
                    // reaches the caller.
                    File.AppendAllText(m_strFileName, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + strLevel + " " + strMessage + Environment.NewLine);
                }
                catch (IOException)
                {
                }
            }
        }
    }
}
