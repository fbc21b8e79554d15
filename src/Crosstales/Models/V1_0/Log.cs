/*
 * Log entry model with device id, type and message fields.
 */
namespace Crosstales.Models.V1_0
{
	public class Log
	{
		public string deviceUniqueIdentifier;
		public string type;
		public string message;
	}
}
