namespace ObreTo.Resource {
    /// <summary>
    ///   Classe di risorse fortemente tipizzata per la ricerca di stringhe localizzate e così via.
    /// </summary>
    // Questa classe è stata generata automaticamente dalla classe StronglyTypedResourceBuilder.
    // tramite uno strumento quale ResGen o Visual Studio.
    // Per aggiungere o rimuovere un membro, modificare il file con estensione ResX ed eseguire nuovamente ResGen
    // con l'opzione /str oppure ricompilare il progetto VS.
    public partial class Language {
        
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
