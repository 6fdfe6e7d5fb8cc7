/*
 * Holds a role's numeric id and a visibility flag as data-contract members; both setters report
 * the change by name, and Utente refers to a role both by id and by this object.
 */
using System;
using System.Runtime.Serialization;

namespace Mivora.Common.CommonObject
{
    [DataContract()]
    [Serializable()]
    public class Ruolo : BaseObject
    {
        private int idRuolo;
        private bool ruoloVisib;

        public Ruolo() { }

        [DataMember()]
        public int IdRuolo { get { return this.idRuolo; } set { this.idRuolo = value; OnPropertyChanged("IdRuolo"); } }
        [DataMember()]
        public bool RuoloVisib { get { return this.ruoloVisib; } set { this.ruoloVisib = value; OnPropertyChanged("RuoloVisib"); } }
    }
}
