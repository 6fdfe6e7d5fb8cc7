/*
 * Pairs a TipoManodopera code with a decimal default value and an IsEditable setting, all exposed
 * as [DataMember] properties that raise OnPropertyChanged on set.
 */
using System;
using System.Runtime.Serialization;

namespace Mivora.Common.CommonObject
{
    [DataContract()]
    [Serializable()]
    public class Manodopera : BaseObject
    {
        private TipoManodopera code;
        private decimal defaultValue;
        /// <summary>
        /// Declared as int rather than bool, and the class does not limit it to 0 or 1.
        /// </summary>
        private int isEditable;

        public Manodopera() { }

        [DataMember()]
        public TipoManodopera Code { get { return this.code; } set { this.code = value; OnPropertyChanged("Code"); } }
        [DataMember()]
        public decimal DefaultValue { get { return this.defaultValue; } set { this.defaultValue = value; OnPropertyChanged("DefaultValue"); } }
        [DataMember()]
        public int IsEditable { get { return this.isEditable; } set { this.isEditable = value; OnPropertyChanged("IsEditable"); } }
    }
}
