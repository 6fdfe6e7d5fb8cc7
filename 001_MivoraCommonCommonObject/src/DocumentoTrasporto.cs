/*
 * Holds one transport document, either a DDT or a BolleReso, as a serializable data object that
 * extends AbstractDocumento and reports property changes. The TipoDDT byte tells the two document
 * types apart. Read-only properties turn the stored bytes TipoDDT, TipoTrasportatore and StatoDdt
 * into enum values or display text. The linked Anagrafica and Pagamento objects supply names and
 * payment text, and those properties fall back to empty strings when a link is absent. The copy
 * constructor builds a new open document from an existing one, cloning its detail rows and
 * removing empty ones through PurgeEmptyDetails. The remaining methods read or write number and
 * date by document type and convert order types to and from bytes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Data;

namespace Mivora.Common.CommonObject
{
    /// <summary>
    /// Most setters raise OnPropertyChanged with the property's own name. Members without
    /// [DataMember] are left out of data contract serialization: the Desc, RagSoc and StatoEnumDdt
    /// properties, DDTDataWithDataGrid and StatoDdtDesc.
    /// </summary>
    [DataContract()]
    [Serializable()]
    public class DocumentoTrasporto : AbstractDocumento
    {
        #region "Properties"
        private int idTestMovimScaricoMag;
        [DataMember()]
        public int IdTestMovimScaricoMag { get { return this.idTestMovimScaricoMag; } set { this.idTestMovimScaricoMag = value; OnPropertyChanged("IdTestMovimScaricoMag"); } }

        /// <summary>
        /// Unlike most setters here, TipoDDT's setter raises no OnPropertyChanged.
        /// </summary>
        private byte tipoDDT;
        [DataMember()]
        public byte TipoDDT { get { return this.tipoDDT; } set { this.tipoDDT = value; } }

        /// <summary>
        /// Yields "DDT" only when the byte equals TipoDocumentoTrasporto.DDT. Any other stored
        /// byte, whether assigned or left at its default, yields "BolleReso".
        /// </summary>
        public string TipoDDTDesc
        {
            get
            {
                return this.tipoDDT == Convert.ToByte(TipoDocumentoTrasporto.DDT) ? TipoDocumentoTrasporto.DDT.ToString() : nameof(TipoDocumentoTrasporto.BolleReso);
            }
        }

        private byte tipoTrasportatore;
        [DataMember()]
        public byte TipoTrasportatore { get { return this.tipoTrasportatore; } set { this.tipoTrasportatore = value; OnPropertyChanged("TipoTrasportatore"); } }
        /// <summary>
        /// Three-way mapping: the Mittente value gives "Mittente" and the Destinatario value gives
        /// "Destinatario". Every other byte falls through to "Vettore".
        /// </summary>
        public string TipoTrasportatoreDesc
        {
            get
            {
                return this.tipoTrasportatore == Convert.ToByte(TipoMezzoTrasportatore.Mittente) ? TipoMezzoTrasportatore.Mittente.ToString() : tipoTrasportatore == Convert.ToByte(TipoMezzoTrasportatore.Destinatario) ? TipoMezzoTrasportatore.Destinatario.ToString() : TipoMezzoTrasportatore.Vettore.ToString();
            }
        }

        /// <summary>
        /// The setters of IdDestinatario, IdVettore and IdPagamento raise no notification. Nothing
        /// in this class ties these ids to the Destinatario, Vettore and PagamentoBollaReso
        /// objects.
        /// </summary>
        private int idDestinatario;
        [DataMember()]
        public int IdDestinatario { get { return this.idDestinatario; } set { this.idDestinatario = value; } }

        private int idVettore;
        [DataMember()]
        public int IdVettore { get { return this.idVettore; } set { this.idVettore = value; } }

        private Anagrafica destinatario;
        [DataMember()]
        public Anagrafica Destinatario { get { return this.destinatario; } set { this.destinatario = value; OnPropertyChanged("Destinatario"); } }

        /// <summary>
        /// Returns the empty string instead of throwing when either Destinatario or its
        /// AnagraficaPrincipale is null.
        /// </summary>
        public string RagSocDestinatario
        {
            get
            {
                return (this.destinatario != null && this.destinatario.AnagraficaPrincipale != null) ? this.destinatario.AnagraficaPrincipale.RagioneSociale : string.Empty;
            }
        }

        private Anagrafica vettore;
        [DataMember()]
        public Anagrafica Vettore { get { return this.vettore; } set { this.vettore = value; OnPropertyChanged("Vettore"); } }

        private byte statoDdt;
        [DataMember()]
        public byte StatoDdt { get { return this.statoDdt; } set { this.statoDdt = value; OnPropertyChanged("StatoDdt"); } }

        /// <summary>
        /// The byte goes through its decimal text, and Enum.TryParse accepts numeric text, so a
        /// stored 2 maps straight to the StatoAbstractDocumento value 2. NuovoAperto is the result
        /// only when parsing fails.
        /// </summary>
        public StatoAbstractDocumento StatoEnumDdt
        {
            get
            {
                StatoAbstractDocumento statodoc;
                if (!Enum.TryParse<StatoAbstractDocumento>(this.statoDdt.ToString(), out statodoc)) statodoc = StatoAbstractDocumento.NuovoAperto;
                return statodoc;
            }
        }

        /// <summary>
        /// Plain text holder with no DataMember and no notification. Nothing in this class derives
        /// it from StatoDdt.
        /// </summary>
        private string statoDdtDesc;
        public string StatoDdtDesc { get { return this.statoDdtDesc; } set { this.statoDdtDesc = value; } }

        /// <summary>
        /// Same null handling as RagSocDestinatario, applied to Vettore.
        /// </summary>
        public string RagSocVettore
        {
            get
            {
                return (this.vettore != null && this.vettore.AnagraficaPrincipale != null) ? this.vettore.AnagraficaPrincipale.RagioneSociale : string.Empty;
            }
        }

        private int idPagamento;
        [DataMember()]
        public int IdPagamento { get { return this.idPagamento; } set { this.idPagamento = value; } }

        private Pagamento pagamentoBollaReso;
        [DataMember()]
        public Pagamento PagamentoBollaReso { get { return this.pagamentoBollaReso; } set { this.pagamentoBollaReso = value; OnPropertyChanged("PagamentoBollaReso"); } }

        /// <summary>
        /// Empty when no payment or no ModalitaPagamento is attached; otherwise its PagDesc.
        /// </summary>
        public string DescPagamento
        {
            get { return this.pagamentoBollaReso != null && this.pagamentoBollaReso.ModalitaPagamento != null ? this.pagamentoBollaReso.ModalitaPagamento.PagDesc : string.Empty; }
        }

        /*data number*/

        private string ddtNum;
        [DataMember()]
        public string DDTNum { get { return this.ddtNum; } set { this.ddtNum = value; OnPropertyChanged("DDTNum"); } }

        private DateTime ddtData;
        [DataMember()]
        public DateTime DDTData { get { return this.ddtData; } set { this.ddtData = value; OnPropertyChanged("DDTData"); } }
        /// <summary>
        /// DateTime.MinValue, the default of an unassigned DDTData, shows as an empty string. Any
        /// other date is formatted as day, month and four-digit year, and "/" becomes the current
        /// culture's date separator.
        /// </summary>
        public string DDTDataWithDataGrid { get { return ddtData != DateTime.MinValue ? this.ddtData.ToString("dd/MM/yyyy") : string.Empty; } }

        private DateTime dataRitiro;
        [DataMember()]
        public DateTime DataRitiro { get { return this.dataRitiro; } set { this.dataRitiro = value; OnPropertyChanged("DataRitiro"); } }

        private DateTime dataInsertDoc;
        [DataMember()]
        public DateTime DataInsertDoc { get { return this.dataInsertDoc; } set { this.dataInsertDoc = value; OnPropertyChanged("DataInsertDoc"); } }

        private string causaleDDT;
        [DataMember()]
        public string Causale { get { return this.causaleDDT; } set { this.causaleDDT = value; OnPropertyChanged("Causale"); } }

        private bool isIndirizzoDestinatario;
        [DataMember()]
        public bool IsIndirizzoDestinatario { get { return this.isIndirizzoDestinatario; } set { this.isIndirizzoDestinatario = value; OnPropertyChanged("IsIndirizzoDestinatario"); } }

        private string indirizzoDestinatarioDDT;
        [DataMember()]
        public string IndirizzoDestinatario { get { return this.indirizzoDestinatarioDDT; } set { this.indirizzoDestinatarioDDT = value; OnPropertyChanged("IndirizzoDestinatario"); } }

        private string noteDDT;
        [DataMember()]
        public string Note { get { return this.noteDDT; } set { this.noteDDT = value; OnPropertyChanged("Note"); } }

        private int numColli;
        [DataMember()]
        public int Colli { get { return this.numColli; } set { this.numColli = value; OnPropertyChanged("Colli"); } }

        private decimal peso;
        [DataMember()]
        public decimal Peso { get { return this.peso; } set { this.peso = value; OnPropertyChanged("Peso"); } }

        private string aspettoEsteriore;
        [DataMember()]
        public string AspettoEsteriore { get { return this.aspettoEsteriore; } set { this.aspettoEsteriore = value; OnPropertyChanged("AspettoEsteriore"); } }

        private decimal ddtTotale;
        [DataMember()]
        public decimal Totale { get { return this.ddtTotale; } set { this.ddtTotale = value; OnPropertyChanged("Totale"); } }

        /// <summary>
        /// May be null; PurgeEmptyDetails and the copy constructor both check for that before
        /// touching it.
        /// </summary>
        private List<DettaglioDocumento> dettagli;
        [DataMember()]
        public List<DettaglioDocumento> Dettagli { get { return this.dettagli; } set { this.dettagli = value; OnPropertyChanged("Dettagli"); } }

        #endregion



        #region "constructor"
        /// <summary>
        /// Leaves every field of this class at its default: Dettagli null, dates at
        /// DateTime.MinValue, StatoDdt 0.
        /// </summary>
        public DocumentoTrasporto() { }

        /// <summary>
        /// Builds a fresh document from source, which must not be null because its members are read
        /// without a check. DataInsertDoc becomes today. DDTNum, DDTData, TipoDDT and this class's
        /// Id fields other than IdTestMovimScaricoMag are not copied, so they start at their
        /// defaults. Fields are written directly, so no OnPropertyChanged fires apart from the
        /// Dettagli setter called inside PurgeEmptyDetails.
        /// </summary>
        public DocumentoTrasporto(DocumentoTrasporto source)
        {
            this.dataInsertDoc = DateTime.Today;
            if (source.ModPag != null)
            {
                this.pagamentoBollaReso = source.PagamentoBollaReso;
            }
            if (source.Destinatario != null)
            {
                this.destinatario = source.Destinatario;
            }
            if (source.Vettore != null)
            {
                this.vettore = source.Vettore;
            }
                
            this.tipoTrasportatore = source.tipoTrasportatore;
            
            this.dataRitiro = source.DataRitiro;
            this.idTestMovimScaricoMag = source.idTestMovimScaricoMag;

            this.noteDDT = source.Note;
            this.causaleDDT = source.causaleDDT;
            this.isIndirizzoDestinatario = source.isIndirizzoDestinatario;
            this.indirizzoDestinatarioDDT = source.indirizzoDestinatarioDDT;
            this.peso = source.peso;
            this.numColli = source.numColli;
            this.aspettoEsteriore = source.aspettoEsteriore;
            this.ddtTotale = source.ddtTotale;

            if (source.Dettagli != null)
            {
                // Each row goes through its own Clone and is cast back to DettaglioDocumento, so
                // the new list is a separate list from source's. PurgeEmptyDetails then drops rows
                // whose IsEmpty is true.
                this.dettagli = source.Dettagli.Select(a => (DettaglioDocumento)a.Clone()).ToList();
                PurgeEmptyDetails();
            }


            // Set last and unconditionally, so the copy starts as NuovoAperto whatever state
            // source had.
            this.statoDdt = (byte)StatoAbstractDocumento.NuovoAperto;
        }
        #endregion

        #region "metodi"

        /// <summary>
        /// Turns the byte into decimal text and lets Enum.TryParse read it as a number, so s = 2
        /// gives the TipoOrdine with value 2. Numeric text parses even when no member is named for
        /// it, and then that value is returned. A parsed NessunOrdine stays NessunOrdine, the
        /// starting default.
        /// </summary>
        public TipoOrdine ConvertByte2TipoOrdine(byte s)
        {
            var tipoOrd = TipoOrdine.NessunOrdine;
            TipoOrdine tipoord;
            if (Enum.TryParse<TipoOrdine>(Convert.ToString(s), out tipoord))
            {
                if (tipoord != TipoOrdine.NessunOrdine)
                    tipoOrd = tipoord;
            }
            return tipoOrd;
        }

        /// <summary>
        /// Replaces Dettagli with a new list of the rows whose IsEmpty is false, going through the
        /// setter and so raising OnPropertyChanged("Dettagli"). Returns true only when rows were
        /// removed: 5 rows with 2 empty leave 3 and return true. Returns false when nothing was
        /// removed or Dettagli is null.
        /// </summary>
        public bool PurgeEmptyDetails()
        {
            if (this.Dettagli == null)
                return false;
            var old = this.Dettagli.Count;
            this.Dettagli = this.Dettagli.Where(a => !a.IsEmpty).ToList();
            return (this.Dettagli.Count < old);
        }

        /// <summary>
        /// Round-trips the value through its text with Enum.TryParse. It then returns 0 for
        /// NessunOrdine, or otherwise the value's hash code narrowed with Convert.ToByte, which
        /// throws OverflowException outside 0–255.
        /// </summary>
        public byte ConvertTipoOrdine2Byte(TipoOrdine tpOrdime)
        {
            byte tipoOrd = 0;
            TipoOrdine tipoord;
            if (Enum.TryParse<TipoOrdine>(Convert.ToString(tpOrdime), out tipoord))
            {
                if (tipoord != TipoOrdine.NessunOrdine)
                    tipoOrd = Convert.ToByte(tipoord.GetHashCode());
            }
            return tipoOrd;
        }

        /// <summary>
        /// Maps the type to a translation key. Any value other than the two listed gives the empty
        /// string.
        /// </summary>
        public string TranslationKeyTipoDoc(TipoDocumentoTrasporto tipo)
        {
            string tipodoc = string.Empty;
            switch (tipo)
            {
                case TipoDocumentoTrasporto.BolleReso:
                    tipodoc = "tipoBollaReso";
                    break;
                case TipoDocumentoTrasporto.DDT:
                    tipodoc = "tipoDDT";
                    break;
            }
            return tipodoc;
        }

        /// <summary>
        /// For either listed type, writes code and dt into DDTNum and DDTData and raises both
        /// notifications. Unlike SetCodiceDataForTipoDoc it leaves TipoDDT untouched, and any other
        /// type changes nothing. Returns this so calls can be chained.
        /// </summary>
        public DocumentoTrasporto SetCodiceDataForTipoDocTrasp(TipoDocumentoTrasporto tipo, string code, DateTime dt)
        {
            switch (tipo)
            {
                case TipoDocumentoTrasporto.BolleReso:
                    this.DDTNum = code;
                    this.DDTData = dt;
                    break;
                case TipoDocumentoTrasporto.DDT:
                    this.DDTNum = code;
                    this.DDTData = dt;
                    break;
            }
            return this;
        }

        /// <summary>
        /// Both document types share the DDTNum field, so both return the same number. Any other
        /// value returns the empty string.
        /// </summary>
        public string GetCodiceFromTipoDoc(TipoDocumentoTrasporto tipo)
        {
            string ret = string.Empty;
            switch (tipo)
            {
                case TipoDocumentoTrasporto.DDT:
                    ret = this.DDTNum;
                    break;
                case TipoDocumentoTrasporto.BolleReso:
                    ret = this.DDTNum;
                    break;
            }
            return ret;
        }

        public void CalcolaTotale(List<DettaglioDocumento> dett)
        {
        }

        /// <summary>
        /// Falls back to DateTime.Today when DDTData is still DateTime.MinValue or the type is not
        /// listed. For example, a DDT with no date set reports today's date, not MinValue.
        /// </summary>
        public DateTime GetDataFromTipoDoc(TipoDocumentoTrasporto tipo)
        {
            DateTime ret = DateTime.Today;
            switch (tipo)
            {
                case TipoDocumentoTrasporto.BolleReso:
                case TipoDocumentoTrasporto.DDT:
                    if (this.DDTData != DateTime.MinValue) ret = this.DDTData;
                    break;
            }
            return ret;
        }

        /// <summary>
        /// Same fallback rule as the overload above, keyed on TipoDocumentoEmesso. Only DT,
        /// DocumentoTrasporto and DocumentoDiTrasporto read DDTData.
        /// </summary>
        public DateTime GetDataFromTipoDoc(TipoDocumentoEmesso tipo)
        {
            DateTime ret = DateTime.Today;
            switch (tipo)
            {
                case TipoDocumentoEmesso.DT:
                case TipoDocumentoEmesso.DocumentoTrasporto:
                case TipoDocumentoEmesso.DocumentoDiTrasporto:
                    if (this.DDTData != DateTime.MinValue) ret = this.DDTData;
                    break;
            }
            return ret;
        }

        /// <summary>
        /// Like SetCodiceDataForTipoDocTrasp, but it also stamps TipoDDT with the chosen type so
        /// TipoDDTDesc follows it. TipoDDT's setter raises no notification of its own. Returns this
        /// for chaining.
        /// </summary>
        public DocumentoTrasporto SetCodiceDataForTipoDoc(TipoDocumentoTrasporto tipo, string code, DateTime dt)
        {
            switch (tipo)
            {
                case TipoDocumentoTrasporto.DDT:
                    this.DDTNum = code;
                    this.DDTData = dt;
                    this.TipoDDT = (byte)TipoDocumentoTrasporto.DDT;
                    break;
                case TipoDocumentoTrasporto.BolleReso:
                    this.DDTNum = code;
                    this.DDTData = dt;
                    this.TipoDDT = (byte)TipoDocumentoTrasporto.BolleReso;
                    break;
            }
            return this;
        }
        #endregion
    }
}
