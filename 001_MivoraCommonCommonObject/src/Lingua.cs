using System;
using System.Runtime.Serialization;

namespace Mivora.Common.CommonObject
{
    /// <summary>
    /// Lingua dell'interfaccia: il nome della cultura (it-IT, en-GB ...) e la sua descrizione
    /// </summary>
    [DataContract()]
    [Serializable()]
    public class Lingua : BaseObject
    {
        private string lngCulture;
        private string lngDesc;

        public Lingua() { }

        [DataMember()]
        public string LngCulture { get { return this.lngCulture; } set { this.lngCulture = value; OnPropertyChanged("LngCulture"); } }
        [DataMember()]
        public string LngDesc { get { return this.lngDesc; } set { this.lngDesc = value; OnPropertyChanged("LngDesc"); } }
    }
}
