/*
 * Converts a bool binding value to its negation, for one-way bindings only.
 */
using System;
using System.Windows.Data;

namespace RaldaDor.CloudViewerUI.Converters
{
    public class InverseBooleanConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Only bool targets are accepted. The value must also unbox to bool, so a null or
            // non-bool value makes the cast throw.
            if (targetType != typeof(bool))
                throw new InvalidOperationException();
            return !(bool)value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
