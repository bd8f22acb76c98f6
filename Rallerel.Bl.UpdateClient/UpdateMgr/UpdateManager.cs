/*
 * Keeps the update client's shared managers in static fields and wires their events together: the
 * request manager, download manager, installation manager, timer manager, registration manager and
 * web service are each created on first access. A reported update becomes a download through
 * `Download.StartAuftrag`, if the program's `UpdateBehaviour` flags allow it. Finished downloads
 * update or remove the job row in the database. When the last download ends, the connection is
 * hung up and `Installations.CheckForInstallations(true)` runs, which leads to
 * `_installations_OnInstallationAvailable`. That handler either installs at once or asks through
 * `UpdateStatusManager`, depending on the allowed installation days and whether the update is
 * critical.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Remoting;
using static Rallerel.Dal.IUpdateClient.UpdateClient;
using Rallerel.Dal.UpdateClient;
using Rallerel.Bl.UpdateClient.MessageSystem;
using Rallerel.Bl.UpdateClient.Download;
using TraceTool;
using System.Threading;
using Rallerel.Gui.IUpdateClientKonfiguration;
using System.Net.NetworkInformation;
using Rallerel.Bl.UpdateClient.ExternalUpdateWebservice;
using Rallerel.UpdateClient;


using Rallerel.RisVersion;
using System.Management.Instrumentation;

namespace Rallerel.Bl.UpdateClient.UpdateMgr
{
  public static class UpdateManager
  {

    #region fMembers

    /// <summary>
    /// Unlike the other managers here, this one is never created on demand; it must be assigned
    /// before `_requestManager_OnDownloadAvailable` or `_installations_OnInstallationAvailable`
    /// reach a branch that calls it, or those calls dereference null.
    /// </summary>
    private static IStatusManager _updateStatusManager = null;
    public static IStatusManager UpdateStatusManager
    {
      get
      {
        return _updateStatusManager;
      }
      set
      {
        _updateStatusManager = value;
      }
    }

    private static UpdateRequestManager _requestManager = null;
    /// <summary>
    /// Kapselt die Updatemanager für Webserviceanfragen
    /// </summary>
    public static UpdateRequestManager RequestManager
    {
      get
      {
        // The event subscription sits inside the creation branch, so
        // `_requestManager_OnDownloadAvailable` is attached once and not again on every later
        // access.
        if (_requestManager == null)
        {
          _requestManager = new UpdateRequestManager();
          _requestManager.OnDownloadAvailable += new UpdateRequestManager.DownloadAvailable(_requestManager_OnDownloadAvailable);
        }
        return _requestManager;
      }
    }

    private static CriticalAction _criticalAction = null;
    public static CriticalAction CriticalActionManager
    {
      get
      {
        if (_criticalAction == null)
        {
          _criticalAction = new Rallerel.Bl.UpdateClient.MessageSystem.CriticalAction();
        }
        return _criticalAction;
      }
    }
    private static InstallationManager _installations = null;

    private static UpdateCheckTimeManager _updateCheck = null;

    /// <summary>
    /// The same 60000 value serves as the web service `Timeout` and as the last argument passed to
    /// `UpdateStatusManager.InstallationAvailable`.
    /// </summary>
    private const int INT_UPDATE_WEBSERVICE_ACCESS_TIMEOUT = 60000;

    #endregion ///fMembers

    #region properties

    private static Service _UpdateWebServiceAccess = null;
    /// <summary>
    /// Gibt das aktuelle serviceobjekt der Updateservicebibliothek zurück 
    /// welches für alle Webserviceaufrufe zur Verfügung gestellt wird.
    /// </summary>
    public static Service UpdateWebServiceAccess
    {
      get
      {
        if (_UpdateWebServiceAccess == null)
        {
          // The timeout is set only when the service object is created; later changes to the
          // constant's use require a new instance.
          _UpdateWebServiceAccess = new Service();
          _UpdateWebServiceAccess.Timeout = INT_UPDATE_WEBSERVICE_ACCESS_TIMEOUT;
        }
        return _UpdateWebServiceAccess;
      }
    }
    #endregion ///Properties

    #region methods

    /// <summary>
    /// Gibt die aktive Webserviceadresse zurück
    /// </summary>
    /// <returns>Gibt die aktive Webserviceadresse zurück</returns>
    public static string GetActiveWebserviceFromList(List<string> list)
    {
      // Returns the first entry that is non-null and reported reachable by
      // `ConnectionManager.IsWebAddressAvailable`, and an empty string otherwise. For example,
      // with the list ["a", null, "b"] where "a" is unreachable, an error is logged for the null
      // and "b" is returned.
      string retWebServiceAddress = "";
      if ((list != null) && (list.Count > 0))
      {
        foreach (string webservice in list)
        {
          if (webservice != null)
          {
            Logger.Debug("Prüfe Webservice: " + webservice);
            // `new Uri` throws on a string that is not an absolute URI, and nothing in this method
            // catches that, so one malformed entry ends the search with an exception.
            if (ConnectionManager.IsWebAddressAvailable(new Uri(webservice)))
            {
              Logger.Info("Updateservice: Webservice: " + webservice);                
              retWebServiceAddress = webservice;
              break;
            }
          }
          else
          {
            Logger.Error("adresse ist null");
          }
        }
      }
      else
      {
        Logger.Error("Keine Liste mit Webservices gefunden");
      }
      return retWebServiceAddress;
    }

    #region Wechselzeit

    /// <summary>
    /// Prüft ob ein bestimmter dongle im lokalen Netzwerk vorhanden ist oder nicht.
    /// </summary>
    /// <param name="serial">Seriennummer des Dongles</param>
    /// <param name="dongleIdList">Liste der Dongle IDs</param>
    /// <returns>True wenn Dongle vorhanden False wenn er nicht vorhanden ist.</returns>
    public static bool CheckDongleBySerial(string serial, List<int> dongleIdList)
    {
      bool retBool = false;
      // The serial is looked up among the serial numbers belonging to the given dongle ids; the
      // result is true only when that list exists and contains the string by plain string
      // equality, so case and spacing must match.
      List<string> serialsFromId = DongleListManager.GetSerialNumbersByDongleId(dongleIdList);
      if (serialsFromId != null)
      {
        if (serialsFromId.Contains(serial))
        {
          retBool = true;
        }
        else retBool = false;
      }
      else retBool = false;
      return retBool;
    }

    #endregion

    private static List<ProgramModuleBase> _ProgramModulesList = null;
    /// <summary>
    /// Gibt die Modulliste zurück in der alle Module enthalten sind.
    /// </summary>
    public static List<ProgramModuleBase> ProgramModulesList
    {
      get
      {
        return _ProgramModulesList;
      }
    }


    /// <summary>
    /// Gibt den Aktuellen Downloadmanager zurück
    /// </summary>
    private static DowloadManager _download = null;
    public static DowloadManager Download
    {
      get
      {
        if (_download == null)
        {
          // The three handlers are attached only at creation, so each download event reaches these
          // static handlers exactly once per manager instance.
          _download = new DowloadManager();
          _download.AllDownloadsCompleted += new DowloadManager.OnAllDownloadCompleted(_download_AllDownloadsCompleted);
          _download.DownloadComplete += new DowloadManager.DownloadCompleteDel(_download_DownloadComplete);
          _download.ProgressChanged += new DowloadManager.DownloadProgressChanged(_download_ProgressChanged);
        }
        return _download;
      }
    }

    /// <summary>
    /// Eventhandler Update ist verfügbar
    /// </summary>
    /// <param name="progrmId">Id des Programms zugehörig dem Update</param>
    /// <param name="destVersion">Zielversion des Updates</param>
    static void _requestManager_OnDownloadAvailable(Guid progrmId, string url, string destination, string destVersion)
    {
      Logger.Debug("Download verfügbar");
      // The lookup yields the first settings row for the program, and its `UpdateBehaviour` flags
      // choose the branch below.
      UpdateSettingsBase settings = GetActiveUpdateSettingsByProgId(progrmId);
      bool downloadingStarted = false;
      // A download starts when either the `DownloadRequest` or the `UpdateProgramm` bit is set;
      // only when neither is set does `NotifyUpdateAvailable` lead to a mere notification.
      if (((settings.UpdateBehaviour & UpdateBehaviour.DownloadRequest) == UpdateBehaviour.DownloadRequest)
         || (((settings.UpdateBehaviour & UpdateBehaviour.UpdateProgramm) == UpdateBehaviour.UpdateProgramm)))
      {
        try
        {
          Logger.Debug("Starte Download");
          Statusmanager.AddVerlaufsItem("Starte Download");
          // The connection is dialled before the download is started. When `StartAuftrag`
          // succeeds, hanging up is left to `_download_AllDownloadsCompleted` after the last
          // download ends.
          ConnectionManager.DialUp();
          downloadingStarted = UpdateManager.Download.StartAuftrag(progrmId, settings.SettingsId);
          // The `Downloading` status is shown whenever `StartAuftrag` returns, even if it returned
          // false.
          FormMgr.Formmanager.Mainform.Instance.ChangeProgramStatus(progrmId, settings.SettingsId,
                                                                          Status.Downloading, "", destVersion, "");
        }
        finally
        {
          // Hangs up only when this start failed and no other download is still transferring, so a
          // connection another download is using stays open.
          if (!downloadingStarted)
          {
            if (!UpdateManager.Download.IsTransfering)
            {
              ConnectionManager.HangUp();
            }
          }
        }
      }
      else if ((settings.UpdateBehaviour & UpdateBehaviour.NotifyUpdateAvailable) == UpdateBehaviour.NotifyUpdateAvailable)
      {
        UpdateStatusManager.NewUpdateAvailable(progrmId, settings.SettingsId, "", "");
      }
    }

    /// <summary>
    /// Gibt den aktuellen Installationsmanager zurück wenn noch nicht vorhanden wird ein neuer erstellt.
    /// </summary>
    public static InstallationManager Installations
    {
      get
      {
        if (_installations == null)
        {
          _installations = new InstallationManager();
          _installations.OnInstallationAvailable += new InstallationManager.InstallationAvailable(_installations_OnInstallationAvailable);
        }
        return _installations;
      }
    }

    /// <summary>
    /// Gibt den aktuellen Prüfmechnismus für die Aktualisierungsprüfung zurück
    /// </summary>
    public static UpdateCheckTimeManager UpdateCheck
    {
      get
      {
        if (_updateCheck == null)
        {
          _updateCheck = new UpdateCheckTimeManager();
        }
        return _updateCheck;
      }
    }

    /// <summary>
    /// Eventhandler Wenn Eine Installation verfügbar ist
    /// </summary>
    /// <param name="programId">Id des zubehörigen Programms</param>
    /// <param name="settingsId">Aktueller zubehöriger Eintrag in der Einstellungstabelle für Updates</param>
    /// <param name="downloadJobId">Id des Downloads</param>
    static void _installations_OnInstallationAvailable(Guid programId, Guid settingsId, Guid downloadJobId, string currentVersion, string destinationVersion, bool criticalUpdate)
    {
      //checken ob updateverhalten vollautomatisch eingestltl ist
      UpdateSettingsBase settings = GetActiveUpdateSettingsByProgId(programId);
      // The main form is checked for null here before the status change is shown.
      if ((FormMgr.Formmanager.Mainform != null) && (FormMgr.Formmanager.Mainform.Instance != null))
      {
        FormMgr.Formmanager.Mainform.Instance.ChangeProgramStatus(programId, settingsId,
                                                                        Status.DownloadCompleted, currentVersion, destinationVersion, "");
      }
      // `InstallationDays` is read as a bit set of weekdays and tested against today; a critical
      // update bypasses the day check. For example, with only the Monday bit set, on a Tuesday and
      // without a critical update, the else branch asks the user and passes false as the fifth
      // argument.
      if (UCWeekDayCheck.IsDayOfWeekInWeekDaysEnumeration((UCWochentage)settings.InstallationDays,
                                                          DateTime.Today.DayOfWeek) || criticalUpdate)
      {
        TTrace.Debug.SendObject("Updateverhalten: ", settings.UpdateBehaviour);
        // When several bits are set, `UpdateProgramm` wins: installation starts at once and the
        // user is not asked.
        if ((settings.UpdateBehaviour & UpdateBehaviour.UpdateProgramm) == UpdateBehaviour.UpdateProgramm)
        {
          //Dann sofort installieren
          TTrace.Debug.Send("Voll automatisches Update");
          Installations.InstallPackages(programId, settingsId, downloadJobId);
        }
        else if (((settings.UpdateBehaviour & UpdateBehaviour.NotifyUpdateAvailable) == UpdateBehaviour.NotifyUpdateAvailable)
                || ((settings.UpdateBehaviour & UpdateBehaviour.DownloadRequest) == UpdateBehaviour.DownloadRequest))
        {
          //es muss nachgefragt werden ob Updatepackage installiert werden soll.
          UpdateStatusManager.InstallationAvailable(programId, settingsId, GetVersionNumber(currentVersion),
                                                          GetVersionNumber(destinationVersion), true, criticalUpdate, INT_UPDATE_WEBSERVICE_ACCESS_TIMEOUT);
        }
      }
      else
      {
        //es muss nachgefragt werden ob Updatepackage installiert werden soll.
        UpdateStatusManager.InstallationAvailable(programId, settingsId, GetVersionNumber(currentVersion),
                                                        GetVersionNumber(destinationVersion), false, criticalUpdate, INT_UPDATE_WEBSERVICE_ACCESS_TIMEOUT);
      }
    }

    /// <summary>
    /// Gibt den einstellungsdatensatz für das angegebene Programm zurück.
    /// </summary>
    /// <param name="progrmId">Programm deren Einstellungen gesucht sind.</param>
    /// <returns></returns>
    public static UpdateSettingsBase GetActiveUpdateSettingsByProgId(Guid progrmId)
    {
      // Only the first application settings row is used; the method returns null when there is
      // none or when no matching settings row exists.
      UpdateSettingsBase setting = null;
      List<ApplicationSettingsRow> appSetting = DbAccess.Program.GetApplicationSettingsByApplicationId(progrmId);
      if (appSetting != null)
      {
        if (appSetting.Count > 0)
        {
          Rallerel.Dal.IUpdateClient.UpdateClient.SettingsRow environment = DbAccess.Settings.GetApplicationUpdateSettingsByApplicationSettingsId(appSetting[0].ApplicationId, appSetting[0].SettingsId);
          if (environment != null)
          {
            setting = setting = new UpdateSettingsBase();
            setting.CheckForUpdateTime = environment.CheckForUpdateTime;
            setting.DailyUpdate = environment.DailyUpdate;
            setting.InstallationDays = environment.InstallationDays;
            // `IsFullyAutomatic` is set only when the stored value equals `UpdateProgramm`
            // exactly. For example, a value combining `UpdateProgramm` and `NotifyUpdateAvailable`
            // leaves it false, although the bitwise tests in the handlers still find
            // `UpdateProgramm`.
            if (environment.UpdateBehaviour == (int)UpdateBehaviour.UpdateProgramm)
            {
              setting.IsFullyAutomatic = true; ;
            }
            setting.PackagesCachePath = environment.PackagesCachePath;
            setting.SettingsId = environment.SettingsId;
            setting.StandardApplicationDir = appSetting[0].InstallationPath;
            setting.UpdateBehaviour = (UpdateBehaviour)environment.UpdateBehaviour;
            setting.WeekDayUpdate = (DayOfWeek)environment.WeekdayUpdate;
          }
        }
      }
      return setting;
    }

    #region Download eventhandler    
    /// <summary>
    /// Eventhandler für fortschrittanzeige des download
    /// </summary>
    /// <param name="autragsId">Id des Programmes die gewechselt hat</param>
    /// <param name="progressPercentage">Fortschrittanzeige 0-100</param>
    /// <param name="bytesReceived">Anzahl der übertragenen Bytes</param>
    static void _download_ProgressChanged(Guid autragsId, int progressPercentage, long bytesReceived)
    {
      // The id from the download event is used to look up the settings, and the progress bar is
      // addressed by the settings id; the byte count is not used.
      UpdateSettingsBase settings = GetActiveUpdateSettingsByProgId(autragsId);
      FormMgr.Formmanager.Mainform.Instance.ChangeProgressStatus(settings.SettingsId, progressPercentage);
    }

    /// <summary>
    /// Download fertig?
    /// </summary>
    /// <param name="progId">Id des Programms</param>
    static void _download_DownloadComplete(Guid progId, DownloadFileResult result)
    {
      // On success the job is marked `DownloadSuccessFinished` so that the later installation
      // check can find it. On any other result the job row is removed and the progress bar is
      // reset to 0.
      if (result == DownloadFileResult.Successful)
      {
        Logger.Debug("Download erfolgreich " + progId.ToString());
        TTrace.Debug.Send("Download erfolgreich " + progId.ToString());
        UpdateSettingsBase settings = GetActiveUpdateSettingsByProgId(progId);
        DownloadJobRow downloadJob = DbAccess.Download.GetDownloadJobByApplicationSettingsIds(progId, settings.SettingsId);
        if (downloadJob != null)
        {
          DbAccess.Download.ChangeDownloadJobStatus(downloadJob.DownloadJobId, (int)DownloadTypeUpdateClient.DownloadSuccessFinished);
        }
      }
      else
      {
        UpdateSettingsBase settings = GetActiveUpdateSettingsByProgId(progId);
        DownloadJobRow downloadJob = DbAccess.Download.GetDownloadJobByApplicationSettingsIds(progId, settings.SettingsId);
        if (downloadJob != null)
        {
          DbAccess.Download.RemoveDownloadJob(downloadJob.DownloadJobId);
        }
        TTrace.Debug.Send("Download fehlgeschlagen");
        Logger.Debug("Download fehlgeschlagen " + progId.ToString());
        FormMgr.Formmanager.Mainform.Instance.ChangeProgressStatus(settings.SettingsId, 0);
      }
    }

    /// <summary>
    /// Eventhandler Alle Downloads beendet
    /// </summary>
    static void _download_AllDownloadsCompleted()
    {
      Logger.Debug("Alle Downloads beendet");
      Statusmanager.AddVerlaufsItem("Alle Downloads beendet");
      Statusmanager.AddVerlaufsItem("++++Vorgang abgeschlossen++++++");
      Logger.Debug("Trenne Verbindung");
      // Runs after the last download has left the list: the connection is hung up and the history
      // is saved before the installation check, because that check may start an installation
      // through `_installations_OnInstallationAvailable`.
      ConnectionManager.HangUp();
      Statusmanager.SaveHistory();
      Logger.Debug("Prüfe ob Installationen vorhanden sind");
      Installations.CheckForInstallations(true);
    }
    #endregion ///Download eventhandler    


    public static void ProgrammInstalled(Guid ProgramId, Guid SettingsId)
    {
      // `RefreshProgramVersions` runs whatever the outcome of the installation, so the shown
      // versions are refreshed even after a failed install.
      Logger.Debug(UpdateClientManager.GetModuleByProgramId(ProgramId).Name + " wurde installiert");      
      Logger.Info("Updateservice: Netzwerknachricht erhalten für Aktualisierung der Programmversionen.");

      DownloadJobRow downloadJob = DbAccess.Download.GetDownloadJobByApplicationSettingsIds(ProgramId, SettingsId);
      //es soll auch bei nicht erfolgreicher installation die aktuelle emldungen angezeigt werden
      UpdateClientManager.RefreshProgramVersions();
    }

    #region Dongleerkennung

    /// <summary>
    /// Ermittelt alle gültigen Dongle im Netzwerk
    /// </summary>
    public static void GetDongleList()
    {

      // The unicast listener is opened before the broadcast request is sent, and closed only after
      // the dongle information list has been filled.
      DongleListManager.StartDongleServiceUnicastListening();
      DongleListManager.SendRequestDongleServiceBroadcastMessage();
      DongleListManager.FillDongleInformationListByContactingAllDongleServices();
      DongleListManager.StopDongleServiceUnicastListening();
    }

    #endregion
    #endregion ///methods

    #region RegistrationRegion
    private static RegistrationManager _registration = null;
    public static RegistrationManager Registration
    {
      get 
      {
        if (_registration == null)
        {
          // Created on first access and then reused for every later caller.
          _registration = new RegistrationManager();
        }
        return _registration;      
      }
    }

    #endregion

    /// <summary>
    /// Filtert aus einem String die verschiedenen versionsinformationen raus und gibt die version zurück.
    /// </summary>
    /// <param name="verNumber"></param>
    /// <returns></returns>
    public static string GetVersionNumber(string verNumber)
    {
      // The result depends on the parsed common version's major number: 95 or above returns the
      // RIS form, otherwise the common form. If parsing throws, the raw input is returned instead.
      // Either way the result is upper-cased, so values compared with this method match regardless
      // of letter case.
      string version = "";
      try
      {
        VersionRis verRis = new VersionRis(verNumber);
        if (verRis.IsRisVersionInstance)
        {
          version = verRis.CommonVersion.ToString();
        }
        if (verRis.CommonVersion.Major >= 95)
        {
          version = verRis.RisVersion.ToString();
        }
        else
        {
          version = verRis.CommonVersion.ToString();

        }
      }
      catch
      {
        version = verNumber;
      }

      return version.ToUpper();
    }
  }
}
