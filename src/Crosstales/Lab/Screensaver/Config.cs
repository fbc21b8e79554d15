/*
 * Extends the shared configuration so that after the base load, an absent or empty entry set is
 * replaced by a fresh dictionary holding zero play and run times. Later float reads of those two
 * keys then always find a stored value.
 */
using Crosstales.Utilities;
using CodeStage.AntiCheat.ObscuredTypes;
using System.Collections.Generic;
using UnityEngine;

namespace Crosstales.Lab.Screensaver
{
    public sealed class Config : Crosstales.Utilities.Configuration
    {
        #region Constants

        public static readonly ObscuredString KEY_PLAYTIME = "Mars.playtime";
        public static readonly ObscuredString KEY_RUNTIME = "Mars.runtime";
        
        #endregion


        #region Overridden methods

        public override void Load()
        {
            base.Load();

            // A null dictionary is handled here too, so a failed or missing load falls back to
            // defaults rather than leaving Entries unusable.
            if (Entries == null || Entries.Count == 0)
            {
                Debug.LogWarning("Using standard values");

                // The dictionary is created before the SetValue calls, because those calls store
                // into Entries and it may still be null at this point.
                Entries = new Dictionary<string, ObscuredString>();
                SetValue(KEY_PLAYTIME, 0f);
                SetValue(KEY_RUNTIME, 0f);
            }
        }

        #endregion

    }
}
