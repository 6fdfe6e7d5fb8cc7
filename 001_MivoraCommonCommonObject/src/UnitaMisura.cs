/*
 * Describes a unit of measure with id, code and description as a data-contract object whose
 * setters report changes by name.
 */
using System;
using System.Runtime.Serialization;

namespace Mivora.Common.CommonObject
{
    [DataContract()]
    [Serializable()]
    public class UnitaMisura : BaseObject
    {
        private int idUm;
        private string codice;
        private string descrizione;

        public UnitaMisura() { }

        [DataMember()]
        public int IdUm { get { return this.idUm; } set { this.idUm = value; OnPropertyChanged("IdUm"); } }
        [DataMember()]
        public string Codice { get { return this.codice; } set { this.codice = value; OnPropertyChanged("Codice"); } }
        [DataMember()]
        public string Descrizione { get { return this.descrizione; } set { this.descrizione = value; OnPropertyChanged("Descrizione"); } }

        /// <summary>
        /// Both code and description must hold non-whitespace text; the id does not affect the
        /// result.
        /// </summary>
        public bool AreFieldOk { get { return !string.IsNullOrWhiteSpace(codice) && !string.IsNullOrWhiteSpace(descrizione); } }
    }
}
