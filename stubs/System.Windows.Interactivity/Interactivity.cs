// Stand-in for Blend's System.Windows.Interactivity: the trigger/behavior base types ObreTo derives from.
using System;
using System.Collections.Generic;

namespace System.Windows.Interactivity
{
    public interface IAttachedObject
    {
        DependencyObject AssociatedObject { get; }
        void Attach(DependencyObject dependencyObject);
    }

    /// <summary>Behavior attached to an element.</summary>
    public abstract class Behavior : DependencyObject, IAttachedObject
    {
        public DependencyObject AssociatedObject { get; private set; }

        public void Attach(DependencyObject dependencyObject)
        {
            AssociatedObject = dependencyObject;
            OnAttached();
        }

        protected virtual void OnAttached()
        {
        }
    }

    /// <summary>Trigger that runs its actions when the event named by GetEventName is raised.</summary>
    public abstract class EventTriggerBase<T> : DependencyObject, IAttachedObject where T : DependencyObject
    {
        private readonly List<Action<object>> actions = new List<Action<object>>();

        public T AssociatedObject { get; private set; }

        DependencyObject IAttachedObject.AssociatedObject
        {
            get { return AssociatedObject; }
        }

        public IList<Action<object>> Actions
        {
            get { return actions; }
        }

        /// <summary>
        /// Unlike the real trigger, this does not subscribe to the event named by GetEventName, so
        /// a derived class must call OnEvent itself.
        /// </summary>
        public void Attach(DependencyObject dependencyObject)
        {
            AssociatedObject = (T)dependencyObject;
            OnAttached();
        }

        protected virtual void OnAttached()
        {
        }

        protected abstract string GetEventName();

        protected void OnEvent(EventArgs eventArgs)
        {
            foreach (Action<object> a in actions)
                a(eventArgs);
        }
    }
}
