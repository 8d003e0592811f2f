/*
 * Loads and saves the program's INI settings file, named by Settings.Files.Ini. ReadConfig copies
 * keys into static fields of Settings and Global. Many of those keys use the field's current value
 * as their default, so a missing key leaves the field unchanged. It also rebuilds the LED color
 * list from built-in defaults before applying any Colors overrides from the file. WriteConfig goes
 * through the same sections in the same order, taking values from Settings, Global and LEDColor,
 * recording file timestamps through GetLastWriteTime, and ending with a single Flush.
 */
namespace GameEx
{
    using System;
    using Convert = global::Convert; // the plug-in's, not System.Convert
    using System.Collections.Generic;
    using System.IO;

	/// <summary>
	/// Every member is static and holds no state; each call to ReadConfig or WriteConfig opens its
	/// own IniFile on Settings.Files.Ini.
	/// </summary>
	class ConfigIO
	{
		#region GetLastWriteTime

		/// <summary>
		/// Returns the file's last write time as text, or null when FileName is null, the file does
		/// not exist, or reading the time throws; in the exception case the error is logged first.
		/// DateTime.ToString() with no format uses the current culture, so the same instant can
		/// give different text under different regional settings.
		/// </summary>
		public static String GetLastWriteTime( String FileName )
		{
			try
			{
			  	if ( FileName == null ) return null;
				// The existence check matters because File.GetLastWriteTime does not throw for a
				// missing path; it returns a fixed placeholder date, which would otherwise be
				// stored as if it were a real timestamp.
				if ( File.Exists( FileName ) == false ) return null;
			  	
			  	DateTime TimeSt = File.GetLastWriteTime( FileName );	
				return TimeSt.ToString();
			}

			catch ( Exception exc )
			{
        		// The log entry is tagged RecreateDataFiles and ConfigIO; execution then falls
        		// through to the final return null.
        		LogFile.WriteEntry( "RecreateDataFiles", "ConfigIO", exc.Message, exc.StackTrace );
      		}

			return null;
		}
		
		#endregion

		#region ReadConfig
	
