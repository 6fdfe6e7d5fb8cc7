namespace ObreTo.Resource {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    // Questa classe è stata generata automaticamente dalla classe StronglyTypedResourceBuilder
    // tramite uno strumento quale ResGen o Visual Studio.
    // Per aggiungere o rimuovere un membro, modificare il file con estensione ResX ed eseguire nuovamente ResGen
    // con l'opzione /str oppure ricompilare il progetto VS.
    public partial class Language {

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
    }
}
