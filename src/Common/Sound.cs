using System.Media;

namespace Elvelor.Terminal.Common
{
    public enum SoundType
    {
        Delete,
        Error
    }

    public static class Sound
    {
        /// <summary>
        /// Plays the sound only while the other_sounds setting is on.
        /// </summary>
        public static void Play(SoundType type)
        {
            if (!Properties.Settings.Default.other_sounds)
            {
                return;
            }
            // Play returns at once and the sound goes on, so the player is not disposed here.
            new SoundPlayer(type == SoundType.Delete ? Properties.Resources.fizz : Properties.Resources.hurt).Play();
        }
    }
}
