/*
 * Wraps one OperazioneMagazzinoWithScadenziario for handlers, set once by the constructor.
 */
using Mivora.Common.CommonObject;

namespace ObreTo.Utilities
{
    /// <summary>
    /// classe che contiene una OperazioneMagazzinoWithScadenziario
    /// </summary>
    public class OperazioneMagazzinoWithScadenziarioEventArgs
    {
        private OperazioneMagazzinoWithScadenziario data;
        public OperazioneMagazzinoWithScadenziario Data
        {
            get { return data; }
            private set { data = value; }
        }

        public OperazioneMagazzinoWithScadenziarioEventArgs(OperazioneMagazzinoWithScadenziario data)
        {
            // Assigns through the Data property because the parameter name shadows the field; a
            // null argument is kept as null.
            Data = data;
        }
    }
}
