/*
 * Holds a billing identity with its address and derives a printable header from it.
 * RigheIntestazione builds the header lines. IntestazioneIndirizzoMultiLine joins them with a line
 * break, and IntestazioneIndirizzoForReport joins the same lines with a pipe, which is the form
 * AbstractDocumento prints. Every property setter raises a change notification with its own name.
 */
using System;
using System.Runtime.Serialization;
using System.Collections.Generic;
using System.Linq;

namespace Mivora.Common.CommonObject
{
    /// <summary>
    /// Anagrafica di fatturazione (indirizzo di fatturazione) di un'anagrafica
    /// </summary>
    [DataContract()]
    [Serializable()]
    public class AnagraficaFattura : BaseObject
    {
        private int id;
        private int anaId;
        private string codiceAna;
        private string ragioneSocialeAna;
        private int idTipo;
        private int idTipologiaAnaPrincipale;
        private bool useDenominazione;
        private string ragioneSociale;
        private string nome;
        private string cognome;
        /// <summary>
        /// Supplies the street and locality lines of the header; when null, the header has neither.
        /// </summary>
        private IndirizzoGeografico indirizzo;
        private string codiceFiscale;
        private string partitaIva;
        private string emailPec;
        private string codDestinatario;
        private string codiceCUF;

        public AnagraficaFattura() { }

        [DataMember()]
        public int Id { get { return this.id; } set { this.id = value; OnPropertyChanged("Id"); } }
        [DataMember()]
        public int AnaId { get { return this.anaId; } set { this.anaId = value; OnPropertyChanged("AnaId"); } }
        [DataMember()]
        public string CodiceAna { get { return this.codiceAna; } set { this.codiceAna = value; OnPropertyChanged("CodiceAna"); } }
        [DataMember()]
        public string RagioneSocialeAna { get { return this.ragioneSocialeAna; } set { this.ragioneSocialeAna = value; OnPropertyChanged("RagioneSocialeAna"); } }
        [DataMember()]
        public int IdTipo { get { return this.idTipo; } set { this.idTipo = value; OnPropertyChanged("IdTipo"); } }
        [DataMember()]
        public int IdTipologiaAnaPrincipale { get { return this.idTipologiaAnaPrincipale; } set { this.idTipologiaAnaPrincipale = value; OnPropertyChanged("IdTipologiaAnaPrincipale"); } }
        [DataMember()]
        public bool UseDenominazione { get { return this.useDenominazione; } set { this.useDenominazione = value; OnPropertyChanged("UseDenominazione"); } }
        [DataMember()]
        public string RagioneSociale { get { return this.ragioneSociale; } set { this.ragioneSociale = value; OnPropertyChanged("RagioneSociale"); } }
        [DataMember()]
        public string Nome { get { return this.nome; } set { this.nome = value; OnPropertyChanged("Nome"); } }
        [DataMember()]
        public string Cognome { get { return this.cognome; } set { this.cognome = value; OnPropertyChanged("Cognome"); } }
        [DataMember()]
        public IndirizzoGeografico Indirizzo { get { return this.indirizzo; } set { this.indirizzo = value; OnPropertyChanged("Indirizzo"); } }
        [DataMember()]
        public string CodiceFiscale { get { return this.codiceFiscale; } set { this.codiceFiscale = value; OnPropertyChanged("CodiceFiscale"); } }
        [DataMember()]
        public string PartitaIva { get { return this.partitaIva; } set { this.partitaIva = value; OnPropertyChanged("PartitaIva"); } }
        [DataMember()]
        public string EmailPec { get { return this.emailPec; } set { this.emailPec = value; OnPropertyChanged("EmailPec"); } }
        [DataMember()]
        public string CodDestinatario { get { return this.codDestinatario; } set { this.codDestinatario = value; OnPropertyChanged("CodDestinatario"); } }
        [DataMember()]
        public string CodiceCUF { get { return this.codiceCUF; } set { this.codiceCUF = value; OnPropertyChanged("CodiceCUF"); } }

        /// <summary>
        /// Ragione sociale, o cognome e nome se manca
        /// </summary>
        public string Denominazione { get { return !string.IsNullOrWhiteSpace(ragioneSociale) ? ragioneSociale : ((cognome ?? string.Empty) + " " + (nome ?? string.Empty)).Trim(); } }

        /// <summary>
        /// Denominazione, indirizzo, CAP comune (provincia) e partita IVA / codice fiscale, una riga per voce
        /// </summary>
        public string IntestazioneIndirizzoMultiLine { get { return string.Join(Environment.NewLine, RigheIntestazione()); } }

        /// <summary>
        /// Come IntestazioneIndirizzoMultiLine, con le righe separate da | per le stampe
        /// </summary>
        public string IntestazioneIndirizzoForReport { get { return string.Join("|", RigheIntestazione()); } }

        /// <summary>
        /// Builds the header lines in a fixed order: name, street, locality, VAT number, tax code.
        /// </summary>
        private IEnumerable<string> RigheIntestazione()
        {
            // The name comes first; like every line it is dropped at the end if blank, so a record
            // with no name at all starts with its address.
            List<string> righe = new List<string> { Denominazione };
            // Street and locality are read only when the address object exists, which avoids
            // dereferencing a null address.
            if (indirizzo != null)
            {
                righe.Add(indirizzo.Indirizzo);
                righe.Add(indirizzo.Localita);
            }
            // The VAT number gets its "P.IVA " prefix only when it is present, so no bare prefix
            // line appears.
            if (!string.IsNullOrWhiteSpace(partitaIva)) righe.Add("P.IVA " + partitaIva);
            // The tax code is skipped when it equals the VAT number, so a record whose two codes
            // match gets a single P.IVA line.
            if (!string.IsNullOrWhiteSpace(codiceFiscale) && codiceFiscale != partitaIva) righe.Add("C.F. " + codiceFiscale);
            // Blank entries are filtered lazily; the filter runs when string.Join consumes the
            // sequence, on each read of either header property.
            return righe.Where(r => !string.IsNullOrWhiteSpace(r));
        }
    }
}
