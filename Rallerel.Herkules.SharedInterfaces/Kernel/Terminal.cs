namespace Rallerel.Herkules.SharedInterfaces.Kernel
{
	using System;

	/// <summary>
	/// Repräsentiert ein Terminal.
	/// </summary>
	public class Terminal
	{
		#region Private Felder
		private System.Guid _terminalId;
		private string _terminalName;
		#endregion

		#region Konstruktoren
		/// <summary>
		/// Private so a terminal always carries an id and name.
		/// </summary>
		private Terminal()
		{
		}
		/// <summary>
		/// Standardkonstruktor
		/// </summary>
		/// <param name="terminalId">Terminal Id.</param>
		/// <param name="terminalName">Terminal Name (meist der Netzwerkname).</param>
		public Terminal(Guid terminalId, string terminalName)
		{
			TerminalId = terminalId;
			TerminalName = terminalName;
		}
		#endregion

		#region Properties
		/// <summary>
		/// Gets or sets the Id of the Terminal.
		/// </summary>
		public Guid TerminalId
		{
			get{return this._terminalId;}
			// Id and name cannot change after construction.
			private set{this._terminalId = value;}
		}

		/// <summary>
		/// Gets or sets the name of the Terminal.
		/// </summary>
		public string TerminalName
		{
			get{return this._terminalName;}
			private set{this._terminalName = value;}
		}
		#endregion
	}
}
