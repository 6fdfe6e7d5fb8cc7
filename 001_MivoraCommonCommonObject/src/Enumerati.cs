/*
 * Defines the enumerations for platforms, periods, document and invoice kinds, numbering series,
 * resources, search modes, status codes and fault kinds. Types marked with DataContract and
 * EnumMember travel through DataContractSerializer by member name. Several enums give one value
 * more than one name, or take their values from another enum, so a cast between related enums
 * keeps the same number.
 */
using System.Runtime.Serialization;

namespace Mivora.Common.CommonObject
{
    [DataContract]
    public enum ArubaPlatform
    {
        [EnumMember] Standard,
        [EnumMember] Digital3
    }

    [DataContract]
    public enum PeriodoEnum
    {
        [EnumMember] UltimeTreSettimane,
        [EnumMember] ultimoMese,
        [EnumMember] UltimiDueMesi,
        [EnumMember] UltimiTreMesi
    }

    public enum TipoDocumentoEmesso
    {
        FL = 0,
        BL,
        FT,
        RF,
        NC,        
        /// <summary>
        /// RF_NP repeats the 5 that implicit numbering would already give after NC (4).
        /// </summary>
        RF_NP = 5,
        FT_PA = 102,
        NC_PA = 104,
        DT = 105,
        FT_PRIVATI = 112,
        NC_PRIVATI = 114,
        FT_VENDITAPRIVATI = 122,
        NC_VENDITAPRIVATI = 124,
        FT_VE = 202,
        NC_VE = 204,
        // nomi usati dai documenti del client: stesso valore dello StatoAbstractDocumento omonimo
        LavorazioneEseguita = 7,
        Fattura = 11,
        NotaCredito = 13,
        NotaDiCredito = 15,
        RicevutaFiscale = 17,
        RicevutaFiscaleNonPagata = 19,
        DocumentoDiTrasporto = 25,
        Default = -1,
        Preventivo = 30,
        /// <summary>
        /// Counting resumes from Preventivo (30): RicevutaFiscaleNoPagamento is 31, RFNonPagata 32,
        /// and so on up to DatiFatturaPA_NCElett at 42.
        /// </summary>
        RicevutaFiscaleNoPagamento,
        RFNonPagata,
        Scontrino,
        DocumentoTrasporto,
        FatturaVendita,
        NotaDiCreditoVendita,
        NotaDiCredito_FattElett,
        Allegato_FattElett,
        DatiFatturaPA_FattElett,
        NotaDiCredito_NCElett,
        Allegato_NCElett,
        DatiFatturaPA_NCElett,
        // file XML delle fatture elettroniche
        FatturaPA_XML = 302,
        NotaCreditoPA_XML = 304,
        FatturaB2B_XML = 312,
        NotaCreditoB2B_XML = 314,
        VenditaB2B_XML = 322,
        VenditaNotaCreditoB2B_XML = 324
    }

    public enum TipoDocumentoTrasporto
    {
        BolleReso = 0,
        DDT = 1,
        /// <summary>
        /// BollaReso and BolleReso are both 0, so ToString on that value may return either name,
        /// while Enum.Parse accepts both.
        /// </summary>
        BollaReso = BolleReso
    }

    public enum TipoDDT
    {
        /// <summary>
        /// Values come from TipoDocumentoTrasporto, so casting a TipoDDT to that enum maps
        /// DdtConsegna to DDT (1) and DdtReso to BolleReso (0).
        /// </summary>
        DdtConsegna = TipoDocumentoTrasporto.DDT,
        DdtReso = TipoDocumentoTrasporto.BolleReso
    }

    public enum TipoFattura
    {
        Cartacea = 0,
        Elettronica,
        Default,
        aziende,
        privati
    }

    public enum TipoMailing
    {
        SMS,
        MAIL,
        FE,
        RT,
        DocRtFiscDownload,
        E,
        IMAP,
        P
    }

    [DataContract]
    public enum TipoManodopera
    {
        /// <summary>
        /// Numbering starts at 1, so default(TipoManodopera), which is 0, matches no named member,
        /// and Personalizzata is 3.
        /// </summary>
        [EnumMember] Manodopera1 = 1,
        [EnumMember] Manodopera2,
        [EnumMember] Personalizzata                
    }

    public enum TipoMezzoTrasportatore
    {
        /// <summary>
        /// As with TipoManodopera, 0 is unnamed here, so an unassigned field cannot be mistaken for
        /// Mittente.
        /// </summary>
        Mittente = 1,
        Destinatario,
        Vettore
    }

