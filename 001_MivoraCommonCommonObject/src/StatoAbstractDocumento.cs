namespace Mivora.Common.CommonObject
{
    /// <summary>
    /// Stato del documento (byte Stato): per i documenti emessi coincide con TipoDocumentoEmesso
    /// (FL, BL, FT, RF, NC, RF_NP, DT); per preventivi e DDT 0 = aperto, 1 = chiuso
    /// (EseguitoAperto: il preventivo chiuso passando al foglio di lavoro, la lavorazione eseguita non ancora fatturata)
    /// </summary>
    public enum StatoAbstractDocumento
    {
        Nuovo = 0,
        NuovoAperto = 0,
        InCreazione = 0,
        Aperto = 0,
        DocLavorazione = 0,
        FoglioDiLavoro_Aperto = 0,
        Chiuso = 1,
        EseguitoAperto = 1,
        CHIUSO = 1,
        LavorazioneEseguita = 1,
        FoglioDiLavoro_Chiuso = 1,
        DaFatturare = 1,
        Fatturato = 2,
        Fattura = 2,
        FatturaEmessa = 2,
        Emesso = 2,
        EseguitoFatturato = 3,
        RicevutaFiscale = 3,
        RicevutaFiscaleEmessa = 3,
        RiepilogativaDifferita = 3,
        NotaCredito = 4,
        NotaCreditoEmessa = 4,
        NotaDiCredito = 4,
        NotadiCredito = 4,
        RicevutaFiscaleNonPagata = 5,
        RicevutaFiscaleNonPagataEmessa = 5,
        RitenutaAccontoEmessa = 5,
        Ddt = 105,
        DocumentoDiTrasporto = 105
    }
}
