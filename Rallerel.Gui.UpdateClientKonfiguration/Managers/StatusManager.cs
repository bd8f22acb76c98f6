/*
 * Turns update-client events into changes on the shared configuration form: it sets a program's
 * status row, resets its progress, redraws the list and shows tray balloons or a popup. A
 * new-update balloon wires a one-shot click handler that starts downloading every available
 * update. Ready-to-install events are marshalled onto the UI thread and reuse a single popup. That
 * popup's install button installs the packages and then clears the installing flag, which follows
 * the popup's own flag once the popup exists.
 */
using System.Windows.Forms;
using Rallerel.Bl.UpdateClient;
using Rallerel.Bl.UpdateClient.UpdateMgr;
using static Rallerel.Dal.IUpdateClient.UpdateClient;
using Rallerel.Gui.IUpdateClientKonfiguration;
using TraceTool;
using DevExpress.Utils;
using System;

namespace Rallerel.Gui.UpdateClientKonfiguration.Managers
{
    public class StatusManager : IStatusManager
    {
        #region Implementation of IStatusManager
        public void NewUpdateAvailable(System.Guid programId, System.Guid settingsId, string currentVersion, string destinationVersion)
        {
            // Any failure in the lookups or form calls is only traced, so the caller never sees an
            // exception from this method.
            try
            {
                currentVersion = UpdateManager.GetVersionNumber(currentVersion);
                destinationVersion = UpdateManager.GetVersionNumber(destinationVersion);
                DownloadJobRow djt = DbAccess.Download.GetDownloadJobByApplicationSettingsIds(programId, settingsId);
                ApplicationSettingsRow asRow = DbAccess.Program.GetApplicationSettingsById(programId, settingsId);
                ApplicationRow ar = DbAccess.Program.GetApplicationById(programId);
                // A status change needs both a settings row and a download job, and without either
                // nothing is shown. ar is not checked, so a missing application row throws while
                // the message is built, and that exception is traced by the catch.
                if (asRow != null && djt != null)
                {
                    Forms.ConfigurationForm.ChangeProgramStatus(programId, settingsId, Status.UpdateAvailable, UpdateManager.GetVersionNumber(currentVersion), UpdateManager.GetVersionNumber(destinationVersion), "0");
                    Forms.ConfigurationForm.ShowPopupMessage(3000, "Updateclient Information", "Ein neues Update für " + ar.Name + " steht zum herunter laden bereit!\nKlicken Sie hier um das Update jetzt herunter zu laden\noder mit der rechten Maustaste auf das Updateclientsymbol und auf die Schaltfläche \"Updates jetzt herunterladen\".");

                    // Removing the handler before adding it keeps at most one subscription, so
                    // repeated update notices don't start several download runs from a single
                    // click.
                    Forms.ConfigurationForm.notifyIcoUpdateClient.BalloonTipClicked -= new EventHandler(notifyIcoUpdateClient_BalloonTipClicked);
                    Forms.ConfigurationForm.notifyIcoUpdateClient.BalloonTipClicked += new EventHandler(notifyIcoUpdateClient_BalloonTipClicked);

                    // Same remove-then-add pattern, so the closed handler is attached at most
                    // once.
                    Forms.ConfigurationForm.notifyIcoUpdateClient.BalloonTipClosed -= new EventHandler(notifyIcoUpdateClient_BalloonTipClosed);
                    Forms.ConfigurationForm.notifyIcoUpdateClient.BalloonTipClosed += new EventHandler(notifyIcoUpdateClient_BalloonTipClosed);

                    // Progress for this settings entry goes back to 0 before the redraw, so the
                    // row shows the fresh state.
                    Forms.ConfigurationForm.ChangeProgressStatus(settingsId, 0);
                    Forms.ConfigurationForm.RedrawListView();
                }
            }
            catch (System.Exception ex)
            {
                TTrace.Error.SendObject("Error NewUpdateAvailable", ex);
            }
        }

        /// <summary>
        /// Clears the target version and the last status field to empty strings and does nothing
        /// when the settings row is missing. Unlike NewUpdateAvailable, it lets exceptions reach
        /// the caller.
        /// </summary>
        public void NoUpdatesFound(System.Guid ProgramId, System.Guid SettingsId, string currentVersion)
        {
            ApplicationSettingsRow asRow = DbAccess.Program.GetApplicationSettingsById(ProgramId, SettingsId);
            if (asRow != null)
            {
                Forms.ConfigurationForm.ChangeProgramStatus(ProgramId, SettingsId, Status.NoChangesNeeded, currentVersion, "", "");
            }
        }

        /// <summary>
        /// Uses the same show time of 3000 as the new-update notice; programId is not used.
        /// </summary>
        public void NoMaintainceContractFound(System.Guid programId, string programName)
        {
            Forms.ConfigurationForm.ShowPopupMessage(3000, "Updateclient Information", "Leider besteht für die Seriennummer des Programms " + programName + " keine Berechtigung Updates herunterzuladen.\n\nSollte das Problem weiterhin auftreten, wenden Sie sich bitte an Musterfirma AG.");
        }

        /// <summary>
        /// Like the message above, it shows only the program name, and programId is not used.
        /// </summary>
        public void NoDongleFound(System.Guid programId, string programName)
        {
            Forms.ConfigurationForm.ShowPopupMessage(3000, "Updateclient Information", "Es wurde kein gültiges Kopierschutzmodul für das Programm "+programName+" gefunden.\nUpdates sind ohne Kopierschutzmodul nicht möglich.\nPrüfen Sie, ob das Kopierschutzmodul richtig am Computer steckt und er eingeschaltet ist.");
        }

