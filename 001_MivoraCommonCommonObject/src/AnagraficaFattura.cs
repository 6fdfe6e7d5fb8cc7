using System;
using System.Runtime.Serialization;

namespace Mivora.Common.CommonObject
{
    [DataContract()]
    [Serializable()]
    public class AnagraficaFattura : BaseObject
    {
        private string ragioneSociale;
        [DataMember()]
        public string RagioneSociale { get { return this.ragioneSociale; } set { this.ragioneSociale = value; OnPropertyChanged("RagioneSociale"); } }
    }
}
