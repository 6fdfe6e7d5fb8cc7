/*
 * Defines a kind of registry record: id, description, whether records of this kind use first and
 * last name, a company name or both, and whether the kind can be edited, plus a completeness
 * check.
 */
using System;
using System.Runtime.Serialization;

namespace Mivora.Common.CommonObject
{
    [DataContract()]
    [Serializable()]
    public class TipologiaAnagraf : BaseObject
    {
        private int idTipoAn;
        private string tipiAnDesc;
        private bool useNomeCognome;
        private bool useDenominazione;
        private bool tipoIsEditable;

        public TipologiaAnagraf() { }

        [DataMember()]
        public int IdTipoAn { get { return this.idTipoAn; } set { this.idTipoAn = value; OnPropertyChanged("IdTipoAn"); } }
        [DataMember()]
        public string TipiAnDesc { get { return this.tipiAnDesc; } set { this.tipiAnDesc = value; OnPropertyChanged("TipiAnDesc"); } }
        [DataMember()]
        public bool UseNomeCognome { get { return this.useNomeCognome; } set { this.useNomeCognome = value; OnPropertyChanged("UseNomeCognome"); } }
        [DataMember()]
        public bool UseDenominazione { get { return this.useDenominazione; } set { this.useDenominazione = value; OnPropertyChanged("UseDenominazione"); } }
        [DataMember()]
        public bool TipoIsEditable { get { return this.tipoIsEditable; } set { this.tipoIsEditable = value; OnPropertyChanged("TipoIsEditable"); } }

        /// <summary>
        /// True when the description has non-blank text and at least one naming flag is on; both
        /// flags off fails, as does a blank description with either flag on.
        /// </summary>
        public bool AreFieldOk { get { return !string.IsNullOrWhiteSpace(tipiAnDesc) && (useNomeCognome || useDenominazione); } }
    }
}
