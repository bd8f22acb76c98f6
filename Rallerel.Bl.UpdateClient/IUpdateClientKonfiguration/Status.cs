namespace Rallerel.Gui.IUpdateClientKonfiguration
{
    /// <summary>
    /// Status eines Programms in der Liste des Konfigurationsprogramms.
    /// </summary>
    public enum Status
    {
        Installed,
        up_to_date,
        Searching,
        NoChangesNeeded,
        UpdateAvailable,
        Downloading,
        DownloadCompleted,
        ReadyToInstall,
        Installation,
        Completed
    }
}
