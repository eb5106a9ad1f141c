namespace Addon.Administration
{
    /// <summary>
    /// Installed variant of the application
    /// </summary>
    public enum AdmVariant
    {
        Unknown = -1,
        Administration = 0,
        Fakturering = 1,
        Forening = 2,
    }
}
