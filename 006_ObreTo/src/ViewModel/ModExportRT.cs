namespace ObreTo.ViewModel
{
    /// <summary>
    /// Modalità di esportazione dello scontrino verso il registratore telematico
    /// </summary>
    public enum ModExportRT { SenzaEstremi, ConEstremi }
}
