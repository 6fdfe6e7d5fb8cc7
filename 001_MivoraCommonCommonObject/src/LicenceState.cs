namespace Mivora.Common.CommonObject
{
    /// <summary>
    /// Stato della licenza dell'officina, come lo restituisce il server (GetStatoLicenza)
    /// </summary>
    public enum LicenceState : int
    {
        None,
        Attiva,
        NonAttiva,
        Demo,
        DemoOff,
        Corso,
        OffLine
    }
}
