using System;

namespace ObreTo.Utilities
{
    /// <summary>
    /// Classe che contiene il token e l'indirizzo del catalogo da navigare
    /// </summary>
    public class BrowseCatalogEventArgs
    {
        private string token;
        private Uri uri;

        public BrowseCatalogEventArgs(string token, Uri uri)
        {
            Token = token;
            Uri = uri;
        }

        public string Token
        {
            get { return token; }
            private set { token = value; }
        }

        public Uri Uri
        {
            get { return uri; }
            private set { uri = value; }
        }
    }
}
