using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime;
using static Rallerel.Dal.IUpdateClient.UpdateClient;
using Rallerel.Dal.UpdateClient;
using Rallerel.Bl.UpdateClient.UpdateMgr;


namespace Rallerel.Bl.UpdateClient.Download
{
  /// <summary>
  /// Verwaltungsklasse für Downloads
  /// </summary>
  public class DowloadManager
  {

    #region Events

    /// <summary>
    /// Eventhandler für Download fertig und erfolgreich ja oder nein
    /// </summary>
    /// <param name="autragsId">Id des Downloads die gewechselt hat</param>
    /// <param name="result">Ergebnis des Downloads</param>
    public delegate void DownloadCompleteDel(Guid autragsId, DownloadFileResult result);
    /// <summary>
    /// Eventhandler für fortschrittanzeige des download
    /// </summary>
    /// <param name="autragsId">Id des Downloads die gewechselt hat</param>
    /// <param name="progressPercentage">Fortschrittanzeige 0-100</param>
    /// <param name="bytesReceived">Anzahl der übertragenen Bytes</param>
    public delegate void DownloadProgressChanged(Guid autragsId, int progressPercentage, long bytesReceived);

    /// <summary>
    /// Eventhandler für Download fertig ja oder nein
    /// </summary>
    public delegate void OnAllDownloadCompleted();


    private OnAllDownloadCompleted _allDownloadsCompleted;

    private DownloadCompleteDel _downloadComplete;

    private DownloadProgressChanged _progressChanged;

    /// <summary>
    /// The add and remove accessors update the handler field without a lock. They read the field,
    /// build the combined list, and swap it in with CompareExchange. If another thread replaced the
    /// field in the meantime, the loop retries, so no concurrent subscription is lost.
    /// </summary>
    public event OnAllDownloadCompleted AllDownloadsCompleted
    {
      add
      {
        OnAllDownloadCompleted handler = _allDownloadsCompleted;
        OnAllDownloadCompleted assumed;
        do
        {
          assumed = handler;
          OnAllDownloadCompleted _delegate = (OnAllDownloadCompleted)Delegate.Combine(
            assumed, value);
          handler = System.Threading.Interlocked.CompareExchange<OnAllDownloadCompleted>(
            ref _allDownloadsCompleted, _delegate, assumed);
        } while (!object.ReferenceEquals(handler, assumed));
      }
      remove
      {
        OnAllDownloadCompleted handler = _allDownloadsCompleted;
        OnAllDownloadCompleted assumed;
        do
        {
          assumed = handler;
          OnAllDownloadCompleted _delegate = (OnAllDownloadCompleted)Delegate.Remove(
            assumed, value);
          handler = System.Threading.Interlocked.CompareExchange<OnAllDownloadCompleted>(
            ref _allDownloadsCompleted, _delegate, assumed);
        } while (!object.ReferenceEquals(handler, assumed));
      }
    }

    public event DownloadCompleteDel DownloadComplete
    {
      add
      {
        DownloadCompleteDel handler = _downloadComplete;
        DownloadCompleteDel assumed;
        do
        {
          assumed = handler;
          DownloadCompleteDel _delegate = (DownloadCompleteDel)Delegate.Combine(
            assumed, value);
          handler = System.Threading.Interlocked.CompareExchange<DownloadCompleteDel>(
            ref _downloadComplete, _delegate, assumed);
        } while (!object.ReferenceEquals(handler, assumed));
      }
      remove
      {
        DownloadCompleteDel handler = _downloadComplete;
        DownloadCompleteDel assumed;
        do
        {
          assumed = handler;
          DownloadCompleteDel _delegate = (DownloadCompleteDel)Delegate.Remove(
            assumed, value);
          handler = System.Threading.Interlocked.CompareExchange<DownloadCompleteDel>(
            ref _downloadComplete, _delegate, assumed);
        } while (!object.ReferenceEquals(handler, assumed));
      }
    }

