/*
 * Checks that DataAccess exposes punam and amawas rows whose Day strings parse as dates, and that
 * UpdateHolidayList rebuilds the shared HolidayDict for one asked month and year.
 */
using System;
using System.Globalization;
using System.Linq;
using NityaDarshan2.Data;
using Xunit;

namespace NityaDarshan2.Tests
{
    public class DataAccessTests
    {
        [Fact]
        public void PunamAndAmawasRowsLoadAndParse()
        {
            // Invariant culture keeps the parse independent of the machine's locale settings.
            var punams = DataAccess.Punams.Select(p => DateTime.Parse(p.Day, CultureInfo.InvariantCulture)).ToList();
            var amawas = DataAccess.Amawas.Select(a => DateTime.Parse(a.Day, CultureInfo.InvariantCulture)).ToList();

            Assert.Contains(new DateTime(2027, 7, 18), punams);
            Assert.Contains(new DateTime(2027, 10, 29), amawas);
            // No date may appear in both lists.
            Assert.Empty(punams.Intersect(amawas));
        }

        [Fact]
        public void UpdateHolidayListSwitchesToTheAskedMonth()
        {
            DataAccess.UpdateHolidayList(12, 2026);
            Assert.True(DataAccess.HolidayDict.ContainsKey(new DateTime(2026, 12, 23)));

            // December 2026 keys must be gone after this call, which shows HolidayDict is replaced
            // rather than merged.
            DataAccess.UpdateHolidayList(10, 2027);
            Assert.Equal("Ashvin Amawas (Diwali)", DataAccess.HolidayDict[new DateTime(2027, 10, 29)]);
            Assert.False(DataAccess.HolidayDict.ContainsKey(new DateTime(2026, 12, 23)));
            Assert.False(DataAccess.HolidayDict.ContainsKey(new DateTime(2027, 10, 28)));
        }
    }
}
