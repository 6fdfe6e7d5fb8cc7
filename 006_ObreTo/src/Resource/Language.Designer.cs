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

        public static string DettaglioCostoManodopera {
            get {
                return ResourceManager.GetString("DettaglioCostoManodopera", resourceCulture);
            }
        }

        public static string DettaglioLiberoInNc {
            get {
                return ResourceManager.GetString("DettaglioLiberoInNc", resourceCulture);
            }
        }

        public static string Diametro {
            get {
                return ResourceManager.GetString("Diametro", resourceCulture);
            }
        }

        public static string Dicembre {
            get {
                return ResourceManager.GetString("Dicembre", resourceCulture);
            }
        }

        public static string DichIntento {
            get {
                return ResourceManager.GetString("DichIntento", resourceCulture);
            }
        }

        public static string DisableHardwareAccelleration {
            get {
                return ResourceManager.GetString("DisableHardwareAccelleration", resourceCulture);
            }
        }

        public static string DisattivaAnagrafica {
            get {
                return ResourceManager.GetString("DisattivaAnagrafica", resourceCulture);
            }
        }

        public static string doc {
            get {
                return ResourceManager.GetString("doc", resourceCulture);
            }
        }

        public static string DocCorrisp {
            get {
                return ResourceManager.GetString("DocCorrisp", resourceCulture);
            }
        }

        public static string DocFatDta {
            get {
                return ResourceManager.GetString("DocFatDta", resourceCulture);
            }
        }

        public static string DocFatNum {
            get {
                return ResourceManager.GetString("DocFatNum", resourceCulture);
            }
        }

        public static string DocInGaranziaQuestion {
            get {
                return ResourceManager.GetString("DocInGaranziaQuestion", resourceCulture);
            }
        }

        public static string DocLavEseg {
            get {
                return ResourceManager.GetString("DocLavEseg", resourceCulture);
            }
        }

        public static string DocNotaCred {
            get {
                return ResourceManager.GetString("DocNotaCred", resourceCulture);
            }
        }

        public static string DocOpzTipiDocs {
            get {
                return ResourceManager.GetString("DocOpzTipiDocs", resourceCulture);
            }
        }

        public static string DocRFNonPag {
            get {
                return ResourceManager.GetString("DocRFNonPag", resourceCulture);
            }
        }

        public static string DocRicFicNum {
            get {
                return ResourceManager.GetString("DocRicFicNum", resourceCulture);
            }
        }

        public static string DocSoloFattCartacee {
            get {
                return ResourceManager.GetString("DocSoloFattCartacee", resourceCulture);
            }
        }

        public static string DocSoloFattElettr {
            get {
                return ResourceManager.GetString("DocSoloFattElettr", resourceCulture);
            }
        }

        public static string DocSoloFatture {
            get {
                return ResourceManager.GetString("DocSoloFatture", resourceCulture);
            }
        }

        public static string DocSoloLavEseg {
            get {
                return ResourceManager.GetString("DocSoloLavEseg", resourceCulture);
            }
        }

        public static string DocSoloNoteCred {
            get {
                return ResourceManager.GetString("DocSoloNoteCred", resourceCulture);
            }
        }

        public static string DocSoloRFNoPag {
            get {
                return ResourceManager.GetString("DocSoloRFNoPag", resourceCulture);
            }
        }

        public static string DocSoloRicFisc {
            get {
                return ResourceManager.GetString("DocSoloRicFisc", resourceCulture);
            }
        }

        public static string DocTotImp {
            get {
                return ResourceManager.GetString("DocTotImp", resourceCulture);
            }
        }

        public static string DocumentoGaranzia {
            get {
                return ResourceManager.GetString("DocumentoGaranzia", resourceCulture);
            }
        }

        public static string DownloadManualePDFTitolo {
            get {
                return ResourceManager.GetString("DownloadManualePDFTitolo", resourceCulture);
            }
        }

        public static string DownloadManualePDFTitoloMessaggio {
            get {
                return ResourceManager.GetString("DownloadManualePDFTitoloMessaggio", resourceCulture);
            }
        }

        public static string DtEsenz {
            get {
                return ResourceManager.GetString("DtEsenz", resourceCulture);
            }
        }

        public static string DtFine {
            get {
                return ResourceManager.GetString("DtFine", resourceCulture);
            }
        }

        public static string DtInizio {
            get {
                return ResourceManager.GetString("DtInizio", resourceCulture);
            }
        }

        public static string dtInventario {
            get {
                return ResourceManager.GetString("dtInventario", resourceCulture);
            }
        }

        public static string Effettuato {
            get {
                return ResourceManager.GetString("Effettuato", resourceCulture);
            }
        }

        public static string ElAnag {
            get {
                return ResourceManager.GetString("ElAnag", resourceCulture);
            }
        }

        public static string ElArticoli {
            get {
                return ResourceManager.GetString("ElArticoli", resourceCulture);
            }
        }

        public static string elementSelected {
            get {
                return ResourceManager.GetString("elementSelected", resourceCulture);
            }
        }

        public static string Elimina {
            get {
                return ResourceManager.GetString("Elimina", resourceCulture);
            }
        }

        public static string EliminaAssociazione {
            get {
                return ResourceManager.GetString("EliminaAssociazione", resourceCulture);
            }
        }

        public static string EliminaDDT {
            get {
                return ResourceManager.GetString("EliminaDDT", resourceCulture);
            }
        }

        public static string EliminaDettagliDDT {
            get {
                return ResourceManager.GetString("EliminaDettagliDDT", resourceCulture);
            }
        }

        public static string ElMagazzino {
            get {
                return ResourceManager.GetString("ElMagazzino", resourceCulture);
            }
        }

        public static string ElVeicoli {
            get {
                return ResourceManager.GetString("ElVeicoli", resourceCulture);
            }
        }

        public static string EMail {
            get {
                return ResourceManager.GetString("EMail", resourceCulture);
            }
        }

        public static string EmailPec {
            get {
                return ResourceManager.GetString("EmailPec", resourceCulture);
            }
        }

        public static string ERR_BOLL_BLU_DATA {
            get {
                return ResourceManager.GetString("ERR_BOLL_BLU_DATA", resourceCulture);
            }
        }

        public static string ERR_BOLL_BLU_SCADUTO_NEXT {
            get {
                return ResourceManager.GetString("ERR_BOLL_BLU_SCADUTO_NEXT", resourceCulture);
            }
        }

        public static string ERR_DATA_INSERIMENTO_DATA_PAGAMENTO {
            get {
                return ResourceManager.GetString("ERR_DATA_INSERIMENTO_DATA_PAGAMENTO", resourceCulture);
            }
        }

        public static string ERR_DATI_LOAD {
            get {
                return ResourceManager.GetString("ERR_DATI_LOAD", resourceCulture);
            }
        }

        public static string ERR_DB_BAD_RECORD {
            get {
                return ResourceManager.GetString("ERR_DB_BAD_RECORD", resourceCulture);
            }
        }

        public static string ERR_DB_DELETE_FOREIGN_KEY_ANAG_OPERAZIONEMAGAZZINO_ERROR {
            get {
                return ResourceManager.GetString("ERR_DB_DELETE_FOREIGN_KEY_ANAG_OPERAZIONEMAGAZZINO_ERROR", resourceCulture);
            }
        }

        public static string ERR_DB_DELETE_FOREIGN_KEY_ANAGRAFICA_ERROR {
            get {
                return ResourceManager.GetString("ERR_DB_DELETE_FOREIGN_KEY_ANAGRAFICA_ERROR", resourceCulture);
            }
        }

        public static string ERR_DB_DELETE_FOREIGN_KEY_ARTICOLO_ERROR_DOCUMENT {
            get {
                return ResourceManager.GetString("ERR_DB_DELETE_FOREIGN_KEY_ARTICOLO_ERROR_DOCUMENT", resourceCulture);
            }
        }

        public static string ERR_DB_DELETE_FOREIGN_KEY_ARTICOLO_ERROR_MAGAZ {
            get {
                return ResourceManager.GetString("ERR_DB_DELETE_FOREIGN_KEY_ARTICOLO_ERROR_MAGAZ", resourceCulture);
            }
        }

        public static string ERR_DB_DELETE_FOREIGN_KEY_ERROR {
            get {
                return ResourceManager.GetString("ERR_DB_DELETE_FOREIGN_KEY_ERROR", resourceCulture);
            }
        }

        public static string ERR_DB_DELETE_FOREIGN_KEY_GO_VEICLI {
            get {
                return ResourceManager.GetString("ERR_DB_DELETE_FOREIGN_KEY_GO_VEICLI", resourceCulture);
            }
        }

        public static string ERR_DB_DELETE_FOREIGN_KEY_GO_VEICLI_V {
            get {
                return ResourceManager.GetString("ERR_DB_DELETE_FOREIGN_KEY_GO_VEICLI_V", resourceCulture);
            }
        }

        public static string ERR_DB_DELETE_FOREIGN_KEY_OPERAZIONEMAGAZZINO_ERROR {
            get {
                return ResourceManager.GetString("ERR_DB_DELETE_FOREIGN_KEY_OPERAZIONEMAGAZZINO_ERROR", resourceCulture);
            }
        }

        public static string ERR_DB_DELETE_FOREIGN_KEY_TESTDOCUMENTI {
            get {
                return ResourceManager.GetString("ERR_DB_DELETE_FOREIGN_KEY_TESTDOCUMENTI", resourceCulture);
            }
        }

        public static string ERR_DB_DELETE_FOREIGN_KEY_TESTDOCUMENTI_V {
            get {
                return ResourceManager.GetString("ERR_DB_DELETE_FOREIGN_KEY_TESTDOCUMENTI_V", resourceCulture);
            }
        }

        public static string ERR_DB_DELETE_FOREIGN_KEY_TESTDOCUMENTI_VC {
            get {
                return ResourceManager.GetString("ERR_DB_DELETE_FOREIGN_KEY_TESTDOCUMENTI_VC", resourceCulture);
            }
        }

        public static string ERR_DB_DELETE_FOREIGN_KEY_TESTFDL {
            get {
                return ResourceManager.GetString("ERR_DB_DELETE_FOREIGN_KEY_TESTFDL", resourceCulture);
            }
        }

        public static string ERR_DB_DELETE_FOREIGN_KEY_TESTFDL_V {
            get {
                return ResourceManager.GetString("ERR_DB_DELETE_FOREIGN_KEY_TESTFDL_V", resourceCulture);
            }
        }

        public static string ERR_DB_DELETE_FOREIGN_KEY_TESTFDL_VC {
            get {
                return ResourceManager.GetString("ERR_DB_DELETE_FOREIGN_KEY_TESTFDL_VC", resourceCulture);
            }
        }

        public static string ERR_DB_DELETE_FOREIGN_KEY_TESTPREV {
            get {
                return ResourceManager.GetString("ERR_DB_DELETE_FOREIGN_KEY_TESTPREV", resourceCulture);
            }
        }

        public static string ERR_DB_DELETE_FOREIGN_KEY_TESTPREV_V {
            get {
                return ResourceManager.GetString("ERR_DB_DELETE_FOREIGN_KEY_TESTPREV_V", resourceCulture);
            }
        }

        public static string ERR_DB_DELETE_FOREIGN_KEY_TESTPREV_VC {
            get {
                return ResourceManager.GetString("ERR_DB_DELETE_FOREIGN_KEY_TESTPREV_VC", resourceCulture);
            }
        }

        public static string ERR_DB_DELETE_FOREIGN_KEY_VEICOLO_ERROR {
            get {
                return ResourceManager.GetString("ERR_DB_DELETE_FOREIGN_KEY_VEICOLO_ERROR", resourceCulture);
            }
        }

        public static string ERR_DB_DELETE_MOV_MAG_WITH_ARTICOLI_IN_BOLLA_RESO {
            get {
                return ResourceManager.GetString("ERR_DB_DELETE_MOV_MAG_WITH_ARTICOLI_IN_BOLLA_RESO", resourceCulture);
            }
        }

        public static string ERR_DB_DUPLICATE_KEY {
            get {
                return ResourceManager.GetString("ERR_DB_DUPLICATE_KEY", resourceCulture);
            }
        }

        public static string ERR_DB_INSERT_ERROR {
            get {
                return ResourceManager.GetString("ERR_DB_INSERT_ERROR", resourceCulture);
            }
        }

        public static string ERR_DB_NOCHANGE {
            get {
                return ResourceManager.GetString("ERR_DB_NOCHANGE", resourceCulture);
            }
        }

        public static string ERR_DB_UPDATE_ARTICOLO_OBSOLETO {
            get {
                return ResourceManager.GetString("ERR_DB_UPDATE_ARTICOLO_OBSOLETO", resourceCulture);
            }
        }

        public static string ERR_DELETE_DEFAULT_IVA {
            get {
                return ResourceManager.GetString("ERR_DELETE_DEFAULT_IVA", resourceCulture);
            }
        }

        public static string ERR_DELETE_IVA_USED {
            get {
                return ResourceManager.GetString("ERR_DELETE_IVA_USED", resourceCulture);
            }
        }

        public static string ERR_DELETE_MOV_MAGAZ {
            get {
                return ResourceManager.GetString("ERR_DELETE_MOV_MAGAZ", resourceCulture);
            }
        }

        public static string ERR_DOC_TRASPORTO_DATE {
            get {
                return ResourceManager.GetString("ERR_DOC_TRASPORTO_DATE", resourceCulture);
            }
        }

        public static string ERR_EXIST_TARGA {
            get {
                return ResourceManager.GetString("ERR_EXIST_TARGA", resourceCulture);
            }
        }

        public static string ERR_GENERIC {
            get {
                return ResourceManager.GetString("ERR_GENERIC", resourceCulture);
            }
        }

        public static string ERR_INSERIMENTO_IMPORTO_PAGAMENTO {
            get {
                return ResourceManager.GetString("ERR_INSERIMENTO_IMPORTO_PAGAMENTO", resourceCulture);
            }
        }

        public static string ERR_INSERIMENTO_IMPORTO_PAGAMENTO_2 {
            get {
                return ResourceManager.GetString("ERR_INSERIMENTO_IMPORTO_PAGAMENTO_2", resourceCulture);
            }
        }

        public static string ERR_INSERIMENTO_IMPORTO_PAGAMENTO_3 {
            get {
                return ResourceManager.GetString("ERR_INSERIMENTO_IMPORTO_PAGAMENTO_3", resourceCulture);
            }
        }

        public static string ERR_MAGAZZ_IMPORTO {
            get {
                return ResourceManager.GetString("ERR_MAGAZZ_IMPORTO", resourceCulture);
            }
        }

        public static string ERR_MAGAZZINO_DATE {
            get {
                return ResourceManager.GetString("ERR_MAGAZZINO_DATE", resourceCulture);
            }
        }

        public static string ERR_MODELLO_REQUIRED {
            get {
                return ResourceManager.GetString("ERR_MODELLO_REQUIRED", resourceCulture);
            }
        }

        public static string ERR_NEW_TAGLIANDO {
            get {
                return ResourceManager.GetString("ERR_NEW_TAGLIANDO", resourceCulture);
            }
        }

        public static string ERR_REVISIONE_DATA {
            get {
                return ResourceManager.GetString("ERR_REVISIONE_DATA", resourceCulture);
            }
        }

        public static string ERR_REVISIONE_SCADUTA {
            get {
                return ResourceManager.GetString("ERR_REVISIONE_SCADUTA", resourceCulture);
            }
        }

        public static string ERR_REVISIONE_SCADUTA_PRENOTAZIONE {
            get {
                return ResourceManager.GetString("ERR_REVISIONE_SCADUTA_PRENOTAZIONE", resourceCulture);
            }
        }

        public static string ERR_RIEPILOGATIVA_DT_CREAZIONE {
            get {
                return ResourceManager.GetString("ERR_RIEPILOGATIVA_DT_CREAZIONE", resourceCulture);
            }
        }

        public static string ERR_RIEPILOGATIVA_DT_FINE_LAVORAZIONE {
            get {
                return ResourceManager.GetString("ERR_RIEPILOGATIVA_DT_FINE_LAVORAZIONE", resourceCulture);
            }
        }

        public static string ERR_UC_CONFIRM_ABILITAZIONE {
            get {
                return ResourceManager.GetString("ERR_UC_CONFIRM_ABILITAZIONE", resourceCulture);
            }
        }

        public static string ERR_UC_CONFIRM_CESSIONE {
            get {
                return ResourceManager.GetString("ERR_UC_CONFIRM_CESSIONE", resourceCulture);
            }
        }

        public static string ERR_UC_CONFIRM_DELETE {
            get {
                return ResourceManager.GetString("ERR_UC_CONFIRM_DELETE", resourceCulture);
            }
        }

        public static string ERR_UC_OPEMAGAZZINO {
            get {
                return ResourceManager.GetString("ERR_UC_OPEMAGAZZINO", resourceCulture);
            }
        }

        public static string ERR_UC_OPEMAGAZZINO_RICERCA_ART {
            get {
                return ResourceManager.GetString("ERR_UC_OPEMAGAZZINO_RICERCA_ART", resourceCulture);
            }
        }

        public static string ERR_UC_QUESTION_CLOSE {
            get {
                return ResourceManager.GetString("ERR_UC_QUESTION_CLOSE", resourceCulture);
            }
        }

        public static string ERR_UC_VEICOLI_NODATA {
            get {
                return ResourceManager.GetString("ERR_UC_VEICOLI_NODATA", resourceCulture);
            }
        }

        public static string ErrConnect {
            get {
                return ResourceManager.GetString("ErrConnect", resourceCulture);
            }
        }

        public static string errorArr {
            get {
                return ResourceManager.GetString("errorArr", resourceCulture);
            }
        }

        public static string Errore {
            get {
                return ResourceManager.GetString("Errore", resourceCulture);
            }
        }

        public static string ErroreAperturaManualePDFTitolo {
            get {
                return ResourceManager.GetString("ErroreAperturaManualePDFTitolo", resourceCulture);
            }
        }

        public static string ErroreAperturaManualePDFTitoloMessaggio {
            get {
                return ResourceManager.GetString("ErroreAperturaManualePDFTitoloMessaggio", resourceCulture);
            }
        }

        public static string errorSelectComune {
            get {
                return ResourceManager.GetString("errorSelectComune", resourceCulture);
            }
        }

        public static string Esito {
            get {
                return ResourceManager.GetString("Esito", resourceCulture);
            }
        }

        public static string EsportaXML {
            get {
                return ResourceManager.GetString("EsportaXML", resourceCulture);
            }
        }

        public static string ExportExcelDataComplete {
            get {
                return ResourceManager.GetString("ExportExcelDataComplete", resourceCulture);
            }
        }

        public static string ExportFEQuestionOnPreviousFEMailing {
            get {
                return ResourceManager.GetString("ExportFEQuestionOnPreviousFEMailing", resourceCulture);
            }
        }

        public static string ExportRTKO {
            get {
                return ResourceManager.GetString("ExportRTKO", resourceCulture);
            }
        }

        public static string ExportRTOK {
            get {
                return ResourceManager.GetString("ExportRTOK", resourceCulture);
            }
        }

        public static string ExportRTQuestionOnPreviousRTMailing {
            get {
                return ResourceManager.GetString("ExportRTQuestionOnPreviousRTMailing", resourceCulture);
            }
        }

        public static string ExtToolsConnEcat {
            get {
                return ResourceManager.GetString("ExtToolsConnEcat", resourceCulture);
            }
        }

        public static string ExtToolsExecECat {
            get {
                return ResourceManager.GetString("ExtToolsExecECat", resourceCulture);
            }
        }

        public static string ExtToolsExecVivid {
            get {
                return ResourceManager.GetString("ExtToolsExecVivid", resourceCulture);
            }
        }

        public static string ExtToolsVivid {
            get {
                return ResourceManager.GetString("ExtToolsVivid", resourceCulture);
            }
        }

        public static string Fattura {
            get {
                return ResourceManager.GetString("Fattura", resourceCulture);
            }
        }

        public static string FatturaPANotValida {
            get {
                return ResourceManager.GetString("FatturaPANotValida", resourceCulture);
            }
        }

        public static string FatturaPAValida {
            get {
                return ResourceManager.GetString("FatturaPAValida", resourceCulture);
            }
        }

        public static string FatturatoEsteso {
            get {
                return ResourceManager.GetString("FatturatoEsteso", resourceCulture);
            }
        }

        public static string Febbraio {
            get {
                return ResourceManager.GetString("Febbraio", resourceCulture);
            }
        }

        public static string FEExportDirNotExist {
            get {
                return ResourceManager.GetString("FEExportDirNotExist", resourceCulture);
            }
        }

        public static string Filter {
            get {
                return ResourceManager.GetString("Filter", resourceCulture);
            }
        }

        public static string FiltraPer {
            get {
                return ResourceManager.GetString("FiltraPer", resourceCulture);
            }
        }

        public static string FiltroDataDocumentoFrom {
            get {
                return ResourceManager.GetString("FiltroDataDocumentoFrom", resourceCulture);
            }
        }

        public static string FiltroNC {
            get {
                return ResourceManager.GetString("FiltroNC", resourceCulture);
            }
        }

        public static string FiltroRiba {
            get {
                return ResourceManager.GetString("FiltroRiba", resourceCulture);
            }
        }

        public static string FiscalDocumentRequiresKM {
            get {
                return ResourceManager.GetString("FiscalDocumentRequiresKM", resourceCulture);
            }
        }

        public static string FLavData {
            get {
                return ResourceManager.GetString("FLavData", resourceCulture);
            }
        }

        public static string FLavNum {
            get {
                return ResourceManager.GetString("FLavNum", resourceCulture);
            }
        }

        public static string FoglioLavShort {
            get {
                return ResourceManager.GetString("FoglioLavShort", resourceCulture);
            }
        }

        public static string Fornitore {
            get {
                return ResourceManager.GetString("Fornitore", resourceCulture);
            }
        }

        public static string fraAssistenzaStradale {
            get {
                return ResourceManager.GetString("fraAssistenzaStradale", resourceCulture);
            }
        }

        public static string fraBolBlu {
            get {
                return ResourceManager.GetString("fraBolBlu", resourceCulture);
            }
        }

        public static string fraDati {
            get {
                return ResourceManager.GetString("fraDati", resourceCulture);
            }
        }

        public static string fraGaranzia {
            get {
                return ResourceManager.GetString("fraGaranzia", resourceCulture);
            }
        }

        public static string fraImmatr {
            get {
                return ResourceManager.GetString("fraImmatr", resourceCulture);
            }
        }

        public static string fraMaintVivid {
            get {
                return ResourceManager.GetString("fraMaintVivid", resourceCulture);
            }
        }

        public static string fraSched {
            get {
                return ResourceManager.GetString("fraSched", resourceCulture);
            }
        }

        public static string fraUltRev {
            get {
                return ResourceManager.GetString("fraUltRev", resourceCulture);
            }
        }

        public static string fraUte {
            get {
                return ResourceManager.GetString("fraUte", resourceCulture);
            }
        }

        public static string freeSearch {
            get {
                return ResourceManager.GetString("freeSearch", resourceCulture);
            }
        }

        public static string From {
            get {
                return ResourceManager.GetString("From", resourceCulture);
            }
        }

        public static string g {
            get {
                return ResourceManager.GetString("g", resourceCulture);
            }
        }

        public static string gbrAltriDatiGestionali {
            get {
                return ResourceManager.GetString("gbrAltriDatiGestionali", resourceCulture);
            }
        }

        public static string generali {
            get {
                return ResourceManager.GetString("generali", resourceCulture);
            }
        }

        public static string Gennaio {
            get {
                return ResourceManager.GetString("Gennaio", resourceCulture);
            }
        }

        public static string Giacenza {
            get {
                return ResourceManager.GetString("Giacenza", resourceCulture);
            }
        }

        public static string Giugno {
            get {
                return ResourceManager.GetString("Giugno", resourceCulture);
            }
        }

        public static string GprFattCartacea {
            get {
                return ResourceManager.GetString("GprFattCartacea", resourceCulture);
            }
        }

        public static string GprFattElettronica {
            get {
                return ResourceManager.GetString("GprFattElettronica", resourceCulture);
            }
        }

        public static string GprTipoNumFatt {
            get {
                return ResourceManager.GetString("GprTipoNumFatt", resourceCulture);
            }
        }

        public static string grbDatiOrdineAcquisto {
            get {
                return ResourceManager.GetString("grbDatiOrdineAcquisto", resourceCulture);
            }
        }

        public static string GrbDatiRT {
            get {
                return ResourceManager.GetString("GrbDatiRT", resourceCulture);
            }
        }

        public static string GrbFatturaRitenutaAcconto {
            get {
                return ResourceManager.GetString("GrbFatturaRitenutaAcconto", resourceCulture);
            }
        }

        public static string grbRicevutaFiscale {
            get {
                return ResourceManager.GetString("grbRicevutaFiscale", resourceCulture);
            }
        }

        public static string grbRiferimentoAmministrazione {
            get {
                return ResourceManager.GetString("grbRiferimentoAmministrazione", resourceCulture);
            }
        }

        public static string grbRTOptions {
            get {
                return ResourceManager.GetString("grbRTOptions", resourceCulture);
            }
        }

        public static string GrpB_Manodopera {
            get {
                return ResourceManager.GetString("GrpB_Manodopera", resourceCulture);
            }
        }

        public static string GrpCarr {
            get {
                return ResourceManager.GetString("GrpCarr", resourceCulture);
            }
        }

        public static string GrpCarrAnt {
            get {
                return ResourceManager.GetString("GrpCarrAnt", resourceCulture);
            }
        }

        public static string GrpCarrInt {
            get {
                return ResourceManager.GetString("GrpCarrInt", resourceCulture);
            }
        }

        public static string GrpCarrLat {
            get {
                return ResourceManager.GetString("GrpCarrLat", resourceCulture);
            }
        }

        public static string GrpCarrPost {
            get {
                return ResourceManager.GetString("GrpCarrPost", resourceCulture);
            }
        }

        public static string GrpCatMerc {
            get {
                return ResourceManager.GetString("GrpCatMerc", resourceCulture);
            }
        }

        public static string GrpCertificatoConformita {
            get {
                return ResourceManager.GetString("GrpCertificatoConformita", resourceCulture);
            }
        }

        public static string GrpCliente {
            get {
                return ResourceManager.GetString("GrpCliente", resourceCulture);
            }
        }

        public static string grpDataCreazione {
            get {
                return ResourceManager.GetString("grpDataCreazione", resourceCulture);
            }
        }

        public static string GrpDestinatarioVettore {
            get {
                return ResourceManager.GetString("GrpDestinatarioVettore", resourceCulture);
            }
        }

        public static string GrpEditBanche {
            get {
                return ResourceManager.GetString("GrpEditBanche", resourceCulture);
            }
        }

        public static string GrpEditComuni {
            get {
                return ResourceManager.GetString("GrpEditComuni", resourceCulture);
            }
        }

        public static string GrpEditIva {
            get {
                return ResourceManager.GetString("GrpEditIva", resourceCulture);
            }
        }

        public static string GrpEditPagamento {
            get {
                return ResourceManager.GetString("GrpEditPagamento", resourceCulture);
            }
        }

        public static string GrpEditProvince {
            get {
                return ResourceManager.GetString("GrpEditProvince", resourceCulture);
            }
        }

        public static string GrpEditScadenziario {
            get {
                return ResourceManager.GetString("GrpEditScadenziario", resourceCulture);
            }
        }

        public static string GrpElencoDot {
            get {
                return ResourceManager.GetString("GrpElencoDot", resourceCulture);
            }
        }

        public static string GrpElencoPagEffettuati {
            get {
                return ResourceManager.GetString("GrpElencoPagEffettuati", resourceCulture);
            }
        }

        public static string GrpElet {
            get {
                return ResourceManager.GetString("GrpElet", resourceCulture);
            }
        }

        public static string GrpFatturaElettronica {
            get {
                return ResourceManager.GetString("GrpFatturaElettronica", resourceCulture);
            }
        }

        public static string GrpFiltriRicerca {
            get {
                return ResourceManager.GetString("GrpFiltriRicerca", resourceCulture);
            }
        }

        public static string grpFineDataLavorazione {
            get {
                return ResourceManager.GetString("grpFineDataLavorazione", resourceCulture);
            }
        }

        public static string GrpFrenoAnt {
            get {
                return ResourceManager.GetString("GrpFrenoAnt", resourceCulture);
            }
        }

        public static string GrpFrenoPost {
            get {
                return ResourceManager.GetString("GrpFrenoPost", resourceCulture);
            }
        }

        public static string GrpFriz {
            get {
                return ResourceManager.GetString("GrpFriz", resourceCulture);
            }
        }

        public static string GrpGen {
            get {
                return ResourceManager.GetString("GrpGen", resourceCulture);
            }
        }

        public static string GrpGenAttr {
            get {
                return ResourceManager.GetString("GrpGenAttr", resourceCulture);
            }
        }

        public static string GrpGenClima {
            get {
                return ResourceManager.GetString("GrpGenClima", resourceCulture);
            }
        }

        public static string GrpGenElettr {
            get {
                return ResourceManager.GetString("GrpGenElettr", resourceCulture);
            }
        }

        public static string GrpGenFlu {
            get {
                return ResourceManager.GetString("GrpGenFlu", resourceCulture);
            }
        }

        public static string GrpGenLub {
            get {
                return ResourceManager.GetString("GrpGenLub", resourceCulture);
            }
        }

        public static string GrpGenSca {
            get {
                return ResourceManager.GetString("GrpGenSca", resourceCulture);
            }
        }

        public static string GrpGenTubi {
            get {
                return ResourceManager.GetString("GrpGenTubi", resourceCulture);
            }
        }

        public static string GrpImmissionePagamento {
            get {
                return ResourceManager.GetString("GrpImmissionePagamento", resourceCulture);
            }
        }

        public static string GrpImportaDatiUtente {
            get {
                return ResourceManager.GetString("GrpImportaDatiUtente", resourceCulture);
            }
        }

        public static string GrpImpScar {
            get {
                return ResourceManager.GetString("GrpImpScar", resourceCulture);
            }
        }

        public static string GrpIndirizzoFatturazione {
            get {
                return ResourceManager.GetString("GrpIndirizzoFatturazione", resourceCulture);
            }
        }

        public static string grpIntestazioneDocumento {
            get {
                return ResourceManager.GetString("grpIntestazioneDocumento", resourceCulture);
            }
        }

        public static string GrpMot {
            get {
                return ResourceManager.GetString("GrpMot", resourceCulture);
            }
        }

        public static string grpOpzioniStampa {
            get {
                return ResourceManager.GetString("grpOpzioniStampa", resourceCulture);
            }
        }

        public static string GrpPreventivo {
            get {
                return ResourceManager.GetString("GrpPreventivo", resourceCulture);
            }
        }

        public static string GrpRifPrecedenti {
            get {
                return ResourceManager.GetString("GrpRifPrecedenti", resourceCulture);
            }
        }

        public static string GrpRisorseEdit {
            get {
                return ResourceManager.GetString("GrpRisorseEdit", resourceCulture);
            }
        }

        public static string GrpSalvaDatiUtente {
            get {
                return ResourceManager.GetString("GrpSalvaDatiUtente", resourceCulture);
            }
        }

        public static string GrpSistFren {
            get {
                return ResourceManager.GetString("GrpSistFren", resourceCulture);
            }
        }

        public static string GrpTagl {
            get {
                return ResourceManager.GetString("GrpTagl", resourceCulture);
            }
        }

        public static string GrpTagliando {
            get {
                return ResourceManager.GetString("GrpTagliando", resourceCulture);
            }
        }

        public static string GrpTelaio {
            get {
                return ResourceManager.GetString("GrpTelaio", resourceCulture);
            }
        }

        public static string GrpTelAnt {
            get {
                return ResourceManager.GetString("GrpTelAnt", resourceCulture);
            }
        }

        public static string GrpTelPost {
            get {
                return ResourceManager.GetString("GrpTelPost", resourceCulture);
            }
        }

        public static string GrpTermCli {
            get {
                return ResourceManager.GetString("GrpTermCli", resourceCulture);
            }
        }

        public static string GrpTipiAnagr {
            get {
                return ResourceManager.GetString("GrpTipiAnagr", resourceCulture);
            }
        }        
        public static string GrpTipiInterv {
            get {
                return ResourceManager.GetString("GrpTipiInterv", resourceCulture);
            }
        }        
        public static string GrpTipoDocumento {
            get {
                return ResourceManager.GetString("GrpTipoDocumento", resourceCulture);
            }
        }        
        public static string grpTipoPagamento {
            get {
                return ResourceManager.GetString("grpTipoPagamento", resourceCulture);
            }
        }        
        public static string GrpTrasporto {
            get {
                return ResourceManager.GetString("GrpTrasporto", resourceCulture);
            }
        }        
        public static string GrpUnitaMis {
            get {
                return ResourceManager.GetString("GrpUnitaMis", resourceCulture);
            }
        }        
        public static string GrpUtentiEdit {
            get {
                return ResourceManager.GetString("GrpUtentiEdit", resourceCulture);
            }
        }        
        public static string GrpVeicolo {
            get {
                return ResourceManager.GetString("GrpVeicolo", resourceCulture);
            }
        }        
        public static string gruppo {
            get {
                return ResourceManager.GetString("gruppo", resourceCulture);
            }
        }        
        public static string hdrClienteCod {
            get {
                return ResourceManager.GetString("hdrClienteCod", resourceCulture);
            }
        }        
        public static string hdrCodFis {
            get {
                return ResourceManager.GetString("hdrCodFis", resourceCulture);
            }
        }        
        public static string hdrIndirizzo {
            get {
                return ResourceManager.GetString("hdrIndirizzo", resourceCulture);
            }
        }        
        public static string hdrNumDdT {
            get {
                return ResourceManager.GetString("hdrNumDdT", resourceCulture);
            }
        }        
        public static string hdrNumDoc {
            get {
                return ResourceManager.GetString("hdrNumDoc", resourceCulture);
            }
        }        
        public static string hdrNumRF {
            get {
                return ResourceManager.GetString("hdrNumRF", resourceCulture);
            }
        }        
        public static string hdrPIva {
            get {
                return ResourceManager.GetString("hdrPIva", resourceCulture);
            }
        }        
        public static string hdrRagSoc {
            get {
                return ResourceManager.GetString("hdrRagSoc", resourceCulture);
            }
        }        
        public static string hdrTel {
            get {
                return ResourceManager.GetString("hdrTel", resourceCulture);
            }
        }        
        public static string HeaderDtAggFattElettronica {
            get {
                return ResourceManager.GetString("HeaderDtAggFattElettronica", resourceCulture);
            }
        }        
        public static string headerRiepFatt {
            get {
                return ResourceManager.GetString("headerRiepFatt", resourceCulture);
            }
        }        
        public static string headerRiepFattPA {
            get {
                return ResourceManager.GetString("headerRiepFattPA", resourceCulture);
            }
        }        
        public static string headerRiepFattPrivati {
            get {
                return ResourceManager.GetString("headerRiepFattPrivati", resourceCulture);
            }
        }        
        public static string headerRiepFattPrivatiVendita {
            get {
                return ResourceManager.GetString("headerRiepFattPrivatiVendita", resourceCulture);
            }
        }        
        public static string headerRiepFattVendita {
            get {
                return ResourceManager.GetString("headerRiepFattVendita", resourceCulture);
            }
        }        
        public static string headerRiepNC {
            get {
                return ResourceManager.GetString("headerRiepNC", resourceCulture);
            }
        }        
        public static string headerRiepNCPA {
            get {
                return ResourceManager.GetString("headerRiepNCPA", resourceCulture);
            }
        }        
        public static string headerRiepNCPrivati {
            get {
                return ResourceManager.GetString("headerRiepNCPrivati", resourceCulture);
            }
        }        
        public static string headerRiepNCPrivatiVendita {
            get {
                return ResourceManager.GetString("headerRiepNCPrivatiVendita", resourceCulture);
            }
        }        
        public static string headerRiepNCVendita {
            get {
                return ResourceManager.GetString("headerRiepNCVendita", resourceCulture);
            }
        }        
        public static string headerRiepRF {
            get {
                return ResourceManager.GetString("headerRiepRF", resourceCulture);
            }
        }        
        public static string hours {
            get {
                return ResourceManager.GetString("hours", resourceCulture);
            }
        }        
        public static string HP {
            get {
                return ResourceManager.GetString("HP", resourceCulture);
            }
        }        
        public static string IbanNonValido {
            get {
                return ResourceManager.GetString("IbanNonValido", resourceCulture);
            }
        }        
        public static string IdDocumento_2_1_2_2 {
            get {
                return ResourceManager.GetString("IdDocumento_2_1_2_2", resourceCulture);
            }
        }        
        public static string IdDocumentoPA {
            get {
                return ResourceManager.GetString("IdDocumentoPA", resourceCulture);
            }
        }        
        public static string Immatr {
            get {
                return ResourceManager.GetString("Immatr", resourceCulture);
            }
        }        
        public static string ImportaDatiUtente {
            get {
                return ResourceManager.GetString("ImportaDatiUtente", resourceCulture);
            }
        }        
        public static string ImportCompleted {
            get {
                return ResourceManager.GetString("ImportCompleted", resourceCulture);
            }
        }        
        public static string ImportError {
            get {
                return ResourceManager.GetString("ImportError", resourceCulture);
            }
        }        
        public static string ImportoBollo {
            get {
                return ResourceManager.GetString("ImportoBollo", resourceCulture);
            }
        }        
        public static string ImportoBolloTitle {
            get {
                return ResourceManager.GetString("ImportoBolloTitle", resourceCulture);
            }
        }        
        public static string ImpPagato {
            get {
                return ResourceManager.GetString("ImpPagato", resourceCulture);
            }
        }        
        public static string ImpResiduo {
            get {
                return ResourceManager.GetString("ImpResiduo", resourceCulture);
            }
        }        
        public static string ImpTotale {
            get {
                return ResourceManager.GetString("ImpTotale", resourceCulture);
            }
        }        
        public static string IncludeGiacenzaNegativa {
            get {
                return ResourceManager.GetString("IncludeGiacenzaNegativa", resourceCulture);
            }
        }        
        public static string IncludeNoteDiCredito {
            get {
                return ResourceManager.GetString("IncludeNoteDiCredito", resourceCulture);
            }
        }        
        public static string IncludeTelInIntestazioneCliente {
            get {
                return ResourceManager.GetString("IncludeTelInIntestazioneCliente", resourceCulture);
            }
        }        
        public static string IncludiManodoperaInNc {
            get {
                return ResourceManager.GetString("IncludiManodoperaInNc", resourceCulture);
            }
        }        
        public static string IncludiMatConsInNc {
            get {
                return ResourceManager.GetString("IncludiMatConsInNc", resourceCulture);
            }
        }        
        public static string includiMovimentiAutomatici {
            get {
                return ResourceManager.GetString("includiMovimentiAutomatici", resourceCulture);
            }
        }        
        public static string IncludiObsoleti {
            get {
                return ResourceManager.GetString("IncludiObsoleti", resourceCulture);
            }
        }        
        public static string includiScadenzeSaldate {
            get {
                return ResourceManager.GetString("includiScadenzeSaldate", resourceCulture);
            }
        }        
        public static string Indirizzi {
            get {
                return ResourceManager.GetString("Indirizzi", resourceCulture);
            }
        }        
        public static string Indirizzo {
            get {
                return ResourceManager.GetString("Indirizzo", resourceCulture);
            }
        }        
        public static string IndirizzoNonValido {
            get {
                return ResourceManager.GetString("IndirizzoNonValido", resourceCulture);
            }
        }        
        public static string Info {
            get {
                return ResourceManager.GetString("Info", resourceCulture);
            }
        }        
        public static string Info_send_order_ricambista {
            get {
                return ResourceManager.GetString("Info_send_order_ricambista", resourceCulture);
            }
        }        
        public static string Info_veicolo {
            get {
                return ResourceManager.GetString("Info_veicolo", resourceCulture);
            }
        }        
        public static string InfoCodiceCUF {
            get {
                return ResourceManager.GetString("InfoCodiceCUF", resourceCulture);
            }
        }        
        public static string InfoDeleteDocFiscaleWithNC {
            get {
                return ResourceManager.GetString("InfoDeleteDocFiscaleWithNC", resourceCulture);
            }
        }        
        public static string InfoDeleteLavEseguita {
            get {
                return ResourceManager.GetString("InfoDeleteLavEseguita", resourceCulture);
            }
        }        
        public static string InfoDenominazione {
            get {
                return ResourceManager.GetString("InfoDenominazione", resourceCulture);
            }
        }        
        public static string InfoFattElettrMancantiCliente {
            get {
                return ResourceManager.GetString("InfoFattElettrMancantiCliente", resourceCulture);
            }
        }        
        public static string InfoFattElettrMancantiOfficina {
            get {
                return ResourceManager.GetString("InfoFattElettrMancantiOfficina", resourceCulture);
            }
        }        
        public static string InfoTipologia {
            get {
                return ResourceManager.GetString("InfoTipologia", resourceCulture);
            }
        }        
        public static string InfoTotPagamento {
            get {
                return ResourceManager.GetString("InfoTotPagamento", resourceCulture);
            }
        }        
        public static string InGaranzia {
            get {
                return ResourceManager.GetString("InGaranzia", resourceCulture);
            }
        }        
        public static string InsAnag {
            get {
                return ResourceManager.GetString("InsAnag", resourceCulture);
            }
        }        
        public static string InsOpe {
            get {
                return ResourceManager.GetString("InsOpe", resourceCulture);
            }
        }        
        public static string InsVeic {
            get {
                return ResourceManager.GetString("InsVeic", resourceCulture);
            }
        }        
        public static string IntestazioneDocumento {
            get {
                return ResourceManager.GetString("IntestazioneDocumento", resourceCulture);
            }
        }        
        public static string InviaGar {
            get {
                return ResourceManager.GetString("InviaGar", resourceCulture);
            }
        }        
        public static string IsObsoleto {
            get {
                return ResourceManager.GetString("IsObsoleto", resourceCulture);
            }
        }        
        public static string IvaAliq {
            get {
                return ResourceManager.GetString("IvaAliq", resourceCulture);
            }
        }        
        public static string IvaBlocked {
            get {
                return ResourceManager.GetString("IvaBlocked", resourceCulture);
            }
        }        
        public static string ivaDescr {
            get {
                return ResourceManager.GetString("ivaDescr", resourceCulture);
            }
        }        
        public static string IvaEdit {
            get {
                return ResourceManager.GetString("IvaEdit", resourceCulture);
            }
        }        
        public static string IvaEsente {
            get {
                return ResourceManager.GetString("IvaEsente", resourceCulture);
            }
        }        
        public static string IvaLbl {
            get {
                return ResourceManager.GetString("IvaLbl", resourceCulture);
            }
        }        
        public static string IvaPerc {
            get {
                return ResourceManager.GetString("IvaPerc", resourceCulture);
            }
        }        
        public static string KW {
            get {
                return ResourceManager.GetString("KW", resourceCulture);
            }
        }        
        public static string LabelRisorsa {
            get {
                return ResourceManager.GetString("LabelRisorsa", resourceCulture);
            }
        }        
        public static string LastPrice {
            get {
                return ResourceManager.GetString("LastPrice", resourceCulture);
            }
        }        
        public static string lblAliquoteIvaStatistics {
            get {
                return ResourceManager.GetString("lblAliquoteIvaStatistics", resourceCulture);
            }
        }        
        public static string lblAnagrafica {
            get {
                return ResourceManager.GetString("lblAnagrafica", resourceCulture);
            }
        }        
        public static string lblAnagrafiche {
            get {
                return ResourceManager.GetString("lblAnagrafiche", resourceCulture);
            }
        }        
        public static string lblAnagraficheVeicoli {
            get {
                return ResourceManager.GetString("lblAnagraficheVeicoli", resourceCulture);
            }
        }        
        public static string lblAnnoInCorso {
            get {
                return ResourceManager.GetString("lblAnnoInCorso", resourceCulture);
            }
        }        
        public static string lblAnnoPrecedente {
            get {
                return ResourceManager.GetString("lblAnnoPrecedente", resourceCulture);
            }
        }        
        public static string lblArticoliStatistics {
            get {
                return ResourceManager.GetString("lblArticoliStatistics", resourceCulture);
            }
        }        
        public static string lblArtMagazzino {
            get {
                return ResourceManager.GetString("lblArtMagazzino", resourceCulture);
            }
        }        
        public static string lblAspettoEsteriore {
            get {
                return ResourceManager.GetString("lblAspettoEsteriore", resourceCulture);
            }
        }        
        public static string lblAvvisoNoManu {
            get {
                return ResourceManager.GetString("lblAvvisoNoManu", resourceCulture);
            }
        }        
        public static string lblB2B {
            get {
                return ResourceManager.GetString("lblB2B", resourceCulture);
            }
        }        
        public static string lblB2C {
            get {
                return ResourceManager.GetString("lblB2C", resourceCulture);
            }
        }        
        public static string lblCausalePagamento {
            get {
                return ResourceManager.GetString("lblCausalePagamento", resourceCulture);
            }
        }        
        public static string lblCausaleTrasporto {
            get {
                return ResourceManager.GetString("lblCausaleTrasporto", resourceCulture);
            }
        }        
        public static string lblCkbAltroIndirizzo {
            get {
                return ResourceManager.GetString("lblCkbAltroIndirizzo", resourceCulture);
            }
        }        
        public static string lblCkbIndirizzoDestinatario {
            get {
                return ResourceManager.GetString("lblCkbIndirizzoDestinatario", resourceCulture);
            }
        }        
        public static string lblClientiFornitoriStatistics {
            get {
                return ResourceManager.GetString("lblClientiFornitoriStatistics", resourceCulture);
            }
        }        
        public static string LblCodice {
            get {
                return ResourceManager.GetString("LblCodice", resourceCulture);
            }
        }        
        public static string lblColli {
            get {
                return ResourceManager.GetString("lblColli", resourceCulture);
            }
        }        
        public static string lblDataDecorrenza {
            get {
                return ResourceManager.GetString("lblDataDecorrenza", resourceCulture);
            }
        }        
        public static string lblDataEmissione {
            get {
                return ResourceManager.GetString("lblDataEmissione", resourceCulture);
            }
        }        
        public static string lblDataImmatricolazione {
            get {
                return ResourceManager.GetString("lblDataImmatricolazione", resourceCulture);
            }
        }        
        public static string lblDataInsertDocTrasp {
            get {
                return ResourceManager.GetString("lblDataInsertDocTrasp", resourceCulture);
            }
        }        
        public static string lblDataRitiro {
            get {
                return ResourceManager.GetString("lblDataRitiro", resourceCulture);
            }
        }        
        public static string lblDataScadenza {
            get {
                return ResourceManager.GetString("lblDataScadenza", resourceCulture);
            }
        }        
        public static string lblDDiretto {
            get {
                return ResourceManager.GetString("lblDDiretto", resourceCulture);
            }
        }        
        public static string LblDescrizione {
            get {
                return ResourceManager.GetString("LblDescrizione", resourceCulture);
            }
        }        
        public static string lblDestinatario {
            get {
                return ResourceManager.GetString("lblDestinatario", resourceCulture);
            }
        }        
        public static string lblDocDiretto {
            get {
                return ResourceManager.GetString("lblDocDiretto", resourceCulture);
            }
        }        
        public static string lblDocTrasporto {
            get {
                return ResourceManager.GetString("lblDocTrasporto", resourceCulture);
            }
        }        
        public static string lblDocumentiStatistics {
            get {
                return ResourceManager.GetString("lblDocumentiStatistics", resourceCulture);
            }
        }        
        public static string lblDtDocTrasp {
            get {
                return ResourceManager.GetString("lblDtDocTrasp", resourceCulture);
            }
        }        
        public static string lblDtInsertDocTrasp {
            get {
                return ResourceManager.GetString("lblDtInsertDocTrasp", resourceCulture);
            }
        }        
        public static string lblElencoVeicoli {
            get {
                return ResourceManager.GetString("lblElencoVeicoli", resourceCulture);
            }
        }        
        public static string lblEsci {
            get {
                return ResourceManager.GetString("lblEsci", resourceCulture);
            }
        }        
        public static string lblEsportaDatiPagamento {
            get {
                return ResourceManager.GetString("lblEsportaDatiPagamento", resourceCulture);
            }
        }        
        public static string lblFattCartaceaNormale {
            get {
                return ResourceManager.GetString("lblFattCartaceaNormale", resourceCulture);
            }
        }        
        public static string lblFattCartaceaVendita {
            get {
                return ResourceManager.GetString("lblFattCartaceaVendita", resourceCulture);
            }
        }        
        public static string lblFattElettronicaB2B {
            get {
                return ResourceManager.GetString("lblFattElettronicaB2B", resourceCulture);
            }
        }        
        public static string lblFattElettronicaPA {
            get {
                return ResourceManager.GetString("lblFattElettronicaPA", resourceCulture);
            }
        }        
        public static string lblFattElettronicaVenditaB2B {
            get {
                return ResourceManager.GetString("lblFattElettronicaVenditaB2B", resourceCulture);
            }
        }        
        public static string lblFatturaTypeInfo {
            get {
                return ResourceManager.GetString("lblFatturaTypeInfo", resourceCulture);
            }
        }        
        public static string lblFatturaWithTarga {
            get {
                return ResourceManager.GetString("lblFatturaWithTarga", resourceCulture);
            }
        }        
        public static string lblFineDataLav {
            get {
                return ResourceManager.GetString("lblFineDataLav", resourceCulture);
            }
        }        
        public static string lblFLavoro {
            get {
                return ResourceManager.GetString("lblFLavoro", resourceCulture);
            }
        }        
        public static string lblGrbExistPIvaCodFisc {
            get {
                return ResourceManager.GetString("lblGrbExistPIvaCodFisc", resourceCulture);
            }
        }        
        public static string lblHeaderImageInfo {
            get {
                return ResourceManager.GetString("lblHeaderImageInfo", resourceCulture);
            }
        }        
        public static string lblHeaderImageTechInfo {
            get {
                return ResourceManager.GetString("lblHeaderImageTechInfo", resourceCulture);
            }
        }        
        public static string lblHeaderImageTitle {
            get {
                return ResourceManager.GetString("lblHeaderImageTitle", resourceCulture);
            }
        }        
        public static string lblIndirizziFatturazione {
            get {
                return ResourceManager.GetString("lblIndirizziFatturazione", resourceCulture);
            }
        }        
        public static string lblInfoCodificaFattElettrForIva {
            get {
                return ResourceManager.GetString("lblInfoCodificaFattElettrForIva", resourceCulture);
            }
        }        
        public static string lblInfoDatiVettore {
            get {
                return ResourceManager.GetString("lblInfoDatiVettore", resourceCulture);
            }
        }        
        public static string lblInfoExistPIvaCodFisc {
            get {
                return ResourceManager.GetString("lblInfoExistPIvaCodFisc", resourceCulture);
            }
        }        
        public static string lblInfoExitRagSoc {
            get {
                return ResourceManager.GetString("lblInfoExitRagSoc", resourceCulture);
            }
        }        
        public static string lblInfoPagamentoDDT {
            get {
                return ResourceManager.GetString("lblInfoPagamentoDDT", resourceCulture);
            }
        }        
        public static string lblInfoRagSoc {
            get {
                return ResourceManager.GetString("lblInfoRagSoc", resourceCulture);
            }
        }        
        public static string lblInfoRiferimentoNumeroLinea_2_1_2_1 {
            get {
                return ResourceManager.GetString("lblInfoRiferimentoNumeroLinea_2_1_2_1", resourceCulture);
            }
        }        
        public static string lblInfoRitenutaAcconto {
            get {
                return ResourceManager.GetString("lblInfoRitenutaAcconto", resourceCulture);
            }
        }        
        public static string lblInfoTextSms {
            get {
                return ResourceManager.GetString("lblInfoTextSms", resourceCulture);
            }
        }        
        public static string lblInsertPagamento {
            get {
                return ResourceManager.GetString("lblInsertPagamento", resourceCulture);
            }
        }        
        public static string lblKm {
            get {
                return ResourceManager.GetString("lblKm", resourceCulture);
            }
        }        
        public static string lblLavEseguitaWithTarga {
            get {
                return ResourceManager.GetString("lblLavEseguitaWithTarga", resourceCulture);
            }
        }        
        public static string lblLuogoTrasporto {
            get {
                return ResourceManager.GetString("lblLuogoTrasporto", resourceCulture);
            }
        }        
        public static string lblMagazzino {
            get {
                return ResourceManager.GetString("lblMagazzino", resourceCulture);
            }
        }        
        public static string lblMagazzinoListaArticoli {
            get {
                return ResourceManager.GetString("lblMagazzinoListaArticoli", resourceCulture);
            }
        }        
        public static string lblMailAttach {
            get {
                return ResourceManager.GetString("lblMailAttach", resourceCulture);
            }
        }        
        public static string lblMailHelpDescrizione {
            get {
                return ResourceManager.GetString("lblMailHelpDescrizione", resourceCulture);
            }
        }        
        public static string lblMailHelpIndirizzo {
            get {
                return ResourceManager.GetString("lblMailHelpIndirizzo", resourceCulture);
            }
        }        
        public static string lblMailHelpIOggetto {
            get {
                return ResourceManager.GetString("lblMailHelpIOggetto", resourceCulture);
            }
        }        
        public static string lblMailHelpRiferimento {
            get {
                return ResourceManager.GetString("lblMailHelpRiferimento", resourceCulture);
            }
        }        
        public static string lblMarcaModelloVersione {
            get {
                return ResourceManager.GetString("lblMarcaModelloVersione", resourceCulture);
            }
        }        
        public static string lblMaxCharTestoSMS {
            get {
                return ResourceManager.GetString("lblMaxCharTestoSMS", resourceCulture);
            }
        }        
        public static string lblMessageCodDestinatarioB2B {
            get {
                return ResourceManager.GetString("lblMessageCodDestinatarioB2B", resourceCulture);
            }
        }        
        public static string lblMessageExistPIvaCodFisc {
            get {
                return ResourceManager.GetString("lblMessageExistPIvaCodFisc", resourceCulture);
            }
        }        
        public static string lblMessageExistRagSoc {
            get {
                return ResourceManager.GetString("lblMessageExistRagSoc", resourceCulture);
            }
        }        
        public static string lblMessageFatturaPA {
            get {
                return ResourceManager.GetString("lblMessageFatturaPA", resourceCulture);
            }
        }        
        public static string lblMittente {
            get {
                return ResourceManager.GetString("lblMittente", resourceCulture);
            }
        }        
        public static string lblModalita {
            get {
                return ResourceManager.GetString("lblModalita", resourceCulture);
            }
        }        
        public static string lblModelloWord {
            get {
                return ResourceManager.GetString("lblModelloWord", resourceCulture);
            }
        }        
        public static string lblNChar {
            get {
                return ResourceManager.GetString("lblNChar", resourceCulture);
            }
        }        
        public static string lblNDocTrasp {
            get {
                return ResourceManager.GetString("lblNDocTrasp", resourceCulture);
            }
        }        
        public static string lblNotaCreditoWithTarga {
            get {
                return ResourceManager.GetString("lblNotaCreditoWithTarga", resourceCulture);
            }
        }        
        public static string lblNPolizzeEmesse {
            get {
                return ResourceManager.GetString("lblNPolizzeEmesse", resourceCulture);
            }
        }        
        public static string lblNSms {
            get {
                return ResourceManager.GetString("lblNSms", resourceCulture);
            }
        }        
        public static string lblNTotSms {
            get {
                return ResourceManager.GetString("lblNTotSms", resourceCulture);
            }
        }        
        public static string lblNumeroPolizza {
            get {
                return ResourceManager.GetString("lblNumeroPolizza", resourceCulture);
            }
        }        
        public static string lblOrdLavWithTarga {
            get {
                return ResourceManager.GetString("lblOrdLavWithTarga", resourceCulture);
            }
        }        
        public static string lblPagamentiStatistics {
            get {
                return ResourceManager.GetString("lblPagamentiStatistics", resourceCulture);
            }
        }        
        public static string lblPercQuotaImponibile {
            get {
                return ResourceManager.GetString("lblPercQuotaImponibile", resourceCulture);
            }
        }        
        public static string lblPercRitAcconto {
            get {
                return ResourceManager.GetString("lblPercRitAcconto", resourceCulture);
            }
        }        
        public static string lblPeso {
            get {
                return ResourceManager.GetString("lblPeso", resourceCulture);
            }
        }        
        public static string lblPrenotazione {
            get {
                return ResourceManager.GetString("lblPrenotazione", resourceCulture);
            }
        }        
        public static string lblPrenotazioneWithTarga {
            get {
                return ResourceManager.GetString("lblPrenotazioneWithTarga", resourceCulture);
            }
        }        
        public static string lblPreventivo {
            get {
                return ResourceManager.GetString("lblPreventivo", resourceCulture);
            }
        }        
        public static string lblPreventivoWithTarga {
            get {
                return ResourceManager.GetString("lblPreventivoWithTarga", resourceCulture);
            }
        }        
        public static string lblRagioneSocialeCliente {
            get {
                return ResourceManager.GetString("lblRagioneSocialeCliente", resourceCulture);
            }
        }        
        public static string lblRagioneSocialeOfficina {
            get {
                return ResourceManager.GetString("lblRagioneSocialeOfficina", resourceCulture);
            }
        }        
        public static string lblRepartoRT {
            get {
                return ResourceManager.GetString("lblRepartoRT", resourceCulture);
            }
        }        
        public static string lblReprint {
            get {
                return ResourceManager.GetString("lblReprint", resourceCulture);
            }
        }        
        public static string lblRFiscWithTarga {
            get {
                return ResourceManager.GetString("lblRFiscWithTarga", resourceCulture);
            }
        }        
        public static string lblRicambi {
            get {
                return ResourceManager.GetString("lblRicambi", resourceCulture);
            }
        }        
        public static string lblRicerca {
            get {
                return ResourceManager.GetString("lblRicerca", resourceCulture);
            }
        }        
        public static string lblRicercaModelli {
            get {
                return ResourceManager.GetString("lblRicercaModelli", resourceCulture);
            }
        }        
        public static string lblRiepFattRF {
            get {
                return ResourceManager.GetString("lblRiepFattRF", resourceCulture);
            }
        }        
        public static string lblRiepilogo {
            get {
                return ResourceManager.GetString("lblRiepilogo", resourceCulture);
            }
        }        
        public static string lblRitenutaAcconto {
            get {
                return ResourceManager.GetString("lblRitenutaAcconto", resourceCulture);
            }
        }        
        public static string lblSalvaDatiSigla {
            get {
                return ResourceManager.GetString("lblSalvaDatiSigla", resourceCulture);
            }
        }        
        public static string lblScadenze {
            get {
                return ResourceManager.GetString("lblScadenze", resourceCulture);
            }
        }        
        public static string lblScadenzeElenco {
            get {
                return ResourceManager.GetString("lblScadenzeElenco", resourceCulture);
            }
        }        
        public static string lblSelFolder {
            get {
                return ResourceManager.GetString("lblSelFolder", resourceCulture);
            }
        }        
        public static string lblSendMAIL {
            get {
                return ResourceManager.GetString("lblSendMAIL", resourceCulture);
            }
        }        
        public static string lblSendSMS {
            get {
                return ResourceManager.GetString("lblSendSMS", resourceCulture);
            }
        }        
        public static string lblStatoDocTrasp {
            get {
                return ResourceManager.GetString("lblStatoDocTrasp", resourceCulture);
            }
        }        
        public static string lblTagDocTrasporto {
            get {
                return ResourceManager.GetString("lblTagDocTrasporto", resourceCulture);
            }
        }        
        public static string lblTemplate {
            get {
                return ResourceManager.GetString("lblTemplate", resourceCulture);
            }
        }        
        public static string lblTestoPrenotazioneSMSInfo {
            get {
                return ResourceManager.GetString("lblTestoPrenotazioneSMSInfo", resourceCulture);
            }
        }        
        public static string lblTestoSMS {
            get {
                return ResourceManager.GetString("lblTestoSMS", resourceCulture);
            }
        }        
        public static string lblTestoSMSInfo {
            get {
                return ResourceManager.GetString("lblTestoSMSInfo", resourceCulture);
            }
        }        
        public static string lblTextLengthMaxSms {
            get {
                return ResourceManager.GetString("lblTextLengthMaxSms", resourceCulture);
            }
        }        
        public static string lblTextLengthOneSms {
            get {
                return ResourceManager.GetString("lblTextLengthOneSms", resourceCulture);
            }
        }        
        public static string lblTipoNumerazione {
            get {
                return ResourceManager.GetString("lblTipoNumerazione", resourceCulture);
            }
        }        
        public static string lblTipoNumerazioneE {
            get {
                return ResourceManager.GetString("lblTipoNumerazioneE", resourceCulture);
            }
        }        
        public static string lblTipoRitenuta {
            get {
                return ResourceManager.GetString("lblTipoRitenuta", resourceCulture);
            }
        }        
        public static string lblTipoTrasportatore {
            get {
                return ResourceManager.GetString("lblTipoTrasportatore", resourceCulture);
            }
        }        
        public static string lblTotaleWithRitenutaAcconto {
            get {
                return ResourceManager.GetString("lblTotaleWithRitenutaAcconto", resourceCulture);
            }
        }        
        public static string lblTotIvaWithoutSP {
            get {
                return ResourceManager.GetString("lblTotIvaWithoutSP", resourceCulture);
            }
        }        
        public static string lblUseDenominazione {
            get {
                return ResourceManager.GetString("lblUseDenominazione", resourceCulture);
            }
        }        
        public static string lblUseNomeCognome {
            get {
                return ResourceManager.GetString("lblUseNomeCognome", resourceCulture);
            }
        }        
        public static string lblVeicolo {
            get {
                return ResourceManager.GetString("lblVeicolo", resourceCulture);
            }
        }        
        public static string lblVeicoloWithTarga {
            get {
                return ResourceManager.GetString("lblVeicoloWithTarga", resourceCulture);
            }
        }        
        public static string lblVettore {
            get {
                return ResourceManager.GetString("lblVettore", resourceCulture);
            }
        }        
        public static string Lingua {
            get {
                return ResourceManager.GetString("Lingua", resourceCulture);
            }
        }        
        public static string ListaErrori {
            get {
                return ResourceManager.GetString("ListaErrori", resourceCulture);
            }
        }        
        public static string ListaLavori {
            get {
                return ResourceManager.GetString("ListaLavori", resourceCulture);
            }
        }        
        public static string ListaRichiami {
            get {
                return ResourceManager.GetString("ListaRichiami", resourceCulture);
            }
        }        
        public static string LivelloCarburante {
            get {
                return ResourceManager.GetString("LivelloCarburante", resourceCulture);
            }
        }        
        public static string Lubrificazione {
            get {
                return ResourceManager.GetString("Lubrificazione", resourceCulture);
            }
        }        
        public static string Luglio {
            get {
                return ResourceManager.GetString("Luglio", resourceCulture);
            }
        }        
        public static string Mag_CampiObbligatori_per_Assistenza_stradale {
            get {
                return ResourceManager.GetString("Mag_CampiObbligatori_per_Assistenza_stradale", resourceCulture);
            }
        }        
        public static string MagazzTest {
            get {
                return ResourceManager.GetString("MagazzTest", resourceCulture);
            }
        }        
        public static string Maggio {
            get {
                return ResourceManager.GetString("Maggio", resourceCulture);
            }
        }        
        public static string MailingUseWord {
            get {
                return ResourceManager.GetString("MailingUseWord", resourceCulture);
            }
        }        
        public static string MailMsgDocumentoEmesso {
            get {
                return ResourceManager.GetString("MailMsgDocumentoEmesso", resourceCulture);
            }
        }        
        public static string MailMsgFoglioDiLavoro {
            get {
                return ResourceManager.GetString("MailMsgFoglioDiLavoro", resourceCulture);
            }
        }        
        public static string MailMsgNotaCredito {
            get {
                return ResourceManager.GetString("MailMsgNotaCredito", resourceCulture);
            }
        }        
        public static string MailMsgPrenotazione {
            get {
                return ResourceManager.GetString("MailMsgPrenotazione", resourceCulture);
            }
        }        
        public static string MailMsgPreventivo {
            get {
                return ResourceManager.GetString("MailMsgPreventivo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca la stringa localizzata simile a Prenotazione per il giorno
        /// </summary>
        public static string MailSubjectPrenotazione {
            get {
                return ResourceManager.GetString("MailSubjectPrenotazione", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca la stringa localizzata simile a Preventivo per il Cliente
        /// </summary>
        public static string MailSubjectPreventivo {
            get {
                return ResourceManager.GetString("MailSubjectPreventivo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca la stringa localizzata simile a Manutenzione
        /// </summary>
        public static string MaintVivid {
            get {
                return ResourceManager.GetString("MaintVivid", resourceCulture);
            }
        }

        /// <summary>
        ///   Cerca la stringa localizzata simile a Manutenzione VIVID
        /// </summary>
        public static string MaintVividEsc {
            get {
                return ResourceManager.GetString("MaintVividEsc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca la stringa localizzata simile a Vivid non è stato configurato correttamente.
        ///Verificare il manuale sezione Preferenze - funzionalità Manutenzione Vivid
        /// </summary>
        public static string MaintVividNoModel {
            get {
                return ResourceManager.GetString("MaintVividNoModel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca la stringa localizzata simile a Finestra manutenzione in funzione,
        ///attendere il completamento prima di lasciare l&apos;applicazione
        /// </summary>
        public static string MaintVividWait {
            get {
                return ResourceManager.GetString("MaintVividWait", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca la stringa localizzata simile a Manodopera 1
        /// </summary>
        public static string Manodop1 {
            get {
                return ResourceManager.GetString("Manodop1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca la stringa localizzata simile a Manodopera 2
        /// </summary>
        public static string Manodop2 {
            get {
                return ResourceManager.GetString("Manodop2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca la stringa localizzata simile a Manodopera
        /// </summary>
        public static string ManodopCliente {
            get {
                return ResourceManager.GetString("ManodopCliente", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca la stringa localizzata simile a Manodopera
        /// </summary>
        public static string Manodopera {
            get {
                return ResourceManager.GetString("Manodopera", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca la stringa localizzata simile a Marca
        /// </summary>
        public static string marca {
            get {
                return ResourceManager.GetString("marca", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca la stringa localizzata simile a Modello/Marca
        /// </summary>
        public static string MarcaModello {
            get {
                return ResourceManager.GetString("MarcaModello", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca la stringa localizzata simile a Marzo
        /// </summary>
        public static string Marzo {
            get {
                return ResourceManager.GetString("Marzo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca la stringa localizzata simile a Masquerade - Modificare manualmente il file config e aggiungere masqueradeemail all&apos;indirizzo di assistenza
        /// </summary>
        public static string MasqueradeEmailAddress {
            get {
                return ResourceManager.GetString("MasqueradeEmailAddress", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca la stringa localizzata simile a Materiali consumo
        /// </summary>
        public static string MatConsumo {
            get {
                return ResourceManager.GetString("MatConsumo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca la stringa localizzata simile a Mese di riferimento
        /// </summary>
        public static string meseRif {
            get {
                return ResourceManager.GetString("meseRif", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca la stringa localizzata simile a Mese ult. rev.
        /// </summary>
        public static string MeseUltRev {
            get {
                return ResourceManager.GetString("MeseUltRev", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca la stringa localizzata simile a Metodo scarico
        /// </summary>
        public static string MetodoScarico {
            get {
                return ResourceManager.GetString("MetodoScarico", resourceCulture);
            }
        }

        /// <summary>
        ///   Cerca la stringa localizzata simile a Costo Lordo
        /// </summary>
        public static string mgdCostoLordo {
            get {
                return ResourceManager.GetString("mgdCostoLordo", resourceCulture);
            }
        }

        /// <summary>
        ///   Cerca la stringa localizzata simile a Costo Netto
        /// </summary>
        public static string mgdCostoNetto {
            get {
                return ResourceManager.GetString("mgdCostoNetto", resourceCulture);
            }
        }

        /// <summary>
        ///   Cerca la stringa localizzata simile a Costo Netto Unitario
        /// </summary>
        public static string mgdCostoNettoUnitario {
            get {
                return ResourceManager.GetString("mgdCostoNettoUnitario", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca la stringa localizzata simile a Prezzo Netto
        /// </summary>
        public static string mgdPrice {
            get {
                return ResourceManager.GetString("mgdPrice", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca la stringa localizzata simile a Prezzo Lordo
        /// </summary>
        public static string mgdPrzLordo {
            get {
                return ResourceManager.GetString("mgdPrzLordo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca la stringa localizzata simile a Qta
        /// </summary>
        public static string mgdQta {
            get {
                return ResourceManager.GetString("mgdQta", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca la stringa localizzata simile a Qta Resa
        /// </summary>
        public static string mgdQtaResa {
            get {
                return ResourceManager.GetString("mgdQtaResa", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca la stringa localizzata simile a Sconto
        /// </summary>
        public static string mgdSconto {
            get {
                return ResourceManager.GetString("mgdSconto", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca la stringa localizzata simile a Impossibile modificare l&apos;anagrafica selezionata perché in gestione al Tuo Network.
        ///Verifica gli applicativi del NET (InCloud-ClientiNET) per portare in gestione.
        /// </summary>
        public static string MgsSaveAnagrafica {
            get {
                return ResourceManager.GetString("MgsSaveAnagrafica", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca la stringa localizzata simile a Rag.Soc
        /// </summary>
        public static string mgtAnaRagSoc {
            get {
                return ResourceManager.GetString("mgtAnaRagSoc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca la stringa localizzata simile a Descrizione Movimento
        /// </summary>
        public static string mgtDescrMovim {
            get {
                return ResourceManager.GetString("mgtDescrMovim", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca la stringa localizzata simile a Dettagli
        /// </summary>
        public static string mgtDettCarico {
            get {
                return ResourceManager.GetString("mgtDettCarico", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca la stringa localizzata simile a Data Doc Rif
        /// </summary>
        public static string mgtDtDocRif {
            get {
                return ResourceManager.GetString("mgtDtDocRif", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca la stringa localizzata simile a Data Movim
        /// </summary>
        public static string mgtDtMovim {
            get {
                return ResourceManager.GetString("mgtDtMovim", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca la stringa localizzata simile a Importo Rateo
        /// </summary>
        public static string mgtImportoScadenzario {
            get {
                return ResourceManager.GetString("mgtImportoScadenzario", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca la stringa localizzata simile a Inserire informazioni aggiuntive
        /// </summary>
        public static string mgtInfoPerScadenzario {
            get {
                return ResourceManager.GetString("mgtInfoPerScadenzario", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca la stringa localizzata simile a In Scadenzario
        /// </summary>
        public static string mgtInScadenz {
            get {
                return ResourceManager.GetString("mgtInScadenz", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca la stringa localizzata simile a Movimento Automatico
        /// </summary>
        public static string mgtMovimAutomatico {
            get {
                return ResourceManager.GetString("mgtMovimAutomatico", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca la stringa localizzata simile a N. Movim
        /// </summary>
        public static string mgtNumMovim {
            get {
                return ResourceManager.GetString("mgtNumMovim", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca la stringa localizzata simile a Pagamento
        /// </summary>
        public static string mgtPagamento {
            get {
                return ResourceManager.GetString("mgtPagamento", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca la stringa localizzata simile a Per Scadenzario
        /// </summary>
        public static string mgtPerScadenz {
            get {
                return ResourceManager.GetString("mgtPerScadenz", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca la stringa localizzata simile a Tipo Doc. Origine
        /// </summary>
        public static string mgtTipoDocOrigine {
            get {
                return ResourceManager.GetString("mgtTipoDocOrigine", resourceCulture);
            }
        }

        /// <summary>
        ///   Cerca la stringa localizzata simile a Tipo Movimento
        /// </summary>
        public static string mgtTipoMovim {
            get {
                return ResourceManager.GetString("mgtTipoMovim", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca la stringa localizzata simile a Totale
        /// </summary>
        public static string mgtTotaleMovim {
            get {
                return ResourceManager.GetString("mgtTotaleMovim", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca la stringa localizzata simile a INFO
        /// </summary>
        public static string mnuAbout {
            get {
                return ResourceManager.GetString("mnuAbout", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca la stringa localizzata simile a Amministrazione
        /// </summary>
        public static string mnuAdmin {
            get {
                return ResourceManager.GetString("mnuAdmin", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca la stringa localizzata simile a Anagrafiche
        /// </summary>
        public static string mnuAnagrafiche {
            get {
                return ResourceManager.GetString("mnuAnagrafiche", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca la stringa localizzata simile a Articoli
        /// </summary>
        public static string mnuArticoli {
            get {
                return ResourceManager.GetString("mnuArticoli", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca la stringa localizzata simile a Banche
        /// </summary>
        public static string mnuBanche {
            get {
                return ResourceManager.GetString("mnuBanche", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca la stringa localizzata simile a Carichi/Scarichi
        /// </summary>
        public static string mnuCaricScaric {
            get {
                return ResourceManager.GetString("mnuCaricScaric", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca la stringa localizzata simile a Settore Merc
        /// </summary>
        public static string mnuCategorie {
            get {
                return ResourceManager.GetString("mnuCategorie", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca la stringa localizzata simile a Comuni
        /// </summary>
        public static string mnuComuni {
            get {
                return ResourceManager.GetString("mnuComuni", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca la stringa localizzata simile a Descrizioni
        /// </summary>
        public static string mnuDescr {
            get {
                return ResourceManager.GetString("mnuDescr", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca la stringa localizzata simile a Descrizioni moduli
        /// </summary>
        public static string mnuDescrizioni {
            get {
                return ResourceManager.GetString("mnuDescrizioni", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca la stringa localizzata simile a Diagnosi
        /// </summary>
        public static string mnuDiagnosi {
            get {
                return ResourceManager.GetString("mnuDiagnosi", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca la stringa localizzata simile a Documenti diretti
        /// </summary>
        public static string mnuDocDiretto {
            get {
                return ResourceManager.GetString("mnuDocDiretto", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca la stringa localizzata simile a Ricerca Documento
        /// </summary>
        public static string mnuDocFisc {
            get {
                return ResourceManager.GetString("mnuDocFisc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca la stringa localizzata simile a Export dati
        /// </summary>
        public static string mnuExportDati {
            get {
                return ResourceManager.GetString("mnuExportDati", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca la stringa localizzata simile a Export dati x Sigla Desktop
        /// </summary>
        public static string mnuExportDatiSigla {
            get {
                return ResourceManager.GetString("mnuExportDatiSigla", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca la stringa localizzata simile a Fattura
        /// </summary>
        public static string mnuFattura {
            get {
                return ResourceManager.GetString("mnuFattura", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca la stringa localizzata simile a File
        /// </summary>
        public static string mnuFile {
            get {
                return ResourceManager.GetString("mnuFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca la stringa localizzata simile a Chiudi
        /// </summary>
        public static string mnuFileChiudi {
            get {
                return ResourceManager.GetString("mnuFileChiudi", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca la stringa localizzata simile a Importa Dati Utenti
        /// </summary>
        public static string mnuFileImportaDatiUtente {
            get {
                return ResourceManager.GetString("mnuFileImportaDatiUtente", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca la stringa localizzata simile a Preferenze
        /// </summary>
        public static string mnuFileOpzioni {
            get {
                return ResourceManager.GetString("mnuFileOpzioni", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca la stringa localizzata simile a Salva Dati Utente
        /// </summary>
        public static string mnuFileSalvaDatiUtente {
            get {
                return ResourceManager.GetString("mnuFileSalvaDatiUtente", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca la stringa localizzata simile a Ricerca Vettura i/Lavoro
        /// </summary>
        public static string mnuFoglioLav {
            get {
                return ResourceManager.GetString("mnuFoglioLav", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca la stringa localizzata simile a Gestione CRM
        /// </summary>
        public static string mnuGestioneClienti {
            get {
                return ResourceManager.GetString("mnuGestioneClienti", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca la stringa localizzata simile a Inserimento Cliente
        /// </summary>
        public static string mnuGestioneIntervento {
            get {
                return ResourceManager.GetString("mnuGestioneIntervento", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca la stringa localizzata simile a Inserimento Strategie
        /// </summary>
        public static string mnuGestioneOfficina {
            get {
                return ResourceManager.GetString("mnuGestioneOfficina", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca la stringa localizzata simile a Iscriz Utenti
        /// </summary>
        public static string mnuHelp {
            get {
                return ResourceManager.GetString("mnuHelp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca la stringa localizzata simile a Invia Mail
        /// </summary>
        public static string mnuHelpMail {
            get {
                return ResourceManager.GetString("mnuHelpMail", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca la stringa localizzata simile a Importa dati Utenti IOS
        /// </summary>
        public static string mnuImportaDatiUtenti {
            get {
                return ResourceManager.GetString("mnuImportaDatiUtenti", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca la stringa localizzata simile a Preferenze di Import Catalogo
        /// </summary>
        public static string mnuImportFacile {
            get {
                return ResourceManager.GetString("mnuImportFacile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca la stringa localizzata simile a Inserimento Bolla DDT
        /// </summary>
        public static string mnuInsertDDT {
            get {
                return ResourceManager.GetString("mnuInsertDDT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca la stringa localizzata simile a Inserimento Movimenti
        /// </summary>
        public static string mnuInsertMovimento {
            get {
                return ResourceManager.GetString("mnuInsertMovimento", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca la stringa localizzata simile a Aliquote IVA
        /// </summary>
        public static string mnuIva {
            get {
                return ResourceManager.GetString("mnuIva", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca la stringa localizzata simile a Movimenti
        /// </summary>
        public static string mnuMagazzino {
            get {
                return ResourceManager.GetString("mnuMagazzino", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca la stringa localizzata simile a Marketing
        /// </summary>
        public static string mnuMarketing {
            get {
                return ResourceManager.GetString("mnuMarketing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca la stringa localizzata simile a Numerazioni
        /// </summary>
        public static string mnuNumerazioni {
            get {
                return ResourceManager.GetString("mnuNumerazioni", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca la stringa localizzata simile a Operazioni
        /// </summary>
        public static string mnuOperazioni {
            get {
                return ResourceManager.GetString("mnuOperazioni", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca la stringa localizzata simile a Metodi di pagamento
        /// </summary>
        public static string mnuPagamenti {
            get {
                return ResourceManager.GetString("mnuPagamenti", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca la stringa localizzata simile a I TUOI ORDINI
        /// </summary>
        public static string mnuPrenotazione {
            get {
                return ResourceManager.GetString("mnuPrenotazione", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca la stringa localizzata simile a Preventivo
        /// </summary>
        public static string mnuPreventivo {
            get {
                return ResourceManager.GetString("mnuPreventivo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca la stringa localizzata simile a Province
        /// </summary>
        public static string mnuProvince {
            get {
                return ResourceManager.GetString("mnuProvince", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca la stringa localizzata simile a Ricerca Articoli
        /// </summary>
        public static string mnuRicambi {
            get {
                return ResourceManager.GetString("mnuRicambi", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca la stringa localizzata simile a Documenti Reso
        /// </summary>
        public static string mnuRicBolleReso {
            get {
                return ResourceManager.GetString("mnuRicBolleReso", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca la stringa localizzata simile a Ricerca Clienti
        /// </summary>
        public static string mnuRicClienti {
            get {
                return ResourceManager.GetString("mnuRicClienti", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca la stringa localizzata simile a Documenti
        /// </summary>
        public static string mnuRicDDT {
            get {
                return ResourceManager.GetString("mnuRicDDT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca la stringa localizzata simile a Ricerca Doc. di Trasporto
        /// </summary>
        public static string mnuRicDocTrasporto {
            get {
                return ResourceManager.GetString("mnuRicDocTrasporto", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca la stringa localizzata simile a Archivio di Stampa
        /// </summary>
        public static string mnuRicDocument {
            get {
                return ResourceManager.GetString("mnuRicDocument", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca la stringa localizzata simile a Ricerca EMES
        /// </summary>
        public static string mnuRicEmes {
            get {
                return ResourceManager.GetString("mnuRicEmes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca la stringa localizzata simile a Ricerche
        /// </summary>
        public static string mnuRicerca {
            get {
                return ResourceManager.GetString("mnuRicerca", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca la stringa localizzata simile a Ricerca Vettori/Lavori
        /// </summary>
        public static string mnuRicFLav {
            get {
                return ResourceManager.GetString("mnuRicFLav", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca la stringa localizzata simile a Ricerca Fornitori
        /// </summary>
        public static string mnuRicFornitor {
            get {
                return ResourceManager.GetString("mnuRicFornitor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca la stringa localizzata simile a Polizze Assistenza Stradale
        /// </summary>
        public static string mnuRicPolizAssistStradale {
            get {
                return ResourceManager.GetString("mnuRicPolizAssistStradale", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca la stringa localizzata simile a Preventivi
        /// </summary>
        public static string mnuRicPrev {
            get {
                return ResourceManager.GetString("mnuRicPrev", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca la stringa localizzata simile a Ricerca Ricambi
        /// </summary>
        public static string mnuRicRicambi {
            get {
                return ResourceManager.GetString("mnuRicRicambi", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca la stringa localizzata simile a Ricerca Scadenze
        /// </summary>
        public static string mnuRicScadenze {
            get {
                return ResourceManager.GetString("mnuRicScadenze", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca la stringa localizzata simile a Ricerca Veicoli
        /// </summary>
        public static string mnuRicVeicoli {
            get {
                return ResourceManager.GetString("mnuRicVeicoli", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca la stringa localizzata simile a Download Risorse Aggiuntive
        /// </summary>
        public static string mnuRisorse {
            get {
                return ResourceManager.GetString("mnuRisorse", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca la stringa localizzata simile a Ruoli
        /// </summary>
        public static string mnuRuoli {
            get {
                return ResourceManager.GetString("mnuRuoli", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca la stringa localizzata simile a Scadenze
        /// </summary>
        public static string mnuScadenze {
            get {
                return ResourceManager.GetString("mnuScadenze", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca la stringa localizzata simile a Statistiche Fatturato
        /// </summary>
        public static string mnuStatFatturato {
            get {
                return ResourceManager.GetString("mnuStatFatturato", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca la stringa localizzata simile a Statistiche
        /// </summary>
        public static string mnuStatistiche {
            get {
                return ResourceManager.GetString("mnuStatistiche", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca la stringa localizzata simile a Statistiche Officina
        /// </summary>
        public static string mnuStatOfficina {
            get {
                return ResourceManager.GetString("mnuStatOfficina", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca la stringa localizzata simile a Storico Targa
        /// </summary>
        public static string mnuStatTarga {
            get {
                return ResourceManager.GetString("mnuStatTarga", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca la stringa localizzata simile a Storico Ricambi
        /// </summary>
        public static string mnuStoricoRicambista {
            get {
                return ResourceManager.GetString("mnuStoricoRicambista", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca la stringa localizzata simile a Tabelle
        /// </summary>
        public static string mnuTabelle {
            get {
                return ResourceManager.GetString("mnuTabelle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca la stringa localizzata simile a Tipologie Doc.
        /// </summary>
        public static string mnuTipologie {
            get {
                return ResourceManager.GetString("mnuTipologie", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca la stringa localizzata simile a Unità di misura
        /// </summary>
        public static string mnuUniMis {
            get {
                return ResourceManager.GetString("mnuUniMis", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca la stringa localizzata simile a Utenti
        /// </summary>
        public static string mnuUtenti {
            get {
                return ResourceManager.GetString("mnuUtenti", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca la stringa localizzata simile a Veicoli
        /// </summary>
        public static string mnuVeicoli {
            get {
                return ResourceManager.GetString("mnuVeicoli", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca la stringa localizzata simile a Versione per Dispositivi Mobili
        /// </summary>
        public static string Mobile {
            get {
                return ResourceManager.GetString("Mobile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca la stringa localizzata simile a Modello
        /// </summary>
        public static string modello {
            get {
                return ResourceManager.GetString("modello", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca la stringa localizzata simile a Arrotondamento
        /// </summary>
        public static string Msg_Arrotondamento {
            get {
                return ResourceManager.GetString("Msg_Arrotondamento", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca la stringa localizzata simile a Assistenza Stradale
        /// </summary>
        public static string Msg_Assistenza_Stradale {
            get {
                return ResourceManager.GetString("Msg_Assistenza_Stradale", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca la stringa localizzata simile a Assistenza Stradale Attiva Fino Al:
        /// </summary>
        public static string Msg_Assistenza_Stradale_Attiva {
            get {
                return ResourceManager.GetString("Msg_Assistenza_Stradale_Attiva", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca la stringa localizzata simile a INFO Assistenza Stradale
        /// </summary>
        public static string Msg_Assistenza_Stradale_Info {
            get {
                return ResourceManager.GetString("Msg_Assistenza_Stradale_Info", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca la stringa localizzata simile a Classificazione Veicolo deve essere indicata, Verificare il Numero Telaio
        /// </summary>
        public static string Msg_Check_Class_Veicolo {
            get {
                return ResourceManager.GetString("Msg_Check_Class_Veicolo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca la stringa localizzata simile a Data Immatricolazione deve essere indicata, Verificare il Numero Telaio
        /// </summary>
        public static string Msg_Check_Data_Immatric {
            get {
                return ResourceManager.GetString("Msg_Check_Data_Immatric", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca la stringa localizzata simile a Trovata Polizza di Assistenza Stradale, Vuoi Stamparla?
        /// </summary>
        public static string Msg_Confirm_Stampa_Polizza_Assistenza_Stradale {
            get {
                return ResourceManager.GetString("Msg_Confirm_Stampa_Polizza_Assistenza_Stradale", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca la stringa localizzata simile a Hai raggiunto il massimo delle polizze possibili
        /// </summary>
        public static string Msg_Massimo_Numero_Contracts {
            get {
                return ResourceManager.GetString("Msg_Massimo_Numero_Contracts", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca la stringa localizzata simile a Trovati {0} record sull&apos;Applicativo Mivora
        /// </summary>
        public static string Msg_RecFound {
            get {
                return ResourceManager.GetString("Msg_RecFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca la stringa localizzata simile a Polizza di Assistenza Stradale Stampata
        /// </summary>
        public static string Msg_Stampa_Polizza_Assistenza_Stradale {
            get {
                return ResourceManager.GetString("Msg_Stampa_Polizza_Assistenza_Stradale", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca la stringa localizzata simile a Avviso
        /// </summary>
        public static string msgAdvise {
            get {
                return ResourceManager.GetString("msgAdvise", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca la stringa localizzata simile a Selezionare Bolla Reso
        /// </summary>
        public static string MsgCheckBoxBollaReso {
            get {
                return ResourceManager.GetString("MsgCheckBoxBollaReso", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca la stringa localizzata simile a Selezionare DDT
        /// </summary>
        public static string MsgCheckBoxDDT {
            get {
                return ResourceManager.GetString("MsgCheckBoxDDT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca la stringa localizzata simile a Alcuni dati Fiscali appaiono mancanti.\nVuoi comunque continuare?
        /// </summary>
        public static string MsgCheckDatiFiscaliNullQuestion {
            get {
                return ResourceManager.GetString("MsgCheckDatiFiscaliNullQuestion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca la stringa localizzata simile a Inserire almeno un Articolo da inviare in bolla
        /// </summary>
        public static string MsgCheckInsertArticoloForDdt {
            get {
                return ResourceManager.GetString("MsgCheckInsertArticoloForDdt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca la stringa localizzata simile a Uscire dalla gestione?
        /// </summary>
        public static string msgCloseForm {
            get {
                return ResourceManager.GetString("msgCloseForm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca la stringa localizzata simile a Codifica Aggiornata - Ultimo Aggiornamento {0}
        /// </summary>
        public static string MsgCodificaVersion {
            get {
                return ResourceManager.GetString("MsgCodificaVersion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca la stringa localizzata simile a la quantità inserita è maggiore della disponibilità attuale, per vendere la merce occorrerà effettuare un riassortimento
        /// </summary>
        public static string MsgControlQtaInsert {
            get {
                return ResourceManager.GetString("MsgControlQtaInsert", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca la stringa localizzata simile a la quantità inserita è maggiore della disponibilità attuale, per vendere la merce occorrerà effettuare un riassortimento.
        ///E&apos; stata inserita automaticamente una nuova riga con la quantità mancante di {0} pezzi
        /// </summary>
        public static string MsgControlQtaInsertWithReso_msg1 {
            get {
                return ResourceManager.GetString("MsgControlQtaInsertWithReso_msg1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca la stringa localizzata simile a Riga correttamente inserita quantità espressa in riga: {0}
        /// </summary>
        public static string MsgControlQtaInsertWithReso_msg2 {
            get {
                return ResourceManager.GetString("MsgControlQtaInsertWithReso_msg2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca la stringa localizzata simile a Eliminare il file temporaneo &apos;{0}&apos;?
        ///Il file verrà eliminato anche dall&apos;archivio di stampa. 
        ///All&apos;utente rimarrà la possibilità di stamparlo selezionando il documento originario
        /// </summary>
        public static string MsgDeleteTmpFile {
            get {
                return ResourceManager.GetString("MsgDeleteTmpFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca la stringa localizzata simile a Disattivare questa anagrafica?
        /// </summary>
        public static string MsgDisattivaAnagrafica {
            get {
                return ResourceManager.GetString("MsgDisattivaAnagrafica", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca la stringa localizzata simile a Errore in invio
        /// </summary>
        public static string MsgErrorSendFile {
            get {
                return ResourceManager.GetString("MsgErrorSendFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca la stringa localizzata simile a Azienda già registrata nel Database
        /// </summary>
        public static string MsgExistPIvaCodFisc {
            get {
                return ResourceManager.GetString("MsgExistPIvaCodFisc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca la stringa localizzata simile a La programmazione verrà eseguita per tutte le anagrafiche.
        ///Confermi la programmazione?
        /// </summary>
        public static string MsgExportRTQuestionCkb {
            get {
                return ResourceManager.GetString("MsgExportRTQuestionCkb", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca la stringa localizzata simile a Stai per eliminare un documento evaso in data {0}.
        ///I movimenti di magazzino correlati verranno eliminati a meno di non scegliere &apos;No&apos; nel prossimo messaggio.
        ///Scegliendo &apos;Si&apos; o &apos;No&apos; verra&apos; eliminato il documento.
        ///Confermi l&apos;eliminazione del documento?
        /// </summary>
        public static string MsgExportRTQuestionFinal {
            get {
                return ResourceManager.GetString("MsgExportRTQuestionFinal", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca la stringa localizzata simile a Esportare l&apos;anagrafica corrente verso RemoteTool?
        ///Attenzione! Se l&apos;Anagrafica selezionata risulta essere gia programmata,
        ///si procederà a riprogrammare la stessa.
        ///Confermi l&apos;esportazione?
        /// </summary>
        public static string MsgExportRTQuestionRb {
            get {
                return ResourceManager.GetString("MsgExportRTQuestionRb", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca la stringa localizzata simile a Stai per eliminare i documenti per evasi in data {0} fino al {1}
        ///Confermi l&apos;eliminazione?
        /// </summary>
        public static string MsgInfoDeleteDocFiscWithDt {
            get {
                return ResourceManager.GetString("MsgInfoDeleteDocFiscWithDt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca la stringa localizzata simile a inserire una data valida
        /// </summary>
        public static string MsgInvalidDate {
            get {
                return ResourceManager.GetString("MsgInvalidDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca la stringa localizzata simile a Apertura in corso, l&apos;operazione potrebbe richiedere alcuni minuti.
        ///Attendere...
        /// </summary>
        public static string MsgLoadingDocument {
            get {
                return ResourceManager.GetString("MsgLoadingDocument", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca la stringa localizzata simile a Selezione Nuove Targhe in Attesa con Esecuzione manuale
        /// </summary>
        public static string MsgManualSelection {
            get {
                return ResourceManager.GetString("MsgManualSelection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca la stringa localizzata simile a Uno o più campi in pagina risultano non validi
        /// </summary>
        public static string msgNotValidField {
            get {
                return ResourceManager.GetString("msgNotValidField", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca la stringa localizzata simile a Codifica Aggiornata. Attenzione! L&apos;applicativo risulta essere in versione precedente. Si consiglia di procedere alla disinstallazione e reinstallare l&apos;applicativo dal sito Mivora-Service AREAS
        /// </summary>
        public static string MsgOldVersion {
            get {
                return ResourceManager.GetString("MsgOldVersion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca la stringa localizzata simile a Ordina per:
        /// </summary>
        public static string MsgOrdinamentoInventario {
            get {
                return ResourceManager.GetString("MsgOrdinamentoInventario", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca la stringa localizzata simile a Partita Iva/Codice Fiscale mancante o vuoto. Inserire il codice fiscale per continuare.
        /// </summary>
        public static string MsgPivaCfNullOrEmpyError {
            get {
                return ResourceManager.GetString("MsgPivaCfNullOrEmpyError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca la stringa localizzata simile a Partita Iva/Codice Fiscale mancante o vuoto. Vuoi comunque continuare?
        /// </summary>
        public static string MsgPivaCfNullQuestion {
            get {
                return ResourceManager.GetString("MsgPivaCfNullQuestion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca la stringa localizzata simile a Partita Iva/Codice Fiscale
        /// </summary>
        public static string MsgPivaCfNullTitle {
            get {
                return ResourceManager.GetString("MsgPivaCfNullTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca la stringa localizzata simile a Stampa da pagina:
        /// </summary>
        public static string MsgPrintPage {
            get {
                return ResourceManager.GetString("MsgPrintPage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca la stringa localizzata simile a Stampa riepilogativa di tutte le condizioni su unico PDF?
        ///Scegliendo &quot;Si&quot; la stampa sarà unica ma sarà necessario avere la versione &quot;Full&quot; di Adobe Acrobat installata nel proprio PC sul quale si stampa. 
        ///Altrimenti scegliere &quot;No&quot;
        /// </summary>
        public static string MsgPrintRiepilogativa {
            get {
                return ResourceManager.GetString("MsgPrintRiepilogativa", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca la stringa localizzata simile a Impostare sequenza stampa
        /// </summary>
        public static string MsgPrintSequence {
            get {
                return ResourceManager.GetString("MsgPrintSequence", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca la stringa localizzata simile a Impossibile leggere il file selezionato
        /// </summary>
        public static string MsgReadFile {
            get {
                return ResourceManager.GetString("MsgReadFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca la stringa localizzata simile a Inserire Codice esatto Fornitore o nessun valore per tutti
        /// </summary>
        public static string MsgRicercaFornitore {
            get {
                return ResourceManager.GetString("MsgRicercaFornitore", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca la stringa localizzata simile a Selezionare un&apos;anagrafica
        /// </summary>
        public static string MsgSelAnagrafica {
            get {
                return ResourceManager.GetString("MsgSelAnagrafica", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca la stringa localizzata simile a File Inviato
        /// </summary>
        public static string MsgSendedFile {
            get {
                return ResourceManager.GetString("MsgSendedFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca la stringa localizzata simile a Sicuro di opere inviare il preventivo al cliente?
        /// </summary>
        public static string MsgSendFile {
            get {
                return ResourceManager.GetString("MsgSendFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca la stringa localizzata simile a Invio sms non riuscito causa indirizzo di provenienza non valido
        /// </summary>
        public static string MsgSendSMSWithoutAlias {
            get {
                return ResourceManager.GetString("MsgSendSMSWithoutAlias", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca la stringa localizzata simile a Problemi con il Database
        /// </summary>
        public static string MsgTroubleDatabase {
            get {
                return ResourceManager.GetString("MsgTroubleDatabase", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca la stringa localizzata simile a Problemi di accesso a INTERNET
        /// </summary>
        public static string MsgTroubleInternet {
            get {
                return ResourceManager.GetString("MsgTroubleInternet", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca la stringa localizzata simile a Problemi di accesso a Mivora AREASRicambi Server
        /// </summary>
        public static string MsgTroubleNetwork {
            get {
                return ResourceManager.GetString("MsgTroubleNetwork", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca la stringa localizzata simile a Si sono verificati problemi nel recupero della lista articoli dai servizi di Service Areas
        /// </summary>
        public static string MsgTroubleRetrieveListaArticoliFromWS {
            get {
                return ResourceManager.GetString("MsgTroubleRetrieveListaArticoliFromWS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca la stringa localizzata simile a Si sono verificati dei problemi nell&apos;invio della mail. Alcuni articoli potrebbero essere andati persi
        /// </summary>
        public static string MsgTroubleSendMail {
            get {
                return ResourceManager.GetString("MsgTroubleSendMail", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca la stringa localizzata simile a Documento non correttamente salvato
        /// </summary>
        public static string MsgTroubleUpdateDocumento {
            get {
                return ResourceManager.GetString("MsgTroubleUpdateDocumento", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca la stringa localizzata simile a Unisci le due anagrafiche
        /// </summary>
        public static string MsgUnisciAnagrafiche {
            get {
                return ResourceManager.GetString("MsgUnisciAnagrafiche", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca la stringa localizzata simile a Documenti .docx creati
        /// </summary>
        public static string MsgWordDocxCreated {
            get {
                return ResourceManager.GetString("MsgWordDocxCreated", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca la stringa localizzata simile a Nome Elaborazione
        /// </summary>
        public static string NameFileXML {
            get {
                return ResourceManager.GetString("NameFileXML", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca la stringa localizzata simile a Questo documento è stato creato in Aree Cliente 3.0.2.7(col metodo di autorizzazione OAuth2) quindi il software esportatore ha inviato Natura diverse da N5,N6. Valori non possibili perché obbligatori se ci sono IVA 0.
        /// </summary>
        public static string NaturaFattElettrNonValido {
            get {
                return ResourceManager.GetString("NaturaFattElettrNonValido", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca la stringa localizzata simile a Nazione
        /// </summary>
        public static string NazioneLbl {
            get {
                return ResourceManager.GetString("NazioneLbl", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca la stringa localizzata simile a Nazione di nascita
        /// </summary>
        public static string NazioneNascita {
            get {
                return ResourceManager.GetString("NazioneNascita", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca la stringa localizzata simile a NC
        /// </summary>
        public static string NC {
            get {
                return ResourceManager.GetString("NC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca la stringa localizzata simile a Nessun ordine
        /// </summary>
        public static string NessunOrdine {
            get {
                return ResourceManager.GetString("NessunOrdine", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca la stringa localizzata simile a Nessun template di stampa selezionato
        /// </summary>
        public static string NessunTemplate {
            get {
                return ResourceManager.GetString("NessunTemplate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca la stringa localizzata simile a Stai per generare un documento .pdf per risorse non assegnate. Le risorse resteranno non assegnate.
        ///Desideri procedere? 
        /// </summary>
        public static string NEXT_BOLL_BLU {
            get {
                return ResourceManager.GetString("NEXT_BOLL_BLU", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca la stringa localizzata simile a Prossimo ciclo revisione: 
        /// </summary>
        public static string NEXT_REVISIONE {
            get {
                return ResourceManager.GetString("NEXT_REVISIONE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca la stringa localizzata simile a Prossima sostituzione: 
        /// </summary>
        public static string NextBol {
            get {
                return ResourceManager.GetString("NextBol", resourceCulture);
            }
        }

        /// <summary>
        ///   Cerca la stringa localizzata simile a Nessun ciclo di sostituzione tagliandi per il veicolo in oggetto.
        /// </summary>
        public static string NextBolNotExist {
            get {
                return ResourceManager.GetString("NextBolNotExist", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca la stringa localizzata simile a Prossima sostituzione Prevista - Attenzione 
        /// </summary>
        public static string NextBolScad {
            get {
                return ResourceManager.GetString("NextBolScad", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca la stringa localizzata simile a Prossima revisione: 
        /// </summary>
        public static string NextRev {
            get {
                return ResourceManager.GetString("NextRev", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca la stringa localizzata simile a Nessun ciclo di revisione per il veicolo in oggetto.
        /// </summary>
        public static string NextRevNotExist {
            get {
                return ResourceManager.GetString("NextRevNotExist", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca la stringa localizzata simile a Prossima Revisione Prevista - Attenzione 
        /// </summary>
        public static string NextRevScad {
            get {
                return ResourceManager.GetString("NextRevScad", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca la stringa localizzata simile a Selezionare un articolo da inserire in ordine cliente
        /// </summary>
        public static string noArticleSelected {
            get {
                return ResourceManager.GetString("noArticleSelected", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca la stringa localizzata simile a Non ci sono dettagli
        /// </summary>
        public static string NoDettagli {
            get {
                return ResourceManager.GetString("NoDettagli", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca la stringa localizzata simile a Selezionare un elemento prima di continuare
        /// </summary>
        public static string noElementSelected {
            get {
                return ResourceManager.GetString("noElementSelected", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca la stringa localizzata simile a Nome
        /// </summary>
        public static string Nome {
            get {
                return ResourceManager.GetString("Nome", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca la stringa localizzata simile a Nome/Ragione Sociale/Cognome
        /// </summary>
        public static string NomeCognome {
            get {
                return ResourceManager.GetString("NomeCognome", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca la stringa localizzata simile a Per persona fisica deve essere indicato sia Nome che Cognome
        /// </summary>
        public static string NomeCognomeUncompleteMessage {
            get {
                return ResourceManager.GetString("NomeCognomeUncompleteMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca la stringa localizzata simile a Note
        /// </summary>
        public static string Note {
            get {
                return ResourceManager.GetString("Note", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca la stringa localizzata simile a Note
        /// </summary>
        public static string NoteDocumento {
            get {
                return ResourceManager.GetString("NoteDocumento", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca la stringa localizzata simile a Note offerta 
        /// </summary>
        public static string NoteDocumentoInfo {
            get {
                return ResourceManager.GetString("NoteDocumentoInfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca la stringa localizzata simile a Note Ordini
        /// </summary>
        public static string NotePrenotazione {
            get {
                return ResourceManager.GetString("NotePrenotazione", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca la stringa localizzata simile a Note
        /// </summary>
        public static string NOTEPREV {
            get {
                return ResourceManager.GetString("NOTEPREV", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca la stringa localizzata simile a Novembre
        /// </summary>
        public static string Novembre {
            get {
                return ResourceManager.GetString("Novembre", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca la stringa localizzata simile a Numero
        /// </summary>
        public static string NrDoc {
            get {
                return ResourceManager.GetString("NrDoc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca la stringa localizzata simile a Num. Azzeramento
        /// </summary>
        public static string NumAzzeramentoLabel {
            get {
                return ResourceManager.GetString("NumAzzeramentoLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca la stringa localizzata simile a Il titolo deve contenere massimo 50 caratteri
        /// </summary>
        public static string NumCharTT {
            get {
                return ResourceManager.GetString("NumCharTT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca la stringa localizzata simile a Codice
        /// </summary>
        public static string NumerCod {
            get {
                return ResourceManager.GetString("NumerCod", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca la stringa localizzata simile a Descrizione
        /// </summary>
        public static string NumerDesc {
            get {
                return ResourceManager.GetString("NumerDesc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca la stringa localizzata simile a Valida DA
        /// </summary>
        public static string NumerDtValidDal {
            get {
                return ResourceManager.GetString("NumerDtValidDal", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca la stringa localizzata simile a Tipo documento
        /// </summary>
        public static string NumerGrpDesc {
            get {
                return ResourceManager.GetString("NumerGrpDesc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca la stringa localizzata simile a N.
        /// </summary>
        public static string Numero {
            get {
                return ResourceManager.GetString("Numero", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca la stringa localizzata simile a Numero ordine: 
        /// </summary>
        public static string Numero_Ordine {
            get {
                return ResourceManager.GetString("Numero_Ordine", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca la stringa localizzata simile a Num. Righe
        /// </summary>
        public static string Numero_Righe {
            get {
                return ResourceManager.GetString("Numero_Righe", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca la stringa localizzata simile a ad
        /// </summary>
        public static string NumerRangeAl {
            get {
                return ResourceManager.GetString("NumerRangeAl", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca la stringa localizzata simile a da
        /// </summary>
        public static string NumerRangeDal {
            get {
                return ResourceManager.GetString("NumerRangeDal", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca la stringa localizzata simile a Incremento
        /// </summary>
        public static string NumerRangeIncr {
            get {
                return ResourceManager.GetString("NumerRangeIncr", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca la stringa localizzata simile a Ultimo Progress.
        /// </summary>
        public static string NumerUltimo {
            get {
                return ResourceManager.GetString("NumerUltimo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca la stringa localizzata simile a N. Fattura B2B Vendita
        /// </summary>
        public static string NumFattB2BVendita {
            get {
                return ResourceManager.GetString("NumFattB2BVendita", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca la stringa localizzata simile a N. Fattura Elettronica B2B
        /// </summary>
        public static string NumFattEB2B {
            get {
                return ResourceManager.GetString("NumFattEB2B", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca la stringa localizzata simile a N. Fattura Elettronica PA
        /// </summary>
        public static string NumFattEPA {
            get {
                return ResourceManager.GetString("NumFattEPA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca la stringa localizzata simile a N. Fattura Generica
        /// </summary>
        public static string NumFattGenerica {
            get {
                return ResourceManager.GetString("NumFattGenerica", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca la stringa localizzata simile a N. Fattura Riep. P.A.
        /// </summary>
        public static string NumFattRiepPA {
            get {
                return ResourceManager.GetString("NumFattRiepPA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca la stringa localizzata simile a N. Fattura Semplificata
        /// </summary>
        public static string NumFattRiepSimple {
            get {
                return ResourceManager.GetString("NumFattRiepSimple", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca la stringa localizzata simile a N. Fattura Riepilogativa
        /// </summary>
        public static string NumFattRiepVendita {
            get {
                return ResourceManager.GetString("NumFattRiepVendita", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca la stringa localizzata simile a N. Fattura Immediata
        /// </summary>
        public static string NumFattVendita {
            get {
                return ResourceManager.GetString("NumFattVendita", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca la stringa localizzata simile a Numero Riferimento
        /// </summary>
        public static string NumRif {
            get {
                return ResourceManager.GetString("NumRif", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca la stringa localizzata simile a Num. Scontrino
        /// </summary>
        public static string NumScontrinoLabel {
            get {
                return ResourceManager.GetString("NumScontrinoLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca la stringa localizzata simile a Numero Telaio
        /// </summary>
        public static string numTelaio {
            get {
                return ResourceManager.GetString("numTelaio", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca la stringa localizzata simile a Nuova Risorsa
        /// </summary>
        public static string NuoRisorsa {
            get {
                return ResourceManager.GetString("NuoRisorsa", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca la stringa localizzata simile a Nuovo peso
        /// </summary>
        public static string NuoUniMis {
            get {
                return ResourceManager.GetString("NuoUniMis", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca la stringa localizzata simile a Oggi
        /// </summary>
        public static string Oggi {
            get {
                return ResourceManager.GetString("Oggi", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca la stringa localizzata simile a Operaz. Comune
        /// </summary>
        public static string OperazComune {
            get {
                return ResourceManager.GetString("OperazComune", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca la stringa localizzata simile a Operaz. Comune
        /// </summary>
        public static string OperazComuneLbl {
            get {
                return ResourceManager.GetString("OperazComuneLbl", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca la stringa localizzata simile a Operaz. Prezzi
        /// </summary>
        public static string OperazPrezzo {
            get {
                return ResourceManager.GetString("OperazPrezzo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca la stringa localizzata simile a Operazioni sul Portale Aruba
        /// </summary>
        public static string opt_s_Aruba {
            get {
                return ResourceManager.GetString("opt_s_Aruba", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca la stringa localizzata simile a Operazioni sui Certificati Elettronici
        /// </summary>
        public static string opt_s_CElettronici {
            get {
                return ResourceManager.GetString("opt_s_CElettronici", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca la stringa localizzata simile a Operazioni sul catalogo Unico
        /// </summary>
        public static string opt_s_CU {
            get {
                return ResourceManager.GetString("opt_s_CU", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca la stringa localizzata simile a Operazioni sul Database
        /// </summary>
        public static string opt_s_DBase {
            get {
                return ResourceManager.GetString("opt_s_DBase", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca la stringa localizzata simile a Operazioni di Export
        /// </summary>
        public static string opt_s_Export {
            get {
                return ResourceManager.GetString("opt_s_Export", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca la stringa localizzata simile a Strumenti esterni
        /// </summary>
        public static string opt_s_ExtTools {
            get {
                return ResourceManager.GetString("opt_s_ExtTools", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca la stringa localizzata simile a Operazioni su Fattura Elettronica
        /// </summary>
        public static string opt_s_FElettronica {
            get {
                return ResourceManager.GetString("opt_s_FElettronica", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca la stringa localizzata simile a Operazioni di Import
        /// </summary>
        public static string opt_s_Import {
            get {
                return ResourceManager.GetString("opt_s_Import", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca la stringa localizzata simile a Operazioni su Parametri generali
        /// </summary>
        public static string opt_s_Param {
            get {
                return ResourceManager.GetString("opt_s_Param", resourceCulture);
            }
        }
        
        public static string opt_s_Permission {
            get {
                return ResourceManager.GetString("opt_s_Permission", resourceCulture);
            }
        }
        
        public static string opt_s_Print {
            get {
                return ResourceManager.GetString("opt_s_Print", resourceCulture);
            }
        }
        
        public static string opt_s_Reports {
            get {
                return ResourceManager.GetString("opt_s_Reports", resourceCulture);
            }
        }
        
        public static string opt_s_System {
            get {
                return ResourceManager.GetString("opt_s_System", resourceCulture);
            }
        }
        
        public static string opt_s_User {
            get {
                return ResourceManager.GetString("opt_s_User", resourceCulture);
            }
        }
        
        public static string opt_s_Varie {
            get {
                return ResourceManager.GetString("opt_s_Varie", resourceCulture);
            }
        }
        
        public static string opt_s_View {
            get {
                return ResourceManager.GetString("opt_s_View", resourceCulture);
            }
        }
        
        public static string optSched15 {
            get {
                return ResourceManager.GetString("optSched15", resourceCulture);
            }
        }
        
        public static string optSched30 {
            get {
                return ResourceManager.GetString("optSched30", resourceCulture);
            }
        }
        
        public static string OrdinamentoInventario {
            get {
                return ResourceManager.GetString("OrdinamentoInventario", resourceCulture);
            }
        }
        
        public static string OrdineAcquisto {
            get {
                return ResourceManager.GetString("OrdineAcquisto", resourceCulture);
            }
        }
        
        public static string ordineQtaNecessaria {
            get {
                return ResourceManager.GetString("ordineQtaNecessaria", resourceCulture);
            }
        }
        
        public static string ordineQtaOrdine {
            get {
                return ResourceManager.GetString("ordineQtaOrdine", resourceCulture);
            }
        }
        
        public static string ordineQtaOrdinePrec {
            get {
                return ResourceManager.GetString("ordineQtaOrdinePrec", resourceCulture);
            }
        }
        
        public static string OrdineRicambista {
            get {
                return ResourceManager.GetString("OrdineRicambista", resourceCulture);
            }
        }
        
        public static string othersAutoSave {
            get {
                return ResourceManager.GetString("othersAutoSave", resourceCulture);
            }
        }
        
        public static string Ottobre {
            get {
                return ResourceManager.GetString("Ottobre", resourceCulture);
            }
        }
        
        public static string Pagamento {
            get {
                return ResourceManager.GetString("Pagamento", resourceCulture);
            }
        }
        
        public static string PagamentoEdit {
            get {
                return ResourceManager.GetString("PagamentoEdit", resourceCulture);
            }
        }
        
        public static string PagamentoFattElettrNonValido {
            get {
                return ResourceManager.GetString("PagamentoFattElettrNonValido", resourceCulture);
            }
        }
        
        public static string PagamentoFineMese {
            get {
                return ResourceManager.GetString("PagamentoFineMese", resourceCulture);
            }
        }
        
        public static string PagamentoGGRata1 {
            get {
                return ResourceManager.GetString("PagamentoGGRata1", resourceCulture);
            }
        }
        
        public static string PagamentoGGRate {
            get {
                return ResourceManager.GetString("PagamentoGGRate", resourceCulture);
            }
        }
        
        public static string PagamentoMeseCom {
            get {
                return ResourceManager.GetString("PagamentoMeseCom", resourceCulture);
            }
        }
        
        public static string PagamentoNrRate {
            get {
                return ResourceManager.GetString("PagamentoNrRate", resourceCulture);
            }
        }
        
        public static string PagamentoRiBa {
            get {
                return ResourceManager.GetString("PagamentoRiBa", resourceCulture);
            }
        }
        
        public static string PagamentoRTNonValido {
            get {
                return ResourceManager.GetString("PagamentoRTNonValido", resourceCulture);
            }
        }
        
        public static string PagamentoStampaIban {
            get {
                return ResourceManager.GetString("PagamentoStampaIban", resourceCulture);
            }
        }
        
        public static string pagCliente {
            get {
                return ResourceManager.GetString("pagCliente", resourceCulture);
            }
        }
        
        public static string pagFornit {
            get {
                return ResourceManager.GetString("pagFornit", resourceCulture);
            }
        }
        
        public static string PaidInvoice {
            get {
                return ResourceManager.GetString("PaidInvoice", resourceCulture);
            }
        }
        
        public static string PaidInvoiceLabel {
            get {
                return ResourceManager.GetString("PaidInvoiceLabel", resourceCulture);
            }
        }
        
        public static string paramAnnotFatt {
            get {
                return ResourceManager.GetString("paramAnnotFatt", resourceCulture);
            }
        }
        
        public static string paramAnnotFoglioLav {
            get {
                return ResourceManager.GetString("paramAnnotFoglioLav", resourceCulture);
            }
        }
        
        public static string paramAnnotPrevent {
            get {
                return ResourceManager.GetString("paramAnnotPrevent", resourceCulture);
            }
        }
        
        public static string paramAnnotRicFisc {
            get {
                return ResourceManager.GetString("paramAnnotRicFisc", resourceCulture);
            }
        }
        
        public static string paramArubaAlias {
            get {
                return ResourceManager.GetString("paramArubaAlias", resourceCulture);
            }
        }
        
        public static string paramArubaAliasInfo {
            get {
                return ResourceManager.GetString("paramArubaAliasInfo", resourceCulture);
            }
        }
        
        public static string paramArubaAliasInfoNewPlatform {
            get {
                return ResourceManager.GetString("paramArubaAliasInfoNewPlatform", resourceCulture);
            }
        }
        
        public static string paramArubaCredenzialiInfo {
            get {
                return ResourceManager.GetString("paramArubaCredenzialiInfo", resourceCulture);
            }
        }
        
        public static string paramArubaInfo {
            get {
                return ResourceManager.GetString("paramArubaInfo", resourceCulture);
            }
        }
        
        public static string paramArubaLogin {
            get {
                return ResourceManager.GetString("paramArubaLogin", resourceCulture);
            }
        }
        
        public static string paramArubaPassword {
            get {
                return ResourceManager.GetString("paramArubaPassword", resourceCulture);
            }
        }
        
        public static string paramArubaPasswordInfo {
            get {
                return ResourceManager.GetString("paramArubaPasswordInfo", resourceCulture);
            }
        }
        
        public static string paramArubaPlatform {
            get {
                return ResourceManager.GetString("paramArubaPlatform", resourceCulture);
            }
        }
        
        public static string paramArubaPlatformInfo {
            get {
                return ResourceManager.GetString("paramArubaPlatformInfo", resourceCulture);
            }
        }
        
        public static string paramArubaQualitaCredit {
            get {
                return ResourceManager.GetString("paramArubaQualitaCredit", resourceCulture);
            }
        }
        
        public static string paramArubaQualitaSMS {
            get {
                return ResourceManager.GetString("paramArubaQualitaSMS", resourceCulture);
            }
        }
        
        public static string paramCostoOraMano1 {
            get {
                return ResourceManager.GetString("paramCostoOraMano1", resourceCulture);
            }
        }
        
        public static string paramCostoOraMano2 {
            get {
                return ResourceManager.GetString("paramCostoOraMano2", resourceCulture);
            }
        }
        
        public static string paramDicituraPrivacy {
            get {
                return ResourceManager.GetString("paramDicituraPrivacy", resourceCulture);
            }
        }
        
        public static string paramDirBackup {
            get {
                return ResourceManager.GetString("paramDirBackup", resourceCulture);
            }
        }
        
        public static string paramFEDenominazioneTerzoIntermediarioXmlInvoice {
            get {
                return ResourceManager.GetString("paramFEDenominazioneTerzoIntermediarioXmlInvoice", resourceCulture);
            }
        }
        
        public static string paramFEExportDirLabel {
            get {
                return ResourceManager.GetString("paramFEExportDirLabel", resourceCulture);
            }
        }
        
        public static string paramFENazioneTerzoIntermediarioXmlInvoice {
            get {
                return ResourceManager.GetString("paramFENazioneTerzoIntermediarioXmlInvoice", resourceCulture);
            }
        }
        
        public static string paramFENazioneTrasmittenteXmlInvoice {
            get {
                return ResourceManager.GetString("paramFENazioneTrasmittenteXmlInvoice", resourceCulture);
            }
        }
        
        public static string paramFEPIVATerzoIntermediarioXmlInvoice {
            get {
                return ResourceManager.GetString("paramFEPIVATerzoIntermediarioXmlInvoice", resourceCulture);
            }
        }
        
        public static string paramFEPIVATrasmittenteXmlInvoice {
            get {
                return ResourceManager.GetString("paramFEPIVATrasmittenteXmlInvoice", resourceCulture);
            }
        }
        
        public static string paramFEUseExportDirXmlInvoice {
            get {
                return ResourceManager.GetString("paramFEUseExportDirXmlInvoice", resourceCulture);
            }
        }
        
        public static string paramFEUseExportDirXmlInvoiceInfo {
            get {
                return ResourceManager.GetString("paramFEUseExportDirXmlInvoiceInfo", resourceCulture);
            }
        }
        
        public static string paramFEUseTerzoIntermediarioXmlInvoice {
            get {
                return ResourceManager.GetString("paramFEUseTerzoIntermediarioXmlInvoice", resourceCulture);
            }
        }
        
        public static string paramFEUseTrasmittenteXmlInvoice {
            get {
                return ResourceManager.GetString("paramFEUseTrasmittenteXmlInvoice", resourceCulture);
            }
        }
        
        public static string paramFiltroDateRicDoc {
            get {
                return ResourceManager.GetString("paramFiltroDateRicDoc", resourceCulture);
            }
        }
        
        public static string paramGarGG {
            get {
                return ResourceManager.GetString("paramGarGG", resourceCulture);
            }
        }
        
        public static string paramGarInvio {
            get {
                return ResourceManager.GetString("paramGarInvio", resourceCulture);
            }
        }
        
        public static string paramLabelDirectoryRT {
            get {
                return ResourceManager.GetString("paramLabelDirectoryRT", resourceCulture);
            }
        }
        
        public static string paramLabelDirFullPathRT {
            get {
                return ResourceManager.GetString("paramLabelDirFullPathRT", resourceCulture);
            }
        }
        
        public static string paramLabelEpsonDTypeRT {
            get {
                return ResourceManager.GetString("paramLabelEpsonDTypeRT", resourceCulture);
            }
        }
        
        public static string paramLabelInfoNomeFileRT {
            get {
                return ResourceManager.GetString("paramLabelInfoNomeFileRT", resourceCulture);
            }
        }
        
        public static string paramLabelInfoRT {
            get {
                return ResourceManager.GetString("paramLabelInfoRT", resourceCulture);
            }
        }
        
        public static string paramLabelLicenzaRTRtsWPos1 {
            get {
                return ResourceManager.GetString("paramLabelLicenzaRTRtsWPos1", resourceCulture);
            }
        }
        
        public static string paramNomeFileLabelRT {
            get {
                return ResourceManager.GetString("paramNomeFileLabelRT", resourceCulture);
            }
        }
        
        public static string paramOraFine {
            get {
                return ResourceManager.GetString("paramOraFine", resourceCulture);
            }
        }
        
        public static string paramOraFinePausa {
            get {
                return ResourceManager.GetString("paramOraFinePausa", resourceCulture);
            }
        }
        
        public static string paramOraInizio {
            get {
                return ResourceManager.GetString("paramOraInizio", resourceCulture);
            }
        }
        
        public static string paramOraInizioPausa {
            get {
                return ResourceManager.GetString("paramOraInizioPausa", resourceCulture);
            }
        }
        
        public static string paramPercIVA {
            get {
                return ResourceManager.GetString("paramPercIVA", resourceCulture);
            }
        }
        
        public static string paramPercMatCons {
            get {
                return ResourceManager.GetString("paramPercMatCons", resourceCulture);
            }
        }
        
        public static string paramPortaLabelRT {
            get {
                return ResourceManager.GetString("paramPortaLabelRT", resourceCulture);
            }
        }
        
        public static string paramRTDitron {
            get {
                return ResourceManager.GetString("paramRTDitron", resourceCulture);
            }
        }
        
        public static string paramRTFirstVendLabel {
            get {
                return ResourceManager.GetString("paramRTFirstVendLabel", resourceCulture);
            }
        }
        
        public static string paramRTMatricolaLabel {
            get {
                return ResourceManager.GetString("paramRTMatricolaLabel", resourceCulture);
            }
        }
        
        public static string paramRTMatricolaSigla {
            get {
                return ResourceManager.GetString("paramRTMatricolaSigla", resourceCulture);
            }
        }
        
        public static string paramRTMaxColumns {
            get {
                return ResourceManager.GetString("paramRTMaxColumns", resourceCulture);
            }
        }
        
        public static string paramRTNessuno {
            get {
                return ResourceManager.GetString("paramRTNessuno", resourceCulture);
            }
        }
        
        public static string paramRTNewLineWithStarLabel {
            get {
                return ResourceManager.GetString("paramRTNewLineWithStarLabel", resourceCulture);
            }
        }
        
        public static string paramRTRtsWPos1 {
            get {
                return ResourceManager.GetString("paramRTRtsWPos1", resourceCulture);
            }
        }
        
        public static string paramSmaltimentoRifiuti {
            get {
                return ResourceManager.GetString("paramSmaltimentoRifiuti", resourceCulture);
            }
        }
        
        public static string paramSogliaMinimaRicambi {
            get {
                return ResourceManager.GetString("paramSogliaMinimaRicambi", resourceCulture);
            }
        }
        
        public static string paramSogliaMinimaRicambiInfo {
            get {
                return ResourceManager.GetString("paramSogliaMinimaRicambiInfo", resourceCulture);
            }
        }
        
        public static string paramTestoDisponibilita {
            get {
                return ResourceManager.GetString("paramTestoDisponibilita", resourceCulture);
            }
        }
        
        public static string paramTestoDisponibilitaDDiretto {
            get {
                return ResourceManager.GetString("paramTestoDisponibilitaDDiretto", resourceCulture);
            }
        }
        
        public static string paramTestoDisponibilitaPrenotazione {
            get {
                return ResourceManager.GetString("paramTestoDisponibilitaPrenotazione", resourceCulture);
            }
        }
        
        public static string paramTestoDisponibilitaPreventivo {
            get {
                return ResourceManager.GetString("paramTestoDisponibilitaPreventivo", resourceCulture);
            }
        }
        
        public static string Parte {
            get {
                return ResourceManager.GetString("Parte", resourceCulture);
            }
        }
        
        public static string PartitaIvaNonValido {
            get {
                return ResourceManager.GetString("PartitaIvaNonValido", resourceCulture);
            }
        }
        
        public static string PivaCF {
            get {
                return ResourceManager.GetString("PivaCF", resourceCulture);
            }
        }
        
        public static string PIVADuplicated {
            get {
                return ResourceManager.GetString("PIVADuplicated", resourceCulture);
            }
        }
        
        public static string PolizzeAttive {
            get {
                return ResourceManager.GetString("PolizzeAttive", resourceCulture);
            }
        }
        
        public static string PolizzePeriodoAttuale {
            get {
                return ResourceManager.GetString("PolizzePeriodoAttuale", resourceCulture);
            }
        }
        
        public static string PolizzeScadute {
            get {
                return ResourceManager.GetString("PolizzeScadute", resourceCulture);
            }
        }
        
        public static string PrevData {
            get {
                return ResourceManager.GetString("PrevData", resourceCulture);
            }
        }
        
        public static string PrevNum {
            get {
                return ResourceManager.GetString("PrevNum", resourceCulture);
            }
        }
        
        public static string PrevStato {
            get {
                return ResourceManager.GetString("PrevStato", resourceCulture);
            }
        }
        
        public static string PrevStato0 {
            get {
                return ResourceManager.GetString("PrevStato0", resourceCulture);
            }
        }
        
        public static string PrevStato1 {
            get {
                return ResourceManager.GetString("PrevStato1", resourceCulture);
            }
        }
        
        public static string Price {
            get {
                return ResourceManager.GetString("Price", resourceCulture);
            }
        }
        
        public static string PrintAziende {
            get {
                return ResourceManager.GetString("PrintAziende", resourceCulture);
            }
        }
        
        public static string PrintCertificatoConformit {
            get {
                return ResourceManager.GetString("PrintCertificatoConformit", resourceCulture);
            }
        }
        
        public static string PrintCheckList {
            get {
                return ResourceManager.GetString("PrintCheckList", resourceCulture);
            }
        }
        
        public static string PrintDtDoc {
            get {
                return ResourceManager.GetString("PrintDtDoc", resourceCulture);
            }
        }
        
        public static string PrintImponib {
            get {
                return ResourceManager.GetString("PrintImponib", resourceCulture);
            }
        }
        
        public static string PrintManod {
            get {
                return ResourceManager.GetString("PrintManod", resourceCulture);
            }
        }
        
        public static string PrintMatCons {
            get {
                return ResourceManager.GetString("PrintMatCons", resourceCulture);
            }
        }
        
        public static string PrintNrDoc {
            get {
                return ResourceManager.GetString("PrintNrDoc", resourceCulture);
            }
        }
        
        public static string PrintPiCf {
            get {
                return ResourceManager.GetString("PrintPiCf", resourceCulture);
            }
        }
        
        public static string PrintPrivati {
            get {
                return ResourceManager.GetString("PrintPrivati", resourceCulture);
            }
        }
        
        public static string PrintSaltoPag {
            get {
                return ResourceManager.GetString("PrintSaltoPag", resourceCulture);
            }
        }
        
        public static string PrintSelection {
            get {
                return ResourceManager.GetString("PrintSelection", resourceCulture);
            }
        }
        
        public static string PrintSmaltRif {
            get {
                return ResourceManager.GetString("PrintSmaltRif", resourceCulture);
            }
        }
        
        public static string PrintSoloCli {
            get {
                return ResourceManager.GetString("PrintSoloCli", resourceCulture);
            }
        }
        
        public static string PrintTuttiCli {
            get {
                return ResourceManager.GetString("PrintTuttiCli", resourceCulture);
            }
        }
        
        public static string PrintTuttiTipiCli {
            get {
                return ResourceManager.GetString("PrintTuttiTipiCli", resourceCulture);
            }
        }
        
        public static string PRIVACY {
            get {
                return ResourceManager.GetString("PRIVACY", resourceCulture);
            }
        }
        
        public static string ProvinciaEdit {
            get {
                return ResourceManager.GetString("ProvinciaEdit", resourceCulture);
            }
        }
        
        public static string ProvinciaLbl {
            get {
                return ResourceManager.GetString("ProvinciaLbl", resourceCulture);
            }
        }
        
        public static string ProvinciaShortLbl {
            get {
                return ResourceManager.GetString("ProvinciaShortLbl", resourceCulture);
            }
        }
        
        public static string ProvLbl {
            get {
                return ResourceManager.GetString("ProvLbl", resourceCulture);
            }
        }
        
        public static string ProvUffRegistro {
            get {
                return ResourceManager.GetString("ProvUffRegistro", resourceCulture);
            }
        }
        
        public static string PS {
            get {
                return ResourceManager.GetString("PS", resourceCulture);
            }
        }
        
        public static string PubblicaAmministrazione {
            get {
                return ResourceManager.GetString("PubblicaAmministrazione", resourceCulture);
            }
        }
        
        public static string QtaCarico {
            get {
                return ResourceManager.GetString("QtaCarico", resourceCulture);
            }
        }
        
        public static string QtaResa {
            get {
                return ResourceManager.GetString("QtaResa", resourceCulture);
            }
        }
        
        public static string QuantitaAggiunta {
            get {
                return ResourceManager.GetString("QuantitaAggiunta", resourceCulture);
            }
        }
        
        public static string RagioneSocialeNonValido {
            get {
                return ResourceManager.GetString("RagioneSocialeNonValido", resourceCulture);
            }
        }
        
        public static string RagSoc {
            get {
                return ResourceManager.GetString("RagSoc", resourceCulture);
            }
        }
        
        public static string rbTipoOrdine {
            get {
                return ResourceManager.GetString("rbTipoOrdine", resourceCulture);
            }
        }
        
        public static string RC_Manual {
            get {
                return ResourceManager.GetString("RC_Manual", resourceCulture);
            }
        }
        
        public static string ReConfirmReprint {
            get {
                return ResourceManager.GetString("ReConfirmReprint", resourceCulture);
            }
        }
        
        public static string RefreshPriceMsg {
            get {
                return ResourceManager.GetString("RefreshPriceMsg", resourceCulture);
            }
        }
        
        public static string RefreshPriceNotUpdatedMsg {
            get {
                return ResourceManager.GetString("RefreshPriceNotUpdatedMsg", resourceCulture);
            }
        }
        
        public static string RefreshPriceTitle {
            get {
                return ResourceManager.GetString("RefreshPriceTitle", resourceCulture);
            }
        }
        
        public static string RegimeFiscale {
            get {
                return ResourceManager.GetString("RegimeFiscale", resourceCulture);
            }
        }
        
        public static string RegolamentoEuropeo1400 {
            get {
                return ResourceManager.GetString("RegolamentoEuropeo1400", resourceCulture);
            }
        }
        
        public static string RegolamentoEuropeo1400Short {
            get {
                return ResourceManager.GetString("RegolamentoEuropeo1400Short", resourceCulture);
            }
        }
        
        public static string Remove {
            get {
                return ResourceManager.GetString("Remove", resourceCulture);
            }
        }
        
        public static string RepartoRTNonValido {
            get {
                return ResourceManager.GetString("RepartoRTNonValido", resourceCulture);
            }
        }
        
        public static string rettifica_carico {
            get {
                return ResourceManager.GetString("rettifica_carico", resourceCulture);
            }
        }
        
        public static string rettifica_scarico {
            get {
                return ResourceManager.GetString("rettifica_scarico", resourceCulture);
            }
        }
        
        public static string REV_EXPIRED {
            get {
                return ResourceManager.GetString("REV_EXPIRED", resourceCulture);
            }
        }
        
        public static string Revisione {
            get {
                return ResourceManager.GetString("Revisione", resourceCulture);
            }
        }
        
        public static string RevNext {
            get {
                return ResourceManager.GetString("RevNext", resourceCulture);
            }
        }
        
        public static string RevScad {
            get {
                return ResourceManager.GetString("RevScad", resourceCulture);
            }
        }
        
        public static string RF {
            get {
                return ResourceManager.GetString("RF", resourceCulture);
            }
        }
        
        public static string RF_NP {
            get {
                return ResourceManager.GetString("RF_NP", resourceCulture);
            }
        }
        
        public static string RF_NP_controllAcconto {
            get {
                return ResourceManager.GetString("RF_NP_controllAcconto", resourceCulture);
            }
        }
        
        public static string RF_NP_controllAcconto_1 {
            get {
                return ResourceManager.GetString("RF_NP_controllAcconto_1", resourceCulture);
            }
        }
        
        public static string RFsM {
            get {
                return ResourceManager.GetString("RFsM", resourceCulture);
            }
        }
        
        public static string RFStampaDupliceCopia {
            get {
                return ResourceManager.GetString("RFStampaDupliceCopia", resourceCulture);
            }
        }
        
        public static string RH {
            get {
                return ResourceManager.GetString("RH", resourceCulture);
            }
        }
        
        public static string Riacquisito {
            get {
                return ResourceManager.GetString("Riacquisito", resourceCulture);
            }
        }
        
        public static string Riapri {
            get {
                return ResourceManager.GetString("Riapri", resourceCulture);
            }
        }
        
        public static string Ricerca {
            get {
                return ResourceManager.GetString("Ricerca", resourceCulture);
            }
        }
        
        public static string RicercaModelli {
            get {
                return ResourceManager.GetString("RicercaModelli", resourceCulture);
            }
        }
        
        public static string RicercaPolizAssistStradale {
            get {
                return ResourceManager.GetString("RicercaPolizAssistStradale", resourceCulture);
            }
        }
        
        public static string RicercaVeiCli {
            get {
                return ResourceManager.GetString("RicercaVeiCli", resourceCulture);
            }
        }
        
        public static string Ricezione {
            get {
                return ResourceManager.GetString("Ricezione", resourceCulture);
            }
        }
        
        public static string Richiami {
            get {
                return ResourceManager.GetString("Richiami", resourceCulture);
            }
        }
        
        public static string RiferimentoAmministrazione_1_2_6 {
            get {
                return ResourceManager.GetString("RiferimentoAmministrazione_1_2_6", resourceCulture);
            }
        }
        
        public static string RiferimentoNormativo {
            get {
                return ResourceManager.GetString("RiferimentoNormativo", resourceCulture);
            }
        }
        
        public static string RiferimentoNumeroLinea_2_1_2_1 {
            get {
                return ResourceManager.GetString("RiferimentoNumeroLinea_2_1_2_1", resourceCulture);
            }
        }
        
        public static string RiferimentoTesto_2_2_1_16_2 {
            get {
                return ResourceManager.GetString("RiferimentoTesto_2_2_1_16_2", resourceCulture);
            }
        }
        
        public static string RisorsaColor {
            get {
                return ResourceManager.GetString("RisorsaColor", resourceCulture);
            }
        }
        
        public static string RisorsaComboItem1 {
            get {
                return ResourceManager.GetString("RisorsaComboItem1", resourceCulture);
            }
        }
        
        public static string RisorsaComboItem2 {
            get {
                return ResourceManager.GetString("RisorsaComboItem2", resourceCulture);
            }
        }
        
        public static string RisorsaComboItemAll {
            get {
                return ResourceManager.GetString("RisorsaComboItemAll", resourceCulture);
            }
        }
        
        public static string RisorsaDisp {
            get {
                return ResourceManager.GetString("RisorsaDisp", resourceCulture);
            }
        }
        
        public static string RisorsaTipo {
            get {
                return ResourceManager.GetString("RisorsaTipo", resourceCulture);
            }
        }
        
        public static string RowFound {
            get {
                return ResourceManager.GetString("RowFound", resourceCulture);
            }
        }
        
        public static string rptManod {
            get {
                return ResourceManager.GetString("rptManod", resourceCulture);
            }
        }
        
        public static string rptMatCons {
            get {
                return ResourceManager.GetString("rptMatCons", resourceCulture);
            }
        }
        
        public static string RS_Manual {
            get {
                return ResourceManager.GetString("RS_Manual", resourceCulture);
            }
        }
        
        public static string ruleAbiLenght {
            get {
                return ResourceManager.GetString("ruleAbiLenght", resourceCulture);
            }
        }
        
        public static string ruleAgenziaRequired {
            get {
                return ResourceManager.GetString("ruleAgenziaRequired", resourceCulture);
            }
        }
        
        public static string ruleAnniGaranzia {
            get {
                return ResourceManager.GetString("ruleAnniGaranzia", resourceCulture);
            }
        }
        
        public static string ruleAnnoImmatrRequire {
            get {
                return ResourceManager.GetString("ruleAnnoImmatrRequire", resourceCulture);
            }
        }
        
        public static string ruleBancaRequired {
            get {
                return ResourceManager.GetString("ruleBancaRequired", resourceCulture);
            }
        }
        
        public static string ruleCabLenght {
            get {
                return ResourceManager.GetString("ruleCabLenght", resourceCulture);
            }
        }
        
        public static string ruleCapMaxLenght {
            get {
                return ResourceManager.GetString("ruleCapMaxLenght", resourceCulture);
            }
        }
        
        public static string ruleCapRequire {
            get {
                return ResourceManager.GetString("ruleCapRequire", resourceCulture);
            }
        }
        
        public static string ruleCodCUFLenght {
            get {
                return ResourceManager.GetString("ruleCodCUFLenght", resourceCulture);
            }
        }
        
        public static string ruleCodDestinatarioB2BLenght {
            get {
                return ResourceManager.GetString("ruleCodDestinatarioB2BLenght", resourceCulture);
            }
        }
        
        public static string ruleCodiceArticoloRequire {
            get {
                return ResourceManager.GetString("ruleCodiceArticoloRequire", resourceCulture);
            }
        }
        
        public static string ruleCodiceFiscaleMaxLenght {
            get {
                return ResourceManager.GetString("ruleCodiceFiscaleMaxLenght", resourceCulture);
            }
        }
        
        public static string ruleCodiceOfficinaMaxLenght {
            get {
                return ResourceManager.GetString("ruleCodiceOfficinaMaxLenght", resourceCulture);
            }
        }
        
        public static string ruleCodiceOfficinaRequire {
            get {
                return ResourceManager.GetString("ruleCodiceOfficinaRequire", resourceCulture);
            }
        }
        
        public static string ruleCognomeRequire {
            get {
                return ResourceManager.GetString("ruleCognomeRequire", resourceCulture);
            }
        }
        
        public static string ruleColliType {
            get {
                return ResourceManager.GetString("ruleColliType", resourceCulture);
            }
        }
        
        public static string ruleComuneMaxLenght {
            get {
                return ResourceManager.GetString("ruleComuneMaxLenght", resourceCulture);
            }
        }
        
        public static string ruleComuneRequire {
            get {
                return ResourceManager.GetString("ruleComuneRequire", resourceCulture);
            }
        }
        
        public static string ruleCostoOraMano {
            get {
                return ResourceManager.GetString("ruleCostoOraMano", resourceCulture);
            }
        }
        
        public static string ruleCreationDateNotInRange {
            get {
                return ResourceManager.GetString("ruleCreationDateNotInRange", resourceCulture);
            }
        }
        
        public static string ruleDataFineLavChanged {
            get {
                return ResourceManager.GetString("ruleDataFineLavChanged", resourceCulture);
            }
        }
        
        public static string ruleDataNascitaRequire {
            get {
                return ResourceManager.GetString("ruleDataNascitaRequire", resourceCulture);
            }
        }
        
        public static string ruleDescrizioneArticoloMaxLenght {
            get {
                return ResourceManager.GetString("ruleDescrizioneArticoloMaxLenght", resourceCulture);
            }
        }
        
        public static string ruleDescrizioneArticoloRequire {
            get {
                return ResourceManager.GetString("ruleDescrizioneArticoloRequire", resourceCulture);
            }
        }
        
        public static string ruleDestinatarioRequire {
            get {
                return ResourceManager.GetString("ruleDestinatarioRequire", resourceCulture);
            }
        }
        
        public static string ruleEmailBodyLenght {
            get {
                return ResourceManager.GetString("ruleEmailBodyLenght", resourceCulture);
            }
        }
        
        public static string ruleEmailLenght {
            get {
                return ResourceManager.GetString("ruleEmailLenght", resourceCulture);
            }
        }
        
        public static string ruleFaxLenght {
            get {
                return ResourceManager.GetString("ruleFaxLenght", resourceCulture);
            }
        }
        
        public static string ruleFornitoreRequire {
            get {
                return ResourceManager.GetString("ruleFornitoreRequire", resourceCulture);
            }
        }
        
        public static string ruleGenericRequired {
            get {
                return ResourceManager.GetString("ruleGenericRequired", resourceCulture);
            }
        }
        
        public static string ruleGgRata1 {
            get {
                return ResourceManager.GetString("ruleGgRata1", resourceCulture);
            }
        }
        
        public static string ruleGgTraRate {
            get {
                return ResourceManager.GetString("ruleGgTraRate", resourceCulture);
            }
        }
        
        public static string ruleIban {
            get {
                return ResourceManager.GetString("ruleIban", resourceCulture);
            }
        }
        
        public static string ruleImpPagatoRequire {
            get {
                return ResourceManager.GetString("ruleImpPagatoRequire", resourceCulture);
            }
        }
        
        public static string ruleIndirizzoMaxLenght {
            get {
                return ResourceManager.GetString("ruleIndirizzoMaxLenght", resourceCulture);
            }
        }
        
        public static string ruleIndirizzoRequire {
            get {
                return ResourceManager.GetString("ruleIndirizzoRequire", resourceCulture);
            }
        }
        
        public static string ruleKmLenght {
            get {
                return ResourceManager.GetString("ruleKmLenght", resourceCulture);
            }
        }
        
        public static string ruleKmRequired {
            get {
                return ResourceManager.GetString("ruleKmRequired", resourceCulture);
            }
        }
        
        public static string ruleLuogoDestinatarioRequire {
            get {
                return ResourceManager.GetString("ruleLuogoDestinatarioRequire", resourceCulture);
            }
        }
        
        public static string ruleLuogoNascitaRequire {
            get {
                return ResourceManager.GetString("ruleLuogoNascitaRequire", resourceCulture);
            }
        }
        
        public static string ruleMeseImmatrRequire {
            get {
                return ResourceManager.GetString("ruleMeseImmatrRequire", resourceCulture);
            }
        }
        
        public static string ruleMobileLenght {
            get {
                return ResourceManager.GetString("ruleMobileLenght", resourceCulture);
            }
        }
        
        public static string ruleNomeCognomeOrDenominazioneRequire {
            get {
                return ResourceManager.GetString("ruleNomeCognomeOrDenominazioneRequire", resourceCulture);
            }
        }
        
        public static string ruleNomeRequire {
            get {
                return ResourceManager.GetString("ruleNomeRequire", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Ultime tre settimane.
        /// </summary>
        public static string UltimeTreSettimane {
            get {
                return ResourceManager.GetString("UltimeTreSettimane", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Ultimi due mesi.
        /// </summary>
        public static string UltimiDueMesi {
            get {
                return ResourceManager.GetString("UltimiDueMesi", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Ultimi tre mesi.
        /// </summary>
        public static string UltimiTreMesi {
            get {
                return ResourceManager.GetString("UltimiTreMesi", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Ultime informazioni versione.
        /// </summary>
        public static string UltInfo {
            get {
                return ResourceManager.GetString("UltInfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Ultime informazioni disponibili per la versione..
        /// </summary>
        public static string UltInfoTooltip {
            get {
                return ResourceManager.GetString("UltInfoTooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Ultima revisione.
        /// </summary>
        public static string UltRev {
            get {
                return ResourceManager.GetString("UltRev", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Utima revisione eseguita sul veicolo.
        /// </summary>
        public static string UltRevStat {
            get {
                return ResourceManager.GetString("UltRevStat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Unisci anagrafiche.
        /// </summary>
        public static string UnisciAnagrafiche {
            get {
                return ResourceManager.GetString("UnisciAnagrafiche", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Unità di misura pezzi (03).
        /// </summary>
        public static string UnitaMisCod {
            get {
                return ResourceManager.GetString("UnitaMisCod", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Unità di misura lavorazioni (04).
        /// </summary>
        public static string UnitaMisLbr {
            get {
                return ResourceManager.GetString("UnitaMisLbr", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Unità di misura.
        /// </summary>
        public static string UnitMisura {
            get {
                return ResourceManager.GetString("UnitMisura", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Unità di misura.
        /// </summary>
        public static string unmCodice {
            get {
                return ResourceManager.GetString("unmCodice", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Non incassato.
        /// </summary>
        public static string Unsettled {
            get {
                return ResourceManager.GetString("Unsettled", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a C:\Program Files\ObreTo Community\update\.
        /// </summary>
        public static string updateServerDir {
            get {
                return ResourceManager.GetString("updateServerDir", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Usa IE.
        /// </summary>
        public static string UseIE {
            get {
                return ResourceManager.GetString("UseIE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Banca.
        /// </summary>
        public static string UserBanca {
            get {
                return ResourceManager.GetString("UserBanca", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Capitale sociale, es 70.000,00.
        /// </summary>
        public static string UserCapSoc {
            get {
                return ResourceManager.GetString("UserCapSoc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Cellulare.
        /// </summary>
        public static string UserCel {
            get {
                return ResourceManager.GetString("UserCel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Codice officina.
        /// </summary>
        public static string UserCodOff {
            get {
                return ResourceManager.GetString("UserCodOff", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Codice officina secondario, es FOO1.
        /// </summary>
        public static string UserCodOff2 {
            get {
                return ResourceManager.GetString("UserCodOff2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Email.
        /// </summary>
        public static string UserEmail {
            get {
                return ResourceManager.GetString("UserEmail", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Fax.
        /// </summary>
        public static string UserFax {
            get {
                return ResourceManager.GetString("UserFax", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Stampa altro intestatario se valorizzato.
        /// </summary>
        public static string UserFlagPrnIntest {
            get {
                return ResourceManager.GetString("UserFlagPrnIntest", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a IBAN 1.
        /// </summary>
        public static string UserIban1 {
            get {
                return ResourceManager.GetString("UserIban1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a IBAN 2.
        /// </summary>
        public static string UserIban2 {
            get {
                return ResourceManager.GetString("UserIban2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a IBAN 3.
        /// </summary>
        public static string UserIban3 {
            get {
                return ResourceManager.GetString("UserIban3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Intestatario del C/C Bancario.
        /// </summary>
        public static string UserIntestRiba {
            get {
                return ResourceManager.GetString("UserIntestRiba", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Ragione sociale.
        /// </summary>
        public static string UserRagSoc {
            get {
                return ResourceManager.GetString("UserRagSoc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Codice REA.
        /// </summary>
        public static string UserRea {
            get {
                return ResourceManager.GetString("UserRea", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Telefono.
        /// </summary>
        public static string UserTel {
            get {
                return ResourceManager.GetString("UserTel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Profilo.
        /// </summary>
        public static string UserUserType {
            get {
                return ResourceManager.GetString("UserUserType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Sito web.
        /// </summary>
        public static string UserWeb {
            get {
                return ResourceManager.GetString("UserWeb", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Utente.
        /// </summary>
        public static string UtenteLbr {
            get {
                return ResourceManager.GetString("UtenteLbr", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Password.
        /// </summary>
        public static string UtentePwd {
            get {
                return ResourceManager.GetString("UtentePwd", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Ruolo dell&apos;Utente.
        /// </summary>
        public static string UtenteRuolo {
            get {
                return ResourceManager.GetString("UtenteRuolo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Codice tipo valuta.
        /// </summary>
        public static string Valuta {
            get {
                return ResourceManager.GetString("Valuta", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Assegnazione veicolo.
        /// </summary>
        public static string Veicolo {
            get {
                return ResourceManager.GetString("Veicolo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Codice veicolo.
        /// </summary>
        public static string veiID {
            get {
                return ResourceManager.GetString("veiID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Veicolo non revisionabile Flotte.
        /// </summary>
        public static string veiNonRevisionabile {
            get {
                return ResourceManager.GetString("veiNonRevisionabile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Veicolo speciale classe S 116/84..
        /// </summary>
        public static string veiSpeciale {
            get {
                return ResourceManager.GetString("veiSpeciale", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Data scad. garanzia:.
        /// </summary>
        public static string VerificaGar {
            get {
                return ResourceManager.GetString("VerificaGar", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Data scad. licenza:.
        /// </summary>
        public static string VerificaLic {
            get {
                return ResourceManager.GetString("VerificaLic", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Versione.
        /// </summary>
        public static string versione {
            get {
                return ResourceManager.GetString("versione", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Visualizza ObreTo.
        /// </summary>
        public static string ViewApp {
            get {
                return ResourceManager.GetString("ViewApp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Visualizza Riepilogo.
        /// </summary>
        public static string viewDicFattRiep {
            get {
                return ResourceManager.GetString("viewDicFattRiep", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Visualizza San Marino.
        /// </summary>
        public static string viewDicSanMarino {
            get {
                return ResourceManager.GetString("viewDicSanMarino", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Visualizza Dichiarazione FIRR.
        /// </summary>
        public static string viewPrintDicRF {
            get {
                return ResourceManager.GetString("viewPrintDicRF", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Visualizza Dichiarazione NO FIRR.
        /// </summary>
        public static string viewPrintDicRF_NP {
            get {
                return ResourceManager.GetString("viewPrintDicRF_NP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Condizioni del Veicolo.
        /// </summary>
        public static string viewsCondizioniVeicoloFoglioLav {
            get {
                return ResourceManager.GetString("viewsCondizioniVeicoloFoglioLav", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Visualizza Colonna Sconto.
        /// </summary>
        public static string viewsVisColonnaSconto {
            get {
                return ResourceManager.GetString("viewsVisColonnaSconto", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Visualizza Prezzi.
        /// </summary>
        public static string viewsVisPrezziFoglioLav {
            get {
                return ResourceManager.GetString("viewsVisPrezziFoglioLav", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Visualizza Articoli Sottoscorta.
        /// </summary>
        public static string VisualizzaSoloSottoSoglia {
            get {
                return ResourceManager.GetString("VisualizzaSoloSottoSoglia", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Lista disponibilità RE.Co/Vi/Fr NON attiva l&apos;ordine non è previsto per i list..
        /// </summary>
        public static string VividNotAvail {
            get {
                return ResourceManager.GetString("VividNotAvail", resourceCulture);
            }
        }
    }
}
