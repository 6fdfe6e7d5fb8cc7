/*
 * Holds the registry data of an entity as change-notifying properties and derives a few values
 * from them. The address parts are joined into a pipe-separated postal address. The mobile number
 * is validated only after spaces, hyphens, slashes and dots are removed, so grouped numbers still
 * pass. The certified e-mail and the recipient code are read from the main billing record.
 * IsSelected and NomeCognomeUncompleteMessage have no DataMember attribute, so they stay outside
 * the data contract.
 */
using System;
using System.Runtime.Serialization;
using System.Text.RegularExpressions;

namespace Mivora.Common.CommonObject
{
    /// <summary>
    /// Anagrafica di un cliente, fornitore o vettore, con la sua anagrafica principale di fatturazione
    /// </summary>
    [DataContract()]
    [Serializable()]
    public class Anagrafica : BaseObject
    {
        /// <summary>
        /// Backing fields; every public property setter below raises OnPropertyChanged with its own
        /// property name.
        /// </summary>
        private int id;
        private string codice;
        private string ragioneSociale;
        private string cognome;
        private string nome;
        private string indirizzo;
        private string cap;
        private string comune;
        private string provincia;
        private string codiceFiscale;
        private string partitaIva;
        private string email;
        private string mobile;
        private string iban1;
        private string iban2;
        private string iban3;
        private int idTipo;
        private bool isCliente;
        private bool isFornitore;
        private bool isAttivo;
        private bool isStraniero;
        private bool isInEsenzioneIva;
        /// <summary>
        /// Source of EmailPec and CodDestinatarioB2B; it may be null, and both then return null.
        /// </summary>
        private AnagraficaFattura anagraficaPrincipale;
        private Cliente cliente;
        private bool isSelected;
        private string nomeCognomeUncompleteMessage;

        public Anagrafica() { }

        [DataMember()]
        public int Id { get { return this.id; } set { this.id = value; OnPropertyChanged("Id"); } }
        [DataMember()]
        public string Codice { get { return this.codice; } set { this.codice = value; OnPropertyChanged("Codice"); } }
        [DataMember()]
        public string RagioneSociale { get { return this.ragioneSociale; } set { this.ragioneSociale = value; OnPropertyChanged("RagioneSociale"); } }
        [DataMember()]
        public string Cognome { get { return this.cognome; } set { this.cognome = value; OnPropertyChanged("Cognome"); } }
        [DataMember()]
        public string Nome { get { return this.nome; } set { this.nome = value; OnPropertyChanged("Nome"); } }
        [DataMember()]
        public string Indirizzo { get { return this.indirizzo; } set { this.indirizzo = value; OnPropertyChanged("Indirizzo"); } }
        [DataMember()]
        public string Cap { get { return this.cap; } set { this.cap = value; OnPropertyChanged("Cap"); } }
        [DataMember()]
        public string Comune { get { return this.comune; } set { this.comune = value; OnPropertyChanged("Comune"); } }
        [DataMember()]
        public string Provincia { get { return this.provincia; } set { this.provincia = value; OnPropertyChanged("Provincia"); } }
        [DataMember()]
        public string CodiceFiscale { get { return this.codiceFiscale; } set { this.codiceFiscale = value; OnPropertyChanged("CodiceFiscale"); } }
        [DataMember()]
        public string PartitaIva { get { return this.partitaIva; } set { this.partitaIva = value; OnPropertyChanged("PartitaIva"); } }
        [DataMember()]
        public string Email { get { return this.email; } set { this.email = value; OnPropertyChanged("Email"); } }
        [DataMember()]
        public string Mobile { get { return this.mobile; } set { this.mobile = value; OnPropertyChanged("Mobile"); } }
        [DataMember()]
        public string Iban1 { get { return this.iban1; } set { this.iban1 = value; OnPropertyChanged("Iban1"); } }
        [DataMember()]
        public string Iban2 { get { return this.iban2; } set { this.iban2 = value; OnPropertyChanged("Iban2"); } }
        [DataMember()]
        public string Iban3 { get { return this.iban3; } set { this.iban3 = value; OnPropertyChanged("Iban3"); } }
        [DataMember()]
        public int IdTipo { get { return this.idTipo; } set { this.idTipo = value; OnPropertyChanged("IdTipo"); } }
        [DataMember()]
        public bool IsCliente { get { return this.isCliente; } set { this.isCliente = value; OnPropertyChanged("IsCliente"); } }
        [DataMember()]
        public bool IsFornitore { get { return this.isFornitore; } set { this.isFornitore = value; OnPropertyChanged("IsFornitore"); } }
        [DataMember()]
        public bool IsAttivo { get { return this.isAttivo; } set { this.isAttivo = value; OnPropertyChanged("IsAttivo"); } }
        [DataMember()]
        public bool IsStraniero { get { return this.isStraniero; } set { this.isStraniero = value; OnPropertyChanged("IsStraniero"); } }
        [DataMember()]
        public bool IsInEsenzioneIva { get { return this.isInEsenzioneIva; } set { this.isInEsenzioneIva = value; OnPropertyChanged("IsInEsenzioneIva"); } }
        [DataMember()]
        public AnagraficaFattura AnagraficaPrincipale { get { return this.anagraficaPrincipale; } set { this.anagraficaPrincipale = value; OnPropertyChanged("AnagraficaPrincipale"); } }
        [DataMember()]
        public Cliente Cliente { get { return this.cliente; } set { this.cliente = value; OnPropertyChanged("Cliente"); } }
        public bool IsSelected { get { return this.isSelected; } set { this.isSelected = value; OnPropertyChanged("IsSelected"); } }
        /// <summary>
        /// Has no DataMember attribute, so it is kept only on the instance and not sent through the
        /// data contract.
        /// </summary>
        public string NomeCognomeUncompleteMessage { get { return this.nomeCognomeUncompleteMessage; } set { this.nomeCognomeUncompleteMessage = value; OnPropertyChanged("NomeCognomeUncompleteMessage"); } }

        /// <summary>
        /// Indirizzo e "CAP comune (provincia)" separati da |
        /// </summary>
        public string IndirizzoPostale
        {
            get
            {
                // Missing parts become empty strings, and the CAP-comune pair is trimmed. With
                // only comune set, the result is "|" followed by comune. The province in brackets
                // is appended only when it is not blank. The pipe always separates the two lines,
                // even with no street.
                return (indirizzo ?? string.Empty) + "|" + ((cap ?? string.Empty) + " " + (comune ?? string.Empty)).Trim() +
                    (string.IsNullOrWhiteSpace(provincia) ? string.Empty : " (" + provincia + ")");
            }
        }

        /// <summary>
        /// Cellulare utilizzabile per gli SMS: 9-15 cifre, eventualmente con prefisso +
        /// </summary>
        public bool IsValidMobile { get { return mobile != null && Regex.IsMatch(Regex.Replace(mobile, @"[\s\-/.]", string.Empty), @"^\+?\d{9,15}$"); } }

        /// <summary>
        /// Returns null rather than an empty string when there is no main billing record, unlike
        /// the empty strings AbstractDocumento returns for missing data; CodDestinatarioB2B behaves
        /// the same way.
        /// </summary>
        public string EmailPec { get { return anagraficaPrincipale != null ? anagraficaPrincipale.EmailPec : null; } }

        public string CodDestinatarioB2B { get { return anagraficaPrincipale != null ? anagraficaPrincipale.CodDestinatario : null; } }
    }
}
