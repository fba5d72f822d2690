/*
 * Starts the Windows Forms application with HhaForm as its main window.
 */
using System;
using System.Windows.Forms;

namespace DrariRix
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // Only the exception message is logged, not its stack trace.
            Application.ThreadException += (sender, e) => LogHelper.WriteLog(e.Exception.Message);
            Application.Run(new HhaForm());
        }
    }
}
