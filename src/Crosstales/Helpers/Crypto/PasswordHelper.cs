namespace Crosstales.Helpers.Crypto
{
	public static class PasswordHelper
	{
		/// <summary>
		/// Hands the stored password back as it stands.
		/// </summary>
		public static string Deobfuscate(string password)
		{
			return password;
		}
	}
}
