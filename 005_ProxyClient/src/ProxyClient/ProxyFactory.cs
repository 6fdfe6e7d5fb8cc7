using System;
using System.Configuration;
using System.Net.Sockets;
using System.ServiceModel.Configuration;
using Castle.DynamicProxy;

namespace ProxyClient
{
    /// <summary>
    /// Crea i channel verso i servizi del server: ogni channel è un proxy dinamico (Castle) con un proprio
    /// WCFInterceptor, che apre un channel WCF per ogni chiamata sull'endpoint omonimo del servizio
    /// definito nel file di configurazione (system.serviceModel/client).
    /// </summary>
    public class ProxyFactory
    {
        private const int aliveTimeoutSecond = 2;
        private static readonly ProxyGenerator generator = new ProxyGenerator();
        private static ProxyFactory instance;

        private readonly Uri serverUri;

        protected ProxyFactory()
        {
            var client = ConfigurationManager.GetSection("system.serviceModel/client") as ClientSection;
            if (client == null) return;
            foreach (ChannelEndpointElement endpoint in client.Endpoints)
            {
                if (endpoint.Name == "GoManagement") serverUri = endpoint.Address;
            }
        }

        public static ProxyFactory Instance { get { return instance ?? (instance = new ProxyFactory()); } }

        public bool IsInitialized { get { return serverUri != null; } }

        #region Server
        public static string ServerAddress { get { return Instance.IsInitialized ? Instance.serverUri.Authority : String.Empty; } }

        /// <summary>
        /// Il server risponde se accetta una connessione all'indirizzo dell'endpoint GoManagement
        /// </summary>
        public static bool IsServerAlive
        {
            get
            {
                if (!Instance.IsInitialized) return false;
                try
                {
                    using (var tcp = new TcpClient())
                    {
                        IAsyncResult ar = tcp.BeginConnect(Instance.serverUri.Host, Instance.serverUri.Port, null, null);
                        if (!ar.AsyncWaitHandle.WaitOne(TimeSpan.FromSeconds(aliveTimeoutSecond))) return false;
                        tcp.EndConnect(ar);
                        return tcp.Connected;
                    }
                }
                catch (Exception)
                {
                    return false;
                }
            }
        }
        #endregion

        #region Proxy
        public static IGoManagementChannel GoManagementProxy { get { return Instance.CreateProxy<IGoManagementChannel>("GoManagement"); } }
        public static ICatalogChannel CatalogProxy { get { return Instance.CreateProxy<ICatalogChannel>("Catalog"); } }
        public static IPrinterChannel PrinterProxy { get { return Instance.CreateProxy<IPrinterChannel>("Printer"); } }
        public static IUpdateChannel UpdateProxy { get { return Instance.CreateProxy<IUpdateChannel>("Update"); } }
        public static IVividChannel VividProxy { get { return Instance.CreateProxy<IVividChannel>("Vivid"); } }
        public static ICEChannel CEProxy { get { return Instance.CreateProxy<ICEChannel>("CE"); } }
        public static IAutoDataChannel AutoDataProxy { get { return Instance.CreateProxy<IAutoDataChannel>("AutoData"); } }
        public static IMivoraChannel MivoraProxy { get { return Instance.CreateProxy<IMivoraChannel>("Mivora"); } }
        public static INetworkChannel NetworkProxy { get { return Instance.CreateProxy<INetworkChannel>("Network"); } }
        public static INetwork2Channel Network2Proxy { get { return Instance.CreateProxy<INetwork2Channel>("Network2"); } }
        public static IArubaChannel ArubaProxy { get { return Instance.CreateProxy<IArubaChannel>("Aruba"); } }
        public static IAssistenzaStradaleChannel AssistenzaStradaleProxy { get { return Instance.CreateProxy<IAssistenzaStradaleChannel>("AssistenzaStradale"); } }

        private T CreateProxy<T>(string endpointConfigName) where T : class
        {
            return generator.CreateInterfaceProxyWithoutTarget<T>(new WCFInterceptor<T>(endpointConfigName));
        }
        #endregion

        /// <summary>
        /// I channel sono chiusi dal WCFInterceptor alla fine di ogni chiamata: qui si rilascia la factory
        /// (la configurazione viene riletta al prossimo uso); restituisce il messaggio da registrare (vuoto)
        /// </summary>
        public string Close()
        {
            instance = null;
            return String.Empty;
        }
    }
}
