using System;
using System.Runtime.Serialization;

namespace Mivora.Common.CommonObject
{
    /// <summary>
    /// Indirizzo (via e civico) con il suo comune
    /// </summary>
    [DataContract()]
    [Serializable()]
    public class IndirizzoGeografico : BaseObject
    {
        private string indirizzo;
        private Comune comune;

        public IndirizzoGeografico() { }

        [DataMember()]
        public string Indirizzo { get { return this.indirizzo; } set { this.indirizzo = value; OnPropertyChanged("Indirizzo"); } }
        [DataMember()]
        public Comune Comune { get { return this.comune; } set { this.comune = value; OnPropertyChanged("Comune"); } }

        /// <summary>
        /// CAP (o codice postale), comune e provincia (o nazione se estero) del comune
        /// </summary>
        public string Localita
        {
            get
            {
                if (comune == null) return string.Empty;
                string prov = comune.ComuneEstero ? comune.ComuneEsteroNazione : (comune.ComuneProv != null ? comune.ComuneProv.Sigla : null);
                return (comune.CodicePostale + " " + comune.ComuneCitta).Trim() + (string.IsNullOrWhiteSpace(prov) ? string.Empty : " (" + prov + ")");
            }
        }
    }
}
