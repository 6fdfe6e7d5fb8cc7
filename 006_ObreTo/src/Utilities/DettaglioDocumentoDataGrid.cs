using System.Collections.Generic;
using System.Linq;
using Mivora.Common.CommonObject;

namespace ObreTo.Utilities
{
    /// <summary>
    /// Riga di dettaglio di un documento come mostrata nelle griglie: copia del dettaglio con iva e unità di misura
    /// prese dalle liste delle combo (stessa istanza, perché la combo la riconosca come selezionata)
    /// </summary>
    [System.Serializable]
    public class DettaglioDocumentoDataGrid : DettaglioDocumento
    {
        /// <summary>
        /// Tipo di riga (TipoRiga) delle righe proposte da Autodata
        /// </summary>
        public enum TipoDettaglioDocumento : byte
        {
            Articolo = 1,
            Maintenance = 0
        }

        #region Constructor
        public DettaglioDocumentoDataGrid()
        {
        }

        public DettaglioDocumentoDataGrid(DettaglioDocumento dettaglio, List<Iva> ivaList)
            : base(dettaglio)
        {
            IvaList = ivaList;
            if (ivaList != null && ClsIvaArt != null)
                ClsIvaArt = ivaList.FirstOrDefault(i => i.IdIva == ClsIvaArt.IdIva) ?? ClsIvaArt;
        }

        /// <param name="isDdt">riga di un documento di trasporto</param>
        public DettaglioDocumentoDataGrid(DettaglioDocumento dettaglio, List<UnitaMisura> uMisuraList, bool isDdt)
            : base(dettaglio)
        {
            UMisuraList = uMisuraList;
            if (uMisuraList != null && UMisuraArt != null)
                UMisuraArt = uMisuraList.FirstOrDefault(u => u.IdUm == UMisuraArt.IdUm) ?? UMisuraArt;
        }
        #endregion

        /// <summary>
        /// Aliquote iva proposte nella combo della riga
        /// </summary>
        public List<Iva> IvaList { get; set; }

        /// <summary>
        /// Unità di misura proposte nella combo della riga
        /// </summary>
        public List<UnitaMisura> UMisuraList { get; set; }
    }
}
