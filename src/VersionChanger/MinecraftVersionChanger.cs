using System;
using System.IO;

namespace Elvelor.Terminal.VersionChanger
{
    public static class MinecraftVersionChanger
    {
        /// <summary>
        /// Starts from the saved minecraftpath setting, else the game's usual folder.
        /// </summary>
        public static string MinecraftPath { get; set; } = string.IsNullOrEmpty(Properties.Settings.Default.minecraftpath)
            ? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), ".minecraft")
            : Properties.Settings.Default.minecraftpath;
    }
}
