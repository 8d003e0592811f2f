/*
 * Reads element positions from a theme INI file and registers one ThemeObject per element in
 * Globals.MyObjects, covering the task bar, the arrow, home and exit buttons, and a named screen
 * layout. Each method opens its own IniFile over the given path and picks entry 0 or 1 of the
 * default tables from Theme.Version. Then, key by key, it reads a rectangle from a fixed section,
 * with a default taken from those tables, and adds an object at that position. Task bar and button
 * objects get a PNG path under Theme.Folders.Media named after their key, while layout objects get
 * none. Which keys are read in the button and layout methods depends on Theme.Version, so it must
 * be set before these run.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Management;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using WMPLib;
using Microsoft.VisualBasic;
namespace ThemeEditor
{
	public partial class frmMain : Form
	{
		
		/// <summary>
		/// Registers the task bar pieces from the "TaskBar" section. Most pieces take X and Y from
		/// the file. Window and the two media controls are placed from the right edge of
		/// Theme.Width instead, so the file gives only their Y and width.
		/// </summary>
		private void OpenTaskBar(string FileName)
		{
			IniFile TempMC = new IniFile(FileName);
			Rectangle TaskBarRect;
			// ValueMulti picks which entry of each default array is used: 0 for Version 2, 1 for
			// Version 4. Any other version leaves it at 0, so the Version 2 defaults apply.
			int ValueMulti = 0;
			if (Theme.Version == 2)
			{
				ValueMulti = 0;
			}
			else if (Theme.Version == 4)
			{
				ValueMulti = 1;
			}

			// Only this task bar key has its default passed through GetRatioRect with 1024 and
			// 768. The other task bar keys hand their TaskbarDefault rectangle to ReadRectangle
			// unchanged.
			TaskBarRect = TempMC.ReadRectangle("TaskBar", "TopBarMiddle", GetRatioRect(TaskbarDefault.TopBarMiddle[ValueMulti], 1024, 768));
			ThemeObject Item = new ThemeObject("TaskBar", "TopBarMiddle", "Top Bar Middle", Path.Combine(Theme.Folders.Media, "TopBarMiddle.png"), 0f, TaskBarRect.X, TaskBarRect.Y, ThemeObjectIniType.Normal, true, true);
			Globals.MyObjects.AddNewObject(Item);
			// The top bar middle always spans the theme width, whatever width the file gives, so
			// the width is overwritten on the object held in Item.
			Item.Width = Theme.Width;
			TaskBarRect = TempMC.ReadRectangle("TaskBar", "HelpButtonOver", TaskbarDefault.HelpButtonOver[ValueMulti]);
			Globals.MyObjects.AddNewObject(new ThemeObject("TaskBar", "HelpButtonOver", "Help Button Over", Path.Combine(Theme.Folders.Media, "HelpButtonOver.png"), 2f, TaskBarRect.X, TaskBarRect.Y, ThemeObjectIniType.Normal, true, true));
			TaskBarRect = TempMC.ReadRectangle("TaskBar", "HelpButtonDown", TaskbarDefault.HelpButtonDown[ValueMulti]);
			Globals.MyObjects.AddNewObject(new ThemeObject("TaskBar", "HelpButtonDown", "Help Button Down", Path.Combine(Theme.Folders.Media, "HelpButtonDown.png"), 3f, TaskBarRect.X, TaskBarRect.Y, ThemeObjectIniType.Normal, true, true));
			TaskBarRect = TempMC.ReadRectangle("TaskBar", "MCEButtonOver", TaskbarDefault.MCEButtonOver[ValueMulti]);
			Globals.MyObjects.AddNewObject(new ThemeObject("TaskBar", "MCEButtonOver", "MCE Button Over", Path.Combine(Theme.Folders.Media, "MCEButtonOver.png"), 2f, TaskBarRect.X, TaskBarRect.Y, ThemeObjectIniType.Normal, true, true));
			TaskBarRect = TempMC.ReadRectangle("TaskBar", "BackButtonOver", TaskbarDefault.BackButtonOver[ValueMulti]);
			Globals.MyObjects.AddNewObject(new ThemeObject("TaskBar", "BackButtonOver", "Back Button Over", Path.Combine(Theme.Folders.Media, "BackButtonOver.png"), 2f, TaskBarRect.X, TaskBarRect.Y, ThemeObjectIniType.Normal, true, true));
			TaskBarRect = TempMC.ReadRectangle("TaskBar", "BackButtonDown", TaskbarDefault.BackButtonDown[ValueMulti]);
			Globals.MyObjects.AddNewObject(new ThemeObject("TaskBar", "BackButtonDown", "Back Button Down", Path.Combine(Theme.Folders.Media, "BackButtonDown.png"), 3f, TaskBarRect.X, TaskBarRect.Y, ThemeObjectIniType.Normal, true, true));
			TaskBarRect = TempMC.ReadRectangle("TaskBar", "MCEButtonDown", TaskbarDefault.MCEButtonDown[ValueMulti]);
			Globals.MyObjects.AddNewObject(new ThemeObject("TaskBar", "MCEButtonDown", "MCE Button Down", Path.Combine(Theme.Folders.Media, "MCEButtonDown.png"), 3f, TaskBarRect.X, TaskBarRect.Y, ThemeObjectIniType.Normal, true, true));
			TaskBarRect = TempMC.ReadRectangle("TaskBar", "TopBarLeft", TaskbarDefault.TopBarLeft[ValueMulti]);
			Globals.MyObjects.AddNewObject(new ThemeObject("TaskBar", "TopBarLeft", "Top Bar Left", Path.Combine(Theme.Folders.Media, "TopBarLeft.png"), 1f, TaskBarRect.X, TaskBarRect.Y, ThemeObjectIniType.Normal, true, true));
			TaskBarRect = TempMC.ReadRectangle("TaskBar", "Window", TaskbarDefault.Window[ValueMulti]);
			// Window is right-aligned: its X is Theme.Width minus the rectangle width, so a 1024
			// wide theme and a 200 wide rectangle give X = 824. checked makes an overflowing
			// subtraction throw OverflowException instead of wrapping.
			Item = new ThemeObject("TaskBar", "Window", "Window", Path.Combine(Theme.Folders.Media, "Window.png"), 5f, checked(Theme.Width - TaskBarRect.Width), TaskBarRect.Y, ThemeObjectIniType.Normal, true, true);
			Globals.MyObjects.AddNewObject(Item);
			TaskBarRect = TempMC.ReadRectangle("TaskBar", "MediaControl", TaskbarDefault.MediaControl[ValueMulti]);
			// Item still holds the Window object here, so the media control sits directly left of
			// it: X = Theme.Width - Window width - own width. With widths 1024, 200 and 150 that
			// gives 674. Window must be created before this line for the placement to hold.
			Globals.MyObjects.AddNewObject(new ThemeObject("TaskBar", "MediaControl", "Media Control", Path.Combine(Theme.Folders.Media, "MediaControl.png"), 1f, checked(Theme.Width - Item.Width - TaskBarRect.Width), TaskBarRect.Y, ThemeObjectIniType.Normal, true, true));
			TaskBarRect = TempMC.ReadRectangle("TaskBar", "MediaControlStop", TaskbarDefault.MediaControlStop[ValueMulti]);
			// The stop control uses the same formula with its own rectangle width, so it lines up
			// against the same Window edge. If its width equals MediaControl's, the two share an
			// X.
			Globals.MyObjects.AddNewObject(new ThemeObject("TaskBar", "MediaControlStop", "Media Control Stop", Path.Combine(Theme.Folders.Media, "MediaControlStop.png"), 2f, checked(Theme.Width - Item.Width - TaskBarRect.Width), TaskBarRect.Y, ThemeObjectIniType.Normal, true, true));
		}
		
		/// <summary>
		/// Registers the arrow buttons for every version from the "Buttons" section. It adds the
		/// home and exit states only when Theme.Version is 2, so Version 4 themes get arrows only.
		/// Every default here goes through GetRatioRect with 1024 and 768.
		/// </summary>
		private void OpenButtons(string FileName)
		{
			Rectangle TempRect;
			IniFile TempMC = new IniFile(FileName);
			int ValueMulti = 0;
			if (Theme.Version == 2)
			{
				ValueMulti = 0;
			}
			else if (Theme.Version == 4)
			{
				ValueMulti = 1;
			}

			TempRect = TempMC.ReadRectangle("Buttons", "ArrowDown", GetRatioRect(ButtonsDefault.ArrowDown[ValueMulti], 1024, 768));
			Globals.MyObjects.AddNewObject(new ThemeObject("Buttons", "ArrowDown", "Arrow Down", Path.Combine(Theme.Folders.Media, "ArrowDown.png"), 0f, TempRect.X, TempRect.Y, ThemeObjectIniType.Normal, true, true));
			TempRect = TempMC.ReadRectangle("Buttons", "ArrowDownPressed", GetRatioRect(ButtonsDefault.ArrowDownPressed[ValueMulti], 1024, 768));
			Globals.MyObjects.AddNewObject(new ThemeObject("Buttons", "ArrowDownPressed", "Arrow Down Pressed", Path.Combine(Theme.Folders.Media, "ArrowDownPressed.png"), 1f, TempRect.X, TempRect.Y, ThemeObjectIniType.Normal, true, true));
			TempRect = TempMC.ReadRectangle("Buttons", "ArrowUp", GetRatioRect(ButtonsDefault.ArrowUp[ValueMulti], 1024, 768));
			Globals.MyObjects.AddNewObject(new ThemeObject("Buttons", "ArrowUp", "Arrow Up", Path.Combine(Theme.Folders.Media, "ArrowUp.png"), 0f, TempRect.X, TempRect.Y, ThemeObjectIniType.Normal, true, true));
			TempRect = TempMC.ReadRectangle("Buttons", "ArrowUpPressed", GetRatioRect(ButtonsDefault.ArrowUpPressed[ValueMulti], 1024, 768));
			Globals.MyObjects.AddNewObject(new ThemeObject("Buttons", "ArrowUpPressed", "Arrow Up Pressed", Path.Combine(Theme.Folders.Media, "ArrowUpPressed.png"), 1f, TempRect.X, TempRect.Y, ThemeObjectIniType.Normal, true, true));

			// Home and exit entries are read only for Version 2. For any other version these keys
			// are ignored and no objects are made for them.
			if (Theme.Version == 2)
			{
				TempRect = TempMC.ReadRectangle("Buttons", "HomeNoFocus", GetRatioRect(ButtonsDefault.HomeNoFocus[ValueMulti], 1024, 768));
				Globals.MyObjects.AddNewObject(new ThemeObject("Buttons", "HomeNoFocus", "Home No Focus", Path.Combine(Theme.Folders.Media, "HomeNoFocus.png"), 0f, TempRect.X, TempRect.Y, ThemeObjectIniType.Normal, true, true));
				TempRect = TempMC.ReadRectangle("Buttons", "HomeFocus", GetRatioRect(ButtonsDefault.HomeFocus[ValueMulti], 1024, 768));
				Globals.MyObjects.AddNewObject(new ThemeObject("Buttons", "HomeFocus", "Home Focus", Path.Combine(Theme.Folders.Media, "HomeFocus.png"), 1f, TempRect.X, TempRect.Y, ThemeObjectIniType.Normal, true, true));
				TempRect = TempMC.ReadRectangle("Buttons", "ExitNoFocus", GetRatioRect(ButtonsDefault.ExitNoFocus[ValueMulti], 1024, 768));
				Globals.MyObjects.AddNewObject(new ThemeObject("Buttons", "ExitNoFocus", "Exit No Focus", Path.Combine(Theme.Folders.Media, "ExitNoFocus.png"), 0f, TempRect.X, TempRect.Y, ThemeObjectIniType.Normal, true, true));
				TempRect = TempMC.ReadRectangle("Buttons", "ExitFocus", GetRatioRect(ButtonsDefault.ExitFocus[ValueMulti], 1024, 768));
				Globals.MyObjects.AddNewObject(new ThemeObject("Buttons", "ExitFocus", "Exit Focus", Path.Combine(Theme.Folders.Media, "ExitFocus.png"), 1f, TempRect.X, TempRect.Y, ThemeObjectIniType.Normal, true, true));
				TempRect = TempMC.ReadRectangle("Buttons", "ExitSelect", GetRatioRect(ButtonsDefault.ExitSelect[ValueMulti], 1024, 768));
				Globals.MyObjects.AddNewObject(new ThemeObject("Buttons", "ExitSelect", "Exit Select", Path.Combine(Theme.Folders.Media, "ExitSelect.png"), 2f, TempRect.X, TempRect.Y, ThemeObjectIniType.Normal, true, true));
			}
		}
		
		/// <summary>
		/// Registers the layout elements of one screen. Keys are always read from the "Layout"
		/// section of FileName, while Name and OptionType are stored on each object, so the same
		/// key set can serve several screens under different names. These objects carry no image
		/// path and pass false as the last argument, unlike the task bar and button objects.
		/// </summary>
		private void OpenLayout(string FileName, string Name, ThemeObjectIniType OptionType)
		{
			Rectangle TempRect;
			IniFile TempMC = new IniFile(FileName);
			int ValueMulti = 0;
			if (Theme.Version == 2)
			{
				ValueMulti = 0;
			}
			else if (Theme.Version == 4)
			{
				ValueMulti = 1;
			}

			// Title, Date, Time, the two select lines and ListNum keep only X and Y. List, Image,
			// Image2, Description, Scroller, Weather and Menu also pass the rectangle's width and
			// height.
			TempRect = TempMC.ReadRectangle("Layout", "Title", GetRatioRect(LayoutDefault.Title[ValueMulti], 1024, 768));
			Globals.MyObjects.AddNewObject(new ThemeObject(Name, "Title", "Title", 0f, TempRect.X, TempRect.Y, OptionType, false));
			TempRect = TempMC.ReadRectangle("Layout", "Date", GetRatioRect(LayoutDefault.Date[ValueMulti], 1024, 768));
			Globals.MyObjects.AddNewObject(new ThemeObject(Name, "Date", "Date", 0f, TempRect.X, TempRect.Y, OptionType, false));
			TempRect = TempMC.ReadRectangle("Layout", "Time", GetRatioRect(LayoutDefault.Time[ValueMulti], 1024, 768));
			Globals.MyObjects.AddNewObject(new ThemeObject(Name, "Time", "Time", 0f, TempRect.X, TempRect.Y, OptionType, false));
			TempRect = TempMC.ReadRectangle("Layout", "List", GetRatioRect(LayoutDefault.List[ValueMulti], 1024, 768));
			Globals.MyObjects.AddNewObject(new ThemeObject(Name, "List", "List", 0f, TempRect.X, TempRect.Y, TempRect.Width, TempRect.Height, OptionType, false));
			TempRect = TempMC.ReadRectangle("Layout", "SelectLine1", GetRatioRect(LayoutDefault.SelectLine1[ValueMulti], 1024, 768));
			Globals.MyObjects.AddNewObject(new ThemeObject(Name, "SelectLine1", "Select Line 1", 0f, TempRect.X, TempRect.Y, OptionType, false));
			TempRect = TempMC.ReadRectangle("Layout", "SelectLine2", GetRatioRect(LayoutDefault.SelectLine2[ValueMulti], 1024, 768));
			Globals.MyObjects.AddNewObject(new ThemeObject(Name, "SelectLine2", "Select Line 2", 0f, TempRect.X, TempRect.Y, OptionType, false));
			TempRect = TempMC.ReadRectangle("Layout", "Image", GetRatioRect(LayoutDefault.Image[ValueMulti], 1024, 768));
			Globals.MyObjects.AddNewObject(new ThemeObject(Name, "Image", "Image", 0f, TempRect.X, TempRect.Y, TempRect.Width, TempRect.Height, OptionType, false));

			// Image2 is read only for Version 4, so under Version 2 no such object is created even
			// if the key is present in the file.
			if (Theme.Version == 4)
			{
				TempRect = TempMC.ReadRectangle("Layout", "Image2", GetRatioRect(LayoutDefault.Image2[ValueMulti], 1024, 768));
				Globals.MyObjects.AddNewObject(new ThemeObject(Name, "Image2", "Image2", 0f, TempRect.X, TempRect.Y, TempRect.Width, TempRect.Height, OptionType, false));
			}
			TempRect = TempMC.ReadRectangle("Layout", "Description", GetRatioRect(LayoutDefault.Description[ValueMulti], 1024, 768));
			Globals.MyObjects.AddNewObject(new ThemeObject(Name, "Description", "Description", 0f, TempRect.X, TempRect.Y, TempRect.Width, TempRect.Height, OptionType, false));
			TempRect = TempMC.ReadRectangle("Layout", "Scroller", GetRatioRect(LayoutDefault.Scroller[ValueMulti], 1024, 768));
			Globals.MyObjects.AddNewObject(new ThemeObject(Name, "Scroller", "Scroller", 0f, TempRect.X, TempRect.Y, TempRect.Width, TempRect.Height, OptionType, false));
			TempRect = TempMC.ReadRectangle("Layout", "Weather", GetRatioRect(LayoutDefault.Weather[ValueMulti], 1024, 768));
			Globals.MyObjects.AddNewObject(new ThemeObject(Name, "Weather", "Weather", 0f, TempRect.X, TempRect.Y, TempRect.Width, TempRect.Height, OptionType, false));
			TempRect = TempMC.ReadRectangle("Layout", "Menu", GetRatioRect(LayoutDefault.Menu[ValueMulti], 1024, 768));
			Globals.MyObjects.AddNewObject(new ThemeObject(Name, "Menu", "Menu", 0f, TempRect.X, TempRect.Y, TempRect.Width, TempRect.Height, OptionType, false));
			// ListNum, like Title, keeps only its position, so any width and height given for it
			// in the file are dropped.
			TempRect = TempMC.ReadRectangle("Layout", "ListNum", GetRatioRect(LayoutDefault.ListNum[ValueMulti], 1024, 768));
			Globals.MyObjects.AddNewObject(new ThemeObject(Name, "ListNum", "List Num", 0f, TempRect.X, TempRect.Y, OptionType, false));
		}
	}
}
