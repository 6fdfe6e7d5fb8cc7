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
		public event EventHandler OnPreventivoChanged;
        public event EventHandler OnOperazioneMagazzinoChanged;
        public event EventHandler OnDocumentoEmessoChanged;
		#endregion

		#region Instance
		private static EventManager instance;
		private EventManager() { }
		public static EventManager Instance
		{
			get { return instance ?? (instance = new EventManager()); }
		}
		#endregion

		#region Method
		public void RaiseOnPreventivoChanged(object sender, EventArgs e)
		{
			try
			{
				if (OnPreventivoChanged != null)
				{
					Application.Current.Dispatcher.BeginInvoke(OnPreventivoChanged, DispatcherPriority.Send, sender, e);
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
					Application.Current.Dispatcher.BeginInvoke(OnOperazioneMagazzinoChanged, DispatcherPriority.Send, sender, e);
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
                    Application.Current.Dispatcher.BeginInvoke(OnDocumentoEmessoChanged, DispatcherPriority.Send, sender, e);
                }
            }
            catch (Exception ex)
            {
                Session.Instance.GoLog.Trace("EventManager.RaiseOnDocumentoEmessoChanged", ex);
            }
        }
		#endregion
	}
}
