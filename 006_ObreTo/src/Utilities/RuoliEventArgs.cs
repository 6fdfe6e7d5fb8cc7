using System.Collections.ObjectModel;
using Mivora.Common.CommonObject;

namespace ObreTo.Utilities
{
    /// <summary>
    /// Classe che contiene l'elenco di Ruolo usato per la lista dei Ruoli
    /// </summary>
    public class RuoliEventArgs
    {
        private ObservableCollection<Ruolo> elenco;
        public ObservableCollection<Ruolo> Elenco
        {
            get { return elenco; }
            private set { elenco = value; }
        }

        /// <summary>
        /// The ObservableCollection is shared, not copied; CollectionChanged fires for edits made
        /// by the sender or a handler.
        /// </summary>
        public RuoliEventArgs(ObservableCollection<Ruolo> list)
        {
            Elenco = list;
        }
    }
}
