namespace ObreTo.Resource {
    /// <summary>
    ///   Una classe di risorse fortemente tipizzata per la ricerca di stringhe localizzate e così via.
    /// </summary>
    // Questa classe è stata generata automaticamente dalla classe StronglyTypedResourceBuilder
    // tramite uno strumento quale ResGen o Visual Studio.
    // Per aggiungere o rimuovere un membro, modificare il file con estensione ResX ed eseguire nuovamente ResGen
    // con l'opzione /str oppure ricompilare il progetto VS.
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public partial class Language {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Language() {
        }
        
        /// <summary>
        ///   Restituisce l'istanza di ResourceManager nella cache utilizzata da questa classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager(
                        "ObreTo.Resource.Language", typeof(Language).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Esegue l'override della proprietà CurrentUICulture del thread corrente per tutte le
        ///   ricerche di risorse eseguite utilizzando questa classe di risorse fortemente tipizzata.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base _TotArrotondamento
        /// </summary>
        public static string _TotArrotondamento {
            get {
                return ResourceManager.GetString("_TotArrotondamento", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base Abilitato
        /// </summary>
        public static string Abilitato {
            get {
                return ResourceManager.GetString("Abilitato", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base Acconto
        /// </summary>
        public static string Acconto {
            get {
                return ResourceManager.GetString("Acconto", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base Add
        /// </summary>
        public static string Add {
            get {
                return ResourceManager.GetString("Add", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base Agosto
        /// </summary>
        public static string Agosto {
            get {
                return ResourceManager.GetString("Agosto", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base alert
        /// </summary>
        public static string alert {
            get {
                return ResourceManager.GetString("alert", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base ALERT_MAXLENGTH
        /// </summary>
        public static string ALERT_MAXLENGTH {
            get {
                return ResourceManager.GetString("ALERT_MAXLENGTH", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base ALERT_SEARCH_ARTICLE_CODPRODUTTORE
        /// </summary>
        public static string ALERT_SEARCH_ARTICLE_CODPRODUTTORE {
            get {
                return ResourceManager.GetString("ALERT_SEARCH_ARTICLE_CODPRODUTTORE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base AlertCodiceErariale
        /// </summary>
        public static string AlertCodiceErariale {
            get {
                return ResourceManager.GetString("AlertCodiceErariale", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base AlertEU
        /// </summary>
        public static string AlertEU {
            get {
                return ResourceManager.GetString("AlertEU", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base alertFormatDataCreazione
        /// </summary>
        public static string alertFormatDataCreazione {
            get {
                return ResourceManager.GetString("alertFormatDataCreazione", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base alertIllegalCharacter
        /// </summary>
        public static string alertIllegalCharacter {
            get {
                return ResourceManager.GetString("alertIllegalCharacter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base AlertNotEU
        /// </summary>
        public static string AlertNotEU {
            get {
                return ResourceManager.GetString("AlertNotEU", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base AlertNotItaly
        /// </summary>
        public static string AlertNotItaly {
            get {
                return ResourceManager.GetString("AlertNotItaly", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base alertNumericalValueSize
        /// </summary>
        public static string alertNumericalValueSize {
            get {
                return ResourceManager.GetString("alertNumericalValueSize", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base AliasObbligatorio
        /// </summary>
        public static string AliasObbligatorio {
            get {
                return ResourceManager.GetString("AliasObbligatorio", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base Aliment
        /// </summary>
        public static string Aliment {
            get {
                return ResourceManager.GetString("Aliment", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base AllRicambi
        /// </summary>
        public static string AllRicambi {
            get {
                return ResourceManager.GetString("AllRicambi", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base AltroLbl
        /// </summary>
        public static string AltroLbl {
            get {
                return ResourceManager.GetString("AltroLbl", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base AltroMod
        /// </summary>
        public static string AltroMod {
            get {
                return ResourceManager.GetString("AltroMod", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base altroModello
        /// </summary>
        public static string altroModello {
            get {
                return ResourceManager.GetString("altroModello", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base AltroMotore
        /// </summary>
        public static string AltroMotore {
            get {
                return ResourceManager.GetString("AltroMotore", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base anagDisab
        /// </summary>
        public static string anagDisab {
            get {
                return ResourceManager.GetString("anagDisab", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base AnagFrom
        /// </summary>
        public static string AnagFrom {
            get {
                return ResourceManager.GetString("AnagFrom", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base AnagraficaTest
        /// </summary>
        public static string AnagraficaTest {
            get {
                return ResourceManager.GetString("AnagraficaTest", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base AnagTo
        /// </summary>
        public static string AnagTo {
            get {
                return ResourceManager.GetString("AnagTo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base AnniGaranzia
        /// </summary>
        public static string AnniGaranzia {
            get {
                return ResourceManager.GetString("AnniGaranzia", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base annoImmatr
        /// </summary>
        public static string annoImmatr {
            get {
                return ResourceManager.GetString("annoImmatr", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base AnnoUltRev
        /// </summary>
        public static string AnnoUltRev {
            get {
                return ResourceManager.GetString("AnnoUltRev", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base annullaArr
        /// </summary>
        public static string annullaArr {
            get {
                return ResourceManager.GetString("annullaArr", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base appCmdClearAll
        /// </summary>
        public static string appCmdClearAll {
            get {
                return ResourceManager.GetString("appCmdClearAll", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base appCmdInviaMail
        /// </summary>
        public static string appCmdInviaMail {
            get {
                return ResourceManager.GetString("appCmdInviaMail", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base appCmdInviaSMS
        /// </summary>
        public static string appCmdInviaSMS {
            get {
                return ResourceManager.GetString("appCmdInviaSMS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base Aprile
        /// </summary>
        public static string Aprile {
            get {
                return ResourceManager.GetString("Aprile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base Arrotondamento
        /// </summary>
        public static string Arrotondamento {
            get {
                return ResourceManager.GetString("Arrotondamento", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base ArrotondamentoStorno
        /// </summary>
        public static string ArrotondamentoStorno {
            get {
                return ResourceManager.GetString("ArrotondamentoStorno", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base artArticleNr
        /// </summary>
        public static string artArticleNr {
            get {
                return ResourceManager.GetString("artArticleNr", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base artCategoria
        /// </summary>
        public static string artCategoria {
            get {
                return ResourceManager.GetString("artCategoria", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base artCodice
        /// </summary>
        public static string artCodice {
            get {
                return ResourceManager.GetString("artCodice", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base ArticleNr
        /// </summary>
        public static string ArticleNr {
            get {
                return ResourceManager.GetString("ArticleNr", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base articleSelected
        /// </summary>
        public static string articleSelected {
            get {
                return ResourceManager.GetString("articleSelected", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base ArticoloNonTrovato
        /// </summary>
        public static string ArticoloNonTrovato {
            get {
                return ResourceManager.GetString("ArticoloNonTrovato", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base Aspiratore
        /// </summary>
        public static string Aspiratore {
            get {
                return ResourceManager.GetString("Aspiratore", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base AuthenticationFailed
        /// </summary>
        public static string AuthenticationFailed {
            get {
                return ResourceManager.GetString("AuthenticationFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base autoBackupInfo
        /// </summary>
        public static string autoBackupInfo {
            get {
                return ResourceManager.GetString("autoBackupInfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base Autorizzato
        /// </summary>
        public static string Autorizzato {
            get {
                return ResourceManager.GetString("Autorizzato", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base AutosendCopy
        /// </summary>
        public static string AutosendCopy {
            get {
                return ResourceManager.GetString("AutosendCopy", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base Autoveicoli
        /// </summary>
        public static string Autoveicoli {
            get {
                return ResourceManager.GetString("Autoveicoli", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base azienda
        /// </summary>
        public static string azienda {
            get {
                return ResourceManager.GetString("azienda", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base Banca
        /// </summary>
        public static string Banca {
            get {
                return ResourceManager.GetString("Banca", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base BancaABILbl
        /// </summary>
        public static string BancaABILbl {
            get {
                return ResourceManager.GetString("BancaABILbl", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base BancaAgenzLbl
        /// </summary>
        public static string BancaAgenzLbl {
            get {
                return ResourceManager.GetString("BancaAgenzLbl", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base BancaCABLbl
        /// </summary>
        public static string BancaCABLbl {
            get {
                return ResourceManager.GetString("BancaCABLbl", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base BancaCINLbl
        /// </summary>
        public static string BancaCINLbl {
            get {
                return ResourceManager.GetString("BancaCINLbl", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base BancaLbl
        /// </summary>
        public static string BancaLbl {
            get {
                return ResourceManager.GetString("BancaLbl", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base BarCodeComment
        /// </summary>
        public static string BarCodeComment {
            get {
                return ResourceManager.GetString("BarCodeComment", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base bdTitScadenzeClienti
        /// </summary>
        public static string bdTitScadenzeClienti {
            get {
                return ResourceManager.GetString("bdTitScadenzeClienti", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base bdTitScadenzeFornitori
        /// </summary>
        public static string bdTitScadenzeFornitori {
            get {
                return ResourceManager.GetString("bdTitScadenzeFornitori", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base BE
        /// </summary>
        public static string BE {
            get {
                return ResourceManager.GetString("BE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base BolBlue
        /// </summary>
        public static string BolBlue {
            get {
                return ResourceManager.GetString("BolBlue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base btnAnnulla
        /// </summary>
        public static string btnAnnulla {
            get {
                return ResourceManager.GetString("btnAnnulla", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base btnAssociaNuovoVeicolo
        /// </summary>
        public static string btnAssociaNuovoVeicolo {
            get {
                return ResourceManager.GetString("btnAssociaNuovoVeicolo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base btnAssociaVeicoloEsistente
        /// </summary>
        public static string btnAssociaVeicoloEsistente {
            get {
                return ResourceManager.GetString("btnAssociaVeicoloEsistente", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base btnAttiva
        /// </summary>
        public static string btnAttiva {
            get {
                return ResourceManager.GetString("btnAttiva", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base BtnAttivaAssistenzaStradale
        /// </summary>
        public static string BtnAttivaAssistenzaStradale {
            get {
                return ResourceManager.GetString("BtnAttivaAssistenzaStradale", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base btnAvvia
        /// </summary>
        public static string btnAvvia {
            get {
                return ResourceManager.GetString("btnAvvia", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base btnBollaReso
        /// </summary>
        public static string btnBollaReso {
            get {
                return ResourceManager.GetString("btnBollaReso", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base btnBrowseCE
        /// </summary>
        public static string btnBrowseCE {
            get {
                return ResourceManager.GetString("btnBrowseCE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base btnBrowseWebcat
        /// </summary>
        public static string btnBrowseWebcat {
            get {
                return ResourceManager.GetString("btnBrowseWebcat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base btnCancel
        /// </summary>
        public static string btnCancel {
            get {
                return ResourceManager.GetString("btnCancel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base btnCancellaAnagSel
        /// </summary>
        public static string btnCancellaAnagSel {
            get {
                return ResourceManager.GetString("btnCancellaAnagSel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base btnCaricaAnagSel
        /// </summary>
        public static string btnCaricaAnagSel {
            get {
                return ResourceManager.GetString("btnCaricaAnagSel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base BtnCEBE
        /// </summary>
        public static string BtnCEBE {
            get {
                return ResourceManager.GetString("BtnCEBE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base BtnCERH
        /// </summary>
        public static string BtnCERH {
            get {
                return ResourceManager.GetString("BtnCERH", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base btnDDT
        /// </summary>
        public static string btnDDT {
            get {
                return ResourceManager.GetString("btnDDT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base btnDisattivaAnagSel
        /// </summary>
        public static string btnDisattivaAnagSel {
            get {
                return ResourceManager.GetString("btnDisattivaAnagSel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base btnModifica
        /// </summary>
        public static string btnModifica {
            get {
                return ResourceManager.GetString("btnModifica", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base BtnModifyArticle
        /// </summary>
        public static string BtnModifyArticle {
            get {
                return ResourceManager.GetString("BtnModifyArticle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base BtnNewArt
        /// </summary>
        public static string BtnNewArt {
            get {
                return ResourceManager.GetString("BtnNewArt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base BtnNewArtCE
        /// </summary>
        public static string BtnNewArtCE {
            get {
                return ResourceManager.GetString("BtnNewArtCE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base BtnNewArtCEFree
        /// </summary>
        public static string BtnNewArtCEFree {
            get {
                return ResourceManager.GetString("BtnNewArtCEFree", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base BtnNewOper
        /// </summary>
        public static string BtnNewOper {
            get {
                return ResourceManager.GetString("BtnNewOper", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base BtnNewRiga
        /// </summary>
        public static string BtnNewRiga {
            get {
                return ResourceManager.GetString("BtnNewRiga", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base btnOK
        /// </summary>
        public static string btnOK {
            get {
                return ResourceManager.GetString("btnOK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base BtnOpenRicInMagaz
        /// </summary>
        public static string BtnOpenRicInMagaz {
            get {
                return ResourceManager.GetString("BtnOpenRicInMagaz", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base BtnPrintAssistenzaStradale
        /// </summary>
        public static string BtnPrintAssistenzaStradale {
            get {
                return ResourceManager.GetString("BtnPrintAssistenzaStradale", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base BtnRefreshPrice
        /// </summary>
        public static string BtnRefreshPrice {
            get {
                return ResourceManager.GetString("BtnRefreshPrice", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base btnSfoglia
        /// </summary>
        public static string btnSfoglia {
            get {
                return ResourceManager.GetString("btnSfoglia", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base BtnSmaltimentoRifiuti
        /// </summary>
        public static string BtnSmaltimentoRifiuti {
            get {
                return ResourceManager.GetString("BtnSmaltimentoRifiuti", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base btnSvuota
        /// </summary>
        public static string btnSvuota {
            get {
                return ResourceManager.GetString("btnSvuota", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base BtnTagliando
        /// </summary>
        public static string BtnTagliando {
            get {
                return ResourceManager.GetString("BtnTagliando", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base btnUnisciAnag
        /// </summary>
        public static string btnUnisciAnag {
            get {
                return ResourceManager.GetString("btnUnisciAnag", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base btnVerificaRevisione
        /// </summary>
        public static string btnVerificaRevisione {
            get {
                return ResourceManager.GetString("btnVerificaRevisione", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base BusyAppButton
        /// </summary>
        public static string BusyAppButton {
            get {
                return ResourceManager.GetString("BusyAppButton", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base BusyConnectionErrorButton
        /// </summary>
        public static string BusyConnectionErrorButton {
            get {
                return ResourceManager.GetString("BusyConnectionErrorButton", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base BusyConnectionErrorMessage
        /// </summary>
        public static string BusyConnectionErrorMessage {
            get {
                return ResourceManager.GetString("BusyConnectionErrorMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base BusyTagliandoAppButton
        /// </summary>
        public static string BusyTagliandoAppButton {
            get {
                return ResourceManager.GetString("BusyTagliandoAppButton", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base BusyTagliandoOpenMessage
        /// </summary>
        public static string BusyTagliandoOpenMessage {
            get {
                return ResourceManager.GetString("BusyTagliandoOpenMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base BusyTagliandoOpenMessageInfo
        /// </summary>
        public static string BusyTagliandoOpenMessageInfo {
            get {
                return ResourceManager.GetString("BusyTagliandoOpenMessageInfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base c
        /// </summary>
        public static string c {
            get {
                return ResourceManager.GetString("c", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base C_Auto
        /// </summary>
        public static string C_Auto {
            get {
                return ResourceManager.GetString("C_Auto", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base C_Manual
        /// </summary>
        public static string C_Manual {
            get {
                return ResourceManager.GetString("C_Manual", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base Calcola
        /// </summary>
        public static string Calcola {
            get {
                return ResourceManager.GetString("Calcola", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base Cambia
        /// </summary>
        public static string Cambia {
            get {
                return ResourceManager.GetString("Cambia", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base cancelOrderQuestion
        /// </summary>
        public static string cancelOrderQuestion {
            get {
                return ResourceManager.GetString("cancelOrderQuestion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base CancelSelectionButton
        /// </summary>
        public static string CancelSelectionButton {
            get {
                return ResourceManager.GetString("CancelSelectionButton", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base canDeliveryNotificationMessage
        /// </summary>
        public static string canDeliveryNotificationMessage {
            get {
                return ResourceManager.GetString("canDeliveryNotificationMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base CAP
        /// </summary>
        public static string CAP {
            get {
                return ResourceManager.GetString("CAP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base Caparra
        /// </summary>
        public static string Caparra {
            get {
                return ResourceManager.GetString("Caparra", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base CapLbl
        /// </summary>
        public static string CapLbl {
            get {
                return ResourceManager.GetString("CapLbl", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base CapNonValido
        /// </summary>
        public static string CapNonValido {
            get {
                return ResourceManager.GetString("CapNonValido", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base CarichiAMagazzino
        /// </summary>
        public static string CarichiAMagazzino {
            get {
                return ResourceManager.GetString("CarichiAMagazzino", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base CarichiMultipliPassati
        /// </summary>
        public static string CarichiMultipliPassati {
            get {
                return ResourceManager.GetString("CarichiMultipliPassati", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base carico
        /// </summary>
        public static string carico {
            get {
                return ResourceManager.GetString("carico", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base CatDescrLabel
        /// </summary>
        public static string CatDescrLabel {
            get {
                return ResourceManager.GetString("CatDescrLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base CatMercCod
        /// </summary>
        public static string CatMercCod {
            get {
                return ResourceManager.GetString("CatMercCod", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base CatMercLbr
        /// </summary>
        public static string CatMercLbr {
            get {
                return ResourceManager.GetString("CatMercLbr", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base CC
        /// </summary>
        public static string CC {
            get {
                return ResourceManager.GetString("CC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base Ceduto
        /// </summary>
        public static string Ceduto {
            get {
                return ResourceManager.GetString("Ceduto", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base CertificatoConformit
        /// </summary>
        public static string CertificatoConformit {
            get {
                return ResourceManager.GetString("CertificatoConformit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base certificatoConformitaAdvise
        /// </summary>
        public static string certificatoConformitaAdvise {
            get {
                return ResourceManager.GetString("certificatoConformitaAdvise", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base certificatoConformitaQuestion
        /// </summary>
        public static string certificatoConformitaQuestion {
            get {
                return ResourceManager.GetString("certificatoConformitaQuestion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base CertificatoWizard
        /// </summary>
        public static string CertificatoWizard {
            get {
                return ResourceManager.GetString("CertificatoWizard", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base CertStep1
        /// </summary>
        public static string CertStep1 {
            get {
                return ResourceManager.GetString("CertStep1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base CertStep1Desc
        /// </summary>
        public static string CertStep1Desc {
            get {
                return ResourceManager.GetString("CertStep1Desc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base CertStep2
        /// </summary>
        public static string CertStep2 {
            get {
                return ResourceManager.GetString("CertStep2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base CertStep2Desc1
        /// </summary>
        public static string CertStep2Desc1 {
            get {
                return ResourceManager.GetString("CertStep2Desc1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base CertStep2Desc2
        /// </summary>
        public static string CertStep2Desc2 {
            get {
                return ResourceManager.GetString("CertStep2Desc2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base CertStep2Desc3
        /// </summary>
        public static string CertStep2Desc3 {
            get {
                return ResourceManager.GetString("CertStep2Desc3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base CertStep3
        /// </summary>
        public static string CertStep3 {
            get {
                return ResourceManager.GetString("CertStep3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base CertStep3Desc1
        /// </summary>
        public static string CertStep3Desc1 {
            get {
                return ResourceManager.GetString("CertStep3Desc1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base CertStep3Desc2
        /// </summary>
        public static string CertStep3Desc2 {
            get {
                return ResourceManager.GetString("CertStep3Desc2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base CeTargaClassify
        /// </summary>
        public static string CeTargaClassify {
            get {
                return ResourceManager.GetString("CeTargaClassify", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base CeTargaClassifyQuestion
        /// </summary>
        public static string CeTargaClassifyQuestion {
            get {
                return ResourceManager.GetString("CeTargaClassifyQuestion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base CeTargaNotFoundAdvise
        /// </summary>
        public static string CeTargaNotFoundAdvise {
            get {
                return ResourceManager.GetString("CeTargaNotFoundAdvise", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base CeTargaPartialFoundAdvise
        /// </summary>
        public static string CeTargaPartialFoundAdvise {
            get {
                return ResourceManager.GetString("CeTargaPartialFoundAdvise", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base CeTargaPartialFoundStartAdvise
        /// </summary>
        public static string CeTargaPartialFoundStartAdvise {
            get {
                return ResourceManager.GetString("CeTargaPartialFoundStartAdvise", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base CeTargaRevisionExpired
        /// </summary>
        public static string CeTargaRevisionExpired {
            get {
                return ResourceManager.GetString("CeTargaRevisionExpired", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base CeTargaRevisionExpiredAdvise
        /// </summary>
        public static string CeTargaRevisionExpiredAdvise {
            get {
                return ResourceManager.GetString("CeTargaRevisionExpiredAdvise", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base CheckUpdates
        /// </summary>
        public static string CheckUpdates {
            get {
                return ResourceManager.GetString("CheckUpdates", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base Chiudi
        /// </summary>
        public static string Chiudi {
            get {
                return ResourceManager.GetString("Chiudi", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base Chiusi
        /// </summary>
        public static string Chiusi {
            get {
                return ResourceManager.GetString("Chiusi", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base Cig
        /// </summary>
        public static string Cig {
            get {
                return ResourceManager.GetString("Cig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base cilindrata
        /// </summary>
        public static string cilindrata {
            get {
                return ResourceManager.GetString("cilindrata", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base Ckb_tampa_Assist_Stradale
        /// </summary>
        public static string Ckb_tampa_Assist_Stradale {
            get {
                return ResourceManager.GetString("Ckb_tampa_Assist_Stradale", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base CkbLegendMagazzino
        /// </summary>
        public static string CkbLegendMagazzino {
            get {
                return ResourceManager.GetString("CkbLegendMagazzino", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base CkbLegendRigaLibera
        /// </summary>
        public static string CkbLegendRigaLibera {
            get {
                return ResourceManager.GetString("CkbLegendRigaLibera", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base ckbVisDatiVeicoloLabel
        /// </summary>
        public static string ckbVisDatiVeicoloLabel {
            get {
                return ResourceManager.GetString("ckbVisDatiVeicoloLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base Cliente
        /// </summary>
        public static string Cliente {
            get {
                return ResourceManager.GetString("Cliente", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base Cliente_Fornitore
        /// </summary>
        public static string Cliente_Fornitore {
            get {
                return ResourceManager.GetString("Cliente_Fornitore", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base codArt
        /// </summary>
        public static string codArt {
            get {
                return ResourceManager.GetString("codArt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base codArticolo
        /// </summary>
        public static string codArticolo {
            get {
                return ResourceManager.GetString("codArticolo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base codConcorrenza
        /// </summary>
        public static string codConcorrenza {
            get {
                return ResourceManager.GetString("codConcorrenza", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base CodDestinatario_B2B
        /// </summary>
        public static string CodDestinatario_B2B {
            get {
                return ResourceManager.GetString("CodDestinatario_B2B", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base CodFis
        /// </summary>
        public static string CodFis {
            get {
                return ResourceManager.GetString("CodFis", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base Codice
        /// </summary>
        public static string Codice {
            get {
                return ResourceManager.GetString("Codice", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base CodiceErrore
        /// </summary>
        public static string CodiceErrore {
            get {
                return ResourceManager.GetString("CodiceErrore", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base CodiceFatturaElettr
        /// </summary>
        public static string CodiceFatturaElettr {
            get {
                return ResourceManager.GetString("CodiceFatturaElettr", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base CodiceLotteriaLabel
        /// </summary>
        public static string CodiceLotteriaLabel {
            get {
                return ResourceManager.GetString("CodiceLotteriaLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base CodiceRegistratoreTelematico
        /// </summary>
        public static string CodiceRegistratoreTelematico {
            get {
                return ResourceManager.GetString("CodiceRegistratoreTelematico", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base CodiceRiferimentoReparto
        /// </summary>
        public static string CodiceRiferimentoReparto {
            get {
                return ResourceManager.GetString("CodiceRiferimentoReparto", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base codMotor
        /// </summary>
        public static string codMotor {
            get {
                return ResourceManager.GetString("codMotor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base CodMotore
        /// </summary>
        public static string CodMotore {
            get {
                return ResourceManager.GetString("CodMotore", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base codOE
        /// </summary>
        public static string codOE {
            get {
                return ResourceManager.GetString("codOE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base CodPostaleLbl
        /// </summary>
        public static string CodPostaleLbl {
            get {
                return ResourceManager.GetString("CodPostaleLbl", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base codProduttore
        /// </summary>
        public static string codProduttore {
            get {
                return ResourceManager.GetString("codProduttore", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base codMivora
        /// </summary>
        public static string codMivora {
            get {
                return ResourceManager.GetString("codMivora", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base Coefficiente
        /// </summary>
        public static string Coefficiente {
            get {
                return ResourceManager.GetString("Coefficiente", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base Cognome
        /// </summary>
        public static string Cognome {
            get {
                return ResourceManager.GetString("Cognome", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base ColumnCodProdDescr
        /// </summary>
        public static string ColumnCodProdDescr {
            get {
                return ResourceManager.GetString("ColumnCodProdDescr", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base ColumnOnlyDescr
        /// </summary>
        public static string ColumnOnlyDescr {
            get {
                return ResourceManager.GetString("ColumnOnlyDescr", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base ComuneEdit
        /// </summary>
        public static string ComuneEdit {
            get {
                return ResourceManager.GetString("ComuneEdit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base comuneEstero
        /// </summary>
        public static string comuneEstero {
            get {
                return ResourceManager.GetString("comuneEstero", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base ComuneLbl
        /// </summary>
        public static string ComuneLbl {
            get {
                return ResourceManager.GetString("ComuneLbl", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base ComuneNascita
        /// </summary>
        public static string ComuneNascita {
            get {
                return ResourceManager.GetString("ComuneNascita", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base ComuneNonValido
        /// </summary>
        public static string ComuneNonValido {
            get {
                return ResourceManager.GetString("ComuneNonValido", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base ConfirmReprint
        /// </summary>
        public static string ConfirmReprint {
            get {
                return ResourceManager.GetString("ConfirmReprint", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base connStr
        /// </summary>
        public static string connStr {
            get {
                return ResourceManager.GetString("connStr", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base Contratto
        /// </summary>
        public static string Contratto {
            get {
                return ResourceManager.GetString("Contratto", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base Convenzione
        /// </summary>
        public static string Convenzione {
            get {
                return ResourceManager.GetString("Convenzione", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base CoppiaSerraggio
        /// </summary>
        public static string CoppiaSerraggio {
            get {
                return ResourceManager.GetString("CoppiaSerraggio", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base CostruttoreModello
        /// </summary>
        public static string CostruttoreModello {
            get {
                return ResourceManager.GetString("CostruttoreModello", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base CreaApp
        /// </summary>
        public static string CreaApp {
            get {
                return ResourceManager.GetString("CreaApp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base CreaDett
        /// </summary>
        public static string CreaDett {
            get {
                return ResourceManager.GetString("CreaDett", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base CreaDettFree
        /// </summary>
        public static string CreaDettFree {
            get {
                return ResourceManager.GetString("CreaDettFree", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base CreaDocumento
        /// </summary>
        public static string CreaDocumento {
            get {
                return ResourceManager.GetString("CreaDocumento", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base CreaFoglioLavoro
        /// </summary>
        public static string CreaFoglioLavoro {
            get {
                return ResourceManager.GetString("CreaFoglioLavoro", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base CreaPreventivo
        /// </summary>
        public static string CreaPreventivo {
            get {
                return ResourceManager.GetString("CreaPreventivo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base CUAttivato
        /// </summary>
        public static string CUAttivato {
            get {
                return ResourceManager.GetString("CUAttivato", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base Cuf
        /// </summary>
        public static string Cuf {
            get {
                return ResourceManager.GetString("Cuf", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base Cup
        /// </summary>
        public static string Cup {
            get {
                return ResourceManager.GetString("Cup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base daSaldare
        /// </summary>
        public static string daSaldare {
            get {
                return ResourceManager.GetString("daSaldare", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base Data
        /// </summary>
        public static string Data {
            get {
                return ResourceManager.GetString("Data", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base Data_invio
        /// </summary>
        public static string Data_invio {
            get {
                return ResourceManager.GetString("Data_invio", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base DataAssociazione
        /// </summary>
        public static string DataAssociazione {
            get {
                return ResourceManager.GetString("DataAssociazione", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base DataDismissione
        /// </summary>
        public static string DataDismissione {
            get {
                return ResourceManager.GetString("DataDismissione", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base DataDocumentoPA
        /// </summary>
        public static string DataDocumentoPA {
            get {
                return ResourceManager.GetString("DataDocumentoPA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base DataFattura
        /// </summary>
        public static string DataFattura {
            get {
                return ResourceManager.GetString("DataFattura", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base DataFrom
        /// </summary>
        public static string DataFrom {
            get {
                return ResourceManager.GetString("DataFrom", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base DataFromScad
        /// </summary>
        public static string DataFromScad {
            get {
                return ResourceManager.GetString("DataFromScad", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base DataNascita
        /// </summary>
        public static string DataNascita {
            get {
                return ResourceManager.GetString("DataNascita", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base DataPagamento
        /// </summary>
        public static string DataPagamento {
            get {
                return ResourceManager.GetString("DataPagamento", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base DataScadenza
        /// </summary>
        public static string DataScadenza {
            get {
                return ResourceManager.GetString("DataScadenza", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base DataScontrinoLabel
        /// </summary>
        public static string DataScontrinoLabel {
            get {
                return ResourceManager.GetString("DataScontrinoLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base DataTo
        /// </summary>
        public static string DataTo {
            get {
                return ResourceManager.GetString("DataTo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base DateEnd
        /// </summary>
        public static string DateEnd {
            get {
                return ResourceManager.GetString("DateEnd", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base DateStart
        /// </summary>
        public static string DateStart {
            get {
                return ResourceManager.GetString("DateStart", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base DB_DELETE_FOREIGN_KEY_DOC_SCADENZA
        /// </summary>
        public static string DB_DELETE_FOREIGN_KEY_DOC_SCADENZA {
            get {
                return ResourceManager.GetString("DB_DELETE_FOREIGN_KEY_DOC_SCADENZA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base DB_DELETE_FOREIGN_KEY_PAG_ANAGRAFICA
        /// </summary>
        public static string DB_DELETE_FOREIGN_KEY_PAG_ANAGRAFICA {
            get {
                return ResourceManager.GetString("DB_DELETE_FOREIGN_KEY_PAG_ANAGRAFICA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base DB_DELETE_FOREIGN_KEY_PAG_DOC_TESTATA
        /// </summary>
        public static string DB_DELETE_FOREIGN_KEY_PAG_DOC_TESTATA {
            get {
                return ResourceManager.GetString("DB_DELETE_FOREIGN_KEY_PAG_DOC_TESTATA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base DB_DELETE_FOREIGN_KEY_PAG_SCADENZA
        /// </summary>
        public static string DB_DELETE_FOREIGN_KEY_PAG_SCADENZA {
            get {
                return ResourceManager.GetString("DB_DELETE_FOREIGN_KEY_PAG_SCADENZA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base DDT
        /// </summary>
        public static string DDT {
            get {
                return ResourceManager.GetString("DDT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base DdtStatoAperto
        /// </summary>
        public static string DdtStatoAperto {
            get {
                return ResourceManager.GetString("DdtStatoAperto", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base DdtStatoChiuso
        /// </summary>
        public static string DdtStatoChiuso {
            get {
                return ResourceManager.GetString("DdtStatoChiuso", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base DelAllDettagli
        /// </summary>
        public static string DelAllDettagli {
            get {
                return ResourceManager.GetString("DelAllDettagli", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base DelDett
        /// </summary>
        public static string DelDett {
            get {
                return ResourceManager.GetString("DelDett", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base DeliveryNotification
        /// </summary>
        public static string DeliveryNotification {
            get {
                return ResourceManager.GetString("DeliveryNotification", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base Denominazione
        /// </summary>
        public static string Denominazione {
            get {
                return ResourceManager.GetString("Denominazione", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base DescArt
        /// </summary>
        public static string DescArt {
            get {
                return ResourceManager.GetString("DescArt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base DescrizioneLavoro
        /// </summary>
        public static string DescrizioneLavoro {
            get {
                return ResourceManager.GetString("DescrizioneLavoro", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base descrSmaltimentoRifiuti
        /// </summary>
        public static string descrSmaltimentoRifiuti {
            get {
                return ResourceManager.GetString("descrSmaltimentoRifiuti", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base DescSmaltimentoRifiuti
        /// </summary>
        public static string DescSmaltimentoRifiuti {
            get {
                return ResourceManager.GetString("DescSmaltimentoRifiuti", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base detDescrizione
        /// </summary>
        public static string detDescrizione {
            get {
                return ResourceManager.GetString("detDescrizione", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base detGiac
        /// </summary>
        public static string detGiac {
            get {
                return ResourceManager.GetString("detGiac", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base detGiacInData
        /// </summary>
        public static string detGiacInData {
            get {
                return ResourceManager.GetString("detGiacInData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base detIVA
        /// </summary>
        public static string detIVA {
            get {
                return ResourceManager.GetString("detIVA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base detManodop
        /// </summary>
        public static string detManodop {
            get {
                return ResourceManager.GetString("detManodop", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base detMatConsumo
        /// </summary>
        public static string detMatConsumo {
            get {
                return ResourceManager.GetString("detMatConsumo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base detPrezzo
        /// </summary>
        public static string detPrezzo {
            get {
                return ResourceManager.GetString("detPrezzo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base detPrezzoIvato
        /// </summary>
        public static string detPrezzoIvato {
            get {
                return ResourceManager.GetString("detPrezzoIvato", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base detPrezzoTotale
        /// </summary>
        public static string detPrezzoTotale {
            get {
                return ResourceManager.GetString("detPrezzoTotale", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base detQtaAcquistata
        /// </summary>
        public static string detQtaAcquistata {
            get {
                return ResourceManager.GetString("detQtaAcquistata", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base detQtaVenduta
        /// </summary>
        public static string detQtaVenduta {
            get {
                return ResourceManager.GetString("detQtaVenduta", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base detQuantita
        /// </summary>
        public static string detQuantita {
            get {
                return ResourceManager.GetString("detQuantita", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base detScontoPerc
        /// </summary>
        public static string detScontoPerc {
            get {
                return ResourceManager.GetString("detScontoPerc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata in base detScontoVal
        /// </summary>
        public static string detScontoVal {
            get {
                return ResourceManager.GetString("detScontoVal", resourceCulture);
            }
        }
    }
}
