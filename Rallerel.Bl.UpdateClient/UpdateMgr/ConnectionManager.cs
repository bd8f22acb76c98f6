/*
 * Opens and closes a dial-up internet connection and decides whether the machine is online by
 * resolving a fixed host name. DialUp and HangUp both reread InternetConnection.txt first. The
 * file can name external programs for dialling and hanging up, or mark the line as DSL; with no
 * DIAL line, the wininet functions are used. ConnInfo is loaded lazily and saved through
 * ConnHelper. It records whether this code built the current connection, and when, and with which
 * id, and HangUp acts only while that AutomaticBuildUp flag is set. DialUp clears the one-shot
 * reporting flags, so each new connection can report a failed hang-up once.
 */
using System;
using System.Net;
using System.Runtime.InteropServices;

namespace Rallerel.Bl.UpdateClient.UpdateMgr
{
    /// <summary>
    /// Prüft und baut eine Internetverbindung auf, falls diese nicht vorhanden oder belegt ist.
    /// </summary>
    static public class ConnectionManager
    {
        #region Externe Methoden
        /// <summary>
        /// Prüft ob ein Anwendung eine Internetverbindung geöffnet hat.
        /// </summary>
        /// <param name="lpdwFlags">Gibt an wie die Verbindung gesteuert wird.</param>
        /// <param name="dwReserved">Reserviert</param>
        [DllImport("wininet.dll", CharSet = CharSet.Auto)]
        public static extern bool InternetGetConnectedState(ref InternetConnectionState lpdwFlags, int dwReserved);
        /// <summary>
        /// Baut eine Internet-Standleitung auf, falls diese nicht schon hergestellt wurde.
        /// </summary>
        /// <param name="hwndParent">Übergeordnetes Fenster.</param>
        /// <param name="strConnection">Name der Verbindung.</param>
        /// <param name="dwFlags">Steuerflags für den Verbindungsaufbau.</param>
        /// <param name="dwConnection">Erhält die Nummer der aufgebauten Verbindung.</param>
        /// <param name="dwReserved">Reserviert</param>
        /// <returns>Gibt im Erfolgsfall 0 zurück.</returns>
        [DllImport("wininet.dll", CharSet = CharSet.Auto)]
        public static extern int InternetDial(IntPtr hwndParent,
                                              [MarshalAs(UnmanagedType.LPStr)]
                                      string strConnection,
                                              [MarshalAs(UnmanagedType.U4)] int dwFlags,
                                              ref int dwConnection,
                                              int dwReserved);

        //This works for Windows NT 4.0, Windows 2000, Windows XP, and Windows Server 2003.
        /// <summary>
        /// Trennt eine Internet-Standleitung falls diese noch gehalten wird.
        /// </summary>
        /// <param name="nConnection">Nummer der zu trennenden Verbindung.</param>
        /// <param name="dwReserved">Reserviert</param>
        /// <returns>Gibt im Erfolgsfall 0 zurück.</returns>
        [DllImport("wininet.dll", CharSet = CharSet.Auto)]
        public static extern int InternetHangUp([MarshalAs(UnmanagedType.U4)] int nConnection, [MarshalAs(UnmanagedType.U4)] int dwReserved);
        #endregion

        /// <summary>
        /// Dial program and its arguments, taken from the last DIAL: line read. An empty DialUpPath
        /// makes both DialUp and HangUp use the wininet functions.
        /// </summary>
        private static string DialUpPath = "";
        private static string DialUpParameter = "";

        /// <summary>
        /// Hang-up program and its arguments, taken from the last HANGUP: line. HangUp uses them
        /// only when DialUpPath is non-empty, because the choice between wininet and an external
        /// program is made on DialUpPath.
        /// </summary>
        private static string HangUpPath = "";
        private static string HangUpParameter = "";