    public event DownloadProgressChanged ProgressChanged
    {
      add
      {
        DownloadProgressChanged handler = _progressChanged;
        DownloadProgressChanged assumed;
        do
        {
          assumed = handler;
          DownloadProgressChanged _delegate = (DownloadProgressChanged)Delegate.Combine(
            assumed, value);
          handler = System.Threading.Interlocked.CompareExchange<DownloadProgressChanged>(
            ref _progressChanged, _delegate, assumed);
        } while (!object.ReferenceEquals(handler, assumed));
      }
      remove
      {
        DownloadProgressChanged handler = _progressChanged;
        DownloadProgressChanged assumed;
        do
        {
          assumed = handler;
          DownloadProgressChanged _delegate = (DownloadProgressChanged)Delegate.Remove(
            assumed, value);
          handler = System.Threading.Interlocked.CompareExchange<DownloadProgressChanged>(
            ref _progressChanged, _delegate, assumed);
        } while (!object.ReferenceEquals(handler, assumed));
      }
    }

    #endregion ///Events

    #region Properties

    /// <summary>
    /// Gibt die Liste mit den noch laufenden Downloads zurück
    /// </summary>
    private List<DownloadAuftrag> _auftraege = null;
    /// <summary>
    /// The list is created lazily on first access, so callers never see null. Setting it to null
    /// only means the next read creates a fresh empty list.
    /// </summary>
    private List<DownloadAuftrag> Auftreage
    {
      get
      {
        if (_auftraege == null)
        {
          _auftraege = new List<DownloadAuftrag>();
        }
        return _auftraege;
      }
      set
      {
        _auftraege = value;
      }
    }

    #endregion ///Properties

    #region Methods

    #region UpdateClientDownloadManager

    /// <summary>
    /// Starten eines Downloadauftrages
    /// </summary>
    /// <param name="programId">Id des Programms</param>
    /// <param name="settingsId">Id der Updateeinstellung</param>
    /// <returns>true bei erfolgrichem Download starten</returns>
    public bool StartAuftrag(Guid programId, Guid settingsId)
    {
      // The job is found by program id and settings id. If no row exists, only an error is logged
      // and the method returns false, because downloadingStarted starts as false.
      DownloadJobRow downloadJobRow = DbAccess.Download.GetDownloadJobByApplicationSettingsIds(programId, settingsId);
      bool downloadingStarted = false;
      if (downloadJobRow != null)
      {
        try
        {
          List<DownloadPackageRow> downloadPackageRows = DbAccess.Download.GetDownloadPackagesByDownloadJobId(downloadJobRow.DownloadJobId);
          // Only the first package of the job is downloaded. With a null or empty package list
          // nothing is started, the status stays unchanged and the result is false.
          if ((downloadPackageRows != null) && (downloadPackageRows.Count > 0))
          {
            DownloadPackageRow downloadPackageRow = downloadPackageRows[0];

            //erzeuge DownloadAuftrag             
            string url = downloadPackageRow.DownloadUrl;
            // PackagePath and PackageName are joined by plain concatenation, so PackagePath must
            // already end with a directory separator.
            string destination = downloadPackageRow.PackagePath + downloadPackageRow.PackageName;

            DownloadAuftrag downloadAuftrag = new DownloadAuftrag(downloadPackageRow.DownloadJobId);
            // The job is added to the list and its handlers are attached before StartDownload.
            // That way a completion or cancel raised by the download can find the job and remove
            // it.
            Auftreage.Add(downloadAuftrag);
            downloadAuftrag.OnDownloadComplete += new DownloadAuftrag.delOnDownloadCompleted(auftrag_OnFileDownloadComplete);
            downloadAuftrag.OnDownloadProgressChanged += new DownloadAuftrag.delOnDownloadProgressChanged(auftrag_OnProgressChanged);
            downloadAuftrag.OnDownloadChanceled += new DownloadAuftrag.delOnDownloadCompleted(auftrag_OnDownloadChanceled);
            downloadAuftrag.StartDownload(url, destination);
            // The status is set to in progress only after StartDownload returned. If the start
            // throws, the catch below returns false and leaves the status as it was.
            DbAccess.Download.ChangeDownloadJobStatus(downloadJobRow.DownloadJobId, (int)DownloadTypeUpdateClient.DownloadInProgress);
            downloadingStarted = true;
          }
        }
        catch (Exception error)
        {
          Logger.Error("Fehler beim starten eines Downloads" + error);
          Statusmanager.AddVerlaufsItem("Fehler beim starten eines Downloads" + error);
          downloadingStarted = false;
        }
      }
      else
      {
        Logger.Error("Download wurde nicht in der Datenbank gefunden. Es können nur Downloads gestartet werden, die in der Datenbank registriert sind");
      }
      return downloadingStarted;
    }

