/*
 * Routes text to the six LCD and sign objects held in Global. A device gets the text only if it is
 * enabled and its configured name matches, or the name is empty or "<All>". It receives either a
 * plain message or the game, joystick and buttons layout.
 */
namespace GameEx
{
    /// <summary>
    /// Sends text to the enabled LCDs and signs: the one named (as the configuration lists them)
    /// or all of them for "&lt;All&gt;" or no name.
    /// </summary>
    class LCDFunctions
    {
        /// <summary>
        /// Matched to Devices() by position: the name at index i is the device at index i there.
        /// Reordering one array without the other sends text to the wrong display.
        /// </summary>
        private static readonly string[] DeviceNames = { "BetaBrite", "BPP-440", "CrystalFontz 631", "CrystalFontz 632/4", "PJRC", "ProLite" };

        private LCD[] Devices()
        {
            return new LCD[] { Global.BetaBrite, Global.BPP440, Global.CrystalFontz631, Global.CrystalFontz632, Global.PJRC, Global.ProLite };
        }

        private bool Selected(string device, int index)
        {
            return string.IsNullOrEmpty(device) || device == "<All>" || device == DeviceNames[index];
        }

        public void SendLCDOutput(string device, string text)
        {
            LCD[] devices = Devices();
            for (int i = 0; i < devices.Length; i++)
            {
                if (!Selected(device, i) || !devices[i].Enabled)
                    continue;
                // The cast binds the call to BPP440's own member at compile time. This only makes
                // a difference if BPP440 hides the LCD method instead of overriding it.
                if (devices[i] is BPP440)
                    ((BPP440)devices[i]).DisplayMessage(text);
                else
                    devices[i].DisplayMessage(text);
            }
        }

        public void SendLCDButtons(EventNode Event, string device, string game, string joy, string[] buttons)
        {
            LCD[] devices = Devices();
            for (int i = 0; i < devices.Length; i++)
            {
                if (!Selected(device, i) || !devices[i].Enabled)
                    continue;
                if (devices[i] is BPP440)
                    ((BPP440)devices[i]).DisplayMessageButtons(game, joy, buttons);
                else
                    devices[i].DisplayMessageButtons(game, joy, buttons);
            }
        }
    }
}
