/*
 * Declares the plugin's fixed identity constants, an enum for its kind, and a struct that carries
 * the host application's version string.
 */
using System;
using System.ComponentModel;

namespace GameEx
{
    public enum Plugin_Type
    {
        Emulator,
        Stand_Alone
    }

    public struct GameExInfo
    {
        public string GameExVersion;
    }

    public struct PluginInfo
    {
        public const string Name = "LCD/LED Plugin";
        public const string Version = "2.87";
        public const string Author = "Alex Sample";
        public const string Description = "LEDWiz, PACDrive, BetaBrite, BPP-440, CrystalFontz, PJRC, ProLite";
        /// <summary>
        /// A const, so the plugin kind is fixed at compile time; Emulator is picked here.
        /// </summary>
        public const Plugin_Type PluginType = GameEx.Plugin_Type.Emulator; //Emulator, Stand_Alone
        public const string PluginVersion = "1.30";
    }

}
