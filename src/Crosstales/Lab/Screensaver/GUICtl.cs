/*
 * Draws an immediate-mode overlay each GUI event: the game name and version in the top-left corner
 * and, if assigned, the Logo texture at its native size in the bottom-right corner.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
using HTTP;
using Crosstales.Lab.Screensaver;
using Crosstales.Models.V1_0;
using Crosstales.Enums;

namespace Crosstales.Lab.Screensaver
{
    public class GUICtl : MonoBehaviour
    {
        public Texture Logo;

        void OnGUI()
        {
            GUI.Label(new Rect(8, 8, 128, 20), Constants.GAME_NAME);
            GUI.Label(new Rect(8, 28, 128, 20), "Version: " + Constants.GAME_VERSION);

            if(Logo != null) 
            {
                // Keeps an 8-pixel margin from the bottom-right corner. On a 1920x1080 screen a
                // 128x64 logo is drawn at x=1784, y=1008.
                GUI.DrawTexture(new Rect(Screen.width - Logo.width - 8, Screen.height - Logo.height - 8, Logo.width, Logo.height), Logo);
            }
        }
    }
}
