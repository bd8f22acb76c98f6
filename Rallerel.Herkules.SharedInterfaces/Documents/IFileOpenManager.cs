/*
 * Contract for opening a file by name, and for registering file open filter settings and reading
 * back the registered list.
 */
using System.Windows.Forms;

namespace Rallerel.Herkules.SharedInterfaces.Documents 
{
	/// <summary>
	/// Summary description for IFileOpenManager.
	/// </summary>
	public interface IFileOpenManager
	{
		void OpenFile(string fileName);
		FileOpenFilterSettings[] FilterList
		{
			get;
		}
		void RegisterFileOpenFilter(FileOpenFilterSettings filter);
	}
}
