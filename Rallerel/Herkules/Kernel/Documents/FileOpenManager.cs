/*
 * Dispatches file opens by extension. Filters are kept in registration order, and OpenFile calls
 * the handler of the first filter whose extension matches, ignoring case.
 */
using System;
using System.IO;
using System.Collections;

using Rallerel.Herkules.SharedInterfaces.Documents;

namespace Rallerel.Herkules.Kernel.Documents
{
	public class FileOpenManager : IFileOpenManager
	{
        private ArrayList filterList = null;

        public FileOpenManager()
        {
            filterList = new ArrayList();
        }
        
        #region IFileOpenManager Members

        public void OpenFile(string fileName)
        {
            // Path.GetExtension keeps the leading dot, so "a.txt" gives ".txt". The comparison
            // ignores case.
            string extension = Path.GetExtension(fileName);
            foreach(FileOpenFilterSettings filter in this.FilterList)
            {
                // Filter extensions must include the dot. With duplicate extensions only the first
                // registered handler runs, and a file with no matching filter is ignored without
                // an error.
                if(string.Compare(filter.Extension, extension, true) == 0)
                {
                    filter.EventHandler(this, new FileOpenEventArgs(fileName));
                    return;
                }
            }
        }

        public FileOpenFilterSettings[] FilterList
        {
            get
            {
                // Each read builds a new array, so changing the returned array doesn't change the
                // registered filters.
                return (FileOpenFilterSettings[])filterList.ToArray(typeof(FileOpenFilterSettings));
            }
        }

        public void RegisterFileOpenFilter(FileOpenFilterSettings filter)
        {
            this.filterList.Add(filter);
        }

        #endregion
    }
}
