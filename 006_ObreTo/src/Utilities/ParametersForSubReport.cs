namespace ObreTo.Utilities
{
    /// <summary>
    /// Parametri dei sottoreport del castelletto iva e dei totali di un documento
    /// </summary>
    public class ParametersForSubReport
    {
        public ParamForSubReportIva ParamSubRepIva { get; set; }

        public ParamForSubReportTot ParamSubRepTot { get; set; }
    }
}
