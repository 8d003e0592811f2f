/*
 * Shared static rendering state: a canvas bitmap and its Graphics, the active and previous
 * GraphicsContext, a theme image, an overlay and status flags. Wheel is the only object created up
 * front; every other reference starts null.
 */
using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using LibVLCSharp.Shared;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using Object = System.Object;
using Array = System.Array;
using GameEx;


internal static class RenderState
{
    public static Bitmap Canvas = default;
    public static Graphics Painter = default;
    public static GraphicsContext ActiveView = default;
    public static WheelList Wheel = new WheelList();
    public static WeatherOverlay Overlay = default;
    public static bool IsHovering = false;
    public static bool IsActive = false;
    public static bool IsReady = false;

    
    public static bool IsLoading = false;
    public static bool IsClosing = false;

    public static GraphicsContext PreviousView = default;

    
    public static ImageView Theme = default;
}
