/*
 * Two-state enumeration, where Preventivo is 0 and FoglioDiLavoro is 1.
 */
using System.Windows;
using System.Windows.Controls;
using ObreTo.ViewModel;
using ObreTo.Utilities;

namespace ObreTo.View
{
    public enum UCPFLState
    {
        Preventivo,
        FoglioDiLavoro
    };
}
