/*
 * Carries an ObservableCollection of Lingua as event data. The same collection instance is
 * exposed, so bound views see later changes to it.
 */
using System.Collections.ObjectModel;
using Mivora.Common.CommonObject;

namespace ObreTo.Utilities
{
    /// <summary>
    /// Classe che contiene l'elenco di Lingua
    /// </summary>
    public class LingueEventArgs
    {
        private ObservableCollection<Lingua> lingue;

        public LingueEventArgs(ObservableCollection<Lingua> list)
        {
            Lingue = list;
        }

        public ObservableCollection<Lingua> Lingue
        {
            get { return lingue; }
            private set { lingue = value; }
        }
    }
}
