/*
 * Compares a file's MD5 digest, written as lowercase hex, with an expected hash string, ignoring
 * case and surrounding whitespace; any failure makes it return false instead of throwing.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Elvelor.Terminal.Common
{
    public static class Security
    {
        public static bool CheckMD5(string filename, string hash)
        {
            try
            {
                StringBuilder md5file = new StringBuilder();
                using (var md5 = MD5.Create())
                {
                    // FileShare.ReadWrite lets the file be hashed while another process still has
                    // it open for writing.
                    using (var fs = System.IO.File.Open(filename, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                    {
                        foreach (var b in md5.ComputeHash(fs))
                        {
                            md5file.Append(b.ToString("x2"));
                        }
                    }
                }
                return hash.ToLower().Trim() == md5file.ToString().ToLower().Trim();
            }
            catch
              {
                return false;
            }
        }
    }
}
