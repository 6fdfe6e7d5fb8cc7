namespace ObreTo.Utilities
{
    /// <summary>
    /// Dimensioni (in pollici) del sottoreport del castelletto iva (dataset ParamSubRepIva)
    /// </summary>
    public class ParamForSubReportIva
    {
        public ParamForSubReportIva(decimal lunghezza, decimal larghezza, bool isRFDupliceCopia)
        {
            Lunghezza = lunghezza;
            Larghezza = larghezza;
            IsRFDupliceCopia = isRFDupliceCopia;
        }

        public decimal Lunghezza { get; private set; }

        public decimal Larghezza { get; private set; }

        /// <summary>
        /// Copia di cortesia della ricevuta fiscale stampata in duplice copia
        /// </summary>
        public bool IsRFDupliceCopia { get; private set; }
    }
}
