/*
 * Tracks which bound properties currently have binding validation errors by listening for the
 * routed Validation.Error event on a container element. The container is the Container value or,
 * if that is unset, the notifier's Parent, and errors raised by descendants bubble up to it. Each
 * Added error appends the binding's path string to PropertiesWithBrokenBindings, and each removal
 * deletes one matching entry, so the list follows the broken bindings beneath the container.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace Talridor.Present.Validation
{
    public class BrokenBindingNotifier : FrameworkElement
    {
        public static readonly DependencyProperty PropertiesWithBrokenBindingsProperty =
            DependencyProperty.RegisterAttached("PropertiesWithBrokenBindings", typeof(List<string>), typeof(BrokenBindingNotifier));

        public static readonly DependencyProperty ContainerProperty =
            DependencyProperty.RegisterAttached("Container", typeof(IInputElement), typeof(BrokenBindingNotifier));

        public BrokenBindingNotifier()
        {
            PropertiesWithBrokenBindings = new List<string>();

            var handler = new RoutedEventHandler(OnError);

            // The handler is attached at Initialized and then detached and re-attached at Loaded,
            // so a reload never leaves it subscribed twice; Unloaded detaches it.
            Initialized += (sender, e) => 
                GetContainer().AddHandler(System.Windows.Controls.Validation.ErrorEvent, handler);

            Loaded += (sender, e) =>
            {
                GetContainer().RemoveHandler(System.Windows.Controls.Validation.ErrorEvent, handler);
                GetContainer().AddHandler(System.Windows.Controls.Validation.ErrorEvent, handler);
            };

            Unloaded += (sender, e) => 
                GetContainer().RemoveHandler(System.Windows.Controls.Validation.ErrorEvent, handler);
        }

        public List<string> PropertiesWithBrokenBindings
        {
            get { return (List<string>)GetValue(PropertiesWithBrokenBindingsProperty); }
            set { SetValue(PropertiesWithBrokenBindingsProperty, value); }
        }

        public IInputElement Container
        {
            get { return (IInputElement)GetValue(ContainerProperty); }
            set { SetValue(ContainerProperty, value); }
        }

        private IInputElement GetContainer()
        {
            // Falls back to Parent and stores it in Container, so later calls reuse the same
            // element; a parent that is not an IInputElement throws.
            if (Container == null)
            {
                Container = Parent as IInputElement;
            }

            if (Container == null)
            {
                throw new InvalidOperationException("Parent must be a UIElement");
            }

            return Container;
        }

        private void OnError(object sender, RoutedEventArgs e)
        {
            var args = (ValidationErrorEventArgs)e;
            
            // A path that errors twice is stored twice, and one removal deletes only its first
            // occurrence.
            if(args.Action == ValidationErrorEventAction.Added)
            {
                PropertiesWithBrokenBindings.Add(GetPropertyPath(args));
            }
            else
            {
                PropertiesWithBrokenBindings.Remove(GetPropertyPath(args));
            }
        }

        private string GetPropertyPath(ValidationErrorEventArgs args)
        {
            var expression = (BindingExpression) args.Error.BindingInError;
            return expression.ParentBinding.Path.Path;
        }
    }
}
