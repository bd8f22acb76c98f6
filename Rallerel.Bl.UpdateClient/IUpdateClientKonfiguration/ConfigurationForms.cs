/*
 * Defines the contracts between the configuration forms and the update logic. Forms expose events,
 * the delegates fix each event's signature, and the EventArgs classes carry the values a user
 * entered. A handler gets the form as sender and reads everything else from the args object, so
 * forms and handlers share no other state.
 */
using System;

namespace Rallerel.Gui.IUpdateClientKonfiguration
{
    #region Formulare
    /// <summary>
    /// A form of this kind reports one program's complete settings in a single
    /// OnSaveSettingsClickedEventArgs, not field by field.
    /// </summary>
    public interface IProgramUpdateConfigurationForm
    {
        event OnSaveSettingsClicked OnSaveSettingsClicked;
    }

    /// <summary>
    /// Save and delete are raised with the same args type. A delete handler therefore also receives
    /// the user name, domain and password, not only the id.
    /// </summary>
    public interface IUserAccountConfigurationForm
    {
        event OnSaveUserAccountClicked OnSaveUserAccountClicked;
        event OnDeleteUserAccountClicked OnDeleteUserAccountClicked;
    }

    /// <summary>
    /// Both texts can be set, so a running operation can relabel the dialog as its steps change.
    /// </summary>
    public interface IDialogWorkingProgress
    {
        string Caption { get; set; }
        string ProgressText { get; set; }
    }
    #endregion

    #region Delegaten
    public delegate void OnSaveUserAccountClicked(object sender, OnSaveUserAccountClickedEventArgs ea);
    public delegate void OnDeleteUserAccountClicked(object sender, OnSaveUserAccountClickedEventArgs ea);
    public delegate void OnSaveSettingsClicked(object sender, OnSaveSettingsClickedEventArgs ea);
    public delegate void OnInstallPackageClicked(object sender, OnInstallPackageClickedEventArgs ea);
    /// <summary>
    /// These three delegates carry plain EventArgs, so the event itself is the whole message.
    /// </summary>
    public delegate void OnChangeAdminPasswordClicked(object sender, EventArgs ea);
    public delegate void OnRefreshProgramsListClicked(object sender, EventArgs ea);
    public delegate void OnChangeReminderTimeIntervalClicked(object sender, EventArgs ea);
    #endregion

    #region EventArgs
    /// <summary>
    /// Values are fixed in the constructor, and the private setters keep handlers from altering
    /// what the form sent.
    /// </summary>
    public class OnSaveUserAccountClickedEventArgs : EventArgs
    {
        public OnSaveUserAccountClickedEventArgs(Guid userAccountId, string selectedUsername, string domainName, string password)
        {
            UserAccountId = userAccountId;
            SelectedUsername = selectedUsername;
            DomainName = domainName;
            Password = password;
        }

        public Guid UserAccountId { get; private set; }
        public string SelectedUsername { get; private set; }
        public string DomainName { get; private set; }
        public string Password { get; private set; }
    }

    public class OnSaveSettingsClickedEventArgs : EventArgs
    {
        /// <summary>
        /// The same values go to UpdateSettingsManager.RegisterProgramSettings, but there
        /// selectedTimeObjectValue comes before selectedDayTime. updBehaviour stays a plain int on
        /// both sides.
        /// </summary>
        public OnSaveSettingsClickedEventArgs(Guid programId, Guid settingsId, string installationPath, DateTime selectedDayTime, int selectedTimeObjectValue, int updBehaviour, int installationDays)
        {
            ProgramId = programId;
            SettingsId = settingsId;
            InstallationPath = installationPath;
            SelectedDayTime = selectedDayTime;
            SelectedTimeObjectValue = selectedTimeObjectValue;
            UpdBehaviour = updBehaviour;
            InstallationDays = installationDays;
        }

        public Guid ProgramId { get; private set; }
        public Guid SettingsId { get; private set; }
        public string InstallationPath { get; private set; }
        public DateTime SelectedDayTime { get; private set; }
        public int SelectedTimeObjectValue { get; private set; }
        public int UpdBehaviour { get; private set; }
        public int InstallationDays { get; private set; }
    }

    public class OnInstallPackageClickedEventArgs : EventArgs
    {
        public OnInstallPackageClickedEventArgs(Guid programId, Guid settingsId)
        {
            ProgramId = programId;
            SettingsId = settingsId;
        }

        public Guid ProgramId { get; private set; }
        public Guid SettingsId { get; private set; }
    }

    public class OnDownloadUpdateClickedEventArgs : EventArgs
    {
    }
    #endregion
}
