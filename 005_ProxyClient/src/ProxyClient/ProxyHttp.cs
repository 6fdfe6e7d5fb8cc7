/*
 * Derives from ProxyFactory and adds only a protected parameterless constructor calling base.
 */
using ProxyClient;
using System.ServiceModel.Channels;
using System.ServiceModel;
using System.ServiceModel.Description;

namespace ProxyClient
{
    public class ProxyHttp : ProxyFactory
    {
        protected ProxyHttp() : base()
        {
        }
    }
}
