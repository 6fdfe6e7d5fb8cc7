namespace ObreTo.ViewModel
{
    /// <summary>
    /// Modalita' di esportazione dello scontrino verso il registratore telematico
    /// </summary>
    public enum ModExportRT { SenzaEstremi, ConEstremi }
}
