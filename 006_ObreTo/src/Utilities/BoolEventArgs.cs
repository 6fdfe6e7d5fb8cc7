/*
 * Derives from EventArgs, so it fits the standard EventHandler<T> pattern, and carries one boolean
 * outcome.
 */
using System;

namespace ObreTo.Utilities
{
    /// <summary>
    /// Classe che contiene un risultato booleano
    /// </summary>
    public class BoolEventArgs : EventArgs
    {
        private bool result;
        public BoolEventArgs(bool result)
        {
            Result = result;
        }

        /// <summary>
        /// The parameterless form yields Result false, the same as the field's default value.
        /// </summary>
        public BoolEventArgs()
        {
            Result = false;
        }

        public bool Result
        {
            get { return result; }
            private set { result = value; }
        }
    }
}
