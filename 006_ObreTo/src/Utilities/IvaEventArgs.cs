/*
 * Carries a list of Iva to handlers; Elenco can't be reassigned after construction, but the list
 * it returns is the caller's own and remains editable.
 */
using System.Collections.Generic;
using Mivora.Common.CommonObject;

namespace ObreTo.Utilities
{
    /// <summary>
    /// Classe che contiene l'elenco di Iva
    /// </summary>
    public class IvaEventArgs
    {
        private List<Iva> elenco;

        public IvaEventArgs(List<Iva> list)
        {
            Elenco = list;
        }

        public List<Iva> Elenco
        {
            get { return elenco; }
            private set { elenco = value; }
        }
    }
}
