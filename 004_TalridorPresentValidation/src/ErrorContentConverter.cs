/*
 * Turns a Validation.Errors collection into the content of its first error, so an element can show
 * one message at a time. The conversion is one-way, and ConvertBack throws.
 */
using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Windows.Controls;
using System.Windows.Data;

namespace Talridor.Present.Validation
{
    public class ErrorContentConverter : IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Any value that is not this collection type, null included, falls into the
            // empty-string branch, as does an empty collection.
            var errors = value as ReadOnlyObservableCollection<ValidationError>;

            if (errors == null)
            {
                return "";
            }
            else if (errors.Count > 0)
            {
                return errors[0].ErrorContent;
            }
            else
            {
                return "";
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        #endregion
    }
}
