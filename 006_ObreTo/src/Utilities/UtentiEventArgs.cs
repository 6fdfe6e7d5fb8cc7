/*
 * Carries a list of Utente to handlers; Elenco is set only in the constructor and returns the
 * caller's list itself, so edits on either side are shared.
 */
using System.Collections.Generic;
using Mivora.Common.CommonObject;


namespace ObreTo.Utilities
{
    /// <summary>
    /// Classe che contiene l'elenco di Utenti
    /// </summary>
    public class UtentiEventArgs
    {
        private List<Utente> elenco;

        public UtentiEventArgs(List<Utente> list)
        {
            Elenco = list;
        }

        public List<Utente> Elenco
        {
            get { return elenco; }
            private set { elenco = value; }
        }
    }
}
