using System;
using System.Runtime.Serialization;

namespace Mivora.Common.CommonObject
{
    [DataContract()]
    [Serializable()]
    public class OperazioneMagazzinoWithScadenziario : OperazioneMagazzino
    {
        public OperazioneMagazzinoWithScadenziario() { }
    }
}
