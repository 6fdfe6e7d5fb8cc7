/*
 * Defines two Scadenziario payloads: ScadenziarioEventArgs for an observable collection of entries
 * and ScadenziarioDettEventArgs for a single entry.
 */
using System.Collections.ObjectModel;
using Mivora.Common.CommonObject;

namespace ObreTo.Utilities
{
    public class ScadenziarioEventArgs
    {
        /// <summary>
        /// Kept by reference, so changes to the collection after construction still raise
        /// CollectionChanged for its subscribers.
        /// </summary>
        private ObservableCollection<Scadenziario> elenco;
        public ObservableCollection<Scadenziario> Elenco
        {
            get { return elenco; }
            private set { elenco = value; }
        }

        public ScadenziarioEventArgs(ObservableCollection<Scadenziario> list)
        {
            Elenco = list;
        }
    }

    public class ScadenziarioDettEventArgs
    {
        private Scadenziario scad;
        public Scadenziario Scad
        {
            get { return scad; }
            private set { scad = value; }
        }

        /// <summary>
        /// Stores one Scadenziario through Scad's private setter, which only this constructor uses.
        /// </summary>
        public ScadenziarioDettEventArgs(Scadenziario scad)
        {
            Scad = scad;
        }
    }
}
