/*
 * Vehicle record whose stored properties each raise PropertyChanged through BaseObject when set.
 * Besides the stored month/year pairs for registration, Revisione and BollinoBlu, it exposes
 * computed read-only values: month/year labels, a warranty check, next due values and an expiry
 * flag delegated to StoreProcedureImplentation, and an engine code chosen from three sources. The
 * computed members carry no DataMember, so only stored values go into the data contract, and
 * callers must re-read computed values after changing the fields they depend on.
 */
using System;
using Mivora.Common.CommonObject.Helpers;
using System.Runtime.Serialization;

namespace Mivora.Common.CommonObject
{
    [Serializable]
    [DataContract]
    public class Veicolo : BaseObject
    {
        private int id;
        private Versione versione;
        private string targa;
        /// <summary>
        /// Years and months are stored separately as short; the label and warranty getters treat
        /// values at or below zero as not set.
        /// </summary>
        private short annoImmatricolazione;
        private short meseImmatricolazione;
        private short annoBollinoBlu;
        private short meseBollinoBlu;
        private short annoRevisione;
        private short meseRevisione;
        private string numeroTelaio;
        private string codiceMotore;
        /// <summary>
        /// Number of warranty years added to the end of the registration month; as a byte it ranges
        /// from 0 to 255.
        /// </summary>
        private byte anniGaranzia;
        private bool isSpeciale;
        private bool isNotRevisionabile;
        private string altroModelloVersione;
        private string altroMotore;
        /// <summary>
        /// Stored strings assigned by callers, separate from the computed NextRevisione and
        /// NextBollinoBlu.
        /// </summary>
        private string prossimaRevisione;
        private string prossimoBollinoBlu;

        public Veicolo() { }

        [DataMember]
        public int Id
        {
            get { return this.id; }
            set { this.id = value; OnPropertyChanged("Id"); }
        }

        [DataMember]
        public Versione Versione
        {
            get { return this.versione; }
            set { this.versione = value; OnPropertyChanged("Versione"); }
        }

        [DataMember]
        public string Targa
        {
            get { return this.targa; }
            set { this.targa = value; OnPropertyChanged("Targa"); }
        }

        [DataMember]
        public short AnnoImmatricolazione
        {
            get { return this.annoImmatricolazione; }
            set { this.annoImmatricolazione = value; OnPropertyChanged("AnnoImmatricolazione"); }
        }

        [DataMember]
        public short MeseImmatricolazione
        {
            get { return this.meseImmatricolazione; }
            set { this.meseImmatricolazione = value; OnPropertyChanged("MeseImmatricolazione"); }
        }

        [DataMember]
        public short AnnoBollinoBlu
        {
            get { return this.annoBollinoBlu; }
            set { this.annoBollinoBlu = value; OnPropertyChanged("AnnoBollinoBlu"); }
        }

        [DataMember]
        public short MeseBollinoBlu
        {
            get { return this.meseBollinoBlu; }
            set { this.meseBollinoBlu = value; OnPropertyChanged("MeseBollinoBlu"); }
        }

        [DataMember]
        public short AnnoRevisione
        {
            get { return this.annoRevisione; }
            set { this.annoRevisione = value; OnPropertyChanged("AnnoRevisione"); }
        }

        [DataMember]
        public short MeseRevisione
        {
            get { return this.meseRevisione; }
            set { this.meseRevisione = value; OnPropertyChanged("MeseRevisione"); }
        }

        [DataMember]
        public string NumeroTelaio
        {
            get { return this.numeroTelaio; }
            set { this.numeroTelaio = value; OnPropertyChanged("NumeroTelaio"); }
        }

        [DataMember]
        public string CodiceMotore
        {
            get { return this.codiceMotore; }
            set { this.codiceMotore = value; OnPropertyChanged("CodiceMotore"); }
        }

        [DataMember]
        public byte AnniGaranzia
        {
            get { return this.anniGaranzia; }
            set { this.anniGaranzia = value; OnPropertyChanged("AnniGaranzia"); }
        }

        [DataMember]
        public bool IsSpeciale
        {
            get { return this.isSpeciale; }
            set { this.isSpeciale = value; OnPropertyChanged("IsSpeciale"); }
        }

        [DataMember]
        public bool IsNotRevisionabile
        {
            get { return this.isNotRevisionabile; }
            set { this.isNotRevisionabile = value; OnPropertyChanged("IsRevisionabile"); }
        }

        [DataMember]
        public string AltroModello
        {
            get { return this.altroModelloVersione; }
            set { this.altroModelloVersione = value; OnPropertyChanged("AltroModelloVersione"); }
        }

        [DataMember]
        public string AltroMotore
        {
            get { return this.altroMotore; }
            set { this.altroMotore = value; OnPropertyChanged("AltroMotore"); }
        }
        
