using System;

namespace Rallerel.Gui.IUpdateClientKonfiguration
{
    /// <summary>
    /// Das Hauptformular des Konfigurationsprogramms (Liste der Programme und Symbol im Infobereich).
    /// </summary>
    public interface IMainConfigurationForm
    {
        void ChangeNotifyIconText(string text);
        void ChangeProgramStatus(Guid programId, Guid settingsId, Status status, string currentVersion, string destinationVersion, string progress);
        void ChangeProgressStatus(Guid settingsId, int progressPercentage);
        void ShowPopupMessage(int timeout, string title, string text);
        void ShowPopUpErrorMessage(int timeout, string title, string text);
    }
}
