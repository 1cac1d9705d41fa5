namespace Elvelor.Terminal
{
    /// <summary>
    /// The parts of the game folder that a backup can hold.
    /// </summary>
    public enum BackupComponents
    {
        Worlds,
        Texturepacks,
        AnythingElse
    }
}
