/*
 * Shares one static array of key/value string pairs, initially one entry with null strings, plus a
 * flag.
 */
using System.Management;
using Microsoft.Win32;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

internal sealed class ItemList
{
    public static bool HasItems;
    public static ListEntry[] Items = new ListEntry[1];

    public struct ListEntry
    {
        public string ItemKey;
        public string ItemValue;
    }
}
