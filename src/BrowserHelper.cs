using System;
using Microsoft.Win32;
using System.Windows;

namespace Elvelor.Terminal
{
    /// <summary>
    /// Reads the HTTP open command from HKEY_CLASSES_ROOT; returns an empty string when the key is
    /// missing.
    /// </summary>
    class BrowserHelper
    {
        /// <summary>
        ///  Gets the default browser, and strips out quotes and anything after 
        ///  ex. "IExplore.exe" -nohome
        /// </summary>
        /// <returns>File name of the application as a string</returns>
        public static string GetDefaultBrowser()
        {
            string browser = string.Empty;
            RegistryKey key = null;
            try
            {
                key = Registry.ClassesRoot.OpenSubKey(@"HTTP\shell\open\command");

                //trim off quotes
                if (key != null)
                    browser = key.GetValue(null).ToString().ToLower();

                // Only a command with arguments after the path is trimmed, e.g. "c:\x\ie.exe"
                // -nohome becomes c:\x\ie.exe.
                if (!browser.EndsWith("exe") && browser.Contains(".exe"))
                {
                    //get rid of everything after the ".exe"
                    browser = browser.Substring(0, browser.LastIndexOf(".exe") + 4);
                    //remove the quote off the front
                    browser = browser.TrimStart('"');
                }

            }
            finally
            {
                // Runs even if reading the value throws, so the registry handle is always
                // released.
                if (key != null)
                    key.Close();
            }

            return browser;
        }

        public static string GetUserAgent()
        {
            return "Elvelor Terminal 3.3.4897 (using XNA Framework Client Browser version ";
        }
    }
}
