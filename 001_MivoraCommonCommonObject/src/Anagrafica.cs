using System;
using System.Runtime.Serialization;

namespace Mivora.Common.CommonObject
{
    [DataContract()]
    [Serializable()]
    public class Anagrafica : BaseObject
    {
        private AnagraficaFattura anagraficaPrincipale;
        [DataMember()]
        public AnagraficaFattura AnagraficaPrincipale { get { return this.anagraficaPrincipale; } set { this.anagraficaPrincipale = value; OnPropertyChanged("AnagraficaPrincipale"); } }
    }
}
