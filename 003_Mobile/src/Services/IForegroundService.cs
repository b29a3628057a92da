namespace Mobile.Services
{
    /// <summary>
    /// Starts and stops the platform's background location service.
    /// </summary>
    public interface IForegroundService
    {
        void StartMyForegroundService();
        void StopMyForegroundService();
    }
}
