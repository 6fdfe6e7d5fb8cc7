/*
 * A province lookup with an int Id, a Sigla and a Descrizione, all [DataMember] properties whose
 * setters raise OnPropertyChanged; nothing here limits the length or format of Sigla.
 */
using System;
using System.Runtime.Serialization;

namespace Mivora.Common.CommonObject
{
    [DataContract()]
    [Serializable()]
    public class Provincia : BaseObject
    {
        private int id;
        [DataMember()]
        public int Id { get { return this.id; } set { this.id = value; OnPropertyChanged("Id"); } }
        private string sigla;
        [DataMember()]
        public string Sigla { get { return this.sigla; } set { this.sigla = value; OnPropertyChanged("Sigla"); } }
        private string descrizione;
        [DataMember()]
        public string Descrizione { get { return this.descrizione; } set { this.descrizione = value; OnPropertyChanged("Descrizione"); } }
    }
}
