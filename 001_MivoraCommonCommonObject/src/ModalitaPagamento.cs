using System;
using System.Runtime.Serialization;

namespace Mivora.Common.CommonObject
{
    [DataContract()]
    [Serializable()]
    public class ModalitaPagamento : BaseObject
    {
        private string pagDesc;
        [DataMember()]
        public string PagDesc { get { return this.pagDesc; } set { this.pagDesc = value; OnPropertyChanged("PagDesc"); } }
    }
}
