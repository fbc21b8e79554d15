using UnityEngine;
using System.Diagnostics.CodeAnalysis;
using Crosstales.Lab.Screensaver;
using Crosstales.Utilities;
using Crosstales.Enums;
using CodeStage.AntiCheat.ObscuredTypes;
using Crosstales.Models;
using System;
using HTTP;
using Crosstales.Models.V1_0;

namespace Crosstales.Lab.Screensaver
{
    public sealed class Context : MonoBehaviour
    {
        #region Properties

        public static Config Config { get; private set; }
        public static Localizer I18n { get; private set; }
        public static GameData Data { get; private set; }
        public static NetworkConfig NetworkConfig { get; private set; }

        #endregion


        #region Variables

        private static bool isInitalized = false;

        #endregion


        #region MonoBehaviour methods

        private void Awake()
        {
            if (Config == null)
            {
                Config = new Config();
                Config.Obfuscated = true;
                Config.Load();
                Config.SetValue("date", DateTime.Now);
            }

            if (I18n == null)
            {
                I18n = new Localizer();
                I18n.Load();
            }

            if (Data == null)
            {
                Data = new GameData();
            }

            if (NetworkConfig == null)
            {
				NetworkConfig = new NetworkConfig();

				if(AppParameters.CurrentReleaseType == AppParameters.ReleaseType.Development) {
					NetworkConfig.Filename = "Environment/dev_connection";
				} else if(AppParameters.CurrentReleaseType == AppParameters.ReleaseType.Test) {
					NetworkConfig.Filename = "Environment/test_connection";
				} else if(AppParameters.CurrentReleaseType == AppParameters.ReleaseType.Alpha) {
					NetworkConfig.Filename = "Environment/alpha_connection";
				} else if(AppParameters.CurrentReleaseType == AppParameters.ReleaseType.Beta) {
					NetworkConfig.Filename = "Environment/beta_connection";
				} else {
					NetworkConfig.Filename = "Environment/prod_connection";
				}

				NetworkConfig.DataSource = DataSource.RESOURCE;
				NetworkConfig.DataFormat = DataFormat.INI;
				NetworkConfig.Obfuscated = true;
				NetworkConfig.Load();
            }

            if (!isInitalized)
            {
                init();
            }
        }

        private void OnApplicationQuit()
        {
#if UNITY_EDITOR
            if (!Application.isPlaying)
                return;
#endif
            if (Data.IsSaveEnabled)
            {
                save();
            }
        }

        #endregion


        #region Private methods

        private void init()
        {
            Application.runInBackground = true;

            Data.Playtime = Config.GetValueAsFloat(Crosstales.Lab.Screensaver.Config.KEY_PLAYTIME);
            Data.Runtime = Config.GetValueAsFloat(Crosstales.Lab.Screensaver.Config.KEY_RUNTIME);

			ExtensionMethods.Shuffle(Data.Scenes);
			
            isInitalized = true;
        }

        private void save()
        {
            Config.SetValue(Crosstales.Lab.Screensaver.Config.KEY_PLAYTIME, Data.Playtime);
            Config.SetValue(Crosstales.Lab.Screensaver.Config.KEY_RUNTIME, Data.Runtime);
            Config.Save();
        }

        #endregion

	}
}
