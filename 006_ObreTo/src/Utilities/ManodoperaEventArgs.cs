/*
 * Carries a list of Manodopera as event data. The constructor stores the list reference as given,
 * and it cannot be replaced afterwards.
 */
using System.Collections.Generic;
using Mivora.Common.CommonObject;

namespace ObreTo.Utilities
{
    /// <summary>
    /// Classe che contiene l'elenco di Manodopera
    /// </summary>
    public class ManodoperaEventArgs
    {
        private List<Manodopera> elenco;

        public ManodoperaEventArgs(List<Manodopera> list)
        {
            Elenco = list;
        }

        public List<Manodopera> Elenco
        {
            get { return elenco; }
            private set { elenco = value; }
        }
    }
}
