using System.IO;
using System.Xml.Serialization;

namespace Crosstales.Helpers
{
	public static class XmlHelper
	{
		public static string SerializeToString<T>(T obj)
		{
			using (StringWriter writer = new StringWriter())
			{
				new XmlSerializer(typeof(T)).Serialize(writer, obj);
				return writer.ToString();
			}
		}

		/// <summary>
		/// skipBOM drops a leading byte-order mark before the XML is read.
		/// </summary>
		public static T DeserializeFromString<T>(string xml, bool skipBOM)
		{
			using (StringReader reader = new StringReader(skipBOM ? xml.TrimStart('\uFEFF') : xml))
			{
				return (T)new XmlSerializer(typeof(T)).Deserialize(reader);
			}
		}
	}
}
