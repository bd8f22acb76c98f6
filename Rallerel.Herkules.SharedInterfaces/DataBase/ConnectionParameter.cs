/*
 * Holds one string name/value pair; ConnectionParameterCollection finds, replaces and
 * de-duplicates entries by comparing ParameterName.
 */
namespace Rallerel.Herkules.SharedInterfaces.DataBase
{
	/// <summary>
	/// Verbindungsparameter
	/// </summary>
	public class ConnectionParameter
	{
		private string _parameterName;
		private string _parameterValue;

		public ConnectionParameter(string parameterName, string parameterValue)
		{
			this.ParameterName = parameterName;
			this.ParameterValue = parameterValue;
		}

		/// <summary>
		/// Renaming a parameter already in a collection raises no event and can leave two entries
		/// with the same name.
		/// </summary>
		public string ParameterName
		{
			get{return this._parameterName;}
			set{this._parameterName = value;}
		}

		public string ParameterValue
		{
			get{return this._parameterValue;}
			set{this._parameterValue = value;}
		}

	}
}
