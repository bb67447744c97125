/*
 * Converts a bound DateTime to itself when it is one of the Amawas days and to null when it isn't.
 * The static constructor parses every Day string from DataAccess.Amawas once, with the invariant
 * culture, into a list shared by all instances. In design mode the list stays empty, DataAccess is
 * never read, and Convert returns false.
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
    class Amawas : IValueConverter
    {
        private static List<DateTime> AmawasList;

        static Amawas()
        {
            AmawasList = new List<DateTime>();

            if ((bool)DesignerProperties.IsInDesignModeProperty.GetMetadata(typeof(DependencyObject)).DefaultValue)
                return;

            foreach (DataBaseDataSet.AmawasRow a in DataAccess.Amawas)
            {
                AmawasList.Add(DateTime.Parse(a.Day, CultureInfo.InvariantCulture));
            }
        }

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if ((bool)DesignerProperties.IsInDesignModeProperty.GetMetadata(typeof(DependencyObject)).DefaultValue)
                return false;

            // Contains compares full DateTime values, so a date matches only if its time of day
            // equals that of the parsed entry.
            if (!AmawasList.Contains((DateTime)value))
                return null;

            return value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }
}
