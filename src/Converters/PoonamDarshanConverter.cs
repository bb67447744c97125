/*
 * Maps any bound value to Visible when its upper-cased text contains "PUNAM DARASHAN", and to
 * Hidden otherwise, so the element keeps its layout space.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media.Animation;

namespace NityaDarshan2.Converters
{
    public class PoonamDarshanConverter : IValueConverter 
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // ToString is called on the value itself, so a null value throws
            // NullReferenceException.
            if (value.ToString().ToUpper().Contains("PUNAM DARASHAN"))
                return Visibility.Visible;

            return Visibility.Hidden;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }
}
