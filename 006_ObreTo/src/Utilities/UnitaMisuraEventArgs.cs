/*
 * Carries a list of UnitaMisura to event handlers.
 */
using System.Collections.Generic;
using Mivora.Common.CommonObject;

namespace ObreTo.Utilities
{
    /// <summary>
    /// Classe contenente l'elenco delle unita di misure
    /// </summary>
    public class UnitaMisuraEventArgs
    {
        /// <summary>
        /// Has no access modifier, so it is private by default; only Elenco's private setter writes
        /// it.
        /// </summary>
        List<UnitaMisura> elenco;

        public UnitaMisuraEventArgs(List<UnitaMisura> list)
        {
            Elenco = list;
        }

        public List<UnitaMisura> Elenco
        {
            get { return elenco; }
            private set { elenco = value; }
        }
    }
}
