using System;
using System.Net;
using System.Net.Sockets;
using System.Security.Principal;
using System.Xml;

namespace Rallerel.Herkules.SharedInterfaces.Network
{
    /// <summary>
    /// Edits a NetworkMessage as an XmlDocument; header and body entries are added or read by
    /// element name.
    /// </summary>
    public class NetworkMessageHelper
    {
        #region Constructors
        /// <summary>
        /// Starts from an empty message with a new MessageId; its type, header and body are null
        /// and serialize as empty elements.
        /// </summary>
        public NetworkMessageHelper()
        {
            NetworkMessage nMsg = new NetworkMessage();
            this.Message = nMsg;
        }

        public NetworkMessageHelper(NetworkMessage msg)
        {
            this.Message = msg;
        }
        #endregion

        #region Properties
        XmlDocument doc;
        /// <summary>
        /// The getter re-parses the current XML each time, returning a fresh object; Parse also
        /// assigns a new MessageId rather than the one sent.
        /// </summary>
        public NetworkMessage Message
        {
            get { return NetworkMessage.Parse(doc.OuterXml); }
            set
            {
                doc = new XmlDocument();
                // Header and body text is inserted unescaped by ToString, so markup characters in
                // them make LoadXml throw.
                doc.LoadXml(value.ToString());
            }
        }
        #endregion

        #region Methodes
        /// <summary>
        /// Does nothing if the document has no MessageHeader element or more than one.
        /// </summary>
        public void AppendHeaderEntry(String entryName, object entryValue)
        {
            // Den angegebenen KnotenPunkt in der Nachricht suchen 
            // => als XmlNode für weitere Suche zurückliefern

            // ([XmlElement] NetworkMessage)
            XmlNodeList nodeList = this.doc.GetElementsByTagName("MessageHeader");
            // GetElementsByTagName searches the whole tree, so a nested element named
            // MessageHeader inside the body also counts and blocks the append.
            if (nodeList.Count == 1)
            {
                //([XmlNode] MessageHeader)
                XmlNode parentEntry = (nodeList[0] as XmlNode);
                this.AppendEntry(entryName, entryValue, ref parentEntry);
            }
            else
            {
                // MessageHeader wurde im NetworkMessageHelper nicht gefunden
                // => Operation kann nicht durchgeführt werden!!
            }
        }

        /// <summary>
        /// Same lookup for MessageBody; silently does nothing unless exactly one such element
        /// exists.
        /// </summary>
        public void AppendBodyEntry(String entryName, object entryValue)
        {
            // Den angegebenen KnotenPunkt in der Nachricht suchen 
            // => als XmlNode für weitere Suche zurückliefern

            // ([XmlElement] NetworkMessage)
            XmlNodeList nodeList = doc.GetElementsByTagName("MessageBody");
            if (nodeList.Count == 1)
            {
                //([XmlNode] MessageBody)
                XmlNode parentEntry = (nodeList[0] as XmlNode);
                this.AppendEntry(entryName, entryValue, ref parentEntry);
            }
            else
            {
                // MessageBody wurde im NetworkMessageHelper nicht gefunden
                // => Operation kann nicht durchgeführt werden!!
            }
        }

        /// <summary>
        /// Only direct children are checked; an existing entry with the same name keeps its old
        /// value, so entries cannot be overwritten this way.
        /// </summary>
        public void AppendEntry(String entryName, object entryValue, ref XmlNode parentEntry)
        {
            // wenn ein Eintrag in der aktuellen Ebene vorhanden ist
            // wird nichts hinzugefügt, da der zu hinzufügende Eintrag ansonsten 
            // nicht mit ReadXXX(...) gelesen werden kann.

            bool bFound = false;
            XmlNodeList childList = parentEntry.ChildNodes;
            foreach (XmlNode childNode in childList)
            {
                if (childNode.Name == entryName)
                {
                    bFound = true;
                    break;
                }
            }

            if (!bFound)
            {
                // im aktuellen Element wurde kein Child mit dem Namen 
                // 'entryName' gefunden => neues Child-Element erzeugen und 
                // an das aktuelle Element hängen 

                XmlNode newEntryNode = doc.CreateElement(entryName);
                // entryValue must not be null; its ToString text is stored and XML-escaped by
                // InnerText.
                newEntryNode.InnerText = entryValue.ToString();
                parentEntry.AppendChild(newEntryNode);
            }
            else
            {
                // Child mit entsprechendem Namen in der aktuellen Ebene
                // schon vorhanden!! - daher nichts tun!
            }
        }