        public string Immatricolazione
        {
            get
            {
                // The month is padded to two digits, and each part shows "-" when it is zero or
                // negative: month 3 with year 0 gives "03/-", and month 0 with year 0 gives "-/-".
                return ((this.MeseImmatricolazione > 0) ? this.MeseImmatricolazione.ToString("D2") : "-") + @"/" +
                    ((this.AnnoImmatricolazione > 0) ? this.AnnoImmatricolazione.ToString() : "-");
            }
        }

        public string UltimaRevisione
        {
            get
            {
                // Same format as Immatricolazione, built from the Revisione month and year.
                return ((this.MeseRevisione > 0) ? this.MeseRevisione.ToString("D2") : "-") + @"/" +
                    ((this.AnnoRevisione > 0) ? this.AnnoRevisione.ToString() : "-");
            }
        }

        public string UltimaBollinoBlu
        {
            get
            {
                return ((this.MeseBollinoBlu > 0) ? this.MeseBollinoBlu.ToString("D2") : "-") + @"/" +
                    ((this.AnnoBollinoBlu > 0) ? this.AnnoBollinoBlu.ToString() : "-");
            }
        }

        public bool IsInGaranzia
        {
            get
            {
                bool check = false;
                // Any exception, such as a year above 9999 that DateTime cannot hold, is swallowed
                // and the result stays false.
                try
                {
                    // The month must be 1–12 and the year above 1 before a DateTime is built;
                    // otherwise the result stays false.
                    if (this.AnnoImmatricolazione > 1 && this.MeseImmatricolazione > 0 && this.MeseImmatricolazione < 13)
                    {
                        // Last day of the registration month, found as the first day plus one
                        // month minus one day: month 4 gives the 30th, month 12 the 31st.
                        DateTime immatricolazioneEndMonth = new DateTime(this.AnnoImmatricolazione, this.MeseImmatricolazione, 1).AddMonths(1).AddDays(-1);
                        DateTime date = immatricolazioneEndMonth.AddYears(this.AnniGaranzia);
                        // The comparison is strictly later than today, so with month 4 and two
                        // warranty years this is true only until the day before the 30th of April
                        // two years on.
                        check = (date > DateTime.Today);
                    }
                }
                catch (Exception) { }

                return check;
            }
        }

        [DataMember]
        public string ProssimaRevisione
        {
            get { return this.prossimaRevisione; }
            set { this.prossimaRevisione = value; OnPropertyChanged("ProssimaRevisione"); }
        }

        [DataMember]
        public string ProssimoBollinoBlu
        {
            get { return this.prossimoBollinoBlu; }
            set { this.prossimoBollinoBlu = value; OnPropertyChanged("ProssimoBollinoBlu"); }
        }

        public string NextRevisione
        {
            get
            {
                // Recomputed on every read from the registration and Revisione pairs plus
                // IsSpeciale; the stored ProssimaRevisione is not consulted.
                return StoreProcedureImplentation.CalcolaRevisione(this.AnnoImmatricolazione, this.MeseImmatricolazione,
                    this.AnnoRevisione, this.MeseRevisione, this.IsSpeciale);
            }
        }

        public string NextBollinoBlu
        {
            get
            {
                // Recomputed on every read from the registration and BollinoBlu pairs; IsSpeciale
                // is not passed here.
                return StoreProcedureImplentation.CalcolaBollinoBlu(this.AnnoImmatricolazione, this.MeseImmatricolazione,
                    this.AnnoBollinoBlu, this.MeseBollinoBlu);
            }
        }

        public bool RevisioneExpired
        {
            get
            {
                // Here the arguments go month before year, unlike the NextRevisione call, which
                // passes year first.
                return StoreProcedureImplentation.IsExpired(this.MeseImmatricolazione, this.AnnoImmatricolazione,
                    this.MeseRevisione, this.AnnoRevisione, this.IsSpeciale, TipoData.Revisione);
            }
            // The empty setter discards any assigned value, so every read recomputes the flag.
            set { }
        }

        public string MotorCode
        {
            get
            {
                // Takes the first non-blank source: the vehicle's own CodiceMotore, then the
                // Versione's CodiceMotore when Versione is set, then AltroMotore even if it is
                // blank. The result is empty only when AltroMotore is null; for example, an own
                // code of spaces with a null Versione yields AltroMotore.
                return !string.IsNullOrWhiteSpace(this.CodiceMotore) ? this.CodiceMotore : (this.Versione != null && !string.IsNullOrWhiteSpace(this.Versione.CodiceMotore)) ? this.Versione.CodiceMotore : this.AltroMotore ?? string.Empty;
            }
        }
    }
}
