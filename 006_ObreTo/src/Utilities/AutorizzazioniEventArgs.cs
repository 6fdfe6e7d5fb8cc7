/*
 * Passes a list of Autorizazzione to handlers through the read-only List property, which returns
 * the same list instance the constructor received, so edits are shared.
 */
using System.Collections.Generic;
using Mivora.Common.CommonObject;

namespace ObreTo.Utilities
{
    public class AutorizzazioniEventArgs
    {
        private List<Autorizazzione> list;
        public AutorizzazioniEventArgs(List<Autorizazzione> list)
        {
            List = list;
        }

        public List<Autorizazzione> List
        {
            get { return list; }
            private set { list = value; }
        }

    }
}
