/*
 * Describes a workshop resource with id, description, numeric type, availability flag, colour text
 * and type description; it serializes through the data contract and reports property changes
 * through OnPropertyChanged.
 */
using System;
using System.Runtime.Serialization;

namespace Mivora.Common.CommonObject
{
    [DataContract()]
    [Serializable()]
    public class RisorsaOfficina : BaseObject
    {
        private int idRisorsa;
        private string risDesc;
        private int risTipo;
        private bool risDisp;
        private string risColore;
        private string risDescTipo;

        public RisorsaOfficina() { }

        [DataMember()]
        public int IdRisorsa { get { return this.idRisorsa; } set { this.idRisorsa = value; OnPropertyChanged("IdRisorsa"); } }
        [DataMember()]
        public string RisDesc { get { return this.risDesc; } set { this.risDesc = value; OnPropertyChanged("RisDesc"); } }
        [DataMember()]
        public int RisTipo { get { return this.risTipo; } set { this.risTipo = value; OnPropertyChanged("RisTipo"); } }
        [DataMember()]
        public bool RisDisp { get { return this.risDisp; } set { this.risDisp = value; OnPropertyChanged("RisDisp"); } }
        [DataMember()]
        public string RisColore { get { return this.risColore; } set { this.risColore = value; OnPropertyChanged("RisColore"); } }
        /// <summary>
        /// Unlike the others this property has no DataMember, so it is left out of the data
        /// contract and must be filled on the receiving side.
        /// </summary>
        public string RisDescTipo { get { return this.risDescTipo; } set { this.risDescTipo = value; OnPropertyChanged("RisDescTipo"); } }

        /// <summary>
        /// Writes the fields directly, so no change is reported, and colour and type description
        /// stay null.
        /// </summary>
        public RisorsaOfficina(int idRisorsa, string risDesc, int risTipo, bool risDisp)
        {
            this.idRisorsa = idRisorsa;
            this.risDesc = risDesc;
            this.risTipo = risTipo;
            this.risDisp = risDisp;
        }
    }
}
