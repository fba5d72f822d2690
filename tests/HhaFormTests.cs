/*
 * Checks through reflection that HhaForm's non-public static HHA_CompileHHP builds a CHM beside
 * its project file, leaves a progress message in the form's log1 field, and returns false for a
 * project whose listed page does not exist.
 */
using System;
using System.IO;
using System.Reflection;
using Xunit;

namespace DrariRix
{
    public class HhaFormTests
    {
        [Fact]
        public void CompileWritesChmBesideProject()
        {
            // A random folder name keeps runs apart.
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, "a.html"), "<html><body>A</body></html>");
            File.WriteAllText(Path.Combine(dir, "p.hhp"),
                "[OPTIONS]\nCompiled file=p.chm\nDefault topic=a.html\n\n[FILES]\na.html\n");
            // b.html is never written, so this project refers to a missing page.
            File.WriteAllText(Path.Combine(dir, "missing.hhp"),
                "[OPTIONS]\nCompiled file=m.chm\nDefault topic=b.html\n\n[FILES]\nb.html\n");
            using (HhaForm form = new HhaForm())
            {
                BindingFlags flags = BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.Instance;
                Type getInfo = typeof(HhaForm).GetNestedType("GetInfo", flags);
                // Invoke gets null as its target because the method is static, and both callbacks
                // are bound to this form instance.
                Func<string, object> compile = hhp => typeof(HhaForm).GetMethod("HHA_CompileHHP", flags).Invoke(null, new object[]
                {
                    Path.Combine(dir, hhp),
                    Delegate.CreateDelegate(getInfo, form, "GetInfo1"),
                    Delegate.CreateDelegate(getInfo, form, "GetInfo2"), 0
                });
                Assert.Equal(true, compile("p.hhp"));
                Assert.True(File.Exists(Path.Combine(dir, "p.chm")));
                // p.chm matches the Compiled file entry in p.hhp.
                Assert.Equal("Writing CHM p.chm", typeof(HhaForm).GetField("log1", flags).GetValue(form));
                // A project whose page is missing fails to compile and must not report success.
                Assert.Equal(false, compile("missing.hhp"));
            }
        }
    }
}
