/*
 * Names the release stages and fixes the current one at Development.
 */
namespace Crosstales.Models
{
	public static class AppParameters
	{
		public enum ReleaseType
		{
			Development,
			Test,
			Alpha,
			Beta,
			Release
		}

		public static readonly ReleaseType CurrentReleaseType = ReleaseType.Development;
	}
}
