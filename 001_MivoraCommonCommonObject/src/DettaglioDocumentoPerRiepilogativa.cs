/*
 * Builds one row of a summary invoice from an existing document row. It copies the row through the
 * base constructor, then adds a sort key and a heading taken from the issued document the row came
 * from.
 */
using System;
using System.Runtime.Serialization;

namespace Mivora.Common.CommonObject
{
    /// <summary>
    /// Riga della fattura riepilogativa, col documento da cui viene
    /// </summary>
    [DataContract()]
    [Serializable()]
    public class DettaglioDocumentoPerRiepilogativa : DettaglioDocumento
    {
        #region "Properties"
        /// <summary>
        /// Copied from DocumentoEmesso.GroupFieldForRiepilogativa, so rows from the same source
        /// document share one key and sort together.
        /// </summary>
        private string groupFieldForRiepilogativa;
        [DataMember()]
        public string GroupFieldForRiepilogativa { get { return this.groupFieldForRiepilogativa; } set { this.groupFieldForRiepilogativa = value; } }

        /// <summary>
        /// Numero, data e targa della lavorazione eseguita da cui viene la riga
        /// </summary>
        private string intestazioneDocumento;
        [DataMember()]
        public string IntestazioneDocumento { get { return this.intestazioneDocumento; } set { this.intestazioneDocumento = value; } }
        #endregion

        #region "constructor"
        public DettaglioDocumentoPerRiepilogativa() { }

        /// <summary>
        /// With a null document, both added fields stay null. Example: number 12, a date and plate
        /// AB123CD give "12 dd/MM/yyyy AB123CD", where the "/" is the current culture's date
        /// separator. Trim removes the trailing space left when the plate is null.
        /// </summary>
        public DettaglioDocumentoPerRiepilogativa(DettaglioDocumento source, DocumentoEmesso documento)
            : base(source)
        {
            if (documento != null)
            {
                this.groupFieldForRiepilogativa = documento.GroupFieldForRiepilogativa;
                this.intestazioneDocumento = string.Format("{0} {1:dd/MM/yyyy} {2}", documento.DocLavEsegNum, documento.DocLavEsegData, documento.Targa).Trim();
            }
        }
        #endregion
    }
}
