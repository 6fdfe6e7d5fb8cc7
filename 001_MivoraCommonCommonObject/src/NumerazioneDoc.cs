/*
 * Describes a document numbering range: its code and description, the document type, the date its
 * validity starts, the first and last number, the last number used and the step. The two id
 * properties are data members, but their setters raise no OnPropertyChanged, unlike every other
 * setter here. IsValid checks the required fields first. It then checks numeric order only when
 * both range ends parse as long.
 */
using System;
using System.Runtime.Serialization;

namespace Mivora.Common.CommonObject
{
    [DataContract()]
    [Serializable()]
    public class NumerazioneDoc : BaseObject
    {
        #region "Properties"
        private int idNumerazDett;
        [DataMember()]
        public int IdNumerazDett { get { return this.idNumerazDett; } set { this.idNumerazDett = value; } }

        private int idNumerazTesta;
        [DataMember()]
        public int IdNumerazTesta { get { return this.idNumerazTesta; } set { this.idNumerazTesta = value; } }

        private string numerCodi;
        [DataMember()]
        public string NumerCodi { get { return this.numerCodi; } set { this.numerCodi = value; OnPropertyChanged("NumerCodi"); } }

        private string numerDesc;
        [DataMember()]
        public string NumerDesc { get { return this.numerDesc; } set { this.numerDesc = value; OnPropertyChanged("NumerDesc"); } }

        private string numTipoDoc;
        [DataMember()]
        public string NumTipoDoc { get { return this.numTipoDoc; } set { this.numTipoDoc = value; OnPropertyChanged("NumTipoDoc"); } }

        private DateTime? numerDtValidIniz;
        [DataMember()]
        public DateTime? NumerDtValidIniz { get { return this.numerDtValidIniz; } set { this.numerDtValidIniz = value; OnPropertyChanged("NumerDtValidIniz"); } }

        /// <summary>
        /// The range ends and the last used value are strings, so they can hold non-numeric codes;
        /// IsValid compares them as numbers only when they parse.
        /// </summary>
        private string numerRangeIniz;
        [DataMember()]
        public string NumerRangeIniz { get { return this.numerRangeIniz; } set { this.numerRangeIniz = value; OnPropertyChanged("NumerRangeIniz"); } }

        private string numerRangeFine;
        [DataMember()]
        public string NumerRangeFine { get { return this.numerRangeFine; } set { this.numerRangeFine = value; OnPropertyChanged("NumerRangeFine"); } }

        private string numerLastUsed;
        [DataMember()]
        public string NumerLastUsed { get { return this.numerLastUsed; } set { this.numerLastUsed = value; OnPropertyChanged("NumerLastUsed"); } }

        private int numerIncremento;
        [DataMember()]
        public int NumerIncremento { get { return this.numerIncremento; } set { this.numerIncremento = value; OnPropertyChanged("NumerIncremento"); } }

        /// <summary>
        /// Intervallo valido: data d'inizio, incremento positivo, inizio e fine indicati,
        /// e per i numeri inizio &lt;= ultimo usato &lt;= fine (l'ultimo usato può mancare)
        /// </summary>
        public bool IsValid
        {
            get
            {
                if (!this.numerDtValidIniz.HasValue || this.numerIncremento <= 0
                    || string.IsNullOrWhiteSpace(this.numerRangeIniz) || string.IsNullOrWhiteSpace(this.numerRangeFine))
                    return false;
                long iniz, fine, last;
                // If either end is not a whole number, for example "A100", the order check is
                // skipped and the range counts as valid.
                if (!long.TryParse(this.numerRangeIniz, out iniz) || !long.TryParse(this.numerRangeFine, out fine))
                    return true;
                // Example: with start "1", end "999" and last "1000" the result is false. With
                // last empty the result is true. With last "abc" the result is false, because
                // TryParse fails.
                return iniz <= fine && (string.IsNullOrWhiteSpace(this.numerLastUsed) || (long.TryParse(this.numerLastUsed, out last) && iniz <= last && last <= fine));
            }
        }
        #endregion
    }
}
