/*
 * Controls a splash scene. It picks a random display time at start and counts the elapsed time
 * each frame. Once that time is reached, it asynchronously loads the next scene named by
 * GameData.GetScene. FaderController reads ElapsedTime, SplashDuration and the fade durations from
 * this component.
 */
using System;
using UnityEngine;
using System.Collections;

namespace Crosstales.Lab.Screensaver
{
    public sealed class SC : MonoBehaviour
    {
        #region Variables
        [HideInInspector]
        public float ElapsedTime = 0f;
        [HideInInspector]
        public float SplashDuration = 0f;
        private AsyncOperation async;
        private bool loading;
        #endregion

		public float SplashDurationMin = 35f;
		public float SplashDurationMax = 75f;

		public float FadeInDuration = 2f;
		public float FadeOutDuration = 2f;

		#region MonoBehaviour methods
		
		void Start ()
		{
			// Math.Abs turns negative inspector values into positive ones. With the defaults, the
			// splash lasts between 35 and 75 seconds.
			SplashDuration = UnityEngine.Random.Range(Math.Abs(SplashDurationMin), Math.Abs(SplashDurationMax));
		}
		
		void Update ()
		{
			ElapsedTime += Time.deltaTime;
			
			// The loading flag makes sure the level load starts only once, even though Update
			// keeps running while it is in progress.
			if (SplashDuration <= ElapsedTime && !loading)
			{
				StartCoroutine (Load ());
				loading = true;
			}
		}
		
		#endregion


		#region coroutine methods

		IEnumerator Load ()
		{
			async = Application.LoadLevelAsync (Context.Data.GetScene().ToString());
			
			yield return async;
		}

		#endregion
    }
}
