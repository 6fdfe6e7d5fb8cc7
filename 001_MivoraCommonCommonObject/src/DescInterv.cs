/*
 * Plain storage for one description text together with a numeric id, a string IdMess and a
 * MessLang value. Nothing here validates or looks up the text. Because IdMess is a string, ids
 * compare as text.
 */
using System;
using System.Runtime.Serialization;

namespace Mivora.Common.CommonObject
{
    [DataContract()]
    [Serializable()]
    public class DescInterv : BaseObject
    {
        private int idDescr;
        private string idMess;
        private string messDesc;
        private string messLang;

        public DescInterv() { }

        [DataMember()]
        public int IdDescr { get { return this.idDescr; } set { this.idDescr = value; OnPropertyChanged("IdDescr"); } }
        [DataMember()]
        public string IdMess { get { return this.idMess; } set { this.idMess = value; OnPropertyChanged("IdMess"); } }
        [DataMember()]
        public string MessDesc { get { return this.messDesc; } set { this.messDesc = value; OnPropertyChanged("MessDesc"); } }
        [DataMember()]
        public string MessLang { get { return this.messLang; } set { this.messLang = value; OnPropertyChanged("MessLang"); } }
    }
}
