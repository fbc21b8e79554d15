namespace Crosstales.Enums
{
	/// <summary>
	/// Where a Configuration reads its entries: FILE is a file under the persistent data path.
	/// </summary>
	public enum DataSource
	{
		FILE,
		RESOURCE
	}
}
