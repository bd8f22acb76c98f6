using System;

namespace Rallerel.Herkules.SharedInterfaces.DataBase
{
	/// <summary>
	/// Event Arguments for ConnectionParameter Events
	/// </summary>
	public class ParameterValueSetEventArgs : EventArgs
	{
		/// <summary>
		/// Private Field for value storage.
		/// </summary>
		private ConnectionParameter _param;

		/// <summary>
		/// Standard constructor
		/// </summary>
		public ParameterValueSetEventArgs(ConnectionParameter param)
		{
			// Holds the parameter that was added or replaced.
			this._param = param;
		}

		/// <summary>
		/// Gets or sets the ConnectionParamter.
		/// </summary>
		public ConnectionParameter Parameter
		{
			get{return this._param;}
			set{this._param = value;}
		}
	}
}
