// Stand-in for the Extended WPF Toolkit BusyIndicator (WPFToolkit.Extended): shows its content, greyed and
// with a wait cursor while IsBusy is true.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Microsoft.Windows.Controls
{
    public class BusyIndicator : ContentControl
    {
        public static readonly DependencyProperty IsBusyProperty = DependencyProperty.Register(
            "IsBusy", typeof(bool), typeof(BusyIndicator), new PropertyMetadata(false, OnIsBusyChanged));

        public bool IsBusy
        {
            get { return (bool)GetValue(IsBusyProperty); }
            set { SetValue(IsBusyProperty, value); }
        }

        private static void OnIsBusyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            BusyIndicator bi = (BusyIndicator)d;
            bool busy = (bool)e.NewValue;
            bi.Cursor = busy ? Cursors.Wait : null;
            bi.IsHitTestVisible = !busy;
            bi.Opacity = busy ? 0.6 : 1.0;
        }
    }
}
