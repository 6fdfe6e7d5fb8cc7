using System;
using System.Runtime.Serialization;

namespace Mivora.Common.CommonObject
{
    [DataContract()]
    [Serializable()]
    public abstract class AbstractDocumento : BaseObject
    {
        #region "Properties"
        private Pagamento modPag;
        [DataMember()]
        public Pagamento ModPag { get { return this.modPag; } set { this.modPag = value; OnPropertyChanged("ModPag"); } }
        #endregion
    }
}
