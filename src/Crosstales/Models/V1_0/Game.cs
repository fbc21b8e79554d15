namespace Crosstales.Models.V1_0
{
	/// <summary>
	/// The field names are the serialized keys, so renaming one changes the body.
	/// </summary>
	public class Game
	{
		public string name;
		public string version;
	}
}