    public enum TipoNumFattura
    {
        NumNormale = 0,
        NumVendita,
        NumPA,
        NumB2B,
        NumVenditaB2B,
        // stesse numerazioni sotto i nomi usati dalle maschere
        FatturaCartNormale = NumNormale,
        FatturaCartVendita = NumVendita,
        FatturaElettronicaPA = NumPA,
        FatturaElettronicaB2B = NumB2B,
        FatturaElettronicaVenditaB2B = NumVenditaB2B,
        TP_PA = NumPA,
        TP_PRIVATI = NumB2B,
        TP_PRIVATI_VENDITA = NumVenditaB2B,
        Default = NumNormale,
        ConNumEDataB2C = NumVendita,
        ConNumEDataB2B = NumPA,
        ConNumEDataEB2B = NumB2B,
        ConNumEDataEB2BNoB2C = NumVenditaB2B,
        FatturaDiretta = NumPA,
        FatturaDifferita = NumB2B,
        FatturaAccompagnatoria = NumVenditaB2B
    }
    
    public enum TipoOrdine
    {
        NessunOrdine = 0,
        OrdineAcquisto,
        Contratto,
        Convenzione,
        Ricezione,
        Nessuno = NessunOrdine
    }

    public enum TipoRegistratoreTelematico
    {
        NessunRegistratore = 0,
        Ditron,
        RtsWPos1,
        DITRON = Ditron,
        Nessuno = NessunRegistratore,
        Default = NessunRegistratore,
        NoRegTel = NessunRegistratore
    }

    [DataContract]
    public enum TipoRisorsa
    {
        /// <summary>
        /// The two negative values sit below the resource kinds, so Meccanico and Macchinario keep
        /// 0 and 1, and Tutte is the same -2 as Tutto.
        /// </summary>
        [EnumMember] Tutto = -2,
        [EnumMember] Disponibili = -1,
        [EnumMember] Meccanico = 0,
        [EnumMember] Macchinario = 1,
        [EnumMember] Tutte = Tutto
    }

    public enum TipoRitenutaAcconto
    {
        RT01 = 0,
        RT02 = 1,
        /// <summary>
        /// Implicit numbering continues after RT02, so PersoneFisiche is 2 and PersoneGiuridiche is
        /// 3.
        /// </summary>
        PersoneFisiche,
        PersoneGiuridiche
    }

    [DataContract]
    public enum VeicoloClienteSearch
    {
        [EnumMember] PerRagioneSocialeETarga,
        [EnumMember] PerTarga,
        [EnumMember] PerRagioneSociale,
        [EnumMember] PerTargaConCliente,
        [EnumMember] PerRagioneSocialeConVeicolo,
        /// <summary>
        /// GetByRagSoc is the same value 2 as PerRagioneSociale.
        /// </summary>
        [EnumMember] GetByRagSoc = PerRagioneSociale
    }

    public enum VividStatusCode
    {
        /// <summary>
        /// OK is 0, so an uninitialized VividStatusCode reads as OK.
        /// </summary>
        OK,
        UnknownCompanyIdentification,
        IncorrectPassword,
        UserNameNotFound,
        UserHasNoActiveLicence
    }

    [DataContract]
    public enum FaultEnum
    {
        [EnumMember] General,
        [EnumMember] Connection,
        [EnumMember] Network,
        [EnumMember] SqlServer,
        [EnumMember] SendingMail,
        [EnumMember] DbConnection,
        [EnumMember] DbUpdateDocumento,
        [EnumMember] SendMail,
        [EnumMember] FailedAuthentication,
        [EnumMember] NotSaved
    }

    /// <summary>
    /// Tipo della riga di un documento (DettaglioDocumento.TipoRiga)
    /// </summary>
    public enum DettaglioDocumentoType
    {
        Operazione = 0,
        Articolo = 1,
        Griglia = 2,
        Libero = 3
    }

    public enum TipoDettaglioDocumento
    {
        /// <summary>
        /// This and the two enums below borrow DettaglioDocumentoType values, so RigaArticolo,
        /// TipoRigaDocEnum.Articolo and Ricambio are all 1 and cast back to Articolo.
        /// </summary>
        RigaArticolo = DettaglioDocumentoType.Articolo
    }

    public enum TipoRigaDocEnum
    {
        Articolo = DettaglioDocumentoType.Articolo,
        Operazione = DettaglioDocumentoType.Operazione
    }

    public enum RigaDettaglio
    {
        Ricambio = DettaglioDocumentoType.Articolo
    }
}
