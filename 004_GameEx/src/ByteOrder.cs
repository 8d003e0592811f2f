/*
 * Swaps the byte order of integers by converting them to bytes with BitConverter, reversing the
 * array in place and converting back; it also compares byte arrays element by element.
 */
using System;

#nullable disable
internal sealed class ByteOrder
{
  internal static byte[] ReverseBytes(byte[] bytes)
  {
    if (bytes.Length % 2 != 0)
      throw new Exception("byte array length must multiply of 2");
    // Reverses in place, so the caller's array is changed and returned rather than copied.
    Array.Reverse((Array) bytes);
    return bytes;
  }

  internal static int SwapInt32(int value)
  {
    return BitConverter.ToInt32(ByteOrder.ReverseBytes(BitConverter.GetBytes(value)), 0);
  }

  internal static uint SwapUInt32(uint value)
  {
    return BitConverter.ToUInt32(ByteOrder.ReverseBytes(BitConverter.GetBytes(value)), 0);
  }

  internal static ushort SwapUInt16(ushort value)
  {
    // For example, 0x1234 becomes 0x3412.
    return BitConverter.ToUInt16(ByteOrder.ReverseBytes(BitConverter.GetBytes(value)), 0);
  }

  public static bool BytesEqual(byte[] first, byte[] second)
  {
    if (first.Length != second.Length)
      return false;
    for (int index = first.Length - 1; index >= 0; --index)
    {
      if ((int) first[index] != (int) second[index])
        return false;
    }
    return true;
  }
}
