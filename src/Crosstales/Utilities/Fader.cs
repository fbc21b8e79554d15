using System.Collections;
using UnityEngine;

namespace Crosstales.Utilities
{
	/// <summary>
	/// Coroutines that move the alpha of a GameObject's GUITexture from one value to another over a
	/// duration of game time, a step a frame, ending exactly at the target.
	/// </summary>
	public static class Fader
	{
		public static IEnumerator LerpAlphaDown(float from, float to, float duration, GameObject gameObject)
		{
			return lerpAlpha(from, to, duration, gameObject);
		}

		public static IEnumerator LerpAlphaUp(float from, float to, float duration, GameObject gameObject)
		{
			return lerpAlpha(from, to, duration, gameObject);
		}

		private static IEnumerator lerpAlpha(float from, float to, float duration, GameObject gameObject)
		{
			GUITexture texture = gameObject.guiTexture;

			for (float time = 0f; time < duration; time += Time.deltaTime)
			{
				setAlpha(texture, from + (to - from) * time / duration);
				yield return null;
			}

			setAlpha(texture, to);
		}

		private static void setAlpha(GUITexture texture, float alpha)
		{
			Color color = texture.color;
			color.a = alpha;
			texture.color = color;
		}
	}
}
