/*
 * Wraps an ObservableCollection of Articolo, the item type ArticoliEventArgs carries in a plain
 * List; subscribers to its CollectionChanged event still see later edits.
 */
using System.Collections.ObjectModel;
using Mivora.Common.CommonObject;

namespace ObreTo.Utilities
{
    public class RicambiInMagazzinoEventArgs
    {
        private ObservableCollection<Articolo> elenco;
        public ObservableCollection<Articolo> Elenco
        {
            get { return elenco; }
            private set { elenco = value; }
        }

        public RicambiInMagazzinoEventArgs(ObservableCollection<Articolo> list)
        {
            Elenco = list;
        }
    }
}
