/*
 * Data contract for one payment entry: an id, the id of its parent header, a payment date and an
 * amount, all exposed as plain get/set properties that raise no change notification.
 */
using System;
using System.Runtime.Serialization;

namespace Mivora.Common.CommonObject
{
    [Serializable]
    [DataContract]
    public class ScadenziarioPag : BaseObject
    {
        private int scpID;
        private int scpIDTestata;
        private DateTime scpDtPag;
        /// <summary>
        /// decimal keeps the amount exact in base ten, so currency values are not rounded the way
        /// binary floating point would round them.
        /// </summary>
        private decimal scpImporto;

        public ScadenziarioPag() { }

        [DataMember]
        public int ScpID
        {
            get { return this.scpID; }
            set { this.scpID = value; }
        }

        [DataMember]
        public int ScpIDTestata
        {
            get { return this.scpIDTestata; }
            set { this.scpIDTestata = value; }
        }

        [DataMember]
        public DateTime ScpDtPag
        {
            get { return this.scpDtPag; }
            set { this.scpDtPag = value; }
        }

        [DataMember]
        public decimal ScpImporto
        {
            get { return this.scpImporto; }
            set { this.scpImporto = value; }
        }
    }
}
