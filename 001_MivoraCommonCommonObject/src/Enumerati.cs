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
        [EnumMember] ultimoMese
    }

    public enum TipoDocumentoEmesso
    {
        FL = 0,
        BL,
        FT,
        RF,
        NC,        
        RF_NP = 5,
        FT_PA = 102,
        NC_PA = 104,
        DT = 105,
        FT_PRIVATI = 112,
        NC_PRIVATI = 114,
        FT_VENDITAPRIVATI = 122,
        NC_VENDITAPRIVATI = 124,
        FT_VE = 202,
        NC_VE = 204
    }

    public enum TipoDocumentoTrasporto
    {
        BolleReso = 0,
        DDT = 1
    }

    public enum TipoFattura
    {
        Cartacea = 0,
        Elettronica
    }

    public enum TipoMailing
    {
        SMS,
        MAIL,
        FE,
        RT
    }

    [DataContract]
    public enum TipoManodopera
    {
        Manodopera1 = 1,
        Manodopera2,
        Personalizzata                
    }

    public enum TipoMezzoTrasportatore
    {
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
        NumVenditaB2B
    }
    
    public enum TipoOrdine
    {
        NessunOrdine = 0,
        OrdineAcquisto,
        Contratto,
        Convenzione,
        Ricezione
    }

    public enum TipoRegistratoreTelematico
    {
        NessunRegistratore = 0,
        Ditron,
        RtsWPos1,
    }

    [DataContract]
    public enum TipoRisorsa
    {
        [EnumMember] Tutto = -2,
        [EnumMember] Disponibili = -1,
        [EnumMember] Meccanico = 0,
        [EnumMember] Macchinario = 1
    }

    public enum TipoRitenutaAcconto
    {
        RT01 = 0,
        RT02 = 1,

    }

    [DataContract]
    public enum VeicoloClienteSearch
    {
        [EnumMember] PerRagioneSocialeETarga,
        [EnumMember] PerTarga,
        [EnumMember] PerRagioneSociale,
        [EnumMember] PerTargaConCliente,
        [EnumMember] PerRagioneSocialeConVeicolo
    }

    public enum VividStatusCode
    {
        OK,
        UnknownCompanyIdentification,
        IncorrectPassword,
        UserNameNotFound,
        UserHasNoActiveLicence
    }
}
