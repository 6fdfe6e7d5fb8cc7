// Stand-in for the maker's WCF server: hosts on one port of localhost, at http://localhost:8731/<Name>, the
// service contracts of ProxyClient that the client calls, all served by one Dispatcher over the data in memory.
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;
using System.Xml;
using ProxyClient.ServiceReferenceCarService;
using ProxyClient.ServiceReferenceVivid;

namespace ObreTo.Server
{
    public static class StandIn
    {
        public const string BaseAddress = "http://localhost:8731/";

        /// <summary>Endpoint name (as in the client App.config) and the client contract it serves</summary>
        public static readonly KeyValuePair<string, Type>[] Services =
        {
            Service("GoManagement", typeof(IGoManagement)), Service("Catalog", typeof(ICatalog)),
            Service("Printer", typeof(IPrinter)), Service("Update", typeof(IUpdate)),
            Service("Network", typeof(INetwork)), Service("Network2", typeof(INetwork2)),
            Service("Vivid", typeof(IVivid)), Service("CE", typeof(ICE)), Service("AutoData", typeof(IAutoData)),
            Service("Mivora", typeof(IMivora)), Service("AssistenzaStradale", typeof(IAssistenzaStradale)),
            Service("Aruba", typeof(IAruba)),
        };

        /// <summary>The data in memory of the services last started</summary>
        public static Store Data { get; private set; }

        /// <summary>
        /// Opens the services; updateFolder holds the remote XML and the files of the Update service, logFile
        /// receives the log operations. Dispose closes them.
        /// </summary>
        public static IDisposable Start(string updateFolder, string logFile)
        {
            var handlers = new Handlers(updateFolder, logFile);
            Data = handlers.Store;
            var host = new ServiceHost(new Dispatcher(handlers), new Uri(BaseAddress));
            // one endpoint at the base address takes the requests to every service address (Mono opens listeners slowly)
            host.AddServiceEndpoint(typeof(IUniversal), CreateBinding(), "").Behaviors.Add(new AnyAddress());
            host.Open();
            return host;
        }

        private static KeyValuePair<string, Type> Service(string name, Type contract)
        {
            return new KeyValuePair<string, Type>(name, contract);
        }

        /// <summary>Accepts the messages sent to any address (Mono ignores AddressFilterMode.Any)</summary>
        private class AnyAddress : IEndpointBehavior
        {
            public void ApplyDispatchBehavior(ServiceEndpoint endpoint, EndpointDispatcher dispatcher)
            {
                dispatcher.AddressFilter = new MatchAllMessageFilter();
            }

            public void AddBindingParameters(ServiceEndpoint endpoint, BindingParameterCollection parameters) { }
            public void ApplyClientBehavior(ServiceEndpoint endpoint, ClientRuntime runtime) { }
            public void Validate(ServiceEndpoint endpoint) { }
        }

        private static BasicHttpBinding CreateBinding()
        {
            return new BasicHttpBinding
            {
                MaxReceivedMessageSize = int.MaxValue,
                MaxBufferSize = int.MaxValue,
                ReaderQuotas = XmlDictionaryReaderQuotas.Max
            };
        }
    }
}
