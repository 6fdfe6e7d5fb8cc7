/*
 * Holds one send record as a data-contract object. Four int ids (IdDocumento, IdPreventivo,
 * IdAnagrafica, IdVeicolo) tie it to what was sent, two strings carry Tipo and TipoDoumento, and
 * DataInvio records the moment of sending. Each property is a [DataMember] whose setter stores the
 * field and then calls OnPropertyChanged with that property's own name.
 */
using System;
using System.Runtime.Serialization;

namespace Mivora.Common.CommonObject
{
    /// <summary>
    /// Invio (mail, SMS, fattura elettronica, corrispettivo) registrato per un documento, preventivo, anagrafica o veicolo
    /// </summary>
    [DataContract()]
    [Serializable()]
    public class Mailing : BaseObject
    {
        /// <summary>
        /// The ids are plain int rather than int?, so any link that is never assigned reads as 0.
        /// </summary>
        private int id;
        private int idDocumento;
        private int idPreventivo;
        private int idAnagrafica;
        private int idVeicolo;
        private string tipo;
        private string tipoDoumento;
        /// <summary>
        /// Non-nullable, so a record built with the parameterless constructor reports
        /// DateTime.MinValue until DataInvio is assigned.
        /// </summary>
        private DateTime dataInvio;

        public Mailing() { }

        [DataMember()]
        public int Id { get { return this.id; } set { this.id = value; OnPropertyChanged("Id"); } }
        [DataMember()]
        public int IdDocumento { get { return this.idDocumento; } set { this.idDocumento = value; OnPropertyChanged("IdDocumento"); } }
        [DataMember()]
        public int IdPreventivo { get { return this.idPreventivo; } set { this.idPreventivo = value; OnPropertyChanged("IdPreventivo"); } }
        [DataMember()]
        public int IdAnagrafica { get { return this.idAnagrafica; } set { this.idAnagrafica = value; OnPropertyChanged("IdAnagrafica"); } }
        [DataMember()]
        public int IdVeicolo { get { return this.idVeicolo; } set { this.idVeicolo = value; OnPropertyChanged("IdVeicolo"); } }
        [DataMember()]
        public string Tipo { get { return this.tipo; } set { this.tipo = value; OnPropertyChanged("Tipo"); } }
        [DataMember()]
        public string TipoDoumento { get { return this.tipoDoumento; } set { this.tipoDoumento = value; OnPropertyChanged("TipoDoumento"); } }
        [DataMember()]
        public DateTime DataInvio { get { return this.dataInvio; } set { this.dataInvio = value; OnPropertyChanged("DataInvio"); } }
    }
}
