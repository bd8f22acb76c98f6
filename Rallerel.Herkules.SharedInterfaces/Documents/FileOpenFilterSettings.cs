/*
 * Groups a filter string, a file extension and an EventHandler<FileOpenEventArgs> so the three can
 * be passed around as one object. All three values come from the constructor and stay writable;
 * nothing here checks them or combines them.
 */
using System;

namespace Rallerel.Herkules.SharedInterfaces.Documents
{
	

	/// <summary>
	/// Summary description for FileOpenFilterSettings.
	/// </summary>
	public class FileOpenFilterSettings
	{		
		public FileOpenFilterSettings(string filter,string extension,EventHandler<FileOpenEventArgs> eventHandler)
		{
			_filter=filter;
			_extension=extension;
			_eventHandler=eventHandler;
		}

		private string _extension;

		public string Extension
		{
			get
			{
				return _extension;
			}
			set
			{
				_extension=value;
			}
		}

		private string _filter;

		public string Filter
		{
			get
			{
				return _filter;
			}
			set
			{
				_filter=value;
			}
		}

		private EventHandler<FileOpenEventArgs> _eventHandler;

		public EventHandler<FileOpenEventArgs> EventHandler
		{
			get
			{
				return _eventHandler;
			}
			set
			{
				_eventHandler=value;
			}
		}


	}
}
