/*
 * Main window shown after login: its buttons gather options from checkboxes, text fields and file
 * dialogs, then hand them to MinecraftBackup or ModPack. Backup and restore run on pool threads
 * and report through SetProgress and LogOutcome, which both go back to the GUI thread through the
 * dispatcher. Modpack building and loading are started from the click handler itself. Each job's
 * outcome, and each cancellation, ends up as a line in mLog, which the log text block shows.
 */
using Ookii.Dialogs.Wpf;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Threading;

namespace Elvelor.Terminal
{
    using Common;
    using VersionChanger;

    public partial class MainWindow : Window
    {
        /// <summary>
        /// Shared by every save and open dialog here, so backups and modpacks both use the .mvc
        /// extension.
        /// </summary>
        private const string MvcFilter = "MVC files (*.mvc)|*.mvc";
        private readonly ObservableCollection<Inline> mLog = new ObservableCollection<Inline>();

        public MainWindow(string nickname)
        {
            InitializeComponent();
            Title = nickname;
            // The text block shows whatever inlines are added to mLog, so Log only appends to this
            // collection.
            tbLog.InlineList = mLog;
        }

        /// <summary>
        /// Writes one line to the log; each line is a run and a line break, so MaxInlines keeps
        /// half as many lines.
        /// </summary>
        private void Log(string line)
        {
            mLog.Add(new Run(line));
            mLog.Add(new LineBreak());
        }

        private void LogOutcome(string job, bool success)
        {
            // Called from a job's completion callback, possibly on a pool thread, so the UI work
            // goes through the dispatcher; it also clears an indeterminate bar left behind by a -1
            // progress.
            this.Dispatcher.RunInGuiThread(() =>
            {
                pbProgress.IsIndeterminate = false;
                Log(job + (success ? " done." : " failed."));
            }, DispatcherPriority.Normal);
        }

        /// <summary>
        /// -1 shows an unknown amount of work.
        /// </summary>
        private void SetProgress(Progress progress)
        {
            this.Dispatcher.RunInGuiThread(() =>
            {
                // For example, Progress(42) gives a determinate bar at 42, while Progress(-1)
                // switches to the moving indeterminate bar.
                pbProgress.IsIndeterminate = progress.Value < 0;
                pbProgress.Value = progress.Value;
            }, DispatcherPriority.Render);
        }

        private void btnSettings_Click(object sender, RoutedEventArgs e)
        {
            var settings = new settingsWindow { Owner = this };
            // ShowDialog yields true only when the settings were confirmed; any other result
            // leaves the saved settings untouched.
            if (settings.ShowDialog() != true)
            {
                return;
            }
            // settingsWindow leaves writing its values back to its caller.
            lock (Properties.Settings.Default)
            {
                if (settings.xctkChatTextColor.SelectedColor.HasValue)
                {
                    Properties.Settings.Default.chat_textcolor = settings.xctkChatTextColor.SelectedColor.Value.ToDrawingColor();
                }
                // Comparing with true turns an unchecked or undetermined box into false.
                Properties.Settings.Default.chat_channel_sounds = settings.cbChatChannelSounds.IsChecked == true;
                Properties.Settings.Default.chat_private_sounds = settings.cbChatPrivateSounds.IsChecked == true;
                Properties.Settings.Default.chat_hide_joinsparts = settings.cbHideJoinsParts.IsChecked == true;
                Properties.Settings.Default.other_sounds = settings.cbOtherSounds.IsChecked == true;
                // Zero is the setting's own value for "not set".
                Properties.Settings.Default.minecraft_ram = settings.xctkMinecraftRam.Value ?? 0;
                Properties.Settings.Default.Save();
            }
            Log("Settings saved.");
        }

        private void btnAbout_Click(object sender, RoutedEventArgs e)
        {
            new aboutWindow { Owner = this }.ShowDialog();
        }

        private void btnCreateBackup_Click(object sender, RoutedEventArgs e)
        {
            var backup = new MinecraftBackup();
            if (cbWorlds.IsChecked == true) backup.components.Add(BackupComponents.Worlds);
            if (cbTexturepacks.IsChecked == true) backup.components.Add(BackupComponents.Texturepacks);
            if (cbAnythingElse.IsChecked == true) backup.components.Add(BackupComponents.AnythingElse);

            var dialog = new Microsoft.Win32.SaveFileDialog { DefaultExt = ".mvc", Filter = MvcFilter };
            if (dialog.ShowDialog() != true)
            {
                Log("Backup cancelled.");
                return;
            }
            // Runs on a pool thread so the window stays responsive while the archive is built.
            Task.Factory.StartNew(() => backup.BuildAndSave(dialog.FileName, SetProgress, success => LogOutcome("Backup", success)));
        }

        private void btnRestoreBackup_Click(object sender, RoutedEventArgs e)
        {
            var dialog = new VistaOpenFileDialog { DefaultExt = ".mvc", Filter = MvcFilter };
            if (dialog.ShowDialog() != true)
            {
                Log("Restore cancelled.");
                return;
            }
            var backup = new MinecraftBackup(dialog.FileName);
            Task.Factory.StartNew(() => backup.Restore(SetProgress, success => LogOutcome("Restore", success)));
        }

        private void btnCreateModpack_Click(object sender, RoutedEventArgs e)
        {
            int clientId;
            // The client ID is checked before the mod IDs and the dialogs, so a bad value stops
            // the job before anything is shown.
            if (!int.TryParse(txClientId.Text, out clientId))
            {
                Log("The client ID is not a number.");
                return;
            }
            var mods = new List<ClientMod>();
            // Empty entries are dropped and int.TryParse accepts surrounding spaces, so "4, 7,"
            // gives mods 4 and 7. By contrast, "4,x" logs that "x" is not a number and builds
            // nothing.
            foreach (var modId in txModIds.Text.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                int id;
                if (!int.TryParse(modId, out id))
                {
                    Log("The mod ID \"" + modId.Trim() + "\" is not a number.");
                    return;
                }
                mods.Add(new ClientMod { Id = id });
            }

            var modpack = new ModPack();
            var dialog = new Microsoft.Win32.SaveFileDialog { DefaultExt = ".mvc", Filter = MvcFilter };
            // The save dialog is shown only after the edit dialog was confirmed, because || stops
            // at the first true operand.
            if (!modpack.ShowEditDialog() || dialog.ShowDialog() != true)
            {
                Log("Modpack cancelled.");
                return;
            }
            // Called from the click handler itself and without a progress setter; the outcome
            // reaches the log through LogOutcome.
            modpack.BuildAndSave(dialog.FileName, new MinecraftClient { Id = clientId }, mods, success => LogOutcome("Modpack", success));
        }

        private void btnLoadModpack_Click(object sender, RoutedEventArgs e)
        {
            var dialog = new VistaOpenFileDialog { DefaultExt = ".mvc", Filter = MvcFilter };
            if (dialog.ShowDialog() != true)
            {
                Log("Loading the modpack cancelled.");
                return;
            }
            var modpack = new ModPack(dialog.FileName);
            modpack.Load((success, cancelled) =>
            {
                // The fields are filled only from a load that worked and was not cancelled, in the
                // comma form that btnCreateModpack reads back.
                if (success && !cancelled)
                {
                    txClientId.Text = modpack.clientID.ToString();
                    txModIds.Text = string.Join(",", modpack.modIDs);
                }
                // A failure is reported before a cancellation: success false gives "failed."
                // whatever cancelled says.
                Log("Loading the modpack " + (!success ? "failed." : cancelled ? "cancelled." : "done."));
            });
        }
    }
}
