/*
 * Describes one vehicle version inside a model and make, as a serializable record with an optional
 * list of Articolo items. The description setters pass their text through Utils.ConvertEncoding.
 * The write-only properties CC, AnnoInizioProduzione and AnnoFineProduzione take typed values and
 * store them as text in the fields that the readable properties expose. Composite strings such as
 * SearchModello and MarcaModelloVersione join the parts with spaces. Dispose only drops the
 * article list.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Mivora.Common.CommonObject
{
    [DataContract()]
    [Serializable()]
    public class Versione : BaseObject, IDisposable
    {
        private int idVersione;
        private int idModello;
        private int idMarca;
        private string catalogCode;
        private string descrizioneVersione;
        private string descrizioneModello;
        private string descrizioneMarca;
        private string altroModelloVersione;
        private short numeroPorte;
        private string cilindrata;
        private int potenzaCv;
        private int potenzaKw;
        private string codiceMotore;
        private string meseAnnoInizioProduzione;
        private string meseAnnoFineProduzione;
        private string alimentazione;
        private string idTecDoc;
        private int linkedModelEurocat;
        private short tipo;
        private string categoria;
        private List<Articolo> articoli;

        public Versione() { }

        [DataMember()]
        public int IdVersione { get { return idVersione; } set { idVersione = value; } }
        [DataMember()]
        public int IdModello { get { return idModello; } set { idModello = value; } }
        [DataMember()]
        public int IdMarca { get { return idMarca; } set { idMarca = value; } }
        /// <summary>
        /// A null code reads back as "E". An assigned empty string is returned as it is.
        /// </summary>
        [DataMember()]
        public string CatalogCode { get { return catalogCode ?? "E"; } set { catalogCode = value; } }
        /// <summary>
        /// Every assignment, including the one made by data contract deserialization, passes the
        /// value through Utils.ConvertEncoding with the Windows-1252 and UTF-8 constants. The
        /// getter returns the stored result unchanged; the same applies to the two descriptions
        /// below.
        /// </summary>
        [DataMember()]
        public string DescrizioneVersione { get { return descrizioneVersione; } set { descrizioneVersione = Utils.ConvertEncoding(Utils.ENCODING_WINDOWS1252, Utils.ENCODING_UTF8, value); } }
        [DataMember()]
        public string DescrizioneModello { get { return descrizioneModello; } set { descrizioneModello = Utils.ConvertEncoding(Utils.ENCODING_WINDOWS1252, Utils.ENCODING_UTF8, value); } }
        [DataMember()]
        public string DescrizioneMarca { get { return descrizioneMarca; } set { descrizioneMarca = Utils.ConvertEncoding(Utils.ENCODING_WINDOWS1252, Utils.ENCODING_UTF8, value); } }
        [DataMember()]
        public string AltroModelloVersione { get { return altroModelloVersione; } set { altroModelloVersione = value; } }
        [DataMember()]
        public short NumeroPorte { get { return numeroPorte; } set { numeroPorte = value; } }
        [DataMember()]
        public string Cilindrata { get { return cilindrata; } set { cilindrata = value; } }
        /// <summary>
        /// Write-only: stores the number's text in the field that Cilindrata reads, so 1598 becomes
        /// "1598".
        /// </summary>
        public int CC { set { cilindrata = value.ToString(); } }
        [DataMember()]
        public int PotenzaCv { get { return potenzaCv; } set { potenzaCv = value; } }
        [DataMember()]
        public int PotenzaKw { get { return potenzaKw; } set { potenzaKw = value; } }
        [DataMember()]
        public string CodiceMotore { get { return codiceMotore; } set { codiceMotore = value; } }
        [DataMember()]
        public string MeseAnnoInizioProduzione { get { return meseAnnoInizioProduzione; } set { meseAnnoInizioProduzione = value; } }
        /// <summary>
        /// Write-only: a value is stored as two-digit month, separator and four-digit year, with
        /// "/" replaced by the culture's date separator. Null stores the empty string, not null.
        /// </summary>
        public DateTime? AnnoInizioProduzione { set { meseAnnoInizioProduzione = value.HasValue ? value.Value.ToString("MM/yyyy") : string.Empty; } }
        [DataMember()]
        public string MeseAnnoFineProduzione { get { return meseAnnoFineProduzione; } set { meseAnnoFineProduzione = value; } }
        /// <summary>
        /// Same format and null rule, applied to the end of production.
        /// </summary>
        public DateTime? AnnoFineProduzione { set { meseAnnoFineProduzione = value.HasValue ? value.Value.ToString("MM/yyyy") : string.Empty; } }
        [DataMember()]
        public string Alimentazione { get { return alimentazione; } set { alimentazione = value; } }
        [DataMember()]
        public string IdTecDoc { get { return idTecDoc; } set { idTecDoc = value; } }
        [DataMember()]
        public string Categoria { get { return categoria; } set { categoria = value; } }
        [DataMember()]
        public short Tipo { get { return tipo; } set { tipo = value; } }
        /// <summary>
        /// LinkedModelEurocat and Articoli have no [DataMember], so data contract serialization
        /// leaves them out.
        /// </summary>
        public int LinkedModelEurocat { get { return linkedModelEurocat; } set { linkedModelEurocat = value; } }
        public List<Articolo> Articoli { get { return articoli; } set { articoli = value; } }

        /// <summary>
        /// Reads the fields directly. A null string adds nothing, but its separating spaces remain.
        /// Both power values appear as plain numbers, and each is 0 when unset.
        /// </summary>
        public string SearchModello { get { return descrizioneModello + " " + descrizioneVersione + " " + potenzaKw + " " + potenzaCv + " " + alimentazione + " " + codiceMotore; } }

        #region "metodi"
        /// <summary>
        /// Creates the list on first use, then appends. A null l makes AddRange throw
        /// ArgumentNullException, and the newly created empty list stays in place.
        /// </summary>
        public void AddListArticoli(List<Articolo> l)
        {
            if (articoli == null) articoli = new List<Articolo>();
            articoli.AddRange(l);
        }

        #endregion

        /// <summary>
        /// A null make counts as empty, but the joining space stays, so a version without a make
        /// starts with a space.
        /// </summary>
        public string MarcaModelloVersione { get { return (descrizioneMarca ?? "") + " " + ModelloVersione; } }
        public string MarcaModello { get { return (descrizioneMarca ?? "") + " " + (descrizioneModello ?? ""); } }
        /// <summary>
        /// Null model or version text counts as empty, so the result is never null and always
        /// contains the middle space.
        /// </summary>
        public string ModelloVersione { get { return (descrizioneModello ?? "") + " " + (descrizioneVersione ?? ""); } }

        /// <summary>
        /// Only clears the article list reference; no other field is reset, so a second call just
        /// sets null again.
        /// </summary>
        public void Dispose()
        {
            articoli = null;
        }

    }
}
