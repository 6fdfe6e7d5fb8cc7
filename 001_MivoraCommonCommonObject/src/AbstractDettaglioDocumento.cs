using System;
using System.Runtime.Serialization;

namespace Mivora.Common.CommonObject
{
    /// <summary>
    /// Riga di un documento con i dati della sua testata (Id, stato e tipo del documento)
    /// </summary>
    [DataContract()]
    [Serializable()]
    [KnownType(typeof(DettaglioDocumento))]
    public class AbstractDettaglioDocumento : BaseObject
    {
        #region "Properties"
        /// <summary>
        /// Id della testata del documento
        /// </summary>
        private int id;
        [DataMember()]
        public int Id { get { return this.id; } set { this.id = value; } }

        private byte statoDocumento;
        [DataMember()]
        public byte StatoDocumento { get { return this.statoDocumento; } set { this.statoDocumento = value; } }

        /// <summary>
        /// "P" preventivo, altrimenti foglio di lavoro/documento emesso
        /// </summary>
        private string tipoAbstractDocumento;
        [DataMember()]
        public string TipoAbstractDocumento { get { return this.tipoAbstractDocumento; } set { this.tipoAbstractDocumento = value; } }
        #endregion
    }
}
