/*
 * Per-scene driver that adds frame time to the shared run time and exposes Quit for UI calls. It
 * also posts usage statistics at most once per session, because the flag lives in the static
 * Context.Data that survives scene loads.
 */
using UnityEngine;
using Crosstales.Lab.Screensaver;
using Crosstales.Enums;

namespace Crosstales.Lab.Screensaver
{
    public sealed class GC : MonoBehaviour
    {
		private void Awake()
		{
            if(!Context.Data.IsStatisticSent)
            {
				StartCoroutine(StatisticService.Post());
                // The flag is set as soon as the coroutine starts, whatever the outcome of the
                // post.
                Context.Data.IsStatisticSent = true;
            }
		}

        private void Update()
        {
            Context.Data.Runtime += Time.deltaTime;
        }

        public void Quit()
        {
            Application.Quit();
        }
    }
}
