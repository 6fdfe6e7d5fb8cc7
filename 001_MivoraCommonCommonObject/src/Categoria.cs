/*
 * Holds a category's id, code and description. Each setter calls OnPropertyChanged with the
 * property name.
 */
using System;
using System.Runtime.Serialization;

namespace Mivora.Common.CommonObject
{
    [DataContract()]
    [Serializable()]
    public class Categoria : BaseObject
    {
        private int idCatMag;
        private string catCodice;
        private string catDesc;

        public Categoria() { }

        [DataMember()]
        public int IdCatMag { get { return this.idCatMag; } set { this.idCatMag = value; OnPropertyChanged("IdCatMag"); } }
        [DataMember()]
        public string CatCodice { get { return this.catCodice; } set { this.catCodice = value; OnPropertyChanged("CatCodice"); } }
        [DataMember()]
        public string CatDesc { get { return this.catDesc; } set { this.catDesc = value; OnPropertyChanged("CatDesc"); } }

        /// <summary>
        /// Returns true only when both code and description contain non-whitespace text. The id is
        /// not checked, so a new category with id 0 can pass.
        /// </summary>
        public bool AreFieldOk { get { return !string.IsNullOrWhiteSpace(catCodice) && !string.IsNullOrWhiteSpace(catDesc); } }
    }
}
