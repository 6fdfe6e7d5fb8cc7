/*
 * Holds a user account: numeric id, description, password text, availability and visibility flags,
 * and the role both as a numeric id and as a Ruolo object. All seven properties are data-contract
 * members, so each one, the password included, goes into serialized output, and each setter
 * reports its change by name through OnPropertyChanged.
 */
using System;
using System.Runtime.Serialization;

namespace Mivora.Common.CommonObject
{
    [DataContract()]
    [Serializable()]
    public class Utente : BaseObject
    {
        private int idUsr;
        [DataMember()]
        public int IdUsr { get { return this.idUsr; } set { this.idUsr = value; OnPropertyChanged("IdUsr"); } }
        private string usrDesc;
        [DataMember()]
        public string UsrDesc { get { return this.usrDesc; } set { this.usrDesc = value; OnPropertyChanged("UsrDesc"); } }
        private string usrPwd;
        [DataMember()]
        public string UsrPwd { get { return this.usrPwd; } set { this.usrPwd = value; OnPropertyChanged("UsrPwd"); } }
        private bool uteDisp;
        [DataMember()]
        public bool UteDisp { get { return this.uteDisp; } set { this.uteDisp = value; OnPropertyChanged("UteDisp"); } }
        /// <summary>
        /// Nothing here keeps this id and the role object's IdRuolo in step; setting one leaves the
        /// other as it was.
        /// </summary>
        private int uteIdRuolo;
        [DataMember()]
        public int UteIdRuolo { get { return this.uteIdRuolo; } set { this.uteIdRuolo = value; OnPropertyChanged("UteIdRuolo"); } }
        private Ruolo uteClsRuolo;
        [DataMember()]
        public Ruolo UteClsRuolo { get { return this.uteClsRuolo; } set { this.uteClsRuolo = value; OnPropertyChanged("UteClsRuolo"); } }
        private bool uteVisib;
        [DataMember()]
        public bool UteVisib { get { return this.uteVisib; } set { this.uteVisib = value; OnPropertyChanged("UteVisib"); } }
    }
}
