/*
 * Carries a list of Comune to handlers; the constructor stores the given reference, null included,
 * and Elenco returns it unchanged.
 */
using System.Collections.Generic;
using Mivora.Common.CommonObject;

namespace ObreTo.Utilities
{
    public class ComuneEventArgs
    {
        private List<Comune> elenco;

        public ComuneEventArgs(List<Comune> list)
        {
            Elenco = list;
        }

        public List<Comune> Elenco
        {
            get { return elenco; }
            private set { elenco = value; }
        }
    }
}
