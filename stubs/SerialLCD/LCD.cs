// Stand-in for the serial displays' common base (port settings, open and close) and for the
// displays themselves: BetaBrite (Alpha protocol sign), CrystalFontz 631 (packets) and 632, PJRC and
// ProLite. Each formats text the device's way and writes it through the SerialPort stand-in, which
// records it.
using System;

namespace GameEx
{
    class LCD
    {
        protected SerialPort m_serialPort;

        public bool Enabled;
        public int PortNum = 1;
        public int BaudRate = 9600;
        public int DataBits = 8;
        public SerialPort.ParityType Parity = SerialPort.ParityType.None;
        public SerialPort.StopBitsType StopBits = SerialPort.StopBitsType.One;

        public LCD()
        {
            m_serialPort = new SerialPort(PortNum, BaudRate, DataBits, Parity, StopBits);
        }

        public LCD(int portnum, int baudrate, int databits, SerialPort.ParityType parity, SerialPort.StopBitsType stopbits)
        {
            PortNum = portnum;
            BaudRate = baudrate;
            DataBits = databits;
            Parity = parity;
            StopBits = stopbits;
            m_serialPort = new SerialPort(PortNum, BaudRate, DataBits, Parity, StopBits);
        }

        /// <summary>Opens the port with the current settings; Enabled tells whether that worked (Close clears it).</summary>
        public virtual void Initialize()
        {
            try
            {
                Close();
                m_serialPort = new SerialPort(PortNum, BaudRate, DataBits, Parity, StopBits);
                m_serialPort.Open();
                Enabled = true;
            }
            catch (Exception ex)
            {
                Enabled = false;
                LogFile.WriteEntry("Initialize", GetType().Name, ex.Message, ex.StackTrace);
            }
        }

        public void Close()
        {
            if (m_serialPort != null)
                m_serialPort.Close();
            Enabled = false;
        }

        public virtual string DisplayMessage(string msg)
        {
            if (!Enabled || !m_serialPort.IsOpen)
                return null;
            m_serialPort.Write(msg);
            return msg;
        }

        /// <summary>Game, joystick and button labels one to a line.</summary>
        public virtual string DisplayMessageButtons(string game, string joy, string[] button)
        {
            return DisplayMessage(game + "\n" + joy + "\n" + string.Join(" ", button));
        }
    }

    class BetaBrite : LCD
    {
        public enum LCDSizeType { Sign_1Line, Sign_2Line }
        public enum PortTypes { Serial, Usb }
        public enum Mode : byte
        {
            Rotate = 0x61, Hold = 0x62, Flash = 0x63, RollUp = 0x65, RollDown = 0x66, RollLeft = 0x67,
            RollRight = 0x68, WipeUp = 0x69, WipeDown = 0x6A, WipeLeft = 0x6B, WipeRight = 0x6C, Scroll = 0x6D,
            Automode = 0x6F, RollIn = 0x70, RollOut = 0x71, WipeIn = 0x72, WipeOut = 0x73, Twinkle = 0x6E
        }
        public enum Colors : byte
        {
            Red = 0x31, Green = 0x32, Amber = 0x33, DimRed = 0x34, DimGreen = 0x35, Brown = 0x36, Orange = 0x37,
            Yellow = 0x38, Rainbow1 = 0x39, Rainbow2 = 0x41, ColorMix = 0x42, Autocolor = 0x43
        }
        public enum Graphics : byte
        {
            None = 0, Twinkle = 0x30, Sparkle = 0x31, Snow = 0x32, Interlock = 0x33, Switch = 0x34, Slide = 0x35,
            Spray = 0x36, Starburst = 0x37, Welcome = 0x38, SlotMachine = 0x39, Fireworks = 0x5A
        }

        public static string[] ModeNames = Enum.GetNames(typeof(Mode));
        public static Mode[] ModeNamesValues = (Mode[])Enum.GetValues(typeof(Mode));
        public static string[] ColorNames = Enum.GetNames(typeof(Colors));
        public static Colors[] ColorValues = (Colors[])Enum.GetValues(typeof(Colors));
        public static string[] SpecialGraphicsName = Enum.GetNames(typeof(Graphics));
        public static Graphics[] SpecialGraphicsValues = (Graphics[])Enum.GetValues(typeof(Graphics));

