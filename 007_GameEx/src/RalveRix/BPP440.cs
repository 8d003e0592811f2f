using Microsoft.Win32;
using System;
using System.IO.Ports;

namespace GameEx
{
	/// <summary>
	/// Setting Up BPP440 for MAME 40x4 LCD output
	///     increase baud: 115200 (BPP micro switch #1)
	///     TX Buffer 256:  (BPP terminal using LCD Setup manual: push L R R R)
	///     Non-transparent
	///     Turn off demos using BPP440 registry entry: "Don't Demo"
	///
	/// BPP440 to LCD serial connections
	///     BPP440   DWIN  PC   Desc
	///     ------   ----  ---  ----
	///        1       5   7    Signal Ground
	///        2       3   3    Receive Data
	///                4   2    Transmit Data
	///        8       C   84E  +5V
	///     ------   ----  ---  ----
	///
	/// References
	///     http://www.winstar.com.tw/products_reference.php?lang=false&doccate_id=products2_eng
	///     http://www.sweetlittlelcds.co.uk/Downloads/BPP440.aspx
	///     http://en.wikipedia.org/wiki/Hitachi_HD44780_LCD_Controller
	///     http://www.datasheetarchive.com/dlmain/Datasheets-16/DSA-272666.pdf
	/// </summary>
	class BPP440 : LCD
	{
		// available LCD sizes
		public enum LCDSizeType
		{
			LCD_20x4,
			LCD_24x8,
			LCD_40x4
		};

		// LCD dimensions
		private const int LCD_WIDTH = 40;
		private const int LCD_HEIGHT = 4;

		// BPP commands
		private const byte NUL = 0;  // ignore preceding data
		private const byte CURSOR_HOME = 1;  // move cursor to upper left ('reste cursor')
		private const byte BEGIN_BIG_CHARS = 2;  // start big chars mode
		private const byte END_BIG_CHARS = 3;  // end big chars mode
		private const byte HIDE_CURSOR = 4;
		private const byte SHOW_UNDERLINE_CURSOR = 5;
		private const byte SHOW_BLINKING_BLOCK_CURSOR = 6;
		private const byte BELL = 7;  // horn beep
		private const byte BACKSPACE = 8;
		private const byte HORIZONTAL_TAB = 9;
		private const byte SMART_LINEFEED = 10;  // based on the waffle algorithm
		private const byte VERTICAL_TAB = 11;
		private const byte CLEAR_SCREEN = 12;  // clear the screen
		private const byte CR = 13;  // carriage return
		private const byte BACKLIGHT_ON = 14;
		private const byte BACKLIGHT_OFF = 15;
		private const byte ACCEPT_CURSOR_POS_ENTRY = 16;  // allows a zero-based, two-byte number to set the current cursor position
		private const byte CLEAR_4LINE_COLUMN = 17;  // clear a 4-line-tall column
		private const byte FORMAT_RIGHT_ALIGNED_TEXT = 18;  // enable/disable right-aligned text

		private const byte BEGIN_SPECIAL_INSTRUCTION = 27;  // escape character prefixes for special instructions
		private readonly byte[] RESTORE_FACTORY_CHAR_SET = { BEGIN_SPECIAL_INSTRUCTION, 0x45, 0x01 };  // restore factory char set

		// non-BPP lcd packet commands
		private readonly byte[] HEADER = { CLEAR_SCREEN, BACKLIGHT_ON, HIDE_CURSOR };
		/// <summary>
		/// CR then smart linefeed moves to the next row. Every button-screen row ends with this
		/// pair except the 7-9 row.
		/// </summary>
		private readonly byte[] NEW_LINE = { CR, SMART_LINEFEED };

