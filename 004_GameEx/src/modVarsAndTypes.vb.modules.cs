/*
 * Exposes a single shared FileSystemScanner, created once by the static field initializer.
 */
using System;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using Object = System.Object;
using Array = System.Array;


internal static class SharedServices
{
    public static FileSystemScanner Services = new FileSystemScanner();
}
