/*
 * Carries a token and a URL as a serializable data-contract pair. Each setter stores its value and
 * calls OnPropertyChanged with the property name.
 */
using System;
using System.Runtime.Serialization;

namespace Mivora.Common.CommonObject
{
    [DataContract()]
    [Serializable()]
    public class AuthTagliando : BaseObject
    {
        private string token;
        private string url;

        public AuthTagliando() { }

        [DataMember()]
        public string Token { get { return this.token; } set { this.token = value; OnPropertyChanged("Token"); } }
        [DataMember()]
        public string Url { get { return this.url; } set { this.url = value; OnPropertyChanged("Url"); } }
    }
}
