using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace Mivora.Common.CommonObject
{
    public static class Utils
    {
        public const string ENCODING_WINDOWS1252 = "windows-1252";
        public const string ENCODING_UTF8 = "utf-8";

        public static readonly CultureInfo it = new CultureInfo("it-IT");
        public static readonly CultureInfo de = new CultureInfo("de-DE");

        /// <summary>
        /// Caratteri ammessi in un SMS (alfabeto GSM 03.38, con l'estensione)
        /// </summary>
        private const string CARATTERI_SMS = "@£$¥èéùìòÇ\nØø\rÅåΔ_ΦΓΛΩΠΨΣΘΞÆæßÉ !\"#¤%&'()*+,-./0123456789:;<=>?¡ABCDEFGHIJKLMNOPQRSTUVWXYZÄÖÑÜ§¿abcdefghijklmnopqrstuvwxyzäöñüà^{}\\[~]|€";
        private const string SEGNAPOSTO_TARGA = "[targa]";

        /// <summary>
        /// Chiave della risorsa col messaggio di ogni esito negativo delle operazioni sui dati
        /// </summary>
        private static readonly Dictionary<int, string> erroriPerCodice = new Dictionary<int, string>
        {
            { -1, "ERR_GENERIC" },
            { -2, "ERR_DB_NOCHANGE" },
            { -3, "ERR_DB_NOCHANGE" },
            { -4, "ERR_DB_INSERT_ERROR" },
            { -5, "ERR_DB_DUPLICATE_KEY" },
            { -6, "ERR_DB_DELETE_FOREIGN_KEY_ERROR" },
            { -7, "ERR_DB_BAD_RECORD" },
            { -8, "ERR_DB_DELETE_FOREIGN_KEY_ANAGRAFICA_ERROR" },
            { -9, "ERR_DB_DELETE_FOREIGN_KEY_VEICOLO_ERROR" },
            { -10, "ERR_DB_DELETE_FOREIGN_KEY_ARTICOLO_ERROR_DOCUMENT" },
            { -11, "ERR_DB_DELETE_FOREIGN_KEY_ARTICOLO_ERROR_MAGAZ" },
            { -12, "ERR_DB_DELETE_FOREIGN_KEY_OPERAZIONEMAGAZZINO_ERROR" },
            { -13, "ERR_DB_DELETE_FOREIGN_KEY_ANAG_OPERAZIONEMAGAZZINO_ERROR" },
            { -14, "ERR_DB_DELETE_FOREIGN_KEY_TESTDOCUMENTI" },
            { -15, "ERR_DB_DELETE_FOREIGN_KEY_TESTFDL" },
            { -16, "ERR_DB_DELETE_FOREIGN_KEY_TESTPREV" },
            { -17, "ERR_DB_DELETE_FOREIGN_KEY_GO_VEICLI" },
            { -18, "ERR_DB_UPDATE_ARTICOLO_OBSOLETO" },
            { -19, "ERR_DELETE_MOV_MAGAZ" },
            { -20, "ERR_DB_DELETE_MOV_MAG_WITH_ARTICOLI_IN_BOLLA_RESO" }
        };

        /// <summary>
        /// Converte il testo dalla codifica di origine a quella di destinazione
        /// </summary>
        public static string ConvertEncoding(string from, string to, string value)
        {
            if (value == null) return null;

            Encoding source = Encoding.GetEncoding(from);
            Encoding destination = Encoding.GetEncoding(to);
            return destination.GetString(Encoding.Convert(source, destination, source.GetBytes(value)));
        }

        /// <summary>
        /// Chiave della risorsa del messaggio per il codice d'errore restituito dal server
        /// </summary>
        public static string GetErrorMessage(int errorCode)
        {
            string key;
            return erroriPerCodice.TryGetValue(errorCode, out key) ? key : "ERR_GENERIC";
        }

        #region Conversioni
        public static string Decimal2String(this decimal value, int decimals)
        {
            return Math.Round(value, decimals, MidpointRounding.AwayFromZero).ToString("F" + decimals, CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// Importo con i separatori delle migliaia, senza simbolo di valuta (si rilegge con Convert.ToDecimal)
        /// </summary>
        public static string Decimal2StringAsCurrency(this decimal value, int decimals)
        {
            return Math.Round(value, decimals, MidpointRounding.AwayFromZero).ToString("N" + decimals, CultureInfo.CurrentCulture);
        }

        public static decimal String2Decimal(string value)
        {
            decimal result;
            if (decimal.TryParse(value, NumberStyles.Number, CultureInfo.CurrentCulture, out result)
                || decimal.TryParse(value, NumberStyles.Number, CultureInfo.InvariantCulture, out result))
                return result;
            return 0;
        }

        public static decimal Double2DecimalConverter(double value, int decimals)
        {
            return Math.Round(Convert.ToDecimal(value), decimals, MidpointRounding.AwayFromZero);
        }

        public static TipoRegistratoreTelematico Byte2TipoRegistratoreTelematico(byte value)
        {
            return Enum.IsDefined(typeof(TipoRegistratoreTelematico), (int)value) ? (TipoRegistratoreTelematico)value : TipoRegistratoreTelematico.Nessuno;
        }

        public static byte TipoRegistratoreTelematico2Byte(TipoRegistratoreTelematico value)
        {
            return (byte)value;
        }
        #endregion

        /// <summary>
        /// Numero di telefono: un + iniziale facoltativo e da 6 a 15 cifre, separate al più da spazi, punti, trattini, barre o parentesi
        /// </summary>
        public static bool IsValidTelephoneNumber(this string value)
        {
            return !string.IsNullOrWhiteSpace(value) && Regex.IsMatch(value.Trim(), @"^\+?[\d\s./()-]+$")
                && value.Count(char.IsDigit) >= 6 && value.Count(char.IsDigit) <= 15;
        }

        /// <summary>
        /// Controlla il testo di un SMS: null se è valido, altrimenti la chiave del messaggio d'errore e la parte sbagliata.
        /// Il segnaposto [targa] è sempre ammesso, gli altri segnaposto solo con useAllPlaceholders.
        /// </summary>
        public static string[] CheckSMSSyntax(string message, bool useAllPlaceholders)
        {
            if (string.IsNullOrEmpty(message)) return null;

            foreach (Match m in Regex.Matches(message, @"\[[^\[\]]*\]"))
            {
                if (!useAllPlaceholders && !SEGNAPOSTO_TARGA.Equals(m.Value, StringComparison.OrdinalIgnoreCase))
                    return new[] { "alertIllegalCharacter", m.Value };
            }

            char illegale = message.FirstOrDefault(c => CARATTERI_SMS.IndexOf(c) < 0);
            return illegale != default(char) ? new[] { "alertIllegalCharacter", illegale.ToString() } : null;
        }
    }
}
