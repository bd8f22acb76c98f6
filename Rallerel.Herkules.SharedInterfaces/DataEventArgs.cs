/*
 * Event arguments that carry one value of any type, set once in the constructor and read-only
 * after that.
 */
using System;

namespace Rallerel.Herkules.SharedInterfaces
{
	public class DataEventArgs<T> : EventArgs 
	{ 
		private T _data; 
		public DataEventArgs(T data) 
		{
			_data = data; 
		}
		public T Data 
		{
			get { return _data; } 
		} 
	} 
}
