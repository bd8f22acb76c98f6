/*
 * Generic menu collection built on the non-generic ICollection. Items are reached by position or
 * by string name, both settable, and OnContextMenuSet carries ContextMenuSetEventArgs.
 */
using System;
using System.Collections;
namespace Rallerel.Herkules.SharedInterfaces.GUI
{
	/// <summary>
	/// Summary description for IContextMenuCollection.
	/// </summary>
	public interface IContextMenuCollection<T> : ICollection
	{
		void Add(T menu);

		T this[int index]
		{
			get;
			set;
		}

		T this[string name]
		{
			get;
			set;
		}

		event EventHandler<ContextMenuSetEventArgs> OnContextMenuSet;
	}
}
