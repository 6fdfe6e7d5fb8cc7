/*
 * Names three kinds of value: NoNumeric, plus Integer and Double, numbered 0 to 2.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using System.Dynamic;

namespace ObreTo.Control
{
    public enum ValueTypes
    {
        NoNumeric,
        Integer,
        Double
    }
}
