namespace ObreTo.Utilities
{
    /// <summary>
    /// Coppia chiave/valore per le liste di scelta
    /// </summary>
    public class Coppia
    {
        public object Key { get; set; }

        public object Value { get; set; }
    }
}
