/*
 * Settings dialog that copies chat, sound and Minecraft RAM values from the user settings into its
 * controls on construction. It clears the working-directory cache and briefly colors the button to
 * show the result. It also lets the user pick a new Minecraft folder, which is stored on the
 * version changer and in the saved settings.
 */
using Ookii.Dialogs.Wpf;
using System.IO;
using System.Windows;
using System.Windows.Controls;

namespace Elvelor.Terminal
{
    using System.Windows.Threading;
    using Common;
    using VersionChanger;

    public partial class settingsWindow : Window
    {
        public settingsWindow()
        {
            InitializeComponent();
            xctkChatTextColor.SelectedColor = Properties.Settings.Default.chat_textcolor.ToWPFColor();
            cbChatChannelSounds.IsChecked = Properties.Settings.Default.chat_channel_sounds;
            cbChatPrivateSounds.IsChecked = Properties.Settings.Default.chat_private_sounds;
            cbHideJoinsParts.IsChecked = Properties.Settings.Default.chat_hide_joinsparts;
            cbOtherSounds.IsChecked = Properties.Settings.Default.other_sounds;
            if (Properties.Settings.Default.minecraft_ram > 0) // otherwise: invalid setting -> skip
            {
                xctkMinecraftRam.Value = Properties.Settings.Default.minecraft_ram;
            }
        }

        /// <summary>
        /// Setting DialogResult to true makes ShowDialog return true to the caller; the
        /// parameterless Close() call resolves to Window.Close, not back to this handler.
        /// </summary>
        private void Close(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
            Close();
        }

        private void btnClearCache_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Paths.WorkingDir.Clear();
                Sound.Play(SoundType.Delete);
                btnClearCache.Style = TryFindResource("glowbutton-green") as Style;
            }
            catch
            {
                Sound.Play(SoundType.Error);
                btnClearCache.Style = TryFindResource("glowbutton-red") as Style;
            }
            // Waits one second on a background task, then restores the normal button style through
            // the dispatcher, because the button may only be changed from the UI thread.
            System.Threading.Tasks.Task.Factory.StartNew(() =>
            {
                System.Threading.Thread.Sleep(1000);
                this.Dispatcher.RunInGuiThread(() =>
                {
                    btnClearCache.Style = TryFindResource("lebutton") as Style;
                }, DispatcherPriority.Render);
            });
        }

        private void btnSelectPath_Click(object sender, RoutedEventArgs e)
        {
            var dialog = new VistaFolderBrowserDialog();
            if (Directory.Exists(MinecraftVersionChanger.MinecraftPath))
            {
                dialog.SelectedPath = MinecraftVersionChanger.MinecraftPath;
            }
            // The chosen folder must still exist after the dialog closes, and the user must
            // confirm the hint with OK before anything changes.
            if (dialog.ShowDialog() == true && Directory.Exists(dialog.SelectedPath))
            {
                if (MessageBox.Show(Translation.get("change_mc_path_hint", dialog.SelectedPath), Translation.get("hint"), MessageBoxButton.OKCancel, MessageBoxImage.Asterisk) == MessageBoxResult.OK)
                {
                    MinecraftVersionChanger.MinecraftPath = dialog.SelectedPath;
                    // Locks the shared settings object while writing and saving, as the language
                    // setter in Translation does.
                    lock (Properties.Settings.Default)
                    {
                        Properties.Settings.Default.minecraftpath = dialog.SelectedPath;
                        Properties.Settings.Default.Save();
                    }
                }
            }
        }
    }
}
