namespace Mivora.Common.CommonObject
{
    /// <summary>
    /// Stati dei documenti di trasporto come salvati in StatoDdt
    /// </summary>
    public static class StatoDdtEnum
    {
        /// <summary>
        /// Inserito e non ancora numerato: si può ancora eliminare
        /// </summary>
        public const byte INSERITO = (byte)StatoAbstractDocumento.Aperto;
    }
}
