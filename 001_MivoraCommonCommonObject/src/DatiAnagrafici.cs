/*
 * Stores inputs only and does no computation or validation. Data stays DateTime.MinValue until it
 * is set, and each setter calls OnPropertyChanged with the property name.
 */
using System;
using System.Runtime.Serialization;

namespace Mivora.Common.CommonObject
{
    /// <summary>
    /// Dati di una persona per il calcolo del codice fiscale: comune italiano di nascita o codice della nazione estera
    /// </summary>
    [DataContract()]
    [Serializable()]
    public class DatiAnagrafici : BaseObject
    {
        private string cognome;
        private string nome;
        /// <summary>
        /// No format is imposed, so any string, including null, is accepted.
        /// </summary>
        private string sesso;
        private DateTime data;
        /// <summary>
        /// Comune and CodiceComune are independent strings. Nothing here checks that they agree or
        /// that either one is filled.
        /// </summary>
        private string comune;
        private string codiceComune;

        public DatiAnagrafici() { }

        [DataMember()]
        public string Cognome { get { return this.cognome; } set { this.cognome = value; OnPropertyChanged("Cognome"); } }
        [DataMember()]
        public string Nome { get { return this.nome; } set { this.nome = value; OnPropertyChanged("Nome"); } }
        [DataMember()]
        public string Sesso { get { return this.sesso; } set { this.sesso = value; OnPropertyChanged("Sesso"); } }
        [DataMember()]
        public DateTime Data { get { return this.data; } set { this.data = value; OnPropertyChanged("Data"); } }
        [DataMember()]
        public string Comune { get { return this.comune; } set { this.comune = value; OnPropertyChanged("Comune"); } }
        [DataMember()]
        public string CodiceComune { get { return this.codiceComune; } set { this.codiceComune = value; OnPropertyChanged("CodiceComune"); } }
    }
}
