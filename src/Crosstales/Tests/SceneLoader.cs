/*
 * Waits three seconds and then loads the scene with build index Level; the coroutine is started
 * from Update.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

namespace Crosstales.Tests
{
	public class SceneLoader : MonoBehaviour
	{
		public int Level = 1;

		void Update ()
		{
			StartCoroutine (LoadLevel ());
		}

		IEnumerator LoadLevel ()
		{
			yield return new WaitForSeconds (3f);

			Application.LoadLevel (Level);
		}
	}
}
