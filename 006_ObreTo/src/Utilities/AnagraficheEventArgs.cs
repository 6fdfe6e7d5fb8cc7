/*
 * Carries a list of Anagrafica as event data. The constructor stores the reference it receives, so
 * later changes to that list are seen through Elenco.
 */
using System.Collections.Generic;
using Mivora.Common.CommonObject;

namespace ObreTo.Utilities
{
    /// <summary>
    /// Classe che contiene l'elenco di Anagrafica
    /// </summary>
    public class AnagraficheEventArgs
    {
        private List<Anagrafica> elenco;

        public AnagraficheEventArgs(List<Anagrafica> list)
        {
            Elenco = list;
        }

        public List<Anagrafica> Elenco
        {
            get { return elenco; }
            private set { elenco = value; }
        }
    }
}
