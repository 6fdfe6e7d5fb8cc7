/*
 * Holds a bank branch's identifying data (description, agency, ABI, CAB, CIN, address) plus an
 * AreFieldOk completeness check. Each setter stores its value and calls OnPropertyChanged.
 * AreFieldOk is not a DataMember and is recomputed on each read.
 */
using System;
using System.Runtime.Serialization;

namespace Mivora.Common.CommonObject
{
    [DataContract()]
    [Serializable()]
    public class DatiBanca : BaseObject
    {
        private int idBanca;
        private string bancaDesc;
        private string bancaAgenz;
        /// <summary>
        /// The bank codes are strings, so leading zeros are kept.
        /// </summary>
        private string bancaAbi;
        private string bancaCab;
        private string bancaCin;
        private string bancaIndir;
        private string bancaCapAge;
        private string bancaCittaAge;

        public DatiBanca() { }

        [DataMember()]
        public int IdBanca { get { return this.idBanca; } set { this.idBanca = value; OnPropertyChanged("IdBanca"); } }
        [DataMember()]
        public string BancaDesc { get { return this.bancaDesc; } set { this.bancaDesc = value; OnPropertyChanged("BancaDesc"); } }
        [DataMember()]
        public string BancaAgenz { get { return this.bancaAgenz; } set { this.bancaAgenz = value; OnPropertyChanged("BancaAgenz"); } }
        [DataMember()]
        public string BancaAbi { get { return this.bancaAbi; } set { this.bancaAbi = value; OnPropertyChanged("BancaAbi"); } }
        [DataMember()]
        public string BancaCab { get { return this.bancaCab; } set { this.bancaCab = value; OnPropertyChanged("BancaCab"); } }
        [DataMember()]
        public string BancaCin { get { return this.bancaCin; } set { this.bancaCin = value; OnPropertyChanged("BancaCin"); } }
        [DataMember()]
        public string BancaIndir { get { return this.bancaIndir; } set { this.bancaIndir = value; OnPropertyChanged("BancaIndir"); } }
        [DataMember()]
        public string BancaCapAge { get { return this.bancaCapAge; } set { this.bancaCapAge = value; OnPropertyChanged("BancaCapAge"); } }
        [DataMember()]
        public string BancaCittaAge { get { return this.bancaCittaAge; } set { this.bancaCittaAge = value; OnPropertyChanged("BancaCittaAge"); } }

        public bool AreFieldOk
        {
            get
            {
                // Requires description, agency, ABI and CAB to contain non-whitespace text; CIN,
                // address, postal code and city may be empty. For example, a bank with every field
                // filled except a blank agency fails the check. Formats are not checked, so an ABI
                // made of letters still passes.
                return !string.IsNullOrWhiteSpace(bancaDesc) && !string.IsNullOrWhiteSpace(bancaAgenz) &&
                    !string.IsNullOrWhiteSpace(bancaAbi) && !string.IsNullOrWhiteSpace(bancaCab);
            }
        }
    }
}
