/*
 * Wraps an ObservableCollection of ScadenziarioPag for handlers; the constructor keeps the given
 * instance, so its change notifications keep reaching existing subscribers.
 */
using System.Collections.ObjectModel;
using Mivora.Common.CommonObject;

namespace ObreTo.Utilities
{
    public class ScadenziarioPagEventArgs
    {
        private ObservableCollection<ScadenziarioPag> elenco;
        public ObservableCollection<ScadenziarioPag> Elenco
        {
            get { return elenco; }
            private set { elenco = value; }
        }

        public ScadenziarioPagEventArgs(ObservableCollection<ScadenziarioPag> list)
        {
            Elenco = list;
        }
    }
}
