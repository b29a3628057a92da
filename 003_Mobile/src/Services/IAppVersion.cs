namespace Mobile.Services
{
    /// <summary>
    /// The installed app's version name and build number.
    /// </summary>
    public interface IAppVersion
    {
        string GetVersion();
        int GetBuild();
    }
}
