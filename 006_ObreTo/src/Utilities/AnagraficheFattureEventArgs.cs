/*
 * Carries a list of AnagraficaFattura as event data. Elenco is set once by the constructor and
 * returns the same list reference, or null if null was passed.
 */
using System.Collections.Generic;
using Mivora.Common.CommonObject;

namespace ObreTo.Utilities
{
    /// <summary>
    /// Classe che contiene l'elenco di AnagraficaFattura
    /// </summary>
    public class AnagraficheFattureEventArgs
    {
        private List<AnagraficaFattura> elenco;

        public AnagraficheFattureEventArgs(List<AnagraficaFattura> list)
        {
            Elenco = list;
        }

        public List<AnagraficaFattura> Elenco
        {
            get { return elenco; }
            private set { elenco = value; }
        }
    }
}
