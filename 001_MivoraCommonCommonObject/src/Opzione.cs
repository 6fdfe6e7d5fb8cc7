/*
 * A setting entry identified by an int Type, a Section and a Name, with a label text and a string
 * Value; those five are data members. IsValid is a stored flag rather than a computed one. Nothing
 * in this class sets it, it defaults to false, and because it lacks [DataMember] it reads false
 * again after a data-contract round trip.
 */
using System;
using System.Runtime.Serialization;

namespace Mivora.Common.CommonObject
{
    [DataContract()]
    [Serializable()]
    public class Opzione : BaseObject
    {
        private int type;
        private string section;
        private string name;
        private string lblDescr;
        private string value;
        private bool isValid;

        public Opzione() { }

        [DataMember()]
        public int Type { get { return this.type; } set { this.type = value; OnPropertyChanged("Type"); } }
        [DataMember()]
        public string Section { get { return this.section; } set { this.section = value; OnPropertyChanged("Section"); } }
        [DataMember()]
        public string Name { get { return this.name; } set { this.name = value; OnPropertyChanged("Name"); } }
        [DataMember()]
        public string LblDescr { get { return this.lblDescr; } set { this.lblDescr = value; OnPropertyChanged("LblDescr"); } }
        [DataMember()]
        public string Value { get { return this.value; } set { this.value = value; OnPropertyChanged("Value"); } }
        public bool IsValid { get { return this.isValid; } set { this.isValid = value; OnPropertyChanged("IsValid"); } }
    }
}
