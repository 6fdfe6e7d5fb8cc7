/*
 * Describes a municipality that is either Italian (city, CAP, province) or foreign (nation,
 * province abbreviation, postal code), chosen by the ComuneEstero flag. CodicePostale and
 * DatiEsteriCalculated read the flag to pick which fields to use. They are not DataMembers and are
 * recomputed on each read. DatiEsteriAccorpati is stored separately and is not kept in step with
 * the computed string.
 */
using System;
using System.Runtime.Serialization;
using System.Linq;

namespace Mivora.Common.CommonObject
{
    [DataContract()]
    [Serializable()]
    public class Comune : BaseObject
    {
        private int idComune;
        private string comuneCitta;
        private string comuneCAP;
        /// <summary>
        /// ComuneIdProv and ComuneProv are set independently, and nothing here keeps the id and the
        /// Provincia object in agreement.
        /// </summary>
        private int comuneIdProv;
        private Provincia comuneProv;
        /// <summary>
        /// Changing this flag raises OnPropertyChanged only for "ComuneEstero", not for
        /// CodicePostale or DatiEsteriCalculated, even though both depend on it.
        /// </summary>
        private bool comuneEstero;
        private string comuneEsteroCodPostale;
        private string comuneEsteroNazione;
        private string comuneEsteroSiglaProvincia;
        private string datiEsteriAccorpati;

        public Comune() { }

        [DataMember()]
        public int IdComune { get { return this.idComune; } set { this.idComune = value; OnPropertyChanged("IdComune"); } }
        [DataMember()]
        public string ComuneCitta { get { return this.comuneCitta; } set { this.comuneCitta = value; OnPropertyChanged("ComuneCitta"); } }
        [DataMember()]
        public string ComuneCAP { get { return this.comuneCAP; } set { this.comuneCAP = value; OnPropertyChanged("ComuneCAP"); } }
        [DataMember()]
        public int ComuneIdProv { get { return this.comuneIdProv; } set { this.comuneIdProv = value; OnPropertyChanged("ComuneIdProv"); } }
        [DataMember()]
        public Provincia ComuneProv { get { return this.comuneProv; } set { this.comuneProv = value; OnPropertyChanged("ComuneProv"); } }
        [DataMember()]
        public bool ComuneEstero { get { return this.comuneEstero; } set { this.comuneEstero = value; OnPropertyChanged("ComuneEstero"); } }
        [DataMember()]
        public string ComuneEsteroCodPostale { get { return this.comuneEsteroCodPostale; } set { this.comuneEsteroCodPostale = value; OnPropertyChanged("ComuneEsteroCodPostale"); } }
        [DataMember()]
        public string ComuneEsteroNazione { get { return this.comuneEsteroNazione; } set { this.comuneEsteroNazione = value; OnPropertyChanged("ComuneEsteroNazione"); } }
        [DataMember()]
        public string ComuneEsteroSiglaProvincia { get { return this.comuneEsteroSiglaProvincia; } set { this.comuneEsteroSiglaProvincia = value; OnPropertyChanged("ComuneEsteroSiglaProvincia"); } }
        [DataMember()]
        public string DatiEsteriAccorpati { get { return this.datiEsteriAccorpati; } set { this.datiEsteriAccorpati = value; OnPropertyChanged("DatiEsteriAccorpati"); } }

        /// <summary>
        /// CAP del comune italiano o codice postale di quello estero
        /// </summary>
        public string CodicePostale { get { return comuneEstero ? comuneEsteroCodPostale : comuneCAP; } }

        /// <summary>
        /// Nazione, sigla della provincia e codice postale del comune estero, in una riga
        /// </summary>
        public string DatiEsteriCalculated
        {
            get
            {
                // An Italian municipality returns an empty string rather than null, so callers can
                // concatenate the result without a null check.
                if (!comuneEstero) return string.Empty;
                // Blank parts are skipped, so no doubled separators appear. For example, nation
                // "Francia", no province and code "75001" give "Francia - 75001". If all three
                // parts are blank, the result is an empty string.
                return string.Join(" - ", new[] { comuneEsteroNazione, comuneEsteroSiglaProvincia, comuneEsteroCodPostale }.Where(s => !string.IsNullOrWhiteSpace(s)));
            }
        }
    }
}