        public LCDSizeType LCDSize;
        public PortTypes PortType = PortTypes.Serial;
        public Mode DisplayMode = Mode.Automode;
        public Colors TextColor = Colors.Autocolor;
        public Graphics SpecialGraphics = Graphics.None;
        public bool RandomSpecialGraphics;

        public int GetModeIndex() { return Array.IndexOf(ModeNamesValues, DisplayMode); }
        public int GetColorIndex() { return Array.IndexOf(ColorValues, TextColor); }
        public int GetGraphicsIndex() { return Array.IndexOf(SpecialGraphicsValues, SpecialGraphics); }

        /// <summary>The sign's USB link has no driver here, so it does not open.</summary>
        public override void Initialize()
        {
            if (PortType == PortTypes.Usb)
                Enabled = false;
            else
                base.Initialize();
        }

        /// <summary>Alpha protocol: write text file A to all signs, middle line, mode, colour, text.</summary>
        public override string DisplayMessage(string msg)
        {
            Graphics graphics = RandomSpecialGraphics
                ? SpecialGraphicsValues[Global.Random.Next(1, SpecialGraphicsValues.Length)]
                : SpecialGraphics;
            string mode = ((char)DisplayMode).ToString();
            if (graphics != Graphics.None)
                mode = "n" + (char)graphics;
            return base.DisplayMessage("\0\0\0\0\0\u0001Z00\u0002AA\u001b " + mode + "\u001c" + (char)TextColor + msg + "\u0004");
        }
    }

    class CrystalFontz631 : LCD
    {
        public enum LCDSizeType { LCD_20x2 }

        public LCDSizeType LCDSize;

        public CrystalFontz631() { BaudRate = 115200; }

        /// <summary>Packet protocol: clear (6), then one "send data" packet (31) per 20-character row.</summary>
        public override string DisplayMessage(string msg)
        {
            string text = Packet(6, string.Empty);
            for (int row = 0; row < 2; row++)
            {
                string line = row * 20 < msg.Length ? msg.Substring(row * 20, Math.Min(20, msg.Length - row * 20)) : string.Empty;
                text += Packet(31, "\0" + (char)row + line);
            }
            return base.DisplayMessage(text);
        }

        private static string Packet(int command, string data)
        {
            string packet = (char)command + ((char)data.Length).ToString() + data;
            ushort crc = 0xFFFF;
            foreach (char c in packet)
            {
                crc ^= (byte)c;
                for (int i = 0; i < 8; i++)
                    crc = (ushort)((crc & 1) != 0 ? (crc >> 1) ^ 0x8408 : crc >> 1);
            }
            crc = (ushort)~crc;
            return packet + (char)(crc & 0xFF) + (char)(crc >> 8);
        }
    }

    class CrystalFontz632 : LCD
    {
        public enum LCDSizeType { LCD_16x2, LCD_20x4 }

        public LCDSizeType LCDSize;

        public CrystalFontz632() { BaudRate = 19200; }

        /// <summary>Text mode: hide cursor (4), clear (12), then the text.</summary>
        public override string DisplayMessage(string msg)
        {
            return base.DisplayMessage("\u0004\u000c" + msg);
        }
    }

    class PJRC : LCD
    {
        public enum LCDSizeType { LCD_16x2, LCD_20x4, LCD_40x4 }

        public LCDSizeType LCDSize;
        public int LCDFont = 3;
        public int ScrollSpeed = 4;

        /// <summary>Clear (12), font and scroll speed escapes, then the text.</summary>
        public override string DisplayMessage(string msg)
        {
            return base.DisplayMessage("\u000c\u001bF" + LCDFont + "\u001bS" + ScrollSpeed + msg);
        }
    }

    class ProLite : LCD
    {
        public enum LCDSizeType { Sign_1Line }

        public LCDSizeType LCDSize;

        /// <summary>Sign 01, page A, then the text.</summary>
        public override string DisplayMessage(string msg)
        {
            return base.DisplayMessage("<ID01><PA>" + msg + "\r\n");
        }
    }
}
