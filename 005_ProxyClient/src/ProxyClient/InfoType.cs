namespace ProxyClient
{
    /// <summary>
    /// Gravità del messaggio scritto nel log del server (LogMessage2Mivora)
    /// </summary>
    public enum InfoType
    {
        Info
    }
}
