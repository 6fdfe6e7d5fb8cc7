using System;
using System.Runtime.Serialization;
using System.Collections.Generic;

namespace Mivora.Common.CommonObject
{
    /// <summary>
    /// Condizioni di un'anagrafica cliente: indirizzi di fatturazione, IVA di esenzione, manodopera e sconto applicati
    /// </summary>
    [DataContract()]
    [Serializable()]
    public class Cliente : BaseObject
    {
        private List<AnagraficaFattura> anagraficheFatture;
        private Iva iva;
        private Manodopera manodopera;
        private decimal sconto;

        public Cliente() { }

        [DataMember()]
        public List<AnagraficaFattura> AnagraficheFatture { get { return this.anagraficheFatture; } set { this.anagraficheFatture = value; OnPropertyChanged("AnagraficheFatture"); } }
        [DataMember()]
        public Iva Iva { get { return this.iva; } set { this.iva = value; OnPropertyChanged("Iva"); } }
        [DataMember()]
        public Manodopera Manodopera { get { return this.manodopera; } set { this.manodopera = value; OnPropertyChanged("Manodopera"); } }
        [DataMember()]
        public decimal Sconto { get { return this.sconto; } set { this.sconto = value; OnPropertyChanged("Sconto"); } }
    }
}
