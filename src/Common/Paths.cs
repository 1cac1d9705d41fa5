using System.IO;

namespace Elvelor.Terminal.Common
{
    /// <summary>
    /// The program's own scratch folder in the user's temp directory; the settings' clear-cache
    /// button empties it.
    /// </summary>
    public static class Paths
    {
        public static string WorkingDir
        {
            get
            {
                return Path.Combine(Path.GetTempPath(), "Elvelor.Terminal");
            }
        }

        public static string InWorkingDir(string name)
        {
            return Path.Combine(WorkingDir, name);
        }
    }
}
