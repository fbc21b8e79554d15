/*
 * Converts objects to and from JSON with IncludeFields set, so models made only of public fields
 * keep their values.
 */
using System.Text.Json;

namespace Crosstales.Helpers
{
	public static class JsonHelper
	{
		private static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };

		public static string SerializeToString<T>(T obj)
		{
			return JsonSerializer.Serialize(obj, options);
		}

		public static T DeserializeFromString<T>(string json)
		{
			return JsonSerializer.Deserialize<T>(json, options);
		}
	}
}
