/*
 * Wraps one OperazioneMagazzino for event handlers.
 */
using Mivora.Common.CommonObject;

namespace ObreTo.Utilities
{
    /// <summary>
    /// classe che contiene una OperazioneMagazzino
    /// </summary>
    public class OperazioneMagazzinoEventArgs
    {
        private OperazioneMagazzino data;
        public OperazioneMagazzino Data
        {
            get { return data; }
            private set { data = value; }
        }

        public OperazioneMagazzinoEventArgs(OperazioneMagazzino data)
        {
            // The parameter shares the field's name, so the assignment goes through the Data
            // property; only this constructor can call its private setter.
            Data = data;
        }
    }
}
