/*
 * Extension methods on folder path strings for deleting, emptying and copying folder trees. Clear
 * and Copy skip excepted names only at the top level.
 */
using System.IO;
using System.Linq;

namespace Elvelor.Terminal.Common
{
    public static class DirectoryExtensions
    {
        public static void DeleteIfExists(this string path)
        {
            if (Directory.Exists(path))
            {
                Delete(path);
            }
        }

        public static void Delete(this string path)
        {
            // The true flag removes the contents too, and a missing folder throws, which
            // DeleteIfExists guards against.
            Directory.Delete(path, true);
        }

        /// <summary>
        /// Leaves the folder existing and empty but for the top-level names in except.
        /// </summary>
        public static void Clear(this string path, params string[] except)
        {
            // Creating the folder first means a missing folder ends up existing and empty instead
            // of throwing.
            Directory.CreateDirectory(path);
            // Names match exactly and case-sensitively, and ToList takes the whole listing before
            // any entry is deleted.
            foreach (var entry in new DirectoryInfo(path).EnumerateFileSystemInfos().Where(e => !except.Contains(e.Name)).ToList())
            {
                if (entry is DirectoryInfo)
                {
                    Delete(entry.FullName);
                }
                else
                {
                    entry.Delete();
                }
            }
        }

        /// <summary>
        /// Copies the folder tree of source into target, leaving out the top-level names in except.
        /// </summary>
        public static void Copy(this string source, string target, params string[] except)
        {
            Directory.CreateDirectory(target);
            foreach (var file in new DirectoryInfo(source).GetFiles().Where(f => !except.Contains(f.Name)))
            {
                // Files already in target are overwritten.
                file.CopyTo(Path.Combine(target, file.Name), true);
            }
            foreach (var directory in new DirectoryInfo(source).GetDirectories().Where(d => !except.Contains(d.Name)))
            {
                // No except is passed on, so an excepted name is skipped only at the top level,
                // not in subfolders.
                Copy(directory.FullName, Path.Combine(target, directory.Name));
            }
        }
    }
}
