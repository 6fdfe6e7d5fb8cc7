namespace ObreTo.Resource {
    public partial class Language {
        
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
    }
}
