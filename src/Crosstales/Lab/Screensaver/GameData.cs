/*
 * Holds mutable session state, shared through Context.Data: flags, the play and run times that
 * Context loads and saves, and a scene order that GetScene walks through in a loop.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

namespace Crosstales.Lab.Screensaver
{
    public sealed class GameData
    {
        #region Variables
        
		public CodeStage.AntiCheat.ObscuredTypes.ObscuredBool IsSaveEnabled = true;

		public CodeStage.AntiCheat.ObscuredTypes.ObscuredBool IsACTStarted = false;
  
        public bool IsStatisticSent = false;

        public float Playtime = 0;

        public float Runtime = 0;

        /// <summary>
        /// Starts at -1 so that the first GetScene call returns index 0.
        /// </summary>
        private int sceneCounter = -1;
        /// <summary>
        /// Every value of the Scene enum; Context shuffles this array once during its first
        /// initialisation.
        /// </summary>
        public Scene[] Scenes = (Scene[])System.Enum.GetValues(typeof(Scene));
		
        public bool IsFPSStarted = false;

        public bool IsSocketPolicyFetched = false;

        #endregion

		/// <summary>
		/// Wraps around before incrementing. With 3 scenes and the counter at 2, 2+1&gt;=3 resets
		/// it to -1, so index 0 is returned. An empty array throws on the index.
		/// </summary>
		public Scene GetScene()
		{
			if(sceneCounter + 1 >= Scenes.Length) {
				sceneCounter = -1;
			}

			sceneCounter++;
			return Scenes[sceneCounter];
		}

    }

}
