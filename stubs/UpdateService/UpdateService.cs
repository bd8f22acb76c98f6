// Stand-in for the update web service (an ASMX SOAP service) and its download server, which are
// outside this project. It answers the SOAP calls that the client's proxy makes, in the proxy's
// namespace and message shapes, and serves the package files:
//   mono UpdateService.exe <port> <catalog folder>     listens on http://127.0.0.1:<port>/
// Catalog: <catalog>/<program id>/index.txt, one package a line: "<version> <file>", e.g.
// "52.11.5000.0 V52R11.zip", the package files beside it.
// It is a licence (maintenance contract) server: the exe answers "not authorized" for every serial;
// only a test's own in-process call of Authorize(serial) on its instance authorizes one. It hands
// out no licence keys. Registered installation ids and reported critical events are appended to
// <catalog>/service.log.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Xml.Linq;

namespace UpdateService
{
    /// <summary>
    /// A background thread started by Start takes requests one at a time from an HttpListener on
    /// the given port and passes each to Handle, turning an exception from Handle into a 500 reply
    /// that carries its message. A POST is read as a SOAP envelope, and the local name of the first
    /// element in its Body picks the answer; a path under /packages/ returns the named catalog file
    /// or a 404; any other request gets a fixed HTML page. For an authorized serial, Evaluate reads
    /// the program's index.txt and keeps the highest version above the requested one whose major
    /// and minor numbers, joined as digits, do not exceed MaxVersionAllowed: for example,
    /// 52.11.6000.0 gives 5211, which is allowed when the maximum is 5211. The authorized set is
    /// locked because Authorize runs on the caller's thread while the serving thread reads it.
    /// </summary>
    public class UpdateServiceStandIn
    {
        private static readonly XNamespace Soap = "http://schemas.xmlsoap.org/soap/envelope/";
        private static readonly XNamespace Tns = "http://tempuri.org/";

        private readonly HttpListener listener = new HttpListener();
        private readonly string catalog;
        private readonly string prefix;
        private readonly HashSet<string> authorized = new HashSet<string>();
        private Thread thread;

        public UpdateServiceStandIn(int port, string catalog)
        {
            this.catalog = catalog;
            prefix = "http://127.0.0.1:" + port + "/";
            listener.Prefixes.Add(prefix);
        }

        public static void Main(string[] args)
        {
            UpdateServiceStandIn service = new UpdateServiceStandIn(int.Parse(args[0]), args[1]);
            service.Start();
            Console.WriteLine("Update service stand-in on " + service.prefix + ", catalog " + args[1]);
            Thread.Sleep(Timeout.Infinite);
        }

        public void Start()
        {
            listener.Start();
            thread = new Thread(Serve);
            thread.IsBackground = true;
            thread.Start();
        }

        /// <summary>A test's own call: the serial has a maintenance contract from now on.</summary>
        public void Authorize(string serial)
        {
            lock (authorized)
                authorized.Add(serial);
        }

        public void Stop()
        {
            listener.Stop();
            listener.Close();
        }

