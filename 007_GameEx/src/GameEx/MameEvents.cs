/*
 * Relays MAME notifications from the shared Global.MameInterop into the plugin's event and LED
 * systems. The constructor subscribes five handlers and Dispose removes the same five. Dispose
 * therefore needs to run before an instance is dropped, or the interop object keeps it reachable
 * and its handlers keep firing. The output, pause and unpause handlers return at once while
 * Settings.AttractMode.Running is set. The start and stop handlers do nothing.
 */
using System;
using GameEx;

namespace GameEx
{
    class MameEvents : IDisposable
    {
        public MameEvents()
        {
            // Attach Events
            Global.MameInterop.OnMameStart += new MameInterop.MameStartHandler(MameInterop_OnMameStart);
            Global.MameInterop.OnMameStop += new MameInterop.MameStopHandler(MameInterop_OnMameStop);
            Global.MameInterop.OnMamePaused += new MameInterop.MamePausedHandler(MameInterop_OnMamePaused);
            Global.MameInterop.OnMameUnPaused += new MameInterop.MameUnPausedHandler(MameInterop_OnMameUnPaused);
            Global.MameInterop.OnMameOutput += new MameInterop.MameOutputHandler(MameInterop_OnMameOutput);
        }

        private void MameInterop_OnMameStart(string ROMName)
        {
        }

        private void MameInterop_OnMameStop()
        {
        }

        private void MameInterop_OnMameOutput(string name, int state)
        {
            // Do Nothing If Attract Mode Is On
            if (Settings.AttractMode.Running)
                return;

            // Passes the output name and state through unchanged as a Mame-type event.
            Global.Events.PlayEvent(EventNode.SystemType.Mame, name, state);
        }

        private void MameInterop_OnMamePaused()
        {
            // Do Nothing If Attract Mode Is On
            if (Settings.AttractMode.Running)
                return;

            // Flash LEDs
            Global.LEDFunctions.LightControls(Global.GameInfo.EmulatorName, (Global.GameInfo.EmulatorName == "MAME") ? Global.GameInfo.ROMName : Global.GameInfo.GameName );
            // Controls are relit first, keyed by ROM name when the emulator is "MAME" and by game
            // name otherwise, then flashed.
            Global.LEDFunctions.SpeakNFlash();
        }

        private void MameInterop_OnMameUnPaused()
        {
            // Do Nothing If Attract Mode Is On
            if (Settings.AttractMode.Running)
                return;
            
            // Flash LEDs
            Global.Events.StopEvents();
            // Running events are stopped before the controls are relit with the same key that
            // pause used.
            Global.LEDFunctions.LightControls(Global.GameInfo.EmulatorName, (Global.GameInfo.EmulatorName == "MAME") ? Global.GameInfo.ROMName : Global.GameInfo.GameName );
        }

        public void Dispose()
        {
            // Detach Events
            Global.MameInterop.OnMameStart -= new MameInterop.MameStartHandler(MameInterop_OnMameStart);
            Global.MameInterop.OnMameStop -= new MameInterop.MameStopHandler(MameInterop_OnMameStop);
            Global.MameInterop.OnMamePaused -= new MameInterop.MamePausedHandler(MameInterop_OnMamePaused);
            Global.MameInterop.OnMameUnPaused -= new MameInterop.MameUnPausedHandler(MameInterop_OnMameUnPaused);
            Global.MameInterop.OnMameOutput -= new MameInterop.MameOutputHandler(MameInterop_OnMameOutput);
        }
    }
}
