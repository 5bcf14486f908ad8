namespace Client
{
    /// <summary>
    /// What App.License() reports (AboutWindow).
    /// </summary>
    public enum LicenseType
    {
        Trial,
        Licensed
    }
}
