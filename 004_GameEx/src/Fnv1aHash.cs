/*
 * Computes a 32-bit FNV-1a hash over the string's UTF-16 chars, and a null string returns the
 * starting offset value unchanged.
 */
#nullable disable
internal sealed class Fnv1aHash
{
  internal static uint ComputeHash(string value)
  {
    uint num = 2166136261;
    if (value != null)
    {
      for (int index = 0; index < value.Length; ++index)
      {
        char ch = value[index];
        num = (ch ^ num) * 16777619u;
      }
    }
    return num;
  }
}
