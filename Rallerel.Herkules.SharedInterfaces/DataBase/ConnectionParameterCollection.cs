namespace Rallerel.Herkules.SharedInterfaces.DataBase
{
	using System;
	using System.Collections;

	/// <summary>
	/// Represents a collection of ConnectionParameters
	/// </summary>
	public class ConnectionParameterCollection:ICollection
	{
		/// <summary>
		/// Private Field for value storage.
		/// </summary>
		private ArrayList _connectionParameters;

		/// <summary>
		/// Standard constructor
		/// </summary>
		public ConnectionParameterCollection()
		{
			this._connectionParameters = new ArrayList();
		}
		/// <summary>
		/// Adds a parameter to the Collection
		/// </summary>
		/// <param name="parameter"></param>
		/// <remarks>If a item with the same name are allready in the colletion, 
		/// the item with the same name will be replaced. Elsewhere the item will be appended.</remarks>
		public void Add(ConnectionParameter parameter)
		{
			// Names are unique: adding an existing name replaces that entry in place, so Count
			// does not grow. A null parameter throws here.
			if(this[parameter.ParameterName] != null)
			{
				this[parameter.ParameterName] = parameter;
			}
			else
			{
				// The event is raised after the list is changed, in both the append and the
				// replace path.
				this._connectionParameters.Add(parameter);
				this.RaiseOnParameterValueSet(parameter);
			}
		}
		/// <summary>
		/// Adds an parameter to the collection.
		/// </summary>
		/// <param name="parameterName">Name of the parameter</param>
		/// <param name="parameterValue">Value of the parameter</param>
		/// <remarks>No ConnectionParameter-instance is needed for parameter setting.</remarks>
		public void Add(string parameterName, string parameterValue)
		{
			this.Add(new ConnectionParameter(parameterName, parameterValue));
		}
		
		/// <summary>
		/// Access the Collection by index.
		/// </summary>
		public ConnectionParameter this[int index]
		{
			get{return (ConnectionParameter)this._connectionParameters[index];}
			// Assigning by index raises the event with the new value even if the slot held the
			// same object.
			set 
			{
				this._connectionParameters[index] = value;
				this.RaiseOnParameterValueSet(value);
			}
		}
		/// <summary>
		/// Access the Collection by name.
		/// </summary>
		/// <param name="parameterName">Name of the parameter</param>
		/// <remarks>If no parameter with the same name is present, nothing is set.</remarks>
		public ConnectionParameter this[string parameterName]
		{
			get
			{
				// Linear search with case-sensitive ordinal comparison; the first match wins and
				// no match returns null.
				for(int i = 0; i < this._connectionParameters.Count; i++)
					if(((ConnectionParameter)this._connectionParameters[i]).ParameterName == parameterName)
						return (ConnectionParameter)this._connectionParameters[i];
				return null;
				
			}
			// Setting an unknown name does nothing and raises no event; use Add to append.
			set 
			{
				for(int i = 0; i < this._connectionParameters.Count; i++)
					if(((ConnectionParameter)this._connectionParameters[i]).ParameterName == parameterName)
					{
						this._connectionParameters[i] = value;
						this.RaiseOnParameterValueSet(value);
						return;
					}
			}
		}
		
		#region Events
		/// <summary>
		/// Gets raised when the value of a ConnectionParameter is setted.
		/// </summary>
		public event System.EventHandler<ParameterValueSetEventArgs> OnParameterValueSet;

		/// <summary>
		/// Shared raise helper so every change path reports the parameter that was set.
		/// </summary>
		private void RaiseOnParameterValueSet(ConnectionParameter param)
		{
			if (this.OnParameterValueSet != null)
			{
				this.OnParameterValueSet(this, new ParameterValueSetEventArgs(param));
			}
		}

		#endregion

		#region ICollection-Member
		/// <summary>
		/// Synchronisation is delegated to the inner ArrayList; access is not locked here.
		/// </summary>
		public bool IsSynchronized
		{
			get { return this._connectionParameters.IsSynchronized; }
		}

		public int Count
		{
			get { return this._connectionParameters.Count; }
		}

		public void CopyTo(Array array, int index)
		{
			this._connectionParameters.CopyTo(array, index);
		}

		public object SyncRoot
		{
			get { return this._connectionParameters.SyncRoot; }
		}

		#endregion

		#region IEnumerable-Member
		public IEnumerator GetEnumerator()
		{
			return this._connectionParameters.GetEnumerator();
		}
		#endregion

	}
}