    /// <summary>
    /// Download abgebrochen
    /// </summary>
    /// <param name="downloadId">Id des Downloadauftrages</param>
    void auftrag_OnDownloadChanceled(Guid downloadId)
    {
      // Order of steps: the job leaves the in-memory list first, then its database row is removed,
      // then listeners are told of the error. The all-completed event comes last, after the list
      // count reflects the removal.
      Logger.Debug("Download fehlgeschlafen " + downloadId.ToString());
      Statusmanager.AddVerlaufsItem("Download fehlgeschlagen");
      DeleteDownloadAuftragById(downloadId);
      DbAccess.Download.RemoveDownloadJob(downloadId);     
      if (_downloadComplete != null)
      {
        _downloadComplete(downloadId, DownloadFileResult.Error);
      }
      // Because the job was removed above, the last job to finish or fail brings the count to 0
      // and raises the all-completed event exactly at that point.
      if (Auftreage.Count == 0)
      {
        if (_allDownloadsCompleted != null)
        {
          _allDownloadsCompleted();
        }
      }
    }

    /// <summary>
    /// Eventhandler Fortschritt des Downloads ändert sich
    /// </summary>
    /// <param name="autragsId">Id des Progammes</param>
    /// <param name="progressPercentage">Fortschrittsprozenzahl</param>
    void auftrag_OnProgressChanged(Guid autragsId, int progressPercentage)
    {
      Statusmanager.IsDownloading();
      if (_progressChanged != null)
      {
        // This path has no byte count, so bytesReceived is always passed as 0.
        _progressChanged(autragsId, progressPercentage, 0);
      }
    }

    /// <summary>
    /// Download fertig?
    /// </summary>
    /// <param name="autragsId">Id des Downloadauftrages</param>
    void auftrag_OnFileDownloadComplete(Guid autragsId)
    {
      Logger.Debug("Download komplett " + autragsId.ToString());
      Statusmanager.AddVerlaufsItem("Download komplett");
      // The id given here is the download job id, the same value used as AuftragId, so the status
      // update targets that job row.
      DeleteDownloadAuftragById(autragsId);      
      DbAccess.Download.ChangeDownloadJobStatus(autragsId, (int)DownloadTypeUpdateClient.DownloadSuccessFinished);
      if (_downloadComplete != null)
      {
        _downloadComplete(autragsId, DownloadFileResult.Successful);
      }
      if (Auftreage.Count == 0)
      {
        if (_allDownloadsCompleted != null)
        {
          _allDownloadsCompleted();
        }
      }
    }
 
    #endregion ///UpdateClientDownloadManager

    /// <summary>
    /// Löscht einen Downloadauftrag wenn er beendet ist
    /// </summary>
    /// <param name="id">Id des Downloads</param>
    private void DeleteDownloadAuftragById(Guid id)
    {
      try
      {
        // Remove is directly followed by break, so the enumerator is never advanced after the list
        // changed. Any exception is swallowed, and an unknown id simply leaves the list unchanged.
        foreach (DownloadAuftrag auftrag in Auftreage)
        {
          if (auftrag.AuftragId == id)
          {
            Auftreage.Remove(auftrag);
            break;
          }
        }
      }
      catch
      {

      }
    }

    /// <summary>
    /// Stoppt einen Downloadauftrag
    /// Stoppt einen Downloadauftrag
    /// </summary>
    /// <param name="id">Id des Downloadauftrages</param>
    public void StopDownloadAuftragById(Guid id)
    {
      // The id is compared with AuftragId, which holds the download job id. The job stays in the
      // list after StopDownload and is only marked stopped in the database.
      foreach (DownloadAuftrag auftrag in Auftreage)
      {
        if (auftrag.AuftragId == id)
        {
          auftrag.StopDownload();
          DbAccess.Download.ChangeDownloadJobStatus(auftrag.AuftragId, (int)DownloadTypeUpdateClient.DownloadStopped);
          break;
        }
      }
    }

