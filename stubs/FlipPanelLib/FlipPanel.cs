// Stand-in for FlipPanelLib's FlipPanel: shows FrontContent, or BackContent while IsFlipped is true.
using System.Windows;
using System.Windows.Controls;

namespace FlipPanelLib
{
    public class FlipPanel : ContentControl
    {
        public static readonly DependencyProperty FrontContentProperty = DependencyProperty.Register(
            "FrontContent", typeof(object), typeof(FlipPanel), new PropertyMetadata(null, OnSideChanged));

        public static readonly DependencyProperty BackContentProperty = DependencyProperty.Register(
            "BackContent", typeof(object), typeof(FlipPanel), new PropertyMetadata(null, OnSideChanged));

        public static readonly DependencyProperty IsFlippedProperty = DependencyProperty.Register(
            "IsFlipped", typeof(bool), typeof(FlipPanel), new PropertyMetadata(false, OnSideChanged));

        public object FrontContent
        {
            get { return GetValue(FrontContentProperty); }
            set { SetValue(FrontContentProperty, value); }
        }

        public object BackContent
        {
            get { return GetValue(BackContentProperty); }
            set { SetValue(BackContentProperty, value); }
        }

        public bool IsFlipped
        {
            get { return (bool)GetValue(IsFlippedProperty); }
            set { SetValue(IsFlippedProperty, value); }
        }

        private static void OnSideChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            FlipPanel fp = (FlipPanel)d;
            // Swaps the side at once; FlipPanelLib's own panel flips through animated visual
            // states.
            fp.Content = fp.IsFlipped ? fp.BackContent : fp.FrontContent;
        }
    }
}
