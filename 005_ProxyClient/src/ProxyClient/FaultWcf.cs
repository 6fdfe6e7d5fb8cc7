/*
 * Base for fault-reporting interceptors: RaiseEvent notifies FaultInterceptor subscribers, and
 * subclasses must implement Dispose.
 */
using System;

namespace ProxyClient
{
    public abstract class FaultWcf : IDisposable
    {
        public event EventHandler FaultInterceptor;
        protected FaultWcf()
        {
        }
        public void RaiseEvent()
        {
            if (FaultInterceptor != null)
                FaultInterceptor(this, EventArgs.Empty);
        }
        public abstract void Dispose();
    }
}
