using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace NityaDarshan2.Data
{
    /// <summary>
    /// Typed DataSet over the program's data file, DataBase.xml. Days are stored as text
    /// (yyyy-MM-dd) and parsed by their readers with the invariant culture.
    /// </summary>
    public class DataBaseDataSet : DataSet
    {
        public DataBaseDataSet()
        {
            DataSetName = "DataBase";
            Tables.Add(new RowTable<AmawasRow>("Amawas", b => new AmawasRow(b), "Day"));
            Tables.Add(new RowTable<PunamRow>("Punam", b => new PunamRow(b), "Day"));
            Tables.Add(new RowTable<HolidayRow>("Holiday", b => new HolidayRow(b), "Day", "Name"));
        }

        public RowTable<AmawasRow> Amawas => (RowTable<AmawasRow>)Tables["Amawas"];
        public RowTable<PunamRow> Punam => (RowTable<PunamRow>)Tables["Punam"];
        public RowTable<HolidayRow> Holiday => (RowTable<HolidayRow>)Tables["Holiday"];

        /// <summary>
        /// A table of text columns, read from attributes, whose rows are of type TRow.
        /// </summary>
        public class RowTable<TRow> : DataTable, IEnumerable<TRow> where TRow : DataRow
        {
            private readonly Func<DataRowBuilder, TRow> newRow;

            public RowTable(string name, Func<DataRowBuilder, TRow> newRow, params string[] columns) : base(name)
            {
                this.newRow = newRow;
                foreach (string column in columns)
                    Columns.Add(column, typeof(string)).ColumnMapping = MappingType.Attribute;
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => newRow(builder);

            protected override Type GetRowType() => typeof(TRow);

            public IEnumerator<TRow> GetEnumerator() => Rows.Cast<TRow>().GetEnumerator();

            IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
        }

        /// <summary>
        /// A row whose Day is the text of a date.
        /// </summary>
        public abstract class DayRow : DataRow
        {
            protected DayRow(DataRowBuilder builder) : base(builder) { }

            public string Day => (string)this["Day"];
        }

        public class AmawasRow : DayRow
        {
            internal AmawasRow(DataRowBuilder builder) : base(builder) { }
        }

        public class PunamRow : DayRow
        {
            internal PunamRow(DataRowBuilder builder) : base(builder) { }
        }

        public class HolidayRow : DayRow
        {
            internal HolidayRow(DataRowBuilder builder) : base(builder) { }

            public string Name => (string)this["Name"];
        }
    }
}
