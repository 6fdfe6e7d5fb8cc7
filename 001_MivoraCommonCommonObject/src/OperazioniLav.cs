/*
 * A work operation with an id, a description and a price as data members, plus an IsSelected flag
 * that is not serialized; every setter raises OnPropertyChanged.
 */
using System;
using System.Runtime.Serialization;

namespace Mivora.Common.CommonObject
{
    [DataContract()]
    [Serializable()]
    public class OperazioniLav : BaseObject
    {
        private int idOperaz;
        private string operDesc;
        private decimal operPrez;
        private bool isSelected;

        public OperazioniLav() { }

        [DataMember()]
        public int IdOperaz { get { return this.idOperaz; } set { this.idOperaz = value; OnPropertyChanged("IdOperaz"); } }
        [DataMember()]
        public string OperDesc { get { return this.operDesc; } set { this.operDesc = value; OnPropertyChanged("OperDesc"); } }
        [DataMember()]
        public decimal OperPrez { get { return this.operPrez; } set { this.operPrez = value; OnPropertyChanged("OperPrez"); } }
        public bool IsSelected { get { return this.isSelected; } set { this.isSelected = value; OnPropertyChanged("IsSelected"); } }

        /// <summary>
        /// Example: OperDesc "  " or OperPrez -1 gives false, while a non-blank description with a
        /// price of 0 gives true.
        /// </summary>
        public bool AreFieldOk { get { return !string.IsNullOrWhiteSpace(operDesc) && operPrez >= 0; } }
    }
}
