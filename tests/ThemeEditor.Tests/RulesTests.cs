/*
 * Tests the editor's parts apart from the window: IniFile reading and writing, the Convert helpers
 * and the colour matrices. The last two tests check that the window's Open and New refuse bad
 * input, and they still need a Session for the form and its dialogs.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace ThemeEditor.Tests
{
    public class RulesTests
    {
        /// <summary>
        /// Each write goes straight to the file, so two instances on one path keep both sets of
        /// writes. Sections and keys read back in any case. After a null write, ReadString returns
        /// its null default, and a rectangle read of a missing key returns its default.
        /// </summary>
        [Fact]
        public void IniFileWritesThroughSoTwoInstancesShareTheFile()
        {
            string file = Path.Combine(Path.GetTempPath(), "te012-" + Guid.NewGuid().ToString("N") + ".ini");
            try
            {
                var general = new IniFile(file);
                var layout = new IniFile(file);
                general.WriteInteger("General", "Width", 640);
                layout.WriteRectangle("Layout", "List", new Rectangle(1, 2, 3, 4));
                general.WriteBoolean("General", "ShowButtons", false);
                general.WriteString("General", "ThemeImages", "Other");
                general.WriteString("General", "ThemeImages", null);
                var reader = new IniFile(file);
                Assert.Equal(640, reader.ReadInteger("GENERAL", "width", 0));
                Assert.Equal(new Rectangle(1, 2, 3, 4), reader.ReadRectangle("layout", "LIST", Rectangle.Empty));
                Assert.False(reader.ReadBoolean("General", "ShowButtons", true));
                Assert.Null(reader.ReadString("General", "ThemeImages", null));
                Assert.Equal(new Rectangle(9, 9, 9, 9), reader.ReadRectangle("Layout", "Width", new Rectangle(9, 9, 9, 9)));
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void ConvertReadsFontSizesAndRoundTripsFontStyles()
        {
            // StrToInt takes the integer part of a decimal such as 14.25 and falls back to its
            // default on text that is no number. RemoveNonDigit keeps only the digits, so "6x4 0"
            // becomes "640".
            Assert.Equal(14, Convert.StrToInt("14.25", 0));
            Assert.Equal(7, Convert.StrToInt("abc", 7));
            Assert.Equal("640", Convert.RemoveNonDigit("6x4 0"));
            FontStyle style = FontStyle.Bold | FontStyle.Italic;
            Assert.Equal(style, Convert.StrToFontStyle(Convert.FontStyleToStr(style)));
        }

        /// <summary>
        /// Turning pure red's hue by 120 gives exactly 0,113,0. A saturation of 0 then leaves R, G
        /// and B within 3 of each other, which is grey.
        /// </summary>
        [Fact]
        public void ColourMatricesTurnHueAndTakeOutColour()
        {
            using (var bitmap = new Bitmap(2, 2))
            {
                using (Graphics g = Graphics.FromImage(bitmap))
                    g.Clear(Color.Red);
                var cm = new ColorMatrix();
                ColourProcessing.HueRotateMatrix(ref cm, 120);
                ColourProcessing.DrawImageWithMatrix(bitmap, cm);
                Color turned = bitmap.GetPixel(0, 0);
                Assert.Equal(Color.FromArgb(0, 113, 0), turned);
                cm = new ColorMatrix();
                ColourProcessing.SaturateMatrix(ref cm, 0f);
                ColourProcessing.DrawImageWithMatrix(bitmap, cm);
                Color grey = bitmap.GetPixel(0, 0);
                Assert.True(Math.Abs(grey.R - grey.G) < 3 && Math.Abs(grey.G - grey.B) < 3, grey.ToString());
            }
        }

        /// <summary>
        /// A version 3 theme is refused: the timer answers the message with OK, OpenTheme returns
        /// false, and that file does not become the open theme.
        /// </summary>
        [Fact]
        public void OpenRefusesAThemeOfAnotherVersion()
        {
            using (var session = new Session())
            {
                File.WriteAllText(session.ThemeIni, "[General]\nVersion=3\n");
                Session.WhenDialog(dialog => Session.Click(dialog, "OK"));
                Assert.False(session.Form.OpenTheme(session.ThemeIni));
                Assert.NotEqual(session.ThemeIni, Theme.Files.Ini);
            }
        }

        /// <summary>
        /// Naming the new theme Small, a theme that already exists, makes the copy fail. Then the
        /// themes root itself is tried as the source for Mine. After both OKs the dialog stays
        /// open, so Cancel makes NewTheme return false, Small stays open and no Mine folder is
        /// made.
        /// </summary>
        [Fact]
        public void NewThemeFailsOverAnExistingTheme()
        {
            using (var session = new Session())
            {
                session.Open();
                Folders.Themes = session.Root;
                Session.WhenDialog(dialog =>
                {
                    Session.Find<TextBox>(dialog, "txtThemeName").Text = "Small";
                    Session.Click(dialog, "OK", "Ok");
                    // The themes folder itself as the source: nothing is copied into its own subfolder.
                    Session.Find<TextBox>(dialog, "txtThemeName").Text = "Mine";
                    Session.Find<TextBox>(dialog, "txtThemeSource").Text = session.Root;
                    Session.Click(dialog, "OK", "Ok");
                    Session.Click(dialog, "Cancel");
                });
                // The copy fails (the theme is there already), so the dialog stays open until cancelled.
                Assert.False(session.Form.NewTheme());
                Assert.Equal(session.ThemeIni, Theme.Files.Ini);
                Assert.False(Directory.Exists(Path.Combine(session.Root, "Mine")));
            }
        }
    }
}
