using System;

namespace ObreTo.Utilities
{
    /// <summary>
    /// Classe che contiene un messaggio (es. l'errore di un'operazione)
    /// </summary>
    public class StringEventArgs : EventArgs
    {
        private string message;
        public StringEventArgs(string message)
        {
            Message = message;
        }

        public StringEventArgs()
        {
            Message = string.Empty;
        }

        public string Message
        {
            get { return message; }
            private set { message = value; }
        }
    }
}
