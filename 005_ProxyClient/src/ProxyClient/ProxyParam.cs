/*
 * Holds discovery settings: an endpoint address, binding and URI, each null until assigned.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Channels;

namespace ProxyClient
{
    public class ProxyParam
    {
        public EndpointAddress DiscoveryEndpoint { get; set; }
        public Binding DiscoveryBinding { get; set; }
        public Uri DiscoveryUri { get; set; }
    }
}
