// Stand-in for SQLDMO (a COM library of SQL Server, not on these machines), which the kernel's
// database installer uses only to list the SQL Servers of the network. Plain: no server is found.
using System.Collections;
using System.Collections.Generic;

namespace SQLDMO
{
    public interface Application
    {
        NameList ListAvailableSQLServers();
    }

    public class ApplicationClass : Application
    {
        public NameList ListAvailableSQLServers()
        {
            return new NameList();
        }
    }

    public class NameList : IEnumerable
    {
        private readonly List<string> names = new List<string>();

        public IEnumerator GetEnumerator()
        {
            return names.GetEnumerator();
        }
    }
}
