/*
 * Two-state enumeration, where BollaReso is 0 and DDT is 1.
 */
using ObreTo.Utilities;
using ObreTo.ViewModel;
using System.Windows;
using System.Windows.Controls;

namespace ObreTo.View
{
    public enum UCDDTState
    {
        BollaReso,
        DDT
    };
}
