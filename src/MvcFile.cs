/*
 * Packs and unpacks zip archives that carry a "content" metadata entry, through a shared base
 * class with two kinds: Minecraft backups and modpacks. Each kind names a content type and a
 * temporary working directory. Extract unzips fileName into that directory, Validate reads the
 * content entry to check the type and fill contentInformation, and Pack writes the content entry
 * and zips the directory. Backups copy chosen parts of the Minecraft folder in or out of the
 * working directory, while modpacks store mod and client ids plus an optional description and
 * image. The public workflows report success through an optional callback.
 */
using System;
using System.CodeDom;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using Ionic.Zip;
using Elvelor.Terminal.Common;

namespace Elvelor.Terminal
{
    /// <summary>
    /// Subclasses supply contentType, which must match the first field of the content entry, and
    /// workingDir, the folder that Extract fills and Pack zips; every workflow recreates and
    /// deletes that folder, so overlapping operations of the same kind act on the same files.
    /// </summary>
    abstract class MvcFile
    {
        public abstract string contentType { get; }
        public abstract string workingDir { get; }

        private string mFileName;
        /// <summary>
        /// Only a path to an existing file is stored; a null or missing path is ignored, so an
        /// object built without a valid file stays unopened (isOpenedFile false), which the
        /// backup's BuildAndSave requires and Restore rejects.
        /// </summary>
        public string fileName
        {
            get { return mFileName; }
            set
            {
                if (File.Exists(value))
                {
                    mFileName = value;
                }
            }
        }

        /// <summary>
        /// Items of the content entry: filled by Validate after reading, read by Pack when writing,
        /// e.g. "modpack;12,7,3" for mods 12 and 7 with client 3.
        /// </summary>
        public string[] contentInformation;

        public bool isOpenedFile { get { return fileName != null; } }

