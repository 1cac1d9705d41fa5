namespace Elvelor.Terminal.VersionChanger
{
    /// <summary>
    /// The kind of step a version change is taking.
    /// </summary>
    public enum ChangeVersionAction
    {
    }
}
