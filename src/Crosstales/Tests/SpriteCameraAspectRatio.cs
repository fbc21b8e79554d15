/*
 * Keeps an orthographic camera at a fixed pixel-to-unit scale. Whenever the screen size changes,
 * the camera's size is recomputed so that one world unit spans SpriteSize pixels vertically.
 */
using UnityEngine;
using System.Text;

namespace Crosstales.Tests
{
	[RequireComponent(typeof(Camera))]
	public class SpriteCameraAspectRatio : MonoBehaviour
	{
		private int screenWidth;
		private int screenHeight;

		public float SpriteSize = 64f;

		/// <summary>
		/// Starts as true so that the first Update sets the camera size even before any resize.
		/// </summary>
		private bool changed = true;

		void Start ()
		{
			screenWidth = Screen.width;
			screenHeight = Screen.height;
		}

		void Update ()
		{
			if (screenWidth != Screen.width || screenHeight != Screen.height) {
				screenWidth = Screen.width;
				screenHeight = Screen.height;
				changed = true;
			}

			if (changed) {
				// With a 768-pixel-high screen and SpriteSize 64, 768/64/2 gives 6, so 12 units
				// are visible vertically, at 64 pixels each.
				camera.orthographicSize = Screen.height / SpriteSize / 2f;
				changed = false;
			}
		}

		public override string ToString ()
		{
			StringBuilder sb = new StringBuilder ();

			sb.Append (GetType ().Name + " {");
			sb.Append ("SpriteSize='" + SpriteSize + "',");
			sb.Append ("changed='" + changed + "',");
			sb.Append ("screenWidth='" + screenWidth + "',");
			sb.Append ("screenHeight='" + screenHeight + "',");
			sb.Append ("}");

			return sb.ToString ();
		}
	}
}
