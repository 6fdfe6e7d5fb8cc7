using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace ObreTo.Command
{
    /// <summary>
    /// Gestori di evento tenuti per riferimento debole, così il comando non trattiene in memoria chi lo osserva
    /// </summary>
    internal static class WeakEventHandlerManager
    {
        public static void AddWeakReferenceHandler(ref List<WeakReference> handlers, EventHandler handler, int defaultListSize)
        {
            if (handlers == null) handlers = new List<WeakReference>(defaultListSize);
            handlers.Add(new WeakReference(handler));
        }

        public static void RemoveWeakReferenceHandler(List<WeakReference> handlers, EventHandler handler)
        {
            if (handlers != null)
                handlers.RemoveAll(r => r.Target == null || (EventHandler)r.Target == handler);
        }

        /// <summary>
        /// Chiama i gestori ancora vivi (sul thread della UI) e toglie quelli raccolti
        /// </summary>
        public static void CallWeakReferenceHandlers(object sender, List<WeakReference> handlers)
        {
            if (handlers == null) return;
            handlers.RemoveAll(r => r.Target == null);
            foreach (EventHandler handler in handlers.Select(r => r.Target).OfType<EventHandler>().ToList())
            {
                if (Application.Current != null && !Application.Current.Dispatcher.CheckAccess())
                    Application.Current.Dispatcher.BeginInvoke(handler, sender, EventArgs.Empty);
                else
                    handler(sender, EventArgs.Empty);
            }
        }
    }
}
