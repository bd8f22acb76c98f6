/*
 * Typed container for option definitions keyed by OptionId: each row carries a Title, a
 * DefaultValue string, a DataTypeName string and a CategorieId, and FindByOptionId looks a
 * definition up by its key.
 */
using System;
using System.Data;

namespace Rallerel.Herkules.Dal.IHerkulesSys.DataSets
{
    /// <summary>
    /// Typisiertes DataSet mit der Tabelle Options.
    /// </summary>
    public class DataSetOptions : DataSet
    {
        public DataSetOptions()
        {
            DataSetName = "DataSetOptions";
            Tables.Add(new OptionsDataTable());
        }

        public OptionsDataTable Options
        {
            get { return (OptionsDataTable)Tables["Options"]; }
        }

        public class OptionsDataTable : TypedTable<OptionsRow>
        {
            public OptionsDataTable()
                : base("Options", new string[] { "OptionId" }, "OptionId", typeof(Guid), "Title", typeof(string), "DefaultValue", typeof(string), "DataTypeName", typeof(string), "CategorieId", typeof(Guid), "UpdateDatum", typeof(DateTime))
            {
            }

            public OptionsRow FindByOptionId(Guid optionId)
            {
                // Goes through Rows.Find on the single-column primary key; an unknown OptionId
                // yields null.
                return FindByKey(optionId);
            }
        }

        public class OptionsRow : TypedRow
        {
            internal OptionsRow(DataRowBuilder rb) : base(rb) { }

            public Guid CategorieId
            {
                // Throws StrongTypingException for an option whose CategorieId is DBNull, because
                // Guid has no null to return.
                get { return Get<Guid>("CategorieId"); }
            }

            public string DataTypeName
            {
                get { return Get<string>("DataTypeName"); }
            }

            /// <summary>
            /// DefaultValue is stored as text, like DataValue in the link tables.
            /// </summary>
            public string DefaultValue
            {
                get { return Get<string>("DefaultValue"); }
            }

            public string Title
            {
                get { return Get<string>("Title"); }
            }
        }
    }
}
