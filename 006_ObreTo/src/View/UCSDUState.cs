/*
 * Three-state enumeration, where SalvaDati is 0, ImportaDati is 1 and AutoSalvaDati is 2.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using ObreTo.ViewModel;
using System.Windows.Threading;

namespace ObreTo.View
{
    public enum UCSDUState
    {
        SalvaDati,
        ImportaDati,
        AutoSalvaDati
    }
}
