/*
 * Keeps one shared instance that other code uses to announce changes to quotes, warehouse
 * operations and issued documents. Each Raise method checks for subscribers and passes the handler
 * to Dispatch, which queues it on the WPF UI thread. Any exception is logged and never rethrown.
 */
using System;
using System.Windows;
using System.Windows.Threading;

namespace ObreTo.Service
{
	/// <summary>
	///  Gestisce gli eventi nel applicazione
	/// </summary>
	public class EventManager
	{
		#region Eventi
		/// <summary>
		/// Subscribers attach to these through EventManager.Instance; the Raise methods below are
		/// the only places they are fired.
		/// </summary>
		public event EventHandler OnPreventivoChanged;
        public event EventHandler OnOperazioneMagazzinoChanged;
        public event EventHandler OnDocumentoEmessoChanged;
		#endregion

		#region Instance
		private static EventManager instance;
		private EventManager() { }
		public static EventManager Instance
		{
			// Created lazily on the first read of Instance, then the same object is returned on
			// every later read.
			get { return instance ?? (instance = new EventManager()); }
		}
		#endregion

		#region Method
		public void RaiseOnPreventivoChanged(object sender, EventArgs e)
		{
			// The catch only sees failures raised while checking and queuing the handler; the
			// handlers run later on the dispatcher, outside this try.
			try
			{
				// With no subscribers the delegate is null, so nothing is queued.
				if (OnPreventivoChanged != null)
				{
					Dispatch(OnPreventivoChanged, sender, e);
				}
			}
			catch (Exception ex)
			{
				Session.Instance.GoLog.Trace("EventManager.RaiseOnPreventivoChanged", ex);
			}
		}

        public void RaiseOnOperazioneMagazzinoChanged(object sender, EventArgs e)
        {
            try
            {
                if (OnOperazioneMagazzinoChanged != null)
                {
					Dispatch(OnOperazioneMagazzinoChanged, sender, e);
                }
            }
            catch (Exception ex)
            {
                Session.Instance.GoLog.Trace("EventManager.RaiseOnOperazioneMagazzinoChanged", ex);
            }
        }

        public void RaiseOnDocumentoEmessoChanged(object sender, EventArgs e)
        {
            try
            {
                if (OnDocumentoEmessoChanged != null)
                {
                    Dispatch(OnDocumentoEmessoChanged, sender, e);
                }
            }
            catch (Exception ex)
            {
                Session.Instance.GoLog.Trace("EventManager.RaiseOnDocumentoEmessoChanged", ex);
            }
        }

        /// <summary>
        /// Solleva l'evento nel thread della UI
        /// </summary>
        private static void Dispatch(EventHandler handler, object sender, EventArgs e)
        {
            // BeginInvoke queues the call and returns at once. DispatcherPriority.Send gives the
            // call the highest priority in the dispatcher queue.
            Application.Current.Dispatcher.BeginInvoke(handler, DispatcherPriority.Send, sender, e);
        }
		#endregion
	}
}
