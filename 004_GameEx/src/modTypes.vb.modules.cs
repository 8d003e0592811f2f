/*
 * Holds one shared inireadernet instance and an array of section names, both null until other code
 * assigns them.
 */
using System;
using System.Windows.Forms;
using LibVLCSharp.Shared;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using Object = System.Object;
using Array = System.Array;
using GameEx;


internal static class IniCache
{
    public static inireadernet IniReader = default;
    public static string[] Sections = default;
}
