/*
 * Makes a new theme by copying a source theme folder into the themes folder under a new name and
 * then editing the copy's Theme.ini. The Ok handler drives everything: it reads the source version
 * and ThemeImages setting, copies the folders, optionally rescales layout and font sizes to a
 * custom width and height, sets the version, opens the result in the main form, and for version 1
 * or 3 themes right-justifies the title. The size boxes accept digits only, and typing in either
 * one selects Custom Size.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using Microsoft.VisualBasic;

namespace ThemeEditor
{
	public partial class frmNewTheme
	{
		/// <summary>
		/// The Load handler later fills in the default custom size and focuses the name box.
		/// </summary>
		public frmNewTheme()
		{
			Load += frmNewTheme_Load;

			//This call is required by the Windows Form Designer.
			InitializeComponent();
		}

		/// <summary>
		/// Scales one value by newWidth/oldWidth and rounds to the nearest whole number. For
		/// example, 20 going from 800 to 1024 gives 20 / 800 * 1024 = 25.6, which becomes 26.
		/// oldWidth must not be zero.
		/// </summary>
		private int GetRatioInteger(int @int, int oldWidth, int newWidth)
		{
			double Result = Math.Round(@int / (float) oldWidth * newWidth);
			return (int) Result;
		}

		/// <summary>
		/// Turns each side into a fraction of the old size, then multiplies by the new size, so X
		/// and Width follow the width ratio and Y and Height follow the height ratio. For example,
		/// (100, 50, 200, 30) going from 800x600 to 1024x768 gives (128, 64, 256, 38). Each part is
		/// rounded on its own, so the right edge can land one pixel off. An empty rectangle stays
		/// all zeros.
		/// </summary>
		private Rectangle GetRatioRect(Rectangle Rect, int oldWidth, int oldHeight, int newWidth, int newHeight)
		{
			RectangleF Result = new RectangleF(Rect.X / (float) oldWidth, Rect.Y / (float) oldHeight, Rect.Width / (float) oldWidth, Rect.Height / (float) oldHeight);
			return new Rectangle((int) Math.Round(Result.X * newWidth), (int) Math.Round(Result.Y * newHeight), (int) Math.Round(Result.Width * newWidth), (int) Math.Round(Result.Height * newHeight));
		}

		/// <summary>
		/// Reads, scales and writes back each entry of the same ini file in place. It runs before
		/// SetThemeSize, so oldWidth and oldHeight are still the stored size. A missing rectangle
		/// is read as Rectangle.Empty, so it scales to zeros.
		/// </summary>
		private void ResizeTheme(string themeFile, int oldWidth, int oldHeight, int newWidth, int newHeight)
		{
			var iniFile = new IniFile(themeFile);
			// When the key is missing, the default font size is first scaled from an 800-wide base
			// to oldWidth and then passed through the old/new ratio as well. For example, with a
			// stored size of 12 and 800 to 1024, the result is round(12 / 800 * 1024) = 15.
			iniFile.WriteInteger("General", "TitleFontSize", GetRatioInteger(iniFile.ReadInteger("General", "TitleFontSize", (int) Math.Round(Globals.DefaultTitleFontSize / 800f * oldWidth)), oldWidth, newWidth));
			// Same treatment as the title font size, using the main font's own default.
			iniFile.WriteInteger("General", "MainFontSize", GetRatioInteger(iniFile.ReadInteger("General", "MainFontSize", (int) Math.Round((Globals.DefaultMainFontSize / 800f) * oldWidth)), oldWidth, newWidth));
			iniFile.WriteRectangle("Layout", "Title", GetRatioRect(iniFile.ReadRectangle("Layout", "Title", Rectangle.Empty), oldWidth, oldHeight, newWidth, newHeight));
			iniFile.WriteRectangle("Layout", "Date", GetRatioRect(iniFile.ReadRectangle("Layout", "Date", Rectangle.Empty), oldWidth, oldHeight, newWidth, newHeight));
			iniFile.WriteRectangle("Layout", "Time", GetRatioRect(iniFile.ReadRectangle("Layout", "Time", Rectangle.Empty), oldWidth, oldHeight, newWidth, newHeight));
			iniFile.WriteRectangle("Layout", "List", GetRatioRect(iniFile.ReadRectangle("Layout", "List", Rectangle.Empty), oldWidth, oldHeight, newWidth, newHeight));
			iniFile.WriteRectangle("Layout", "SelectLine1", GetRatioRect(iniFile.ReadRectangle("Layout", "SelectLine1", Rectangle.Empty), oldWidth, oldHeight, newWidth, newHeight));
			iniFile.WriteRectangle("Layout", "SelectLine2", GetRatioRect(iniFile.ReadRectangle("Layout", "SelectLine2", Rectangle.Empty), oldWidth, oldHeight, newWidth, newHeight));
			iniFile.WriteRectangle("Layout", "Image", GetRatioRect(iniFile.ReadRectangle("Layout", "Image", Rectangle.Empty), oldWidth, oldHeight, newWidth, newHeight));
			iniFile.WriteRectangle("Layout", "Image2", GetRatioRect(iniFile.ReadRectangle("Layout", "Image2", Rectangle.Empty), oldWidth, oldHeight, newWidth, newHeight));
			iniFile.WriteRectangle("Layout", "Description", GetRatioRect(iniFile.ReadRectangle("Layout", "Description", Rectangle.Empty), oldWidth, oldHeight, newWidth, newHeight));
			iniFile.WriteRectangle("Layout", "Scroller", GetRatioRect(iniFile.ReadRectangle("Layout", "Scroller", Rectangle.Empty), oldWidth, oldHeight, newWidth, newHeight));
			iniFile.WriteRectangle("Layout", "Weather", GetRatioRect(iniFile.ReadRectangle("Layout", "Weather", Rectangle.Empty), oldWidth, oldHeight, newWidth, newHeight));
			iniFile.WriteRectangle("Layout", "Menu", GetRatioRect(iniFile.ReadRectangle("Layout", "Menu", Rectangle.Empty), oldWidth, oldHeight, newWidth, newHeight));
			iniFile.WriteRectangle("Layout", "ListNum", GetRatioRect(iniFile.ReadRectangle("Layout", "ListNum", Rectangle.Empty), oldWidth, oldHeight, newWidth, newHeight));
			// Button rectangles in the Buttons section are scaled the same way as those in the
			// Layout section.
			iniFile.WriteRectangle("Buttons", "ArrowDown", GetRatioRect(iniFile.ReadRectangle("Buttons", "ArrowDown", Rectangle.Empty), oldWidth, oldHeight, newWidth, newHeight));
			iniFile.WriteRectangle("Buttons", "ArrowDownPressed", GetRatioRect(iniFile.ReadRectangle("Buttons", "ArrowDownPressed", Rectangle.Empty), oldWidth, oldHeight, newWidth, newHeight));
			iniFile.WriteRectangle("Buttons", "ArrowUp", GetRatioRect(iniFile.ReadRectangle("Buttons", "ArrowUp", Rectangle.Empty), oldWidth, oldHeight, newWidth, newHeight));
			iniFile.WriteRectangle("Buttons", "ArrowUpPressed", GetRatioRect(iniFile.ReadRectangle("Buttons", "ArrowUpPressed", Rectangle.Empty), oldWidth, oldHeight, newWidth, newHeight));
			iniFile.WriteRectangle("Buttons", "HomeNoFocus", GetRatioRect(iniFile.ReadRectangle("Buttons", "HomeNoFocus", Rectangle.Empty), oldWidth, oldHeight, newWidth, newHeight));
			iniFile.WriteRectangle("Buttons", "HomeFocus", GetRatioRect(iniFile.ReadRectangle("Buttons", "HomeFocus", Rectangle.Empty), oldWidth, oldHeight, newWidth, newHeight));
			iniFile.WriteRectangle("Buttons", "ExitNoFocus", GetRatioRect(iniFile.ReadRectangle("Buttons", "ExitNoFocus", Rectangle.Empty), oldWidth, oldHeight, newWidth, newHeight));
			iniFile.WriteRectangle("Buttons", "ExitFocus", GetRatioRect(iniFile.ReadRectangle("Buttons", "ExitFocus", Rectangle.Empty), oldWidth, oldHeight, newWidth, newHeight));
			iniFile.WriteRectangle("Buttons", "ExitSelect", GetRatioRect(iniFile.ReadRectangle("Buttons", "ExitSelect", Rectangle.Empty), oldWidth, oldHeight, newWidth, newHeight));
		}

		/// <summary>
		/// Works on the objects already loaded into Globals.MyObjects, so the theme must be opened
		/// in the main form first. It moves the title so that its right edge matches the list's
		/// right edge. For example, a list at X=40 with Width=700 and a title 300 wide gives
		/// title.X = 440. Both rectangles are then written to the ini file.
		/// </summary>
		private void RightJustifyTitleText(string themeFile)
		{
			var iniFile = new IniFile(themeFile);

			ThemeObject list = Globals.MyObjects.GetObjectByCategoryName("Layout", "List");
			ThemeObject title = Globals.MyObjects.GetObjectByCategoryName("Layout", "Title");

			title.X = list.X + list.Width - title.Width;
			iniFile.WriteRectangle("Layout", "List", new Rectangle(list.X, list.Y, list.Width, list.Height));
			iniFile.WriteRectangle("Layout", "Title", new Rectangle(title.X, title.Y, title.Width, title.Height));
		}

		/// <summary>
		/// Returns null both when the file is missing and when the key is absent.
		/// </summary>
		private string GetIniOption(string themeFile, string section, string key)
		{
			string Result = null;
			if (File.Exists(themeFile))
			{
				var IniFile = new IniFile(themeFile);
				Result = IniFile.ReadString(section, key, null);
			}
			return Result;
		}

		/// <summary>
		/// Returns def both when the file is missing and when the key is absent.
		/// </summary>
		private string GetIniOptionDefault(string themeFile, string section, string key, string def)
		{
			string Result = def;
			if (File.Exists(themeFile))
			{
				var IniFile = new IniFile(themeFile);
				Result = IniFile.ReadString(section, key, def);
			}
			return Result;
		}

		/// <summary>
		/// Does nothing if the file does not exist.
		/// </summary>
		private void SetIniOption(string themeFile, string section, string key, string value)
		{
			if (File.Exists(themeFile))
			{
				var IniFile = new IniFile(themeFile);
				IniFile.WriteString(section, key, value);
			}
		}

		/// <summary>
		/// Writes the same pair of numbers to both Width/Height and XResolution/YResolution.
		/// </summary>
		private void SetThemeSize(string themeFile, int width, int height)
		{
			if (File.Exists(themeFile))
			{
				var IniFile = new IniFile(themeFile);
				IniFile.WriteString("General", "Width", width.ToString());
				IniFile.WriteString("General", "Height", height.ToString());
				IniFile.WriteString("General", "XResolution", width.ToString());
				IniFile.WriteString("General", "YResolution", height.ToString());
			}
		}

		/// <summary>
		/// A missing file gives 0x0. A missing key falls back to 800 for width or 600 for height.
		/// </summary>
		private Size GetThemeSize(string themeFile)
		{
			Size Result = new Size();
			if (File.Exists(themeFile))
			{
				var IniFile = new IniFile(themeFile);
				int width = IniFile.ReadInteger("General", "Width", 800);
				int height = IniFile.ReadInteger("General", "Height", 600);
				Result = new Size(width, height);
			}
			return Result;
		}

		private void btnBrowseThemes_Click(object sender, EventArgs e)
		{
			var folderBrowserDialog = new FolderBrowserDialog();
			folderBrowserDialog.SelectedPath = Folders.Themes;
			// The chosen path is used only when the dialog is confirmed and the folder exists.
			if (folderBrowserDialog.ShowDialog(this) == DialogResult.OK && Directory.Exists(folderBrowserDialog.SelectedPath))
			{
				txtThemeSource.Text = folderBrowserDialog.SelectedPath;
			}
		}

		private void btnOk_Click(object sender, EventArgs e)
		{
			// Needs both a name and a source folder; otherwise the click does nothing and the
			// dialog stays open.
			if (!string.IsNullOrEmpty(txtThemeName.Text) & !string.IsNullOrEmpty(txtThemeSource.Text))
			{
				string sourceThemeFolder = txtThemeSource.Text;
				string newThemeFolder = Path.Combine(Folders.Themes, txtThemeName.Text);
				string toolBarFolder = Path.Combine(newThemeFolder, "MEDIA");
				var sourceThemeFile = Path.Combine(sourceThemeFolder, "Theme.ini");
				var newThemeFile = Path.Combine(newThemeFolder, "Theme.ini");
				// Read from the source before copying, with a missing Version key treated as "1".
				var themeVersion = Convert.StrToInt(GetIniOptionDefault(sourceThemeFile, "General", "Version", "1"), 0);
				// ThemeImages names a separate folder under the themes folder that holds this
				// theme's images.
				var themeImages = GetIniOption(sourceThemeFile, "General", "ThemeImages");

				// The rest of the steps run only if this copy reports success; otherwise the
				// dialog stays open.
				if (FileIO.CopyDirectory(sourceThemeFolder, newThemeFolder, false))
				{
					if (!string.IsNullOrEmpty(themeImages))
					{
						// Merges the named image folder into the new theme. ThemeImages is cleared
						// only when this copy succeeds, so the new theme stops pointing at the
						// shared folder only once it has its own copy of the images.
						sourceThemeFolder = Path.Combine(Folders.Themes, themeImages);
						if (!string.IsNullOrEmpty(sourceThemeFolder) && FileIO.CopyDirectory(sourceThemeFolder, newThemeFolder, true))
						{
							SetIniOption(newThemeFile, "General", "ThemeImages", null);
						}
					}

					if (rdoCustomSize.Checked)
					{
						// Only version 2 and 4 themes have their layout rescaled, but every
						// version gets the new size written.
						if (themeVersion == 2 | themeVersion == 4)
						{
							// Must be read before SetThemeSize overwrites Width and Height, or the
							// scaling ratio would be 1.
							Size size = GetThemeSize(newThemeFile);
							ResizeTheme(newThemeFile, size.Width, size.Height, Convert.StrToInt(txtWidth.Text, 0), Convert.StrToInt(txtHeight.Text, 0));
						}
						SetThemeSize(newThemeFile, Convert.StrToInt(txtWidth.Text, 0), Convert.StrToInt(txtHeight.Text, 0));
					}

					// A version 2 theme becomes version 4 only when Version 4 is picked
					// explicitly; Auto Version leaves it at 2. The Menu entry is cleared as part
					// of the upgrade.
					if (themeVersion == 2 & rdoVersion4.Checked)
					{
						SetIniOption(newThemeFile, "Layout", "Menu", null);
						SetIniOption(newThemeFile, "General", "Version", "4");
					}

					// Version 1 and 3 themes are marked for a right-justified title and get the
					// toolbar folder copied into MEDIA. Their version is then set from the radio
					// group, where both Auto and Version 4 give "4".
					if (themeVersion == 1 | themeVersion == 3)
					{
						SetIniOption(newThemeFile, "General", "RightJustifyTitleText", "True");
						FileIO.CopyDirectory(Folders.V2ToolBar, toolBarFolder, true);
						if (rdoAutoVersion.Checked)
						{
							SetIniOption(newThemeFile, "General", "Version", "4");
						}

						if (rdoVersion2.Checked)
						{
							SetIniOption(newThemeFile, "General", "Version", "2");
						}

						if (rdoVersion4.Checked)
						{
							SetIniOption(newThemeFile, "General", "Version", "4");
						}
					}

					// If the theme fails to open, the dialog stays open and the copied folder
					// remains on disk.
					if (Globals.MainForm.OpenTheme(newThemeFile))
					{
						Globals.bSaveOnExit = true;
						if (themeVersion == 1 | themeVersion == 3)
						{
							// Runs after OpenTheme because it reads the objects the main form has
							// loaded.
							RightJustifyTitleText(newThemeFile);
						}
						DialogResult = DialogResult.OK;
						Close();
					}
				}
			}
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
			Close();
		}

		/// <summary>
		/// Lets a caller fill in the source folder before the dialog is shown.
		/// </summary>
		public void SetSourceTheme(string sourceTheme)
		{
			txtThemeSource.Text = sourceTheme;
		}

		private void frmNewTheme_Load(object sender, EventArgs e)
		{
			txtThemeName.Focus();
			// Setting Text here raises TextChanged but not KeyPress, so Use Source Size stays
			// selected.
			txtWidth.Text = "1024";
			txtHeight.Text = "768";
		}

		private void txtWidth_TextChanged(object sender, EventArgs e)
		{
			// Strips any non-digit characters that reached the box, for example through pasting.
			txtWidth.Text = Convert.RemoveNonDigit(txtWidth.Text);
		}

		private void txtWidth_KeyPress(object sender, KeyPressEventArgs e)
		{
			// Any key, including Backspace, switches the choice to Custom Size.
			rdoCustomSize.Checked = true;
			// Blocks letters only. Other characters that get through the filter, such as '-', are
			// removed by the TextChanged handler.
			if (char.IsLetterOrDigit(e.KeyChar) && !char.IsDigit(e.KeyChar))
			{
				e.Handled = true;
			}
		}

		private void txtHeight_TextChanged(object sender, EventArgs e)
		{
			txtHeight.Text = Convert.RemoveNonDigit(txtHeight.Text);
		}

		private void txtHeight_KeyPress(object sender, KeyPressEventArgs e)
		{
			// Same rule as the width box.
			rdoCustomSize.Checked = true;
			if (char.IsLetterOrDigit(e.KeyChar) && !char.IsDigit(e.KeyChar))
			{
				e.Handled = true;
			}
		}
	}
}
