using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using Microsoft.VisualBasic.CompilerServices;

namespace ThemeEditor
{
	/// <summary>
	/// Imports a MameWah layout (.lay) into one module or emulator layout of the loaded theme.
	/// frmImportMameWah chooses the destination and fills DestinationLayout, DestinationImage and
	/// bImport.
	/// </summary>
	internal class ImportMameWah
	{
		public static string DestinationLayout;
		public static string DestinationImage;
		public static bool bImport;

		/// <summary>
		/// The .lay is plain text, one value a line: line 1 width, line 2 height, line 4 the
		/// background image, then from line 5 one 13-line block per element (visible, transparent,
		/// fore and back colour, font, bold, italic, size, alignment, x, y, width, height). The
		/// first blocks are the emulator name, game list, selected game and first artwork; they
		/// give these layout objects.
		/// </summary>
		private static readonly string[] ElementObjects = { "Title", "List", "Select Line 1", "Image" };

		public static void OpenMameWahLayout()
		{
			OpenFileDialog dlgLayout = new OpenFileDialog();
			dlgLayout.InitialDirectory = Theme.Folders.Path;
			dlgLayout.Filter = "MameWah Layouts (*.lay).|*.lay";
			if (dlgLayout.ShowDialog(Globals.MainForm) != DialogResult.OK)
			{
				return;
			}

			bImport = false;
			frmImportMameWah frm = new frmImportMameWah();
			frm.ShowDialog(Globals.MainForm);
			frm.Dispose();
			if (!bImport)
			{
				return;
			}

			try
			{
				string[] lines = File.ReadAllLines(dlgLayout.FileName);
				float scaleX = Theme.Width / Conversions.ToSingle(lines[0]);
				float scaleY = Theme.Height / Conversions.ToSingle(lines[1]);

				for (int i = 0; i < ElementObjects.Length && 4 + i * 13 + 12 < lines.Length; i++)
				{
					int block = 4 + i * 13;
					ThemeObject item = Globals.MyObjects.GetObjectByCategoryName(DestinationLayout, ElementObjects[i]);
					// A hidden element leaves its object where it is.
					if (item == null || !Conversions.ToBoolean(lines[block].Trim()))
					{
						continue;
					}
					item.X = (int)Math.Round(Conversions.ToSingle(lines[block + 9]) * scaleX);
					item.Y = (int)Math.Round(Conversions.ToSingle(lines[block + 10]) * scaleY);
					// Autosize text keeps the size of its text.
					if (item.ObjectType != ThemeObjectType.TextAutosize)
					{
						item.Width = (int)Math.Round(Conversions.ToSingle(lines[block + 11]) * scaleX);
						item.Height = (int)Math.Round(Conversions.ToSingle(lines[block + 12]) * scaleY);
					}
				}

				// The background is stored as PNG under the destination's own background name.
				string background = lines[3].Trim();
				if (background != "" && DestinationImage != "")
				{
					string target = Path.Combine(Theme.Folders.Media, DestinationImage);
					using (Bitmap bmp = new Bitmap(Path.Combine(Path.GetDirectoryName(dlgLayout.FileName), background)))
					{
						bmp.Save(target, ImageFormat.Png);
					}
					ThemeObject backgroundObject = Globals.MyObjects.GetObjectByCategoryName("Mod Background", DestinationLayout) ?? Globals.MyObjects.GetObjectByCategoryName("Emu Background", DestinationLayout);
					if (backgroundObject != null)
					{
						backgroundObject.ChangeImageFile(target);
					}
				}
			}
			catch (Exception ex)
			{
				LogFile.WriteEntry("OpenMameWahLayout", "ImportMameWah", ex.Message, ex.StackTrace);
				MessageBox.Show("An error occured while attempting to import the MameWah layout.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}

			Globals.bSaveOnExit = true;
			Globals.MainForm.DrawObjects();
		}
	}
}