        /// <summary>
        /// Closing the balloon drops the click handler, so clicking a later, unrelated balloon
        /// starts no download; the closed handler itself stays attached.
        /// </summary>
        private static void notifyIcoUpdateClient_BalloonTipClosed(object sender, EventArgs e)
        {
            Forms.ConfigurationForm.notifyIcoUpdateClient.BalloonTipClicked -= new EventHandler(notifyIcoUpdateClient_BalloonTipClicked);
        }

        /// <summary>
        /// Unsubscribes itself first, so one click starts only one download run.
        /// </summary>
        private static void notifyIcoUpdateClient_BalloonTipClicked(object sender, EventArgs e)
        {
            Forms.ConfigurationForm.notifyIcoUpdateClient.BalloonTipClicked -= new EventHandler(notifyIcoUpdateClient_BalloonTipClicked);
            Forms.ConfigurationForm.DownloadAllAvailableUpdates();
        }

        private bool _IsInstallting = false;
        private TrayPopUpMesssage message = null;
        /// <summary>
        /// Once the popup exists, reads and writes go to its flag. A value set before then stays
        /// only in the field and is not passed to a popup created later, whose own flag is then
        /// returned instead.
        /// </summary>
        public bool IsInstalling
        {
            get
            {
                bool ret = _IsInstallting;
                if (message != null)
                {
                    ret = message.IsInstalling;
                }
                return ret;
            }
            set
            {
                _IsInstallting = value;
                if (message != null)
                {
                    message.IsInstalling = value;
                }
            }
        }

        /// <summary>
        /// Matches ShowPopupMessageInvoked's parameters, so BeginInvoke can call it with the packed
        /// argument array.
        /// </summary>
        private delegate void delInstallationAvailable(string ProgramName, string ProgramVersion, System.Guid ProgramId, System.Guid SettingsId,  bool criticalUpdate, int POPUP_MESSAGE_SHOW_TIME);
        public void InstallationAvailable(System.Guid ProgramId, System.Guid SettingsId, string currentVersion, string destinationVersion, bool showPopup, bool criticalUpdate, int POPUP_MESSAGE_SHOW_TIME)
        {
            currentVersion = UpdateManager.GetVersionNumber(currentVersion);
            destinationVersion = UpdateManager.GetVersionNumber(destinationVersion);
            
            // The status row is updated on the calling thread whether or not a popup follows.
            Forms.ConfigurationForm.ChangeProgramStatus(ProgramId, SettingsId, Status.ReadyToInstall, currentVersion, destinationVersion, "");
            Forms.ConfigurationForm.ChangeProgressStatus(SettingsId, 0);
            Forms.ConfigurationForm.RedrawListView();
            
            if (showPopup)
            {
                // BeginInvoke needs a created window handle, so without one the popup is skipped
                // silently.
                if (Forms.ConfigurationForm.IsHandleCreated)
                {
                    // Looked up before marshalling, so a missing application row throws here on
                    // the calling thread.
                    string ProgramName = DbAccess.Program.GetApplicationById(ProgramId).Name;
                    // BeginInvoke returns at once; the popup is built later on the UI thread with
                    // the already converted destination version.
                    Forms.ConfigurationForm.BeginInvoke(new delInstallationAvailable(ShowPopupMessageInvoked), new object[] { ProgramName, destinationVersion, ProgramId, SettingsId, criticalUpdate, POPUP_MESSAGE_SHOW_TIME });
                }
            }
        }

        /// <summary>
        /// Runs on the UI thread. One popup instance is reused; a later call replaces its program
        /// data, critical flag and show time, so it shows the latest program.
        /// </summary>
        private void ShowPopupMessageInvoked(string ProgramName, string ProgramVersion, System.Guid ProgramId, System.Guid SettingsId,  bool criticalUpdate, int POPUP_MESSAGE_SHOW_TIME)
        {
            // The install handler is attached only when the popup is created, so reusing the
            // instance never adds a second subscription.
            if (message == null)
            {
                Rallerel.Bl.UpdateClient.Logger.Info("Message wurde neu erzeugt");
                message = new TrayPopUpMesssage();
                message.OnInstallVM2000ButtonClicked += new TrayPopUpMesssage.delInstallVM2000ButtonClicked(message_OnInstallVM2000ButtonClicked);
                message.DisplayTrayMsg(ProgramName, UpdateManager.GetVersionNumber(ProgramVersion), ProgramId, SettingsId, POPUP_MESSAGE_SHOW_TIME, criticalUpdate);
            }
            else
            {
                message.ProgramVersion = ProgramVersion;
                message.ProgramName = ProgramName;
                message.ProgramId = ProgramId;
                message.SettingsId = SettingsId;
                message.DisplayTrayMsg(ProgramName, UpdateManager.GetVersionNumber(ProgramVersion), ProgramId, SettingsId, POPUP_MESSAGE_SHOW_TIME, criticalUpdate);
            }
            // Show is called only while IsPoppedUp is false, so a repeat call for an open popup
            // just refreshes its contents.
            if (!message.IsPoppedUp)
            {
                message.Show();
            }
        }

        /// <summary>
        /// Runs when the popup's install button is pressed. Only a successful InstallPackages marks
        /// the program installed, and IsInstalling is reset afterwards whether it succeeded or not,
        /// which also resets the popup's flag.
        /// </summary>
        private void message_OnInstallVM2000ButtonClicked(System.Guid programId, System.Guid settingsId)
        {
            bool ret = UpdateManager.Installations.InstallPackages(programId, settingsId);
            if (ret)
            {
                UpdateManager.ProgrammInstalled(programId, settingsId);
            }
            IsInstalling = false;
        }
        #endregion
    }
}
