/*
 * Carries a list of RisorsaOfficina to event handlers.
 */
using System.Collections.Generic;
using Mivora.Common.CommonObject;


namespace ObreTo.Utilities
{
    /// <summary>
    /// Classe che contiene l'elenco di RisorsaOfficina
    /// </summary>
    public class RisorseOfficinaEventArgs
    {
        private List<RisorsaOfficina> elenco;

        public RisorseOfficinaEventArgs(List<RisorsaOfficina> list)
        {
            // Elenco's setter is private, so this is the only assignment; the caller's list is
            // kept by reference, so later edits show through.
            Elenco = list;
        }

        public List<RisorsaOfficina> Elenco
        {
            get { return elenco; }
            private set { elenco = value; }
        }
    }
}
