/*
 * Lookup record with an IdModello, the IdMarca it belongs under and a Descrizione, all
 * [DataMember] properties that raise OnPropertyChanged on set.
 */
using System;
using System.Runtime.Serialization;

namespace Mivora.Common.CommonObject
{
    [DataContract()]
    [Serializable()]
    public class Modello : BaseObject
    {
        private int idModello;
        /// <summary>
        /// A plain int with no link enforced by this class; it reads 0 until assigned.
        /// </summary>
        private int idMarca;
        private string descrizione;

        public Modello() { }

        [DataMember()]
        public int IdModello { get { return this.idModello; } set { this.idModello = value; OnPropertyChanged("IdModello"); } }
        [DataMember()]
        public int IdMarca { get { return this.idMarca; } set { this.idMarca = value; OnPropertyChanged("IdMarca"); } }
        [DataMember()]
        public string Descrizione { get { return this.descrizione; } set { this.descrizione = value; OnPropertyChanged("Descrizione"); } }
    }
}
