/*
 * Holds fixed default rectangles, in pixels of an 800x600 panel, as public static fields of two
 * classes: one places each text of the control panel, the other each picture of a control. The
 * text areas form two columns, x 20 to 390 and x 410 to 780, of 24-pixel rows stepped 32 apart
 * from y 110, under a full-width title row. The control pictures sit in a band from y 480 down.
 * These are plain static fields, not constants, so an assignment to one changes the default that
 * every later reader gets.
 */
using System.Drawing;

namespace ThemeEditor
{
    /// <summary>
    /// Where the control panel's texts sit on an 800x600 panel when ControlPanel.ini names no
    /// rectangle: the game's details at the top, then each player's joystick and buttons in a
    /// column of rows, player 1 on the left half and player 2 on the right.
    /// </summary>
    internal class LayoutCPDefault
    {
        /// <summary>
        /// Spans the whole width inside 20-pixel margins: 20 + 760 = 780, which leaves 20 of the
        /// 800.
        /// </summary>
        public static Rectangle GameName = new Rectangle(20, 20, 760, 40);
        public static Rectangle NumberofPlayers = new Rectangle(20, 70, 370, 24);
        public static Rectangle MiscDetails = new Rectangle(410, 70, 370, 24);
        /// <summary>
        /// This is the first of the player rows, and each next row's Y is 32 more (110, 142, 174
        /// ... 462), so a 24-pixel row leaves an 8-pixel gap.
        /// </summary>
        public static Rectangle Player1JoystickUp = new Rectangle(20, 110, 370, 24);
        public static Rectangle Player1JoystickRight = new Rectangle(20, 142, 370, 24);
        public static Rectangle Player1JoystickDown = new Rectangle(20, 174, 370, 24);
        public static Rectangle Player1JoystickLeft = new Rectangle(20, 206, 370, 24);
        public static Rectangle Player1Button1 = new Rectangle(20, 238, 370, 24);
        public static Rectangle Player1Button2 = new Rectangle(20, 270, 370, 24);
        public static Rectangle Player1Button3 = new Rectangle(20, 302, 370, 24);
        public static Rectangle Player1Button4 = new Rectangle(20, 334, 370, 24);
        public static Rectangle Player1Button5 = new Rectangle(20, 366, 370, 24);
        public static Rectangle Player1Button6 = new Rectangle(20, 398, 370, 24);
        public static Rectangle Player1Button7 = new Rectangle(20, 430, 370, 24);
        public static Rectangle Player1Button8 = new Rectangle(20, 462, 370, 24);
        /// <summary>
        /// Player 2 repeats player 1's rows at X 410, 20 pixels right of where the left column ends
        /// at 390.
        /// </summary>
        public static Rectangle Player2JoystickUp = new Rectangle(410, 110, 370, 24);
        public static Rectangle Player2JoystickRight = new Rectangle(410, 142, 370, 24);
        public static Rectangle Player2JoystickDown = new Rectangle(410, 174, 370, 24);
        public static Rectangle Player2JoystickLeft = new Rectangle(410, 206, 370, 24);
        public static Rectangle Player2Button1 = new Rectangle(410, 238, 370, 24);
        public static Rectangle Player2Button2 = new Rectangle(410, 270, 370, 24);
        public static Rectangle Player2Button3 = new Rectangle(410, 302, 370, 24);
        public static Rectangle Player2Button4 = new Rectangle(410, 334, 370, 24);
        public static Rectangle Player2Button5 = new Rectangle(410, 366, 370, 24);
        public static Rectangle Player2Button6 = new Rectangle(410, 398, 370, 24);
        public static Rectangle Player2Button7 = new Rectangle(410, 430, 370, 24);
        public static Rectangle Player2Button8 = new Rectangle(410, 462, 370, 24);
        /// <summary>
        /// The joystick-type rows come last, one step of 32 below Button8 at 462, and end at 494 +
        /// 24 = 518.
        /// </summary>
        public static Rectangle Player1JoystickType = new Rectangle(20, 494, 370, 24);
        public static Rectangle Player2JoystickType = new Rectangle(410, 494, 370, 24);
    }

    /// <summary>
    /// Where the control panel's pictures of the controls sit on an 800x600 panel when
    /// ControlPanel.ini names none: the two joysticks and player buttons on the left, the sixteen
    /// buttons in two rows of eight, the trackball on the right.
    /// </summary>
    internal class ControlsCPDefault
    {
        /// <summary>
        /// The joysticks are 64 square and 80 apart in X; the player buttons below them are 32
        /// square at the same X, placed at Y 550 so they end at 582.
        /// </summary>
        public static Rectangle Joystick1 = new Rectangle(40, 480, 64, 64);
        public static Rectangle Joystick2 = new Rectangle(120, 480, 64, 64);
        public static Rectangle ButtonP1 = new Rectangle(40, 550, 32, 32);
        public static Rectangle ButtonP2 = new Rectangle(120, 550, 32, 32);
        /// <summary>
        /// The buttons are 48 square and stepped 56 apart in X, which leaves an 8-pixel gap:
        /// Button1 is at 220 and Button8 at 612, ending at 660.
        /// </summary>
        public static Rectangle Button1 = new Rectangle(220, 480, 48, 48);
        public static Rectangle Button2 = new Rectangle(276, 480, 48, 48);
        public static Rectangle Button3 = new Rectangle(332, 480, 48, 48);
        public static Rectangle Button4 = new Rectangle(388, 480, 48, 48);
        public static Rectangle Button5 = new Rectangle(444, 480, 48, 48);
        public static Rectangle Button6 = new Rectangle(500, 480, 48, 48);
        public static Rectangle Button7 = new Rectangle(556, 480, 48, 48);
        public static Rectangle Button8 = new Rectangle(612, 480, 48, 48);
        /// <summary>
        /// The second row repeats the first row's X at Y 536, 56 lower, and ends at 584.
        /// </summary>
        public static Rectangle Button9 = new Rectangle(220, 536, 48, 48);
        public static Rectangle Button10 = new Rectangle(276, 536, 48, 48);
        public static Rectangle Button11 = new Rectangle(332, 536, 48, 48);
        public static Rectangle Button12 = new Rectangle(388, 536, 48, 48);
        public static Rectangle Button13 = new Rectangle(444, 536, 48, 48);
        public static Rectangle Button14 = new Rectangle(500, 536, 48, 48);
        public static Rectangle Button15 = new Rectangle(556, 536, 48, 48);
        public static Rectangle Button16 = new Rectangle(612, 536, 48, 48);
        /// <summary>
        /// The trackball fills 680 to 776 in X and 480 to 576 in Y, to the right of Button8 and
        /// Button16.
        /// </summary>
        public static Rectangle Trackball = new Rectangle(680, 480, 96, 96);
    }
}
