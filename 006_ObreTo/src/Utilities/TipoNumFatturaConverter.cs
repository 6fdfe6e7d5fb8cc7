using System;
using System.Windows.Data;
using Mivora.Common.CommonObject;

namespace ObreTo.Utilities
{
    /// <summary>
    /// Casella di una numerazione della fattura (il parametro: nome di TipoNumFattura): spuntata quando è quella scelta,
    /// spuntarla la sceglie
    /// </summary>
    public class TipoNumFatturaConverter : IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return value is TipoNumFattura && (TipoNumFattura)value == (TipoNumFattura)Enum.Parse(typeof(TipoNumFattura), parameter.ToString());
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (true.Equals(value))
                return Enum.Parse(typeof(TipoNumFattura), parameter.ToString());
            return Binding.DoNothing;
        }

        #endregion
    }
}
