/*
 * Holds the logged-in workshop's details and program options as one serializable, change-notifying
 * object, and turns a name-keyed set of Opzione values into typed properties. SetValue is the
 * loader: it reads each option's string Value by key and converts it with small local helpers, so
 * a missing key gives null, false or 0 for most properties. Authorizations and
 * StatoLicenzaOfficina are not touched by SetValue, so they keep whatever was set before or after
 * it. The Intestazione region derives header text and checks from the raw fields without storing
 * anything, so those values are recomputed on every read and are never serialized.
 */
using System;
using System.Runtime.Serialization;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Mivora.Common.CommonObject
{
    /// <summary>
    /// Utente collegato: i dati dell'officina e le opzioni del programma, le autorizzazioni (modulo|0/1|...) del suo ruolo e lo stato della licenza
    /// </summary>
    [DataContract()]
    [Serializable()]
    public class GoUser : BaseObject
    {
        private string accountProfile;
        /// <summary>
        /// Not filled by SetValue and not read anywhere in this class; it stays null until a caller
        /// or the serializer assigns it.
        /// </summary>
        private List<string> authorizations;
        /// <summary>
        /// Raw int behind StatoLicenzaOfficinaEnum, kept as int so it serializes as a plain number.
        /// </summary>
        private int statoLicenzaOfficina;
        private string codiceOfficina;
        private string ragioneSociale;
        private string indirizzo;
        private string civico;
        private string cap;
        private string comune;
        private string provincia;
        private string telefono;
        private string cellulare;
        private string fax;
        private string mail;
        private string piva;
        private string codiceFiscale;
        private string rea;
        private string capitaleSociale;
        private string extraHeaderInfo;
        private string dicituraPrivacy;
        private string iban1;
        private string iban2;
        private string iban3;
        /// <summary>
        /// Null when the HeaderImage option is blank; HasHeaderImage tells apart a set name from a
        /// file that is actually there.
        /// </summary>
        private HeaderImage image;
        private int idAliqIva;
        private decimal percIva;
        private decimal percentualeMaterialeConsumo;
        private string notaFattura;
        private string notaFoglioLavoro;
        private string notaPreventivo;
        private string notaRicevutaFiscale;
        private bool canPrintIntestazioneOfficina;
        private bool canPrintCondizioniVeicoloInFdl;
        private bool flagPrnImpFoglioLav;
        private bool visColonnaSconto;
        private bool showCodProd;
        private bool includeTelInIntestazioneCliente;
        private bool isRicFiscCmFatt;
        private bool isRicFiscInDupliceCopia;
        private bool isSanMarino;
        private bool isStampaDicituraRF;
        private bool isStampaDicituraForRF_NP;
        private bool isOfficinaWithRegimeForfettario;
        private bool mostraCostoManodopera;
        private bool stampaImportiIvatiSuPrevOrdLav;
        private bool fatturatoEsteso;
        private bool masqueradeEmailAddress;
        private bool ordineRicambistaEnabled;
        private bool pIVADuplicatedEnabled;
        private int intervalloDateRicDoc;
        /// <summary>
        /// Nullable so that "no value" and a value of 0 stay distinct after SetValue.
        /// </summary>
        private double? sogliaMinimaRicambi;
        /// <summary>
        /// After SetValue this and endWorkHour always hold exactly two elements, [hour, minute].
        /// </summary>
        private int[] startWorkHour;
        private int[] endWorkHour;
        /// <summary>
        /// SetValue leaves only 30 or 60 here; a new instance holds 0 until then.
        /// </summary>
        private int periodDuration;
        private string testoDisponibilita;
        private string testoDisponibilitaPreventivo;
        private string arubaLogin;
        private string arubaPassword;
        private string arubaAlias;
        private string arubaQualitaSMS;
        private bool arubaNewPlatform2016;
        private string backupDestination;
        private bool isAutoBackup;
        private bool useExportDirXmlInvoice;
        private string exportDirXmlInvoice;
        private TipoRegistratoreTelematico tipoRegistratoreTelematico;
        private string cEExportFullPathDirectory;
        private string portaRtsWPos1;
        private string licenzaRtsWPos1;
        private string rTMaxColumns;
        private string rTMatricola;

        /// <summary>
        /// Leaves every field at its default: strings, lists and arrays null, numbers 0, flags
        /// false.
        /// </summary>
        public GoUser() { }

        /// <summary>
        /// Every property below follows one pattern: store the field, then call OnPropertyChanged
        /// with the property's own name; the DataMember attribute is what lets
        /// DataContractSerializer, and so CopyHelper.Copy, carry the value.
        /// </summary>
        [DataMember()]
        public string AccountProfile { get { return this.accountProfile; } set { this.accountProfile = value; OnPropertyChanged("AccountProfile"); } }
        /// <summary>
        /// Only assigning a new list raises the notification; adding to or removing from the
        /// current list goes through no setter and raises nothing.
        /// </summary>
        [DataMember()]
        public List<string> Authorizations { get { return this.authorizations; } set { this.authorizations = value; OnPropertyChanged("Authorizations"); } }
        [DataMember()]
        public int StatoLicenzaOfficina { get { return this.statoLicenzaOfficina; } set { this.statoLicenzaOfficina = value; OnPropertyChanged("StatoLicenzaOfficina"); } }
        [DataMember()]
        public string CodiceOfficina { get { return this.codiceOfficina; } set { this.codiceOfficina = value; OnPropertyChanged("CodiceOfficina"); } }
        [DataMember()]
        public string RagioneSociale { get { return this.ragioneSociale; } set { this.ragioneSociale = value; OnPropertyChanged("RagioneSociale"); } }
        [DataMember()]
        public string Indirizzo { get { return this.indirizzo; } set { this.indirizzo = value; OnPropertyChanged("Indirizzo"); } }
        [DataMember()]
        public string Civico { get { return this.civico; } set { this.civico = value; OnPropertyChanged("Civico"); } }
        [DataMember()]
        public string Cap { get { return this.cap; } set { this.cap = value; OnPropertyChanged("Cap"); } }
        [DataMember()]
        public string Comune { get { return this.comune; } set { this.comune = value; OnPropertyChanged("Comune"); } }
        [DataMember()]
        public string Provincia { get { return this.provincia; } set { this.provincia = value; OnPropertyChanged("Provincia"); } }
        [DataMember()]
        public string Telefono { get { return this.telefono; } set { this.telefono = value; OnPropertyChanged("Telefono"); } }
        [DataMember()]
        public string Cellulare { get { return this.cellulare; } set { this.cellulare = value; OnPropertyChanged("Cellulare"); } }
        [DataMember()]
        public string Fax { get { return this.fax; } set { this.fax = value; OnPropertyChanged("Fax"); } }
        [DataMember()]
        public string Mail { get { return this.mail; } set { this.mail = value; OnPropertyChanged("Mail"); } }
        [DataMember()]
        public string Piva { get { return this.piva; } set { this.piva = value; OnPropertyChanged("Piva"); } }
        [DataMember()]
        public string CodiceFiscale { get { return this.codiceFiscale; } set { this.codiceFiscale = value; OnPropertyChanged("CodiceFiscale"); } }
        [DataMember()]
        public string Rea { get { return this.rea; } set { this.rea = value; OnPropertyChanged("Rea"); } }
        [DataMember()]
        public string CapitaleSociale { get { return this.capitaleSociale; } set { this.capitaleSociale = value; OnPropertyChanged("CapitaleSociale"); } }
        [DataMember()]
        public string ExtraHeaderInfo { get { return this.extraHeaderInfo; } set { this.extraHeaderInfo = value; OnPropertyChanged("ExtraHeaderInfo"); } }
        [DataMember()]
        public string DicituraPrivacy { get { return this.dicituraPrivacy; } set { this.dicituraPrivacy = value; OnPropertyChanged("DicituraPrivacy"); } }
        [DataMember()]
        public string Iban1 { get { return this.iban1; } set { this.iban1 = value; OnPropertyChanged("Iban1"); } }
        [DataMember()]
        public string Iban2 { get { return this.iban2; } set { this.iban2 = value; OnPropertyChanged("Iban2"); } }
        [DataMember()]
        public string Iban3 { get { return this.iban3; } set { this.iban3 = value; OnPropertyChanged("Iban3"); } }
        /// <summary>
        /// Replacing the HeaderImage raises this notification, but changing Filename on the same
        /// object only notifies on that object.
        /// </summary>
        [DataMember()]
        public HeaderImage Image { get { return this.image; } set { this.image = value; OnPropertyChanged("Image"); } }
        [DataMember()]
        public int IdAliqIva { get { return this.idAliqIva; } set { this.idAliqIva = value; OnPropertyChanged("IdAliqIva"); } }
        [DataMember()]
        public decimal PercIva { get { return this.percIva; } set { this.percIva = value; OnPropertyChanged("PercIva"); } }
        [DataMember()]
        public decimal PercentualeMaterialeConsumo { get { return this.percentualeMaterialeConsumo; } set { this.percentualeMaterialeConsumo = value; OnPropertyChanged("PercentualeMaterialeConsumo"); } }
        [DataMember()]
        public string NotaFattura { get { return this.notaFattura; } set { this.notaFattura = value; OnPropertyChanged("NotaFattura"); } }
        [DataMember()]
        public string NotaFoglioLavoro { get { return this.notaFoglioLavoro; } set { this.notaFoglioLavoro = value; OnPropertyChanged("NotaFoglioLavoro"); } }
        [DataMember()]
        public string NotaPreventivo { get { return this.notaPreventivo; } set { this.notaPreventivo = value; OnPropertyChanged("NotaPreventivo"); } }
        [DataMember()]
        public string NotaRicevutaFiscale { get { return this.notaRicevutaFiscale; } set { this.notaRicevutaFiscale = value; OnPropertyChanged("NotaRicevutaFiscale"); } }
        [DataMember()]
        public bool CanPrintIntestazioneOfficina { get { return this.canPrintIntestazioneOfficina; } set { this.canPrintIntestazioneOfficina = value; OnPropertyChanged("CanPrintIntestazioneOfficina"); } }
        [DataMember()]
        public bool CanPrintCondizioniVeicoloInFdl { get { return this.canPrintCondizioniVeicoloInFdl; } set { this.canPrintCondizioniVeicoloInFdl = value; OnPropertyChanged("CanPrintCondizioniVeicoloInFdl"); } }
        [DataMember()]
        public bool FlagPrnImpFoglioLav { get { return this.flagPrnImpFoglioLav; } set { this.flagPrnImpFoglioLav = value; OnPropertyChanged("FlagPrnImpFoglioLav"); } }
        [DataMember()]
        public bool VisColonnaSconto { get { return this.visColonnaSconto; } set { this.visColonnaSconto = value; OnPropertyChanged("VisColonnaSconto"); } }
        [DataMember()]
        public bool ShowCodProd { get { return this.showCodProd; } set { this.showCodProd = value; OnPropertyChanged("ShowCodProd"); } }
        [DataMember()]
        public bool IncludeTelInIntestazioneCliente { get { return this.includeTelInIntestazioneCliente; } set { this.includeTelInIntestazioneCliente = value; OnPropertyChanged("IncludeTelInIntestazioneCliente"); } }
        [DataMember()]
        public bool IsRicFiscCmFatt { get { return this.isRicFiscCmFatt; } set { this.isRicFiscCmFatt = value; OnPropertyChanged("IsRicFiscCmFatt"); } }
        [DataMember()]
        public bool IsRicFiscInDupliceCopia { get { return this.isRicFiscInDupliceCopia; } set { this.isRicFiscInDupliceCopia = value; OnPropertyChanged("IsRicFiscInDupliceCopia"); } }
        [DataMember()]
        public bool IsSanMarino { get { return this.isSanMarino; } set { this.isSanMarino = value; OnPropertyChanged("IsSanMarino"); } }
        [DataMember()]
        public bool IsStampaDicituraRF { get { return this.isStampaDicituraRF; } set { this.isStampaDicituraRF = value; OnPropertyChanged("IsStampaDicituraRF"); } }
        [DataMember()]
        public bool IsStampaDicituraForRF_NP { get { return this.isStampaDicituraForRF_NP; } set { this.isStampaDicituraForRF_NP = value; OnPropertyChanged("IsStampaDicituraForRF_NP"); } }
        [DataMember()]
        public bool IsOfficinaWithRegimeForfettario { get { return this.isOfficinaWithRegimeForfettario; } set { this.isOfficinaWithRegimeForfettario = value; OnPropertyChanged("IsOfficinaWithRegimeForfettario"); } }
        [DataMember()]
        public bool MostraCostoManodopera { get { return this.mostraCostoManodopera; } set { this.mostraCostoManodopera = value; OnPropertyChanged("MostraCostoManodopera"); } }
        [DataMember()]
        public bool StampaImportiIvatiSuPrevOrdLav { get { return this.stampaImportiIvatiSuPrevOrdLav; } set { this.stampaImportiIvatiSuPrevOrdLav = value; OnPropertyChanged("StampaImportiIvatiSuPrevOrdLav"); } }
        [DataMember()]
        public bool FatturatoEsteso { get { return this.fatturatoEsteso; } set { this.fatturatoEsteso = value; OnPropertyChanged("FatturatoEsteso"); } }
        [DataMember()]
        public bool MasqueradeEmailAddress { get { return this.masqueradeEmailAddress; } set { this.masqueradeEmailAddress = value; OnPropertyChanged("MasqueradeEmailAddress"); } }
        [DataMember()]
        public bool OrdineRicambistaEnabled { get { return this.ordineRicambistaEnabled; } set { this.ordineRicambistaEnabled = value; OnPropertyChanged("OrdineRicambistaEnabled"); } }
        [DataMember()]
        public bool PIVADuplicatedEnabled { get { return this.pIVADuplicatedEnabled; } set { this.pIVADuplicatedEnabled = value; OnPropertyChanged("PIVADuplicatedEnabled"); } }
        [DataMember()]
        public int IntervalloDateRicDoc { get { return this.intervalloDateRicDoc; } set { this.intervalloDateRicDoc = value; OnPropertyChanged("IntervalloDateRicDoc"); } }
        [DataMember()]
        public double? SogliaMinimaRicambi { get { return this.sogliaMinimaRicambi; } set { this.sogliaMinimaRicambi = value; OnPropertyChanged("SogliaMinimaRicambi"); } }
        /// <summary>
        /// As with Authorizations, changing one element of the array raises no notification; assign
        /// a new array to get one.
        /// </summary>
        [DataMember()]
        public int[] StartWorkHour { get { return this.startWorkHour; } set { this.startWorkHour = value; OnPropertyChanged("StartWorkHour"); } }
        [DataMember()]
        public int[] EndWorkHour { get { return this.endWorkHour; } set { this.endWorkHour = value; OnPropertyChanged("EndWorkHour"); } }
        [DataMember()]
        public int PeriodDuration { get { return this.periodDuration; } set { this.periodDuration = value; OnPropertyChanged("PeriodDuration"); } }
        [DataMember()]
        public string TestoDisponibilita { get { return this.testoDisponibilita; } set { this.testoDisponibilita = value; OnPropertyChanged("TestoDisponibilita"); } }
        [DataMember()]
        public string TestoDisponibilitaPreventivo { get { return this.testoDisponibilitaPreventivo; } set { this.testoDisponibilitaPreventivo = value; OnPropertyChanged("TestoDisponibilitaPreventivo"); } }
        [DataMember()]
        public string ArubaLogin { get { return this.arubaLogin; } set { this.arubaLogin = value; OnPropertyChanged("ArubaLogin"); } }
        [DataMember()]
        public string ArubaPassword { get { return this.arubaPassword; } set { this.arubaPassword = value; OnPropertyChanged("ArubaPassword"); } }
        [DataMember()]
        public string ArubaAlias { get { return this.arubaAlias; } set { this.arubaAlias = value; OnPropertyChanged("ArubaAlias"); } }
        [DataMember()]
        public string ArubaQualitaSMS { get { return this.arubaQualitaSMS; } set { this.arubaQualitaSMS = value; OnPropertyChanged("ArubaQualitaSMS"); } }
        [DataMember()]
        public bool ArubaNewPlatform2016 { get { return this.arubaNewPlatform2016; } set { this.arubaNewPlatform2016 = value; OnPropertyChanged("ArubaNewPlatform2016"); } }
        [DataMember()]
        public string BackupDestination { get { return this.backupDestination; } set { this.backupDestination = value; OnPropertyChanged("BackupDestination"); } }
        [DataMember()]
        public bool IsAutoBackup { get { return this.isAutoBackup; } set { this.isAutoBackup = value; OnPropertyChanged("IsAutoBackup"); } }
        [DataMember()]
        public bool UseExportDirXmlInvoice { get { return this.useExportDirXmlInvoice; } set { this.useExportDirXmlInvoice = value; OnPropertyChanged("UseExportDirXmlInvoice"); } }
        [DataMember()]
        public string ExportDirXmlInvoice { get { return this.exportDirXmlInvoice; } set { this.exportDirXmlInvoice = value; OnPropertyChanged("ExportDirXmlInvoice"); } }
        [DataMember()]
        public TipoRegistratoreTelematico TipoRegistratoreTelematico { get { return this.tipoRegistratoreTelematico; } set { this.tipoRegistratoreTelematico = value; OnPropertyChanged("TipoRegistratoreTelematico"); } }
        [DataMember()]
        public string CEExportFullPathDirectory { get { return this.cEExportFullPathDirectory; } set { this.cEExportFullPathDirectory = value; OnPropertyChanged("CEExportFullPathDirectory"); } }
        [DataMember()]
        public string PortaRtsWPos1 { get { return this.portaRtsWPos1; } set { this.portaRtsWPos1 = value; OnPropertyChanged("PortaRtsWPos1"); } }
        [DataMember()]
        public string LicenzaRtsWPos1 { get { return this.licenzaRtsWPos1; } set { this.licenzaRtsWPos1 = value; OnPropertyChanged("LicenzaRtsWPos1"); } }
        [DataMember()]
        public string RTMaxColumns { get { return this.rTMaxColumns; } set { this.rTMaxColumns = value; OnPropertyChanged("RTMaxColumns"); } }
        [DataMember()]
        public string RTMatricola { get { return this.rTMatricola; } set { this.rTMatricola = value; OnPropertyChanged("RTMatricola"); } }

        /// <summary>
        /// Cast with no range check: 3 reads as Demo, while an out-of-range 9 stays an undefined
        /// enum value instead of failing. It is not a DataMember, so only the int travels.
        /// </summary>
        public LicenceState StatoLicenzaOfficinaEnum { get { return (LicenceState)statoLicenzaOfficina; } }

        #region Intestazione
        /// <summary>
        /// Returns empty instead of null, so callers can use the result directly, for example its
        /// Length.
        /// </summary>
        public string IntestazioneRagSoc { get { return ragioneSociale ?? string.Empty; } }

        /// <summary>
        /// Indirizzo e civico - CAP comune (provincia)
        /// </summary>
        public string IntestazioneIndirizzo
        {
            get
            {
                // Trimming drops the joining space when a part is missing: indirizzo "X" with
                // civico null gives "X", and both null give "".
                string via = ((indirizzo ?? string.Empty) + " " + (civico ?? string.Empty)).Trim();
                // The province is appended in brackets only if it is not blank: cap "12345",
                // comune null, provincia blank gives "12345".
                string localita = ((cap ?? string.Empty) + " " + (comune ?? string.Empty)).Trim() + (string.IsNullOrWhiteSpace(provincia) ? string.Empty : " (" + provincia + ")");
                // The dash goes in only when both parts are non-empty, so street "X" with no
                // locality gives "X" and not "X - ", and with neither part the result is "".
                return via + (via.Length > 0 && localita.Length > 0 ? " - " : string.Empty) + localita;
            }
        }

        /// <summary>
        /// Ragione sociale e indirizzo, su due righe (|) per il documento di trasporto
        /// </summary>
        public string IntestazioneIndirizzoForDdt { get { return IntestazioneRagSoc + "|" + IntestazioneIndirizzo; } }

        /// <summary>
        /// Ragione sociale e indirizzo su una riga
        /// </summary>
        public string Intestazione { get { return IntestazioneRagSoc + " - " + IntestazioneIndirizzo; } }

        /// <summary>
        /// Checks iban1, then iban2, then iban3 and returns the first that is not null or
        /// whitespace; with iban1 blank and iban2 set it returns iban2, and with all three blank it
        /// returns null.
        /// </summary>
        public string FirstIbanValue { get { return new[] { iban1, iban2, iban3 }.FirstOrDefault(i => !string.IsNullOrWhiteSpace(i)); } }

        /// <summary>
        /// Exist returns false at once for a blank file name; otherwise it builds the path through
        /// FolderHeader, which creates the header folder, and it checks the disk on every read.
        /// </summary>
        public bool HasHeaderImage { get { return image != null && image.Exist; } }

        /// <summary>
        /// Dati dell'officina obbligatori presenti: ragione sociale, indirizzo, CAP, comune e partita IVA
        /// </summary>
        public bool IsComplete
        {
            // All five must be non-blank; civico, provincia and CodiceFiscale are not required, so
            // a record with a codice fiscale but no piva is incomplete.
            get { return new[] { ragioneSociale, indirizzo, cap, comune, piva }.All(v => !string.IsNullOrWhiteSpace(v)); }
        }
        #endregion

        #region SetValue
        /// <summary>
        /// Aggiorna l'utente con le opzioni (per nome) appena salvate
        /// </summary>
        public void SetValue(Dictionary<string, Opzione> opzioni)
        {
            // Returns null when the dictionary is null, the key is absent or the entry is null.
            // Keys are matched by the dictionary's own comparer, so with the default one case
            // matters, as in "civico" next to "Cap".
            string s(string k) { return opzioni != null && opzioni.ContainsKey(k) && opzioni[k] != null ? opzioni[k].Value : null; }
            // Only the exact string "1" is true; "true", " 1", "0" and null all give false.
            bool b(string k) { return s(k) == "1"; }
            // Commas become dots before an invariant-culture parse, so "22,5" and "22.5" both give
            // 22.5. "1.234,5" turns into "1.234.5" and fails, returning 0, as null and non-numeric
            // text also do.
            decimal d(string k) { decimal v; return decimal.TryParse((s(k) ?? string.Empty).Replace(',', '.'), NumberStyles.Number, CultureInfo.InvariantCulture, out v) ? v : 0; }
            // Parses with the current culture; a missing or non-numeric value gives 0.
            int n(string k) { int v; return int.TryParse(s(k), out v) ? v : 0; }
            // Splits on ':' or '.' and keeps the first two parts as [hour, minute], each 0 if
            // missing or not numeric: "08:30" gives [8, 30], "9" gives [9, 0], null gives [0, 0],
            // and seconds are dropped. The values are not range-checked, so "25:99" gives [25,
            // 99].
            int[] ora(string k) { int[] hm = (s(k) ?? string.Empty).Split(':', '.').Select(p => { int v; return int.TryParse(p, out v) ? v : 0; }).ToArray(); return new[] { hm.Length > 0 ? hm[0] : 0, hm.Length > 1 ? hm[1] : 0 }; }

            // Option keys often differ from the property names and in case, e.g. Comune comes from
            // "Citta" and Mail from "email", so each key string must match the dictionary's key
            // exactly or the property silently falls back to its default.
            CodiceOfficina = s("CodOff");
            RagioneSociale = s("RagSoc");
            Indirizzo = s("Indirizzo");
            Civico = s("civico");
            Cap = s("Cap");
            Comune = s("Citta");
            Provincia = s("prov");
            Telefono = s("Tel");
            Cellulare = s("Cellulare");
            Fax = s("Fax");
            Mail = s("email");
            Piva = s("PIva");
            CodiceFiscale = s("CF");
            Rea = s("Rea");
            CapitaleSociale = s("CapitaleSociale");
            ExtraHeaderInfo = s("ExtraHeaderInfo");
            DicituraPrivacy = s("DicituraPrivacy");
            Iban1 = s("Iban1");
            Iban2 = s("Iban2");
            Iban3 = s("Iban3");
            AccountProfile = s("UserType");
            // A new HeaderImage is built from the file name on each call, so IsChanged starts
            // false and any earlier Image object is replaced even when the name has not changed.
            Image = string.IsNullOrWhiteSpace(s("HeaderImage")) ? null : new HeaderImage { Filename = s("HeaderImage") };
            IdAliqIva = n("IDAliqIVA");
            PercIva = d("PercIVA");
            PercentualeMaterialeConsumo = d("PercMatCons");
            NotaFattura = s("AnnotFatt");
            NotaFoglioLavoro = s("AnnotFoglioLav");
            NotaPreventivo = s("AnnotPrevent");
            NotaRicevutaFiscale = s("AnnotRicFisc");
            CanPrintIntestazioneOfficina = b("FlagPrnIntest");
            CanPrintCondizioniVeicoloInFdl = b("FlagPrnCondizioniVeicoloInFoglioLav");
            FlagPrnImpFoglioLav = b("FlagPrnImpFoglioLav");
            VisColonnaSconto = b("VisColonnaSconto");
            ShowCodProd = b("ShowCodProd");
            IncludeTelInIntestazioneCliente = b("IncludeTelInIntestazioneCliente");
            IsRicFiscCmFatt = b("FlagRicFisc");
            IsRicFiscInDupliceCopia = b("FlagRicFiscInDupliceCopia");
            IsSanMarino = b("FlagSanMarino");
            IsStampaDicituraRF = b("FlagStampaDicituraRF");
            IsStampaDicituraForRF_NP = b("FlagStampaDicituraForRF_NP");
            IsOfficinaWithRegimeForfettario = b("StampaDocumentiInRegimeForfettario");
            MostraCostoManodopera = b("MostraCostoManodoperaEnabled");
            StampaImportiIvatiSuPrevOrdLav = b("StampaPrevOrdLavWithImportiIvati");
            FatturatoEsteso = b("FatturatoEsteso");
            MasqueradeEmailAddress = b("MasqueradeEmailAddress");
            OrdineRicambistaEnabled = b("OrdineRicambistaEnabled");
            PIVADuplicatedEnabled = b("PIVADuplicatedEnabled");
            // The key FiltroDateRicDoc differs from the property name; a missing value gives 0.
            IntervalloDateRicDoc = n("FiltroDateRicDoc");
            // A blank option stays null, but a non-blank value that fails to parse becomes 0.0,
            // e.g. "abc" gives 0 and not null.
            SogliaMinimaRicambi = string.IsNullOrWhiteSpace(s("SogliaMinimaRicambi")) ? (double?)null : (double)d("SogliaMinimaRicambi");
            // Start and end are parsed on their own; nothing here checks that the end comes after
            // the start.
            StartWorkHour = ora("OraInizio");
            EndWorkHour = ora("OraFine");
            // Only two durations are possible: SchedStep equal to "1" gives 30, anything else,
            // including a missing key, gives 60.
            PeriodDuration = b("SchedStep") ? 30 : 60;
            TestoDisponibilita = s("TestoDisponibilita");
            TestoDisponibilitaPreventivo = s("TestoDisponibilitaPreventivo");
            ArubaLogin = s("ArubaLogin");
            ArubaPassword = s("ArubaPassword");
            ArubaAlias = s("ArubaAlias");
            ArubaQualitaSMS = s("ArubaQualitaSMS");
            ArubaNewPlatform2016 = b("ArubaNewPlatform2016");
            BackupDestination = s("BackupDestination");
            IsAutoBackup = b("AutoSave");
            UseExportDirXmlInvoice = b("UseExportDirXmlInvoice");
            ExportDirXmlInvoice = s("ExportDirXmlInvoice");
            // n gives 0 for a missing key, and the cast to byte keeps only the low 8 bits in the
            // default unchecked context, so 256 becomes 0 and -1 becomes 255 before the
            // conversion.
            TipoRegistratoreTelematico = Utils.Byte2TipoRegistratoreTelematico((byte)n("TipoRegistratoreTelematico"));
            CEExportFullPathDirectory = s("ExportFullPathDirectory");
            PortaRtsWPos1 = s("PortaRtsWPos1");
            LicenzaRtsWPos1 = s("LicenzaRtsWPos1");
            RTMaxColumns = s("RTMaxColumns");
            RTMatricola = s("RTMatricola");
        }
        #endregion
    }
}
