/*
 * Brings the plug-in up and down. Initialize derives every path from the plug-in folder and
 * creates the device objects so ConfigIO.ReadConfig can fill them. It then copies the loaded
 * settings into those objects and builds the data, LED, input and event layers, logging and
 * returning false if any step throws. Shutdown stops animations, pulsing and timers before turning
 * the lights off and closing devices, then releases MAME and input. It logs a failure instead of
 * rethrowing it.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace GameEx
{
    /// <summary>
    /// The plug-in's start and stop: sets the paths, creates every subsystem in the order their
    /// constructors need (Events last, as it subscribes to the others) and shuts them down.
    /// In host mode owner is null; the configuration dialog passes itself.
    /// </summary>
    class ProgramManager
    {
        public bool Initialize(Form owner, string pluginDir)
        {
            try
            {
                // Paths: the plug-in folder sits in the front-end's folder
                Settings.Folders.Plugin = pluginDir;
                // The parent of the plug-in folder is taken as the front end's folder, e.g.
                // C:\Front\Plugin gives C:\Front. CONFIG and DATA are resolved under that.
                Settings.Folders.App = Settings.GameEx.Folders.GameEx = Path.GetDirectoryName(pluginDir);
                Settings.GameEx.Folders.Config = Path.Combine(Settings.GameEx.Folders.GameEx, "CONFIG");
                Settings.GameEx.Folders.Data = Path.Combine(Settings.GameEx.Folders.GameEx, "DATA");
                Settings.GameEx.Files.Config = Path.Combine(Settings.GameEx.Folders.Config, "GameEx.ini");
                Settings.GameEx.Files.Database = Path.Combine(Settings.GameEx.Folders.Data, "data.db3");
                Settings.Files.Ini = Path.Combine(pluginDir, "LcdLedPlugin.ini");
                // Set early, so failures in the rest of Initialize reach the log. LogFile drops
                // entries while this path is null.
                Settings.Files.LogFile = Path.Combine(pluginDir, "LcdLedPlugin.log");
                Settings.Files.LEDInputMap = Path.Combine(pluginDir, "LEDInputMap.ini");
                Settings.Files.AnimEditor = Path.Combine(pluginDir, "AnimEditor.ini");
                Settings.Files.GameExEvents = Path.Combine(pluginDir, "GameExEvents.ini");
                Settings.Files.MameEvents = Path.Combine(pluginDir, "MameEvents.ini");
                Settings.Folders.LWAX = Path.Combine(pluginDir, "LWAX");
                Settings.Folders.Profiles = Path.Combine(pluginDir, "Profiles");
                Settings.Folders.Events = Path.Combine(pluginDir, "Events");
                Settings.Folders.Samples = Path.Combine(pluginDir, "Samples");
                Settings.Folders.RandomSamples = Path.Combine(pluginDir, "RandomSamples");
                Settings.Folders.InputCodes = Path.Combine(pluginDir, "InputCodes");
                Settings.Files.ControlsDat = Path.Combine(pluginDir, "controls.dat");
                Settings.Files.ColorsIni = Path.Combine(pluginDir, "colors.ini");
                // These paths are built from Settings.Folders.InputCodes, so they must come after
                // the line that sets it.
                Settings.Files.InputCodes.MameDefault = Path.Combine(Settings.Folders.InputCodes, "codes.mame.ini");
                Settings.Files.InputCodes.KeyCodes = Path.Combine(Settings.Folders.InputCodes, "codes.key.ini");
                Settings.Files.InputCodes.JoyCodes = Path.Combine(Settings.Folders.InputCodes, "codes.joy.ini");
                Settings.Files.InputCodes.MouseCodes = Path.Combine(Settings.Folders.InputCodes, "codes.mouse.ini");

                // What ConfigIO.ReadConfig fills
                Global.RandomSpeech = new RandomEvent();
                Global.RandomSample = new RandomEvent();
                Global.RandomLCD = new RandomEvent();
                Global.BetaBrite = new BetaBrite();
                Global.BPP440 = new BPP440();
                Global.CrystalFontz631 = new CrystalFontz631();
                Global.CrystalFontz632 = new CrystalFontz632();
                Global.PJRC = new PJRC();
                Global.ProLite = new ProLite();
                Global.LEDWiz = new LEDWiz();
                Global.PACDrive = new PACDrive();
                // Must run after the objects above exist and before any Settings value is read
                // below.
                ConfigIO.ReadConfig();
                LogFile.WriteEntry("Plugin started, front-end version " + Global.GameExInfo.GameExVersion);

                // The settings go into the devices
                Global.LEDWiz.Enabled = Settings.LEDWiz.Enabled;
                Global.LEDWiz.PulseSpeed = Settings.LEDWiz.PulseSpeed;
                Global.PACDrive.Enabled = Settings.PACDrive.Enabled;
                Global.Speech = new Speech(Settings.Speech.Voice, Settings.Speech.Rate, Settings.Speech.Volume);
                // Speech stays enabled only if the Speech object reports itself enabled after
                // construction and the setting also allows it.
                Global.Speech.Enabled = Global.Speech.Enabled && Settings.Speech.Enabled;
                Global.Sample = new Sample();
                Global.Sample.Enabled = Settings.Sample.Enabled;

                // Profiles, input maps, emulator lists
                Global.Profiles = new Profiles();
                Global.InputCodes = new InputCodes();
                Global.InputMaps = new InputMaps();
                Global.Favorites = new Favorites();
                Global.Daphne = new Daphne();
                // The constructor runs MAME -listxml and reads all of its output, so Initialize
                // waits until MAME finishes.
                Global.MameXml = new MameXml();
                Global.GameExFunctions = new GameExFunctions();
                Global.LayoutXml = new LayoutXml();
                Global.Emulators = new Emulators();

                // LED layer
                Global.LEDFunctions = new LEDFunctions();
                Global.LWAXXml = new LWAXXml();
                Global.LEDAnim = new LEDAnim();
                Global.LEDAttract = new LEDAttract();

                // Inputs and outputs
                Global.InputManager = new InputManager();
                // Without an owner form, no DirectInput object is created.
                if (owner != null)
                    Global.DirectInput = new DirectInput(owner);
                Global.MameInterop = new MameInterop();
                Global.MameInterop.Initialize(1, "LCD/LED Plugin");
                Global.MameEvents = new MameEvents();
                Global.LCDFunctions = new LCDFunctions();
                // Only enabled displays are initialized. The others remain unopened objects, which
                // the Enabled checks in LCDFunctions skip.
                foreach (LCD lcd in new LCD[] { Global.BetaBrite, Global.BPP440, Global.CrystalFontz631, Global.CrystalFontz632, Global.PJRC, Global.ProLite })
                    if (lcd.Enabled)
                        lcd.Initialize();

                Global.Events = new Events();
                return true;
            }
            catch (Exception ex)
            {
                // Objects created before the failure stay in Global. Shutdown checks each one for
                // null, so it can still release them.
                LogFile.WriteEntry("Initialize", "ProgramManager", ex.Message, ex.StackTrace);
                return false;
            }
        }

        public void Shutdown()
        {
            try
            {
                // Events goes first so it stops reacting to the other subsystems before they are
                // torn down.
                if (Global.Events != null) Global.Events.Dispose();
                if (Global.LEDAttract != null && Settings.AttractMode.Running) Global.LEDAttract.StopAttractRandom();
                // The animation is stopped before the lights are switched off, so a running frame
                // cannot turn them back on.
                if (Global.LEDAnim != null) Global.LEDAnim.StopLWAX();
                foreach (RandomEvent random in new RandomEvent[] { Global.RandomSpeech, Global.RandomSample, Global.RandomLCD })
                    if (random != null) random.Stop();
                // Pulsing is stopped before all outputs are cleared, for the same reason.
                if (Global.LEDWiz != null) { Global.LEDWiz.StopPulse(); Global.LEDWiz.SetLEDStateAll(false); }
                if (Global.PACDrive != null) { Global.PACDrive.StopPulse(); Global.PACDrive.SetLEDStateAll(false); }
                // Close is called on every display that was constructed, whether or not it was
                // enabled.
                foreach (LCD lcd in new LCD[] { Global.BetaBrite, Global.BPP440, Global.CrystalFontz631, Global.CrystalFontz632, Global.PJRC, Global.ProLite })
                    if (lcd != null) lcd.Close();
                if (Global.MameEvents != null) Global.MameEvents.Dispose();
                if (Global.MameInterop != null) Global.MameInterop.Dispose();
                // Set to null so a later start without an owner form does not keep a disposed
                // object.
                if (Global.DirectInput != null) { Global.DirectInput.Dispose(); Global.DirectInput = null; }
                if (Global.InputManager != null) Global.InputManager.Dispose();
                LogFile.WriteEntry("Plugin stopped");
            }
            catch (Exception ex)
            {
                // A throw here skips the remaining steps. The error is only logged.
                LogFile.WriteEntry("Shutdown", "ProgramManager", ex.Message, ex.StackTrace);
            }
        }
    }
}
