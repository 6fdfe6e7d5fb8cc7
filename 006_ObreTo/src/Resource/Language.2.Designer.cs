namespace ObreTo.Resource {
    /// <summary>
    ///   Classe di risorse con tipizzazione avanzata e così via, per la ricerca di stringhe localizzate e così via.
    /// </summary>
    public partial class Language {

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
    }
}
