/*
 * Wraps an ObservableCollection of ArticoloWithPrezzoAcq for handlers; the collection is kept as
 * given, so later additions or removals still raise its change notifications.
 */
using System.Collections.ObjectModel;
using Mivora.Common.CommonObject;

namespace ObreTo.Utilities
{
    public class ArticoliWithPrezzoAcqEventArgs
    {
        private ObservableCollection<ArticoloWithPrezzoAcq> elenco;

        public ObservableCollection<ArticoloWithPrezzoAcq> Elenco
        {
            get { return elenco; }
            private set { elenco = value; }
        }

        public ArticoliWithPrezzoAcqEventArgs(ObservableCollection<ArticoloWithPrezzoAcq> list)
        {
            Elenco = list;
        }
    }
}
