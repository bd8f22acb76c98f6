namespace Rallerel.Herkules.SharedInterfaces.Network
{
	using System;

	/// <summary>
	/// Repräsentiert eine Nachricht im Netzwerk die dazu verwendet wird, das eine Bestimmte Ressource auf allen Clients gesperrt, bzw. wieder befreit wird.
	/// </summary>
	public class LockMessage
	{
		#region Private Felder
		private System.Guid _lockId;
		private System.TimeSpan _sendTime;
		private System.TimeSpan _lifeTime;
		private string _lockGroup;
		/// <summary>
		/// Held as object, so equality on receivers depends on the concrete key type.
		/// </summary>
		private object _lockObjectKey;
		private string _lockReciever;
		private LockType _accesslog;
		private string _senderName;
		private System.Guid _senderId;
		private string _reason;
		#endregion

		#region Konstruktoren
		/// <summary>
		/// Defaults: new lock id, LifeTime zero meaning no maximum, type Modify, sender set to this
		/// host's name. SenderId stays empty until set.
		/// </summary>
		public LockMessage()
		{
			LockId = Guid.NewGuid();
			LifeTime = new TimeSpan(0, 0, 0, 0, 0);
			Accesslog = LockType.Modify;
			SenderName = System.Net.Dns.GetHostName();
		}
		#endregion

		#region Properties
		/// <summary>
		/// Gets or sets the ID of the Lock-Message.
		/// </summary>
		public System.Guid LockId
		{
			get{return this._lockId;}
			set{this._lockId = value;}
		}

		/// <summary>
		/// Gets or sets the timestamp of the message. It will be set by the sending computer.
		/// </summary>
		public System.TimeSpan SendTime
		{
			// SendTime is a TimeSpan, not a DateTime, and is left zero here until the sender sets
			// it.
			get{return this._sendTime;}
			set{this._sendTime = value;}
		}

		/// <summary>
		/// Gets or sets the max LifeTime of the Lock. If the value Zero, there is no maxLifeTime. 
		/// </summary>
		public System.TimeSpan LifeTime
		{
			get{return this._lifeTime;}
			set{this._lifeTime = value;}
		}

		/// <summary>
		/// Gets or sets the LockGroup of the Lock. 
		/// </summary>
		public string LockGroup
		{
			get{return this._lockGroup;}
			set{this._lockGroup = value;}
		}

		/// <summary>
		/// Gets or sets the Key (Id) of the object to Lock (or Unlock).
		/// </summary>
		public object LockObjectKey
		{
			get{return this._lockObjectKey;}
			set{this._lockObjectKey = value;}
		}

		/// <summary>
		/// Gets or sets the target of the message (DNS-Name).
		/// </summary>
		public string LockReciever
		{
			get{return this._lockReciever;}
			set{this._lockReciever = value;}
		}

		/// <summary>
		/// Gets or sets the type of Lock.
		/// </summary>
		public LockType Accesslog
		{
			get{return this._accesslog;}
			set{this._accesslog = value;}
		}

		/// <summary>
		/// Gets or sets the Sender (DNS-Name)
		/// </summary>
		public string SenderName
		{
			get{return this._senderName;}
			set{this._senderName = value;}
		}

		/// <summary>
		/// Gets or sets the ID of the Sender.
		/// </summary>
		public Guid SenderId
		{
			get{return this._senderId;}
			set{this._senderId = value;}
		}

		/// <summary>
		/// Gets or sets the reson for the Lock.
		/// </summary>
		public string Reason
		{
			get{return this._reason;}
			set{this._reason = value;}
		}
		#endregion
	}
}