    /// <summary>
    /// Prüft ob ein Download läuft
    /// </summary>
    public bool IsTransfering
    {
      get
      {
        bool retBool = false;
        // Auftreage is never null because the getter creates the list. Statusmanager.IsDownloading
        // is called whenever any job is listed, whether or not it is active.
        if ((Auftreage != null) && Auftreage.Count > 0)
        {
          foreach (DownloadAuftrag auftrag in Auftreage)
          {
            if (auftrag.isDownloading)
            {
              retBool = true;
              break;
            }
          }
          Statusmanager.IsDownloading();
        }
        return retBool;
      }


    }

    /// <summary>
    /// Alle Downloads abbrechen
    /// </summary>
    public void ChancelAllDownloads()
    {
      try
      {
        // Stopping does not remove jobs from the list and does not change their database status.
        // The first exception ends the loop, so later jobs are not stopped.
        foreach (DownloadAuftrag auftrag in Auftreage)
        {
          auftrag.StopDownload();
        }
      }
      catch (Exception error)
      {
        Logger.Error(error);
        Logger.Error("Fehler beim abbrechen aller Downloads");
      }
    }

    /// <summary>
    /// Registriert einen Download in der Datenbank
    /// Das Zielverzeichnis wird aus dem Cachepfad des Programms und der Versionsnummer zusammengesetzt
    /// </summary>
    /// <param name="programId">Id des Programms</param>
    /// <param name="settingsId">Id der Updateeinstellung</param>
    /// <param name="url">Gesamter Downloadpfad z.B. http://downloads.example/download/paket.exe</param>
    /// <param name="licence">Lizenzangaben zum Download</param>
    /// <param name="fileName">Dateiname des Pakets</param>
    /// <param name="destVersion">bereits vorher geprüfte version nach numerischem Wert und in richtung großer  z.b. 1.10.10 nicht vor 1.10 </param>
    public void RegisterDownload(Guid programId, Guid settingsId,
                                 string url, List<string> licence,
                                 string fileName, string destVersion)
    {
      //std. pathzusammenbauen (Root;Daten;AnwendungID;SettingsID;Versionsnr...)

      try
      {
        Rallerel.UpdateClient.ProgramModuleBase program = UpdateClientManager.GetModuleByProgramId(programId);

        string pathToFolder = UpdateClientManager.CreateCachePath(programId, settingsId);
        // The target folder is the cache path plus the normalised version and a backslash, e.g.
        // cache path "C:\Cache\" and version "1.2.3" give "C:\Cache\1.2.3\".
        pathToFolder += UpdateManager.GetVersionNumber(destVersion) + "\\";
        DownloadJobRow downloadJobRow = DbAccess.Download.GetDownloadJobByApplicationSettingsIds(programId, settingsId);
        bool checkForRegOfNewDownload = true;
        if (downloadJobRow != null)
        {
          if ((downloadJobRow.Status == (int)DownloadTypeUpdateClient.DownloadRegistered)
             || (downloadJobRow.Status == (int)DownloadTypeUpdateClient.DownloadInProgress)
             || ((downloadJobRow.Status == (int)DownloadTypeUpdateClient.DownloadSuccessFinished) && (downloadJobRow.Version == destVersion)))
          {
            //gesuchte Version ist schon fertig Download 
            //und muss nicht neu geschaffen werden
            checkForRegOfNewDownload = false;
          }
          else
          {
            //installer ist in der Datenbank aber Download ist wegen was auch immer abgebrochen worden.
            //Nachfolgend wird dafür gesorgt, dass ein neuer DownloadJob in die Datenbank aufgenommen wird.
            DbAccess.Download.RemoveDownloadJob(downloadJobRow.DownloadJobId);
          }
        }
        
        if (checkForRegOfNewDownload)
        {
          // A new job row stores the target folder, file name, url and licence data. StartAuftrag
          // later reads the package row written here.
          DbAccess.Download.RegisterDownloadJob(programId, programId, settingsId,
                                              program.Name, destVersion, 0, "", pathToFolder, fileName, url, licence);
        }
      }
      catch (Exception error)
      {
        Logger.Error("Fehler beim registrieren eines Downloads" + error.ToString());
      }
    }

