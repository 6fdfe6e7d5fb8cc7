/*
 * Creates one WCF client per service contract on first use, caches it, and finds each service by
 * UDP WS-Discovery instead of configured addresses. Each static property goes through the single
 * shared instance; while the cached field is null it calls DiscoveryServiceViaUdp, which searches
 * for endpoints of the contract, prefers one hosted on this machine and hands it to
 * GenerateClient. GenerateClient builds a NetTcp binding with security mode None, large quotas, a
 * reliable session and the configured timeouts, then sets the client's via address and
 * object-graph limit. Close shuts every cached client, each in its own try block.
 */
using System;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Discovery;
using System.Xml;
using System.Configuration;
using Proxy;
using Mivora.Common.PrintService;
using Mivora.Common.UpdateService;
using ProxyClient.ServiceReferenceCarService;
using ProxyClient.ServiceReferenceVivid;
namespace ProxyClient
{
    public class Proxy
    {
        /// <summary>
        /// Used for the buffer size and the array and string reader quotas, so these limits are set
        /// to int.MaxValue.
        /// </summary>
        private const int maxSize = int.MaxValue;
        /// <summary>
        /// Discovery waits this long for probe responses, so every discovery attempt blocks the
        /// calling property for about two seconds.
        /// </summary>
        private const int searchEndPointTimeoutSecond = 2;
        /// <summary>
        /// Not const because DiscoveryServiceViaUdp overwrites it from the TimeoutMinute app
        /// setting. The change is static, so it applies to every client generated afterwards, of
        /// any type.
        /// </summary>
        private static int timeoutMinute = 10;
        /// <summary>
        /// Set as MaxItemsInObjectGraph on each operation of every client type that GenerateClient
        /// knows.
        /// </summary>
        private const int itemInObj = 6553600;
        /// <summary>
        /// Holds the client cache; created by Instance on first read and never replaced.
        /// </summary>
        private static Proxy instance;

        public Proxy() { }
        /// <summary>
        /// The ?? assigns a new Proxy only while the field is null, so later reads return the same
        /// object.
        /// </summary>
        public static Proxy Instance { get { return instance ?? (instance = new Proxy()); } }

        /// <summary>
        /// Proxy.Instance is read first so that the following reads of the instance field cannot
        /// hit null. If discovery finds nothing, null is stored and returned, and the next read
        /// runs discovery again with its two-second wait.
        /// </summary>
        public static GoManagementClient GoManagementProxy
        {
            get
            {
                if (Proxy.Instance.gmc == null)
                {
                    Proxy.Instance.gmc = (GoManagementClient)DiscoveryServiceViaUdp(typeof(GoManagementClient), typeof(IGoManagement));
                }
                return instance.gmc;
            }
        }
        /// <summary>
        /// Same lazy discovery pattern as GoManagementProxy, for ICatalog.
        /// </summary>
        public static CatalogClient CatalogProxy
        {
            get
            {
                if (Proxy.Instance.cc == null)
                {
                    Proxy.Instance.cc = (CatalogClient)DiscoveryServiceViaUdp(typeof(CatalogClient), typeof(ICatalog));
                }
                return instance.cc;
            }
        }
        /// <summary>
        /// Same lazy discovery pattern as GoManagementProxy, for IPrinter.
        /// </summary>
        public static PrinterClient PrinterProxy
        {
            get
            {
                if (Proxy.Instance.pc == null)
                {
                    Proxy.Instance.pc = (PrinterClient)DiscoveryServiceViaUdp(typeof(PrinterClient), typeof(IPrinter));
                }
                return instance.pc;
            }
        }
        /// <summary>
        /// Same lazy discovery pattern as GoManagementProxy, for IUpdate.
        /// </summary>
        public static UpdateClient UpdateProxy
        {
            get
            {
                if (Proxy.Instance.uc == null)
                {
                    Proxy.Instance.uc = (UpdateClient)DiscoveryServiceViaUdp(typeof(UpdateClient), typeof(IUpdate));
                }
                return instance.uc;
            }
        }
        /// <summary>
        /// Same lazy discovery pattern as GoManagementProxy, for IVivid.
        /// </summary>
        public static VividClient VividProxy
        {
            get
            {
                if (Proxy.Instance.vc == null)
                {
                    Proxy.Instance.vc = (VividClient)DiscoveryServiceViaUdp(typeof(VividClient), typeof(IVivid));
                }
                return instance.vc;
            }
        }
        /// <summary>
        /// Same lazy discovery pattern as GoManagementProxy, for ICE.
        /// </summary>
        public static CEClient CEProxy
        {
            get
            {
                if (Proxy.Instance.cec == null)
                {
                    Proxy.Instance.cec = (CEClient)DiscoveryServiceViaUdp(typeof(CEClient), typeof(ICE));
                }
                return instance.cec;
            }
        }

        /// <summary>
        /// One cached client per contract; each stays null until discovery and client creation
        /// succeed.
        /// </summary>
        GoManagementClient gmc;
        CatalogClient cc;
        PrinterClient pc;
        UpdateClient uc;
        VividClient vc;
        CEClient cec;

