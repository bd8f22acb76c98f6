/*
 * Adapts one installed program to the update client: it checks an installation folder, reads the
 * installed version and serial number, writes a license file and installs update packages.
 * CheckProgramInstallationPath copies the update tool from the client's Module folder into the
 * installation folder when it is missing there, and CreateLicense and InstallProgramPackage both
 * call it first. Installation copies the package and the tool into the installation folder, runs
 * the tool through StartApplicationAndWait and maps its exit code to a message, offering a retry
 * for some codes. The installed version comes from the executable's file version, with a database
 * read of the version table used only when that read throws. Credentials stored by the
 * four-argument install overload are kept in fields and read back through the UserName and
 * Password properties when the tool is started.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Rallerel.UpdateClient.ProgramModule;
using Rallerel.UpdateClient.ProgramModule.Vm2000.Resources;
using Rallerel.Herkules.SharedInterfaces.Modules;
using System.Diagnostics;
using Rallerel.RisVersion;
using System.Windows.Forms;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;




using System.IO;
using Advantage.Data.Provider;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.Xml;
using System.Security;


namespace Rallerel.UpdateClient.ProgramModule.Vm2000
{
    public class ProgramModuleVm2000 : ProgramModuleBase
    {
        #region Membervariablen
        /// <summary>
        /// Benutzername mit dem das Updateprogramm gestartet werden soll
        /// </summary>
        private string _UserName;
        /// <summary>
        /// Password mit dem das Updateprogramm gestartet werden soll
        /// </summary>
        private string _Password;
        /// <summary>
        /// Reset on every call of the four-argument install and set true only in the branch that
        /// stores credentials.
        /// </summary>
        bool StartProcessWithUserAndPass = false;


        #endregion

        #region Konstruktor
        /// <summary>
        /// Identity values come from the resource table; the Guid constructor throws
        /// FormatException if RES_MODULE_ID is not a valid GUID string.
        /// </summary>
        public ProgramModuleVm2000() :
            base()
        {
            ModuleId = new Guid(ResManager.GetMessageFromResourceByName("RES_MODULE_ID"));
            ModuleName = ResManager.GetMessageFromResourceByName("RES_MODULE_NAME");
            ModuleType = ModuleType.TemplateHandling;
        }
        #endregion Konstruktor

        #region Membervariablen
        System.Runtime.Remoting.Channels.IChannel chnl = null;

        /// <summary>
        /// Filled on first read of DongleIdList and reused afterwards, so the same list instance is
        /// returned to every caller.
        /// </summary>
        private List<int> _DongleIdList = null;

        /// <summary>
        /// Built with defaults on first read of UpdateSettings unless a value was set before that.
        /// </summary>
        private UpdateSettingsBase _UpdateSettings = null;

        /// <summary>
        /// Filled on first read of WebserviceAdresses from one semicolon-separated resource string.
        /// </summary>
        private List<string> _WebserviceAdresses = null;





        #endregion Membervariablen

        #region Funktionen

        /// <summary>
        /// checkt denn die Anwendung muss soviel Prüfung machen, also gibt so viel Aufschluss auf die Komplexität der Anwendung
        /// </summary>
        public override bool CheckProgramInstallationPath(string ProgramInstallationPath)
        {
            // Returns true only when the folder exists and holds both the update tool and the
            // version table file; null, empty or missing folders return false without logging.
            bool IsVm2000Installation = false;
            //checken ob es den Ordner gibt in dem die RisUpd liegen muss
            if (!String.IsNullOrEmpty(ProgramInstallationPath))
            {
                if (Directory.Exists(ProgramInstallationPath))
                {
                    // A trailing backslash is needed because every file path below is built by
                    // plain string concatenation.
                    if (!ProgramInstallationPath.EndsWith("\\"))
                    {
                        ProgramInstallationPath += "\\";
                    }

                    //checken ob es die Datei risuddbf gibt
                    if (!File.Exists(ProgramInstallationPath + ResManager.GetMessageFromResourceByName("RES_RIS_UPD_FILENAME")))
                    {
                        //RIsupdate Holen und kopieren
                        string serverRisUpdFilename = ModuleBase.Kernel.ApplicationEnvironment.ApplicationPath;
                        if (!serverRisUpdFilename.EndsWith("\\"))
                        {
                            serverRisUpdFilename += "\\";
                        }
                        serverRisUpdFilename = serverRisUpdFilename + "Module\\" + ResManager.GetMessageFromResourceByName("RES_RIS_UPD_FILENAME");
                        string destRisUpdFilename = ProgramInstallationPath + ResManager.GetMessageFromResourceByName("RES_RIS_UPD_FILENAME");
                        // Without the tool in the module folder nothing is copied, and the check
                        // below reports the folder as no installation.
                        if (File.Exists(serverRisUpdFilename))
                            File.Copy(serverRisUpdFilename, destRisUpdFilename, true);
                    }

                    // Re-checks the tool after the copy attempt, so a successful copy turns a
                    // folder that lacked the tool into a valid installation.
                    if (File.Exists(ProgramInstallationPath + ResManager.GetMessageFromResourceByName("RES_RIS_UPD_FILENAME")) &&
                        File.Exists(ProgramInstallationPath + ResManager.GetMessageFromResourceByName("RES_VM2000_MULTIDBF_FILENAME")))
                    {
                        IsVm2000Installation = true;
                    }
                    else
                    {
                        // Only an existing folder that lacks one of the two files is logged; the
                        // message names both paths because it does not say which one is missing.
                        EventLog.WriteEntry(ResManager.GetMessageFromResourceByName("RES_MODULE_NAME"), ProgramInstallationPath + ResManager.GetMessageFromResourceByName("RES_RIS_UPD_FILENAME") + " oder " + ProgramInstallationPath + ResManager.GetMessageFromResourceByName("RES_VM2000_MULTIDBF_FILENAME") + " existiert nicht!");
                    }
                }
            }

            return IsVm2000Installation;
          
        }

        /// <summary>
        /// checkt ob die packageid ein critical updatepackage ist
        /// </summary>
        public override bool PackageIsCriticalUpdate(string packagepath)
        {
            bool iscritical = false;
            //VM2000 Update File hat im Dateinamen die ID des Files stehen. > IstCriticalUpdate
            if (packagepath.Contains(".pat"))
            {
                iscritical = true;
            }
            return iscritical;
        }

        /// <summary>
        /// GetSerialNumber
        /// </summary>
        public override string GetSerialNumber(string installationPath)
        {
            // Returns an empty string for an empty path, a missing version.ris, a file without
            // "SN:" or any exception, since the catch below discards every error.
            string sSeriennummer = "";
            try
            {
                if (!String.IsNullOrEmpty(installationPath))
                {
                    if (!installationPath.EndsWith("\\"))
                    {
                        installationPath += "\\";
                    }

                    // version.ris is read from the installation folder itself, not from a
                    // resource-defined name as the other files are.
                    string version_risfilename = "version.ris";

                    if (File.Exists(installationPath + version_risfilename))
                    {
                        string version_ris;
                        using (StreamReader vr = new StreamReader(installationPath + version_risfilename))
                        {
                            version_ris = vr.ReadToEnd();
                        }

                        if (!String.IsNullOrEmpty(version_ris))
                        {
                            if (version_ris.Contains("SN:"))
                            {
                                // Takes everything after the first "SN:" and trims the ends, so
                                // for "Release 5\r\nSN: 12345\r\n" the result is "12345", while
                                // any lines after the number stay in the result.
                                sSeriennummer = version_ris.Substring(version_ris.IndexOf("SN:") + 3).Trim();
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            return sSeriennummer;
        }

        /// <summary>
        /// CreateLicense
        /// </summary>
        public override bool CreateLicense(List<string> Licenses, string ProgramInstallationPath)
        {
            // The installation is checked first, which may copy the update tool into the folder as
            // described in CheckProgramInstallationPath.
            bool LicenseCreated = false;
            if (!String.IsNullOrEmpty(ProgramInstallationPath))
            {
                if (!ProgramInstallationPath.EndsWith("\\"))
                {
                    ProgramInstallationPath += "\\";
                }

                if (CheckProgramInstallationPath(ProgramInstallationPath))
                {
                    if (Licenses != null)
                    {
                        if (Licenses.Count > 0)
                        {
                            string dongleDataFilename = ProgramInstallationPath + ResManager.GetMessageFromResourceByName("RES_PROGRAM_LICENSE_FILENAME");

                            // Only the first non-empty entry is written; the break after it stops
                            // the loop, so null or empty entries before it are skipped and later
                            // entries are ignored.
                            for (int i = 0; i < Licenses.Count; ++i)
                            {
                                if (!String.IsNullOrEmpty(Licenses[i]))
                                {

                                    try
                                    {
                                        // Any existing license file is removed so the file holds
                                        // exactly the one entry written below.
                                        if (File.Exists(dongleDataFilename))
                                        {
                                            File.Delete(dongleDataFilename);
                                        }


                                        using (StreamWriter strWriter = File.CreateText(dongleDataFilename))
                                        {
                                            strWriter.Write(Licenses[i]);
                                        }
                                    }
                                    catch (Exception ex1)
                                    {
                                        EventLog.WriteEntry(ResManager.GetMessageFromResourceByName("RES_MODULE_NAME"), ex1.ToString());
                                    }
                                    // Set true as soon as a non-empty entry is reached,
                                    // independent of whether the write above raised an exception.
                                    LicenseCreated = true;
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            return LicenseCreated;
        }

        /// <summary>
        /// Aktuelle Version aus den Programminformationen
        /// </summary>
        public override string GetCurrentVersion(string ProgramInstallationPath)
        {
            // Returns null for an empty path, and also when VM2000.EXE does not exist, because the
            // database fallback runs only from the catch block.
            string CurrentVersion = null;
            string VersionNumber = null;
            VersionRis CurrentVersionRis = null;
            string sDataSource = null;

            if (!String.IsNullOrEmpty(ProgramInstallationPath))
            {
                if (!ProgramInstallationPath.EndsWith("\\"))
                {
                    ProgramInstallationPath += "\\";
                }

                try
                {
                    TraceTool.TTrace.Debug.Send(ProgramInstallationPath + "VM2000.EXE");
                    // read version from file
                    if (File.Exists(ProgramInstallationPath + "VM2000.EXE"))
                    {
                        TraceTool.TTrace.Debug.Send("Datei existiert");
                        FileVersionInfo myProcessInfo = FileVersionInfo.GetVersionInfo(ProgramInstallationPath + "VM2000.EXE");
                        VersionNumber = myProcessInfo.FileMajorPart.ToString() +
                                       myProcessInfo.FileMinorPart.ToString() + "." +
                                       myProcessInfo.FileBuildPart.ToString() + "." +
                                       myProcessInfo.FilePrivatePart.ToString() + ".0";


                        // The assembled number is handed to VersionRis, and its ToRisVersionString
                        // output becomes the returned version.
                        CurrentVersionRis = new VersionRis(VersionNumber);
                        TraceTool.TTrace.Debug.SendObject("VERSION", VersionNumber);

                        if (CurrentVersionRis != null)
                        {
                            //VersionsString auslesen  
                            CurrentVersion = CurrentVersionRis.ToRisVersionString();
                        }
                    }

                }

                catch (Exception ex)
                {
                    TraceTool.TTrace.Error.SendObject("Fehler beim auslesen der Dateiversion", ex);
                    // read current version from multi
                    sDataSource = "data source=" + ProgramInstallationPath + ";tabletype=NTX;servertype= local;chartype=OEM";
                    // The table file path is passed so GetCurrentVersionFromMulti can skip the
                    // database when the file is missing, in which case null is returned.
                    CurrentVersion = GetCurrentVersionFromMulti(sDataSource, ProgramInstallationPath + ResManager.GetMessageFromResourceByName("RES_VM2000_MULTIDBF_FILENAME"));
                }

            }
            return CurrentVersion;
        }

        /// <summary>
        /// Asks the user whether to repeat the installation; returns true only when Yes is clicked.
        /// </summary>
        private bool ShowTryAgainMessageBox()
        {
            bool retry = false;
            if (MessageBox.Show("Wollen Sie den Vorgang wiederholen?",
                          "Erneut versuchen",
                           MessageBoxButtons.YesNo,
                           MessageBoxIcon.Question) == DialogResult.Yes)
            {
                //Tryagain als true setzen, stupid mode activated
                retry = true;

            }

            return retry;
        }

        /// <summary>
        /// Installiert die PRogramupdates
        /// </summary>
        public override bool InstallProgramPackage(string ProgramPackagePath, string ProgramInstallationPath, string Username, string PassWord)
        {
            // Credentials reach the fields only through the branch below; otherwise the
            // two-argument overload runs with whatever UserName and Password already hold, which
            // start as null.
            StartProcessWithUserAndPass = false;
            bool Installed = false;
            PassWord = null;


            if (!String.IsNullOrEmpty(Username) && !String.IsNullOrEmpty(PassWord))
            {
                _UserName = Username;
                _Password = PassWord;
                StartProcessWithUserAndPass = true;
                Installed = InstallProgramPackage(ProgramPackagePath, ProgramInstallationPath);

            }
            else
            {
                Installed = InstallProgramPackage(ProgramPackagePath, ProgramInstallationPath);
            }

            return Installed;
        }

        /// <summary>
        /// Read by the two-argument install and passed to StartApplicationAndWait as the account
        /// under which the update tool runs.
        /// </summary>
        public string UserName
        {
            get
            {
                return _UserName;
            }
        }


        /// <summary>
        /// Handed to StartApplicationAndWait together with UserName; only used there when UserName
        /// is non-empty.
        /// </summary>
        public string Password
        {
            get
            {
                return _Password;
            }
        }

        /// <summary>
        /// Installiert die PRogramupdates
        /// </summary>
        public override bool InstallProgramPackage(string ProgramPackagePath, string ProgramInstallationPath)
        {
            // Stays false unless the tool exits with 0; every other path, including a cancelled
            // prompt, an invalid path or a missing package, returns false.
            bool Installed = false;
            TraceTool.TTrace.Debug.Send("Starte Installation des VM2000");
            TraceTool.TTrace.Debug.Send("Paketpfad:" + ProgramPackagePath);
            TraceTool.TTrace.Debug.Send("Installationspfad" + ProgramInstallationPath);

            // The prompt is shown again on every retry pass, and any result other than OK ends the
            // loop with nothing installed.
            MessagePrompt mp = new MessagePrompt();
            bool TryAgain = false;
            do
            {
                // Cleared at the start of each pass so that only a Yes in the retry question of
                // the current pass repeats the loop.
                TryAgain = false;

                if (mp.ShowDialog() == DialogResult.OK)
                {
                    if (!string.IsNullOrEmpty(ProgramPackagePath) && !string.IsNullOrEmpty(ProgramInstallationPath))
                    {
                        if (!ProgramInstallationPath.EndsWith("\\"))
                        {
                            ProgramInstallationPath += "\\";
                        }

                        // Besides checking, this may copy the update tool into the folder, so a
                        // valid folder has the tool present before it is looked up below.
                        if (CheckProgramInstallationPath(ProgramInstallationPath))
                        {
                            if (File.Exists(ProgramPackagePath))
                            {
                                // The package is copied next to the tool under its own file name,
                                // overwriting any earlier copy, because the tool receives only the
                                // bare file name and runs with the installation folder as working
                                // directory.
                                File.Copy(ProgramPackagePath, ProgramInstallationPath + Path.GetFileName(ProgramPackagePath), true);
                                string applicationPath = Assembly.GetExecutingAssembly().Location.Replace(Path.GetFileName(Assembly.GetExecutingAssembly().Location), "");
                                applicationPath += ResManager.GetMessageFromResourceByName("RES_RIS_UPD_FILENAME");
                                // The path finally used is the client's application path plus
                                // "Module\" and the tool name, the same source location used by
                                // CheckProgramInstallationPath.
                                applicationPath = ModuleBase.Kernel.ApplicationEnvironment.ApplicationPath;
                                if (!applicationPath.EndsWith("\\"))
                                {
                                    applicationPath += "\\";
                                }
                                applicationPath = applicationPath + "Module\\" + ResManager.GetMessageFromResourceByName("RES_RIS_UPD_FILENAME");

                                // Refreshes the tool in the installation folder with the module
                                // copy, overwriting the existing one.
                                if (File.Exists(applicationPath))
                                {
                                    File.Copy(applicationPath, ProgramInstallationPath + ResManager.GetMessageFromResourceByName("RES_RIS_UPD_FILENAME"), true);
                                }


                                // Stays -1 when the tool file is missing, which the switch reports
                                // as "not started" just like a failed Process.Start.
                                int Rc = -1;
                                string updprog = ProgramInstallationPath + ResManager.GetMessageFromResourceByName("RES_RIS_UPD_FILENAME");
                                if (File.Exists(updprog))
                                {
                                    Rc = StartApplicationAndWait(updprog, " " + Path.GetFileName(ProgramPackagePath) + "-ONLINE", UserName, Password);
                                }
                                // Only code 0 counts as installed; codes 1, 2 and unknown codes
                                // offer a retry, while -1, 3, 4 and 5 end the loop after the
                                // message.
                                switch (Rc)
                                {
                                    case -1:
                                        //nicht gestartet
                                        Installed = false;
                                        MessageBox.Show("Programmfehler", "Die Installation konnte nicht gestartet werden. Fehlercode: -1", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                        break;
                                    case 0:
                                        //okay
                                        MessageBox.Show("Das VM2000 Update wurde erfolgreich installiert. \n\nSie können das Programm jetzt wieder starten.", "Installation erfolgreich", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                        Installed = true;
                                        break;
                                    case 1:
                                        //error
                                        MessageBox.Show("Ein Fehler ist beim Installieren aufgetreten!", "Ein allgemeiner Fehler ist aufgetreten! Fehlercode: 1", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                        if (ShowTryAgainMessageBox())
                                        {
                                            TryAgain = true;
                                            //Tryagain als true setzen, stupid mode activated
                                        }
                                        break;

                                    case 2:
                                        //programm noch aktiv
                                        MessageBox.Show("Der VM2000 ist noch aktiv, bitte schliessen Sie das Programm\nan allen Terminals!", "Ein Fehler ist beim Installieren aufgetreten! Fehlercode: 2", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                        if (ShowTryAgainMessageBox())
                                        {
                                            TryAgain = true;
                                            //Tryagain als true setzen, stupid mode activated
                                        }
                                        break;

                                    case 3:
                                        //arj nicht vorhanden
                                        MessageBox.Show("Das Paket zum Aktualisieren der Software wurde nicht gefunden!", "Arj nicht gefunden! Fehlercode: 3", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                        break;

                                    case 4:
                                        //updatedatei.arj nicht vorhanden
                                        MessageBox.Show("Das Programpaket konnte nicht gefunden werden.", "Updatedatei nicht vorhanden! Fehlercode: 4", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                        break;
                                    case 5:
                                        //Verzeichnisse konnten nicht angelegt werden
                                        MessageBox.Show("Verzeichnisse konnten nicht angelegt werden.", "Verzeichnisse konnten nicht angelegt werden.! Fehlercode: 5", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                        break;



                                    default:
                                        //default kommt hier nie hin aufgrund der vorgaben
                                        MessageBox.Show("Ein Fehler ist beim Installieren aufgetreten!", "Ein allgemeiner Fehler ist aufgetreten! Fehlercode: Unbekannt", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                        if (ShowTryAgainMessageBox())
                                        {
                                            TryAgain = true;
                                            //Tryagain als true setzen, stupid mode activated
                                        }
                                        break;
                                }
                            }
                        }
                    }
                }


            } while (TryAgain);
            return Installed;
        }

        /// <summary>
        /// Runs appPath from its own folder and blocks until it exits, returning its exit code, or
        /// -1 when Start reports that no process was started; exceptions from Start propagate after
        /// the working directory is restored.
        /// </summary>
        public int StartApplicationAndWait(string appPath, string arguments, string userName, string password)
        {
            TraceTool.TTrace.Debug.Send("Starte Update");
            // The process-wide current directory is saved so the finally block can restore it,
            // since SetCurrentDirectory below affects the whole client process.
            string appStartUpPath = Directory.GetCurrentDirectory();

            TraceTool.TTrace.Debug.Send("Aktuelles Verzeichnis");

            try
            {
                Process p = new Process();
                p.EnableRaisingEvents = true;
                // Only the bare file name is used, which resolves because the working directory
                // and the process current directory are both set to the tool's folder.
                p.StartInfo.FileName = Path.GetFileName(appPath);
                p.StartInfo.WorkingDirectory = System.IO.Path.GetDirectoryName(appPath);
                TraceTool.TTrace.Debug.Send("Wechsel Verzeichnis nach " + p.StartInfo.WorkingDirectory);
                TraceTool.TTrace.Debug.Send("Dateiname" + p.StartInfo.FileName);

                Directory.SetCurrentDirectory(p.StartInfo.WorkingDirectory);
                p.StartInfo.WindowStyle = ProcessWindowStyle.Maximized;
                p.StartInfo.Arguments = arguments;

                // With a user name, the process starts under that account; without one it goes
                // through the shell as the current user.
                if (userName != null && userName.Length > 0)
                {
                    string Domain = "";
                    string UserAccount = "";
                    if (userName.Contains("\\"))
                    {
                        //Split
                        Domain = userName.Substring(0, userName.IndexOf('\\'));
                        UserAccount = userName.Substring(userName.IndexOf('\\') + 1);
                    }
                    else if (userName.Contains("@"))
                    {
                        UserAccount = userName.Substring(0, userName.IndexOf('@'));
                        Domain = userName.Substring(userName.IndexOf('@') + 1);
                    }

                    p.StartInfo.UserName = UserAccount;
                    p.StartInfo.Password = SecureAString(password);
                    p.StartInfo.Domain = Domain;
                    // Starting a process with explicit credentials requires UseShellExecute to be
                    // false.
                    p.StartInfo.UseShellExecute = false;
                    p.StartInfo.LoadUserProfile = true;
                }
                else
                {
                    p.StartInfo.UseShellExecute = true;
                }

                // WaitForExit blocks the calling thread for as long as the tool runs, including
                // any dialogs it shows.
                if (p.Start())
                {
                    TraceTool.TTrace.Debug.Send("Update gestartet");
                    p.WaitForExit();
                    TraceTool.TTrace.Debug.Send("Exitcode" + p.ExitCode);

                    return p.ExitCode;
                }
                return -1;
            }
            finally
            {
                System.IO.Directory.SetCurrentDirectory(appStartUpPath);
                TraceTool.TTrace.Debug.Send("Verzeicnniswechsel zurück nach " + appStartUpPath);
            }

        }

        /// <summary>
        /// Copies the text character by character into a SecureString and makes it read-only so it
        /// can be assigned to ProcessStartInfo.Password; a null text throws when enumerated.
        /// </summary>
        private System.Security.SecureString SecureAString(string text)
        {
            System.Security.SecureString secureString = new SecureString();
            foreach (char ch in text)
            {
                secureString.AppendChar(ch);
            }
            secureString.MakeReadOnly();
            return secureString;
        }

        /// <summary>
        /// CurrentVersionNumber
        /// </summary>
        private string GetCurrentVersionFromMulti(string DataSource, string PathToFile)
        {
            // An empty DataSet is passed on whenever the file is missing or the query fails, which
            // leaves the version null.
            DataSet dsMulti = new DataSet();
            string sMultiTableName = null;
            string CurrentVersionNumber = null;
            AdsConnection adsCon = new AdsConnection(DataSource);
            if (!String.IsNullOrEmpty(DataSource) && !String.IsNullOrEmpty(PathToFile))
            {
                try
                {
                    if (File.Exists(PathToFile))
                    {
                        adsCon.Open();
                        // The table name is the resource file name with ".DBF" removed, and the
                        // removal is case-sensitive.
                        sMultiTableName = ResManager.GetMessageFromResourceByName("RES_VM2000_MULTIDBF_FILENAME").Replace(".DBF", "");
                        AdsCommand sAdsSelectCmd = new AdsCommand("SELECT * FROM " + sMultiTableName, adsCon);
                        AdsDataAdapter sAdsDataAdapter = new AdsDataAdapter(sAdsSelectCmd);
                        // The table inside the DataSet gets the full file name from the resource;
                        // GetCurrentVersionFromMultiDataSet reads it by index 0, so that name is
                        // not looked up again.
                        sAdsDataAdapter.Fill(dsMulti, ResManager.GetMessageFromResourceByName("RES_VM2000_MULTIDBF_FILENAME"));
                    }

                }
                catch (Exception ex1)
                {
                    // Open and query errors are logged to the event log and otherwise swallowed,
                    // so the caller only sees a null version.
                    EventLog.WriteEntry(ResManager.GetMessageFromResourceByName("RES_MODULE_NAME"), ex1.ToString());

                }
                finally
                {
                    // The connection is closed in every case, including when Open itself failed.
                    adsCon.Close();
                }
            }
            GetCurrentVersionFromMultiDataSet(dsMulti, ref CurrentVersionNumber);

            return CurrentVersionNumber;
        }

        /// <summary>
        /// GetCurrentVersionFromMultiDataSet
        /// </summary>
        private void GetCurrentVersionFromMultiDataSet(DataSet dsMulti, ref string CurrentVersionNumber)
        {
            // Only the first row of the first table is read, and both the version and release
            // fields must be non-empty there, otherwise the ref value is left unchanged.
            if (dsMulti != null)
            {
                if (dsMulti.Tables.Count > 0)
                {
                    if (dsMulti.Tables[0] != null)
                    {
                        if (dsMulti.Tables[0].Rows.Count > 0)
                        {
                            if (!string.IsNullOrEmpty(dsMulti.Tables[0].Rows[0][ResManager.GetMessageFromResourceByName("RES_VM2000_MULTIDBF_RELEASE_FIELDNAME")].ToString()) &&
                                    !string.IsNullOrEmpty(dsMulti.Tables[0].Rows[0][ResManager.GetMessageFromResourceByName("RES_VM2000_MULTIDBF_VERSION_FIELDNAME")].ToString()))
                            {
                                // Version "3.1" with release "05" becomes "V3.1" here, "V3.105"
                                // after the release is appended, and "V3105" after cleaning.
                                CurrentVersionNumber = dsMulti.Tables[0].Rows[0][ResManager.GetMessageFromResourceByName("RES_VM2000_MULTIDBF_VERSION_FIELDNAME")].ToString().Trim();
                                if (!string.IsNullOrEmpty(CurrentVersionNumber))
                                {
                                    // A leading 'V' is added only when missing, so "V3.1" and
                                    // "3.1" both give "V3.1".
                                    if (CurrentVersionNumber[0] != 'V')
                                    {
                                        CurrentVersionNumber = "V" + CurrentVersionNumber;
                                    }
                                }
                                CurrentVersionNumber = CurrentVersionNumber + dsMulti.Tables[0].Rows[0][ResManager.GetMessageFromResourceByName("RES_VM2000_MULTIDBF_RELEASE_FIELDNAME")].ToString().Trim();

                                CurrentVersionNumber = CleanVersionNumber(CurrentVersionNumber);

                            }


                        }
                    }
                }
            }
        }

        /// <summary>
        /// CleanVersionNumber
        /// </summary>
        private string CleanVersionNumber(string VersionNumber)
        {
            // Removes every '.', ',', '_' and '-' in turn: "V3.1-05" becomes "V3105"; letters and
            // digits are kept.
            string SplittHelper = VersionNumber;
            string removeChars = ".,_-";
            for (int i = 0; i < removeChars.Length; ++i)
            {
                SplittHelper = SplittHelper.Replace(removeChars[i].ToString(), "");

            }
            return SplittHelper;
        }

        /// <summary>
        /// GetProgramImageFromResource
        /// </summary>
        public override System.Drawing.Image GetProgramImageFromResource(SizeOfImage imageSize)
        {
            System.IO.Stream myStream = null;
            Image imgRetVal = null;
            // Resources are matched by ".png" ending and a size substring, not by an exact name.
            string FileEndingToLookFor = ".png";
            string SizeToLookFor = "32x32";

            // The resource search runs for each known size; sizes other than 16x16 search for
            // "32x32".
            if (Enum.IsDefined(typeof(SizeOfImage), imageSize))
            {
                // Any defined size other than Size16x16 falls through to "32x32"; an undefined
                // enum value returns null without searching.
                if (imageSize == SizeOfImage.Size16x16)
                {
                    SizeToLookFor = "16x16";
                }

                // creates an Assembly instance from the executing assembly
                Assembly thisApplication = Assembly.GetExecutingAssembly();

                //  gets all embedded resource names
                string[] resourceNames = thisApplication.GetManifestResourceNames();

                // The first matching resource in the order returned by GetManifestResourceNames is
                // used, so with several matching images only one is ever loaded.
                foreach (string resourceName in resourceNames)
                {
                    // if the resource name ends with '.png' and contains the size
                    // then we found an image
                    if (resourceName.EndsWith(FileEndingToLookFor) && resourceName.Contains(SizeToLookFor))
                    {
                        // loads the image
                        myStream = thisApplication.GetManifestResourceStream(resourceName);

                        if (null != myStream)
                        {
                            imgRetVal = Image.FromStream(myStream);
                            // The stream is closed right after Image.FromStream, before the image
                            // is returned to the caller.
                            myStream.Close();
                            myStream = null;
                            break;

                        }
                    }
                }
            }
            return imgRetVal;
        }

        /// <summary>
        /// GetMaximumVersionAllowed
        /// </summary>
        public override string GetMaximumVersionAllowed(string ProgramInstallationPath)
        {

            // Returns null when the path is empty, the folder or file is missing, the XML fails to
            // load, or MaxUpdRelease does not occur exactly once.
            string sMaxAllowedVersion = null;
            if (!String.IsNullOrEmpty(ProgramInstallationPath))
            {
                if (!ProgramInstallationPath.EndsWith("\\"))
                {
                    ProgramInstallationPath += "\\";
                }

                if (Directory.Exists(ProgramInstallationPath))
                {
                    if (File.Exists(ProgramInstallationPath + ResManager.GetMessageFromResourceByName("RES_MAX_VERSION_FILENAME")))
                    {
                        try
                        {
                            XmlDocument doc = new XmlDocument();
                            doc.Load(ProgramInstallationPath + ResManager.GetMessageFromResourceByName("RES_MAX_VERSION_FILENAME"));

                            if (doc.GetElementsByTagName("MaxUpdRelease").Count == 1)
                            {
                                sMaxAllowedVersion = doc.GetElementsByTagName("MaxUpdRelease")[0].InnerText.Trim();
                                // Dots are stripped so the value has the same dotless shape as the
                                // cleaned current version: "4.2.1" becomes "421".
                                sMaxAllowedVersion = sMaxAllowedVersion.Replace(".", "");
                            }
                        }
                        catch (Exception ex_maxVersion)
                        {
                            // Load and parse errors are written to the event log and leave the
                            // result null.
                            EventLog.WriteEntry("Northwind-Software Updateservice", "Fehler beim Auslesen der maxVersion in: " + ProgramInstallationPath + ResManager.GetMessageFromResourceByName("RES_MAX_VERSION_FILENAME") + " " + ex_maxVersion.ToString());
                        }
                    }
                }
            }
            return sMaxAllowedVersion;
        }


        #endregion Funktionen

        #region Eigenschaften



        /// <summary>
        /// ProgrammId
        /// </summary>
        public override Guid ApplicationId
        {
            get
            {
                // The Guid is parsed from the resource on every read, so a malformed
                // RES_PROGRAM_ID throws FormatException each time.
                return new Guid(ResManager.GetMessageFromResourceByName("RES_PROGRAM_ID"));
            }
        }

        /// <summary>
        /// DongleIdList
        /// </summary>
        public override List<int> DongleIdList
        {
            get
            {
                // The eleven ids are added only on the first read; callers that modify the
                // returned list change it for all later reads.
                if (_DongleIdList == null)
                {
                    _DongleIdList = new List<int>();
                    _DongleIdList.Add(1);
                    _DongleIdList.Add(7);
                    _DongleIdList.Add(11);
                    _DongleIdList.Add(17);
                    _DongleIdList.Add(21);
                    _DongleIdList.Add(22);
                    _DongleIdList.Add(23);
                    _DongleIdList.Add(24);
                    _DongleIdList.Add(75);
                    _DongleIdList.Add(70);
                    _DongleIdList.Add(71);
                }

                return _DongleIdList;
            }
        }



        /// <summary>
        /// Description
        /// </summary>
        public override string Description
        {
            get
            {
                return ResManager.GetMessageFromResourceByName("RES_PROGRAM_DESCRIPTION");
            }
        }

        /// <summary>
        /// Name
        /// </summary>
        public override string Name
        {
            get
            {
                return ResManager.GetMessageFromResourceByName("RES_PROGRAM_NAME");
            }
        }

        /// <summary>
        /// Updatesettings
        /// </summary>
        public override UpdateSettingsBase UpdateSettings
        {
            get
            {
                // Defaults are created only while no value is set; assigning null through the
                // setter makes the next read rebuild them.
                if (_UpdateSettings == null)
                {
                    _UpdateSettings = new UpdateSettingsBase();
                    // A date in year 1 carrying 12:00 as its time of day.
                    _UpdateSettings.CheckForUpdateTime = new DateTime(1, 1, 1, 12, 00, 00);
                    _UpdateSettings.DailyUpdate = true;
                    // Captures the process current directory at the moment of first read.
                    _UpdateSettings.PackagesCachePath = Environment.CurrentDirectory;
                    _UpdateSettings.SettingsId = new Guid(ResManager.GetMessageFromResourceByName("RES_SETTINGS_ID"));
                    _UpdateSettings.WeekDayUpdate = DayOfWeek.Tuesday;
                    _UpdateSettings.UpdateBehaviour = UpdateBehaviour.ShowUpdate;
                    _UpdateSettings.IsFullyAutomatic = false;
                    _UpdateSettings.InstallationDays = 14; //Anzahl Tage nach denen kein Update mehr installiert werden darf.
                    _UpdateSettings.StandardApplicationDir = "g:\\video";
                }
                return _UpdateSettings;
            }
            set
            {
                // Replaces the cached settings outright; no fields are merged with the defaults.
                _UpdateSettings = value;
            }
        }

        /// <summary>
        /// WebserviceAdresse
        /// </summary>
        public override System.Collections.Generic.List<string> WebserviceAdresses
        {
            get
            {
                if (_WebserviceAdresses == null)
                {
                    // Each piece of the split is added, including empty ones: "a;b;" yields "a",
                    // "b" and "". String.Split never returns null elements.
                    char[] split = { ';' };
                    _WebserviceAdresses = new List<string>();
                    string[] strResArray = ResManager.GetMessageFromResourceByName("RES_WEBSERVICE_ADRESSES").Split(split);
                    foreach (string strAdr in strResArray)
                    {
                        // Split never yields null elements, so this test does not filter anything
                        // out.
                        if (strAdr != null)
                        {
                            _WebserviceAdresses.Add(strAdr);
                        }
                    }

                }
                // The list is built once and the same instance is returned on later reads.
                return _WebserviceAdresses;
            }
        }


        #endregion Eigenschaften


    }

}