        /// <summary>
        /// Extracts the mvc file.
        /// </summary>
        /// <param name="SetProgress">Set progress.</param>
        public bool Extract(ProgressSetter SetProgress = null)
        {
            // Cleaning up enviroment-
            Elvelor.Terminal.Common.DirectoryExtensions.DeleteIfExists(workingDir);
            // Extraction always starts from an empty working directory, so files from an earlier
            // archive cannot reach Validate or a restore.
            Directory.CreateDirectory(workingDir);

            // Unzip everything and load content information-
            ZipFile zip;
            try
            {
                // An unreadable or non-zip file ends here with false, leaving the empty working
                // directory behind.
                zip = ZipFile.Read(fileName);
            }
            catch
            {
                return false;
            }
            using (zip)
            {
                zip.ParallelDeflateThreshold = -1;
                zip.ExtractProgress += (sender, e) =>
                {
                    if (e.EventType == ZipProgressEventType.Extracting_AfterExtractEntry)
                    {
                        // Change the progress of the main application!
                        if (SetProgress != null)
                        {
                            // Reports a percentage after each entry, e.g. 3 of 12 entries
                            // extracted gives 25.
                            SetProgress(new Common.Progress(((float)e.EntriesExtracted / e.EntriesTotal) * 100f));
                        }
                    }
                };

                try
                {
                    // Every entry is checked before anything is written, so an archive with any
                    // entry name resolving outside the working directory is rejected as a whole
                    // and nothing is extracted.
                    if (zip.Entries.Any(entry => !IsInsideDirectory(workingDir, entry.FileName)))
                    {
                        return false;
                    }

                    zip.ExtractAll(workingDir, ExtractExistingFileAction.OverwriteSilently);
                }
                catch
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Resolves the entry against the working directory and checks the result still starts with
        /// it. The root gets exactly one trailing separator so a sibling such as tmp2 is not taken
        /// for tmp, and an entry like ../x.txt resolves above the root and fails. Case is ignored.
        /// </summary>
        private static bool IsInsideDirectory(string baseDir, string entryName)
        {
            string root = Path.GetFullPath(baseDir).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            string target = Path.GetFullPath(Path.Combine(root, entryName));
            return target.StartsWith(root, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Validate if this mvc file is a valid and of the right type.
        /// </summary>
        /// <returns>If it is valid and of the right type.</returns>
        public bool Validate()
        {
            // The content entry is expected as type;item,item. The type must equal contentType
            // exactly; items are split on commas with empty ones dropped, so
            // "backup;Worlds,,Texturepacks" yields two items.
            if (File.Exists(workingDir + Path.DirectorySeparatorChar + "content"))
            {
                string[] contentParts = File.ReadAllText(workingDir + Path.DirectorySeparatorChar + "content").Split(';');

                if (contentParts[0] == contentType)
                {
                    contentInformation = contentParts[1].Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Pack an mvc file.
        /// </summary>
        /// <param name="filename">The output file path.</param>
        /// <param name="SetProgress">Set Progress.</param>
        /// <returns></returns>
        public bool Pack(string filename, ProgressSetter SetProgress = null)
        {
            // Write metadata to file-
            File.WriteAllText(Paths.InWorkingDir("content"), this.contentType + ";" + string.Join(",", this.contentInformation));

            // Packing:+
            using (ZipFile zip = new ZipFile())
            {
                zip.CompressionLevel = Ionic.Zlib.CompressionLevel.BestCompression;
                zip.ParallelDeflateThreshold = -1;
                zip.SaveProgress += (sender, e) =>
                {
                    if (e.EventType == ZipProgressEventType.Saving_AfterWriteEntry)
                    {
                        // Change the progress of the main application!
                        if (SetProgress != null)
                        {
                            SetProgress(new Common.Progress(((float)e.EntriesSaved / e.EntriesTotal) * 100f));
                        }
                    }
                };

                try
                {
                    // The working directory's contents go under a folder named after contentType
                    // and the content entry goes to the archive root, which is why Restore and
                    // Load read files from workingDir/contentType after extracting.
                    zip.AddDirectory(this.workingDir, this.contentType);
                    zip.AddFile(Paths.InWorkingDir("content"), "");

                    zip.Save(filename);
                }
                catch
                {
                    return false;
                }
            }

            return true;
        }
    }

    /// <summary>
    /// Backup of selected parts of the Minecraft folder; components decides what BuildAndSave
    /// copies, and Restore replaces it with the list stored in the archive.
    /// </summary>
    class MinecraftBackup : MvcFile
    {
        public override string contentType { get { return "backup"; } }
        public override string workingDir { get { return Paths.InWorkingDir("backuptmp"); } }

        public List<BackupComponents> components = new List<BackupComponents>();

        public MinecraftBackup(string filename = null)
        {
            this.fileName = filename;
        }

        /// <summary>
        /// Restores Minecraft based on this backup.
        /// The backup has to be extracted, so this will also be done.
        /// </summary>
        /// <param name="SetProgress">The progress setter.</param>
        /// <param name="AfterFunction">Will be executed after restoring has finished. Success is the first parameter.</param>
        public void Restore(ProgressSetter SetProgress, Action<bool> AfterFunction = null)
        {
            bool finishwitherror = false;

            // Restoring needs a file set through the constructor; without one the callback gets
            // false and nothing is touched.
            if (isOpenedFile)
            {
                SetProgress(new Progress(-1));

                // Extraction-
                var extracted = Extract(SetProgress);

                // Either failure shows a localized error box and still falls through to deleting
                // the working directory below.
                if (!extracted || !Validate()) // Invalid file.
                {
                    System.Windows.MessageBox.Show(Translation.get("backup_invalid"), Translation.get("error"), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);
                    finishwitherror = true;
                }
                else
                {
                    // Restore-
                    components = contentInformation.Select(x =>
                        {
                            // Items are enum member names written by BuildAndSave through
                            // ToString, so "Worlds" parses back to BackupComponents.Worlds.
                            return (BackupComponents)Enum.Parse(typeof(BackupComponents), x);
                        }).ToList<BackupComponents>();

                    SetProgress(new Progress(-1));

                    if (components.Contains(BackupComponents.Worlds))
                    {
                        // Each part deletes the live folder before copying the backup's version,
                        // so the result mirrors the backup instead of merging with what was there.
                        Common.DirectoryExtensions.DeleteIfExists(VersionChanger.MinecraftVersionChanger.MinecraftPath + Path.DirectorySeparatorChar + "saves");
                        Common.DirectoryExtensions.Copy(this.workingDir + Path.DirectorySeparatorChar + this.contentType + Path.DirectorySeparatorChar + "saves", VersionChanger.MinecraftVersionChanger.MinecraftPath + Path.DirectorySeparatorChar + "saves");
                    }
                    if (components.Contains(BackupComponents.Texturepacks))
                    {
                        Common.DirectoryExtensions.DeleteIfExists(VersionChanger.MinecraftVersionChanger.MinecraftPath + Path.DirectorySeparatorChar + "texturepacks");
                        Common.DirectoryExtensions.Copy(this.workingDir + Path.DirectorySeparatorChar + this.contentType + Path.DirectorySeparatorChar + "texturepacks", VersionChanger.MinecraftVersionChanger.MinecraftPath + Path.DirectorySeparatorChar + "texturepacks");
                    }
                    if (components.Contains(BackupComponents.AnythingElse))
                    {
                        // The names saves and texturepacks are passed to both calls, the same
                        // folders handled by the two steps above.
                        Common.DirectoryExtensions.Clear(VersionChanger.MinecraftVersionChanger.MinecraftPath, "saves", "texturepacks");
                        Common.DirectoryExtensions.Copy(this.workingDir + Path.DirectorySeparatorChar + this.contentType, VersionChanger.MinecraftVersionChanger.MinecraftPath, "saves", "texturepacks");
                    }
                }

                // Finish-
                Common.DirectoryExtensions.Delete(workingDir);
            }
            else
            {
                finishwitherror = true;
            }

            if (AfterFunction != null) AfterFunction(!finishwitherror);
        }

        /// <summary>
        /// Builds this backup based on the chosen components and saves it to the specified filename.
        /// </summary>
        /// <param name="filename">Output file.</param>
        /// <param name="SetProgress">The progress seterr.</param>
        /// <param name="AfterFunction">Will be executed after finishing. Success is the first parameter.</param>
        public void BuildAndSave(string filename, ProgressSetter SetProgress, Action<bool> AfterFunction = null)
        {
            bool finishwitherror = false;

            // Building is only for a backup created without a file; an opened backup reports
            // failure.
            if (!isOpenedFile)
            {
                try
                {
                    // Create RAW Files-
                    SetProgress(new Progress(-1));
                    Common.DirectoryExtensions.DeleteIfExists(workingDir);
                    // The working directory mirrors the Minecraft folder layout, so Pack stores
                    // e.g. saves at backup/saves, where Restore reads it back.
                    Directory.CreateDirectory(workingDir);

                    if (components.Contains(BackupComponents.Worlds))
                    {
                        Common.DirectoryExtensions.Copy(VersionChanger.MinecraftVersionChanger.MinecraftPath + Path.DirectorySeparatorChar + "saves", workingDir + Path.DirectorySeparatorChar + "saves");
                    }
                    if (components.Contains(BackupComponents.Texturepacks))
                    {
                        Common.DirectoryExtensions.Copy(VersionChanger.MinecraftVersionChanger.MinecraftPath + Path.DirectorySeparatorChar + "texturepacks", workingDir + Path.DirectorySeparatorChar + "texturepacks");
                    }
                    if (components.Contains(BackupComponents.AnythingElse))
                    {
                        Common.DirectoryExtensions.Copy(VersionChanger.MinecraftVersionChanger.MinecraftPath, workingDir, "saves", "texturepacks");
                    }

                    // Compress-
                    contentInformation = components.Select(n => n.ToString()).ToArray();
                    // Component names become the content items, e.g. Worlds and AnythingElse give
                    // backup;Worlds,AnythingElse.
                    SetProgress(new Progress(0));
                    var packed = Pack(filename, SetProgress);

                    // Finish-
                    Common.DirectoryExtensions.Delete(workingDir);

                    // Success?-
                    if (!packed)
                    {
                        finishwitherror = true;
                    }
                }
                catch
                {
                    // Any exception while copying or packing is reported as failure through the
                    // callback.
                    finishwitherror = true;
                }
            }
            else
            {
                finishwitherror = true;
            }

            if (AfterFunction != null) AfterFunction(!finishwitherror);
        }
    }

    /// <summary>
    /// Modpack archive holding the selected mod ids followed by the client id, plus an optional
    /// description and header image; ShowEditDialog fills the working directory that BuildAndSave
    /// then packs.
    /// </summary>
    class ModPack : MvcFile
    {
        public override string contentType { get { return "modpack"; } }
        public override string workingDir { get { return Paths.InWorkingDir("modpacktmp"); } }

        public ModPack(string filename = null)
        {
            this.fileName = filename;
        }

        /// <summary>
        /// Filled by Load from the last content item; modIDs gets all items before it.
        /// </summary>
        public int clientID;
        public List<int> modIDs;

        /// <summary>
        /// Must run before BuildAndSave, which packs whatever is in the working directory and
        /// deletes it afterwards. Returns false, writing nothing, when the window closed without
        /// the handler that sets DialogResult to true.
        /// </summary>
        public bool ShowEditDialog()
        {
            // Cleanup enviroment-
            Common.DirectoryExtensions.Clear(workingDir);

            // Show dialog-
            var modpackwindow = new ModpackWindow(true);
            modpackwindow.ShowDialog();

            // Success?
            if (modpackwindow.DialogResult == true)
            {
                // Set values-
                if (!string.IsNullOrEmpty(modpackwindow.ImageFile))
                {
                    // The image is stored under the fixed name image whatever its original
                    // extension.
                    File.Copy(modpackwindow.ImageFile, workingDir + Path.DirectorySeparatorChar + "image");
                }
                File.WriteAllText(workingDir + Path.DirectorySeparatorChar + "description", modpackwindow.txDescription.Text);

                return true;
            }
            else
            {
                return false;
            }
        }

        public void BuildAndSave(string filename, VersionChanger.MinecraftClient client, List<VersionChanger.ClientMod> modselection, Action<bool> AfterFunction = null)
        {
            // Create metadata in content property-
            bool finishwitherror = false;

            try
            {
                // Mod ids in selection order with the client id appended last, e.g. mods 12 and 7
                // with client 3 give 12,7,3; Load relies on this order.
                this.contentInformation = modselection.Select(n => n.Id.ToString()).ToArray();
                Array.Resize(ref this.contentInformation, this.contentInformation.Length + 1);
                this.contentInformation[contentInformation.Length - 1] = client.Id.ToString();

                // Pack-
                var packed = Pack(filename);
                // The working directory is removed even when packing failed, so the edit dialog
                // has to run again before another build.
                Common.DirectoryExtensions.Delete(workingDir);

                if (!packed)
                {
                    finishwitherror = true;
                }
            }
            catch
            {
                finishwitherror = true;
            }

            if (AfterFunction != null) AfterFunction(!finishwitherror);
        }

        /// <summary>
        /// The callback gets success first and cancellation second; an invalid file gives (false,
        /// false) and a cancelled preview (true, true).
        /// </summary>
        public void Load(Action<bool, bool> AfterFunction = null)
        {
            bool finishwitherror = false, finishwithcancel = false;

            try
            {
                Common.DirectoryExtensions.Clear(workingDir);

                var extracted = Extract();

                if (!extracted || !Validate()) // Invalid file.
                {
                    System.Windows.MessageBox.Show(Translation.get("modpack_invalid"), Translation.get("error"), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);
                    finishwitherror = true;
                }
                else
                {
                    // Show modpack preview dialog-
                    ModpackWindow modpackwindow = new ModpackWindow();

                    // Description and image are both optional; a missing one leaves that part of
                    // the preview empty.
                    if (File.Exists(workingDir + Path.DirectorySeparatorChar + this.contentType + Path.DirectorySeparatorChar + "description"))
                    {
                        modpackwindow.tbDescription.Text = File.ReadAllText(workingDir + Path.DirectorySeparatorChar + this.contentType + Path.DirectorySeparatorChar + "description");
                    }
                    if (File.Exists(workingDir + Path.DirectorySeparatorChar + this.contentType + Path.DirectorySeparatorChar + "image"))
                    {
                        var bimage = new System.Windows.Media.Imaging.BitmapImage();
                        bimage.BeginInit();
                        bimage.CreateOptions = System.Windows.Media.Imaging.BitmapCreateOptions.IgnoreImageCache;
                        bimage.UriSource = new Uri(workingDir + Path.DirectorySeparatorChar + this.contentType + Path.DirectorySeparatorChar + "image", UriKind.Absolute);
                        bimage.CacheOption = System.Windows.Media.Imaging.BitmapCacheOption.OnLoad;
                        bimage.EndInit();
                        modpackwindow.imgHeader.Source = bimage;
                    }

                    var result = modpackwindow.ShowDialog();

                    finishwithcancel = result == false;
                    // Ids are parsed even when the preview was cancelled.
                    clientID = Convert.ToInt32(contentInformation.Last());
                    modIDs = contentInformation.Take(contentInformation.Length - 1).Select(n => Convert.ToInt32(n)).ToList();
                }

                // Runs for valid and invalid files alike, leaving nothing of the extracted pack
                // behind.
                Common.DirectoryExtensions.Delete(workingDir);
            }
            catch
            {
                finishwitherror = true;
            }

            if (AfterFunction != null) AfterFunction(!finishwitherror, finishwithcancel);
        }
    }
}
