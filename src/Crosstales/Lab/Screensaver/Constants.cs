/*
 * Holds static, read-only identity values for the screensaver: display name and version, creation
 * and change dates, author, web and contact strings, a unique identifier and a numeric id. GUICtl
 * reads the name and version. The strings and the id use the anti-cheat library's obscured types.
 */
using System;
using CodeStage.AntiCheat.ObscuredTypes;

namespace Crosstales.Lab.Screensaver
{
    public static class Constants
    {
        public static readonly ObscuredString GAME_NAME = "HDR Screensaver";
        public static readonly ObscuredString GAME_VERSION = "0.8.0";
        public static readonly DateTime GAME_CREATED = new DateTime(2014, 9, 17);
        public static readonly DateTime GAME_CHANGED = new DateTime(2014, 9, 18);
        public static readonly ObscuredString GAME_AUTHOR = "crosstales LLC";
        public static readonly ObscuredString GAME_URL = "www.crosstales.example";
        public static readonly ObscuredString GAME_CONTACT = "welcome@evnebex.example";
        public static readonly Guid GAME_UID = new Guid("0add1a5c-fd2b-4541-9825-5071ee93d0ec");
        public static readonly ObscuredInt GAME_ID = 100007;
    }
}
