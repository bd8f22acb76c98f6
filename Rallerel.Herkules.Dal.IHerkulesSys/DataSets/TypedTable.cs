/*
 * Shared base for the typed tables and rows: TypedTable builds the columns and the primary key
 * from its constructor arguments and makes the DataTable create TRow instances, while TypedRow
 * reads a column as a given type and rejects DBNull.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Reflection;

namespace Rallerel.Herkules.Dal.IHerkulesSys.DataSets
{
    /// <summary>
    /// Basis der typisierten Tabellen: Spalten, Primaerschluessel und Zeilen des Zeilentyps.
    /// </summary>
    public abstract class TypedTable<TRow> : DataTable, IEnumerable<TRow> where TRow : DataRow
    {
        /// <summary>
        /// For example, ("Id", typeof(Guid), "Title", typeof(string)) yields two columns; an odd
        /// count throws IndexOutOfRangeException when it reads the missing type.
        /// </summary>
        protected TypedTable(string tableName, string[] keyColumns, params object[] columns) : base(tableName)
        {
            // columns: abwechselnd Spaltenname und Typ
            for (int i = 0; i < columns.Length; i += 2)
                Columns.Add((string)columns[i], (Type)columns[i + 1]);
            DataColumn[] key = new DataColumn[keyColumns.Length];
            for (int i = 0; i < keyColumns.Length; i++)
                key[i] = Columns[keyColumns[i]];
            // Setting PrimaryKey makes the key columns non-nullable, and a single key column also
            // unique, which Rows.Find and Rows.Add rely on.
            PrimaryKey = key;
        }

        public TRow this[int index]
        {
            get { return (TRow)Rows[index]; }
        }

        public int Count
        {
            get { return Rows.Count; }
        }

        protected TRow FindByKey(params object[] key)
        {
            // The values must follow PrimaryKey order; a miss returns null.
            return (TRow)Rows.Find(key);
        }

        protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
        {
            // NonPublic lets reflection reach the internal row constructors that take a
            // DataRowBuilder; a TRow without such a constructor fails here.
            return (DataRow)Activator.CreateInstance(typeof(TRow), BindingFlags.Instance | BindingFlags.NonPublic, null, new object[] { builder }, null);
        }

        protected override Type GetRowType()
        {
            return typeof(TRow);
        }

        public IEnumerator<TRow> GetEnumerator()
        {
            foreach (DataRow row in Rows)
                yield return (TRow)row;
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    /// <summary>
    /// Basis der typisierten Zeilen: ein DBNull-Wert wirft beim typisierten Lesen eine StrongTypingException.
    /// </summary>
    public abstract class TypedRow : DataRow
    {
        protected TypedRow(DataRowBuilder rb) : base(rb) { }

        protected T Get<T>(string column)
        {
            object value = this[column];
            if (value == DBNull.Value)
                throw new StrongTypingException("Der Wert für Spalte " + column + " in Tabelle " + Table.TableName + " ist DBNull.", null);
            // This is an unboxing cast, so the stored type must match T exactly: Get<int> on a
            // Guid column throws InvalidCastException.
            return (T)value;
        }
    }
}
