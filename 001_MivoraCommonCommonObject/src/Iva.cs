/*
 * Serializable rate record holding an id, a description, a percentage, the e-invoice nature code,
 * a legal reference and the register department, each a DataMember with a change-notifying setter.
 * AreFieldOk merges the description, range and nature checks into one flag; it has no DataMember,
 * so it is recomputed on each read.
 */
using System;
using System.Runtime.Serialization;

namespace Mivora.Common.CommonObject
{
    [DataContract()]
    [Serializable()]
    public class Iva : BaseObject
    {
        #region "Properties"
        private int idIva;
        [DataMember()]
        public int IdIva { get { return this.idIva; } set { this.idIva = value; OnPropertyChanged("IdIva"); } }

        private string ivaDesc;
        [DataMember()]
        public string IvaDesc { get { return this.ivaDesc; } set { this.ivaDesc = value; OnPropertyChanged("IvaDesc"); } }

        /// <summary>
        /// Decimal, so percentages such as 22 or 4 compare exactly in the 0 to 100 check.
        /// </summary>
        private decimal ivaPerc;
        [DataMember()]
        public decimal IvaPerc { get { return this.ivaPerc; } set { this.ivaPerc = value; OnPropertyChanged("IvaPerc"); } }

        /// <summary>
        /// Natura dell'operazione per la fattura elettronica (obbligatoria con aliquota zero)
        /// </summary>
        private string natCodiceFatturaElettr;
        [DataMember()]
        public string NatCodiceFatturaElettr { get { return this.natCodiceFatturaElettr; } set { this.natCodiceFatturaElettr = value; OnPropertyChanged("NatCodiceFatturaElettr"); } }

        private string riferimentoNormativo;
        [DataMember()]
        public string RiferimentoNormativo { get { return this.riferimentoNormativo; } set { this.riferimentoNormativo = value; OnPropertyChanged("RiferimentoNormativo"); } }

        /// <summary>
        /// Reparto del registratore telematico
        /// </summary>
        private string repartoRTValue;
        [DataMember()]
        public string RepartoRTValue { get { return this.repartoRTValue; } set { this.repartoRTValue = value; OnPropertyChanged("RepartoRTValue"); } }

        private string repartoRTDesc;
        [DataMember()]
        public string RepartoRTDesc { get { return this.repartoRTDesc; } set { this.repartoRTDesc = value; OnPropertyChanged("RepartoRTDesc"); } }

        /// <summary>
        /// Descrizione presente, percentuale tra 0 e 100, natura indicata se la percentuale è zero
        /// </summary>
        public bool AreFieldOk
        {
            get
            {
                // Examples: a percentage of 22 with no nature gives true; 0 with a blank nature
                // gives false; 0 with a nature set gives true; 100.5 or -1 give false, and so does
                // a blank description, whatever the rest.
                return !string.IsNullOrWhiteSpace(this.ivaDesc) && this.ivaPerc >= 0 && this.ivaPerc <= 100
                    && (this.ivaPerc > 0 || !string.IsNullOrWhiteSpace(this.natCodiceFatturaElettr));
            }
        }
        #endregion

        #region "constructor"
        public Iva() { }

        /// <summary>
        /// Assigns the fields directly, so no change notification is raised. The nature and
        /// department stay null, so a zero-rate Iva built this way fails AreFieldOk until
        /// NatCodiceFatturaElettr is set.
        /// </summary>
        public Iva(int idIva, string ivaDesc, decimal ivaPerc)
        {
            this.idIva = idIva;
            this.ivaDesc = ivaDesc;
            this.ivaPerc = ivaPerc;
        }
        #endregion
    }
}
