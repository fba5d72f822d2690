/*
 * Adds a block to log.txt in the application's startup directory, holding the current time and the
 * given message between two banner lines, followed by two blank lines.
 */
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
            // OpenOrCreate keeps the file's existing content, and the seek to the end below makes
            // each record append rather than overwrite. FileShare.None stops other writers while
            // the file is open.
            FileStream fs = new FileStream(strLogPath, FileMode.OpenOrCreate,
            FileAccess.Write, FileShare.None);
            StreamWriter streamWriter = new StreamWriter(fs, Encoding.Default);
            streamWriter.BaseStream.Seek(0, SeekOrigin.End);
            streamWriter.WriteLine("*********Exception*********");
            streamWriter.WriteLine("Time:" + DateTime.Now);
            streamWriter.WriteLine("Message:" + log);
            streamWriter.WriteLine("*********Exception*********");
            streamWriter.WriteLine();
            streamWriter.WriteLine();
            streamWriter.Close();
        }
    }
}
