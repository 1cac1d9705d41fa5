/*
 * Round-trips .mvc archives: builds a backup and a modpack into a per-test temp folder, reopens
 * them, and checks Extract, Validate, the listed contents and the extracted files. It also checks
 * refusals: a file opened as the wrong type, a backup opened from a file being built again, input
 * that is not a zip, and entries that climb out of the working folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using Elvelor.Terminal.Common;
using Elvelor.Terminal.VersionChanger;
using Xunit;

namespace Elvelor.Terminal.Tests
{
    /// <summary>
    /// All tests that use the program's working folder stand in this one class, so xunit runs
    /// them one after another.
    /// </summary>
    public class MvcFileTests : IDisposable
    {
        /// <summary>
        /// xunit makes a new instance for each test, so every test gets its own unique folder,
        /// which Dispose deletes again.
        /// </summary>
        private readonly string mTemp = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "mvc-tests-" + Guid.NewGuid())).FullName;

        public void Dispose()
        {
            Directory.Delete(mTemp, true);
        }

        private string BuildBackup()
        {
            string game = Path.Combine(mTemp, "game");
            Directory.CreateDirectory(Path.Combine(game, "saves", "world"));
            Directory.CreateDirectory(Path.Combine(game, "texturepacks"));
            File.WriteAllText(Path.Combine(game, "saves", "world", "level.dat"), "level");
            File.WriteAllText(Path.Combine(game, "texturepacks", "pack.zip"), "pack");
            File.WriteAllText(Path.Combine(game, "options.txt"), "options");
            // MinecraftPath is a static property, so this points it at the test game folder for
            // the whole process.
            MinecraftVersionChanger.MinecraftPath = game;

            var backup = new MinecraftBackup();
            backup.components.AddRange(new[] { BackupComponents.Worlds, BackupComponents.Texturepacks, BackupComponents.AnythingElse });
            string file = Path.Combine(mTemp, "backup.mvc");
            bool success = false;
            // BuildAndSave is called directly and success is read right after, so the test relies
            // on the callback having run before the call returns.
            backup.BuildAndSave(file, progress => { }, result => success = result);
            Assert.True(success);
            return file;
        }

        private string BuildModpack()
        {
            var modpack = new ModPack();
            // As ShowEditDialog leaves the working folder.
            modpack.workingDir.Clear();
            File.WriteAllText(Path.Combine(modpack.workingDir, "description"), "A pack");
            string file = Path.Combine(mTemp, "modpack.mvc");
            bool success = false;
            // Client 2 with mods 4 and 7; the opening test expects them listed as 4, 7, 2.
            modpack.BuildAndSave(file, new MinecraftClient { Id = 2 }, new List<ClientMod> { new ClientMod { Id = 4 }, new ClientMod { Id = 7 } }, result => success = result);
            Assert.True(success);
            return file;
        }

        [Fact]
        public void BackupBuildsAndOpensWithEveryComponent()
        {
            var backup = new MinecraftBackup(BuildBackup());

            Assert.True(backup.Extract());
            Assert.True(backup.Validate());
            // Components are listed by enum name, in the order BuildBackup added them.
            Assert.Equal(new[] { "Worlds", "Texturepacks", "AnythingElse" }, backup.contentInformation);
            // Extract puts the game files under a backup subfolder of the working folder; the
            // modpack test finds its files under modpack instead.
            string root = Path.Combine(backup.workingDir, "backup");
            Assert.Equal("level", File.ReadAllText(Path.Combine(root, "saves", "world", "level.dat")));
            Assert.Equal("pack", File.ReadAllText(Path.Combine(root, "texturepacks", "pack.zip")));
            Assert.Equal("options", File.ReadAllText(Path.Combine(root, "options.txt")));
        }

        [Fact]
        public void ModpackBuildsAndOpensWithModsThenClient()
        {
            var modpack = new ModPack(BuildModpack());

            Assert.True(modpack.Extract());
            Assert.True(modpack.Validate());
            Assert.Equal(new[] { "4", "7", "2" }, modpack.contentInformation);
            Assert.Equal("A pack", File.ReadAllText(Path.Combine(modpack.workingDir, "modpack", "description")));
        }

        [Fact]
        public void AFileValidatesOnlyAsItsOwnType()
        {
            // Each file is opened as the other type: extraction succeeds, but Validate rejects it.
            var modpackAsBackup = new MinecraftBackup(BuildModpack());
            var backupAsModpack = new ModPack(BuildBackup());

            Assert.True(modpackAsBackup.Extract());
            Assert.False(modpackAsBackup.Validate());
            Assert.True(backupAsModpack.Extract());
            Assert.False(backupAsModpack.Validate());
        }

        [Fact]
        public void BackupOpenedFromAFileCannotBeBuilt()
        {
            var backup = new MinecraftBackup(BuildBackup());
            string file = Path.Combine(mTemp, "again.mvc");
            bool success = true;

            // A backup created from a file is expected to refuse building: the callback reports
            // false and no file appears.
            backup.BuildAndSave(file, progress => { }, result => success = result);

            Assert.False(success);
            Assert.False(File.Exists(file));
        }

        [Fact]
        public void ExtractRefusesAFileThatIsNotAZipOrEscapesTheWorkingFolder()
        {
            string notZip = Path.Combine(mTemp, "notzip.mvc");
            File.WriteAllText(notZip, "not a zip archive");
            Assert.False(new MinecraftBackup(notZip).Extract());

            string file = Path.Combine(mTemp, "escape.mvc");
            using (var zip = ZipFile.Open(file, ZipArchiveMode.Create))
            {
                zip.CreateEntry("content");
                // This entry name climbs one level up out of the modpack's working folder, which
                // would land it at the path checked below.
                zip.CreateEntry("../escaped.txt");
            }
            string escaped = Paths.InWorkingDir("escaped.txt");
            // Removing a leftover from earlier runs makes the File.Exists check below meaningful.
            File.Delete(escaped);
            var modpack = new ModPack(file);

            Assert.False(modpack.Extract());
            Assert.False(File.Exists(escaped));
            // The harmless entry is not extracted either, so Extract refuses the archive as a
            // whole.
            Assert.False(File.Exists(Path.Combine(modpack.workingDir, "content")));
        }
    }
}
