/*
 * Holds one key's display Name with its VKKey, DIKey and AsciiCode values; the constructor sets
 * those four, and KeyRepeatCount starts at zero.
 */
namespace SetupWizard
{
    public class KeyCodeNode
    {
        public uint VKKey;
        public uint DIKey;
        public uint AsciiCode;
        public int KeyRepeatCount;
        public string Name = string.Empty;

        public KeyCodeNode(string name, uint vkKey, uint dikKey, uint asciiCode)
        {
            Name = name;
            VKKey = vkKey;
            DIKey = dikKey;
            AsciiCode = asciiCode;
        }
    }
}
