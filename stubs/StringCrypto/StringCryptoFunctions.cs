// Stand-in for the maker's com.fennozo.StringCrypto library (not served). It round-trips only its
// own output (a marked Base64 form); any other text, such as the strings in the code and settings,
// is not decoded and gives an empty string.
using System;
using System.Text;

namespace com.fennozo.StringCrypto
{
    public class StringCryptoFunctions
    {
        private const string Marker = "stand-in:";

        public static StringCryptoFunctions Default { get; } = new StringCryptoFunctions();

        public string EncryptString(string input)
        {
            return input == null ? null : Marker + Convert.ToBase64String(Encoding.UTF8.GetBytes(input));
        }

        public string DecryptString(string input)
        {
            if (input == null || !input.StartsWith(Marker, StringComparison.Ordinal))
            {
                return string.Empty;
            }
            return Encoding.UTF8.GetString(Convert.FromBase64String(input.Substring(Marker.Length)));
        }
    }
}
