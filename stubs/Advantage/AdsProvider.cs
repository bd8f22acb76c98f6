// Stand-in for the Advantage Database Server .NET provider (not served by any registry): the
// members that the VM2000 module calls. AdsDataAdapter.Fill reads the dBase (.DBF) table named in
// the command's "SELECT * FROM table" from the folder given as "data source=" in the connection
// string, every field as text.
using System;
using System.Data;
using System.IO;
using System.Text;

namespace Advantage.Data.Provider
{
    public class AdsConnection : IDisposable
    {
        public AdsConnection(string connectionString)
        {
            ConnectionString = connectionString;
        }

        public string ConnectionString { get; private set; }

        public ConnectionState State { get; private set; }

        /// <summary>The folder of the tables ("data source=").</summary>
        internal string DataSource
        {
            get
            {
                foreach (string part in ConnectionString.Split(';'))
                {
                    string[] pair = part.Split(new[] { '=' }, 2);
                    if (pair.Length == 2 && pair[0].Trim().Equals("data source", StringComparison.OrdinalIgnoreCase))
                        return pair[1].Trim();
                }
                return "";
            }
        }

        public void Open()
        {
            // Open only checks that the folder exists and then sets State. The real provider
            // connects to the Advantage server or the local engine here.
            if (!Directory.Exists(DataSource))
                throw new InvalidOperationException("Datenquelle nicht gefunden: " + DataSource);
            State = ConnectionState.Open;
        }

        public void Close()
        {
            State = ConnectionState.Closed;
        }

        public void Dispose()
        {
            Close();
        }
    }

    public class AdsCommand
    {
        public AdsCommand(string commandText, AdsConnection connection)
        {
            CommandText = commandText;
            Connection = connection;
        }

        public string CommandText { get; private set; }

        public AdsConnection Connection { get; private set; }

        /// <summary>The table of "SELECT * FROM table".</summary>
        internal string TableName
        {
            get
            {
                const string from = " FROM ";
                int index = CommandText.ToUpperInvariant().IndexOf(from);
                // Only "SELECT * FROM table" is understood, and any other command text throws
                // NotSupportedException. The real provider hands the SQL to the database engine.
                if (!CommandText.TrimStart().StartsWith("SELECT *", StringComparison.OrdinalIgnoreCase) || index < 0)
                    throw new NotSupportedException(CommandText);
                return CommandText.Substring(index + from.Length).Trim();
            }
        }
    }

    public class AdsDataAdapter
    {
        public AdsDataAdapter(AdsCommand selectCommand)
        {
            SelectCommand = selectCommand;
        }

        public AdsCommand SelectCommand { get; private set; }

        public int Fill(DataSet dataSet, string srcTable)
        {
            // A closed connection throws here, whereas ADO.NET data adapters open a closed
            // connection themselves for Fill and close it again afterwards.
            if (SelectCommand.Connection.State != ConnectionState.Open)
                throw new InvalidOperationException("Die Verbindung ist nicht geöffnet.");
            string file = Path.Combine(SelectCommand.Connection.DataSource, SelectCommand.TableName + ".DBF");
            DataTable table = dataSet.Tables.Contains(srcTable) ? dataSet.Tables[srcTable] : dataSet.Tables.Add(srcTable);
            byte[] data = File.ReadAllBytes(file);
            int records = BitConverter.ToInt32(data, 4);
            int headerLength = BitConverter.ToInt16(data, 8);
            int recordLength = BitConverter.ToInt16(data, 10);
            Encoding encoding = Encoding.GetEncoding(437);

            int fields = 0;
            int[] lengths = new int[(headerLength - 32) / 32];
            for (int offset = 32; offset + 32 <= headerLength && data[offset] != 0x0D; offset += 32, fields++)
            {
                string name = encoding.GetString(data, offset, 11).TrimEnd('\0', ' ');
                lengths[fields] = data[offset + 16];
                if (!table.Columns.Contains(name))
                    table.Columns.Add(name, typeof(string));
            }

            int count = 0;
            for (int r = 0; r < records; r++)
            {
                int offset = headerLength + r * recordLength;
                if (data[offset] == (byte)'*')
                    continue;
                offset++;
                DataRow row = table.NewRow();
                for (int f = 0; f < fields; f++)
                {
                    row[f] = encoding.GetString(data, offset, lengths[f]).Trim();
                    offset += lengths[f];
                }
                table.Rows.Add(row);
                count++;
            }
            return count;
        }
    }
}
