using System.Runtime.Serialization;

namespace Mivora.Common.CommonObject
{
    [DataContract]
    public enum StatoAbstractDocumento
    {
        [EnumMember] Nuovo = 0,
        [EnumMember] NuovoAperto,
        [EnumMember] InCreazione,
        [EnumMember] Aperto,
        [EnumMember] Chiuso,
        [EnumMember] CHIUSO,
        [EnumMember] EseguitoAperto,
        [EnumMember] LavorazioneEseguita,
        [EnumMember] EseguitoFatturato,
        [EnumMember] DaFatturare,
        [EnumMember] Fatturato,
        [EnumMember] Fattura,
        [EnumMember] FatturaEmessa,
        [EnumMember] NotaCredito,
        [EnumMember] NotaCreditoEmessa,
        [EnumMember] NotaDiCredito,
        [EnumMember] NotadiCredito,
        [EnumMember] RicevutaFiscale,
        [EnumMember] RicevutaFiscaleEmessa,
        [EnumMember] RicevutaFiscaleNonPagata,
        [EnumMember] RicevutaFiscaleNonPagataEmessa,
        [EnumMember] RitenutaAccontoEmessa,
        [EnumMember] RiepilogativaDifferita,
        [EnumMember] Emesso,
        [EnumMember] Ddt,
        [EnumMember] DocumentoDiTrasporto,
        [EnumMember] DocLavorazione,
        [EnumMember] FoglioDiLavoro_Aperto,
        [EnumMember] FoglioDiLavoro_Chiuso
    }
}
