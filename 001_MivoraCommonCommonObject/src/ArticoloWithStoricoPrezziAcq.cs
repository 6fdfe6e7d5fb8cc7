using System;
using System.Runtime.Serialization;

namespace Mivora.Common.CommonObject
{
    /// <summary>
    /// Articolo di magazzino con lo storico dei prezzi di acquisto
    /// </summary>
    [DataContract()]
    [Serializable()]
    public class ArticoloWithStoricoPrezziAcq : Articolo
    {
        private StoricoPrezzoAcquistoArticolo[] prezziDiAcquisto;

        public ArticoloWithStoricoPrezziAcq() { }

        [DataMember()]
        public StoricoPrezzoAcquistoArticolo[] PrezziDiAcquisto { get { return this.prezziDiAcquisto; } set { this.prezziDiAcquisto = value; OnPropertyChanged("PrezziDiAcquisto"); } }
    }
}
