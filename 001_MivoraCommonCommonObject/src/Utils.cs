using System.Text;

namespace Mivora.Common.CommonObject
{
    public static class Utils
    {
        public const string ENCODING_WINDOWS1252 = "windows-1252";
        public const string ENCODING_UTF8 = "utf-8";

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
    }
}
