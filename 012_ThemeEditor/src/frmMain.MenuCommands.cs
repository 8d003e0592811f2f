/*
 * Loads a theme's Theme.ini into the shared Theme settings and the Globals.MyObjects collection,
 * rebuilds the object browser and template trees to match, and writes the settings back out.
 * OpenTheme runs in a fixed order: it checks the version, clears the objects, resets the options,
 * reads the general keys, adds the fixed image objects, and then calls the task bar, button,
 * layout, module and emulator loaders. Only after all of that does it apply fonts and colour,
 * create MainBitmap and draw. The flip, rotate and align menu handlers act only on a valid
 * selection, then redraw and set Globals.bSaveOnExit. The audio, video, selector bar and import
 * commands wait for bThemeLoaded, which only a successful OpenTheme sets.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

#endregion

namespace ThemeEditor

{
    public partial class frmMain : System.Windows.Forms.Form

    {
        #region Methods



        #region General Routines



        #region Theme File I/O



        /// <summary>
        /// Returns true only after the whole theme is loaded and drawn. It returns false without
        /// changing anything if the version is not supported. Any exception is logged and shown,
        /// then false is returned, but the steps already done stay in place: objects cleared, some
        /// Theme fields read, some tree nodes replaced. In that case bThemeLoaded is left as it
        /// was.
        /// </summary>
        public bool OpenTheme(string iniFileName)
        {
            try
            {
                LogFile.WriteEntry("Loading Theme " + iniFileName);

                var ini = new IniFile(iniFileName);
                // The default of 0 makes a file with no Version key fail the check below.
                var version = ini.ReadInteger("General", "Version", 0);
                // The version is rejected before any state is cleared, so a refused file leaves
                // the current theme intact.
                if (version != 2 && version != 4)
                {
                    MessageBox.Show("You can only open Version 2 or Version 4 Themes. Creating a new theme allows you to convert it.", "Warning", MessageBoxButtons.OK);
                    return false;
                }

                // The old objects are deleted and replaced by a new array, so every AddNewObject
                // call below fills a fresh collection.
                Globals.MyObjects.DeleteAllObjects();
                Globals.MyObjects = new ThemeObjectArray();

                // This must run before the reads, because each ReadInteger and ReadBoolean below
                // uses the current Theme field as its fallback. A key missing from the file
                // therefore takes the default options value.
                SetDefaultOptions();

                Theme.Files.Ini = iniFileName;
                Theme.Name = FileIO.FolderFromFileName(iniFileName);
                // The Media and Logos folders are derived from the ini's folder. For example,
                // Themes\Blue\Theme.ini gives Path Themes\Blue, Media Themes\Blue\MEDIA and Logos
                // Themes\Blue\MEDIA\LOGOS.
                Theme.Folders.Path = System.IO.Path.GetDirectoryName(iniFileName);
                Theme.Folders.Media = System.IO.Path.Combine(Theme.Folders.Path, "MEDIA");
                Theme.Folders.Logos = System.IO.Path.Combine(Theme.Folders.Media, "LOGOS");
                Text = string.Format("GameEx Theme Editor {0} [{1}]", Globals.Version, Theme.Name);

                // Reads the version again into Theme, where it is already known to be 2 or 4.
                Theme.Version = ini.ReadInteger("General", "Version", Theme.Version);

                Theme.Width = ini.ReadInteger("General", "Width", Theme.Width);
                Theme.Height = ini.ReadInteger("General", "Height", Theme.Height);
                // ResX and ResY are loaded here, but SaveThemeIni writes Width and Height into
                // these keys, so a loaded resolution does not survive a save.
                Theme.ResX = ini.ReadInteger("General", "XResolution", Theme.ResX);
                Theme.ResY = ini.ReadInteger("General", "YResolution", Theme.ResY);
                Theme.ArcadeMode = ini.ReadBoolean("General", "ArcadeMode", Theme.ArcadeMode);
                Theme.AlphaChannel = ini.ReadBoolean("General", "AlphaChannel", Theme.AlphaChannel);
                Theme.PopUpDescription = ini.ReadBoolean("General", "EnablePopUpDescriptions", Theme.PopUpDescription);
                Theme.StaticStartPageList = ini.ReadBoolean("General", "StaticStartPageList", Theme.StaticStartPageList);
                Theme.WeatherConditionIcon = ini.ReadBoolean("Weather", "WeatherConditionIcon", Theme.WeatherConditionIcon);
                Theme.DontZoomStartPageLogos = ini.ReadBoolean("General", "DontZoomStartPageLogos", Theme.DontZoomStartPageLogos);
                // The literal "SNAP" (case and surrounding spaces ignored) sets both flags. Any
                // other value is read as a boolean for BackgroundImage and clears BackgroundSnap.
                if (ini.ReadString("General", "DisplayBackgroundImage", "True").ToUpper().Trim() == "SNAP")
                {
                    Theme.BackgroundImage = true;
                    Theme.BackgroundSnap = true;
                }
                else
                {
                    Theme.BackgroundImage = ini.ReadBoolean("General", "DisplayBackgroundImage", Theme.BackgroundImage);
                    Theme.BackgroundSnap = false;
                }
                Theme.AnimateBackground = ini.ReadBoolean("General", "AniBak", Theme.AnimateBackground);
                Theme.AlphaBlendVideos = ini.ReadBoolean("General", "AlphaBlendVideos", Theme.AlphaBlendVideos);
                Theme.WhiteDialogText = ini.ReadBoolean("General", "DialogTextWhite", Theme.WhiteDialogText);
                Theme.OutlineFonts = ini.ReadBoolean("General", "OutlineFonts", Theme.OutlineFonts);
                Theme.AnimatedSelector = ini.ReadBoolean("General", "AnimatedSelector", Theme.AnimatedSelector);
                Theme.ShowButtons = ini.ReadBoolean("General", "ShowButtons", Theme.ShowButtons);
                Theme.ShowWeather = ini.ReadBoolean("Weather", "Enabled", Theme.ShowWeather);
                Theme.ForeGroundTopMost = ini.ReadBoolean("General", "ForeGroundTopMost", Theme.ForeGroundTopMost);
                Theme.ShowDateTime = ini.ReadBoolean("General", "ShowDateTime", Theme.ShowDateTime);
                Theme.DisplayTitleText = ini.ReadBoolean("General", "DisplayTitleText", Theme.DisplayTitleText);
                Theme.ShowListNumbers = ini.ReadBoolean("General", "ShowListNumbers", Theme.ShowListNumbers);
                Theme.CustomEmulatorLayouts = ini.ReadBoolean("General", "CustomEmulatorLayouts", Theme.CustomEmulatorLayouts);
                Theme.CustomModuleLayouts = ini.ReadBoolean("General", "CustomModuleLayouts", Theme.CustomModuleLayouts);
                Theme.CustomControlPanel = ini.ReadBoolean("General", "CustomControlPanel", Theme.CustomControlPanel);
                Theme.DisplayEmulatorMenus = ini.ReadBoolean("General", "DisplayEmulatorMenus", Theme.DisplayEmulatorMenus);
                Theme.RotatePlus90 = ini.ReadBoolean("General", "RotatePlus90", Theme.RotatePlus90);
                Theme.LowerCaseTitleFont = ini.ReadBoolean("General", "LowerCaseTitleFont", Theme.LowerCaseTitleFont);
                Theme.ShowSelectionText = ini.ReadBoolean("General", "ShowSelectionText", Theme.ShowSelectionText);
                Theme.RightJustifyTitleText = ini.ReadBoolean("General", "RightJustifyTitleText", Theme.RightJustifyTitleText);

                // Colours are stored as signed ARGB integers. The fallback -1 is 0xFFFFFFFF,
                // opaque white, and -16777216 is 0xFF000000, opaque black.
                Theme.TextColor = Color.FromArgb(ini.ReadInteger("General", "TextColor", -1));
                Theme.OutlineColor = Color.FromArgb(ini.ReadInteger("General", "OutlineColor", -16777216));

                // The fixed image objects point at files directly in the theme folder (Snap.png)
                // or in Media. The file names are fixed, not read from the ini.
                Globals.MyObjects.AddNewObject(new ThemeObject("Screenshot", "Screenshot", "Screenshot", System.IO.Path.Combine(Theme.Folders.Path, "Snap.png"), 0f, 0, 0, ThemeObjectIniType.Hidden, true, false));
                Globals.MyObjects.AddNewObject(new ThemeObject("Background", "GameExIsLoading", "Loading", System.IO.Path.Combine(Theme.Folders.Media, "GameExIsLoading.png"), 8f, 0, 0, ThemeObjectIniType.Hidden, true, false));
                Globals.MyObjects.AddNewObject(new ThemeObject("Background", "Bak", "No Image", System.IO.Path.Combine(Theme.Folders.Media, "MAMEBak.png"), 9f, 0, 0, ThemeObjectIniType.Hidden, true, false));
                // The logo position comes from the [GameEx] Logo rectangle, with a fallback of
                // 0,0,467,114. Only its X and Y are passed to the object.
                var logoRect = ini.ReadRectangle("GameEx", "Logo", new Rectangle(0, 0, 467, 114));
                Globals.MyObjects.AddNewObject(new ThemeObject("GameEx", "GameExLogo", "Logo", System.IO.Path.Combine(Theme.Folders.Media, "GameExLogo.png"), 0f, logoRect.X, logoRect.Y, ThemeObjectIniType.Hidden, true, true));

                Globals.MyObjects.AddNewObject(new ThemeObject("Dialog", "Dialog", "Dialog", System.IO.Path.Combine(Theme.Folders.Media, "Dialog.png"), 0f, 0, 0, ThemeObjectIniType.Hidden, true, false));
                Globals.MyObjects.AddNewObject(new ThemeObject("Dialog", "Error", "Status", System.IO.Path.Combine(Theme.Folders.Media, "ErrorDialog.png"), 1f, 0, 0, ThemeObjectIniType.Hidden, true, false));
                Globals.MyObjects.AddNewObject(new ThemeObject("Dialog", "PleaseWait", "Please Wait", System.IO.Path.Combine(Theme.Folders.Media, "PleaseWait.png"), 2f, 0, 0, ThemeObjectIniType.Hidden, true, false));
                Globals.MyObjects.AddNewObject(new ThemeObject("Dialog", "PleaseWaitBar", "Please Wait Bar", System.IO.Path.Combine(Theme.Folders.Media, "PleaseWaitBar.png"), 3f, 0, 0, ThemeObjectIniType.Hidden, true, false));

                // The task bar and button loaders get the ini path rather than this IniFile
                // instance and read the file themselves.
                OpenTaskBar(Theme.Files.Ini);
                OpenButtons(Theme.Files.Ini);

                Globals.MyObjects.AddNewObject(new ThemeObject("Selection Bar", "Unselected", "Unselected", System.IO.Path.Combine(Theme.Folders.Media, "Unselected.png"), 0f, 0, 0, ThemeObjectIniType.Hidden, true, true));
                // Adds 16 selected bars for i from 0 to 15. When i is 0 the suffix is dropped:
                // name "Selected", file Selected.png, number 1. When i is 3 it gives "Selected3",
                // display "Selected 3", Selected3.png and number 4, so the numbers follow on from
                // Unselected's 0.
                for (var i = 0; i <= 15; i++)
                {
                    Globals.MyObjects.AddNewObject(new ThemeObject("Selection Bar", "Selected" + (i == 0 ? "" : i.ToString()), "Selected" + (i == 0 ? "" : " " + i.ToString()), System.IO.Path.Combine(Theme.Folders.Media, "Selected" + (i == 0 ? "" : i.ToString()) + ".png"), i + 1, 0, 0, ThemeObjectIniType.Hidden, true, true));
                }

                Globals.MyObjects.AddNewObject(new ThemeObject("Volume", "On", "On", System.IO.Path.Combine(Theme.Folders.Media, "VolGreen.png"), 0f, 0, 0, ThemeObjectIniType.Hidden, true, true));
                Globals.MyObjects.AddNewObject(new ThemeObject("Volume", "Off", "Off", System.IO.Path.Combine(Theme.Folders.Media, "VolGrey.png"), 1f, 0, 0, ThemeObjectIniType.Hidden, true, true));

                OpenLayout(Theme.Files.Ini, "Layout", ThemeObjectIniType.Normal);

                var fontName = ini.ReadString("General", "Font", Globals.DefaultMainFontName);
                // The default size scales the global default by Theme.Width / 800. For example, a
                // default of 20 at width 1024 gives 20 / 800 * 1024 = 25.6, which rounds to 26. An
                // explicit MainFontSize key overrides this.
                var fontSize = ini.ReadInteger("General", "MainFontSize", (int)Math.Round((double)(Globals.DefaultMainFontSize / 800f * Theme.Width)));
                var fontStyle = ini.ReadInteger("General", "FontStyle", (int)Globals.DefaultMainFontStyle);
                // If the stored style cannot be used, the error is logged and the font is retried
                // as Regular with the same name and size. A second failure falls through to the
                // outer catch and aborts the load.
                try
                {
                    Theme.MainFont = new Font(fontName, fontSize, (FontStyle)fontStyle);
                }
                catch (Exception ex)
                {
                    LogFile.WriteEntry("OpenTheme (MainFont)", "frmMain", ex.Message, ex.StackTrace);
                    Theme.MainFont = new Font(fontName, fontSize, FontStyle.Regular);
                }

                fontName = ini.ReadString("General", "TitleFont", Globals.DefaultTitleFontName);
                fontSize = ini.ReadInteger("General", "TitleFontSize", (int)Math.Round((double)(Globals.DefaultTitleFontSize / 800f * Theme.Width)));
                fontStyle = ini.ReadInteger("General", "TitleFontStyle", (int)Globals.DefaultTitleFontStyle);
                // Same fallback as the main font: log the error and retry as Regular. A second
                // failure aborts the whole load.
                try
                {
                    Theme.TitleFont = new Font(fontName, fontSize, (FontStyle)fontStyle);
                }
                catch (Exception ex)
                {
                    LogFile.WriteEntry("OpenTheme (TitleFont)", "frmMain", ex.Message, ex.StackTrace);
                    Theme.TitleFont = new Font(fontName, fontSize, FontStyle.Regular);
                }

                // GetLogos fills LogoArray. The Logos node is cleared first so logos from an
                // earlier theme do not remain, then one object and one tree child is added per
                // file. Both use the file name without its extension, and the object takes the
                // loop index as its number.
                GetLogos();
                GetObjectNode(trvObjectBrowser, "Logos").Nodes.Clear();
                for (var i = 0; i <= LogoArray.Count - 1; i++)
                {
                    Globals.MyObjects.AddNewObject(new ThemeObject("Logos", System.IO.Path.GetFileNameWithoutExtension(LogoArray[i]), System.IO.Path.GetFileNameWithoutExtension(LogoArray[i]), System.IO.Path.Combine(Theme.Folders.Logos, LogoArray[i]), i, 0, 0, ThemeObjectIniType.Hidden, true, true));
                    GetObjectNode(trvObjectBrowser, "Logos").Nodes.Add(System.IO.Path.GetFileNameWithoutExtension(LogoArray[i]));
                }

                OpenModules();

                // The old emulator nodes are removed using the current Globals.EmulatorList. This
                // has to happen before GetMainEmulators replaces that list, or the previous
                // theme's nodes could no longer be found by name.
                GetObjectNode(trvObjectBrowser, "Emu Background").Nodes.Clear();
                GetObjectNode(trvObjectBrowser, "Emu Foreground").Nodes.Clear();
                foreach (var emu in Globals.EmulatorList)
                {
                    GetObjectNode(trvObjectBrowser, emu).Remove();
                    GetObjectNode(trvTemplates, emu).Remove();
                }

                GetMainEmulators();

                // Each emulator gets a top-level browser node with image 10 and one child per
                // entry in Globals.LayoutObjectNames.
                foreach (var emu in Globals.EmulatorList)
                {
                    var node = trvObjectBrowser.Nodes.Add(emu);
                    node.ImageIndex = 10;
                    node.SelectedImageIndex = 10;
                    for (var i = 0; i <= Globals.LayoutObjectNames.Length - 1; i++)
                    {
                        node.Nodes.Add(Globals.LayoutObjectNames[i]);
                    }
                    node = null;
                }
                // Each emulator name is also added as a root in the templates tree and as a child
                // of both the Emu Background and Emu Foreground groups.
                foreach (var emu in Globals.EmulatorList)
                {
                    trvTemplates.Nodes.Add(emu);
                    var node = GetObjectNode(trvObjectBrowser, "Emu Background");
                    node.ImageIndex = 2;
                    node.SelectedImageIndex = 2;
                    node.Nodes.Add(emu);
                    node = GetObjectNode(trvObjectBrowser, "Emu Foreground");
                    node.ImageIndex = 2;
                    node.SelectedImageIndex = 2;
                    node.Nodes.Add(emu);
                }

                // OpenEmulators runs after the emulator nodes exist. The control panel is loaded
                // only when the theme's CustomControlPanel flag is set.
                OpenEmulators();
                if (Theme.CustomControlPanel)
                {
                    OpenControlPanel();
                }
                // This dereferences a Menu object for every emulator in the list, so it must run
                // after the emulator objects have been added.
                SetEmulatorMenuVisible();

                // Fonts and text colour are pushed to the objects only now, once every loader has
                // added its objects, so none are missed.
                Globals.MyObjects.SetMainFont(Theme.MainFont);
                Globals.MyObjects.SetTitleFont(Theme.TitleFont);
                Globals.MyObjects.SetColor(Theme.TextColor);

                // The previous canvas is disposed before a new one is created at the theme's size,
                // and picMain is pointed at the new bitmap.
                if (Globals.MainBitmap != null)
                {
                    Globals.MainBitmap.Dispose();
                    Globals.MainBitmap = null;
                }

                LogFile.WriteEntry("Creating MainBitmap (" + Theme.Width.ToString() + " x " + Theme.Height.ToString() + ")");
                Globals.MainBitmap = new Bitmap(Theme.Width, Theme.Height);
                picMain.Image = Globals.MainBitmap;

                // Setting SelectedNode raises AfterSelect, which switches to template mode and
                // clears the object selection before the first draw. This needs at least four root
                // nodes in the templates tree.
                trvTemplates.SelectedNode = trvTemplates.Nodes[3];
                DrawObjects();

                // This is the only place the flag is set, and it unlocks the tool and import
                // commands.
                bThemeLoaded = true;
                return true;
            }
            catch (Exception ex)
            {
                // The full exception text, including the stack trace, is shown to the user as well
                // as logged.
                LogFile.WriteEntry("OpenTheme", "frmMain", ex.Message, ex.StackTrace);
                MessageBox.Show(ex.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }
        }



        /// <summary>
        /// Returns OpenTheme's result, or false if the dialog is cancelled. The filter only lists
        /// files named Theme.ini.
        /// </summary>
        public bool OpenThemeIni()
        {
            var dlgTheme = new OpenFileDialog()
            {
                InitialDirectory = Folders.Themes,
                Filter = "Theme Files (Theme.ini).|Theme.ini"
            };

            // CheckFileExists is the dialog's option flag, not a test made here. It is true by
            // default, so the second condition holds unless that option is turned off.
            if (dlgTheme.ShowDialog(this) == DialogResult.OK && dlgTheme.CheckFileExists)
            {
                return OpenTheme(dlgTheme.FileName);
            }

            return false;
        }



        /// <summary>
        /// Writes every general setting back to the given ini, then has the object collection write
        /// its own entries. A null or empty name writes nothing, and any error is logged and shown
        /// rather than thrown.
        /// </summary>
        void SaveThemeIni(string iniFileName)
        {
            try
            {
                if (!string.IsNullOrEmpty(iniFileName))
                {
                    var ini = new IniFile(iniFileName);
                    ini.WriteInteger("General", "Version", Theme.Version);
                    ini.WriteInteger("General", "Width", Theme.Width);
                    ini.WriteInteger("General", "Height", Theme.Height);
                    // The resolution keys are written from Width and Height, not from ResX and
                    // ResY.
                    ini.WriteInteger("General", "XResolution", Theme.Width);
                    ini.WriteInteger("General", "YResolution", Theme.Height);
                    ini.WriteBoolean("General", "ArcadeMode", Theme.ArcadeMode);
                    ini.WriteBoolean("General", "AlphaChannel", Theme.AlphaChannel);
                    ini.WriteBoolean("General", "EnablePopUpDescriptions", Theme.PopUpDescription);
                    ini.WriteBoolean("General", "StaticStartPageList", Theme.StaticStartPageList);
                    ini.WriteBoolean("Weather", "WeatherConditionIcon", Theme.WeatherConditionIcon);
                    ini.WriteBoolean("General", "DontZoomStartPageLogos", Theme.DontZoomStartPageLogos);
                    // "Snap" is written only when both flags are set. Otherwise the boolean's
                    // ToString gives "True" or "False", which the load path reads back with
                    // ReadBoolean.
                    if (Theme.BackgroundImage && Theme.BackgroundSnap)
                    {
                        ini.WriteString("General", "DisplayBackgroundImage", "Snap");
                    }
                    else
                    {
                        ini.WriteString("General", "DisplayBackgroundImage", Theme.BackgroundImage.ToString());
                    }
                    ini.WriteBoolean("General", "AniBak", Theme.AnimateBackground);
                    ini.WriteBoolean("General", "AlphaBlendVideos", Theme.AlphaBlendVideos);
                    ini.WriteBoolean("General", "DialogTextWhite", Theme.WhiteDialogText);
                    ini.WriteBoolean("General", "OutlineFonts", Theme.OutlineFonts);
                    ini.WriteBoolean("General", "AnimatedSelector", Theme.AnimatedSelector);
                    ini.WriteBoolean("General", "ShowButtons", Theme.ShowButtons);
                    ini.WriteBoolean("Weather", "Enabled", Theme.ShowWeather);
                    ini.WriteBoolean("General", "ForeGroundTopMost", Theme.ForeGroundTopMost);
                    ini.WriteBoolean("General", "ShowDateTime", Theme.ShowDateTime);
                    ini.WriteBoolean("General", "DisplayTitleText", Theme.DisplayTitleText);
                    ini.WriteBoolean("General", "ShowListNumbers", Theme.ShowListNumbers);
                    ini.WriteBoolean("General", "CustomEmulatorLayouts", Theme.CustomEmulatorLayouts);
                    ini.WriteBoolean("General", "CustomModuleLayouts", Theme.CustomModuleLayouts);
                    ini.WriteBoolean("General", "CustomControlPanel", Theme.CustomControlPanel);
                    ini.WriteBoolean("General", "DisplayEmulatorMenus", Theme.DisplayEmulatorMenus);
                    ini.WriteBoolean("General", "RotatePlus90", Theme.RotatePlus90);
                    ini.WriteString("General", "Font", Theme.MainFont.Name);
                    // Font sizes are saved as whole numbers, so a 25.6 point font is stored as 26
                    // and reloads at that size.
                    ini.WriteInteger("General", "MainFontSize", (int)Math.Round((double)Theme.MainFont.Size));
                    ini.WriteInteger("General", "FontStyle", (int)Theme.MainFont.Style);
                    ini.WriteString("General", "TitleFont", Theme.TitleFont.Name);
                    ini.WriteInteger("General", "TitleFontSize", (int)Math.Round((double)Theme.TitleFont.Size));
                    ini.WriteInteger("General", "TitleFontStyle", (int)Theme.TitleFont.Style);
                    // ToArgb is the inverse of the Color.FromArgb read in OpenTheme, so colours
                    // round-trip as the same signed integer.
                    ini.WriteInteger("General", "TextColor", Theme.TextColor.ToArgb());
                    ini.WriteInteger("General", "OutlineColor", Theme.OutlineColor.ToArgb());
                    ini.WriteBoolean("General", "LowerCaseTitleFont", Theme.LowerCaseTitleFont);
                    ini.WriteBoolean("General", "ShowSelectionText", Theme.ShowSelectionText);
                    ini.WriteBoolean("General", "RightJustifyTitleText", Theme.RightJustifyTitleText);

                    // Object entries are written after the general keys, into the same file.
                    Globals.MyObjects.SaveThemeIni(iniFileName);
                }
            }
            catch (Exception ex)
            {
                LogFile.WriteEntry("SaveThemeIni", "frmMain", ex.Message, ex.StackTrace);
                MessageBox.Show("An error occured while attempting to save the theme." + Environment.NewLine + ex.Message + Environment.NewLine + ex.StackTrace, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }



        /// <summary>
        /// Saves to a file picked in the dialog, and does nothing if the dialog is cancelled.
        /// Theme.Files.Ini is not changed, so later saves still target the theme's original path.
        /// </summary>
        void SaveAsThemeIni()
        {
            var dlgThemeFile = new SaveFileDialog()
            {
                Filter = "Theme Files(Theme.ini).|Theme.ini"
            };

            if (dlgThemeFile.ShowDialog(this) == DialogResult.OK)
            {
                SaveThemeIni(dlgThemeFile.FileName);
            }
        }



        /// <summary>
        /// Shows or hides every emulator's Menu object to match Theme.DisplayEmulatorMenus. It is
        /// called after loading, and relies on each listed emulator having a Menu object.
        /// </summary>
        public void SetEmulatorMenuVisible()
        {
            foreach (var name in Globals.EmulatorList)
            {
                Globals.MyObjects.GetObjectByCategoryName(name, "Menu").Show = Theme.DisplayEmulatorMenus;
            }
        }



        #endregion



        #region Event Handlers



        #region Menu Event Handlers



        #region File Menu



        void mnuOpen_Click(object sender, EventArgs e)
        {
            OpenThemeIni();
        }



        void mnuSave_Click(object sender, EventArgs e)
        {
            SaveAll();
        }


        void mnuSaveAs_Click(object sender, EventArgs e)
        {
            SaveAsThemeIni();
        }



        void mnuPrint_Click(object sender, EventArgs e)
        {
            PrintTemplate();
        }



        /// <summary>
        /// The import only runs once a theme has been loaded.
        /// </summary>
        void mnuImportMameWah_Click(object sender, EventArgs e)
        {
            if (bThemeLoaded)
            {
                ImportMameWah.OpenMameWahLayout();
            }
        }



        void mnuNew_Click(object sender, EventArgs e)
        {
            NewTheme();
        }



        void mnuExit_Click(object sender, EventArgs e)
        {
            Close();
        }



        #endregion



        #region Edit Menu

        /// <summary>
        /// The About dialog is modal and is disposed as soon as it closes.
        /// </summary>
        void mnuAbout_Click(object sender, EventArgs e)
        {
            var about = new frmAbout();
            about.ShowDialog(this);
            about.Dispose();
        }



        void mnuCopy_Click(object sender, EventArgs e)
        {
            CopyObject();
        }



        void mnuPaste_Click(object sender, EventArgs e)
        {
            PasteObject();
        }



        /// <summary>
        /// Acts only on a valid selection. After changing the object it redraws the canvas and sets
        /// bSaveOnExit to mark the theme as changed. The rotate and align handlers below follow the
        /// same pattern.
        /// </summary>
        void mnuFlipVertical_Click(object sender, EventArgs e)
        {
            if (Globals.MyObjects.IsValidSelection())
            {
                Globals.MyObjects.GetSelectedObject().FlipVertical();
                DrawObjects();
                Globals.bSaveOnExit = true;
            }
        }



        void mnuFlipHorizontal_Click(object sender, EventArgs e)
        {
            if (Globals.MyObjects.IsValidSelection())
            {
                Globals.MyObjects.GetSelectedObject().FlipHorizontal();
                DrawObjects();
                Globals.bSaveOnExit = true;
            }
        }



        void mnuRotateCW_Click(object sender, EventArgs e)
        {
            if (Globals.MyObjects.IsValidSelection())
            {
                Globals.MyObjects.GetSelectedObject().RotateCW();
                DrawObjects();
                Globals.bSaveOnExit = true;
            }
        }



        /// <summary>
        /// Unlike the flips and clockwise rotation, this also refreshes the selected object's
        /// displayed properties before redrawing.
        /// </summary>
        void mnuRotateCCW_Click(object sender, EventArgs e)
        {
            if (Globals.MyObjects.IsValidSelection())
            {
                Globals.MyObjects.GetSelectedObject().RotateCCW();
                DisplaySelectedObject();
                DrawObjects();
                Globals.bSaveOnExit = true;
            }
        }



        void mnuAlignLeft_Click(object sender, EventArgs e)
        {
            if (Globals.MyObjects.IsValidSelection())
            {
                Globals.MyObjects.GetSelectedObject().AlignLeft();
                DisplaySelectedObject();
                DrawObjects();
                Globals.bSaveOnExit = true;
            }
        }



        void mnuHorizontalCenter_Click(object sender, EventArgs e)
        {
            if (Globals.MyObjects.IsValidSelection())
            {
                // Centring needs the canvas extent, so it gets Theme.Width. AlignRight also takes
                // the width, and VerticalCenter and AlignBottom take Theme.Height. AlignLeft and
                // AlignTop need no extent.
                Globals.MyObjects.GetSelectedObject().HorizontalCenter(Theme.Width);
                DisplaySelectedObject();
                DrawObjects();
                Globals.bSaveOnExit = true;
            }
        }



        void mnuAlignRight_Click(object sender, EventArgs e)
        {
            if (Globals.MyObjects.IsValidSelection())
            {
                Globals.MyObjects.GetSelectedObject().AlignRight(Theme.Width);
                DisplaySelectedObject();
                DrawObjects();
                Globals.bSaveOnExit = true;
            }
        }



        void mnuAlignTop_Click(object sender, EventArgs e)
        {
            if (Globals.MyObjects.IsValidSelection())
            {
                Globals.MyObjects.GetSelectedObject().AlignTop();
                DisplaySelectedObject();
                DrawObjects();
                Globals.bSaveOnExit = true;
            }
        }



        void mnuVerticalCenter_Click(object sender, EventArgs e)
        {
            if (Globals.MyObjects.IsValidSelection())
            {
                Globals.MyObjects.GetSelectedObject().VerticalCenter(Theme.Height);
                DisplaySelectedObject();
                DrawObjects();
                Globals.bSaveOnExit = true;
            }
        }



        void mnuAlignBottom_Click(object sender, EventArgs e)
        {
            if (Globals.MyObjects.IsValidSelection())
            {
                Globals.MyObjects.GetSelectedObject().AlignBottom(Theme.Height);
                DisplaySelectedObject();
                DrawObjects();
                Globals.bSaveOnExit = true;
            }
        }



        /// <summary>
        /// Opens the colour dialog without blocking, and only when an object is selected. This
        /// handler neither redraws nor sets bSaveOnExit.
        /// </summary>
        void mnuAdjustColour_Click(object sender, EventArgs e)
        {
            if (Globals.MyObjects.IsValidSelection())
            {
                var adjustColour = new frmAdjustColour();
                adjustColour.Show();
            }
        }



        #endregion



        #region Tools Menu

        /// <summary>
        /// Shows the welcome form modally and disposes it when it closes.
        /// </summary>
        void ShowWelcomeScreen()
        {
            var welcome = new frmWelcome();
            welcome.ShowDialog(this);
            welcome.Dispose();
        }



        /// <summary>
        /// The audio, video and selector bar editors open only after a theme has loaded, each as a
        /// modal dialog that is disposed when it closes.
        /// </summary>
        void mnuAudio_Click(object sender, EventArgs e)
        {
            if (bThemeLoaded)
            {
                var audio = new frmAudio();
                audio.ShowDialog(this);
                audio.Dispose();
            }
        }



        void mnuVideo_Click(object sender, EventArgs e)
        {
            if (bThemeLoaded)
            {
                var video = new frmVideo();
                video.ShowDialog(this);
                video.Dispose();
            }
        }



        void mnuSelectorBarEditor_Click(object sender, EventArgs e)
        {
            if (bThemeLoaded)
            {
                var selectorBarEditor = new frmSelectorBarEditor();
                selectorBarEditor.ShowDialog(this);
                selectorBarEditor.Dispose();
            }
        }



        /// <summary>
        /// Whatever the dialog result, Theme's fonts and text colour are reapplied to every object
        /// afterwards and the canvas is redrawn.
        /// </summary>
        void mnuOptions_Click(object sender, EventArgs e)
        {
            var options = new frmOptions();
            options.ShowDialog(this);
            options.Dispose();
            Globals.MyObjects.SetMainFont(Theme.MainFont);
            Globals.MyObjects.SetTitleFont(Theme.TitleFont);
            Globals.MyObjects.SetColor(Theme.TextColor);
            DrawObjects();
        }



        /// <summary>
        /// Available only in template mode. It renders the template objects onto a new bitmap at
        /// the theme's size and saves it to the chosen file. The Graphics object is disposed in a
        /// finally block even if rendering or saving throws, and the bitmap through using.
        /// </summary>
        void mnuExportTemplate_Click(object sender, EventArgs e)
        {
            if (bTemplateMode)
            {
                var dlgSave = new SaveFileDialog()
                {
                    Filter = "Image Files (*.bmp;*.jpg;*.gif;*.png).|*.bmp;*.jpg;*.gif;*.png"
                };
                if (dlgSave.ShowDialog(this) == DialogResult.OK)
                {
                    using (var bitmap = new Bitmap(Theme.Width, Theme.Height))
                    {
                        var graphics = Graphics.FromImage(bitmap);
                        try
                        {
                            RenderTemplateObjects(ref graphics);
                            bitmap.Save(dlgSave.FileName);
                        }
                        finally
                        {
                            graphics.Dispose();
                        }
                    }
                }
            }
        }



        #endregion



        /// <summary>
        /// Picking a template switches to template mode and clears the object selection (-1) before
        /// the template is checked, displayed and drawn. OpenTheme triggers this by setting
        /// SelectedNode.
        /// </summary>
        void trvTemplates_AfterSelect(object sender, TreeViewEventArgs e)
        {
            bTemplateMode = true;
            Globals.MyObjects.SelectedObject = -1;
            CheckTemplateObject();
            DisplaySelectedObject();
            DrawObjects();
        }



        #endregion



        #endregion



        #endregion



        #endregion
    }
}
