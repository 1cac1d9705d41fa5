/*
 * Checks DirectoryExtensions.Clear and Copy on two small folder trees, a game folder and a backup,
 * written into a fresh temp folder.
 */
using System;
using System.IO;
using System.Linq;
using Elvelor.Terminal.Common;
using Xunit;

namespace Elvelor.Terminal.Tests
{
    public class DirectoryExtensionsTests
    {
        private static string Write(string root, string relative, string text)
        {
            // Parent folders are made first, so a path such as "saves/world/level.dat" can be
            // written in one call.
            string path = Path.Combine(root, relative);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, text);
            return path;
        }

        /// <summary>
        /// The folder rules MinecraftBackup.Restore rests on, called as Restore calls them for
        /// AnythingElse.
        /// </summary>
        [Fact]
        public void RestoreReplacesAllButSavesAndTexturepacks()
        {
            string temp = Path.Combine(Path.GetTempPath(), "folder-tests-" + Guid.NewGuid());
            string game = Path.Combine(temp, "game"), backup = Path.Combine(temp, "backup");
            Write(game, "saves/world/level.dat", "old world");
            Write(game, "texturepacks/pack.zip", "old pack");
            Write(game, "mods/old.jar", "old mod");
            Write(game, "options.txt", "old options");
            Write(backup, "saves/other/level.dat", "backup world");
            Write(backup, "texturepacks/other.zip", "backup pack");
            Write(backup, "options.txt", "backup options");
            Write(backup, "config/saves/kept.cfg", "nested");

            // Clear removes everything at the top of the game folder except the named folders,
            // whose contents stay.
            DirectoryExtensions.Clear(game, "saves", "texturepacks");
            Assert.Equal(new[] { "saves", "texturepacks" }, Directory.GetFileSystemEntries(game).Select(Path.GetFileName).OrderBy(n => n));

            // Copy skips the named folders only at the top level: config/saves/kept.cfg still
            // arrives, but the backup's saves/other and texturepacks/other.zip do not.
            DirectoryExtensions.Copy(backup, game, "saves", "texturepacks");
            Assert.Equal("backup options", File.ReadAllText(Path.Combine(game, "options.txt")));
            Assert.Equal("nested", File.ReadAllText(Path.Combine(game, "config", "saves", "kept.cfg")));
            Assert.Equal(new[] { "world" }, Directory.GetDirectories(Path.Combine(game, "saves")).Select(Path.GetFileName));
            Assert.Equal(new[] { "pack.zip" }, Directory.GetFiles(Path.Combine(game, "texturepacks")).Select(Path.GetFileName));
            // The mods folder went with Clear, and the backup has none, so it stays gone.
            Assert.False(Directory.Exists(Path.Combine(game, "mods")));

            Directory.Delete(temp, true);
        }
    }
}
