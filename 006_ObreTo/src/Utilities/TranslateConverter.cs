/*
 * A binding converter that shows a bound value's text as a key translated by LocRM.GetString,
 * giving an empty string for null; ConvertBack returns the value unchanged, with null turned into
 * an empty string.
 */
using System;
using System.Windows.Data;

namespace ObreTo.Utilities
{
    public class TranslateConverter : IValueConverter
    {



        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value == null)
                return string.Empty;
            return LocRM.GetString(value.ToString());
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value == null)
                return string.Empty;

            return value;
        }

        #endregion
    }
}
