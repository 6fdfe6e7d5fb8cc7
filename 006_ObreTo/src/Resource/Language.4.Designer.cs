namespace ObreTo.Resource {
    using System;
    
    
    public partial class Language {
        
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
    }
}
