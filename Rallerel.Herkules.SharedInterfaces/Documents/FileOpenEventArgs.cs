/*
 * Event data that carries one file name, set by the constructor and still writable through
 * FileName afterwards.
 */
using System;

namespace Rallerel.Herkules.SharedInterfaces.Documents
{
	/// <summary>
	/// Summary description for FileOpenEventArgs.
	/// </summary>
	public class FileOpenEventArgs:EventArgs
	{
		public FileOpenEventArgs(string fileName)
		{
			FileName=fileName;
		}

		private string _fileName;

		public string FileName
		{
			get
			{
				return _fileName;
			}
			set
			{
				_fileName=value;
			}
		}


	}
}