        /// <summary>
        /// Returns an empty string both when the header is missing and when the entry is absent or
        /// empty.
        /// </summary>
        public String ReadHeaderEntry(String entryName)
        {
            // ([XmlElement] NetworkMessage)
            XmlNodeList nodeList = doc.GetElementsByTagName("MessageHeader");
            if (nodeList.Count == 1)
            {
                //([XmlNode] MessageHeader)
                XmlNode parentEntry = (nodeList[0] as XmlNode);
                return this.ReadEntry(entryName, parentEntry);
            }
            else
            {
                // MessageHeader wurde im NetworkMessageHelper nicht gefunden
                // => Operation kann nicht durchgeführt werden!!
                return "";
            }
        }

        /// <summary>
        /// Same empty-string result for a missing body, a missing entry or an empty value; callers
        /// cannot tell them apart.
        /// </summary>
        public String ReadBodyEntry(String entryName)
        {
            // Den angegebenen KnotenPunkt in der Nachricht suchen 
            // => als XmlNode für weitere Suche zurückliefern

            // ([XmlElement] NetworkMessage)
            XmlNodeList nodeList = this.doc.GetElementsByTagName("MessageBody");
            if (nodeList.Count == 1)
            {
                //([XmlNode] MessageBody)
                XmlNode parentEntry = (nodeList[0] as XmlNode);
                return this.ReadEntry(entryName, parentEntry);
            }
            else
            {
                // MessageBody wurde im NetworkMessageHelper nicht gefunden
                // => Operation kann nicht durchgeführt werden!!
                return "";
            }
        }

        /// <summary>
        /// Returns the first direct child with the name; matching is case-sensitive.
        /// </summary>
        public String ReadEntry(String entryName, XmlNode parentEntry)
        {
            String value = "";

            // wenn ein Eintrag in der gesuchten Ebene vorhanden ist
            // wird der Value zurückgeliefert, enstprechend dem Namen

            XmlNodeList childList = parentEntry.ChildNodes;
            foreach (XmlNode childNode in childList)
            {
                if (childNode.Name == entryName)
                {
                    value = childNode.InnerText;
                    break;
                }
            }
            return value;
        }
        #endregion
    }