		//SSBPP440FullManual.pdf
		//http://www.winstar.com.tw/UploadFiles/BPP-440-Manual-V100.pdf
		private string[] FunctionNames = new string[]
		{
			// Command Name		BPP Hex	VB Dec		 Definition
			"Null; ignored prior to buffer",			    //0x00	0;		NUL The null character is used for buffering purposes
			"Send cursor home (position 0, upper left corner)",	//0x01	1;		Cursor Home	SOH
			"Begin big-character mode",					    //0x02	2;		Start Double Height Mode (bit mapped) STX
			"End big-character mode",					    //0x03	3;		Cancel Double Height Mode	ETX
			"Hide cursor",									//0x04	4;		Hide Cursor	EOT
			"Show underline cursor",						//0x05	5;		Show Line Cursor	ENQ
			"Show blinking-block cursor",					//0x06	6;		Show Block Cursor	ACK
			"Pulse piezo buzzer output",					//0x07	7;		Beep Beep Bell (\a)
			"Backspace",									//0x08	8;		Backspace (\b)
			"Tab to next multiple-of-4 column",				//0x09	9;		Horizontal Tab	HT
			"Smart linefeed; move down one row",			//0x0A	10;		Linefeed Smart waffle algorithm LF
			"Vertical tab; move up one row",				//0x0B	11;		Reverse Line Feed Vertical Tab (\v)
			"Formfeed; clear the screen",					//0x0C	12;		Clear Display (\f)
			"Carriage return; move to beginning of next line",	//0x0D	13;	Carriage Return / Return cursor to start of 4th row	CR
			"Backlight on",									//0x0E	14;
			"Backlight off",								//0x0F	15;
			"Accept cursor-position data",					//0x10	16;		This command tells BPP to accept a zero-based, two-byte number to set the current cursor position
			"Clear 4-line-tall column",						//0x11	17;		Empty column	Use when in double height mode to clear current 4-line column
		};

		// LCD size 
		private LCDSizeType m_lcdSize;

