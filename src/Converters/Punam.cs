/*
 * Converts a bound DateTime to itself when it is a Punam day and to null when it isn't. The Day
 * strings of DataAccess.Punams are parsed once with the invariant culture, in the static
 * constructor, into one list for all instances. In the designer the list is left empty without
 * touching DataAccess, and Convert returns false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Data;
using NityaDarshan2.Data;
using System.Windows;
using System.Globalization;
using System.ComponentModel;

namespace NityaDarshan2.Converters
{
    class Punam : IValueConverter
    {
        private static List<DateTime> punamList;

        static Punam()
        {
            punamList = new List<DateTime>();

            if ((bool)DesignerProperties.IsInDesignModeProperty.GetMetadata(typeof(DependencyObject)).DefaultValue)
                return;

            foreach (DataBaseDataSet.PunamRow a in DataAccess.Punams)
            {
                punamList.Add(DateTime.Parse(a.Day, CultureInfo.InvariantCulture));
            }
        }

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if ((bool)DesignerProperties.IsInDesignModeProperty.GetMetadata(typeof(DependencyObject)).DefaultValue)
                return false;

            // Unboxing with (DateTime) throws for a null or non-DateTime value; the match needs
            // identical ticks.
            if (!punamList.Contains((DateTime)value))
                return null;

            return value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }
}
