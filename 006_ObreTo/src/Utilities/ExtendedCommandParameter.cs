using System;

namespace ObreTo.Utilities
{
    /// <summary>
    /// Parametro di un comando eseguito da un evento: gli argomenti dell'evento e il parametro del comando
    /// </summary>
    public class ExtendedCommandParameter
    {
        public ExtendedCommandParameter(EventArgs eventArgs, object parameter)
        {
            EventArgs = eventArgs;
            Parameter = parameter;
        }

        public EventArgs EventArgs { get; private set; }

        public object Parameter { get; private set; }
    }
}
