// Stand-in for the maker's WCF server: hosts on one port of localhost, at http://localhost:8731/<Name>, the
// service contracts of ProxyClient that the client calls, all served by one Dispatcher over the data in memory.
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.Threading;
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

        /// <summary>
        /// Opens the services; updateFolder holds the remote XML and the files of the Update service, logFile
        /// receives the log operations. Dispose closes them.
        /// </summary>
        public static IDisposable Start(string updateFolder, string logFile)
        {
            // Mono's HTTP listener holds a pool thread per endpoint: without enough pool threads the first call waits seconds
            int workers, ports;
            ThreadPool.GetMinThreads(out workers, out ports);
            ThreadPool.SetMinThreads(Math.Max(workers, 64), Math.Max(ports, 64));
            var host = new ServiceHost(new Dispatcher(new Handlers(updateFolder, logFile)), new Uri(BaseAddress));
            foreach (var service in Services)
                host.AddServiceEndpoint(typeof(IUniversal), CreateBinding(), service.Key);
            host.Open();
            return host;
        }

        private static KeyValuePair<string, Type> Service(string name, Type contract)
        {
            return new KeyValuePair<string, Type>(name, contract);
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
