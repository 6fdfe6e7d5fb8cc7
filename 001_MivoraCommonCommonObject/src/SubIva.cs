/*
 * Holds one VAT breakdown line: the amount, rate and type, and a tax figure that is either
 * computed from them or fixed by assignment. A Scostamento adjustment is added on top of the tax.
 */
using System;
using System.Runtime.Serialization;
using System.Security.Cryptography;

namespace Mivora.Common.CommonObject
{
    [DataContract()]
    [Serializable()]
    public class SubIva : BaseObject
    {
        [DataMember]
        public decimal Importo { get; set; }

        [DataMember]
        public string TipoIva { get; set; }

        /// <summary>
        /// Null until Ivato is assigned. After that the stored value overrides the computed one and
        /// cannot be set back to null, and this includes the assignment made during
        /// deserialization.
        /// </summary>
        private decimal? ivato = null;

        [DataMember]
        public decimal Ivato
        {
            // Example: Importo 10.05 at PercIva 22 gives 2.211, which rounds to 2.21. A result
            // exactly halfway rounds away from zero, so 0.125 becomes 0.13.
            get
            {
                if (ivato.HasValue)
                    return ivato.Value;
                else
                    return decimal.Round(Importo * PercIva / 100, 2, MidpointRounding.AwayFromZero);
            }
            set
            {
                ivato = value;
            }
        }

        [DataMember]
        public decimal PercIva { get; set; }

        [DataMember]
        public decimal Scostamento { get; set; }

        public decimal IvaConScostamento
        {
            get
            {
                return Ivato + Scostamento;
            }
        }

        [DataMember]
        public string NatCodiceFatturaElettr { get; set; }

        [DataMember]
        public string RiferimentoNormativo { get; set; }

        [DataMember]
        public string RepartoRT { get; set; }
    }
}
