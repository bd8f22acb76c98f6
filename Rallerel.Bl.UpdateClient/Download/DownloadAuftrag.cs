/*
 * Downloads one file over HTTP on a background thread and reports progress, completion or failure
 * through events that carry the job's Guid. StartDownload stores the source and target, makes sure
 * the target folder exists and starts Download on a new thread. Download streams the response into
 * the target file in 2048-byte chunks and calls UpdateProgress after each write. Its finally block
 * closes the streams and raises exactly one of OnDownloadComplete or OnDownloadChanceled, always
 * on the download thread. StopDownload aborts that thread and closes the request and file streams
 * it shares.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Net;

namespace Rallerel.Bl.UpdateClient.Download
{
    public class DownloadAuftrag
    {
        #region Thread
        Thread thrDownload;
        #endregion

        #region Stream
        Stream strResponse;
        Stream strLocal;
        #endregion

        #region WebRequest/WebResponse
        HttpWebRequest webRequest;
        HttpWebResponse webResponse;
        #endregion

        #region fields
        private Guid auftragsId = Guid.Empty;
        /// <summary>
        /// Set to true on start and for every chunk, and reset to false whenever Download ends,
        /// whether it succeeded or failed.
        /// </summary>
        public bool isDownloading = false;
        #endregion

        #region private fields
        bool goPause = false;
        int PercentProgress;
        #endregion

        #region delegates
        public delegate void delOnDownloadProgressChanged(Guid autragsId, int downloadprogress);

        public delegate void delOnDownloadCompleted(Guid downloadId);
        #endregion
        #region  private delegates
        private delegate void UpdateProgessCallback(long BytesRead, long TotalBytes);

        #endregion

        #region Ereignisfelder
        public event delOnDownloadProgressChanged OnDownloadProgressChanged;

        public event delOnDownloadCompleted OnDownloadChanceled;

        public event delOnDownloadCompleted OnDownloadComplete;

        #endregion

        #region aktuelle Quell- u. ZielPfaden
        string _source = "";
        string _destinaion = "";
        #endregion

        #region Constructor

        public DownloadAuftrag(Guid auftragsId)
        {
          this.auftragsId = auftragsId;
        }

        #endregion

        #region Properties

        public Guid AuftragId
        {
            get
            {
                return auftragsId;
            }
            set
            {
                auftragsId = value;
            }
        }

        #endregion

        #region Public Methods
        /// <summary>
        /// A call made while an earlier download thread is still alive is ignored, although
        /// isDownloading is set in either case. Errors during preparation, such as a folder that
        /// can't be created, are logged and added to the status history instead of thrown, and then
        /// no thread starts.
        /// </summary>
        public void StartDownload(string source, string destination)
        {
            try
            {
                isDownloading = true;
                if (thrDownload != null && thrDownload.IsAlive)
                {
                    Logger.Debug("Download wurde bereits gestartet");
                }
                else
                {
                    _source = source;
                    _destinaion = destination;

                    if (!Directory.Exists(Path.GetDirectoryName(destination)))
                    { Directory.CreateDirectory(Path.GetDirectoryName(destination)); }

                    Logger.Info("Download von " + source + " nach " + destination + " wurde gestartet ");
                    thrDownload = new Thread(new ParameterizedThreadStart(this.Download));
                    // The start offset is always 0 here, so Download requests the whole file and
                    // recreates the target.
                    thrDownload.Start(0);
                }
            }
            catch (Exception e)
            {
                Logger.Error("Fehler beim starten des Downloads(DownloadAuftrag)" + e.ToString());
                Statusmanager.AddVerlaufsItem("Fehler beim starten des Downloads(DownloadAuftrag)" + e.ToString());
            }
        }


        /// <summary>
        /// Integer division gives a whole percent, so 1024 of 4096 bytes becomes 102400 / 4096 =
        /// 25. A total of zero or less, as from a response of unknown length, raises no event.
        /// </summary>
        private void UpdateProgress(long BytesRead, long TotalBytes)
        {
            if (TotalBytes <= 0)
                return;
            PercentProgress = Convert.ToInt32((BytesRead * 100) / TotalBytes);
            if (OnDownloadProgressChanged != null)
            {
                OnDownloadProgressChanged(auftragsId, PercentProgress);
            }
        }

        private void Download(object startPoint)
        {
            // Becomes true only if the read loop ends without an exception, and it decides which
            // event the finally block raises.
            bool DownloadOk = false;
            try
            {
                //Range Value setzen
                int Range = Convert.ToInt32(startPoint);
                //Http Request anlegen
                webRequest = (HttpWebRequest)System.Net.WebRequest.Create(_source);
                //Eigenschaft der Webanforderung zum Herunterladen eines Bereiches aus einer Datei hinzugefügt
                webRequest.AddRange(Range);
                // Sends the current user's Windows credentials if the server asks for
                // authentication.
                webRequest.Credentials = CredentialCache.DefaultCredentials;
                //Http Response
                webResponse = (HttpWebResponse)webRequest.GetResponse();
                //Länge des Response
                long totalLength = webResponse.ContentLength;
                //Response Stream
                strResponse = webResponse.GetResponseStream();

                //Datei am Ziel anlegen
                if (Range == 0)
                { strLocal = new FileStream(_destinaion, FileMode.Create, FileAccess.Write, FileShare.None); }
                else
                { strLocal = new FileStream(_destinaion, FileMode.Append, FileAccess.Write, FileShare.None); }

                int numBytesRead = 0;
                byte[] bufferRead = new byte[2048];
                while ((numBytesRead = strResponse.Read(bufferRead, 0, bufferRead.Length)) > 0)
                {
                    isDownloading = true;
                    strLocal.Write(bufferRead, 0, numBytesRead);
                    // The file length is compared with the response length plus the start offset,
                    // so a resumed download counts the bytes already on disk. With offset 0 the
                    // file holds exactly the bytes written so far.
                    UpdateProgress(strLocal.Length, totalLength + Range);
                    if (goPause)
                    { break; }
                }
                DownloadOk = true;
            }
            catch (Exception e)
            {
                isDownloading = false;
                DownloadOk = false;
                Logger.Error("Download fehlgeschlagen" + e.ToString());
                Statusmanager.AddVerlaufsItem("Download fehlgeschlagen" + e.ToString());
            }
            finally
            {
                //Close
                isDownloading = false;
                // Both streams are checked for null because the failure may happen before either
                // one is opened.
                if (strResponse != null)
                    strResponse.Close();
                if (strLocal != null)
                    strLocal.Close();

                if (DownloadOk)
                {
                    //Event DownloadCompleted auslösen
                    if (OnDownloadComplete != null)
                    { OnDownloadComplete(this.AuftragId); }
                }
                else
                {
                    if (OnDownloadChanceled != null)
                    { OnDownloadChanceled(this.AuftragId); }
                }
            }
        }

        /// <summary>
        /// Aborting runs the thread's catch and finally blocks, so a stopped job ends with
        /// OnDownloadChanceled.
        /// </summary>
        public void StopDownload()
        {

            thrDownload.Abort();
            webResponse.Close();
            strResponse.Close();
            strLocal.Close();
        }

        #endregion
    }
}