        /// <summary>
        /// Parses InternetConnection.txt in the application folder line by line. Lines are compared
        /// exactly, without trimming or case folding. Any exception is only logged, which can leave
        /// the fields partly filled from the lines read before it.
        /// </summary>
        private static void LoadConnectionAppsFromFile()
        {
            try
            {
                // The separator is added only when missing, so an ApplicationPath of "C:\Prog" and
                // one of "C:\Prog\" both give "C:\Prog\InternetConnection.txt".
                string fileName = Rallerel.Bl.UpdateClient.UpdateClientManager.Kernel.ApplicationEnvironment.ApplicationPath;
                if (!fileName.EndsWith("\\"))
                    fileName += "\\";
                fileName += "InternetConnection.txt";

                if (System.IO.File.Exists(fileName))
                {
                    // Each read starts from no DSL line and no programs, so that a line removed or
                    // changed since the last read leaves nothing of its old value behind.
                    dslConnection = false;
                    HangUpParameter = "";
                    HangUpPath = "";
                    DialUpParameter = "";
                    DialUpPath = "";
                    using (System.IO.FileStream fs = new System.IO.FileStream(fileName, System.IO.FileMode.Open, System.IO.FileAccess.Read))
                    {
                        using (System.IO.StreamReader sr = new System.IO.StreamReader(fs))
                        {
                            string line;
                            while ((line = sr.ReadLine()) != null)
                            {
                                // A "DSL" line sets dslConnection, whatever lines follow it.
                                if (line == "DSL")
                                {
                                    dslConnection = true;
                                }
                                else
                                {
                                    // Replace removes every occurrence of the prefix, not just the
                                    // leading one. The rest is split at the first space:
                                    // "DIAL:connect.exe /a /b" gives DialUpPath "connect.exe" and
                                    // DialUpParameter "/a /b". A program path that contains a
                                    // space is therefore cut at that space.
                                    if (line.StartsWith("DIAL:"))
                                    {
                                        line = line.Replace("DIAL:", "");

                                        int spacePosition = line.IndexOf(" ");
                                        if (spacePosition >= 0)
                                        {
                                            DialUpPath = line.Substring(0, spacePosition);
                                            DialUpParameter = line.Substring(spacePosition).Trim();
                                            Logger.Info("DialUpPath: " + DialUpPath);
                                            Logger.Info("DialUpParameter: " + DialUpParameter);
                                        }
                                        else
                                            DialUpPath = line;
                                    }
                                    else if (line.StartsWith("HANGUP:"))
                                    {
                                        // Split the same way as a DIAL line. A later HANGUP line
                                        // replaces the path set by an earlier one.
                                        line = line.Replace("HANGUP:", "");
                                        HangUpPath = line;

                                        int spacePosition = line.IndexOf(" ");
                                        if (spacePosition >= 0)
                                        {
                                            HangUpPath = line.Substring(0, spacePosition);
                                            HangUpParameter = line.Substring(spacePosition).Trim();
                                        }
                                        else
                                            HangUpPath = line;


                                        Logger.Info("HangUpPath: " + HangUpPath);
                                        Logger.Info("HangUpParameter: " + HangUpParameter);
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    // With no file, the program settings are cleared, but dslConnection keeps
                    // whatever the previous read set.
                    HangUpParameter = "";
                    HangUpPath = "";
                    DialUpParameter = "";
                    DialUpPath = "";
                }
            }
            catch (Exception ex)
            {
                Logger.Error("Fehler beim auslesen der ConnectionDatei" + ex.ToString());
            }
        }

        /// <summary>
        /// Trennt die bestehende Internetverbindung, falls keine Aktion mehr auf der Internetverbindung gemacht wird. (z.b Contest Download)
        /// Diese Methode sollte immer dann aufgerufen werden, falls eine Operation auf der Internet-Wählleitung nicht mehr durchgeführt wird.
        /// </summary>
        /// <returns>Gibt im Erfolgsfall 0 zurück.</returns>
        public static int HangUp()
        {
            // res is the method's result. It stays 0 on the external-program path and is set to 0
            // after a wininet hang-up that succeeds. Otherwise it holds the last nonzero
            // InternetHangUp result.
            int res = 0;
            int outerLoop = 0;
            try
            {
                outerLoop = 0;

                // Rereading first lets a changed file take effect without a restart.
                LoadConnectionAppsFromFile();

                // At most five attempts, 100 ms apart. The loop ends early when IsOnline turns
                // false or a wininet hang-up succeeds. If online but not built by this code, every
                // pass does nothing except repeat the DNS lookup behind IsOnline.
                while (outerLoop < 5)
                {
                    try
                    {
                        Logger.Info("Updateservice: Hangup ist online " + IsOnline.ToString());
                        if (IsOnline)
                        {
                            Logger.Info("Updateservice: AutomaticBuildUp: " + ConnInfo.AutomaticBuildUp.ToString());
                            // A connection not marked as built by DialUp is never hung up here.
                            if (ConnInfo.AutomaticBuildUp)
                            {
                                Logger.Debug("Versuche Wählverbindung zu trennen");
                                if (string.IsNullOrEmpty(DialUpPath))
                                {
                                    {
                                        // Uses the connection id that DialUp stored in ConnInfo
                                        // when it dialled through wininet.
                                        res = InternetHangUp(ConnInfo.ConnectionId, 0);
                                        Statusmanager.AddVerlaufsItem("Verwende interne Methoden zum trennen");
                                        Logger.Info("Updateservice: Verwende herkömmliche Methoden(wininet.dll)" );
                                        TraceTool.TTrace.Debug.Send("NConnection trennen = " + ConnInfo.ConnectionId.ToString());

                                        bool stillOnline;
                                        // A result of 0 or 668 is taken as disconnected without
                                        // checking again. Any other result is judged by a fresh
                                        // IsOnline lookup.
                                        switch (res)
                                        {
                                            case 0: case 668: stillOnline = false; break;
                                            default: stillOnline = IsOnline; break;
                                        }

                                        if (!stillOnline)
                                        {
                                            Logger.Info("Updateservice: Eine Wählverbindung wurde getrennt. Result: " + res.ToString());
                                            Statusmanager.AddVerlaufsItem(" Wählverbindung wurde getrennt.");
                                            // Clearing the flag and saving it means a later
                                            // HangUp, or a fresh load of ConnInfo, will not try to
                                            // hang up again.
                                            ConnInfo.BuildUpTime = DateTime.MinValue;
                                            ConnInfo.AutomaticBuildUp = false;
                                            ConnHelper.SaveConnectionInfo(ConnInfo);
                                            // A success is returned as 0 even when InternetHangUp
                                            // returned 668.
                                            res = 0;
                                            break;

                                        }
                                        else
                                        {
                                            if (IsOnline)
                                            {
                                                Logger.Info((outerLoop + 1).ToString() + ". HangupVersuch fehlgeschlagen (Res=" + res.ToString() + ")");
                                                Statusmanager.AddVerlaufsItem((outerLoop + 1).ToString() + ". HangupVersuch fehlgeschlagen");

                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    // With a DSL line in the file, nothing is hung up; only an
                                    // error is logged, once per pass of the loop.
                                    if (!dslConnection)
                                    {
                                        try
                                        {
                                            Logger.Info("Updateservice: Trennen über externes Programm " + HangUpPath);
                                            System.Diagnostics.ProcessStartInfo ps = new System.Diagnostics.ProcessStartInfo();
                                            ps.WorkingDirectory = Rallerel.Bl.UpdateClient.UpdateClientManager.Kernel.ApplicationEnvironment.ApplicationPath;
                                            ps.FileName = HangUpPath;
                                            ps.Arguments = HangUpParameter;
                                            ps.UseShellExecute = true;
                                            ps.WindowStyle = System.Diagnostics.ProcessWindowStyle.Minimized;

                                            // Blocks until the external program exits, so the
                                            // IsOnline check below sees the state it left behind.
                                            System.Diagnostics.Process.Start(ps).WaitForExit();
                                        }
                                        catch (Exception ex)
                                        {
                                            Logger.Error("Updateservice: Fehler beim trennen über externes Programm " + ex.ToString());
                                        }
                                        // A failure here leaves res at 0, so HangUp can return 0
                                        // while still online. The final check after the loop
                                        // decides whether an error is shown.
                                        if (IsOnline)
                                        {
                                            Logger.Info((outerLoop + 1).ToString() + ". HangupVersuch fehlgeschlagen");

                                            // The fifth and last attempt.
                                            if (outerLoop == 4)
                                            {
                                                Logger.Info("Updateservice: Eine Wählverbindung konnte nicht getrennt werden. Result: " + res.ToString());
                                            }
                                        }
                                        else
                                        {
                                            Logger.Info("Updateservice: Verbindung wurde über ext. Programm getrennt");
                                            // As on the wininet path, the reset fields are saved,
                                            // so a connection opened later by the user is not hung
                                            // up.
                                            ConnInfo.BuildUpTime = DateTime.MinValue;
                                            ConnInfo.AutomaticBuildUp = false;
                                            ConnHelper.SaveConnectionInfo(ConnInfo);

                                        }
                                    }
                                    else
                                        Logger.Error("Updateservice: HANGUP: Konfigurations DSL-Verbindung");

                                }
                            }
                        }
                        else
                            break;
                        // Reached when a pass did not succeed. The inner catch also increments the
                        // counter, so an exception in a pass still ends the loop after five
                        // passes.
                        outerLoop++;
                        System.Threading.Thread.Sleep(100);
                    }
                    catch { outerLoop++; }
                }

                // Still online with the built-by-us flag set means every attempt failed.
                if (IsOnline)
                {
                    if (ConnInfo.AutomaticBuildUp)
                    {
                        //Damit der Updateservice beim Autostart nicht klemmt schmeißen wir hier erst mal eine Fehlermeldung.
                        try
                        {
                            string message = @"Die Internetverbindung konnte nicht getrennt werden. Bitte starten Sie den Computer neu. Sollte das Problem weiterhin bestehen wenden Sie sich an Beispielsoft.";
                            // The popup appears on every HangUp call that fails. The critical
                            // report below goes out only once, and any exception from either is
                            // swallowed.
                            Rallerel.Bl.UpdateClient.FormMgr.Formmanager.Mainform.Instance.ShowPopUpErrorMessage(0, "ACHTUNG", message);
                            // HangUpErrorMessageSent is reset in DialUp, so the failure is
                            // reported once per connection.
                            if (HangUpErrorMessageSent == false)
                            {
                                UpdateManager.CriticalActionManager.ReportErrorOnHangUp("Fehler beim trennen", null);
                                HangUpErrorMessageSent = true;
                            }
                        }
                        catch { }
                    }
                }

            }
            catch (Exception ex)
            {
                Logger.Error("Updateservice: Ein Fehler beim Trennen der Wählverbindung ist aufgetreten: " + ex.ToString());
                // An unexpected exception is reported only if nothing was reported yet and the
                // connection is still up and marked as built by this code. The exception is passed
                // along, but ReportErrorOnHangUp keeps only its inner exception.
                if (HangUpErrorMessageSent == false)
                {
                    if (IsOnline)
                    {
                        if (ConnInfo.AutomaticBuildUp)
                        {
                            UpdateManager.CriticalActionManager.ReportErrorOnHangUp("Ergebnis: " + res.ToString(), ex);
                            HangUpErrorMessageSent = true;
                        }
                    }
                }
            }
            // Returns 0 unless the last wininet InternetHangUp result was neither 0 nor 668.
            return res;
        }
        /// <summary>
        /// Set after a hang-up failure has been reported, and cleared by DialUp before it dials.
        /// </summary>
        private static bool HangUpErrorMessageSent = false;
        /// <summary>
        /// Cache behind ConnInfo. It stays null until the first read.
        /// </summary>
        private static ConnectionInfo _ConnInfo = null;

        public static ConnectionInfo ConnInfo
        {
            get
            {
                // The first read also tidies a flag left over from an earlier run. If the saved
                // state says this code built a connection, the flag is cleared when offline;
                // otherwise that connection is hung up.
                if (_ConnInfo == null)
                {
                    // The field is assigned before HangUp is called, so ConnInfo reads inside
                    // HangUp return this object instead of loading again.
                    _ConnInfo = ConnHelper.LoadConnectionInfo();
                    if (_ConnInfo.AutomaticBuildUp == true)
                    {
                        if (IsOnline == false)
                        {
                            _ConnInfo.AutomaticBuildUp = false;
                            ConnHelper.SaveConnectionInfo(_ConnInfo);
                        }
                        else
                            HangUp();

                    }
                }
                return _ConnInfo;
            }
        }

        /// <summary>
        /// Prüft ob eine Internetadresse mittels Webanfrage erreichbar ist.
        /// </summary>
        /// <param name="address">Zu prüfende Internetadresse.</param>
        /// <returns>true, wenn die Adresse erreicht wurde.</returns>
        public static bool IsWebAddressAvailable(Uri address)
        {
            // Any exception from creating the request or getting the response yields false and is
            // logged. This includes an unreachable host, an unsupported scheme or, for HTTP, an
            // error status that GetResponse throws as a WebException.
            bool retValue = false;
            WebRequest wr = null;

            try
            {
                //Erstellen einer Webanfrage
                wr = WebRequest.Create(address);

                // Only reaching the address counts; the response body is never read.
                WebResponse response = wr.GetResponse();
                response.Close();


                Logger.Info("Updateservice: Folgende Internetadresse wurde erreicht und ist online: " + address.ToString());
                wr = null;
                retValue = true;

            }
            catch (Exception sysEx)
            {
                wr = null;
                retValue = false;
                Logger.Info("Updateservice: Folgende Internetadresse konnte nicht erreicht werden: " + address.ToString() + " Der Computer ist offline oder die Internetadresse nicht erreichbar. " + sysEx.Message);
            }

            return retValue;
        }



        /// <summary>
        /// Baut einen DialUp Verbindung auf wenn keine Verbindung besteht
        /// </summary>
        /// <returns>false, wenn die Verbindung über die internen Methoden nicht aufgebaut werden konnte.</returns>
        public static bool DialUp()
        {
            // Stays true when the machine is already online, when the external program was used,
            // or when DSL is configured. It turns false only when a wininet dial leaves IsOnline
            // false.
            bool retValue = true;

            int res = -1;
            // Rereading the file first means a changed DIAL or DSL line applies to this call.
            LoadConnectionAppsFromFile();

            if (!IsOnline)
            {

                Logger.Info("Versuche Verbindung aufzubauen");
                Statusmanager.AddVerlaufsItem("Versuche Verbindung aufzubauen");


                try
                {
                    // Both one-shot flags are cleared only when a new connection is attempted, so
                    // failures on it can be reported again.
                    Statusmanager.connectionOpendForAlongTimeSent = false;
                    HangUpErrorMessageSent = false;
                    if (string.IsNullOrEmpty(DialUpPath))
                    {
                        Logger.Info("Verwende interne Methoden(1x)");
                        Statusmanager.AddVerlaufsItem("Verwende interne Methoden");
                        //Das muss auf jedenfall ein int sein, sonst stürzt die Funktion ab
                        int aufbauVersuch = 0;
                        int connectionId = 0;

                        // Dials with an empty connection name. Success is judged below by
                        // IsOnline, not by res, which is only logged.
                        res = InternetDial(IntPtr.Zero, "", 32768, ref connectionId, 0);
                        TraceTool.TTrace.Debug.Send("NConnection = " + ConnInfo.ConnectionId.ToString());

                        // The id returned by InternetDial is saved with the time and flag, so
                        // HangUp can pass it to InternetHangUp later.
                        if (IsOnline)
                        {
                            ConnInfo.BuildUpTime = System.DateTime.Now;
                            ConnInfo.AutomaticBuildUp = true;
                            ConnInfo.ConnectionId = connectionId;
                            ConnHelper.SaveConnectionInfo(ConnInfo);
                            Logger.Info("Updateservice: Eine Wählverbindung wurde aufgebaut. Result: " + res.ToString());
                            Statusmanager.AddVerlaufsItem("Eine Wählverbindung wurde aufgebaut.");
                        }
                        else
                        {
                            // Saving false keeps HangUp from acting on a connection this attempt
                            // did not make.
                            ConnInfo.AutomaticBuildUp = false;
                            ConnHelper.SaveConnectionInfo(ConnInfo);
                            retValue = false;
                            Logger.Info("Updateservice: Eine Wählverbindung konnte nicht aufgebaut werden. Result: " + res.ToString());
                            Statusmanager.AddVerlaufsItem("Eine Wählverbindung konnte nicht aufgebaut werden. Result: " + res.ToString());
                        }
                        aufbauVersuch++;
                    }
                    else
                    {
                        // With DSL configured, no program is started and the method returns true.
                        if (!dslConnection)
                        {
                            Logger.Info("ext. Verbindung aufzubauen");
                            int aufbauVersuch = 0;
                            try
                            {
                                Logger.Info("Updateservice: Starten externes Programm für Verbindungsaufbau" + DialUpPath);
                                Statusmanager.AddVerlaufsItem("Starten externes Programm für Verbindungsaufbau" + DialUpPath);
                                System.Diagnostics.ProcessStartInfo ps = new System.Diagnostics.ProcessStartInfo();
                                ps.WorkingDirectory = Rallerel.Bl.UpdateClient.UpdateClientManager.Kernel.ApplicationEnvironment.ApplicationPath;
                                ps.FileName = DialUpPath;
                                ps.Arguments = DialUpParameter;
                                ps.UseShellExecute = true;
                                ps.WindowStyle = System.Diagnostics.ProcessWindowStyle.Minimized;

                                // Waits for the dial program to exit before checking whether the
                                // connection came up.
                                System.Diagnostics.Process.Start(ps).WaitForExit();
                                aufbauVersuch++;
                            }
                            catch (Exception ex)
                            {
                                Logger.Error("Updateservice: Fehler beim starten externes Programm für Verbindungsaufbau" + ex.ToString());
                                Statusmanager.AddVerlaufsItem("Fehler beim starten externes Programm für Verbindungsaufbau" + ex.ToString() );
                            }
                            // Only the flag is set here. BuildUpTime and ConnectionId keep their
                            // earlier values, because HangUp closes such a connection with the
                            // external program, not by id.
                            if (IsOnline)
                            {
                                ConnInfo.AutomaticBuildUp = true;
                                ConnHelper.SaveConnectionInfo(ConnInfo);
                                Logger.Info("Updateservice: Verbindung wurde über ext. Programm aufgebaut");
                                Statusmanager.AddVerlaufsItem("Verbindung wurde über ext. Programm aufgebaut");
                            }
                        }
                        else
                            Logger.Info("Updateservice: DIALIUP: Verwende DSL Konfiguration");
                    }
                }
                catch (Exception ex)
                {
                    Logger.Error("Updateservice: Ein Fehler bei. Aufbau einer Wählverbindung ist aufgetreten: " + ex.ToString());
                    Statusmanager.AddVerlaufsItem("Ein Fehler bei. Aufbau einer Wählverbindung ist aufgetreten: " + ex.ToString());
                }



            }
            // A failed external dial still returns true. Callers learn the state only through
            // IsOnline.
            return retValue;
        }

        /// <summary>
        /// Gibt ein bool zurück wenn Internet erreich bar ist.
        /// </summary>
        public static bool IsOnline
        {
            get
            {
                // Online means a DNS resolution of a fixed host name succeeds; no connection to
                // that host is made. Each read performs a new lookup, and HangUp and DialUp read
                // it several times.
                bool flg = true;
                System.Net.IPHostEntry IPEntry = null;
                try
                {
                    IPEntry = System.Net.Dns.GetHostEntry("www.updateserver.example");
                }
                catch
                {
                    // Any failure of the lookup, whatever its cause, counts as offline.
                    flg = false;
                }
                IPEntry = null;
                return flg;
            }
        }
        /// <summary>
        /// Set only by LoadConnectionAppsFromFile; false until a file with a "DSL" line is read.
        /// </summary>
        private static bool dslConnection = false;
    }
}