    /// <summary>
    /// Diese Klasse stellt das Nachrichten-Interface des Serverprogramms zu den Clients dar.
    /// </summary>
    public class NetworkMessage
    {
        // ------------------------ Attributes ---------------------
        #region Attributes
        /// <summary>
        /// Dies Attribut gibt die Lebensdauer einer Transaction an.
        /// </summary>
        private TimeSpan _lifeTime;
        /// <summary>
        /// Dieses Attribut gibt eine GUID wieder, die eine Transaction eindeutig kennzeichnet.
        /// </summary>
        private Guid _messageId;
        /// <summary>
        /// Dies Attribut gibt den Zeitpunkt an, an dem die Transaction versendet wird.
        /// </summary>
        private DateTime _sendTime;
        /// <summary>
        /// Dieses Attribut gibt den Typ einer Nachricht an.
        /// Dies wird für DataReader-bzw. Transaction-Objekte benötigt, um zu entscheiden wie sie die 
        /// Message-Einträge interpretieren. Serverseitig wird hierüber auch der Softwaretyp und die
        /// zugehörige Version an den Server übermittelt. Weiterhin wird hier angegeben ob es sich um eine Login-,Logoff-
        /// oder um eine Datenabrage-Nachricht handelt.
        /// Dies sind die vorgegebenen Meldungstypen:
        /// ERROR              #Gibt an, dass ein Fehler auf dem Server aufgetreten ist, z.B: User already logged in.
        /// LOGOFF             #Gibt an, dass die Verbindung serverseitig getrennt werden soll.
        /// DATAREQUEST        #Verlangt eine ArtikelStamm-Übertragung <=> RW
        /// DATATRANSFERSTART  #<=> RW
        /// DATATRANSFEREND   #<=> RW
        /// SOFTWARE_VERSION   #<=> RW
        /// 
        /// DATATRANSFERSTART
        /// DATATRANSFEREND
        /// 
        /// Weitere MsgTypes sollen mit "public const" deklariert werden, um adäquat 
        /// auf sie verweisen zu können.
        /// </summary>
        private String _messageType;
        /// <summary>
        /// Dieses Attribut gibt den Typ eines Transaction-Datenstroms an, z.B. LOGON oder LOGOFF.
        /// </summary>
        private String _messageHeader;
        /// <summary>
        /// Dieses Attribut gibt ein Array von Parametern wieder, dass der Auswertende Datenreader-Parser für die 
        /// aktuell geplante Aktion benötigt, um zu entscheiden wie die DatenNachricht zu verstehen ist!
        /// </summary>
        private String _messageBody;
        #endregion
        // ----------------------- Constructors --------------------
        #region Constructors
        public NetworkMessage()
        {
            this.MessageId = System.Guid.NewGuid();
        }
        #endregion
        // ------------------- Properties ------------------ 
        #region Eigenschaften
        /// <summary>
        /// Dies Attribut gibt die Lebensdauer einer Transaction an.
        /// </summary>
        public TimeSpan LifeTime
        {
            get { return this._lifeTime; }
            set { this._lifeTime = value; }
        }
        /// <summary>
        /// Dieses Attribut gibt eine GUID wieder, die eine Transaction eindeutig kennzeichnet.
        /// </summary>
        public Guid MessageId
        {
            get { return this._messageId; }
            set { this._messageId = value; }
        }
        /// <summary>
        /// Dies Attribut gibt den Zeitpunkt an, an dem die Transaction versendet wird.
        /// </summary>
        public DateTime SendTime
        {
            get { return this._sendTime; }
            set { this._sendTime = value; }
        }
        /// <summary>
        /// Dieses Attribut gibt den Typ einer Nachricht an.
        /// Dies wird für DataReader-bzw. Transaction-Objekte benötigt, um zu entscheiden wie sie die 
        /// Message-Einträge interpretieren. Serverseitig wird hierüber auch der Softwaretyp und die
        /// zugehörige Version an den Server übermittelt. Weiterhin wird hier angegeben ob es sich um eine Login-,Logoff-
        /// oder um eine Datenabrage-Nachricht handelt.
        /// Dies sind die vorgegebenen Meldungstypen:
        /// ERROR              #Gibt an, dass ein Fehler auf dem Server aufgetreten ist, z.B: User already logged in.
        /// LOGOFF             #Gibt an, dass die Verbindung serverseitig getrennt werden soll.
        /// DATAREQUEST        #Verlangt eine ArtikelStamm-Übertragung <=> RW
        /// DATATRANSFERSTART  #<=> RW
        /// DATATRANSFEREND   #<=> RW
        /// SOFTWARE_VERSION   #<=> RW
        /// 
        /// DATATRANSFERSTART
        /// DATATRANSFEREND
        /// 
        /// Weitere MsgTypes sollen mit "public const" deklariert werden, um adäquat 
        /// auf sie verweisen zu können.
        /// </summary>
        public String MessageType
        {
            get { return this._messageType; }
            set { this._messageType = value; }
        }
        /// <summary>
        /// Dieses Attribut gibt den Typ eines Transaction-Datenstroms an, z.B. LOGON oder LOGOFF.
        /// </summary>
        public String MessageHeader
        {
            get { return this._messageHeader; }
            set { this._messageHeader = value; }
        }
        /// <summary>
        /// Dieses Attribut gibt ein Array von Parametern wieder, dass der Auswertende Datenreader-Parser für die 
        /// aktuell geplante Aktion benötigt, um zu entscheiden wie die DatenNachricht zu verstehen ist!
        /// </summary>
        public String MessageBody
        {
            get { return this._messageBody; }
            set { this._messageBody = value; }
        }
        #endregion
        // ------------------- MethodSection ------------------ 
        #region MethodSection
        /// <summary>
        /// Die ParseMethode konvertiert eine XML-Formatierte Nachricht zurück in ein NetworkMessage-Objekt.
        /// </summary>
        /// <param name="xmlFormatedMessage">Ein NetworkMessage - Eintrag als serialisiertes Xml.</param>
        /// <returns>Den aus der Serialisierung erzeugten NetworkMessage-Instanz.</returns>
        public static NetworkMessage Parse(String xmlFormatedMessage)
        {
            NetworkMessage nMsg = new NetworkMessage();
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.LoadXml(xmlFormatedMessage);

            // The message element is the document's root, with or without an XML declaration
            // before it.
            XmlNode xNetworkMessageNode = xmlDoc.DocumentElement;
            if (xNetworkMessageNode != null)
            {
                // NetworkMessage/MessageType
                XmlNode xMsgTypeNode = xNetworkMessageNode.FirstChild;
                if (xMsgTypeNode != null)
                {
                    nMsg.MessageType = xMsgTypeNode.InnerText;
                }
                else
                {
                    throw new Exception("Die angegebene Nachricht ist keine gültige NetworkMessage");
                }

                // NetworkMessage/MessageHeader
                XmlNode xHeaderNode = xMsgTypeNode.NextSibling;
                if (xHeaderNode != null)
                {
                    // InnerXml keeps the child elements as markup, which is why the header can be
                    // re-embedded unchanged by ToString.
                    nMsg.MessageHeader = xHeaderNode.InnerXml;
                }
                else
                {
                    throw new Exception("Die angegebene Nachricht ist keine gültige NetworkMessage");
                }

                // NetworkMessage/MessageBody
                XmlNode xBodyNode = xHeaderNode.NextSibling;
                if (xBodyNode != null)
                {
                    nMsg.MessageBody = xBodyNode.InnerXml;
                }
                else
                {
                    throw new Exception("Die angegebene Nachricht ist keine gültige NetworkMessage");
                }
            }
            else
            {
                throw new Exception("Die angegebene Nachricht ist keine gültige NetworkMessage");
            }

            return nMsg;
        }

