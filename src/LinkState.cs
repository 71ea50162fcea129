namespace Autoinstaller_2008
{
    /// <summary>
    /// What a check of a domain's verification file found.
    /// </summary>
    public enum LinkState
    {
        NOT_FOUND,
        FOUND,
        VALID
    }
}
