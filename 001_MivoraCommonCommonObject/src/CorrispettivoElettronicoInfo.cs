/*
 * Keeps the receipt identifiers as strings, so leading zeros and non-numeric text pass through
 * unchanged. DataScontrino stays DateTime.MinValue until it is set. Each setter calls
 * OnPropertyChanged with its own name, and the class adds no logic beyond storing values.
 */
using System;
using System.Runtime.Serialization;

namespace Mivora.Common.CommonObject
{
    /// <summary>
    /// Dati dello scontrino elettronico del registratore telematico legato al documento
    /// </summary>
    [DataContract()]
    [Serializable()]
    public class CorrispettivoElettronicoInfo : BaseObject
    {
        #region "Properties"
        private string codiceLotteria;
        [DataMember()]
        public string CodiceLotteria { get { return this.codiceLotteria; } set { this.codiceLotteria = value; OnPropertyChanged("CodiceLotteria"); } }

        private string numAzzeramento;
        [DataMember()]
        public string NumAzzeramento { get { return this.numAzzeramento; } set { this.numAzzeramento = value; OnPropertyChanged("NumAzzeramento"); } }

        private string numScontrino;
        [DataMember()]
        public string NumScontrino { get { return this.numScontrino; } set { this.numScontrino = value; OnPropertyChanged("NumScontrino"); } }

        private DateTime dataScontrino;
        [DataMember()]
        public DateTime DataScontrino { get { return this.dataScontrino; } set { this.dataScontrino = value; OnPropertyChanged("DataScontrino"); } }
        #endregion
    }
}
