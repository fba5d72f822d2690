using System;
using System.Text;
using System.IO;

namespace DrariRix
{
    public static class LogHelper
    {
        public static void WriteLog(string log)
        {
            string strLogPath;
            strLogPath = System.Windows.Forms.Application.StartupPath + @"\log.txt";
            // OpenOrCreate keeps existing content, so each call appends to one log beside the
            // executable; FileShare.None makes a concurrent writer fail here.
            FileStream fs = new FileStream(strLogPath, FileMode.OpenOrCreate,
            FileAccess.Write, FileShare.None);
            StreamWriter m_streamWriter = new StreamWriter(fs, Encoding.Default);
            // Seek to end before writing, otherwise OpenOrCreate starts at offset zero and
            // overwrites old entries.
            m_streamWriter.BaseStream.Seek(0, SeekOrigin.End);
            m_streamWriter.WriteLine("*********Exception*********");
            m_streamWriter.WriteLine("Time:" + DateTime.Now);
            m_streamWriter.WriteLine("Message:" + log);
            m_streamWriter.WriteLine("*********Exception*********");
            m_streamWriter.WriteLine();
            m_streamWriter.WriteLine();
            // Close also closes the underlying FileStream.
            m_streamWriter.Close();
        }
    }
}
