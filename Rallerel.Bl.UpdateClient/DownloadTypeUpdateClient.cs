namespace Rallerel.Bl.UpdateClient
{
    /// <summary>
    /// Status eines Downloadauftrags im lokalen Speicher.
    /// </summary>
    public enum DownloadTypeUpdateClient
    {
        DownloadRegistered = 0,
        DownloadInProgress = 1,
        DownloadStopped = 2,
        DownloadSuccessFinished = 3
    }
}
