/*
 * Holds one role's four permission flags on one module and can flatten them into a single
 * pipe-separated string. Each property stores its field and calls OnPropertyChanged. Authorization
 * is computed on every read and is not a DataMember, so it is not serialized.
 */
using System;
using System.Runtime.Serialization;

namespace Mivora.Common.CommonObject
{
    /// <summary>
    /// Permessi di un ruolo su un modulo (voce di menu): lettura, scrittura, modifica, cancellazione
    /// </summary>
    [DataContract()]
    [Serializable()]
    public class Autorizazzione : BaseObject
    {
        private int idRuolo;
        [DataMember()]
        public int IdRuolo { get { return this.idRuolo; } set { this.idRuolo = value; OnPropertyChanged("IdRuolo"); } }

        private string modulo;
        [DataMember()]
        public string Modulo { get { return this.modulo; } set { this.modulo = value; OnPropertyChanged("Modulo"); } }

        private bool lettura;
        [DataMember()]
        public bool Lettura { get { return this.lettura; } set { this.lettura = value; OnPropertyChanged("Lettura"); } }

        private bool scrittura;
        [DataMember()]
        public bool Scrittura { get { return this.scrittura; } set { this.scrittura = value; OnPropertyChanged("Scrittura"); } }

        private bool modifica;
        [DataMember()]
        public bool Modifica { get { return this.modifica; } set { this.modifica = value; OnPropertyChanged("Modifica"); } }

        private bool cancellazione;
        [DataMember()]
        public bool Cancellazione { get { return this.cancellazione; } set { this.cancellazione = value; OnPropertyChanged("Cancellazione"); } }

        /// <summary>
        /// Voce di GoUser.Authorizations: modulo|lettura|scrittura|modifica|cancellazione (1/0)
        /// </summary>
        public string Authorization
        {
            // For example, module "Ordini" with only read and write set gives "Ordini|1|1|0|0". A
            // null modulo joins as an empty first segment, so the result has five segments unless
            // modulo itself contains a pipe.
            get { return string.Join("|", modulo, lettura ? "1" : "0", scrittura ? "1" : "0", modifica ? "1" : "0", cancellazione ? "1" : "0"); }
        }
    }
}
