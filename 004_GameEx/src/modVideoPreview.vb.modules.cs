/*
 * Static display defaults: a header flag on, a playing flag off, and an empty last message.
 */
using System;
using System.Windows.Forms;
using LibVLCSharp;
using LibVLCSharp.Shared;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using Object = System.Object;


internal static class Defaults
{
    public static bool ShowHeader = true;
    public static bool IsPlaying = false;
    public static string LastMessage = "";
}
