/*
 * Shuffles arrays in place by Fisher–Yates: from the end, each slot swaps with a random slot at or
 * below it.
 */
namespace Crosstales.Utilities
{
	public static class ExtensionMethods
	{
		private static readonly System.Random random = new System.Random();

		/// <summary>
		/// Shuffles the array in place.
		/// </summary>
		public static void Shuffle<T>(this T[] array)
		{
			for (int ii = array.Length - 1; ii > 0; ii--)
			{
				int jj = random.Next(ii + 1);
				(array[ii], array[jj]) = (array[jj], array[ii]);
			}
		}
	}
}
