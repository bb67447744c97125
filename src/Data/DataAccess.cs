using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace NityaDarshan2.Data
{
    /// <summary>
    /// Reads the program's data file (DataBase.xml, in the working directory) once per process.
    /// </summary>
    public static class DataAccess
    {
        private static readonly DataBaseDataSet data = new DataBaseDataSet();

        static DataAccess()
        {
            data.ReadXml("DataBase.xml");
            UpdateHolidayList(DateTime.Today.Month, DateTime.Today.Year);
        }

        /// <summary>
        /// A date → the name of that day's observance, for the month last asked for (at first, the
        /// current month).
        /// </summary>
        public static Dictionary<DateTime, string> HolidayDict { get; } = new Dictionary<DateTime, string>();

        public static DataBaseDataSet.RowTable<DataBaseDataSet.AmawasRow> Amawas => data.Amawas;

        public static DataBaseDataSet.RowTable<DataBaseDataSet.PunamRow> Punams => data.Punam;

        /// <summary>
        /// Replaces HolidayDict's entries with those of the given month.
        /// </summary>
        public static void UpdateHolidayList(int month, int year)
        {
            HolidayDict.Clear();
            foreach (var holiday in data.Holiday)
            {
                DateTime day = DateTime.Parse(holiday.Day, CultureInfo.InvariantCulture);
                if (day.Month == month && day.Year == year)
                    HolidayDict.Add(day, holiday.Name);
            }
        }
    }
}
