/*
 * Carries a single ArticoloWithStoricoPrezziAcq to event handlers.
 */
using Mivora.Common.CommonObject;

namespace ObreTo.Utilities
{
    /// <summary>
    /// Classe che contiene un ArticoloWithStoricoPrezziAcq
    /// </summary>
    public class ArticoloWithStoricoPrezziAcqEventArgs
    {
        private ArticoloWithStoricoPrezziAcq data;
        public ArticoloWithStoricoPrezziAcqEventArgs(ArticoloWithStoricoPrezziAcq a)
        {
            // Null is stored without a check, and the private setter leaves this constructor as
            // the only place Data is assigned.
            Data = a;
        }

        public ArticoloWithStoricoPrezziAcq Data
        {
            get { return data; }
            private set { data = value; }
        }

    }
}
