/*
 * Reversibly encodes text in two steps. First each character is XOR-ed with the key character at
 * the same position, cycling through the key. Then the UTF-8 bytes are Base64-encoded. Decoding
 * undoes these steps in reverse order.
 */
using System;
using System.Text;

namespace ObreTo.Utilities
{
    /// <summary>
    /// Codifica reversibile dei campi testo riservati (password) come salvati a db
    /// </summary>
    public static class Crypt
    {
        private const string CHIAVE = "M1v0r@ObreTo";

        public static string EncodeVarChar(string testo)
        {
            if (testo == null) return null;
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(Mescola(testo)));
        }

        public static string DecodeVarChar(string testo)
        {
            // Input that is not valid Base64 throws FormatException.
            if (testo == null) return null;
            return Mescola(Encoding.UTF8.GetString(Convert.FromBase64String(testo)));
        }

        /// <summary>
        /// XOR with the same key is its own inverse, so this one method serves both encoding and
        /// decoding.
        /// </summary>
        private static string Mescola(string testo)
        {
            char[] c = testo.ToCharArray();
            for (int i = 0; i < c.Length; i++)
                c[i] = (char)(c[i] ^ CHIAVE[i % CHIAVE.Length]);
            return new string(c);
        }
    }
}
