using System;
using System.Runtime.Serialization;
using System.Security.Cryptography;

namespace Mivora.Common.CommonObject
{
    [DataContract()]
    [Serializable()]
    public class SubIva : BaseObject
    {
        public decimal Importo { get; set; }

        public string TipoIva { get; set; }

        private decimal? ivato = null;

        public decimal Ivato
        {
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

        public decimal PercIva { get; set; }

        public decimal Scostamento { get; set; }

        public decimal IvaConScostamento
        {
            get
            {
                return Ivato + Scostamento;
            }
        }

        public string NatCodiceFatturaElettr { get; set; }

        public string RiferimentoNormativo { get; set; }

        public string RepartoRT { get; set; }
    }
}
