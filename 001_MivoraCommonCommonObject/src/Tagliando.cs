using System;
using System.Runtime.Serialization;

namespace Mivora.Common.CommonObject
{
    [DataContract()]
    [Serializable()]
    public class Tagliando : BaseObject
    {
        private Tagliando[] subTagliandi;

        public Tagliando() { }

        [DataMember()]
        public Tagliando[] SubTagliandi { get { return this.subTagliandi; } set { this.subTagliandi = value; OnPropertyChanged("SubTagliandi"); } }
    }
}
