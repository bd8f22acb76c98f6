/*
 * Builds update requests for installed programs, sends them in one batch to an external update web
 * service, and turns the answers into download registrations. SearchForProgrammUpdate starts a
 * BackgroundWorker that walks the settings rows, calls GetUpdateRequestByApplicationSettings for
 * each eligible program and passes the collected requests to RequestProgramUpdates. That method
 * dials up, chooses a web service address, registers the client, fetches the responses and hands
 * them to ResponseAuswerten. ResponseAuswerten matches each response to its request by RequestId,
 * then either reports that no update exists or registers a download and raises
 * OnDownloadAvailable. Progress goes to both Logger and the Statusmanager history, and the dial-up
 * connection is closed on failure or once evaluation ends with no transfer running.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Rallerel.Dal.IUpdateClient;
using Rallerel.Dal.UpdateClient;
using Rallerel.UpdateClient;
using TraceTool;
using System.ComponentModel;
using Rallerel.Bl.UpdateClient.FormMgr;
using Rallerel.Gui.IUpdateClientKonfiguration;
using Rallerel.Bl.UpdateClient.ExternalUpdateWebservice;
using Rallerel.Bl.UpdateClient.UpdateMgr;
using Rallerel.RisVersion;


namespace Rallerel.Bl.UpdateClient
{
    /// <summary>
    /// Its own state is only the IsRequesting flag, the OnDownloadAvailable event and the last
    /// settings list passed to SearchForProgrammUpdate; all other data is read through the static
    /// UpdateManager, UpdateClientManager and DbAccess members.
    /// </summary>
    public class UpdateRequestManager
    {
         

        


        /// <summary>
        /// Returns a filled request, or null in three cases: no module is known for the program,
        /// one of the three database rows is missing, or no serial number can be found for a
        /// dongle-checked program. Exceptions are logged and written to the history rather than
        /// thrown.
        /// </summary>
        public ApplicationUpdateRequest GetUpdateRequestByApplicationSettings(Guid applicationId, Guid settingsId)
        {
            ApplicationUpdateRequest request = null;
            // Only the serial number check clears this flag, and the finally block then discards
            // the request even though it is already partly built.
            bool success = true;
            try
            {
                // Runs before the module lookup so that everything below reads from the refreshed
                // program list.
                UpdateClientManager.RefreshProgramVersions();


                ProgramModuleBase mi = UpdateClientManager.GetModuleByProgramId(applicationId);
               
                
                if (mi != null)
                {
                    Statusmanager.AddVerlaufsItem("Daten werden gesammelt");
                    
                    

                    Logger.Info("Erstelle Request für das Programm: " + mi.ModuleName);


                    Rallerel.Dal.IUpdateClient.UpdateClient.SettingsRow appSettings = DbAccess.Settings.GetApplicationUpdateSettingsByApplicationSettingsId(applicationId, settingsId);
                    Rallerel.Dal.IUpdateClient.UpdateClient.ApplicationRow appData = DbAccess.Program.GetApplicationById(applicationId);
                    Rallerel.Dal.IUpdateClient.UpdateClient.ApplicationSettingsRow application = DbAccess.Program.GetApplicationSettingsById(applicationId, settingsId);

                    // All three rows must exist; if one is missing the method returns null but
                    // leaves success true, so it logs no warning.
                    if (appSettings != null && appData != null && application != null)
                    {
                        request = new ApplicationUpdateRequest();
                        // The module works out the maximum allowed version from the installation
                        // path of this settings entry.
                        request.MaxVersionAllowed = mi.GetMaximumVersionAllowed(application.InstallationPath);
                        request.ProgramId = applicationId;
                        // A new RequestId is created for every request, because ResponseAuswerten
                        // pairs responses with requests by this id and not by their position in
                        // the array.
                        request.RequestId = Guid.NewGuid();
                        if (application.CurrentVersion != null)
                        {
                            request.VersionNumber = UpdateClient.UpdateMgr.UpdateManager.GetVersionNumber(application.CurrentVersion);
                        }
                        else
                        {
                            // A missing current version is sent as an empty string, never as null.
                            request.VersionNumber = string.Empty;
                        }




                        if (!String.IsNullOrEmpty(application.SerialNumber))
                        {
                            // A configured serial number is used only if CheckDongleBySerial
                            // accepts it against the module's DongleIdList. Otherwise the module
                            // reads a serial number from the installation.
                            if (Rallerel.Bl.UpdateClient.UpdateMgr.UpdateManager.CheckDongleBySerial(application.SerialNumber, mi.DongleIdList))
                            {
                                request.SerialNumber = application.SerialNumber;
                            }
                            else
                            {
                                ProgramModuleBase modi = UpdateClientManager.GetModuleByProgramId(application.ApplicationId);

                                if (modi != null)
                                {
                                    request.SerialNumber = modi.GetSerialNumber(application.InstallationPath);

                                    Logger.Info("Seriennummer aus Datei geladen:" + request.SerialNumber);
                                }

                                // The request fails only when neither the configured serial number
                                // nor the one read from the installation is usable. NoDongleFound
                                // reports the program by name, and success = false makes the
                                // finally block return null.
                                if (string.IsNullOrEmpty(request.SerialNumber))
                                {
                                    Rallerel.Bl.UpdateClient.UpdateMgr.UpdateManager.UpdateStatusManager.NoDongleFound(applicationId, appData.Name);
                                    success = false;
                                    Logger.Warn("Es wurde kein Dongle gefunden" + mi.ModuleName);
                                }
                            }

                        }
                        else
                        {
                            // For this one fixed program id, the client's registration
                            // InstallationId is sent in place of a serial number. Every other
                            // program reads its serial number from its installation.
                            if (applicationId == new Guid("69e539e6-0646-48c1-86e3-c2f6bfce0197"))
                            {
                               String installationId = Rallerel.Bl.UpdateClient.UpdateMgr.UpdateManager.Registration.InstallationId.ToString();
                                request.SerialNumber = installationId;
                            }
                            else
                            {
                                ProgramModuleBase modi = UpdateClientManager.GetModuleByProgramId(application.ApplicationId);
                                request.SerialNumber = modi.GetSerialNumber(application.InstallationPath);
                                Logger.Info("Keine Seriennummer in der Konfidatei vorhanden. SRN aus Datei geladen:" + request.SerialNumber);
                            }
                        }

                        // A null serial number becomes an empty string, so the web service always
                        // gets a non-null value. This does not apply to the dongle failure path,
                        // which has already discarded the request.
                        if (request.SerialNumber == null)
                        {
                            request.SerialNumber = "";
                        }
                    }
                }


            }
            catch (Exception ex)
            {
                Logger.Error("Fehler beim erstellen eines UpdateRequest " + ex.StackTrace);
                Statusmanager.AddVerlaufsItem("Fehler beim erstellen eines UpdateRequest " + ex.StackTrace);
            }
            finally
            {
                if (!success)
                {
                    request = null;
                }
            }

            return request;
        }


        /// <summary>
        /// Set while RequestProgramUpdates runs and reset in its finally block, so it also returns
        /// to false when an exception is thrown. This is a separate thing from the
        /// Statusmanager.IsRequesting() call.
        /// </summary>
        public bool IsRequesting = false;
        /// <summary>
        /// Sends the whole batch in a single web service call and returns the raw responses, or
        /// null when the input is null or empty, dial-up fails, or any step throws. Responses that
        /// are not null are evaluated through ResponseAuswerten before the method returns.
        /// </summary>
        public ApplicationUpdateResponse[] RequestProgramUpdates(ApplicationUpdateRequest[] requestsCollection)
        {

            // Called before the try block, so it runs even when requestsCollection is null.
            Statusmanager.IsRequesting();

            ApplicationUpdateResponse[] responses = null;

            try
            {
                IsRequesting = true;
                if (requestsCollection != null)
                {
                    Statusmanager.AddVerlaufsItem("+++Stelle Updateanfrage an externen Webservice für " + requestsCollection.Length.ToString() + " Programme+++");
                    Logger.Info("+++Stelle Updateanfrage an externen Webservice für " + requestsCollection.Length.ToString() + " Programme+++");

                    

                    if (requestsCollection.Length > 0)
                    {
                        int counter = 1;

                        // This loop only removes incomplete downloads and logs each request,
                        // numbered from 1. A failure here is caught per request, so one bad entry
                        // does not stop the batch.
                        foreach (var request in requestsCollection)
                        {
                            try
                            {
                                UpdateClient.UpdateMgr.UpdateManager.Download.RemoveUncompleteDownloads(request.ProgramId);

                                Logger.Info("Anfrage " + counter.ToString() + request.RequestId);
                                 Statusmanager.AddVerlaufsItem("Anfrage: " + counter.ToString() + request.RequestId);
                                Logger.Info("Versionsnummer" + request.VersionNumber);
                                Statusmanager.AddVerlaufsItem("Versionsnummer: "+ request.VersionNumber);
                                Logger.Info("Seriennummer" + request.SerialNumber);
                                Statusmanager.AddVerlaufsItem("Seriennummer: "+ request.SerialNumber);
                                Logger.Info("MaxVersionAllowed" + request.MaxVersionAllowed);
                                Statusmanager.AddVerlaufsItem("Maximale Version: " + request.MaxVersionAllowed);
                                counter++;
                            }

                            catch
                            {
                                Logger.Warn("Fehler beim Loggen der Updaterequests");
                            }
                        }

                        // Update settings and web service addresses come from the first request's
                        // program only, and the whole batch is sent to that one address.
                        UpdateSettingsBase settings = UpdateClient.UpdateMgr.UpdateManager.GetActiveUpdateSettingsByProgId(requestsCollection[0].ProgramId);
                        List<String> webServiceAddresses = DbAccess.Settings.GetWebserviceAddressesByApplicationSettingsId(requestsCollection[0].ProgramId, settings.SettingsId);
                        try
                        {


                            // Nothing is sent unless DialUp succeeds. In that case only a history
                            // entry is written, and responses stays null.
                            if (ConnectionManager.DialUp())
                            {
                                Statusmanager.AddVerlaufsItem("Internetverbindung hergestellt");

                               
                                String activeWebservice = UpdateClient.UpdateMgr.UpdateManager.GetActiveWebserviceFromList(webServiceAddresses);
                                // If no address in the list is active, a fixed built-in address is
                                // used. Because of that, the else branch further down is reached
                                // only if this fallback were empty.
                                if (string.IsNullOrEmpty(activeWebservice))
                                {
                                    Logger.Warn("Statische Webserviceadresse wurde gesetzt");
                                    activeWebservice = "https://www.rallerel.de/ExternalUpdateWebservice/Externalupdatewebservice.asmx";
                                }
                                Logger.Debug("Webservice: " + activeWebservice);

                                if (!String.IsNullOrEmpty(activeWebservice))
                                {
                                    UpdateClient.UpdateMgr.UpdateManager.UpdateWebServiceAccess.Url = activeWebservice;

                                    // The client is registered with the chosen web service before
                                    // every batch request, after its Url is set.
                                    UpdateClient.UpdateMgr.UpdateManager.Registration.RegisterUpdateclient();
                                    Statusmanager.AddVerlaufsItem("Updateclient wurde registriert");
                                    Logger.Debug("Updateclient wurde registriert");

                                    Statusmanager.AddVerlaufsItem("Stelle Anfrage an Webservice");
                                    responses = UpdateClient.UpdateMgr.UpdateManager.UpdateWebServiceAccess.GetProgramUpdates(requestsCollection);

                                    if (responses != null)
                                    {
                                        // Evaluation happens inside this try block, so an
                                        // exception thrown there is caught below and logged as a
                                        // request error.
                                        ResponseAuswerten(requestsCollection, responses);
                                    }
                                   
                                }
                                else
                                {
                                    Logger.Error("Keinen Aktiven Webservice gefunden");
                                    Statusmanager.AddVerlaufsItem("Keinen aktiven Webservice gefunden");
                                }
                                
                                
                                

                            }
                            else
                            {
                                Statusmanager.AddVerlaufsItem("Herstellen der Internetverbindung fehlgeschlagen");
                            }

                        }
                        catch (Exception ex)
                        {
                            // The user history shows only the message, while the log gets the full
                            // exception text.
                            Statusmanager.AddVerlaufsItem("Fehler bei der Anfrage" + ex.Message);
                            Logger.Warn("Fehler bei der Anfrage: " + ex.ToString());
                        }
                        finally
                        {
                           
                        }
                        // Null responses mean the request failed, so the connection is closed
                        // here. After a successful request, closing the connection is left to the
                        // finally block of ResponseAuswerten.
                        if (responses != null)
                        {

                            try
                            {
                                foreach (var response in responses)
                                {
                                    Logger.Info("Antwort " + response.RequestId);
                                    Logger.Info("Nachricht " + response.Message);
                                    Logger.Info("Zielversion " + response.DestinationVersion);
                                    Logger.Info("Kunde ist Autorisiert " + response.IsAuthorized);
                                    Logger.Info("Downloadlink " + response.DownloadLink);
                                    if (response.LicenseKeys != null) Logger.Info("Anzahl Lizenscodes " + response.LicenseKeys.Length);
                                }
                                
                            }
                            catch
                            {
                                Logger.Warn("Fehler beim Loggen der Serverresponses");
                            }
                        }
                        else
                        {
                            Logger.Warn("Responses sind NULL");
                            ConnectionManager.HangUp();
                        }
                    
                    }
                   
                }
            }
            catch (Exception ex)
            {
                Logger.Error("Fehler beim Anfragen des externen Webservice" +  ex.ToString());
                // An exception outside the inner try, for example when the first request's
                // settings are missing, also closes the connection.
                ConnectionManager.HangUp();
            }

            finally
            {
                IsRequesting = false;
            }



            


            return responses;
        }




       
        /// <summary>
        /// A linear search that returns the first response with a matching RequestId, or null if
        /// there is none. The order of the responses does not matter.
        /// </summary>
        private ApplicationUpdateResponse GetResponseByRequestId(ApplicationUpdateResponse[] responses, Guid requestId)
        {
            ApplicationUpdateResponse response = null;

            foreach (var r in responses)
            {
                if(r.RequestId == requestId)
                {
                    response = r;
                    break;

                }
            }

            return response;
        }

        /// <summary>
        /// Accepts a name only if it contains no character that is invalid in a file name and is
        /// not "." or "..". This rules out directory separators, so the name cannot leave the
        /// folder it is appended to. A null or empty name is accepted.
        /// </summary>
        private static bool IsPlainPathSegment(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                return true;
            }
            return name.IndexOfAny(Path.GetInvalidFileNameChars()) < 0 && name != "." && name != "..";
        }

        /// <summary>
        /// Arguments: program id, download link, full destination file path, and destination
        /// version number.
        /// </summary>
        public delegate void DownloadAvailable(Guid progrmId, String url, String destination,String destVersion);
        public event DownloadAvailable OnDownloadAvailable;


        /// <summary>
        /// For each request, in order, this finds the matching response and the active settings.
        /// Requests that have no response or no settings are skipped without a message. The finally
        /// block always runs, even on an exception, and ends the run only when no download is
        /// transferring.
        /// </summary>
        public void ResponseAuswerten(ApplicationUpdateRequest[] requestsCollection, ApplicationUpdateResponse[] responseCollection)
        {
            try
            {
                Statusmanager.AddVerlaufsItem("Antworten werden ausgewertet");
                int counter = 0;
                foreach (ApplicationUpdateRequest request in requestsCollection)
                {
                    counter++;
                    Logger.Info("+++Request auswerten " + request.ProgramId);
                    Statusmanager.AddVerlaufsItem("Antwort " + counter.ToString() + "(" + request.SerialNumber + "):");
                 
                    ApplicationUpdateResponse response = GetResponseByRequestId(responseCollection, request.RequestId);
                    if (response != null)
                    {
                        UpdateSettingsBase settings = UpdateClient.UpdateMgr.UpdateManager.GetActiveUpdateSettingsByProgId(request.ProgramId);

                        if (settings != null)
                        {
                            // An authorised response leads either to "no update" or to a download
                            // registration. An unauthorised one reports a missing maintenance
                            // contract for the module.
                            if (response.IsAuthorized)
                            {

                                
                                


                                // No update is reported when the response gives no destination
                                // version or when IsHigher, called on the installed version with
                                // the destination version as argument, returns false. In that case
                                // any pending installations are checked instead.
                                if (string.IsNullOrEmpty(response.DestinationVersion) || !(new VersionRis(request.VersionNumber).IsHigher(new VersionRis(Rallerel.Bl.UpdateClient.UpdateMgr.UpdateManager.GetVersionNumber(response.DestinationVersion)))) )
                                {
                                    Rallerel.Bl.UpdateClient.UpdateMgr.UpdateManager.UpdateStatusManager.NoUpdatesFound(request.ProgramId, settings.SettingsId, request.VersionNumber);
                                    Statusmanager.AddVerlaufsItem("Aktuelle Version ist bereits installiert");

                                    UpdateClient.UpdateMgr.UpdateManager.Installations.CheckForInstallations(true);
                                }
                                else
                                {

                                    Rallerel.Dal.IUpdateClient.UpdateClient.DownloadJobRow downJob = DbAccess.Download.GetDownloadJobByApplicationSettingsIds(request.ProgramId, settings.SettingsId);
                                    bool breakDownload = false;
                                    // If the stored download job for this program and settings has
                                    // status value 3 and its version number equals the destination
                                    // version number, the download is not registered again.
                                    if (downJob != null)
                                    {
                                        if (downJob.Status == 3)
                                        {
                                            if (UpdateClient.UpdateMgr.UpdateManager.GetVersionNumber(downJob.Version) == UpdateClient.UpdateMgr.UpdateManager.GetVersionNumber(response.DestinationVersion))
                                            {
                                                breakDownload = true;
                                            }
                                        }
                                    }

                                    if (!breakDownload)
                                    {


                                        // A null key list is replaced by one empty string, so the
                                        // list passed to RegisterDownload always has at least one
                                        // entry. For example, null becomes [""] and licenses.Count
                                        // is 1.
                                        if (response.LicenseKeys == null)
                                        {
                                            string[] tmp = { string.Empty };
                                            response.LicenseKeys = tmp;
                                            Logger.Info("Updateservice: Anzahl Lizenzen: 0");
                                        }
                                        else
                                        {
                                            Logger.Info("Updateservice: Anzahl Lizenzen: " + response.LicenseKeys.Length);
                                        }

                                        List<string> licenses = new List<string>();

                                        for (int i = 0; i < response.LicenseKeys.Length; i++)
                                        {
                                            licenses.Add(response.LicenseKeys[i]);
                                        }


                                        // Both the file name and the version number become path
                                        // segments of the destination built below, so each must be
                                        // a plain segment. If either fails, the response is logged
                                        // and nothing is downloaded.
                                        bool validTarget = IsPlainPathSegment(response.FileName) && IsPlainPathSegment(UpdateClient.UpdateMgr.UpdateManager.GetVersionNumber(response.DestinationVersion));
                                        if (!validTarget)
                                        {
                                            Logger.Warn("Ungültiger Dateiname oder ungültige Version in der Antwort: " + response.FileName + " / " + response.DestinationVersion);
                                        }

                                        if (!String.IsNullOrEmpty(response.DownloadLink) && validTarget)
                                        {
                                            // Remove incomplete downloads
                                            Rallerel.Bl.UpdateClient.UpdateMgr.UpdateManager.Download.RemoveUncompleteDownloads(request.ProgramId);

                                            // Earlier downloads and setups for the program are
                                            // removed before the availability check, so a new
                                            // registration never sits next to stale files of the
                                            // same program.
                                            Rallerel.Bl.UpdateClient.UpdateMgr.UpdateManager.Download.RemoveDownloadsAndSetupsByAppId(request.ProgramId);

                                            // If an installation of the destination version is
                                            // already available, the download is neither
                                            // registered nor announced.
                                            if (!Rallerel.Bl.UpdateClient.UpdateMgr.UpdateManager.Installations.IsInstallationAvailable(request.ProgramId, response.DestinationVersion))
                                            {
                                                Statusmanager.AddVerlaufsItem("Download wird registriert");
                                                Rallerel.Bl.UpdateClient.UpdateMgr.UpdateManager.Download.RegisterDownload(request.ProgramId, settings.SettingsId, response.DownloadLink, licenses, response.FileName, response.DestinationVersion);




                                                // The download is registered even when no one has
                                                // subscribed to OnDownloadAvailable. The event only
                                                // tells listeners where the file should go.
                                                if (OnDownloadAvailable != null)
                                                {
                                                    String destination = settings.PackagesCachePath;
                                                    if (!destination.EndsWith("\\"))
                                                    {
                                                        destination += "\\";
                                                    }

                                                    // The destination is the cache path with a trailing
                                                    // backslash, then the version number folder, then
                                                    // the file name. For example, if PackagesCachePath
                                                    // is C:\Cache and GetVersionNumber yields 5.2 for a
                                                    // file setup.exe, the result is
                                                    // C:\Cache\5.2\setup.exe.
                                                    destination += UpdateClient.UpdateMgr.UpdateManager.GetVersionNumber(response.DestinationVersion) + "\\" + response.FileName;


                                                    OnDownloadAvailable(request.ProgramId, response.DownloadLink, destination, UpdateClient.UpdateMgr.UpdateManager.GetVersionNumber(response.DestinationVersion));
                                                }
                                            }
                                            else
                                            {
                                                Logger.Info("Version steht bereits zum Download bereit und wird nicht heruntergeladen");
                                            }

                                        }

                                    }
                                    else
                                    {
                                        Logger.Info("Download ist bereits verfügbar");
                                         Statusmanager.AddVerlaufsItem("Download ist bereits verfügbar");
                                    }
                                }
                            }

                            else
                            {
                                String moduleName = UpdateClientManager.GetModuleByProgramId(request.ProgramId).Name;
                                Rallerel.Bl.UpdateClient.UpdateMgr.UpdateManager.UpdateStatusManager.NoMaintainceContractFound(request.ProgramId, moduleName);
                                 Statusmanager.AddVerlaufsItem("Sie sind nicht autorisiert ein Update durchzuführen");
                            }
                        }
                    }
                }
            }

            finally
            {
                // While a download is still transferring, the connection stays open and the
                // history is not saved, so the running transfer is not cut off.
                if(!UpdateClient.UpdateMgr.UpdateManager.Download.IsTransfering)
                {
                    Statusmanager.AddVerlaufsItem("++++Vorgang abgeschlossen++++++");
                    Rallerel.Bl.UpdateClient.UpdateMgr.ConnectionManager.HangUp();
                    Statusmanager.SaveHistory();
                }
            }
        }



        /// <summary>
        /// Replaced by every call to SearchForProgrammUpdate with a list.
        /// </summary>
        private  List<Rallerel.Dal.IUpdateClient.UpdateClient.SettingsRow> currentSettingsList = null;

        /// <summary>
        /// Wraps a single settings row in a list and starts the same background search. A null row
        /// does nothing.
        /// </summary>
        public void SearchForProgrammUpdate(Rallerel.Dal.IUpdateClient.UpdateClient.SettingsRow  programmSettings)
        {


            if (programmSettings != null)
            {
                List<Rallerel.Dal.IUpdateClient.UpdateClient.SettingsRow> programs = new List<Rallerel.Dal.IUpdateClient.UpdateClient.SettingsRow>();
                programs.Add(programmSettings);
                SearchForProgrammUpdate(programs);
            }
            
        }

        /// <summary>
        /// Returns at once, and the search runs on a BackgroundWorker thread. No completion handler
        /// is attached, so callers learn about the result only through the status history, program
        /// status changes and OnDownloadAvailable.
        /// </summary>
        public void SearchForProgrammUpdate(List<Rallerel.Dal.IUpdateClient.UpdateClient.SettingsRow> programmSettingsList)
        {
            currentSettingsList = programmSettingsList;
            BackgroundWorker worker = new BackgroundWorker();
            
            worker.DoWork += new DoWorkEventHandler(worker_DoWork);
            worker.RunWorkerAsync(programmSettingsList);





        }

        /// <summary>
        /// Runs on the worker thread and passes on the list handed to RunWorkerAsync.
        /// </summary>
        void worker_DoWork(object sender, DoWorkEventArgs e)
        {
            SearchForProgrammUpdateAsync((List<Rallerel.Dal.IUpdateClient.UpdateClient.SettingsRow>)e.Argument);
        }


        /// <summary>
        /// Builds one request per eligible settings row and then sends all of them in one
        /// RequestProgramUpdates call. Exceptions are logged and written to the history, not
        /// thrown.
        /// </summary>
        private  void SearchForProgrammUpdateAsync(List<Rallerel.Dal.IUpdateClient.UpdateClient.SettingsRow> programmSettingsList)
        {

            
            if (programmSettingsList != null)
            {
                Statusmanager.IsRequesting();
                List<ApplicationUpdateRequest> updateRequests = new List<ApplicationUpdateRequest>();
                // These are overwritten on every pass of the loop, so after the loop they hold the
                // values of the last row that has application settings.
                Guid programId = Guid.Empty;
                Guid settingsId = Guid.Empty;







                try
                {
                    foreach (Rallerel.Dal.IUpdateClient.UpdateClient.SettingsRow oub in programmSettingsList)
                    {
                        // Only the first application settings row of each settings entry is used.
                        // Entries without any such row are skipped.
                        Rallerel.Dal.IUpdateClient.UpdateClient.ApplicationSettingsRow[] ar = oub.GetApplicationSettingsRows();

                        if(ar != null && ar.Length > 0)
                        {
                            programId = ar[0].ApplicationId;
                            settingsId = oub.SettingsId;

                            bool isUpdatebehaviourSet = true;
                        
                            bool dialUp = false;

                            if(oub != null)
                            {
                                // An UpdateBehaviour of 0 turns the search off for this entry. The
                                // user then sees a popup, unless the active settings are fully
                                // automatic.
                                if (oub.UpdateBehaviour == 0)
                                {
                                    isUpdatebehaviourSet = false;
                                }

                                // A search needs an installation path. Entries without one are
                                // skipped without a message.
                                if(!string.IsNullOrEmpty(oub.GetApplicationSettingsRows()[0].InstallationPath))
                                {
                                    dialUp = true;
                                }
                            }


                            if (isUpdatebehaviourSet)
                            {
                                Logger.Info("Einstellungsprogramm: Suche nach einem Update für SettingsID " + settingsId.ToString());
                                if (dialUp)
                                {

                                    // Auf bereits laufenden Download überprüfen ob evtl. bereits ein Versuch im Gang ist.


                                    if (!UpdateClient.UpdateMgr.UpdateManager.Download.IsTransfering)
                                    {
                                        try
                                        {
                                            // The program is shown as searching only while its
                                            // request is built. The finally block sets the status
                                            // to Installed even if building the request fails.
                                            Formmanager.Mainform.Instance.ChangeProgramStatus(programId, settingsId, Status.Searching, "", "", "");
                                            // Goes through the UpdateManager.RequestManager
                                            // instance, not directly through this object, and a
                                            // null result is not added to the batch.
                                            ApplicationUpdateRequest updateRequest = UpdateClient.UpdateMgr.UpdateManager.RequestManager.GetUpdateRequestByApplicationSettings(programId, settingsId);
                                            if (updateRequest != null)
                                            {
                                                updateRequests.Add(updateRequest);
                                            }
                                        }
                                        finally
                                        {
                                            Formmanager.Mainform.Instance.ChangeProgramStatus(programId, settingsId, Status.Installed, "", "", "");
                                        }
                                    }
                                }
                            }
                            else
                            {
                              if (!UpdateClient.UpdateMgr.UpdateManager.GetActiveUpdateSettingsByProgId(programId).IsFullyAutomatic)
                                    Formmanager.Mainform.Instance.ShowPopupMessage(3000, "Updateclient Information", "Es kann nach keinem Update gesucht werden,\nda die Updatesuche in den Einstellungen für das Programm deaktiviert ist!");
                            }
                        
                        }


                    }

                    // If no request could be built, the web service is not contacted at all.
                    if (updateRequests != null && updateRequests.Count > 0)
                    {
                        ApplicationUpdateResponse[] responses = UpdateClient.UpdateMgr.UpdateManager.RequestManager.RequestProgramUpdates(updateRequests.ToArray());
                    }
                }
                catch (Exception ex)
                {
                    Logger.Error("Fehler beim suchen nach Updates" + ex.ToString());
                    Statusmanager.AddVerlaufsItem("Fehler beim suchen nach Updates" + ex.ToString());
                }
                finally 
                    {
                    
                    
                }
            }
            
        }
    }
}
