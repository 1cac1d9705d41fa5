/*
 * Checks Security.CheckMD5 against a small file: the right hash in upper case with surrounding
 * spaces passes, a different hash or a missing file fails, and a file held open elsewhere for
 * writing is still checked.
 */
using System;
using System.IO;
using Elvelor.Terminal.Common;
using Xunit;

namespace Elvelor.Terminal.Tests
{
    public class SecurityTests
    {
        [Fact]
        public void CheckMD5ComparesTheFilesHash()
        {
            string file = Path.GetTempFileName();
            File.WriteAllText(file, "abc");

            Assert.True(Security.CheckMD5(file, "  900150983CD24FB0D6963F7D28E17F72 "));
            Assert.False(Security.CheckMD5(file, "d41d8cd98f00b204e9800998ecf8427e"));
            // A missing file is expected to give false rather than an exception.
            Assert.False(Security.CheckMD5(file + ".missing", "900150983cd24fb0d6963f7d28e17f72"));
            // A file that another program holds open is still read.
            using (File.Open(file, FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite))
            {
                Assert.True(Security.CheckMD5(file, "900150983cd24fb0d6963f7d28e17f72"));
            }
            File.Delete(file);
        }
    }
}
