/*
 * Carries an ObservableCollection of FileDot as event data. The same collection instance is
 * exposed, so a view bound to it sees later additions and removals.
 */
using System.Collections.ObjectModel;
using Mivora.Common.CommonObject;

namespace ObreTo.Utilities
{
    /// <summary>
    /// Classe che contiene l'elenco di FileDot
    /// </summary>
    public class ElencoDotEventArgs
    {
        private ObservableCollection<FileDot> elenco;

        public ElencoDotEventArgs(ObservableCollection<FileDot> list)
        {
            Elenco = list;
        }

        public ObservableCollection<FileDot> Elenco
        {
            get { return elenco; }
            private set { elenco = value; }
        }
    }
}