    /// <summary>
    /// Entfernt einen Download auf grund Datenbankfehler oder sonstigem
    /// </summary>
    public void RemoveDownload(Guid programId, Guid settingsId)
    {
      DownloadJobRow downloadJobRow = DbAccess.Download.GetDownloadJobByApplicationSettingsIds(programId, settingsId);
      if (downloadJobRow != null)
      {
        StopDownloadAuftragById(programId);
        DbAccess.Download.RemoveDownloadJob(downloadJobRow.DownloadJobId);
      }
    }

    /// <summary>
    /// Entfernt alle Downloads die noch pausiert  oder nochnicht angefangen sind
    /// </summary>
    /// <param name="applicationId">Id des Programms</param>
    public void RemoveUncompleteDownloads(Guid applicationId)
    {
      List<ApplicationSettingsRow> applicationSettingsRowList = UpdateClientManager.LoadProperConfiguredPrograms();
      if (applicationSettingsRowList != null)
      {
        foreach (ApplicationSettingsRow app in applicationSettingsRowList)
        {
          if (app.ApplicationId == applicationId)
          {
            DownloadJobRow downloadJobRow = DbAccess.Download.GetDownloadJobByApplicationSettingsIds(app.ApplicationId, app.SettingsId);
            if (downloadJobRow != null)
            {
              // Jobs that are stopped or still marked in progress are always dropped, because
              // their files may be incomplete.
              if ((downloadJobRow.Status == (int)DownloadTypeUpdateClient.DownloadStopped)
                  || (downloadJobRow.Status == (int)DownloadTypeUpdateClient.DownloadInProgress))
              {
                DbAccess.Download.RemoveDownloadJob(downloadJobRow.DownloadJobId);
              }
              else
              {
                // Otherwise the job's version is compared with the version installed in the
                // application directory. Both are normalised by GetVersionNumber, so an equal pair
                // means the update is already installed and the job is removed.
                string destination = UpdateManager.GetActiveUpdateSettingsByProgId(downloadJobRow.ApplicationId).StandardApplicationDir;
                string version = UpdateClientManager.GetModuleByProgramId(downloadJobRow.ApplicationId).GetCurrentVersion(destination);

                if (UpdateManager.GetVersionNumber(downloadJobRow.Version) == UpdateManager.GetVersionNumber(version))
                {
                  DbAccess.Download.RemoveDownloadJob(downloadJobRow.DownloadJobId);
                }
                else
                {
                  //jetzt sollte noch geprüft werden, ob die packages nicht existieren. Ist dem so, so ist das package 
                  //nicht fertig runtergeladen worden und sollte daher ebenfalls entfernt werden.
                  DownloadPackageRow[] downloadPackageRows = downloadJobRow.GetDownloadPackageRows();
                  if (downloadPackageRows != null)
                  {
                    foreach (DownloadPackageRow downloadPackageRow in downloadPackageRows)
                    {
                      string filePath = downloadPackageRow.PackagePath + downloadPackageRow.PackageName;
                      // Every missing package file triggers a removal. The loop does not break, so
                      // the same job id can be removed more than once.
                      if (!System.IO.File.Exists(filePath))
                      {
                        DbAccess.Download.RemoveDownloadJob(downloadJobRow.DownloadJobId);
                      }
                    }
                  }
                }
              }
            }
          }
        }
      }
    }

    /// <summary>
    /// Entfernt alle Downloads und Setups aus dem Cache
    /// </summary>
    /// <param name="applicationId">Id des Programms</param>
    public void RemoveDownloadsAndSetupsByAppId(Guid applicationId)
    {
      List<ApplicationSettingsRow> applicationSettingsRowList = UpdateClientManager.LoadProperConfiguredPrograms();
      if (applicationSettingsRowList != null)
      {  
        foreach (ApplicationSettingsRow app in applicationSettingsRowList)
        {
          if (app.ApplicationId == applicationId)
          {
            DownloadJobRow downloadJobRow = DbAccess.Download.GetDownloadJobByApplicationSettingsIds(app.ApplicationId, app.SettingsId);
            if (downloadJobRow != null)
            {
              // Only the database job row is removed here, for every settings row of the given
              // application.
              DbAccess.Download.RemoveDownloadJob(downloadJobRow.DownloadJobId);
            }
          }
        }
      }
    }

    #endregion ///Methods
  }
}
