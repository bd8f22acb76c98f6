/*
 * Receives the outcome of each update check and installation step for one program, keyed by
 * program id and, where a specific configuration is meant, by settings id. The two error cases
 * pass the program name instead.
 */
using System;

namespace Rallerel.Gui.IUpdateClientKonfiguration
{
    /// <summary>
    /// Meldet die Ergebnisse der Updatesuche und der Installationen an die Oberfläche.
    /// </summary>
    public interface IStatusManager
    {
        void NewUpdateAvailable(Guid programId, Guid settingsId, string currentVersion, string destinationVersion);
        void NoUpdatesFound(Guid ProgramId, Guid SettingsId, string currentVersion);
        void NoMaintainceContractFound(Guid programId, string programName);
        void NoDongleFound(Guid programId, string programName);
        void InstallationAvailable(Guid ProgramId, Guid SettingsId, string currentVersion, string destinationVersion, bool showPopup, bool criticalUpdate, int POPUP_MESSAGE_SHOW_TIME);
    }
}
