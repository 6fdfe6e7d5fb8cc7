/*
 * Castle DynamicProxy interceptor that forwards each proxied call on contract T to a WCF channel
 * from a shared ChannelFactory, invoking the same method by reflection. Calls without an
 * IAsyncResult argument get a new channel, which is closed afterwards; calls with one reuse the
 * channel held in its AsyncState. A communication failure other than a service fault is retried
 * once on a fresh channel. A channel that faults is shut down and reported through the inherited
 * FaultInterceptor event.
 */
using System;
using System.Linq;
using Castle.DynamicProxy;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.Reflection;
using System.ServiceModel.Channels;

namespace ProxyClient
{
    public class WCFInterceptor<T> : FaultWcf, IInterceptor where T : class
    {
        ChannelFactory<T> _factory = null;
        /// <summary>
        /// Set as MaxItemsInObjectGraph on each operation's data contract serializer behavior in
        /// AddEndpointBehaviors.
        /// </summary>
        private const int itemInObj = 6553600;
        private Binding _binding;
        private EndpointAddress _address;
        private Uri _viaUri;
        private string _endpointConfigName;
        public WCFInterceptor()
        {
            _factory = new ChannelFactory<T>();
        }
        /// <summary>
        /// Binding and address are read back from the configured endpoint, but CreateFactory still
        /// rebuilds from the config name when one is set.
        /// </summary>
        public WCFInterceptor(string endpointConfigName)
        {
            _factory = new ChannelFactory<T>(endpointConfigName);
            _endpointConfigName = endpointConfigName;
            _address = _factory.Endpoint.Address;
            _binding = _factory.Endpoint.Binding;
        }
        public WCFInterceptor(Binding binding, EndpointAddress address)
        {
            _factory = new ChannelFactory<T>(binding, address);
            _binding = binding;
            _address = address;
        }
        /// <summary>
        /// The via behavior and item limit go onto the factory made by the chained constructor,
        /// before any channel is created from it.
        /// </summary>
        public WCFInterceptor(Binding binding, EndpointAddress address, Uri viaUri)
            : this(binding, address)
        {
            AddEndpointBehaviors(viaUri);
            _viaUri = viaUri;
        }
        public void Intercept(IInvocation invocation)
        {
            T channel = GetChannel(invocation);
            try
            {
                ((ICommunicationObject)(object)channel).Faulted += WCFInterceptor_Faulted;
                invocation.ReturnValue = invocation.Method.Invoke(channel, (object[])invocation.Arguments);
            }
            catch (TargetInvocationException ex)
            {
                // Non-communication exceptions and FaultExceptions returned by the service are
                // rethrown unwrapped with no retry; only other CommunicationExceptions get exactly
                // one retry.
                var comEx = ex.InnerException as CommunicationException;
                if (comEx == null)
                {
                    throw ex.InnerException;
                }

                var fault = comEx as FaultException;
                if (fault != null)
                {
                    throw ex.InnerException;
                }

                //create new proxy because channel may be in faulted state
                try
                {
                    channel = GetChannel(invocation);
                    invocation.ReturnValue = invocation.Method.Invoke(channel, (object[])invocation.Arguments);
                }
                catch (TargetInvocationException innerEx)
                {
                    throw innerEx.InnerException;
                }
            }
            catch (Exception ie)
            {
                // Reached only for exceptions from the try block other than
                // TargetInvocationException; exceptions thrown inside the catch above bypass it.
                throw ie;
            }
            finally
            {
                // After a retry, this closes the retry channel.
                CloseChannel(channel);
            }
        }
        private void WCFInterceptor_Faulted(object sender, EventArgs e)
        {
            // The faulted channel is aborted and unhooked before subscribers are told through
            // RaiseEvent.
            if (sender == null) return;
            CloseIComunicationObject((ICommunicationObject)sender);
            RaiseEvent();
        }
        private T GetChannel(IInvocation invocation)
        {
            // Without an IAsyncResult argument a fresh channel is created; otherwise the first
            // IAsyncResult's AsyncState must be a T, or the cast throws InvalidCastException.
            if (invocation.Arguments == null || !((object[])invocation.Arguments).Any(a => a is IAsyncResult))
                return CreateChannel();
            else
            {
                var comm = ((object[])invocation.Arguments)
                    .FirstOrDefault(a => a is IAsyncResult) as IAsyncResult;
                return (T)comm.AsyncState;
            }
        }
        private T CreateChannel()
        {
            try
            {
                return _factory.CreateChannel();
            }
            catch (ObjectDisposedException)
            {
                // Mono: l'abort di un channel mai aperto chiude anche la factory interna; la si ricrea
                CreateFactory();
                return _factory.CreateChannel();
            }
        }
        private void CreateFactory()
        {
            // The old factory is shut down with every error swallowed, so a failure there cannot
            // stop a new one being built.
            if (_factory != null)
            {
                try
                {
                    if (_factory.State == CommunicationState.Faulted)
                    {
                        _factory.Abort();
                    }
                    else if (_factory.State != CommunicationState.Closed)
                    {
                        _factory.Close();
                    }
                }
                catch
                {
                    try
                    {
                        _factory.Abort();
                    }
                    catch { }
                }
            }

            // Rebuilds from the same source the constructors used: config name first, then binding
            // and address plus the via behavior, else the default endpoint.
            if (!string.IsNullOrWhiteSpace(_endpointConfigName))
                _factory = new ChannelFactory<T>(_endpointConfigName);
            else if (_binding != null && _address != null)
            {
                _factory = new ChannelFactory<T>(_binding, _address);
                if (_viaUri != null)
                    AddEndpointBehaviors(_viaUri);
            }
            else
            {
                _factory = new ChannelFactory<T>();
            }
        }
        private void CloseChannel(T channel)
        {
            CloseIComunicationObject((ICommunicationObject)(object)channel);
        }
        private void CloseIComunicationObject(ICommunicationObject ico)
        {
            if (ico == null)
                return;
            try
            {
                // Detached first so shutting the object down cannot call back into this
                // interceptor.
                ico.Faulted -= WCFInterceptor_Faulted;
                // A faulted object is aborted rather than closed; if Close throws, Abort is the
                // fallback, and all errors are swallowed so cleanup in Intercept's finally never
                // replaces the call's own exception.
                if (ico.State == CommunicationState.Faulted)
                {
                    ico.Abort();
                }
                else if (ico.State != CommunicationState.Closed)
                {
                    ico.Close();
                }
            }
            catch
            {
                try
                {
                    ico.Abort();
                }
                catch { }
            }
        }
        private void AddEndpointBehaviors(Uri viaUri)
        {
            if (_factory != null)
            {
                if (viaUri != null)
                    _factory.Endpoint.Behaviors.Add(new ClientViaBehavior(viaUri));

                foreach (var opt in _factory.Endpoint.Contract.Operations)
                {
                    var dbh = opt.Behaviors.Find<DataContractSerializerOperationBehavior>();

                    if (dbh != null)
                    {
                        dbh.MaxItemsInObjectGraph = itemInObj;
                    }
                }
            }
        }
        private IInvocation CloneInvocationWithoutInterceptor(IInvocation invocation)
        {
            Type futureInvocationType = invocation.GetType();
            // The invocation's runtime type must have a constructor taking these five arguments,
            // otherwise Activator throws; null is passed as the third.
            IInvocation request = (IInvocation)Activator.CreateInstance(futureInvocationType,
                invocation.TargetType, invocation.Proxy, null, invocation.Method, invocation.Arguments);
            return request;
        }

        public override void Dispose()
        {
            // Only writes a console line.
            Console.WriteLine("Dispose WcfInterceptor");
        }
    }
}
