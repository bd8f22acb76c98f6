// Stand-in for RedGate SQL Compare (commercial, not served), which the kernel's database
// installer uses to bring a database to the schema of its snapshot file. Plain: the "snapshot"
// is the schema as a SQL script (HerkulesSys.snp); comparing yields that script as the one
// difference, and the block executor runs its batches (split at "GO") on the database.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.Text.RegularExpressions;

namespace RedGate.SQLCompare.Engine
{
    /// <summary>
    /// Options, ObjectType and DifferenceType have no members here, and no method reads an options
    /// value. In SQL Compare these enums carry the flags and kinds that steer comparison and
    /// scripting.
    /// </summary>
    public enum Options : long { }

    public enum ObjectType { }

    public enum DifferenceType { }

    public class ConnectionProperties
    {
        public ConnectionProperties(string serverName, string databaseName)
        {
            ServerName = serverName;
            DatabaseName = databaseName;
        }

        public ConnectionProperties(string serverName, string databaseName, string userName, string password)
            : this(serverName, databaseName)
        {
            UserName = userName;
            Password = password;
        }

        public string ServerName { get; private set; }
        public string DatabaseName { get; private set; }
        public string UserName { get; private set; }
        public string Password { get; private set; }
    }

    public class Database : IDisposable
    {
        internal string Script = "";

        public void LoadFromDisk(string fileName)
        {
            Script = File.ReadAllText(fileName);
        }

        /// <summary>
        /// Register reads nothing from the server, so a registered database keeps an empty Script.
        /// In SQL Compare, Register loads the live schema for comparison.
        /// </summary>
        public void Register(ConnectionProperties connection, Options options)
        {
        }

        /// <summary>The schema script of the other database as the one difference.</summary>
        public Differences CompareWith(Database other, Options options)
        {
            Differences differences = new Differences();
            differences.Add(new Difference(other.Script));
            return differences;
        }

        public void Dispose()
        {
        }
    }

    public class Difference
    {
        internal Difference(string script)
        {
            Script = script;
        }

        internal string Script { get; private set; }
        public ObjectType DatabaseObjectType { get; set; }
        public DifferenceType Type { get; set; }
        public bool Selected { get; set; }
    }

    public class Differences : List<Difference>
    {
    }

    public class Message
    {
        private readonly string text;

        internal Message(string text)
        {
            this.text = text;
        }

        public override string ToString()
        {
            return text;
        }
    }

    public class Work
    {
        public Work()
        {
            Messages = new List<Message>();
            Warnings = new List<Message>();
        }

        public List<Message> Messages { get; private set; }
        public List<Message> Warnings { get; private set; }
        public RedGate.SQL.Shared.ExecutionBlock ExecutionBlock { get; private set; }

        /// <summary>The script of the selected differences.</summary>
        public void BuildFromDifferences(Differences differences, Options options, bool runOnTwoDatabases)
        {
            List<string> scripts = new List<string>();
            foreach (Difference difference in differences)
                if (difference.Selected)
                    scripts.Add(difference.Script);
            ExecutionBlock = new RedGate.SQL.Shared.ExecutionBlock(string.Join("\nGO\n", scripts.ToArray()));
            Messages.Add(new Message(scripts.Count + " Unterschied(e) werden angewendet"));
        }
    }
}

namespace RedGate.SQL.Shared
{
    public class ExecutionBlock : IDisposable
    {
        internal ExecutionBlock(string script)
        {
            Script = script;
        }

        internal string Script { get; private set; }

        public void Dispose()
        {
        }
    }

    public class BlockExecutor
    {
        /// <summary>Runs the batches of the block on the database.</summary>
        public void ExecuteBlock(ExecutionBlock block, string serverName, string databaseName, bool integratedSecurity, string userName, string password)
        {
            SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder();
            builder.DataSource = serverName;
            builder.InitialCatalog = databaseName;
            builder.IntegratedSecurity = integratedSecurity;
            if (!integratedSecurity)
            {
                builder.UserID = userName;
                builder.Password = password;
            }
            using (SqlConnection connection = new SqlConnection(builder.ConnectionString))
            {
                connection.Open();
                foreach (string batch in Regex.Split(block.Script, @"^\s*GO\s*$", RegexOptions.Multiline | RegexOptions.IgnoreCase))
                    if (batch.Trim().Length > 0)
                        new SqlCommand(batch, connection).ExecuteNonQuery();
            }
        }
    }
}
