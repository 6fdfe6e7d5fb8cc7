/*
 * Defines vehicle payloads: VeicoloEventArgs for one Veicolo and VeicoliEventArgs for a list of
 * them.
 */
using System.Collections.Generic;
using Mivora.Common.CommonObject;

namespace ObreTo.Utilities
{
    public class VeicoloEventArgs
    {
        private Veicolo vc;
        public VeicoloEventArgs(Veicolo vc)
        {
            // Vc is written only here, through its private setter; a null vehicle is stored as is.
            Vc = vc;
        }

        public Veicolo Vc
        {
            get { return vc; }
            private set { vc = value; }
        }

    }

    public class VeicoliEventArgs
    {
        private List<Veicolo> list;
        /// <summary>
        /// Keeps the caller's list, so sender and handlers see the same elements.
        /// </summary>
        public VeicoliEventArgs(List<Veicolo> list)
        {
            List = list;
        }

        public List<Veicolo> List
        {
            get { return list; }
            private set { list = value; }
        }

    }
}
