namespace ProxyClient
{
    /// <summary>
    /// Factory dei channel usata dal client: stessi endpoint e stessi proxy dinamici di ProxyFactory
    /// </summary>
    public class DynamicProxyFactory : ProxyFactory
    {
        protected DynamicProxyFactory() : base()
        {
        }
    }
}
