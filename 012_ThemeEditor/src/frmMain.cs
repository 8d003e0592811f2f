/*
 * Builds the editor's in-memory set of theme objects from the theme's media folders and layout INI
 * files, and loads and saves the editor's own settings. OpenEmulators and OpenModules walk the
 * global emulator and module lists, adding background and foreground objects for each entry and
 * then handing that entry's INI to OpenLayout. OpenControlPanel adds a fixed set of control panel
 * objects, whose defaults are scaled from an 800x600 layout by GetRatioRect. All of these add to
 * the shared Globals.MyObjects collection. Each loader logs and swallows its own exceptions, so a
 * failure part way through leaves only the objects added before it.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using ThemeEditor;
namespace ThemeEditor
{
	public partial class frmMain : System.Windows.Forms.Form
	{
		/// <summary>
		/// Adds one background and one foreground object per emulator, then loads that emulator's
		/// layout. The value in count is passed to both objects of the same emulator and goes up by
		/// one per emulator, so the first emulator gets 0 and the second gets 1.
		/// </summary>
		private void OpenEmulators()
		{
			int count = 0;
			
			try 
			{
				// The whole loop sits inside one try, so an exception for one emulator also skips
				// every emulator after it in Globals.EmulatorList.
				foreach (string emulator in Globals.EmulatorList) 
				{
					// When the background image exists, the overload with an image path and 0, 0
					// is used. Otherwise a different overload gets the theme's full Width and
					// Height, so an object is added either way.
					if (File.Exists(Path.Combine(Theme.Folders.Media, "Theme_Background_" + emulator + ".png"))) 
					{
						Globals.MyObjects.AddNewObject(new ThemeObject("Emu Background", emulator, emulator, Path.Combine(Theme.Folders.Media, "Theme_Background_" + emulator + ".png"), count, 0, 0, ThemeObjectIniType.Hidden, true, false));
					} 
					else 
					{
						Globals.MyObjects.AddNewObject(new ThemeObject("Emu Background", emulator, Path.Combine(Theme.Folders.Media, "Theme_Background_" + emulator + ".png"), count, Theme.Width, Theme.Height, ThemeObjectIniType.Hidden, true, true, false));
					}
					// The foreground is the same file name with a "_Foreground" suffix, for
					// example "Theme_Background_" + emulator + "_Foreground.png". It follows the
					// same exists/missing split as the background.
					if (File.Exists(Path.Combine(Theme.Folders.Media, "Theme_Background_" + emulator + "_Foreground.png"))) 
					{
						Globals.MyObjects.AddNewObject(new ThemeObject("Emu Foreground", emulator, emulator, Path.Combine(Theme.Folders.Media, "Theme_Background_" + emulator + "_Foreground.png"), count, 0, 0, ThemeObjectIniType.Hidden, true, true));
					} 
					else 
					{
						Globals.MyObjects.AddNewObject(new ThemeObject("Emu Foreground", emulator, Path.Combine(Theme.Folders.Media, "Theme_Background_" + emulator + "_Foreground.png"), count, Theme.Width, Theme.Height, ThemeObjectIniType.Hidden, true, true, true));
					}
					count += 1;
					IniFile ini = new IniFile(Path.Combine(Theme.Folders.Path, emulator + ".ini"));
					// OpenLayout gets the emulator name as category, with
					// ThemeObjectIniType.Emulator. It must run before the next line, because the
					// "Title" lookup there only finds what has been added by then.
					OpenLayout(Path.Combine(Theme.Folders.Path, emulator + ".ini"), emulator, ThemeObjectIniType.Emulator);
					// GetObjectByCategoryName is dereferenced directly. If no "Title" object
					// exists for this emulator, the exception goes to the catch below and ends the
					// loop.
					Globals.MyObjects.GetObjectByCategoryName(emulator, "Title").SetFont(Theme.TitleFont);
				}
			}
			catch (Exception ex) 
			{
				// This follows the Visual Basic runtime pattern: set the project error, log the
				// message and stack trace under this method's name, then clear it. The exception
				// is not rethrown, so the caller gets no sign of failure.
				ProjectData.SetProjectError(ex);
				Exception err = ex;
				LogFile.WriteEntry("OpenEmulators", "frmMain", err.Message, err.StackTrace);
				ProjectData.ClearProjectError();
			}
		}
		
		/// <summary>
		/// Does the module version of OpenEmulators. Here the image file names come from the
		/// parallel arrays Globals.ModuleBackgrounds and Globals.ModuleForegrounds instead of being
		/// built from the module name.
		/// </summary>
		private void OpenModules()
		{
			// y indexes the background and foreground arrays, and x is the value passed into the
			// objects. Both start at 0 and go up once per module.
			int y = 0;
			int x = 0;
			// bgcount starts at -1 and is raised at the top of each pass. It therefore equals y
			// for every module and picks the same background entry for the INI name.
			int bgcount = -1;
			
			try 
			{
				// Both image arrays need at least as many entries as Globals.ModuleList. A shorter
				// array throws IndexOutOfRangeException, which is caught below and stops the
				// remaining modules.
				foreach (string emuModule in Globals.ModuleList) 
				{
					bgcount += 1;
					// The existing-file and missing-file cases use the same two constructor
					// overloads as the emulator backgrounds.
					if (File.Exists(Path.Combine(Theme.Folders.Media, Globals.ModuleBackgrounds[y]))) 
					{
						Globals.MyObjects.AddNewObject(new ThemeObject("Mod Background", emuModule, emuModule, Path.Combine(Theme.Folders.Media, Globals.ModuleBackgrounds[y]), x, 0, 0, ThemeObjectIniType.Hidden, true, false));
					} 
					else 
					{
						Globals.MyObjects.AddNewObject(new ThemeObject("Mod Background", emuModule, Path.Combine(Theme.Folders.Media, Globals.ModuleBackgrounds[y]), x, Theme.Width, Theme.Height, ThemeObjectIniType.Hidden, true, true, false));
					}
					if (File.Exists(Path.Combine(Theme.Folders.Media, Globals.ModuleForegrounds[y]))) 
					{
						Globals.MyObjects.AddNewObject(new ThemeObject("Mod Foreground", emuModule, emuModule, Path.Combine(Theme.Folders.Media, Globals.ModuleForegrounds[y]), x, 0, 0, ThemeObjectIniType.Hidden, true, true));
					} 
					else 
					{
						Globals.MyObjects.AddNewObject(new ThemeObject("Mod Foreground", emuModule, Path.Combine(Theme.Folders.Media, Globals.ModuleForegrounds[y]), x, Theme.Width, Theme.Height, ThemeObjectIniType.Hidden, true, true, true));
					}
					x += 1;
					// The INI name is derived from the background file name. It is lowercased,
					// every "bak" is replaced with "_module", ".png" is removed, and ".ini" is
					// appended. For example, "SnesBak.png" becomes "snesbak.png", then
					// "snes_module.png", then "snes_module.ini". Lowercasing first lets "Bak" in
					// any case match the case-sensitive binary replace.
					IniFile ini = new IniFile(Path.Combine(Theme.Folders.Path, Strings.Replace(Strings.Replace(Strings.LCase(Globals.ModuleBackgrounds[bgcount]), "bak", "_module", 1, -1, Microsoft.VisualBasic.CompareMethod.Binary), ".png", "", 1, -1, Microsoft.VisualBasic.CompareMethod.Binary) + ".ini"));
					// The same derived path is built again for OpenLayout, so both expressions
					// must be changed together.
					OpenLayout(Path.Combine(Theme.Folders.Path, Strings.Replace(Strings.Replace(Strings.LCase(Globals.ModuleBackgrounds[bgcount]), "bak", "_module", 1, -1, Microsoft.VisualBasic.CompareMethod.Binary), ".png", "", 1, -1, Microsoft.VisualBasic.CompareMethod.Binary) + ".ini"), emuModule, ThemeObjectIniType.Modules);
					// The "Title" font is applied only after OpenLayout. A missing "Title" object
					// throws here and ends the loop.
					Globals.MyObjects.GetObjectByCategoryName(emuModule, "Title").SetFont(Theme.TitleFont);
					y += 1;
				}
			}
			catch (Exception ex) 
			{
				ProjectData.SetProjectError(ex);
				Exception err = ex;
				LogFile.WriteEntry("OpenModule", "frmMain", err.Message, err.StackTrace);
				ProjectData.ClearProjectError();
			}
		}
		
		/// <summary>
		/// Adds the control panel background plus one object per layout field and per control
		/// image. Each position comes from ControlPanel.ini, or from a scaled default when the key
		/// is absent.
		/// </summary>
		private void OpenControlPanel()
		{
			try 
			{
				// The background is passed 10 where the emulator and module loaders pass their
				// running counter. Its image is ControlPanelBak.png from the control panel media
				// folder, not the theme's media folder.
				Globals.MyObjects.AddNewObject(new ThemeObject("Background", "ControlPanel", "Control Panel", Path.Combine(Folders.ControlPanel.Media, "ControlPanelBak.png"), 10, 0, 0, ThemeObjectIniType.CP, true, false));
				IniFile ini = new IniFile(Path.Combine(Folders.ControlPanel.Path, "ControlPanel.ini"));
				// ReadRectangle gets a default made by rescaling the 800x600 LayoutCPDefault
				// rectangle to the current theme size. Only the INI value or that default decides
				// where the object starts.
				Rectangle rect = ini.ReadRectangle("Layout", "GameName", GetRatioRect(LayoutCPDefault.GameName, 800, 600));
				Globals.MyObjects.AddNewObject(new ThemeObject("CP Layout", "GameName", "Game Name", 0, rect.X, rect.Y, ThemeObjectIniType.CP, false));
				rect = ini.ReadRectangle("Layout", "NumberofPlayers", GetRatioRect(LayoutCPDefault.NumberofPlayers, 800, 600));
				Globals.MyObjects.AddNewObject(new ThemeObject("CP Layout", "NumberofPlayers", "Number of Players", 0, rect.X, rect.Y, ThemeObjectIniType.CP, false));
				rect = ini.ReadRectangle("Layout", "MiscDetails", GetRatioRect(LayoutCPDefault.MiscDetails, 800, 600));
				// MiscDetails is the only layout entry that also passes rect.Width and
				// rect.Height. The other layout entries pass only X and Y.
				Globals.MyObjects.AddNewObject(new ThemeObject("CP Layout", "MiscDetails", "Misc Details", 0, rect.X, rect.Y, rect.Width, rect.Height, ThemeObjectIniType.CP, false));
				rect = ini.ReadRectangle("Layout", "Player1JoystickUp", GetRatioRect(LayoutCPDefault.Player1JoystickUp, 800, 600));
				Globals.MyObjects.AddNewObject(new ThemeObject("CP Layout", "Player1JoystickUp", "Player1 Joystick Up", 0, rect.X, rect.Y, ThemeObjectIniType.CP, false));
				rect = ini.ReadRectangle("Layout", "Player1JoystickRight", GetRatioRect(LayoutCPDefault.Player1JoystickRight, 800, 600));
				Globals.MyObjects.AddNewObject(new ThemeObject("CP Layout", "Player1JoystickRight", "Player1 Joystick Right", 0, rect.X, rect.Y, ThemeObjectIniType.CP, false));
				rect = ini.ReadRectangle("Layout", "Player1JoystickDown", GetRatioRect(LayoutCPDefault.Player1JoystickDown, 800, 600));
				Globals.MyObjects.AddNewObject(new ThemeObject("CP Layout", "Player1JoystickDown", "Player1 Joystick Down", 0, rect.X, rect.Y, ThemeObjectIniType.CP, false));
				rect = ini.ReadRectangle("Layout", "Player1JoystickLeft", GetRatioRect(LayoutCPDefault.Player1JoystickLeft, 800, 600));
				Globals.MyObjects.AddNewObject(new ThemeObject("CP Layout", "Player1JoystickLeft", "Player1 Joystick Left", 0, rect.X, rect.Y, ThemeObjectIniType.CP, false));
				rect = ini.ReadRectangle("Layout", "Player1Button1", GetRatioRect(LayoutCPDefault.Player1Button1, 800, 600));
				Globals.MyObjects.AddNewObject(new ThemeObject("CP Layout", "Player1Button1", "Player1 Button 1", 0, rect.X, rect.Y, ThemeObjectIniType.CP, false));
				rect = ini.ReadRectangle("Layout", "Player1Button2", GetRatioRect(LayoutCPDefault.Player1Button2, 800, 600));
				Globals.MyObjects.AddNewObject(new ThemeObject("CP Layout", "Player1Button2", "Player1 Button 2", 0, rect.X, rect.Y, ThemeObjectIniType.CP, false));
				rect = ini.ReadRectangle("Layout", "Player1Button3", GetRatioRect(LayoutCPDefault.Player1Button3, 800, 600));
				Globals.MyObjects.AddNewObject(new ThemeObject("CP Layout", "Player1Button3", "Player1 Button 3", 0, rect.X, rect.Y, ThemeObjectIniType.CP, false));
				rect = ini.ReadRectangle("Layout", "Player1Button4", GetRatioRect(LayoutCPDefault.Player1Button4, 800, 600));
				Globals.MyObjects.AddNewObject(new ThemeObject("CP Layout", "Player1Button4", "Player1 Button 4", 0, rect.X, rect.Y, ThemeObjectIniType.CP, false));
				rect = ini.ReadRectangle("Layout", "Player1Button5", GetRatioRect(LayoutCPDefault.Player1Button5, 800, 600));
				Globals.MyObjects.AddNewObject(new ThemeObject("CP Layout", "Player1Button5", "Player1 Button 5", 0, rect.X, rect.Y, ThemeObjectIniType.CP, false));
				rect = ini.ReadRectangle("Layout", "Player1Button6", GetRatioRect(LayoutCPDefault.Player1Button6, 800, 600));
				Globals.MyObjects.AddNewObject(new ThemeObject("CP Layout", "Player1Button6", "Player1 Button 6", 0, rect.X, rect.Y, ThemeObjectIniType.CP, false));
				rect = ini.ReadRectangle("Layout", "Player1Button7", GetRatioRect(LayoutCPDefault.Player1Button7, 800, 600));
				Globals.MyObjects.AddNewObject(new ThemeObject("CP Layout", "Player1Button7", "Player1 Button 7", 0, rect.X, rect.Y, ThemeObjectIniType.CP, false));
				rect = ini.ReadRectangle("Layout", "Player1Button8", GetRatioRect(LayoutCPDefault.Player1Button8, 800, 600));
				Globals.MyObjects.AddNewObject(new ThemeObject("CP Layout", "Player1Button8", "Player1 Button 8", 0, rect.X, rect.Y, ThemeObjectIniType.CP, false));
				rect = ini.ReadRectangle("Layout", "Player2JoystickUp", GetRatioRect(LayoutCPDefault.Player2JoystickUp, 800, 600));
				Globals.MyObjects.AddNewObject(new ThemeObject("CP Layout", "Player2JoystickUp", "Player2 Joystick Up", 0, rect.X, rect.Y, ThemeObjectIniType.CP, false));
				rect = ini.ReadRectangle("Layout", "Player2JoystickRight", GetRatioRect(LayoutCPDefault.Player2JoystickRight, 800, 600));
				Globals.MyObjects.AddNewObject(new ThemeObject("CP Layout", "Player2JoystickRight", "Player2 Joystick Right", 0, rect.X, rect.Y, ThemeObjectIniType.CP, false));
				rect = ini.ReadRectangle("Layout", "Player2JoystickDown", GetRatioRect(LayoutCPDefault.Player2JoystickDown, 800, 600));
				Globals.MyObjects.AddNewObject(new ThemeObject("CP Layout", "Player2JoystickDown", "Player2 Joystick Down", 0, rect.X, rect.Y, ThemeObjectIniType.CP, false));
				rect = ini.ReadRectangle("Layout", "Player2JoystickLeft", GetRatioRect(LayoutCPDefault.Player2JoystickLeft, 800, 600));
				Globals.MyObjects.AddNewObject(new ThemeObject("CP Layout", "Player2JoystickLeft", "Player2 Joystick Left", 0, rect.X, rect.Y, ThemeObjectIniType.CP, false));
				rect = ini.ReadRectangle("Layout", "Player2Button1", GetRatioRect(LayoutCPDefault.Player2Button1, 800, 600));
				Globals.MyObjects.AddNewObject(new ThemeObject("CP Layout", "Player2Button1", "Player2 Button 1", 0, rect.X, rect.Y, ThemeObjectIniType.CP, false));
				rect = ini.ReadRectangle("Layout", "Player2Button2", GetRatioRect(LayoutCPDefault.Player2Button2, 800, 600));
				Globals.MyObjects.AddNewObject(new ThemeObject("CP Layout", "Player2Button2", "Player2 Button 2", 0, rect.X, rect.Y, ThemeObjectIniType.CP, false));
				rect = ini.ReadRectangle("Layout", "Player2Button3", GetRatioRect(LayoutCPDefault.Player2Button3, 800, 600));
				Globals.MyObjects.AddNewObject(new ThemeObject("CP Layout", "Player2Button3", "Player2 Button 3", 0, rect.X, rect.Y, ThemeObjectIniType.CP, false));
				rect = ini.ReadRectangle("Layout", "Player2Button4", GetRatioRect(LayoutCPDefault.Player2Button4, 800, 600));
				Globals.MyObjects.AddNewObject(new ThemeObject("CP Layout", "Player2Button4", "Player2 Button 4", 0, rect.X, rect.Y, ThemeObjectIniType.CP, false));
				rect = ini.ReadRectangle("Layout", "Player2Button5", GetRatioRect(LayoutCPDefault.Player2Button5, 800, 600));
				Globals.MyObjects.AddNewObject(new ThemeObject("CP Layout", "Player2Button5", "Player2 Button 5", 0, rect.X, rect.Y, ThemeObjectIniType.CP, false));
				rect = ini.ReadRectangle("Layout", "Player2Button6", GetRatioRect(LayoutCPDefault.Player2Button6, 800, 600));
				Globals.MyObjects.AddNewObject(new ThemeObject("CP Layout", "Player2Button6", "Player2 Button 6", 0, rect.X, rect.Y, ThemeObjectIniType.CP, false));
				rect = ini.ReadRectangle("Layout", "Player2Button7", GetRatioRect(LayoutCPDefault.Player2Button7, 800, 600));
				Globals.MyObjects.AddNewObject(new ThemeObject("CP Layout", "Player2Button7", "Player2 Button 7", 0, rect.X, rect.Y, ThemeObjectIniType.CP, false));
				rect = ini.ReadRectangle("Layout", "Player2Button8", GetRatioRect(LayoutCPDefault.Player2Button8, 800, 600));
				Globals.MyObjects.AddNewObject(new ThemeObject("CP Layout", "Player2Button8", "Player2 Button 8", 0, rect.X, rect.Y, ThemeObjectIniType.CP, false));
				// The two joystick type entries are read from the same "Layout" section as the
				// positions above. They come after all player buttons.
				rect = ini.ReadRectangle("Layout", "Player1JoystickType", GetRatioRect(LayoutCPDefault.Player1JoystickType, 800, 600));
				Globals.MyObjects.AddNewObject(new ThemeObject("CP Layout", "Player1JoystickType", "Player1 Joystick Type", 0, rect.X, rect.Y, ThemeObjectIniType.CP, false));
				rect = ini.ReadRectangle("Layout", "Player2JoystickType", GetRatioRect(LayoutCPDefault.Player2JoystickType, 800, 600));
				Globals.MyObjects.AddNewObject(new ThemeObject("CP Layout", "Player2JoystickType", "Player2 Joystick Type", 0, rect.X, rect.Y, ThemeObjectIniType.CP, false));
				// Entries from here on are read from the "Controls" section with ControlsCPDefault
				// defaults. Each one also gets an image named after its key in the control panel
				// media folder.
				rect = ini.ReadRectangle("Controls", "Joystick1", GetRatioRect(ControlsCPDefault.Joystick1, 800, 600));
				Globals.MyObjects.AddNewObject(new ThemeObject("CP Controls", "Joystick1", "Joystick 1", Path.Combine(Folders.ControlPanel.Media, "Joystick1.png"), 0, rect.X, rect.Y, ThemeObjectIniType.CP, true, true));
				rect = ini.ReadRectangle("Controls", "Joystick2", GetRatioRect(ControlsCPDefault.Joystick2, 800, 600));
				Globals.MyObjects.AddNewObject(new ThemeObject("CP Controls", "Joystick2", "Joystick 2", Path.Combine(Folders.ControlPanel.Media, "Joystick2.png"), 0, rect.X, rect.Y, ThemeObjectIniType.CP, true, true));
				rect = ini.ReadRectangle("Controls", "ButtonP1", GetRatioRect(ControlsCPDefault.ButtonP1, 800, 600));
				Globals.MyObjects.AddNewObject(new ThemeObject("CP Controls", "ButtonP1", "Button P1", Path.Combine(Folders.ControlPanel.Media, "ButtonP1.png"), 0, rect.X, rect.Y, ThemeObjectIniType.CP, true, true));
				rect = ini.ReadRectangle("Controls", "ButtonP2", GetRatioRect(ControlsCPDefault.ButtonP2, 800, 600));
				Globals.MyObjects.AddNewObject(new ThemeObject("CP Controls", "ButtonP2", "Button P2", Path.Combine(Folders.ControlPanel.Media, "ButtonP2.png"), 0, rect.X, rect.Y, ThemeObjectIniType.CP, true, true));
				rect = ini.ReadRectangle("Controls", "Button1", GetRatioRect(ControlsCPDefault.Button1, 800, 600));
				Globals.MyObjects.AddNewObject(new ThemeObject("CP Controls", "Button1", "Button 1", Path.Combine(Folders.ControlPanel.Media, "Button1.png"), 0, rect.X, rect.Y, ThemeObjectIniType.CP, true, true));
				rect = ini.ReadRectangle("Controls", "Button2", GetRatioRect(ControlsCPDefault.Button2, 800, 600));
				Globals.MyObjects.AddNewObject(new ThemeObject("CP Controls", "Button2", "Button 2", Path.Combine(Folders.ControlPanel.Media, "Button2.png"), 0, rect.X, rect.Y, ThemeObjectIniType.CP, true, true));
				rect = ini.ReadRectangle("Controls", "Button3", GetRatioRect(ControlsCPDefault.Button3, 800, 600));
				Globals.MyObjects.AddNewObject(new ThemeObject("CP Controls", "Button3", "Button 3", Path.Combine(Folders.ControlPanel.Media, "Button3.png"), 0, rect.X, rect.Y, ThemeObjectIniType.CP, true, true));
				rect = ini.ReadRectangle("Controls", "Button4", GetRatioRect(ControlsCPDefault.Button4, 800, 600));
				Globals.MyObjects.AddNewObject(new ThemeObject("CP Controls", "Button4", "Button 4", Path.Combine(Folders.ControlPanel.Media, "Button4.png"), 0, rect.X, rect.Y, ThemeObjectIniType.CP, true, true));
				rect = ini.ReadRectangle("Controls", "Button5", GetRatioRect(ControlsCPDefault.Button5, 800, 600));
				Globals.MyObjects.AddNewObject(new ThemeObject("CP Controls", "Button5", "Button 5", Path.Combine(Folders.ControlPanel.Media, "Button5.png"), 0, rect.X, rect.Y, ThemeObjectIniType.CP, true, true));
				rect = ini.ReadRectangle("Controls", "Button6", GetRatioRect(ControlsCPDefault.Button6, 800, 600));
				Globals.MyObjects.AddNewObject(new ThemeObject("CP Controls", "Button6", "Button 6", Path.Combine(Folders.ControlPanel.Media, "Button6.png"), 0, rect.X, rect.Y, ThemeObjectIniType.CP, true, true));
				rect = ini.ReadRectangle("Controls", "Button7", GetRatioRect(ControlsCPDefault.Button7, 800, 600));
				Globals.MyObjects.AddNewObject(new ThemeObject("CP Controls", "Button7", "Button 7", Path.Combine(Folders.ControlPanel.Media, "Button7.png"), 0, rect.X, rect.Y, ThemeObjectIniType.CP, true, true));
				rect = ini.ReadRectangle("Controls", "Button8", GetRatioRect(ControlsCPDefault.Button8, 800, 600));
				Globals.MyObjects.AddNewObject(new ThemeObject("CP Controls", "Button8", "Button 8", Path.Combine(Folders.ControlPanel.Media, "Button8.png"), 0, rect.X, rect.Y, ThemeObjectIniType.CP, true, true));
				rect = ini.ReadRectangle("Controls", "Button9", GetRatioRect(ControlsCPDefault.Button9, 800, 600));
				Globals.MyObjects.AddNewObject(new ThemeObject("CP Controls", "Button9", "Button 9", Path.Combine(Folders.ControlPanel.Media, "Button9.png"), 0, rect.X, rect.Y, ThemeObjectIniType.CP, true, true));
				rect = ini.ReadRectangle("Controls", "Button10", GetRatioRect(ControlsCPDefault.Button10, 800, 600));
				Globals.MyObjects.AddNewObject(new ThemeObject("CP Controls", "Button10", "Button 10", Path.Combine(Folders.ControlPanel.Media, "Button10.png"), 0, rect.X, rect.Y, ThemeObjectIniType.CP, true, true));
				rect = ini.ReadRectangle("Controls", "Button11", GetRatioRect(ControlsCPDefault.Button11, 800, 600));
				Globals.MyObjects.AddNewObject(new ThemeObject("CP Controls", "Button11", "Button 11", Path.Combine(Folders.ControlPanel.Media, "Button11.png"), 0, rect.X, rect.Y, ThemeObjectIniType.CP, true, true));
				rect = ini.ReadRectangle("Controls", "Button12", GetRatioRect(ControlsCPDefault.Button12, 800, 600));
				Globals.MyObjects.AddNewObject(new ThemeObject("CP Controls", "Button12", "Button 12", Path.Combine(Folders.ControlPanel.Media, "Button12.png"), 0, rect.X, rect.Y, ThemeObjectIniType.CP, true, true));
				rect = ini.ReadRectangle("Controls", "Button13", GetRatioRect(ControlsCPDefault.Button13, 800, 600));
				Globals.MyObjects.AddNewObject(new ThemeObject("CP Controls", "Button13", "Button 13", Path.Combine(Folders.ControlPanel.Media, "Button13.png"), 0, rect.X, rect.Y, ThemeObjectIniType.CP, true, true));
				rect = ini.ReadRectangle("Controls", "Button14", GetRatioRect(ControlsCPDefault.Button14, 800, 600));
				Globals.MyObjects.AddNewObject(new ThemeObject("CP Controls", "Button14", "Button 14", Path.Combine(Folders.ControlPanel.Media, "Button14.png"), 0, rect.X, rect.Y, ThemeObjectIniType.CP, true, true));
				rect = ini.ReadRectangle("Controls", "Button15", GetRatioRect(ControlsCPDefault.Button15, 800, 600));
				Globals.MyObjects.AddNewObject(new ThemeObject("CP Controls", "Button15", "Button 15", Path.Combine(Folders.ControlPanel.Media, "Button15.png"), 0, rect.X, rect.Y, ThemeObjectIniType.CP, true, true));
				rect = ini.ReadRectangle("Controls", "Button16", GetRatioRect(ControlsCPDefault.Button16, 800, 600));
				Globals.MyObjects.AddNewObject(new ThemeObject("CP Controls", "Button16", "Button 16", Path.Combine(Folders.ControlPanel.Media, "Button16.png"), 0, rect.X, rect.Y, ThemeObjectIniType.CP, true, true));
				rect = ini.ReadRectangle("Controls", "Trackball", GetRatioRect(ControlsCPDefault.Trackball, 800, 600));
				// Trackball is the last object added. An exception on any earlier line skips every
				// object after it, and the catch only logs it.
				Globals.MyObjects.AddNewObject(new ThemeObject("CP Controls", "Trackball", "Trackball", Path.Combine(Folders.ControlPanel.Media, "Trackball.png"), 0, rect.X, rect.Y, ThemeObjectIniType.CP, true, true));
			}
			catch (Exception ex) 
			{
				ProjectData.SetProjectError(ex);
				Exception err = ex;
				LogFile.WriteEntry("OpenControlPanel", "frmMain", err.Message, err.StackTrace);
				ProjectData.ClearProjectError();
			}
		}
		
		/// <summary>
		/// Loads the editor's own settings from ThemeEditor.ini in the config folder. Each read
		/// passes the current value as the default, so a missing key leaves the setting as it was.
		/// </summary>
		private void OpenThemeEditorIni()
		{
			try 
			{
				IniFile ini = new IniFile(Path.Combine(Folders.Config, "ThemeEditor.ini"));
				General.ShowWelcome = ini.ReadBoolean("General", "ShowWelcome", General.ShowWelcome);
				// Grid is read as an integer into Editor.GridSize. A missing key keeps the
				// existing value, as with the other two keys.
				Editor.GridSize = ini.ReadInteger("General", "Grid", Editor.GridSize);
				Editor.ImageEditor = ini.ReadString("General", "ImageEditor", Editor.ImageEditor);
			}
			catch (Exception ex) 
			{
				ProjectData.SetProjectError(ex);
				Exception err = ex;
				LogFile.WriteEntry("OpenThemeEditorIni", "frmMain", err.Message, err.StackTrace);
				ProjectData.ClearProjectError();
			}
		}
		
		/// <summary>
		/// Writes the same three keys that OpenThemeEditorIni reads, to the same file and section.
		/// A new setting must be added to both methods to round-trip.
		/// </summary>
		private void SaveThemeEditorIni()
		{
			try 
			{
				IniFile ini = new IniFile(Path.Combine(Folders.Config, "ThemeEditor.ini"));
				ini.WriteBoolean("General", "ShowWelcome", General.ShowWelcome);
				ini.WriteInteger("General", "Grid", Editor.GridSize);
				ini.WriteString("General", "ImageEditor", Editor.ImageEditor);
			}
			catch (Exception ex) 
			{
				ProjectData.SetProjectError(ex);
				Exception err = ex;
				LogFile.WriteEntry("SaveThemeEditorIni", "frmMain", err.Message, err.StackTrace);
				ProjectData.ClearProjectError();
			}
		}
		
		/// <summary>
		/// Shows the new-theme dialog modally and returns true only when it closes with OK, after
		/// redrawing the objects. Any other result returns false without redrawing.
		/// </summary>
		public bool NewTheme()
		{
			bool functionReturnValue = false;
			frmNewTheme form = new frmNewTheme();
			// When a theme INI is already loaded, its folder is given to the dialog as the source
			// theme. With no theme loaded, the dialog gets no source.
			if ((!string.IsNullOrEmpty(Theme.Files.Ini))) 
			{
				form.SetSourceTheme(Path.GetDirectoryName(Theme.Files.Ini));
			}
			if (form.ShowDialog(this) == DialogResult.OK) 
			{
				// The form is disposed on both branches, once its result has been read.
				form.Dispose();
				form = null;
				// DrawObjects is called only after the dialog succeeds, so a cancelled dialog
				// leaves the display unchanged.
				DrawObjects();
				functionReturnValue = true;
			} 
			else 
			{
				form.Dispose();
				functionReturnValue = false;
			}
			return functionReturnValue;
		}
		
		/// <summary>
		/// Rebuilds LogoArray with the file names, without folder, of the .png files directly in
		/// the theme's logo folder, then sorts them.
		/// </summary>
		private void GetLogos()
		{
			try 
			{
				// The list is cleared first. If the folder can't be read, the list stays empty
				// rather than keeping the previous theme's logos.
				LogoArray.Clear();
				DirectoryInfo folder = new DirectoryInfo(Theme.Folders.Logos);
				// GetFiles("*.png") searches only the top folder, not subfolders.
				foreach (FileInfo fi in folder.GetFiles("*.png")) 
				{
					LogoArray.Add(Path.GetFileName(fi.FullName));
				}
				LogoArray.Sort();
			}
			catch (Exception ex) 
			{
				ProjectData.SetProjectError(ex);
				Exception err = ex;
				LogFile.WriteEntry("GetLogos", "frmMain", err.Message, err.StackTrace);
				ProjectData.ClearProjectError();
			}
		}
		
		/// <summary>
		/// Returns the first top-level node whose Text equals search using case-sensitive ordinal
		/// comparison, or null when none matches. Child nodes are not searched.
		/// </summary>
		public TreeNode GetObjectNode(TreeView tv, string search)
		{
			foreach (TreeNode t in tv.Nodes) 
			{
				if (t.Text == search) 
				{
					return t;
				}
			}
			
			return null;
		}
		/// <summary>
		/// Rescales a rectangle defined for a reference size of Width by Height to the current
		/// Theme.Width by Theme.Height. Each component is first turned into a fraction of the
		/// reference size and then multiplied by the theme size.
		/// </summary>
		private Rectangle GetRatioRect(Rectangle Rect, int Width, int Height)
		{
			// Each int is divided by a float, so the division is done in floating point and
			// fractions are kept. Width and Height must be non-zero for the fractions to be
			// finite.
			RectangleF newRect = new RectangleF((float)(Rect.X / ((float)Width)), (float)(Rect.Y / ((float)Height)), (float)(Rect.Width / ((float)Width)), (float)(Rect.Height / ((float)Height)));
			// Each result is rounded with Math.Round, which rounds exact halves to even. For
			// example, (400, 300, 80, 60) at 800x600 on a 1024x768 theme gives fractions 0.5, 0.5,
			// 0.1, 0.1. That becomes X 512, Y 384, Width 102 from 102.4 and Height 77 from 76.8.
			return new Rectangle((int)Math.Round(newRect.X * Theme.Width), (int)Math.Round(newRect.Y * Theme.Height), (int)Math.Round(newRect.Width * Theme.Width), (int)Math.Round(newRect.Height * Theme.Height));
		}
	}
	
}
