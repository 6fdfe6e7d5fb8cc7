/*
 * Carries the vehicle data sent to ask for a maintenance plan: workshop and customer codes, make,
 * model and version as integers, description, engine code, registration month and year, and
 * mileage. Each of the ten properties is a DataMember backed by a private field, and every setter
 * calls OnPropertyChanged with its own property name.
 */
using System;
using System.Runtime.Serialization;

namespace Mivora.Common.CommonObject
{
    /// <summary>
    /// Richiesta del piano di manutenzione (tagliando) di un veicolo
    /// </summary>
    [DataContract()]
    [Serializable()]
    public class RequestTagliando : BaseObject
    {
        private string codOff;
        private string anaCode;
        private int marca;
        private int modello;
        private int versione;
        private string descrizione;
        private string codiceMotore;
        /// <summary>
        /// Registration year and month are kept apart as plain ints; nothing here checks their
        /// range, and an unset value reads as 0.
        /// </summary>
        private int annoImmatricolazione;
        private int meseImmatricolazione;
        /// <summary>
        /// Mileage is text, not a number, so it travels as entered with no parsing or unit check
        /// here.
        /// </summary>
        private string km;

        public RequestTagliando() { }

        [DataMember()]
        public string CodOff { get { return this.codOff; } set { this.codOff = value; OnPropertyChanged("CodOff"); } }
        [DataMember()]
        public string AnaCode { get { return this.anaCode; } set { this.anaCode = value; OnPropertyChanged("AnaCode"); } }
        [DataMember()]
        public int Marca { get { return this.marca; } set { this.marca = value; OnPropertyChanged("Marca"); } }
        [DataMember()]
        public int Modello { get { return this.modello; } set { this.modello = value; OnPropertyChanged("Modello"); } }
        [DataMember()]
        public int Versione { get { return this.versione; } set { this.versione = value; OnPropertyChanged("Versione"); } }
        [DataMember()]
        public string Descrizione { get { return this.descrizione; } set { this.descrizione = value; OnPropertyChanged("Descrizione"); } }
        [DataMember()]
        public string CodiceMotore { get { return this.codiceMotore; } set { this.codiceMotore = value; OnPropertyChanged("CodiceMotore"); } }
        [DataMember()]
        public int AnnoImmatricolazione { get { return this.annoImmatricolazione; } set { this.annoImmatricolazione = value; OnPropertyChanged("AnnoImmatricolazione"); } }
        [DataMember()]
        public int MeseImmatricolazione { get { return this.meseImmatricolazione; } set { this.meseImmatricolazione = value; OnPropertyChanged("MeseImmatricolazione"); } }
        [DataMember()]
        public string Km { get { return this.km; } set { this.km = value; OnPropertyChanged("Km"); } }
    }
}
