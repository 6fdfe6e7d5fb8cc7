/*
 * Holds a warehouse movement header together with its list of DettaglioOperazioneMagazzino lines.
 * The header has an id, a number, a date, the supplier as an Anagrafica, the reference document's
 * number and date, and how the movement was generated. Every property is a [DataMember] that
 * raises OnPropertyChanged on set. The class is not sealed: OperazioneMagazzinoWithDettaglio and
 * OperazioneMagazzinoWithScadenziario extend it with line data or payment-schedule data.
 */
using System;
using System.Runtime.Serialization;
using System.Collections.Generic;

namespace Mivora.Common.CommonObject
{
    /// <summary>
    /// Movimento di magazzino (carico, scarico, reso): numero, data, documento di riferimento, fornitore, righe e chi l'ha generato
    /// </summary>
    [DataContract()]
    [Serializable()]
    public class OperazioneMagazzino : BaseObject
    {
        private int id;
        private string numeroMovimento;
        private DateTime dataMovimento;
        private Anagrafica fornitore;
        private string numeroDocRiferimento;
        /// <summary>
        /// Non-nullable, so a movement without a reference date shows DateTime.MinValue.
        /// </summary>
        private DateTime dataDocRiferimento;
        /// <summary>
        /// GenerationType is free text and IsGeneratedAuto is a separate flag; nothing here keeps
        /// the two consistent.
        /// </summary>
        private string generationType;
        private bool isGeneratedAuto;
        /// <summary>
        /// Null until assigned. Adding or removing lines through the list itself does not call the
        /// Dettagli setter, so no OnPropertyChanged is raised for such changes.
        /// </summary>
        private List<DettaglioOperazioneMagazzino> dettagli;

        public OperazioneMagazzino() { }

        [DataMember()]
        public int Id { get { return this.id; } set { this.id = value; OnPropertyChanged("Id"); } }
        [DataMember()]
        public string NumeroMovimento { get { return this.numeroMovimento; } set { this.numeroMovimento = value; OnPropertyChanged("NumeroMovimento"); } }
        [DataMember()]
        public DateTime DataMovimento { get { return this.dataMovimento; } set { this.dataMovimento = value; OnPropertyChanged("DataMovimento"); } }
        [DataMember()]
        public Anagrafica Fornitore { get { return this.fornitore; } set { this.fornitore = value; OnPropertyChanged("Fornitore"); } }
        [DataMember()]
        public string NumeroDocRiferimento { get { return this.numeroDocRiferimento; } set { this.numeroDocRiferimento = value; OnPropertyChanged("NumeroDocRiferimento"); } }
        [DataMember()]
        public DateTime DataDocRiferimento { get { return this.dataDocRiferimento; } set { this.dataDocRiferimento = value; OnPropertyChanged("DataDocRiferimento"); } }
        [DataMember()]
        public string GenerationType { get { return this.generationType; } set { this.generationType = value; OnPropertyChanged("GenerationType"); } }
        [DataMember()]
        public bool IsGeneratedAuto { get { return this.isGeneratedAuto; } set { this.isGeneratedAuto = value; OnPropertyChanged("IsGeneratedAuto"); } }
        [DataMember()]
        public List<DettaglioOperazioneMagazzino> Dettagli { get { return this.dettagli; } set { this.dettagli = value; OnPropertyChanged("Dettagli"); } }
    }
}
