using System;
using System.Collections.Generic;
using Mivora.Common.CommonObject;

namespace ObreTo.Utilities
{
    /// <summary>
    /// Classe che contiene l'elenco di Tagliando;
    /// </summary>
    public class TagliandiEventArgs : EventArgs
    {
        private List<Tagliando> elenco;

        /// <summary>
        /// Unlike most holders here it derives from EventArgs; the list is still kept by reference,
        /// not copied.
        /// </summary>
        public TagliandiEventArgs(List<Tagliando> list)
        {
            Elenco = list;
        }

        /// <summary>
        /// elenco di Tagliando
        /// </summary>
        public List<Tagliando> Elenco
        {
            get { return elenco; }
            private set { elenco = value; }
        }
    }
}