		/// <summary>
		/// Default constructor
		/// </summary>
		public BPP440()
		{
			// Sets MAME LCD screen size.
			m_lcdSize = LCDSizeType.LCD_40x4;
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="portnum">Specifies the port number to use.</param>
		/// <param name="baudrate">Specifies the port baud rate.</param>
		/// <param name="databits">Specifies the port data bits.</param>
		/// <param name="parity">Specifies the port parity bits.</param>
		/// <param name="stopbits">Specifies the port stop bit setting.</param>
		public BPP440(
			int portnum,
			int baudrate,
			int databits,
			SerialPort.ParityType parity,
			SerialPort.StopBitsType stopbits)
			: base(portnum, baudrate, databits, parity, stopbits)
		{
			// Sets MAME LCD screen size.
			m_lcdSize = LCDSizeType.LCD_40x4;
		}

		/// <summary>
		/// Sets up name to max length with space padding
		/// </summary>
		/// <param name="name">Name to set</param>
		/// <param name="max">Max length</param>
		/// <returns></returns>
		private string DisplayMaxCharsPad(string name, int max)
		{
			// Null gives a blank field and longer names are cut, so the result is always exactly
			// max characters, e.g. ("Pac", 5) gives "Pac  ". A negative max throws.
			if (name == null)
			{
				return new string(' ', max);
			}
			if (name.Length < max)
			{
				return name.PadRight(max, ' ');
			}
			return name.Substring(0, max);
		}

		/// <summary>
		/// Send message to LCD
		/// </summary>
		/// <param name="msg">Game message to display</param>
		/// <returns></returns>
		public string DisplayMessage(string msg)
		{
			// When disabled, nothing is built or sent, and the caller gets null instead of the
			// text.
			if (!Enabled)
			{
				return null;
			}

			string str;

			// Because HEADER clears the screen first, each call replaces the whole display instead
			// of adding to it.
			str = Convert.ByteArrayToStr(HEADER); // clear and set state
			// msg is neither padded nor truncated here.
			str += msg; // main message

			// Send data if serialport is opened
			if (m_serialPort.IsOpen)
				m_serialPort.Write(str);

			// The built string is returned even when the port is closed and nothing was written.
			return str;
		}

		/// <summary>
		/// Send message to button screen (40x4)
		/// </summary>
		/// <param name="game">Game name</param>
		/// <param name="joy">Joystick type</param>
		/// <param name="button">Button collection</param>
		/// <returns></returns>
		public string DisplayMessageButtons(string game, string joy, string[] button)
		{
			// A null button array throws on the Length checks below. An empty one shows only the
			// MAME and CTRL rows.
			if (!Enabled)
			{
				return null;
			}

			string str;

			str = Convert.ByteArrayToStr(HEADER); // clear and set state
			// Each row is built to exactly LCD_WIDTH: "MAME|" (5) plus a 35-character field is 40.
			str += "MAME|" + DisplayMaxCharsPad(game, 35) + Convert.ByteArrayToStr(NEW_LINE);
			// With seven or more buttons the CTRL row is dropped, so MAME plus three button rows
			// still fit the four display rows.
			if (button.Length < 7) // 7, 8, and 9 are special so skip row 3 if used
				str += "CTRL|" + DisplayMaxCharsPad(joy, 35) + Convert.ByteArrayToStr(NEW_LINE);
			if (button.Length > 0)
			{
				// A digit appears only for buttons that exist, so two buttons give "12 " here.
				str += (1 <= button.Length) ? "1" : " ";
				str += (2 <= button.Length) ? "2" : " ";
				str += (3 <= button.Length) ? "3" : " ";
				// Each slot is already padded to 11. The {n,11} alignment only matters for missing
				// buttons, whose empty string becomes 11 spaces. Row width is 3 + 2 + 11 + 1 + 11
				// + 1 + 11 = 40.
				str += string.Format(" |{0,11}|{1,11}|{2,11}{3}",
					(button.Length > 0) ? DisplayMaxCharsPad(button[0], 11) : "",
					(button.Length > 1) ? DisplayMaxCharsPad(button[1], 11) : "",
					(button.Length > 2) ? DisplayMaxCharsPad(button[2], 11) : "",
					Convert.ByteArrayToStr(NEW_LINE));
			}
			if (button.Length > 3)
			{
				str += (4 <= button.Length) ? "4" : " ";
				str += (5 <= button.Length) ? "5" : " ";
				str += (6 <= button.Length) ? "6" : " ";
				str += string.Format(" |{0,11}|{1,11}|{2,11}{3}",
					(button.Length > 3) ? DisplayMaxCharsPad(button[3], 11) : "",
					(button.Length > 4) ? DisplayMaxCharsPad(button[4], 11) : "",
					(button.Length > 5) ? DisplayMaxCharsPad(button[5], 11) : "",
					Convert.ByteArrayToStr(NEW_LINE));
			}
			if (button.Length > 6) // do not send linefeed on 4th row
			{
				str += (7 <= button.Length) ? "7" : " ";
				str += (8 <= button.Length) ? "8" : " ";
				str += (9 <= button.Length) ? "9" : " ";
				// Entries past button[8] are never shown.
				str += string.Format(" |{0,11}|{1,11}|{2,11}",
					(button.Length > 6) ? DisplayMaxCharsPad(button[6], 11) : "",
					(button.Length > 7) ? DisplayMaxCharsPad(button[7], 11) : "",
					(button.Length > 8) ? DisplayMaxCharsPad(button[8], 11) : "");
			}

			// Send data if serialport is opened
			if (m_serialPort.IsOpen)
				m_serialPort.Write(str);

			return str;
		}

		/// <summary>
		/// Sets lcd size
		/// </summary>
		public LCDSizeType LCDSize
		{
			get { return m_lcdSize; }
			// The value is only stored. The button layout stays fixed at 40 columns whatever size
			// is set.
			set { m_lcdSize = value; }
		}
	}
}
