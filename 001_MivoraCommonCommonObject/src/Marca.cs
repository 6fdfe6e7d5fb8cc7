/*
 * Lookup record with an int Id and a Descrizione string, both [DataMember] properties whose
 * setters raise OnPropertyChanged; Modello carries a matching IdMarca field.
 */
using System;
using System.Runtime.Serialization;

namespace Mivora.Common.CommonObject
{
    [DataContract()]
    [Serializable()]
    public class Marca : BaseObject
    {
        private int id;
        private string descrizione;

        public Marca() { }

        [DataMember()]
        public int Id { get { return this.id; } set { this.id = value; OnPropertyChanged("Id"); } }
        [DataMember()]
        public string Descrizione { get { return this.descrizione; } set { this.descrizione = value; OnPropertyChanged("Descrizione"); } }
    }
}
