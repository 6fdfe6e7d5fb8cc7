/*
 * Stores one mark of a certificate as a type string plus X and Y doubles; Certificato holds these
 * in its Dettagli list. Nothing here bounds the coordinates or fixes their unit, and Tipo is free
 * text.
 */
using System;
using System.Runtime.Serialization;

namespace Mivora.Common.CommonObject
{
    /// <summary>
    /// Punto segnato sul certificato di conformità: tipo di segno e coordinate
    /// </summary>
    [DataContract()]
    [Serializable()]
    public class DettaglioCertificato : BaseObject
    {
        private int id;
        private string tipo;
        private double x;
        private double y;

        public DettaglioCertificato() { }

        [DataMember()]
        public int Id { get { return this.id; } set { this.id = value; OnPropertyChanged("Id"); } }
        [DataMember()]
        public string Tipo { get { return this.tipo; } set { this.tipo = value; OnPropertyChanged("Tipo"); } }
        [DataMember()]
        public double X { get { return this.x; } set { this.x = value; OnPropertyChanged("X"); } }
        [DataMember()]
        public double Y { get { return this.y; } set { this.y = value; OnPropertyChanged("Y"); } }
    }
}