        private void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                try
                {
                    Handle(context);
                }
                catch (Exception ex)
                {
                    try
                    {
                        context.Response.StatusCode = 500;
                        Write(context.Response, "text/plain", Encoding.UTF8.GetBytes(ex.Message));
                    }
                    catch (Exception)
                    {
                        // the client is gone
                    }
                }
            }
        }

        private void Handle(HttpListenerContext context)
        {
            HttpListenerRequest request = context.Request;
            string path = request.Url.AbsolutePath;
            if (request.HttpMethod == "POST")
            {
                XElement call = XDocument.Load(request.InputStream).Root.Element(Soap + "Body").Elements().First();
                XElement result = Answer(call);
                XDocument envelope = new XDocument(new XElement(Soap + "Envelope", new XAttribute(XNamespace.Xmlns + "soap", Soap.NamespaceName),
                    new XElement(Soap + "Body", result)));
                Write(context.Response, "text/xml; charset=utf-8", Encoding.UTF8.GetBytes(envelope.ToString()));
            }
            else if (path.StartsWith("/packages/"))
            {
                string[] parts = path.Substring("/packages/".Length).Split('/');
                string file = Path.Combine(catalog, parts[0], Path.GetFileName(Uri.UnescapeDataString(parts[1])));
                if (!File.Exists(file))
                {
                    context.Response.StatusCode = 404;
                    Write(context.Response, "text/plain", new byte[0]);
                }
                else
                    Write(context.Response, "application/octet-stream", File.ReadAllBytes(file));
            }
            else
            {
                Write(context.Response, "text/html", Encoding.UTF8.GetBytes("<html><body>ExternalUpdateWebservice</body></html>"));
            }
        }

        private XElement Answer(XElement call)
        {
            switch (call.Name.LocalName)
            {
                case "GetProgramUpdates":
                    return new XElement(Tns + "GetProgramUpdatesResponse", new XElement(Tns + "GetProgramUpdatesResult",
                        call.Element(Tns + "requests").Elements(Tns + "ApplicationUpdateRequest").Select(Evaluate)));
                case "RegisterUpdateClient":
                    Log("registered " + call.Element(Tns + "installationId").Value);
                    return new XElement(Tns + "RegisterUpdateClientResponse", new XElement(Tns + "RegisterUpdateClientResult", "true"));
                case "ReportCriticalAction":
                    XElement e = call.Element(Tns + "criticalEvent");
                    Log("critical " + (string)e.Element(Tns + "InstallationsId") + " " + (string)e.Element(Tns + "EventType") + " " + (string)e.Element(Tns + "Message"));
                    return new XElement(Tns + "ReportCriticalActionResponse");
                default:
                    throw new NotSupportedException(call.Name.LocalName);
            }
        }

        /// <summary>
        /// The newest package above the request's version and not above its maximum allowed
        /// version (the module sends that as major and minor digits, e.g. "5211" for 52.11).
        /// </summary>
        private XElement Evaluate(XElement request)
        {
            string programId = (string)request.Element(Tns + "ProgramId");
            string current = (string)request.Element(Tns + "VersionNumber");
            string serial = (string)request.Element(Tns + "SerialNumber") ?? "";
            string max = (string)request.Element(Tns + "MaxVersionAllowed");
            XElement response = new XElement(Tns + "ApplicationUpdateResponse", new XElement(Tns + "RequestId", (string)request.Element(Tns + "RequestId")));
            bool isAuthorized;
            lock (authorized)
                isAuthorized = authorized.Contains(serial);
            response.Add(new XElement(Tns + "IsAuthorized", isAuthorized ? "true" : "false"));
            if (!isAuthorized)
            {
                response.Add(new XElement(Tns + "Message", "Kein Wartungsvertrag für die Seriennummer " + serial));
                return response;
            }

            Version currentVersion = ParseVersion(current);
            string bestFile = null;
            Version best = currentVersion;
            string index = Path.Combine(catalog, programId, "index.txt");
            if (File.Exists(index))
            {
                foreach (string line in File.ReadAllLines(index))
                {
                    string[] parts = line.Split(new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
                    if (parts.Length < 2)
                        continue;
                    Version version = new Version(parts[0]);
                    bool allowed = string.IsNullOrEmpty(max) || long.Parse(version.Major + "" + version.Minor) <= long.Parse(max);
                    if (allowed && version > best)
                    {
                        best = version;
                        bestFile = parts[1].Trim();
                    }
                }
            }
            if (bestFile == null)
            {
                response.Add(new XElement(Tns + "Message", "Keine neuere Version vorhanden"),
                             new XElement(Tns + "DestinationVersion", current));
            }
            else
            {
                response.Add(new XElement(Tns + "Message", "Neue Version " + best),
                             new XElement(Tns + "DestinationVersion", best.ToString()),
                             new XElement(Tns + "DownloadLink", prefix + "packages/" + programId + "/" + Uri.EscapeDataString(bestFile)),
                             new XElement(Tns + "FileName", bestFile));
            }
            return response;
        }

        private static Version ParseVersion(string text)
        {
            Version version;
            return Version.TryParse(text, out version) ? version : new Version(0, 0);
        }

        private void Log(string line)
        {
            lock (listener)
                File.AppendAllText(Path.Combine(catalog, "service.log"), DateTime.Now + " " + line + Environment.NewLine);
        }

        private static void Write(HttpListenerResponse response, string contentType, byte[] body)
        {
            response.ContentType = contentType;
            response.ContentLength64 = body.Length;
            response.OutputStream.Write(body, 0, body.Length);
            response.OutputStream.Close();
        }
    }
}
