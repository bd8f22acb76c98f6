namespace Rallerel.Herkules.SharedInterfaces.Network
{
	using System;

	/// <summary>
	/// Repräsentiert eine Nachricht im Netzwerk welche dazu verwendet wird, um eine Nachricht welche über UDP geblockt wurde, auf allen Clients wieder freizugeben.
	/// </summary>
	public class UnlockMessage
	{
		#region Private Felder
		private System.Guid _unLockId;
		private System.Guid _lockId;
		private string _senderName;
		private System.Guid _senderId;
		#endregion

		#region Konstruktoren
		public UnlockMessage()
		{
			// Each unlock gets a fresh id; LockId must be set by the caller to name the lock being
			// released.
			UnLockId = System.Guid.NewGuid();
			SenderName = System.Net.Dns.GetHostName();
		}
		#endregion

		#region Properties
		/// <summary>
		/// Gets or sets the EntryID of the LockRequest! Zu lesen ist es die ID der Sperranforderung.
		/// </summary>
		public System.Guid UnLockId
		{
			get{return this._unLockId;}
			set{this._unLockId = value;}
		}

		/// <summary>
		/// Gets or sets the ID of the Lock!
		/// </summary>
		public System.Guid LockId
		{
			get{return this._lockId;}
			set{this._lockId = value;}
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
		#endregion
	}
}
