/*
 * Fades this object's alpha in when the scene starts and back out just before SC's splash time
 * runs out. It reads SC's elapsed time and durations every frame, so the fade-out ends when the
 * next scene load begins.
 */
using UnityEngine;
using Crosstales.Utilities;

namespace Crosstales.Lab.Screensaver
{
    public sealed class FaderController : MonoBehaviour
    {
        public SC SC;

        private bool isFadeOut;

        private void Start()
        {
            // Runs once on start, taking alpha from 1 down to 0 over SC.FadeInDuration.
            StartCoroutine(Fader.LerpAlphaDown(1f, 0f, SC.FadeInDuration, this.gameObject));
        }

        private void Update()
        {
            // With SplashDuration 50 and FadeOutDuration 2, the fade-out starts at 48 seconds and
            // ends at 50. The isFadeOut flag keeps it from being started again on later frames.
            if ((SC.SplashDuration - SC.FadeOutDuration) <= SC.ElapsedTime && !isFadeOut)
            {
                StartCoroutine(Fader.LerpAlphaUp(0f, 1f, SC.FadeOutDuration, this.gameObject));
                isFadeOut = true;
            }

        }
    }
}
