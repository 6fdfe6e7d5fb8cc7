/*
 * A booking of a resource. It holds an id, the IdRisorsa it occupies, start and end times, the
 * booked VeicoloCliente and notes. All of these are [DataMember] properties that raise
 * OnPropertyChanged.
 */
using System;
using System.Runtime.Serialization;

namespace Mivora.Common.CommonObject
{
    [DataContract()]
    [Serializable()]
    public class Prenotazione : BaseObject
    {
        private int id;
        private int idRisorsa;
        private DateTime dataInizio;
        /// <summary>
        /// No check keeps DataFine after DataInizio, and both read DateTime.MinValue until set.
        /// </summary>
        private DateTime dataFine;
        /// <summary>
        /// Held by reference and null until assigned.
        /// </summary>
        private VeicoloCliente veicoloCliente;
        private string note;

        public Prenotazione() { }

        [DataMember()]
        public int Id { get { return this.id; } set { this.id = value; OnPropertyChanged("Id"); } }
        [DataMember()]
        public int IdRisorsa { get { return this.idRisorsa; } set { this.idRisorsa = value; OnPropertyChanged("IdRisorsa"); } }
        [DataMember()]
        public DateTime DataInizio { get { return this.dataInizio; } set { this.dataInizio = value; OnPropertyChanged("DataInizio"); } }
        [DataMember()]
        public DateTime DataFine { get { return this.dataFine; } set { this.dataFine = value; OnPropertyChanged("DataFine"); } }
        [DataMember()]
        public VeicoloCliente VeicoloCliente { get { return this.veicoloCliente; } set { this.veicoloCliente = value; OnPropertyChanged("VeicoloCliente"); } }
        [DataMember()]
        public string Note { get { return this.note; } set { this.note = value; OnPropertyChanged("Note"); } }
    }
}
