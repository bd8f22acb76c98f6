/*
 * Groups the permission entries for a single object, identified by a Guid, in a Hashtable created
 * by the constructor.
 */
using System;
using System.Collections;

namespace Rallerel.Herkules.Kernel.Permissions
{
	public class ObjectPermissionCollection
	{
		private Guid _collectionObjectId;
		private Hashtable _collection;

		public ObjectPermissionCollection(Guid collectionObjectId)
		{
			CollectionObjectId = collectionObjectId;
			Collection = new Hashtable();
		}

		public Guid CollectionObjectId
		{
			get
			{
				return this._collectionObjectId;
			}
			set
			{
				this._collectionObjectId = value;
			}
		}

		public Hashtable Collection
		{
			get
			{
				return this._collection;
			}
			// The setter is private, so callers can't swap the table, but they can still add or
			// remove entries through the getter.
			private set
			{
				this._collection = value;
			}
		}
	}
}
