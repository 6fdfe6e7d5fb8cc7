/*
 * Carries one flattened row of the printed period summary of issued documents: number, date,
 * holder name and tax ids, plate and three totals. The class has only plain properties with no
 * change notifications and no logic, so every value is stored exactly as the filling code sets it.
 */
using System;
using System.Runtime.Serialization;

namespace Mivora.Common.CommonObject
{
    /// <summary>
    /// Riga della stampa riepilogativa dei documenti contabili (fatture, ricevute, note di credito di un periodo)
    /// </summary>
    [DataContract()]
    [Serializable()]
    public class DocumentoEmessoPerStampa : BaseObject
    {
        #region "Properties"
        private string numeroDoc;
        [DataMember()]
        public string NumeroDoc { get { return this.numeroDoc; } set { this.numeroDoc = value; } }

        private DateTime dataDoc;
        [DataMember()]
        public DateTime DataDoc { get { return this.dataDoc; } set { this.dataDoc = value; } }

        private string ragioneSociale;
        [DataMember()]
        public string RagioneSociale { get { return this.ragioneSociale; } set { this.ragioneSociale = value; } }

        /// <summary>
        /// Stored as a value rather than read through a holder object, so a null stays null and no
        /// "-" placeholder is applied here, unlike DocumentoEmesso.PartitaIvaForReport.
        /// </summary>
        private string partitaIva;
        [DataMember()]
        public string PartitaIva { get { return this.partitaIva; } set { this.partitaIva = value; } }

        private string codiceFiscale;
        [DataMember()]
        public string CodiceFiscale { get { return this.codiceFiscale; } set { this.codiceFiscale = value; } }

        private string targa;
        [DataMember()]
        public string Targa { get { return this.targa; } set { this.targa = value; } }

        /// <summary>
        /// The three totals are set independently; nothing here checks that TotImponibile plus
        /// TotIva equals Totale, or derives one total from the others.
        /// </summary>
        private decimal totImponibile;
        [DataMember()]
        public decimal TotImponibile { get { return this.totImponibile; } set { this.totImponibile = value; } }

        private decimal totIva;
        [DataMember()]
        public decimal TotIva { get { return this.totIva; } set { this.totIva = value; } }

        private decimal totale;
        [DataMember()]
        public decimal Totale { get { return this.totale; } set { this.totale = value; } }
        #endregion
    }
}
