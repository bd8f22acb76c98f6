namespace Rallerel.Herkules.SharedInterfaces.DataBase
{
	/// <summary>
	/// Basisklasse für DataAccessLogik-Dll´s.
	/// </summary>
	public class BaseDal
	{
		#region private Felder
		/// <summary>
		/// Identifikation der Providers, sollte über alle Aufrufe konstant sein.
		/// </summary>
		private string sIdentifier;
		/// <summary>
		/// The default parameters are only reachable through a private property in this class.
		/// </summary>
		private ConnectionParameterCollection _defaultConnectionParameters;
		private ConnectionParameterCollection _connectionParameters;
		#endregion

		#region Konstruktoren
		/// <summary>
		/// Standardkonstruktor.
		/// </summary>
		public BaseDal()
		{
			// Both collections are created here so ConnectionParameters never returns null.
			this._connectionParameters = new ConnectionParameterCollection();
			this._defaultConnectionParameters = new ConnectionParameterCollection();
		}
		#endregion

		#region Properties
		/// <summary>
		/// Gets or sets the Identification für Log´s und UserControls.
		/// </summary>
		public string Identifier
		{
			get{return this.sIdentifier;}
			// Only derived classes may set the identifier, which should stay the same across all
			// calls.
			protected set{this.sIdentifier = value;}
		}
		private ConnectionParameterCollection DefaultConnectionParameters
		{
			get{return this._defaultConnectionParameters;}
			set{this._defaultConnectionParameters = value;}
		}
		/// <summary>
		/// Gets or sets the Verbindungsparameter, diese können zum Aufbau von Verbindungen verwendet werden.
		/// </summary>
		public ConnectionParameterCollection ConnectionParameters
		{
			get{return this._connectionParameters;}
		}
		#endregion
	}
}
