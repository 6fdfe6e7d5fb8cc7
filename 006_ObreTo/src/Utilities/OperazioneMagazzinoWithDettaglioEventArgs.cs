/*
 * Passes a list of OperazioneMagazzinoWithDettaglio to handlers, whereas
 * DettaglioOperazioneMagazzinoEventArgs carries a list of DettaglioOperazioneMagazzino.
 */
using Mivora.Common.CommonObject;
using System.Collections.Generic;

namespace ObreTo.Utilities
{
    /// <summary>
    /// classe che contiene un elenco di OperazioneMagazzinoWithDettaglio
    /// </summary>
    public class OperazioneMagazzinoWithDettaglioEventArgs
    {
        private List<OperazioneMagazzinoWithDettaglio> elenco;
        public List<OperazioneMagazzinoWithDettaglio> Elenco
        {
            get { return elenco; }
            private set { elenco = value; }
        }

        public OperazioneMagazzinoWithDettaglioEventArgs(List<OperazioneMagazzinoWithDettaglio> list)
        {
            // The list is neither copied nor checked for null, so sender and handlers share it.
            Elenco = list;
        }
    }
}
