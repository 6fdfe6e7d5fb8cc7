/*
 * Carries a list of VeicoloCliente to handlers, with the same shape as VeicoliClientiEventArgs;
 * List returns the instance given to the constructor.
 */
using System.Collections.Generic;
using Mivora.Common.CommonObject;

namespace ObreTo.Utilities
{
    public class VeicoliClienteEventArgs
    {
        private List<VeicoloCliente> list;
        public VeicoliClienteEventArgs(List<VeicoloCliente> list)
        {
            List = list;
        }

        public List<VeicoloCliente> List
        {
            get { return list; }
            private set { list = value; }
        }

    }
}
