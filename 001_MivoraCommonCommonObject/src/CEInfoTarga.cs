/*
 * Holds the result of a vehicle lookup by plate, with the raw dates plus year and month parts
 * derived from them. Each short property turns one DateTime into a year or a month and uses 0 for
 * an unset date (DateTime.MinValue). IsExpiredRevision passes those parts to
 * StoreProcedureImplentation.IsExpired with TipoData.Revisione. None of the derived properties is
 * a DataMember, so only the stored fields are serialized and the derived values are recomputed on
 * each read.
 */
using System;
using System.Runtime.Serialization;
using Mivora.Common.CommonObject.Helpers;

namespace Mivora.Common.CommonObject
{
    /// <summary>
    /// Dati del veicolo trovati per targa: esito (Status "0" trovato), marca, modello, versioni, immatricolazione, revisione, telaio e motore
    /// </summary>
    [DataContract()]
    [Serializable()]
    public class CEInfoTarga : BaseObject
    {
        private string status;
        private string message;
        private int brand;
        private int model;
        private int[] versions;
        private DateTime immatricolazione;
        private DateTime dataUltimaRevisione;
        private string telaio;
        private string codiceMotore;

        public CEInfoTarga() { }

        [DataMember()]
        public string Status { get { return this.status; } set { this.status = value; OnPropertyChanged("Status"); } }
        [DataMember()]
        public string Message { get { return this.message; } set { this.message = value; OnPropertyChanged("Message"); } }
        [DataMember()]
        public int Brand { get { return this.brand; } set { this.brand = value; OnPropertyChanged("Brand"); } }
        [DataMember()]
        public int Model { get { return this.model; } set { this.model = value; OnPropertyChanged("Model"); } }
        [DataMember()]
        public int[] Versions { get { return this.versions; } set { this.versions = value; OnPropertyChanged("Versions"); } }
        [DataMember()]
        public DateTime Immatricolazione { get { return this.immatricolazione; } set { this.immatricolazione = value; OnPropertyChanged("Immatricolazione"); } }
        [DataMember()]
        public DateTime DataUltimaRevisione { get { return this.dataUltimaRevisione; } set { this.dataUltimaRevisione = value; OnPropertyChanged("DataUltimaRevisione"); } }
        [DataMember()]
        public string Telaio { get { return this.telaio; } set { this.telaio = value; OnPropertyChanged("Telaio"); } }
        [DataMember()]
        public string CodiceMotore { get { return this.codiceMotore; } set { this.codiceMotore = value; OnPropertyChanged("CodiceMotore"); } }

        /// <summary>
        /// An unset date reads as 0 rather than year 1 or month 1. For example, MinValue gives 0,
        /// while 2015-03-10 gives 2015 here and 3 in MeseImmatricolazione. A year always fits in a
        /// short, because DateTime years end at 9999.
        /// </summary>
        public short AnnoImmatricolazione { get { return (short)(immatricolazione == DateTime.MinValue ? 0 : immatricolazione.Year); } }
        public short MeseImmatricolazione { get { return (short)(immatricolazione == DateTime.MinValue ? 0 : immatricolazione.Month); } }
        public short AnnoUltimaRevisione { get { return (short)(dataUltimaRevisione == DateTime.MinValue ? 0 : dataUltimaRevisione.Year); } }
        public short MeseUltimaRevisione { get { return (short)(dataUltimaRevisione == DateTime.MinValue ? 0 : dataUltimaRevisione.Month); } }

        /// <summary>
        /// Revisione scaduta secondo l'immatricolazione e l'ultima revisione
        /// </summary>
        public bool IsExpiredRevision
        {
            get
            {
                // The check short-circuits: with AnnoImmatricolazione 0 the result is false and
                // IsExpired is not called. A missing last-revision date is passed on as month 0
                // and year 0.
                return AnnoImmatricolazione > 0 && StoreProcedureImplentation.IsExpired(MeseImmatricolazione, AnnoImmatricolazione,
                    MeseUltimaRevisione, AnnoUltimaRevisione, false, TipoData.Revisione);
            }
        }
    }
}
