/*
 * Checks that LogHelper.WriteLog appends to log.txt in the startup folder, keeping entries in call
 * order.
 */
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace DrariRix
{
    public class LogHelperTests
    {
        [Fact]
        public void WriteLogAppendsEachEntry()
        {
            string path = Application.StartupPath + @"\log.txt";
            // Deleting first leaves only this test's entries, and File.Delete ignores a missing
            // file.
            File.Delete(path);
            LogHelper.WriteLog("first");
            LogHelper.WriteLog("second");
            string text = File.ReadAllText(path);
            int first = text.IndexOf("Message:first");
            Assert.True(first >= 0 && first < text.IndexOf("Message:second"), text);
        }
    }
}