        /// <summary>
        /// Diese Methode konvertiert eine NetworkMessage-Instanz in eine serialisierte XmlNachricht.
        /// </summary>
        /// <returns>NetworkMessage als serialisierter Xml-Eintrag.</returns>
        public override string ToString()
        {
            System.Text.StringBuilder sBuilder = new System.Text.StringBuilder();

            // The declaration must come first; Parse skips exactly one node before the message
            // element.
            sBuilder.Append("<?xml version=\"1.0\" encoding=\"utf-8\" standalone=\"yes\" ?> ");
            sBuilder.Append("<NetworkMessage version=\"1.0\">");
            sBuilder.Append("<MessageType>" + this.MessageType + "</MessageType>");
            sBuilder.Append("<MessageHeader>" + this.MessageHeader + "</MessageHeader>");
            sBuilder.Append("<MessageBody>" + this.MessageBody + "</MessageBody>");
            sBuilder.Append("</NetworkMessage>");

            return sBuilder.ToString();
        }
        #endregion
    }

    /// <summary>
    /// Delivers a parsed message with the local and, optionally, remote address it passed through;
    /// unset values stay null.
    /// </summary>
    public class MessageRecievedEventArgs : EventArgs
    {
        #region Ctors
        public MessageRecievedEventArgs()
        {
        }

        public MessageRecievedEventArgs(NetworkMessage msg)
        {
            this.Message = msg;
        }

        public MessageRecievedEventArgs(NetworkMessage msg, IPAddress localEndPoint)
        {
            this.Message = msg;
            this.LocalEndPoint = localEndPoint;
        }

        public MessageRecievedEventArgs(NetworkMessage msg, IPAddress localEndPoint, IPAddress remoteEndPoint)
        {
            this.Message = msg;
            this.LocalEndPoint = localEndPoint;
            this.RemoteEndPoint = remoteEndPoint;

        }


        #endregion

        #region Attributs
        private NetworkMessage _message;
        public IPAddress _localEndPoint;
        public IPAddress _remoteEndPoint;
        #endregion

        #region Properties
        public NetworkMessage Message
        {
            get { return this._message; }
            set { this._message = value; }
        }

        public IPAddress LocalEndPoint
        {
            get { return this._localEndPoint; }
            set { this._localEndPoint = value; }
        }

        public IPAddress RemoteEndPoint
        {
            get { return this._remoteEndPoint; }
            set { this._remoteEndPoint = value; }
        }

        #endregion //Properties

    }
}
