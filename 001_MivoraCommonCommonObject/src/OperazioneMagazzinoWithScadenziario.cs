using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Mivora.Common.CommonObject
{
    /// <summary>
    /// Movimento di magazzino con le scadenze di pagamento del suo documento di riferimento
    /// </summary>
    [DataContract()]
    [Serializable()]
    public class OperazioneMagazzinoWithScadenziario : OperazioneMagazzino
    {
        private List<Scadenziario> scadenze;

        public OperazioneMagazzinoWithScadenziario() { }

        [DataMember()]
        public List<Scadenziario> Scadenze { get { return this.scadenze; } set { this.scadenze = value; OnPropertyChanged("Scadenze"); } }
    }
}
