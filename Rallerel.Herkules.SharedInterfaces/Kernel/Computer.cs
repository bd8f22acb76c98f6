namespace Rallerel.Herkules.SharedInterfaces.Kernel
{
	using System;

	/// <summary>
	/// Repräsentiert einen Computer innerhalb eines Netzwerkes. 
	/// </summary>
	public class Computer
	{
		#region Private Felder
		private System.Guid _computerId;
		private string _computerName;
		#endregion

		#region Konstruktoren
		/// <summary>
		/// Private so a computer is built with id and name, though both remain settable later.
		/// </summary>
		private Computer()
		{
			
		}
		/// <summary>
		/// Standardkonstruktor
		/// </summary>
		public Computer(Guid computerId, string computerName)
		{
			ComputerId = computerId;
			ComputerName = computerName;
		}
		#endregion

		#region Properties

		/// <summary>
		/// Gets or sets the Id of the Computer
		/// </summary>
		public Guid ComputerId
		{
			get{return this._computerId;}
			set{this._computerId = value;}
		}

		/// <summary>
		/// Gets or sets the name of the Computer.
		/// </summary>
		public string ComputerName
		{
			get{return this._computerName;}
			set{this._computerName = value;}
		}
		#endregion
	}
}
