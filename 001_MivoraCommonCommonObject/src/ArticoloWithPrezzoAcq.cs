using System;
using System.Runtime.Serialization;

namespace Mivora.Common.CommonObject
{
    /// <summary>
    /// Articolo di magazzino con il prezzo di acquisto e la giacenza alla data richiesta
    /// </summary>
    [DataContract()]
    [Serializable()]
    public class ArticoloWithPrezzoAcq : Articolo
    {
        private decimal prezzoAcquisto;
        private decimal giacenzaInData;

        public ArticoloWithPrezzoAcq() { }

        [DataMember()]
        public decimal PrezzoAcquisto { get { return this.prezzoAcquisto; } set { this.prezzoAcquisto = value; OnPropertyChanged("PrezzoAcquisto"); } }
        [DataMember()]
        public decimal GiacenzaInData { get { return this.giacenzaInData; } set { this.giacenzaInData = value; OnPropertyChanged("GiacenzaInData"); } }

        public ArticoloWithPrezzoAcq(Articolo articolo) : base(articolo) { }
    }
}
