/*
 * Declares paired encryption and decryption, each mapping one string to another.
 */
namespace com.fennozo.StringCrypto
{
	public interface IStringCryptoFunctions
	{
		string EncryptString( string input );
		string DecryptString( string input );
	}
}