		/// <summary>
		/// Reads every section into the static settings. Keys with a literal default, such as the
		/// Mame paths (null) or LEDWiz PulseSpeed (2), take that literal when absent. Keys whose
		/// default is the field itself keep their current value when absent, so those fields must
		/// already hold usable values before this runs.
		/// </summary>
		public static void ReadConfig()
		{
	    	IniFile ini = new IniFile( Settings.Files.Ini ); 	    		
	    	       
			//-----General

	    	Settings.General.VerboseLogging   = ini.ReadBooleanDefault( "General", "VerboseLogging", false );
		  		
	   		// Version reads back what WriteConfig stored, and WriteConfig gets that value from
	   		// MameXml.GetMameVersion on the exe, not from this field.
	   		Settings.Mame.Version      		  = ini.ReadStringDefault( "Mame", "Version", null );
	   		Settings.Mame.Files.Exe      		= ini.ReadStringDefault( "Mame", "Exe", null );
	   		Settings.Mame.Folders.Cfg    		= ini.ReadStringDefault( "Mame", "Cfg", null );
	   		Settings.Mame.Folders.Ctrlr   		= ini.ReadStringDefault( "Mame", "Ctrlr", null );
	   		Settings.Mame.Folders.Ini    		= ini.ReadStringDefault( "Mame", "Ini", null );
	    		
		   	// These three strings hold the text GetLastWriteTime produced at the last WriteConfig;
		   	// a missing key, or a file that was absent at that save, gives null.
		   	Settings.LastWriteTime.ControlsDat      = ini.ReadStringDefault( "LastWriteTime", "ControlsDat", null );
		   	Settings.LastWriteTime.ColorsIni        = ini.ReadStringDefault( "LastWriteTime", "ColorsIni", null );
		   	Settings.LastWriteTime.Mame      		= ini.ReadStringDefault( "LastWriteTime", "Mame", null );
   						   	
			// LEDWiz, PACDrive, Speech and Sample values are read into Settings here, while
			// WriteConfig saves the same keys from Global.LEDWiz, Global.PACDrive, Global.Speech
			// and Global.Sample.
			Settings.LEDWiz.Enabled        			= ini.ReadBooleanDefault( "LEDWiz", "Enabled", true );
			Settings.LEDWiz.PulseSpeed        		= ini.ReadIntegerDefault( "LEDWiz", "PulseSpeed", 2 );
			    						   								
			Settings.AttractMode.Enabled        	= ini.ReadBooleanDefault( "AttractMode", "Enabled", true );
			Settings.AttractMode.ChangeAttract      = ini.ReadIntegerDefault( "AttractMode", "ChangeAttract", 10 );
			Settings.AttractMode.LWAXAttract    	= ini.ReadBooleanDefault( "AttractMode", "LWAXAttract", true );
			Settings.AttractMode.DemoAttract    	= ini.ReadBooleanDefault( "AttractMode", "DemoAttract", false );
			Settings.AttractMode.AudioAttract    	= ini.ReadBooleanDefault( "AttractMode", "AudioAttract", false );
			Settings.AttractMode.PlasmaAttract    	= ini.ReadBooleanDefault( "AttractMode", "PlasmaAttract", true );
						
			Settings.LED.LEDsOffGameRun    			= ini.ReadBooleanDefault( "LED", "LEDsOffGameRun", false );	
			Settings.LED.UseGameExProfileInList    	= ini.ReadBooleanDefault( "LED", "UseGameExProfileInList", false );	
			Settings.LED.LightGameButtonsInList     = ini.ReadBooleanDefault( "LED", "LightGameButtonsInList", true );	
						
			Settings.PACDrive.Enabled   			= ini.ReadBooleanDefault( "PACDrive", "Enabled", true );	
	
			Settings.Speech.Enabled   				= ini.ReadBooleanDefault( "Speech", "Enabled", true );	
			Settings.Speech.Voice   				= ini.ReadStringDefault( "Speech", "Voice", null );
		 	// Rate and Volume use their own current values as the default, so an absent key leaves
		 	// them as they were.
		 	Settings.Speech.Rate     				= ini.ReadIntegerDefault( "Speech", "Rate", Settings.Speech.Rate );
		 	Settings.Speech.Volume   				= ini.ReadIntegerDefault( "Speech", "Volume", Settings.Speech.Volume );
							
			Settings.Sample.Enabled   				= ini.ReadBooleanDefault( "Sample", "Enabled", true );	
				
			//-----Random Speech
            
            Global.RandomSpeech.Enabled  = ini.ReadBooleanDefault( "RandomSpeech", "Enabled", Global.RandomSpeech.Enabled );
            Global.RandomSpeech.Secs  	 = ini.ReadIntegerDefault( "RandomSpeech", "Secs", Global.RandomSpeech.Secs );
            // Items is one string handed to FromString; the comma-separated literal is used only
            // when the key is missing from the file.
            Global.RandomSpeech.FromString( ini.ReadStringDefault( "RandomSpeech", "Items", "Come Get Some,All Your Base Are Belong To Us" ) );

			//-----Random Sample
            
            Global.RandomSample.Enabled  = ini.ReadBooleanDefault( "RandomSample", "Enabled", Global.RandomSample.Enabled );
            Global.RandomSample.Secs  	 = ini.ReadIntegerDefault( "RandomSample", "Secs", Global.RandomSample.Secs );
            // Same pattern as RandomSpeech: Enabled and Secs keep their current values when
            // absent, and the Items default lists two sample file names.
            Global.RandomSample.FromString( ini.ReadStringDefault( "RandomSample", "Items", "Come and Play.wav,Do You Want.wav" ) );

			//-----Random LCD
            
            Global.RandomLCD.Enabled  = ini.ReadBooleanDefault( "RandomLCD", "Enabled", Global.RandomLCD.Enabled );
            Global.RandomLCD.Secs  	 = ini.ReadIntegerDefault( "RandomLCD", "Secs", Global.RandomLCD.Secs );
            // Same pattern again; the default list contains entries in angle brackets alongside
            // plain text.
            Global.RandomLCD.FromString( ini.ReadStringDefault( "RandomLCD", "Items", "GameEx Rocks!,It's a Mame World,Game Not Over,All Your Base Are Belong To Us!,<EmuName>,<GameName>" ) );

			//-----Colors

			LEDColor.ColorArray.Clear();
			LEDColor.ColorHash.Clear();
			
			//-----set defaults
						
			for ( int i=0; i < LEDColor.ColorNames.Length; i++ )
			{
				// Each name in LEDColor.ColorNames yields one LEDRGB built from it, which gives
				// every color its starting value before the file is consulted.
				LEDRGB al = new LEDRGB( LEDColor.ColorNames[i] );
				LEDColor.ColorArray.Add( al );
				LEDColor.ColorHash.Add( LEDColor.ColorNames[i].Name, al );
			}

			//-----read from file
							
			List<string> sectionKeys = ini.EnumerateSectionKeys("Colors");
			
			// Only colors already created from ColorNames can be changed: a Colors key with no
			// matching name is skipped. Names are compared case-insensitively through ToLower, so
			// a key red matches a color named Red.
			for (int i=0; i < sectionKeys.Count; i++)
			{
				foreach ( LEDRGB item in LEDColor.ColorArray )
				{
					if ( item.Name.ToLower() == sectionKeys[i].ToLower() )
					{
					 	String[] sa;
					 	// The value is looked up under item.Name rather than under the key's own
					 	// spelling, with the item's current text as the default. The value is
					 	// split on commas and the first three parts become R, G and B; for example
					 	// 255,128,0 gives R=255, G=128, B=0.
					 	String s = ini.ReadStringDefault( "Colors", item.Name, item.ToString() );
						sa = s.Split(',');
					 	item.R = Convert.StrToInt( sa[0] );
						item.G = Convert.StrToInt( sa[1] );
					 	item.B = Convert.StrToInt( sa[2] );
					}
				}
			}
			
			//-----BetaBrite LCD
				
            Global.BetaBrite.Enabled  			 = ini.ReadBooleanDefault( "BetaBrite", "Enabled", Global.BetaBrite.Enabled );
            // Integer keys are cast straight to enum types; C# lets any integer through such a
            // cast, so a number outside the enum's named values is stored as is.
            Global.BetaBrite.LCDSize  			 = (BetaBrite.LCDSizeType) ini.ReadIntegerDefault( "BetaBrite", "LCDSize", (int)Global.BetaBrite.LCDSize );
            Global.BetaBrite.PortNum   			 = ini.ReadIntegerDefault( "BetaBrite", "PortNum", Global.BetaBrite.PortNum );
            Global.BetaBrite.BaudRate 			 = ini.ReadIntegerDefault( "BetaBrite", "BaudRate", Global.BetaBrite.BaudRate );
            Global.BetaBrite.DataBits   		 = ini.ReadIntegerDefault( "BetaBrite", "DataBits", Global.BetaBrite.DataBits );
            Global.BetaBrite.Parity   	   		 = (SerialPort.ParityType) ini.ReadIntegerDefault( "BetaBrite", "Parity", (int)Global.BetaBrite.Parity );
            Global.BetaBrite.StopBits  			 = (SerialPort.StopBitsType) ini.ReadIntegerDefault( "BetaBrite", "StopBits", (int)Global.BetaBrite.StopBits ); 
           	// DisplayMode, TextColor and SpecialGraphics pass their defaults as a byte, which
           	// widens to int for ReadIntegerDefault; WriteConfig stores them as int.
           	Global.BetaBrite.DisplayMode  		 = (BetaBrite.Mode) ini.ReadIntegerDefault( "BetaBrite", "DisplayMode", (byte)Global.BetaBrite.DisplayMode );
            Global.BetaBrite.TextColor  		 = (BetaBrite.Colors) ini.ReadIntegerDefault( "BetaBrite", "TextColor", (byte)Global.BetaBrite.TextColor ); 
            Global.BetaBrite.SpecialGraphics  	 = (BetaBrite.Graphics) ini.ReadIntegerDefault( "BetaBrite", "SpecialGraphics", (byte)Global.BetaBrite.SpecialGraphics );
			Global.BetaBrite.RandomSpecialGraphics = ini.ReadBooleanDefault( "BetaBrite", "RandomSpecialGraphics", Global.BetaBrite.RandomSpecialGraphics );	
			Global.BetaBrite.PortType  			 = (BetaBrite.PortTypes) ini.ReadIntegerDefault( "BetaBrite", "PortType", (int)Global.BetaBrite.PortType );
						
			//-----BPP 440 LCD
				
            Global.BPP440.Enabled  			= ini.ReadBooleanDefault( "BPP440", "Enabled", Global.BPP440.Enabled );
            // The same serial-port key set as BetaBrite, without its display extras; absent keys
            // keep their current values, as in every device section below.
            Global.BPP440.LCDSize  			= (BPP440.LCDSizeType) ini.ReadIntegerDefault( "BPP440", "LCDSize", (int)Global.BPP440.LCDSize );
            Global.BPP440.PortNum   		= ini.ReadIntegerDefault( "BPP440", "PortNum", Global.BPP440.PortNum );
            Global.BPP440.BaudRate 			= ini.ReadIntegerDefault( "BPP440", "BaudRate", Global.BPP440.BaudRate );
            Global.BPP440.DataBits   		= ini.ReadIntegerDefault( "BPP440", "DataBits", Global.BPP440.DataBits );
            Global.BPP440.Parity   	   		= (SerialPort.ParityType) ini.ReadIntegerDefault( "BPP440", "Parity", (int)Global.BPP440.Parity );
            Global.BPP440.StopBits  		= (SerialPort.StopBitsType) ini.ReadIntegerDefault( "BPP440", "StopBits", (int)Global.BPP440.StopBits ); 
						
			//-----CrystalFontz 631 LCD
				
            Global.CrystalFontz631.Enabled  = ini.ReadBooleanDefault( "CrystalFontz631", "Enabled", Global.CrystalFontz631.Enabled );
            Global.CrystalFontz631.LCDSize  = (CrystalFontz631.LCDSizeType) ini.ReadIntegerDefault( "CrystalFontz631", "LCDSize", (int)Global.CrystalFontz631.LCDSize );
            Global.CrystalFontz631.PortNum   = ini.ReadIntegerDefault( "CrystalFontz631", "PortNum", Global.CrystalFontz631.PortNum );
            Global.CrystalFontz631.BaudRate = ini.ReadIntegerDefault( "CrystalFontz631", "BaudRate", Global.CrystalFontz631.BaudRate );
            Global.CrystalFontz631.DataBits   = ini.ReadIntegerDefault( "CrystalFontz631", "DataBits", Global.CrystalFontz631.DataBits );
            Global.CrystalFontz631.Parity   	   = (SerialPort.ParityType) ini.ReadIntegerDefault( "CrystalFontz631", "Parity", (int)Global.CrystalFontz631.Parity );
            Global.CrystalFontz631.StopBits  = (SerialPort.StopBitsType) ini.ReadIntegerDefault( "CrystalFontz631", "StopBits", (int)Global.CrystalFontz631.StopBits ); 
			
			//-----CrystalFontz 632 LCD
				
            Global.CrystalFontz632.Enabled  = ini.ReadBooleanDefault( "CrystalFontz632", "Enabled", Global.CrystalFontz632.Enabled );
            Global.CrystalFontz632.LCDSize  = (CrystalFontz632.LCDSizeType) ini.ReadIntegerDefault( "CrystalFontz632", "LCDSize", (int)Global.CrystalFontz632.LCDSize );
            Global.CrystalFontz632.PortNum   = ini.ReadIntegerDefault( "CrystalFontz632", "PortNum", Global.CrystalFontz632.PortNum );
            Global.CrystalFontz632.BaudRate = ini.ReadIntegerDefault( "CrystalFontz632", "BaudRate", Global.CrystalFontz632.BaudRate );
            Global.CrystalFontz632.DataBits   = ini.ReadIntegerDefault( "CrystalFontz632", "DataBits", Global.CrystalFontz632.DataBits );
            Global.CrystalFontz632.Parity   	   = (SerialPort.ParityType) ini.ReadIntegerDefault( "CrystalFontz632", "Parity", (int)Global.CrystalFontz632.Parity );
            Global.CrystalFontz632.StopBits  = (SerialPort.StopBitsType) ini.ReadIntegerDefault( "CrystalFontz632", "StopBits", (int)Global.CrystalFontz632.StopBits ); 

			//-----PJRC LCD

            Global.PJRC.Enabled   		= ini.ReadBooleanDefault( "PJRC", "Enabled", Global.PJRC.Enabled );
            Global.PJRC.LCDSize     	= (PJRC.LCDSizeType) ini.ReadIntegerDefault( "PJRC", "LCDSize", (int)Global.PJRC.LCDSize );
            Global.PJRC.PortNum   		= ini.ReadIntegerDefault( "PJRC", "PortNum", Global.PJRC.PortNum );
            Global.PJRC.BaudRate   		= ini.ReadIntegerDefault( "PJRC", "BaudRate", Global.PJRC.BaudRate );
            Global.PJRC.DataBits   		= ini.ReadIntegerDefault( "PJRC", "DataBits", Global.PJRC.DataBits );
            Global.PJRC.Parity  	   	= (SerialPort.ParityType) ini.ReadIntegerDefault( "PJRC", "Parity", (int)Global.PJRC.Parity );
            Global.PJRC.StopBits   		= (SerialPort.StopBitsType) ini.ReadIntegerDefault( "PJRC", "StopBits", (int)Global.PJRC.StopBits ); 
            // PJRC alone adds LCDFont and ScrollSpeed to the serial-port keys.
            Global.PJRC.LCDFont 		= ini.ReadIntegerDefault( "PJRC", "LCDFont", Global.PJRC.LCDFont );
            Global.PJRC.ScrollSpeed 	= ini.ReadIntegerDefault( "PJRC", "ScrollSpeed", Global.PJRC.ScrollSpeed );
			
			//-----ProLite LCD
				
            Global.ProLite.Enabled  = ini.ReadBooleanDefault( "ProLite", "Enabled", Global.ProLite.Enabled );
            Global.ProLite.LCDSize  = (ProLite.LCDSizeType) ini.ReadIntegerDefault( "ProLite", "LCDSize", (int)Global.ProLite.LCDSize );
            Global.ProLite.PortNum   = ini.ReadIntegerDefault( "ProLite", "PortNum", Global.ProLite.PortNum );
            Global.ProLite.BaudRate = ini.ReadIntegerDefault( "ProLite", "BaudRate", Global.ProLite.BaudRate );
            Global.ProLite.DataBits   = ini.ReadIntegerDefault( "ProLite", "DataBits", Global.ProLite.DataBits );
            Global.ProLite.Parity   	   = (SerialPort.ParityType) ini.ReadIntegerDefault( "ProLite", "Parity", (int)Global.ProLite.Parity );
            Global.ProLite.StopBits  = (SerialPort.StopBitsType) ini.ReadIntegerDefault( "ProLite", "StopBits", (int)Global.ProLite.StopBits ); 
        }
		#endregion
		
