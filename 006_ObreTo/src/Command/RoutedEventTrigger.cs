/*
 * Lets an interactivity trigger fire on any routed event. When attached, it finds the target
 * FrameworkElement, either directly or through a Behavior's own associated object, and registers a
 * handler for RoutedEvent. Each raised event is passed to the base trigger's OnEvent so its
 * actions run.
 */
using System.Windows.Interactivity;
using System.Windows;

namespace ObreTo.Command
{
    public class RoutedEventTrigger : EventTriggerBase<DependencyObject>
    {
        private RoutedEvent _routedEvent;


        public RoutedEvent RoutedEvent
        {
            get => _routedEvent;
            set => _routedEvent = value;
        }

        public RoutedEventTrigger()
        {
        }


        protected override void OnAttached()
        {
            Behavior behavior = AssociatedObject as Behavior;
            FrameworkElement associatedElement = AssociatedObject as FrameworkElement;

            if (behavior != null)
            {
                associatedElement = ((IAttachedObject)behavior).AssociatedObject as FrameworkElement;
            }

            if (associatedElement == null)
            {
                throw new System.ArgumentException("Routed Event trigger can only be associated to framework elements");
            }

            // RoutedEvent must be set before the trigger is attached. If it is null, no handler is
            // added and the trigger never fires.
            if (RoutedEvent != null)
            {
                associatedElement.AddHandler(RoutedEvent, new RoutedEventHandler(OnRoutedEvent));
            }
        }

        private void OnRoutedEvent(object sender, RoutedEventArgs args)
        {
            base.OnEvent(args);
        }

        protected override string GetEventName() { return RoutedEvent.Name; }
    }
}
