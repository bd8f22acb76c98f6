using System;
using System.Collections;

namespace Rallerel.Herkules.SharedInterfaces.EventCollections
{
	/// <summary>
	/// ArrayList, die beim Hinzufügen, Entfernen und Ändern von Einträgen Ereignisse auslöst.
	/// </summary>
	public class EventArrayList : ArrayList
	{
		/// <summary>
		/// Each event fires before the base list changes, so a handler still sees the old contents
		/// and can throw to cancel the change.
		/// </summary>
		public event CollectionEventHandler OnValueAppending;
		public event CollectionEventHandler OnValueRemoving;
		public event CollectionEventHandler OnValueUpdateing;

		public override int Add(object value) 
		{
			// Raise the event if we have some subsribers
			if (this.OnValueAppending != null) 
				this.OnValueAppending (this, new CollectionEventArgs(value));

			// Add the sender object by calling the base class
			return base.Add (value);

		}

		public override void Remove(object obj) 
		{
			//Event Fire
			if (this.OnValueRemoving  != null) 
				this.OnValueRemoving(this, new CollectionEventArgs(obj));

			//Base Methode Aufruf; base.Remove ginge über das überschriebene RemoveAt und meldete ein zweites Mal
			int index = IndexOf(obj);
			if (index >= 0)
				base.RemoveAt(index);
		}

		/// <summary>
		/// The removed item is read before removal; an invalid index throws there, before any base
		/// call.
		/// </summary>
		public override void RemoveAt(int index) 
		{
			//Event Fire
			if (this.OnValueRemoving  != null) 
				this.OnValueRemoving(this, new CollectionEventArgs(this[index]));

			//Base Methode Aufruf
			base.RemoveAt(index);
		}

		public override object this[int index] 
		{
			get
			{
				return base[index];
			}
			set
			{
				// Handlers receive the old value at the index, not the new one being assigned.
				if(this.OnValueUpdateing != null)
					this.OnValueUpdateing(this, new CollectionEventArgs(this[index]));
				base[index] = value;
			}
		}
	}

	/// <summary>
	/// Carries the item affected by an EventArrayList change.
	/// </summary>
	public class CollectionEventArgs:EventArgs
	{
		private object _value;

		public CollectionEventArgs(object value)
		{
			this.Value = value;
		}
		public object Value
		{
			get{return this._value;}
			set{this._value = value;}
		}
	}
}
