namespace Crosstales.Models
{
	/// <summary>
	/// The REST server's connection, loaded from the Environment resource of the release type.
	/// </summary>
	public class NetworkConfig : Crosstales.Utilities.Configuration
	{
		public const string KEY_REST_URL = "url";
		public const string KEY_REST_PORT = "port";
		public const string KEY_REST_AUTH_USER = "auth.user";
		public const string KEY_REST_AUTH_PW = "auth.pw";
	}
}
