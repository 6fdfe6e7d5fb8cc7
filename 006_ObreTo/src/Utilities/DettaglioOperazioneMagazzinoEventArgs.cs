/*
 * Passes a list of DettaglioOperazioneMagazzino to event handlers.
 */
using Mivora.Common.CommonObject;
using System.Collections.Generic;

namespace ObreTo.Utilities
{
    /// <summary>
    /// classe che contiene un elenco di DettaglioOperazioneMagazzino
    /// </summary>
    public class DettaglioOperazioneMagazzinoEventArgs
    {
        private List<DettaglioOperazioneMagazzino> elenco;
        public List<DettaglioOperazioneMagazzino> Elenco
        {
            get { return elenco; }
            private set { elenco = value; }
        }

        /// <summary>
        /// Keeps the given reference as is, with no null check or copy, so the sender and handlers
        /// share one list and see its later edits.
        /// </summary>
        public DettaglioOperazioneMagazzinoEventArgs(List<DettaglioOperazioneMagazzino> list)
        {
            Elenco = list;
        }
    }
}