        /// <summary>
        /// Each Close has its own try block, so an exception from one client is printed and the
        /// remaining clients are still closed. The fields are not set back to null, so a later
        /// property read returns the same closed client instead of discovering again.
        /// </summary>
        public void Close()
        {
            Exception ex;
            try
            {
                if (gmc != null) gmc.Close();
            }
            catch (Exception e)
            {
                ex = e;
                Console.WriteLine(ex.Message);
            }
            try
            {
                if (cc != null) cc.Close();
            }
            catch (Exception e)
            {
                ex = e;
                Console.WriteLine(ex.Message);
            }
            try
            {
                if (pc != null) pc.Close();
            }
            catch (Exception e)
            {
                ex = e;
                Console.WriteLine(ex.Message);
            }
            try
            {
                if (uc != null) uc.Close();
            }
            catch (Exception e)
            {
                ex = e;
                Console.WriteLine(ex.Message);
            }
            try
            {
                if (vc != null) vc.Close();
            }
            catch (Exception e)
            {
                ex = e;
                Console.WriteLine(ex.Message);
            }
            try
            {
                if (cec != null) cec.Close();
            }
            catch (Exception e)
            {
                ex = e;
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Returns null when no endpoint answers within the search time or when GenerateClient
        /// throws; callers store that null as is.
        /// </summary>
        private static object DiscoveryServiceViaUdp(Type clientType, Type contractType)
        {
            object generatedClient = null;

            // The configuration is read on every discovery, so a changed TimeoutMinute value takes
            // effect for the next client created. int.Parse throws on a non-numeric value, and
            // that exception reaches the property caller.
            System.Configuration.Configuration cfg = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            AppSettingsSection staticRemoteEndpoints = (AppSettingsSection)cfg.GetSection("appSettings");
            if (staticRemoteEndpoints.Settings.AllKeys.Contains("TimeoutMinute")) timeoutMinute = int.Parse(staticRemoteEndpoints.Settings["TimeoutMinute"].Value);

            // Sends the probe over the standard UDP multicast discovery endpoint, so only services
            // announcing on the reachable network segment are found.
            DiscoveryClient client = new DiscoveryClient(new UdpDiscoveryEndpoint());
            Console.WriteLine("Finding {0} endpoints...", contractType.ToString());
            // Matching is by contract type only; any service exposing that contract is a
            // candidate.
            FindCriteria criteria = new FindCriteria(contractType);
            criteria.Duration = TimeSpan.FromSeconds(searchEndPointTimeoutSecond);
            FindResponse findResponse = client.Find(criteria);
            Console.WriteLine("Found {0} {1} endpoint(s).", findResponse.Endpoints.Count, contractType.ToString());
            if (findResponse.Endpoints.Count > 0)
            {
                // Prefers an endpoint whose URI host equals this machine's name, compared
                // case-insensitively. For example, host "SRV01" on a machine named "srv01"
                // matches. A host given as an IP address or "localhost" does not match and falls
                // through to the first endpoint found.
                EndpointDiscoveryMetadata endPointMetadata = findResponse.Endpoints.Where(a => a.Address.Uri.Host.ToLower().Equals(System.Environment.MachineName.ToLower())).FirstOrDefault();
                if (endPointMetadata == null)
                {
                    endPointMetadata = findResponse.Endpoints[0];
                }
                Console.WriteLine(endPointMetadata.Address);
                try
                {
                    // When the service listens on a URI different from its logical address, that
                    // listen URI is passed as the via, so messages go to the physical address
                    // while still being addressed to the logical one.
                    if (endPointMetadata.ListenUris.Count > 0 && endPointMetadata.Address.Uri != endPointMetadata.ListenUris[0])
                    {
                        generatedClient = Proxy.Instance.GenerateClient(clientType, endPointMetadata.Address, endPointMetadata.ListenUris[0]);
                    }
                    else
                    {
                        generatedClient = Proxy.Instance.GenerateClient(clientType, endPointMetadata.Address, null);
                    }

                }
                catch (Exception ex1)
                {
                    Console.WriteLine(ex1.Message);
                    Console.WriteLine(ex1.StackTrace);
                }

            }
            return generatedClient;
        }

        /// <summary>
        /// Activator.CreateInstance calls the (Binding, EndpointAddress) constructor, so every
        /// client type passed here needs one, as the generated clients have.
        /// </summary>
        private Object GenerateClient(Type t, EndpointAddress endpointAddress, Uri viaUri)
        {
            NetTcpBinding binding = new NetTcpBinding();
            // Security mode None must match the service binding, or the channel fails to open.
            binding.Security.Mode = SecurityMode.None;
            // All four timeouts use the same minute value.
            binding.SendTimeout = TimeSpan.FromMinutes(timeoutMinute);
            binding.OpenTimeout = TimeSpan.FromMinutes(timeoutMinute);
            binding.CloseTimeout = TimeSpan.FromMinutes(timeoutMinute);
            binding.ReceiveTimeout = TimeSpan.FromMinutes(timeoutMinute);
            // Message size limits are raised to int.MaxValue so large responses are not rejected
            // by the default quotas.
            binding.MaxBufferSize = Proxy.maxSize;
            binding.MaxBufferPoolSize = int.MaxValue;
            binding.MaxReceivedMessageSize = int.MaxValue;
            binding.ReaderQuotas = new XmlDictionaryReaderQuotas()
            {
                MaxArrayLength = Proxy.maxSize,
                MaxDepth = 128,
                MaxStringContentLength = Proxy.maxSize

            };
            // Reliable session with an infinite inactivity timeout, so an idle session is never
            // dropped for inactivity.
            binding.ReliableSession = new OptionalReliableSession() { InactivityTimeout = TimeSpan.MaxValue, Enabled = true };
            Object client = Activator.CreateInstance(t, binding, endpointAddress);
            // Each branch does the same two steps for one concrete type. A client type not listed
            // here gets neither the via behavior nor the raised object-graph limit.
            if (client != null)
            {
                if (client is GoManagementClient)
                {
                    // The via behavior has to be added before the client's channel is opened,
                    // which is why it is done right after construction.
                    if (viaUri != null) ((GoManagementClient)client).Endpoint.Behaviors.Add(new ClientViaBehavior(viaUri));
                    // Raises the item limit on every operation's data contract serializer;
                    // operations without that behavior are skipped.
                    foreach (OperationDescription oper in ((GoManagementClient)client).Endpoint.Contract.Operations)
                    {
                        // Find the serialization behavior.
                        DataContractSerializerOperationBehavior dataContractBehavior = oper.Behaviors.Find<DataContractSerializerOperationBehavior>()
                        as DataContractSerializerOperationBehavior;
                        if (dataContractBehavior != null)
                        {
                            dataContractBehavior.MaxItemsInObjectGraph = itemInObj;
                        }
                    }

                }
                else if (client is CatalogClient)
                {
                    if (viaUri != null) ((CatalogClient)client).Endpoint.Behaviors.Add(new ClientViaBehavior(viaUri));
                    foreach (OperationDescription oper in ((CatalogClient)client).Endpoint.Contract.Operations)
                    {
                        // Find the serialization behavior.
                        DataContractSerializerOperationBehavior dataContractBehavior = oper.Behaviors.Find<DataContractSerializerOperationBehavior>()
                        as DataContractSerializerOperationBehavior;
                        if (dataContractBehavior != null)
                        {
                            dataContractBehavior.MaxItemsInObjectGraph = itemInObj;
                        }
                    }
                }
                else if (client is PrinterClient)
                {
                    if (viaUri != null) ((PrinterClient)client).Endpoint.Behaviors.Add(new ClientViaBehavior(viaUri));
                    foreach (OperationDescription oper in ((PrinterClient)client).Endpoint.Contract.Operations)
                    {
                        // Find the serialization behavior.
                        DataContractSerializerOperationBehavior dataContractBehavior = oper.Behaviors.Find<DataContractSerializerOperationBehavior>()
                        as DataContractSerializerOperationBehavior;
                        if (dataContractBehavior != null)
                        {
                            dataContractBehavior.MaxItemsInObjectGraph = itemInObj;
                        }
                    }
                }
                else if (client is UpdateClient)
                {
                    if (viaUri != null) ((UpdateClient)client).Endpoint.Behaviors.Add(new ClientViaBehavior(viaUri));
                    foreach (OperationDescription oper in ((UpdateClient)client).Endpoint.Contract.Operations)
                    {
                        // Find the serialization behavior.
                        DataContractSerializerOperationBehavior dataContractBehavior = oper.Behaviors.Find<DataContractSerializerOperationBehavior>()
                        as DataContractSerializerOperationBehavior;
                        if (dataContractBehavior != null)
                        {
                            dataContractBehavior.MaxItemsInObjectGraph = itemInObj;
                        }
                    }
                }
                else if (client is VividClient)
                {
                    if (viaUri != null) ((VividClient)client).Endpoint.Behaviors.Add(new ClientViaBehavior(viaUri));
                    foreach (OperationDescription oper in ((VividClient)client).Endpoint.Contract.Operations)
                    {
                        // Find the serialization behavior.
                        DataContractSerializerOperationBehavior dataContractBehavior = oper.Behaviors.Find<DataContractSerializerOperationBehavior>()
                        as DataContractSerializerOperationBehavior;
                        if (dataContractBehavior != null)
                        {
                            dataContractBehavior.MaxItemsInObjectGraph = itemInObj;
                        }
                    }
                }
                else if (client is CEClient)
                {
                    if (viaUri != null) ((CEClient)client).Endpoint.Behaviors.Add(new ClientViaBehavior(viaUri));
                    foreach (OperationDescription oper in ((CEClient)client).Endpoint.Contract.Operations)
                    {
                        // Find the serialization behavior.
                        DataContractSerializerOperationBehavior dataContractBehavior = oper.Behaviors.Find<DataContractSerializerOperationBehavior>()
                        as DataContractSerializerOperationBehavior;
                        if (dataContractBehavior != null)
                        {
                            dataContractBehavior.MaxItemsInObjectGraph = itemInObj;
                        }
                    }
                }
            }
            // Returns the configured client, not yet opened.
            return client;
        }
    }
}
