namespace Crosstales.Enums
{
	/// <summary>
	/// INI holds key=value lines, CSV key,value lines.
	/// </summary>
	public enum DataFormat
	{
		INI,
		CSV
	}
}