		#region WriteConfig
		
		/// <summary>
		/// Writes every section back to Settings.Files.Ini. Some keys are not copies of what
		/// ReadConfig loaded. Mame Version is queried from the exe through MameXml.GetMameVersion,
		/// and the three LastWriteTime keys are recomputed from the files as they are now, so
		/// WriteString receives null when a file is missing.
		/// </summary>
		public static void WriteConfig()
		{
	    	IniFile ini = new IniFile( Settings.Files.Ini ); 	    		
	    	       
			//-----General

	    	ini.WriteBoolean( "General", "VerboseLogging", Settings.General.VerboseLogging );
		  		
	   		ini.WriteString( "Mame", "Version", MameXml.GetMameVersion( Settings.Mame.Files.Exe ) );
	   		ini.WriteString( "Mame", "Exe", Settings.Mame.Files.Exe );
	   		ini.WriteString( "Mame", "Cfg", Settings.Mame.Folders.Cfg );
	   		ini.WriteString( "Mame", "Ctrlr", Settings.Mame.Folders.Ctrlr );
	   		ini.WriteString( "Mame", "Ini", Settings.Mame.Folders.Ini );
	    		
		   	// The timestamp text comes from GetLastWriteTime, so its culture-dependent format is
		   	// exactly what ReadConfig later reads back into Settings.LastWriteTime.
		   	ini.WriteString( "LastWriteTime", "ControlsDat", ConfigIO.GetLastWriteTime( Settings.Files.ControlsDat ) );
		   	ini.WriteString( "LastWriteTime", "ColorsIni", ConfigIO.GetLastWriteTime( Settings.Files.ColorsIni ) );
		   	ini.WriteString( "LastWriteTime", "Mame", ConfigIO.GetLastWriteTime( Settings.Mame.Files.Exe ) );
		   	
			ini.WriteBoolean( "LEDWiz", "Enabled", Global.LEDWiz.Enabled );
			ini.WriteInteger( "LEDWiz", "PulseSpeed", Global.LEDWiz.PulseSpeed );
		   							
			ini.WriteBoolean( "AttractMode", "Enabled", Settings.AttractMode.Enabled );
			ini.WriteInteger( "AttractMode", "ChangeAttract", Settings.AttractMode.ChangeAttract );
			ini.WriteBoolean( "AttractMode", "LWAXAttract", Settings.AttractMode.LWAXAttract );
			ini.WriteBoolean( "AttractMode", "DemoAttract", Settings.AttractMode.DemoAttract );
			ini.WriteBoolean( "AttractMode", "AudioAttract", Settings.AttractMode.AudioAttract );
			ini.WriteBoolean( "AttractMode", "PlasmaAttract", Settings.AttractMode.PlasmaAttract );
		
			ini.WriteBoolean( "LED", "LEDsOffGameRun", Settings.LED.LEDsOffGameRun );	
			ini.WriteBoolean( "LED", "UseGameExProfileInList", Settings.LED.UseGameExProfileInList );		
			ini.WriteBoolean( "LED", "LightGameButtonsInList", Settings.LED.LightGameButtonsInList );			

			ini.WriteBoolean( "PACDrive", "Enabled", Global.PACDrive.Enabled );	
			
			ini.WriteBoolean( "Speech", "Enabled", Global.Speech.Enabled );	
		 	ini.WriteString( "Speech", "Voice", Global.Speech.Voice );
		 	ini.WriteInteger( "Speech", "Rate", Global.Speech.Rate );
		 	ini.WriteInteger( "Speech", "Volume", Global.Speech.Volume );
					 
			ini.WriteBoolean( "Sample", "Enabled", Global.Sample.Enabled );	
				
			//-----Random Speech

        	ini.WriteBoolean( "RandomSpeech", "Enabled", Global.RandomSpeech.Enabled  );
        	ini.WriteInteger( "RandomSpeech", "Secs", Global.RandomSpeech.Secs );
        	// Items is stored from the collection's ToString, the counterpart of the FromString
        	// call in ReadConfig.
        	ini.WriteString( "RandomSpeech", "Items", Global.RandomSpeech.ToString() );
  
			//-----Random Sample
            
        	ini.WriteBoolean( "RandomSample", "Enabled", Global.RandomSample.Enabled );
        	ini.WriteInteger( "RandomSample", "Secs", Global.RandomSample.Secs );
        	ini.WriteString( "RandomSample", "Items", Global.RandomSample.ToString() );

			//-----Random LCD
            
        	ini.WriteBoolean( "RandomLCD", "Enabled", Global.RandomLCD.Enabled  );
        	ini.WriteInteger( "RandomLCD", "Secs", Global.RandomLCD.Secs );
        	ini.WriteString( "RandomLCD", "Items", Global.RandomLCD.ToString() );
        	 
			//-----Colors
				
			foreach ( LEDRGB al in LEDColor.ColorArray )
			{
				 // Name is the key and ToString the value. ReadConfig splits that value on commas
				 // into R, G and B and also uses ToString as its default, so ToString must keep
				 // that three-part shape for values to round-trip.
				 ini.WriteString( "Colors", al.Name, al.ToString() );  
			}			

			//-----BetaBrite LCD
				
            ini.WriteBoolean( "BetaBrite", "Enabled", Global.BetaBrite.Enabled );
            // Enums are saved as their integer values, which is the form ReadConfig casts back
            // from.
            ini.WriteInteger( "BetaBrite", "LCDSize", (int)Global.BetaBrite.LCDSize );
            ini.WriteInteger( "BetaBrite", "PortNum", Global.BetaBrite.PortNum );
            ini.WriteInteger( "BetaBrite", "BaudRate", Global.BetaBrite.BaudRate );
            ini.WriteInteger( "BetaBrite", "DataBits", Global.BetaBrite.DataBits );
            ini.WriteInteger( "BetaBrite", "Parity", (int)Global.BetaBrite.Parity );
            ini.WriteInteger( "BetaBrite", "StopBits", (int)Global.BetaBrite.StopBits ); 
           	ini.WriteInteger( "BetaBrite", "DisplayMode", (int)Global.BetaBrite.DisplayMode );
            ini.WriteInteger( "BetaBrite", "TextColor", (int)Global.BetaBrite.TextColor ); 
            ini.WriteInteger( "BetaBrite", "SpecialGraphics", (int)Global.BetaBrite.SpecialGraphics );
			ini.WriteBoolean( "BetaBrite", "RandomSpecialGraphics", Global.BetaBrite.RandomSpecialGraphics ); 
			ini.WriteInteger( "BetaBrite", "PortType", (int)Global.BetaBrite.PortType );
			
			//-----BPP 440 LCD
				
            ini.WriteBoolean( "BPP440", "Enabled", Global.BPP440.Enabled );
            ini.WriteInteger( "BPP440", "LCDSize", (int)Global.BPP440.LCDSize );
            ini.WriteInteger( "BPP440", "PortNum", Global.BPP440.PortNum );
            ini.WriteInteger( "BPP440", "BaudRate", Global.BPP440.BaudRate );
            ini.WriteInteger( "BPP440", "DataBits", Global.BPP440.DataBits );
            ini.WriteInteger( "BPP440", "Parity", (int)Global.BPP440.Parity );
            ini.WriteInteger( "BPP440", "StopBits", (int)Global.BPP440.StopBits ); 
			
			//-----CrystalFontz 631 LCD
				
            ini.WriteBoolean( "CrystalFontz631", "Enabled", Global.CrystalFontz631.Enabled );
            ini.WriteInteger( "CrystalFontz631", "LCDSize", (int)Global.CrystalFontz631.LCDSize );
            ini.WriteInteger( "CrystalFontz631", "PortNum", Global.CrystalFontz631.PortNum );
            ini.WriteInteger( "CrystalFontz631", "BaudRate", Global.CrystalFontz631.BaudRate );
            ini.WriteInteger( "CrystalFontz631", "DataBits", Global.CrystalFontz631.DataBits );
            ini.WriteInteger( "CrystalFontz631", "Parity", (int)Global.CrystalFontz631.Parity );
            ini.WriteInteger( "CrystalFontz631", "StopBits", (int)Global.CrystalFontz631.StopBits ); 
            
			//-----CrystalFontz 632 LCD
				
            ini.WriteBoolean( "CrystalFontz632", "Enabled", Global.CrystalFontz632.Enabled );
            ini.WriteInteger( "CrystalFontz632", "LCDSize", (int)Global.CrystalFontz632.LCDSize );
            ini.WriteInteger( "CrystalFontz632", "PortNum", Global.CrystalFontz632.PortNum );
            ini.WriteInteger( "CrystalFontz632", "BaudRate", Global.CrystalFontz632.BaudRate );
            ini.WriteInteger( "CrystalFontz632", "DataBits", Global.CrystalFontz632.DataBits );
            ini.WriteInteger( "CrystalFontz632", "Parity", (int)Global.CrystalFontz632.Parity );
            ini.WriteInteger( "CrystalFontz632", "StopBits", (int)Global.CrystalFontz632.StopBits ); 
          
			//-----PJRC LCD

            ini.WriteBoolean( "PJRC", "Enabled", Global.PJRC.Enabled );
            ini.WriteInteger( "PJRC", "LCDSize", (int)Global.PJRC.LCDSize );
            ini.WriteInteger( "PJRC", "PortNum", Global.PJRC.PortNum );
            ini.WriteInteger( "PJRC", "BaudRate", Global.PJRC.BaudRate );
            ini.WriteInteger( "PJRC", "DataBits", Global.PJRC.DataBits );
            ini.WriteInteger( "PJRC", "Parity", (int)Global.PJRC.Parity );
            ini.WriteInteger( "PJRC", "StopBits", (int)Global.PJRC.StopBits ); 
         	ini.WriteInteger( "PJRC", "LCDFont", Global.PJRC.LCDFont );
         	ini.WriteInteger( "PJRC", "ScrollSpeed", Global.PJRC.ScrollSpeed );
        
			//-----ProLite LCD
				
            ini.WriteBoolean( "ProLite", "Enabled", Global.ProLite.Enabled );
            ini.WriteInteger( "ProLite", "LCDSize", (int)Global.ProLite.LCDSize );
            ini.WriteInteger( "ProLite", "PortNum", Global.ProLite.PortNum );
            ini.WriteInteger( "ProLite", "BaudRate", Global.ProLite.BaudRate );
            ini.WriteInteger( "ProLite", "DataBits", Global.ProLite.DataBits );
            ini.WriteInteger( "ProLite", "Parity", (int)Global.ProLite.Parity );
            ini.WriteInteger( "ProLite", "StopBits", (int)Global.ProLite.StopBits ); 

			// Called once after every write, so it covers all the keys set above.
			ini.Flush();
		}
		#endregion
	}
}
