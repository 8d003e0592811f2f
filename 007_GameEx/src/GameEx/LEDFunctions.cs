/*
 * Drives LEDWiz and PACDrive lights from the input maps in Global.InputMaps.InputMap. Each method
 * walks those entries, picks a branch from the Device and Type strings, and turns the 1-based Id
 * and output numbers into 0-based indices into per-device arrays. Those arrays go to Global.LEDWiz
 * and Global.PACDrive for every device index below that controller's NumDevices. The public
 * LightControls(System, GameName) only queues an event; the event overload loads the maps for that
 * system and game, then the private overload lights them from each profile. Most methods catch
 * their own exceptions, so failures stay inside this class.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.Collections;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using System.Security.Cryptography;

#endregion

namespace GameEx
{
    /// <summary>
    /// Holds no fields. Every method works on the shared Global objects, so calls from different
    /// places act on the same controllers and input maps.
    /// </summary>
    class LEDFunctions
    {
        #region Constructors

        /// <summary>
        /// Nothing to set up, because all state used by the methods lives in Global.
        /// </summary>
        public LEDFunctions()
        {
        }
        #endregion

        #region Methods

        /// <summary>
        /// Starts a pulse on the one LED, or RGB group, that the event describes. Returns the
        /// controller's result, or false when the mapping is disabled, the device or type is not
        /// recognised, or parsing throws.
        /// </summary>
        public bool PulseLED(EventNode Event)
        {
            try
            {
                // The event carries a whole input mapping in serialized form. It is rebuilt here
                // with FromString instead of being looked up in Global.InputMaps.
                InputMapNode InputNode = new InputMapNode(null);
                InputNode.FromString(Event.Value);

                // Passed to the controllers as the pulse count, so each call asks for a single
                // pulse.
                int numPulse = 1;

                if (InputNode.Enabled)
                {
                    switch (InputNode.Device)
                    {
                        case "LEDWiz":
                            switch (InputNode.Type)
                            {
                                case "Single":
                                    // Id and Single are 1-based in the mapping. For example, Id 2
                                    // and Single 5 become device index 1 and output 4.
                                    return Global.LEDWiz.SetSingleLEDPulse(Event, InputNode.Id-1, InputNode.Single-1, numPulse);
                                // The three channel outputs are passed together, in red, green,
                                // blue order.
                                case "RGB":
                                    return Global.LEDWiz.SetRGBLEDPulse(Event, InputNode.Id-1, new int[] { InputNode.Red-1, InputNode.Green-1, InputNode.Blue-1 }, numPulse);
                            }
                            // Reached when Type is neither "Single" nor "RGB". Control falls out
                            // of the switch to return false.
                            break;
                        case "PACDrive":
                            // PACDrive has no RGB branch, so only Single is used whatever Type
                            // holds.
                            return Global.PACDrive.SetSingleLEDPulse(Event, InputNode.Id-1, InputNode.Single-1, numPulse);
                    }
                }
                return false;
            }
            catch (Exception e)
            {
                // Write out any error messages to the trace file
                LogFile.WriteEntry("PulseLED", "LEDFunctions", e.Message, e.StackTrace);
                return false;
            }
        }


        /// <summary>
        /// Undoes PulseLED for the LED in the event. It stops pulsing on the controller, then
        /// switches the mapped output or outputs off.
        /// </summary>
        public void StopPulse(EventNode Event)
        {
            try
            {

                InputMapNode InputNode = new InputMapNode(null);
                InputNode.FromString(Event.Value);

                if (InputNode.Enabled)
                {
                    switch (InputNode.Device)
                    {
                        case "LEDWiz":
                            // StopPulse runs before the state write, so the off state is the last
                            // thing sent for this LED.
                            Global.LEDWiz.StopPulse();

                            switch (InputNode.Type)
                            {
                                case "Single":
                                    Global.LEDWiz.SetSingleLEDState(InputNode.Id-1, InputNode.Single-1, false);
                                    break;
                                case "RGB":
                                    // All three RGB channels are set off together, matching the
                                    // channel order PulseLED uses.
                                    Global.LEDWiz.SetRGBLEDState(InputNode.Id-1, new int[] {InputNode.Red-1, InputNode.Green-1, InputNode.Blue-1}, new bool[] {false,false,false});
                                    break;
                            }
                            break;
                        case "PACDrive":
                            Global.PACDrive.StopPulse();
                            // Same order as the LEDWiz branch: stop pulsing first, then force the
                            // single output off.
                            Global.PACDrive.SetSingleLEDState(InputNode.Id-1, InputNode.Single-1, false);
                            break;
                    }

                }
            }
            catch (Exception e)
            {
                // Write out any error messages to the trace file
                LogFile.WriteEntry("StopPulse", "LEDFunctions", e.Message, e.StackTrace);
            }
        }

        /// <summary>
        /// For each enabled profile on a button control that has a label, queues announcements and
        /// a flash. First come two voice samples naming player and button, then the spoken label,
        /// LCD text and LED flash as one grouped queue entry.
        /// </summary>
        public void SpeakNFlash()
        {
            try
            {

                List<InputMapNode> inputs = Global.InputMaps.InputMap;
                for (int i = 0; i < inputs.Count; i++)
                {

                    ProfileNode selection = inputs[i].Profile;
                    if (selection.Enabled)
                    {
                        // A control is handled only if its name contains "BUTTON" and its profile
                        // label is not empty. Other controls produce no events.
                        if (inputs[i].Control.Contains("BUTTON") == true && selection.Label != string.Empty)
                        {
                            // The player number is taken from the second character of the control
                            // name, and the button number from the last. For "P1BUTTON3" that
                            // gives player 1 and button 3. Only one digit is read each time, so
                            // "P1BUTTON10" would give button 0.
                            int player = Convert.StrToInt(inputs[i].Control.Substring(1, 1));
                            int button = Convert.StrToInt(inputs[i].Control.Substring(inputs[i].Control.Length - 1, 1));

                            //Say Player and Button
                            EventNode SoundEventPlayer = new EventNode(
                                EventNode.SystemType.GameEx,
                                "Sample",
                                true,
                                "Speak N Flash",
                                string.Empty,
                                string.Format("Player {0}.wav", player));

                            // The sample file name is built from the button digit, so button 3
                            // plays "Button 3.wav".
                            EventNode SoundEventButton = new EventNode(
                                EventNode.SystemType.GameEx,
                                "Sample",
                                true,
                                "Speak N Flash",
                                string.Empty,
                                string.Format("Button {0}.wav", button));

                            //Queue these events first
                            Global.Events.AddEvent(new QueueNode(SoundEventPlayer, false));
                            // These two sound events are added one at a time before the grouped
                            // entry. That order makes the player and button announcement come
                            // before the action.
                            Global.Events.AddEvent(new QueueNode(SoundEventButton, false));

                            //Say action
                            EventNode SoundEventAction = new EventNode(
                                EventNode.SystemType.GameEx,
                                "Speech",
                                true,
                                "Speak N Flash",
                                string.Empty,
                                selection.Label);

                            //Show LCD Text
                            EventNode LCDTextEvent = new EventNode(
                                EventNode.SystemType.GameEx,
                                "LCD",
                                true,
                                "Speak N Flash",
                                string.Empty,
                                string.Format("Button{0}:{1}", button, selection.Label));

                            //Flash
                            EventNode LEDFlashEvent = new EventNode(
                                EventNode.SystemType.GameEx,
                                "LEDFlash",
                                true,
                                "Speak N Flash",
                                "<All>",
                                inputs[i].ToString());

                            //Now queue these events together
                            Global.Events.AddEvent(new QueueNode(new EventNode[] { SoundEventAction, LCDTextEvent, LEDFlashEvent }, true));
                        }
                    }
                }
            }

            catch (Exception e)
            {
                // Write out any error messages to the trace file
                LogFile.WriteEntry("SpeakNFlash", "LEDFunctions", e.Message, e.StackTrace);
            }
        }

        /// <summary>
        /// Does no lighting itself. It queues a "LightControls" event whose value is
        /// "System,GameName", which the EventNode overload below later splits apart.
        /// </summary>
        public void LightControls(string System, string GameName)
        {
            EventNode LightControlsEvent = new EventNode(
                 EventNode.SystemType.GameEx,
                 "LightControls",
                 true,
                 "Light Controls",
                 "<All>",
                 string.Format("{0},{1}",System,GameName));

            // Queued as a single event, so the work runs whenever the event queue handles it, not
            // during this call.
            Global.Events.AddEvent(new QueueNode(LightControlsEvent, false));
        }


        /// <summary>
        /// Handles the queued "LightControls" event. It unpacks the system and game names, loads
        /// the input maps for them, and lights the controls.
        /// </summary>
        public void LightControls(EventNode Event)
        {
            try
            {
                string[] tmp = Event.Value.Split(new char[] { ',' });
                // The value must split into exactly two parts. A system or game name that itself
                // contains a comma gives more parts, and the method returns without lighting
                // anything.
                if (tmp.Length != 2)
                    return;

                string System = tmp[0];
                string GameName = tmp[1];

                // Runs before the private overload, which reads Global.InputMaps.InputMap, so the
                // maps for this system and game are chosen first.
                Global.Emulators.GetSystemInputMaps(System, GameName);

                LightControls();
            }
            catch (Exception e)
            {
                // Write out any error messages to the trace file
                LogFile.WriteEntry("LightControls", "LEDFunctions", e.Message, e.StackTrace);
            }
        }

        /// <summary>
        /// Lights every enabled mapping and turns every other output off, ignoring profiles. Only
        /// on/off state is sent; intensity is left alone.
        /// </summary>
        public void LightControlsNoProfile()
        {
            try
            {
                List<InputMapNode> Inputs = Global.InputMaps.InputMap;
                // Fresh arrays default to false, so any output with no enabled mapping is switched
                // off when the arrays are sent. The first index is Id - 1 and the second is the
                // output number - 1. An Id above 16 or an output past the row length throws, and
                // the catch logs it.
                bool[][] LEDWizState = new bool[16][];
                bool[][] PacDriveState = new bool[16][];

                for (int i = 0; i < 16; i++)
                {
                    LEDWizState[i] = new bool[32];
                    PacDriveState[i] = new bool[16];
                }

                for (int i = 0; i < Inputs.Count; i++)
                {

                    if (Inputs[i].Enabled == false)
                        continue;

                    switch (Inputs[i].Device)
                    {
                        case "LEDWiz":
                            switch (Inputs[i].Type)
                            {
                                case "Single":
                                    // Disabled entries were skipped above, so Enabled is always
                                    // true here and the output is switched on.
                                    LEDWizState[Inputs[i].Id - 1][Inputs[i].Single - 1] = Inputs[i].Enabled;
                                    break;
                                case "RGB":
                                    LEDWizState[Inputs[i].Id - 1][Inputs[i].Red - 1] = Inputs[i].Enabled;
                                    LEDWizState[Inputs[i].Id - 1][Inputs[i].Green - 1] = Inputs[i].Enabled;
                                    LEDWizState[Inputs[i].Id - 1][Inputs[i].Blue - 1] = Inputs[i].Enabled;
                                    break;
                            }
                            break;

                        case "PACDrive":
                            PacDriveState[Inputs[i].Id - 1][Inputs[i].Single - 1] = Inputs[i].Enabled;
                            break;
                    }
                }

                // Update LEDWiz and PacDrive with new LED state
                for (int i = 0; i < 16; i++)
                {
                    // Both controllers are updated for each index they report, and rows past
                    // NumDevices are never sent.
                    if (i < Global.PACDrive.NumDevices)
                        Global.PACDrive.SetLEDState(i, PacDriveState[i]);

                    if (i < Global.LEDWiz.NumDevices)
                        Global.LEDWiz.SetLEDState(i, LEDWizState[i]);
                }

            }
            catch (Exception e)
            {
                // Write out any error messages to the trace file
                LogFile.WriteEntry("LightControlsNoProfile", "LEDFunctions", e.Message, e.StackTrace);
            }

        }

        /// <summary>
        /// Lights controls from each mapping's profile, setting both on/off state and LEDWiz
        /// intensity. Outputs not covered by an active profile are sent as off with intensity zero.
        /// </summary>
        private void LightControls()
        {
            try
            {
                List<InputMapNode> Inputs = Global.InputMaps.InputMap;
                bool[][] LEDWizState = new bool[16][];
                byte[][] LEDWizIntensity = new byte[16][];
                bool[][] PacDriveState = new bool[16][];

                for (int i = 0; i < 16; i++)
                {
                    LEDWizState[i] = new bool[32];
                    LEDWizIntensity[i] = new byte[32];
                    PacDriveState[i] = new bool[16];
                }

                for (int i = 0; i < Inputs.Count; i++)
                {

                    // Get the profile for the device
                    ProfileNode Profile = Inputs[i].Profile;

                    // Non-short-circuit & on two negations: an entry is skipped only when its
                    // profile is neither Enabled nor AlwaysActive.
                    if (!Profile.Enabled & !Profile.AlwaysActive)
                        continue;


                    switch (Inputs[i].Device)
                    {
                        case "LEDWiz":
                            switch (Inputs[i].Type)
                            {
                                case "Single":
                                    // AlwaysActive forces the LED on. Otherwise the profile's
                                    // State decides, so an enabled profile with State false is
                                    // sent as off.
                                    LEDWizState[Inputs[i].Id - 1][Inputs[i].Single - 1] = Profile.AlwaysActive | Profile.State;
                                    LEDWizIntensity[Inputs[i].Id - 1][Inputs[i].Single - 1] = Profile.Single;
                                    break;
                                case "RGB":
                                    LEDWizState[Inputs[i].Id - 1][Inputs[i].Red - 1] = Profile.AlwaysActive | Profile.State;
                                    // Each RGB channel gets its own intensity from the profile's
                                    // Red, Green and Blue values, at the output number for that
                                    // channel.
                                    LEDWizIntensity[Inputs[i].Id - 1][Inputs[i].Red - 1] = Profile.Red;
                                    LEDWizState[Inputs[i].Id - 1][Inputs[i].Green - 1] = Profile.AlwaysActive | Profile.State;
                                    LEDWizIntensity[Inputs[i].Id - 1][Inputs[i].Green - 1] = Profile.Green;
                                    LEDWizState[Inputs[i].Id - 1][Inputs[i].Blue - 1] = Profile.AlwaysActive | Profile.State;
                                    LEDWizIntensity[Inputs[i].Id - 1][Inputs[i].Blue - 1] = Profile.Blue;
                                    break;
                            }
                            break;
                        case "PACDrive":
                            // PACDrive gets only on/off state here; no intensity is stored for it.
                            PacDriveState[Inputs[i].Id - 1][Inputs[i].Single - 1] = Profile.AlwaysActive | Profile.State;
                            break;
                    }
                }

                // Update LEDWiz and PacDrive with new LED state
                for (int i = 0; i < 16; i++)
                {

                    if (i < Global.PACDrive.NumDevices)
                        Global.PACDrive.SetLEDState(i, PacDriveState[i]);

                    if (i < Global.LEDWiz.NumDevices)
                    {
                        // Intensity is sent before state for each LEDWiz device, so the levels are
                        // in place before the outputs switch on.
                        Global.LEDWiz.SetLEDIntensity(i, LEDWizIntensity[i]);
                        Global.LEDWiz.SetLEDState(i, LEDWizState[i]);
                    }
                }

            }
            catch (Exception e)
            {
                // Write out any error messages to the trace file
                LogFile.WriteEntry("LightControls", "LEDFunctions", e.Message, e.StackTrace);
            }

        }

        /// <summary>
        /// Switches every enabled mapping for the named control on or off, leaving all other
        /// outputs as they are.
        /// </summary>
        public void LightSingleControlState(string Control, bool state)
        {
            try
            {
                // Starts from the arrays the controllers' State properties return, not fresh ones.
                // Outputs for other controls keep whatever values those arrays hold when they are
                // sent back.
                bool[][] LEDWizState = Global.LEDWiz.State;
                bool[][] PacDriveState = Global.PACDrive.State;
                List<InputMapNode> Inputs = Global.InputMaps.InputMap;

                for (int i = 0; i < Inputs.Count; i++)
                {

                    // The name must match exactly. Several mappings can share one control name,
                    // and each matching one is updated.
                    if (Inputs[i].Enabled == true && Inputs[i].Control == Control)
                    {
                        switch (Inputs[i].Device)
                        {
                            case "LEDWiz":
                                switch (Inputs[i].Type)
                                {
                                    case "Single":
                                        LEDWizState[Inputs[i].Id - 1][Inputs[i].Single - 1] = state;
                                        break;
                                    case "RGB":
                                        LEDWizState[Inputs[i].Id - 1][Inputs[i].Red - 1] = state;
                                        LEDWizState[Inputs[i].Id - 1][Inputs[i].Green - 1] = state;
                                        LEDWizState[Inputs[i].Id - 1][Inputs[i].Blue - 1] = state;
                                        break;
                                }
                                break;
                            case "PACDrive":
                                PacDriveState[Inputs[i].Id - 1][Inputs[i].Single - 1] = state;
                                break;
                        }
                    }
                }
                // Every device row is written back, not only the rows that changed.
                for (int i = 0; i < 16; i++)
                {
                    if (i < Global.PACDrive.NumDevices)
                        Global.PACDrive.SetLEDState(i, PacDriveState[i]);

                    if (i < Global.LEDWiz.NumDevices)
                        Global.LEDWiz.SetLEDState(i, LEDWizState[i]);
                }
            }
            catch (Exception e)
            {
                // Write out any error messages to the trace file
                LogFile.WriteEntry("LightSingleControlState", "LEDFunctions", e.Message, e.StackTrace);
            }

        }

        /// <summary>
        /// Sets LEDWiz intensity for the named control: single for a one-output LED, or red, green
        /// and blue for an RGB LED. Other outputs keep the values in the arrays
        /// Global.LEDWiz.Intensity returns.
        /// </summary>
        public void LightSingleControlIntensity(string Control, byte single, byte red, byte green, byte blue)
        {
            try
            {

                // Edited in the same way as State in LightSingleControlState, so unmatched outputs
                // are sent back unchanged.
                byte[][] LEDWizIntensity = Global.LEDWiz.Intensity;
                List<InputMapNode> Inputs = Global.InputMaps.InputMap;
                for (int i = 0; i < Inputs.Count; i++)
                {

                    if (Inputs[i].Enabled == false || Inputs[i].Control != Control)
                        continue;

                    switch (Inputs[i].Device)
                    {
                        case "LEDWiz":
                            switch (Inputs[i].Type)
                            {
                                case "Single":
                                    LEDWizIntensity[Inputs[i].Id - 1][Inputs[i].Single - 1] = single;
                                    break;
                                case "RGB":
                                    LEDWizIntensity[Inputs[i].Id - 1][Inputs[i].Red - 1] = red;
                                    LEDWizIntensity[Inputs[i].Id - 1][Inputs[i].Green - 1] = green;
                                    LEDWizIntensity[Inputs[i].Id - 1][Inputs[i].Blue - 1] = blue;
                                    break;
                            }
                            break;

                        case "PACDrive":
                            // PACDrive mappings are matched but left untouched, because only
                            // LEDWiz intensity is written here.
                            break;
                    }
                }

                for (int i = 0; i < 16; i++)
                {
                    // Only intensity is sent; on/off state is not changed by this method.
                    if (i < Global.LEDWiz.NumDevices)
                        Global.LEDWiz.SetLEDIntensity(i, LEDWizIntensity[i]);
                }
            }
            catch (Exception e)
            {
                // Logged under this method's name, unlike the two methods below, which discard
                // their errors.
                LogFile.WriteEntry("LightSingleControlIntensity", "LEDFunctions", e.Message, e.StackTrace);
            }
        }

        /// <summary>
        /// Maps a row of colours onto LED levels. PlasmaColor is indexed by output number - 1, so
        /// it needs an entry for the highest output any enabled mapping uses.
        /// </summary>
        public void SetLEDIntensityPlasma(Color[] PlasmaColor)
        {
            try
            {
                // Fresh arrays, so outputs with no enabled mapping get intensity 0 or are switched
                // off.
                byte[][] LEDWizArray = new byte[16][];
                bool[][] PacDriveArray = new bool[16][];

                for (int i = 0; i < 16; i++)
                {
                    LEDWizArray[i] = new byte[32];
                    PacDriveArray[i] = new bool[16];
                }

                List<InputMapNode> inputs = Global.InputMaps.InputMap;

                //Assign intensity value to each LED
                for (int i = 0; i < inputs.Count; i++)
                {
                    if (inputs[i].Enabled == false)
                        continue;

                    switch (inputs[i].Device)
                    {
                        case "LEDWiz":
                            switch (inputs[i].Type)
                            {
                                case "Single":
                                    // Sums the three channels, divides by 768 and scales by 49,
                                    // truncating when cast to byte. For R=G=B=128, 384 / 768 * 49
                                    // = 24.5 gives 24; pure white, 765, gives 48.8, so 48.
                                    LEDWizArray[inputs[i].Id-1][inputs[i].Single-1] = (byte)(((float)PlasmaColor[inputs[i].Single - 1].R + (float)PlasmaColor[inputs[i].Single - 1].G + (float)PlasmaColor[inputs[i].Single - 1].B) / 768 * 49);
                                    break;
                                case "RGB":
                                    // All three channels read the colour at index Red - 1, so one
                                    // colour entry sets the whole RGB LED. Each channel is scaled
                                    // by /255*49, so 255 gives 49 and 128 gives 24.59, so 24.
                                    LEDWizArray[inputs[i].Id - 1][inputs[i].Red-1] =  (byte)(((float)PlasmaColor[inputs[i].Red - 1].R / 255) * 49);
                                    LEDWizArray[inputs[i].Id - 1][inputs[i].Green-1] = (byte)(((float)PlasmaColor[inputs[i].Red - 1].G / 255) * 49);
                                    LEDWizArray[inputs[i].Id - 1][inputs[i].Blue-1] = (byte)(((float)PlasmaColor[inputs[i].Red - 1].B / 255) * 49);
                                    break;

                            }
                            break;
                        case "PACDrive":
                            // Same channel sum over 768 as the Single case but not scaled, so
                            // value runs from 0 to just under 1.
                            float value = (((float)PlasmaColor[inputs[i].Single - 1].R + (float)PlasmaColor[inputs[i].Single - 1].G + (float)PlasmaColor[inputs[i].Single - 1].B) / 768 * 1);

                            //Only turn ON above 50%
                            if (value >= 0.5f)
                                PacDriveArray[inputs[i].Id - 1][inputs[i].Single - 1] = true;
                            else
                                PacDriveArray[inputs[i].Id - 1][inputs[i].Single - 1] = false;


                            break;
                    }
                    
                }

                //Apply to LED controllers
                for (int i = 0; i < 16; i++)
                {

                    // LEDWiz gets intensity only and PACDrive gets state only, since PACDrive
                    // values here are on/off.
                    if (i < Global.LEDWiz.NumDevices)
                        Global.LEDWiz.SetLEDIntensity(i, LEDWizArray[i]);

                    if (i < Global.PACDrive.NumDevices)
                        Global.PACDrive.SetLEDState(i, PacDriveArray[i]);

                }
            }
            catch(Exception)
            {
            }
        }

        /// <summary>
        /// Maps an audio level onto the LEDs. AudioLevel drives single LEDWiz outputs and PACDrive,
        /// and RGBAudioLevel drives RGB LEDWiz groups.
        /// </summary>
        public void SetLEDIntensityAudio(int AudioLevel, Color RGBAudioLevel)
        {
            try
            {
                // As in the plasma method, outputs with no enabled mapping get intensity 0 or are
                // switched off.
                byte[][] LEDWizArray = new byte[16][];
                bool[][] PacDriveArray = new bool[16][];

                for (int i = 0; i < 16; i++)
                {
                    LEDWizArray[i] = new byte[32];
                    PacDriveArray[i] = new bool[16];
                }

                List<InputMapNode> inputs = Global.InputMaps.InputMap;

                //Assign intensity value to each LED
                for (int i = 0; i < inputs.Count; i++)
                {
                    if (inputs[i].Enabled == false)
                        continue;

                    switch (inputs[i].Device)
                    {
                        case "LEDWiz":
                            switch (inputs[i].Type)
                            {
                                case "Single":
                                    // AudioLevel is read as a 0–100 scale. For 50, 50 / 100 * 49 =
                                    // 24.5, truncated to 24; 100 gives 49.
                                    LEDWizArray[inputs[i].Id - 1][inputs[i].Single - 1] = (byte)(((float)AudioLevel / 100) * 49);
                                    break;
                                case "RGB":
                                    // Each RGB channel is scaled on its own by /255*49, so
                                    // RGBAudioLevel (255, 128, 0) gives 49, 24 and 0.
                                    LEDWizArray[inputs[i].Id - 1][inputs[i].Red - 1] = (byte)(((float)RGBAudioLevel.R / 255) * 49);
                                    LEDWizArray[inputs[i].Id - 1][inputs[i].Green - 1] = (byte)((((float)RGBAudioLevel.G) / 255) * 49);
                                    LEDWizArray[inputs[i].Id - 1][inputs[i].Blue - 1] = (byte)((((float)RGBAudioLevel.B) / 255) * 49);
                                    break;

                            }
                            break;
                        case "PACDrive":
                            // The * 1 leaves AudioLevel / 100 as it is, so the 0.5 threshold below
                            // means the output is on when AudioLevel is 50 or more.
                            float value = (((float)AudioLevel / 100) * 1);

                            //Only turn ON above 50%
                            if (value >= 0.5f)
                                PacDriveArray[inputs[i].Id - 1][inputs[i].Single - 1] = true;
                            else
                                PacDriveArray[inputs[i].Id - 1][inputs[i].Single - 1] = false;


                            break;
                    }

                }

                for (int i = 0; i < 16; i++)
                {

                    // LEDWiz gets intensity and PACDrive gets state for each reported device, as
                    // in SetLEDIntensityPlasma.
                    if (i < Global.LEDWiz.NumDevices)
                        Global.LEDWiz.SetLEDIntensity(i, LEDWizArray[i]);

                    if (i < Global.PACDrive.NumDevices)
                        Global.PACDrive.SetLEDState(i, PacDriveArray[i]);

                }
            }
            catch (Exception)
            {
            }
        }


        #endregion
    }
}
