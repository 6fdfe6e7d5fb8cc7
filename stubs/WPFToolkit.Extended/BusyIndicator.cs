// Stand-in for the Extended WPF Toolkit BusyIndicator (WPFToolkit.Extended): shows its content and, while IsBusy is
// true, greys it out (no input, wait cursor) and shows BusyContent over it.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace Microsoft.Windows.Controls
{
    public class BusyIndicator : ContentControl
    {
        public static readonly DependencyProperty IsBusyProperty = DependencyProperty.Register(
            "IsBusy", typeof(bool), typeof(BusyIndicator), new PropertyMetadata(false));

        /// <summary>
        /// The default is null here, so the box is empty unless this is set. The real control
        /// defaults to a "Please wait..." text.
        /// </summary>
        public static readonly DependencyProperty BusyContentProperty = DependencyProperty.Register(
            "BusyContent", typeof(object), typeof(BusyIndicator), new PropertyMetadata(null));

        public BusyIndicator()
        {
            Template = CreateTemplate();
        }

        public bool IsBusy
        {
            get { return (bool)GetValue(IsBusyProperty); }
            set { SetValue(IsBusyProperty, value); }
        }

        public object BusyContent
        {
            get { return GetValue(BusyContentProperty); }
            set { SetValue(BusyContentProperty, value); }
        }

        /// <summary>The content, and over it a box with BusyContent, shown while busy.</summary>
        private static ControlTemplate CreateTemplate()
        {
            var busyContent = new FrameworkElementFactory(typeof(ContentPresenter));
            busyContent.SetValue(ContentPresenter.ContentProperty, new TemplateBindingExtension(BusyContentProperty));
            var box = new FrameworkElementFactory(typeof(Border), "busy");
            box.SetValue(Border.BackgroundProperty, Brushes.White);
            box.SetValue(Border.BorderBrushProperty, Brushes.Gray);
            box.SetValue(Border.BorderThicknessProperty, new Thickness(1));
            box.SetValue(Border.PaddingProperty, new Thickness(10));
            box.SetValue(FrameworkElement.HorizontalAlignmentProperty, HorizontalAlignment.Center);
            box.SetValue(FrameworkElement.VerticalAlignmentProperty, VerticalAlignment.Center);
            box.SetValue(UIElement.VisibilityProperty, Visibility.Collapsed);
            box.AppendChild(busyContent);
            var root = new FrameworkElementFactory(typeof(Grid));
            root.AppendChild(new FrameworkElementFactory(typeof(ContentPresenter), "content"));
            root.AppendChild(box);

            // The trigger acts as soon as IsBusy becomes true. The real control waits for
            // DisplayAfter, a tenth of a second by default, and also shows a progress bar.
            var busy = new Trigger { Property = IsBusyProperty, Value = true };
            busy.Setters.Add(new Setter(UIElement.OpacityProperty, 0.6, "content"));
            busy.Setters.Add(new Setter(UIElement.IsHitTestVisibleProperty, false, "content"));
            busy.Setters.Add(new Setter(FrameworkElement.CursorProperty, Cursors.Wait, "content"));
            busy.Setters.Add(new Setter(UIElement.VisibilityProperty, Visibility.Visible, "busy"));
            var template = new ControlTemplate(typeof(BusyIndicator)) { VisualTree = root };
            template.Triggers.Add(busy);
            return template;
        }
    }
}
