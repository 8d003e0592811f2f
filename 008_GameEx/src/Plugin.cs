/*
 * Announces front-end events aloud through a SAPI voice and provides a small configuration dialog.
 * The caller passes pointers to unmanaged structures for game events. Plugin copies each into a
 * Game_Info value with Marshal.PtrToStructure, then speaks through one shared voice; every Speak
 * call is asynchronous and purges earlier speech, so the newest announcement cuts off the previous
 * one. The input, menu and control callbacks return true, which by their own comments lets GameEx
 * handle the input itself. Commands going the other way are strings queued by App_RunCommand and
 * taken off in order through App_GetEvent. Configuration reads its labels from the PluginInfo
 * constants, and its Launch button opens the Windows speech control panel.
 */
using System;
using System.IO;
using System.Collections;
using System.Diagnostics;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;
using System.Runtime.InteropServices;
using SpeechLib;

//	GameEx Plugin	-	"Speaks Game Name"

namespace GameEx
{
    // Plugin Info
    public struct PluginInfo
    {
        /// <summary>
        /// These constants are the single source for both the Plugin properties and the labels in
        /// the Configuration dialog, so changing one value updates both places.
        /// </summary>
        public const string Name = "Speak Game Name";
        public const string Version = "1.41";
        public const string Author = "Sam Porter";
        public const string Description = "Speaks the name of games";
        public const Plugin_Type PluginType = Plugin_Type.Emulator;
        /// <summary>
        /// This is kept apart from Version; Version is shown in the dialog and returned by Version,
        /// while this value is returned only through the PluginVersion property.
        /// </summary>
        public const string PluginVersion = "1.40";
    }
    /// <summary>
    /// Initialize fills this from the caller's pointer, so its fields must match the caller's
    /// unmanaged layout in order and type.
    /// </summary>
    public struct GameExInfo
    {
        public string GameExVersion;
    }
    // Plugin configuration dialog
    public class Configuration : System.Windows.Forms.Form
    {
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Button butSave;
        private System.Windows.Forms.Button butExit;
        private System.Windows.Forms.GroupBox grpPluginInfo;
        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.Label lblVersion;
        private System.Windows.Forms.Label lblAuthor;
        private System.Windows.Forms.Label lblDescription;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button btnLaunch;
        /// <summary>
        /// Nothing in InitializeComponent assigns this container, so it stays null and the check in
        /// Dispose skips it.
        /// </summary>
        private System.ComponentModel.Container components = null;

        public Configuration()
        {
            // This must run first: it creates the label controls that the following lines write
            // to, and they would still be null before it.
            InitializeComponent();

            // These lines replace the designer placeholder text ("Name", "Version" and so on) with
            // the PluginInfo constants.
            lblName.Text = PluginInfo.Name;
            lblVersion.Text = PluginInfo.Version;
            lblAuthor.Text = PluginInfo.Author;
            lblDescription.Text = PluginInfo.Description;
        }
		protected override void Dispose(bool disposing)
		{
			// Managed components are released only on an explicit Dispose (disposing true), never
			// from finalization; the base form always gets its own cleanup.
			if(disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
        #region Windows Form Designer generated code
        /// <summary>
        /// Builds the form by hand. SuspendLayout and ResumeLayout wrap the setup so layout runs
        /// once at the end. The picture and the window icon are loaded by name from the form's
        /// resource file, so those resource names must stay in step with it.
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Configuration));
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.butSave = new System.Windows.Forms.Button();
            this.butExit = new System.Windows.Forms.Button();
            this.lblName = new System.Windows.Forms.Label();
            this.lblAuthor = new System.Windows.Forms.Label();
            this.lblVersion = new System.Windows.Forms.Label();
            this.grpPluginInfo = new System.Windows.Forms.GroupBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.lblDescription = new System.Windows.Forms.Label();
            this.btnLaunch = new System.Windows.Forms.Button();
            this.grpPluginInfo.SuspendLayout();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(16, 8);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(90, 90);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // butSave
            // 
            this.butSave.Location = new System.Drawing.Point(8, 152);
            this.butSave.Name = "butSave";
            this.butSave.Size = new System.Drawing.Size(104, 32);
            this.butSave.TabIndex = 1;
            this.butSave.Text = "Save";
            this.butSave.Click += new System.EventHandler(this.butSave_Click);
            // 
            // butExit
            // 
            this.butExit.Location = new System.Drawing.Point(376, 152);
            this.butExit.Name = "butExit";
            this.butExit.Size = new System.Drawing.Size(104, 32);
            this.butExit.TabIndex = 2;
            this.butExit.Text = "Exit";
            this.butExit.Click += new System.EventHandler(this.butExit_Click);
            // 
            // lblName
            // 
            this.lblName.Location = new System.Drawing.Point(104, 24);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(120, 16);
            this.lblName.TabIndex = 3;
            this.lblName.Text = "Name";
            // 
            // lblAuthor
            // 
            this.lblAuthor.Location = new System.Drawing.Point(104, 40);
            this.lblAuthor.Name = "lblAuthor";
            this.lblAuthor.Size = new System.Drawing.Size(256, 16);
            this.lblAuthor.TabIndex = 4;
            this.lblAuthor.Text = "Author";
            // 
            // lblVersion
            // 
            this.lblVersion.Location = new System.Drawing.Point(304, 24);
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.Size = new System.Drawing.Size(56, 16);
            this.lblVersion.TabIndex = 5;
            this.lblVersion.Text = "Version";
            // 
            // grpPluginInfo
            // 
            this.grpPluginInfo.Controls.Add(this.label4);
            this.grpPluginInfo.Controls.Add(this.label3);
            this.grpPluginInfo.Controls.Add(this.label2);
            this.grpPluginInfo.Controls.Add(this.label1);
            this.grpPluginInfo.Controls.Add(this.lblDescription);
            this.grpPluginInfo.Controls.Add(this.lblName);
            this.grpPluginInfo.Controls.Add(this.lblAuthor);
            this.grpPluginInfo.Controls.Add(this.lblVersion);
            this.grpPluginInfo.Location = new System.Drawing.Point(120, 8);
            this.grpPluginInfo.Name = "grpPluginInfo";
            this.grpPluginInfo.Size = new System.Drawing.Size(368, 80);
            this.grpPluginInfo.TabIndex = 6;
            this.grpPluginInfo.TabStop = false;
            this.grpPluginInfo.Text = "Plugin Information";
            // 
            // label4
            // 
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.label4.Location = new System.Drawing.Point(8, 56);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(96, 16);
            this.label4.TabIndex = 9;
            this.label4.Text = "Description:";
            this.label4.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label3
            // 
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.label3.Location = new System.Drawing.Point(8, 40);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(96, 16);
            this.label3.TabIndex = 8;
            this.label3.Text = "Author:";
            this.label3.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.label2.Location = new System.Drawing.Point(208, 24);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(96, 16);
            this.label2.TabIndex = 7;
            this.label2.Text = "Version:";
            this.label2.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.label1.Location = new System.Drawing.Point(8, 24);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(96, 16);
            this.label1.TabIndex = 6;
            this.label1.Text = "Name:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblDescription
            // 
            this.lblDescription.Location = new System.Drawing.Point(104, 56);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(256, 16);
            this.lblDescription.TabIndex = 5;
            this.lblDescription.Text = "Description";
            // 
            // btnLaunch
            // 
            this.btnLaunch.Location = new System.Drawing.Point(144, 112);
            this.btnLaunch.Name = "btnLaunch";
            this.btnLaunch.Size = new System.Drawing.Size(200, 24);
            this.btnLaunch.TabIndex = 7;
            this.btnLaunch.Text = "Launch Speech Control Panel";
            this.btnLaunch.Click += new System.EventHandler(this.btnLaunch_Click);
            // 
            // Configuration
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(496, 200);
            this.Controls.Add(this.btnLaunch);
            this.Controls.Add(this.grpPluginInfo);
            this.Controls.Add(this.butExit);
            this.Controls.Add(this.butSave);
            this.Controls.Add(this.pictureBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "Configuration";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Configuration";
            this.Load += new System.EventHandler(this.Configuration_Load);
            this.grpPluginInfo.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
        private void butSave_Click(object sender, System.EventArgs e)
        {

        }

        /// <summary>
        /// Close on a modal dialog ends ShowDialog in Configure, which then disposes the form.
        /// </summary>
        private void butExit_Click(object sender, System.EventArgs e)
        {
            Close();		
        }

        /// <summary>
        /// Opens the Speech control panel applet by running it through rundll32 and the shell's
        /// Control_RunDLL entry point.
        /// </summary>
        private void btnLaunch_Click(object sender, System.EventArgs e)
        {
            //starting speech control panel
            string programFileDirectory =  System.Environment.GetEnvironmentVariable("ProgramFiles");
            // The applet path is built from the ProgramFiles environment variable; if that
            // variable is missing the value is null and Path.Combine throws.
            string  speechcpldir =System.IO.Path.Combine(programFileDirectory,@"Common Files\Microsoft Shared\Speech\sapi.cpl");
            // The path is wrapped in doubled quotes so that a path with spaces, such as one under
            // Common Files, reaches Control_RunDLL as a single argument.
            System.Diagnostics.Process.Start("rundll32.exe", @"shell32.dll,Control_RunDLL """ + speechcpldir + @""",Speech");
        }

        private void Configuration_Load(object sender, System.EventArgs e)
        {
        }
    }
     
    /// <summary>
    /// Each handler that receives an IntPtr first copies the caller's structure into a managed
    /// Game_Info. Spoken output all goes through the single voice field.
    /// </summary>
    public class Plugin : IDisposable
	{
        //enums
        public enum MCE_Remote_Key : uint
        {
            /// <summary>
            /// Input_MCERemote compares its Key argument against these values. Command and Raw are
            /// matched against the two enums below, each in its own switch.
            /// </summary>
            MCEButton_OK = 13,
            MCEButton_Clear = 27,
            MCEButton_MoveLeft = 37,
            MCEButton_MoveUp = 38,
            MCEButton_MoveRight = 39,
            MCEButton_MoveDown = 40,
            MCEButton_Number0 = 48,
            MCEButton_Number1 = 49,
            MCEButton_Number2 = 50,
            MCEButton_Number3 = 51,
            MCEButton_Number4 = 52,
            MCEButton_Number5 = 53,
            MCEButton_Number6 = 54,
            MCEButton_Number7 = 55,
            MCEButton_Number8 = 56,
            MCEButton_Number9 = 57,
            MCEButton_Number0_2 = 58,
        }
        public enum MCE_Remote_Command : uint
        {
            MCEButton_Back = 0x010000,
            MCEButton_Skip = 0x0B0000,
            MCEButton_Replay = 0x0C0000,
            MCEButton_Stop = 0x0D0000,
            MCEButton_Play = 0x10214000,
            MCEButton_Pause = 0x10215000,
            MCEButton_Record = 0x10216000,
            MCEButton_Forward = 0x10217000,
            MCEButton_Rewind = 0x10218000,
            MCEButton_ChannelUp = 0x10219000,
            MCEButton_ChannelDown = 0x1021A000,
        }
        public enum MCE_Remote_Raw : uint
        {
            MCEButton_MoreInfo = 0x09,
            MCEButton_DVDMenu = 0x24,
            MCEButton_LiveTV = 0x25,
            MCEButton_MyTV = 0x46,
            MCEButton_MyMusic = 0x47,
            MCEButton_RecordedTV = 0x48,
            MCEButton_MyPictures = 0x49,
            MCEButton_MyVideos = 0x4A,
            MCEButton_DVDAngle = 0x4B,
            MCEButton_DVDAudio = 0x4C,
            MCEButton_DVDSubtitle = 0x4D,
            MCEButton_OEM1 = 0x80,
            MCEButton_OEM2 = 0x81,
            MCEButton_Guide = 0x8D,
            MCEButton_Mute = 0xE2,
            MCEButton_VolumeUp = 0xE9,
            MCEButton_VolumeDown = 0xEA,	    
        }
        /// <summary>
        /// The numeric value of each member becomes the first field of a command string built by
        /// App_RunCommand; for example MsgBox becomes "10".
        /// </summary>
        public enum App_CMD_Type
        {
            Exit = 0,
            ShutdownPC = 1,
            RestartPC = 2,
            Minimize = 3,
            Restore = 4,
            ShowPicture = 5,
            ShowWebPage = 6,
            PlayAudioFile = 7,
            LoadSnapImage = 8,
            LoadBackgroundImage = 9,
            MsgBox = 10,
            Log = 11,
            RotateTo0 = 12,
            RotateTo90 = 13,
            RotateTo270 = 14,
        }
        public enum Favourites_Type : uint
        {
            Add = 0,
            Remove = 1
        }
        /// <summary>
        /// Event_GameExControl casts its int argument to this enum. Values outside 0 through 12
        /// match no case.
        /// </summary>
        public enum GameExControl_Type
        {
            Up = 0,
            Down = 1,
            Left = 2,
            Right = 3,
            Select = 4,
            Back = 5,
            Home = 6,
            PageUp = 7,
            PageDown = 8,
            AlphaPageUp = 9,
            AlphaPageDown = 10,
            VolumeUp = 11,
            VolumeDown = 12
        }

        //structs
        public struct Game_Info
        {
            /// <summary>
            /// PtrToStructure reads these fields in declaration order, and the nested Database and
            /// Mame_Info structs are read inline. Reordering, adding or retyping any field changes
            /// the layout it expects.
            /// </summary>
            public int EmulatorNumber;				//the number of the current emulator selection
            public string EmulatorName;				//the Name of the selected emulator
            public string GameName;					//the Name of the current game
            public string ROMPath;					//the full path to the ROM
            public string ROMName;					//Just the ROM name in the format "blah.zip"
            public Database GameData;				//Gives you all the XML data on the selected Rom
            public Mame_Info MameInfo;				//Has all the MAME infomations like Control type etc etc
            public string ROMFilter;				//Returns the Filter in place for the ROM loaded
            public string SnapPath;					//Snapshot position for this rom
            public string TitlePath;				//Title Screen position for this rom
            public string CMDLine;                  //Processed commandline that GameEx will use to launch the game / app
        }
        /// <summary>
        /// This is embedded by value in Game_Info, so its four strings are part of the marshalled
        /// layout.
        /// </summary>
        public struct Database
        {
            public string Category;
            public string Year;
            public string Developer;
            public string Description;
        }
        /// <summary>
        /// This is also embedded inline in Game_Info; its ints and bool count toward the layout as
        /// well.
        /// </summary>
        public struct Mame_Info
        {
            public string Players;
            public string Control;
            public string CloneOf;
            public string Orientation;
            public int VideoWidth;
            public int VideoHeight;
            public bool Cocktail;
        }

        // Private variables for the plugin
        private bool disposed = false;
        /// <summary>
        /// This is a first-in, first-out list of command strings: App_RunCommand appends to the end
        /// and _App_GetEvent takes from the front.
        /// </summary>
        public ArrayList GameExEventQueue = new ArrayList();
        /// <summary>
        /// The one voice instance is created with the plugin and shared by every announcing
        /// handler, so a later Speak with the purge flag interrupts an earlier one.
        /// </summary>
        private SpeechLib.SpVoiceClass voice = new SpVoiceClass();

        // Constructor
        public Plugin()
        {

        }
        // Plugin Exposed Methods
        // used by GameEx to initialize plugin
        public bool Initialize(IntPtr InfoPtr)
        {
            // Get GameExInfo Structure information
            GameExInfo gameExInfo = (GameExInfo)Marshal.PtrToStructure(InfoPtr, typeof(GameExInfo));

            // The host structure is copied out but none of its values are used, and the method
            // always reports success.
            return true;
        }
        // called when GameEx needs to configure plugin settings
        public void Configure()
        {
            // The using block disposes the dialog after ShowDialog returns, whether the user left
            // through Exit or the window's close box.
            using (Configuration Frm = new Configuration())
            {
                // ShowDialog is modal, so Configure does not return until the dialog closes.
                Frm.ShowDialog();
            }
        }
        // called when controller input has been detected
        public bool Input_Joystick(bool[] Buttons)
        {
            // Return false if you do not want GameEx to process input
            // Return true if you do want GameEx to process input
            return true;
        }
        // called when user presses a button on the MCE remote control
        public bool Input_MCERemote(uint Key, uint Command, uint Raw)
        {
            // take action based on key pressed 
            switch (Key)
            {
                // Every case in all three switches only breaks. Whatever the key, command or raw
                // code, the method reaches the final return true.
                case (uint)Plugin.MCE_Remote_Key.MCEButton_OK:
                    break;
                case (uint)Plugin.MCE_Remote_Key.MCEButton_Clear:
                    break;
                case (uint)Plugin.MCE_Remote_Key.MCEButton_MoveLeft:
                    break;
                case (uint)Plugin.MCE_Remote_Key.MCEButton_MoveUp:
                    break;
                case (uint)Plugin.MCE_Remote_Key.MCEButton_MoveRight:
                    break;
                case (uint)Plugin.MCE_Remote_Key.MCEButton_MoveDown:
                    break;
                case (uint)Plugin.MCE_Remote_Key.MCEButton_Number0:
                    break;
                case (uint)Plugin.MCE_Remote_Key.MCEButton_Number1:
                    break;
                case (uint)Plugin.MCE_Remote_Key.MCEButton_Number2:
                    break;
                case (uint)Plugin.MCE_Remote_Key.MCEButton_Number3:
                    break;
                case (uint)Plugin.MCE_Remote_Key.MCEButton_Number4:
                    break;
                case (uint)Plugin.MCE_Remote_Key.MCEButton_Number5:
                    break;
                case (uint)Plugin.MCE_Remote_Key.MCEButton_Number6:
                    break;
                case (uint)Plugin.MCE_Remote_Key.MCEButton_Number7:
                    break;
                case (uint)Plugin.MCE_Remote_Key.MCEButton_Number8:
                    break;
                case (uint)Plugin.MCE_Remote_Key.MCEButton_Number9:
                    break;
                case (uint)Plugin.MCE_Remote_Key.MCEButton_Number0_2:
                    break;
            }

            // take action based on command pressed 
            switch (Command)
            {
                case (uint)Plugin.MCE_Remote_Command.MCEButton_Back:
                    break;
                case (uint)Plugin.MCE_Remote_Command.MCEButton_Skip:
                    break;
                case (uint)Plugin.MCE_Remote_Command.MCEButton_Replay:
                    break;
                case (uint)Plugin.MCE_Remote_Command.MCEButton_Stop:
                    break;
                case (uint)Plugin.MCE_Remote_Command.MCEButton_Play:
                    break;
                case (uint)Plugin.MCE_Remote_Command.MCEButton_Pause:
                    break;
                case (uint)Plugin.MCE_Remote_Command.MCEButton_Record:
                    break;
                case (uint)Plugin.MCE_Remote_Command.MCEButton_Forward:
                    break;
                case (uint)Plugin.MCE_Remote_Command.MCEButton_Rewind:
                    break;
                case (uint)Plugin.MCE_Remote_Command.MCEButton_ChannelUp:
                    break;
                case (uint)Plugin.MCE_Remote_Command.MCEButton_ChannelDown:
                    break;
            }

            // take action based on raw button pressed 
            switch (Raw)
            {
                case (uint)Plugin.MCE_Remote_Raw.MCEButton_MoreInfo:
                    break;
                case (uint)Plugin.MCE_Remote_Raw.MCEButton_DVDMenu:
                    break;
                case (uint)Plugin.MCE_Remote_Raw.MCEButton_LiveTV:
                    break;
                case (uint)Plugin.MCE_Remote_Raw.MCEButton_MyTV:
                    break;
                case (uint)Plugin.MCE_Remote_Raw.MCEButton_MyMusic:
                    break;
                case (uint)Plugin.MCE_Remote_Raw.MCEButton_RecordedTV:
                    break;
                case (uint)Plugin.MCE_Remote_Raw.MCEButton_MyPictures:
                    break;
                case (uint)Plugin.MCE_Remote_Raw.MCEButton_MyVideos:
                    break;
                case (uint)Plugin.MCE_Remote_Raw.MCEButton_DVDAngle:
                    break;
                case (uint)Plugin.MCE_Remote_Raw.MCEButton_DVDAudio:
                    break;
                case (uint)Plugin.MCE_Remote_Raw.MCEButton_DVDSubtitle:
                    break;
                case (uint)Plugin.MCE_Remote_Raw.MCEButton_OEM1:
                    break;
                case (uint)Plugin.MCE_Remote_Raw.MCEButton_OEM2:
                    break;
                case (uint)Plugin.MCE_Remote_Raw.MCEButton_Guide:
                    break;
                case (uint)Plugin.MCE_Remote_Raw.MCEButton_Mute:
                    break;
                case (uint)Plugin.MCE_Remote_Raw.MCEButton_VolumeUp:
                    break;
                case (uint)Plugin.MCE_Remote_Raw.MCEButton_VolumeDown:
                    break;
            }
            // Return false if you do not want GameEx to process input
            // Return true if you do want GameEx to process input
            return true;
        }
        // called when keyboard input is detected
        public bool Input_Keyboard(int code, bool usingdirectinput)
        {
            // Return false if you do not want GameEx to process input
            // Return true if you do want GameEx to process input
            return true;
        }
        // called when GameEx needs to know if menu change is allowed and what menu to activate
        public bool Event_MenuChange(int MenuNumber)
        {
            // Return true to allow menu change
            // Return false to deny menu change
            return true;
        }
        // called when GameEx needs to know which emulator will be selected
        public bool Event_EmulatorLoad(string EmuName)
        {
            // Each emulator name is accepted without being checked.
            return true;
        }
        // called when GameEx is exiting
        public void Event_App_Exit()
        {
            //Say Goodbye / exit App
            voice.Speak("Goodbye", SpeechLib.SpeechVoiceSpeakFlags.SVSFlagsAsync | SpeechVoiceSpeakFlags.SVSFPurgeBeforeSpeak); // speak the farewell
            // Speak was asynchronous and returned immediately. This two-second pause keeps the
            // exit callback from returning before the farewell has had time to play.
            System.Threading.Thread.Sleep(2000);
        }
        // called when sufficient time has elapsed
        public void Event_Timer(IntPtr InfoPtr)
        {
        }
        // called when GameEx has game info to be displayed for a selected game.
        public void Event_GameShowInfo(IntPtr InfoPtr)
        {
            // Get game information
            Game_Info GameInfo = (Game_Info)Marshal.PtrToStructure(InfoPtr, typeof(Game_Info));

            // The name and description are joined with two spaces; for example "Pac-Man" and "Maze
            // game" give "Pac-Man  Maze game". A null Description is concatenated as empty text.
            // Purging first means fast scrolling through the list speaks only the latest game.
            voice.Speak(GameInfo.GameName + "  " + GameInfo.GameData.Description, SpeechLib.SpeechVoiceSpeakFlags.SVSFlagsAsync | SpeechVoiceSpeakFlags.SVSFPurgeBeforeSpeak); // speak the game's information
        }
        // called when a game has been selected to be run by the user
        public void Event_GameSelect(IntPtr InfoPtr)
        {
            // Get game information
            Game_Info GameInfo = (Game_Info)Marshal.PtrToStructure(InfoPtr, typeof(Game_Info));
        }
        // called when game is ready to be executed
        public bool Event_GameRun(IntPtr InfoPtr)
        {
            // Get game information
            Game_Info GameInfo = (Game_Info)Marshal.PtrToStructure(InfoPtr, typeof(Game_Info));

            // Speaking is asynchronous, so the announcement keeps playing while the true result
            // lets the game start.
            voice.Speak("Launching " + GameInfo.GameName, SpeechLib.SpeechVoiceSpeakFlags.SVSFlagsAsync | SpeechVoiceSpeakFlags.SVSFPurgeBeforeSpeak); // announce the launch
            // Return false to override GameEx executing game
            // Return true to allow GameEx to execute game
            return true;
                        }
        // called when GameEx needs to know what command line to use to launch a game
        public string Event_CommandLine(IntPtr InfoPtr)
        {
            // Get game information
            Game_Info GameInfo = (Game_Info)Marshal.PtrToStructure(InfoPtr, typeof(Game_Info));

            // The command line the caller already processed is handed back unchanged, so launching
            // is not altered.
            string commandline = GameInfo.CMDLine;

            // Return Command Line to executed - must be full path to executable file and any parameters
            return commandline;
        }
        // called when the running game has exited
        public void Event_GameExit(IntPtr InfoPtr)
        {
            // Get game information
            Game_Info GameInfo = (Game_Info)Marshal.PtrToStructure(InfoPtr, typeof(Game_Info));

            // The game's details are copied out, but only fixed text is spoken.
            voice.Speak("Game Over", SpeechLib.SpeechVoiceSpeakFlags.SVSFlagsAsync | SpeechVoiceSpeakFlags.SVSFPurgeBeforeSpeak); // announce game over
        }
        // called when GameEx rom list has been updated
        public void Event_MAMEListUpdate(int Type, string MAMEROMPath, string MAMEPath, string MAMEExe)
        {
            // Each case only breaks, and any other Type value is ignored, so nothing happens for
            // either list update.
            switch (Type)
            {
                case 0:
                    //	Mame list has been updated
                    break;

                case 1:
                    //	The Favourites List has been updated
                    break;
            }

            // Return when done
            return;
        }
        // called when the screen saver / attract mode state changes
        public bool Event_ScreenSaver(int Type)
        {
            // Only states 1 and 2 are spoken. State 0 and unknown values fall through silently,
            // and the method returns true in every case.
            switch (Type)
            {
                case 0: //System resumed after sleeping.
                    break;
                case 1: //GameEx entered Attract Mode.
                    voice.Speak("Entering Attract Mode", SpeechLib.SpeechVoiceSpeakFlags.SVSFlagsAsync | SpeechVoiceSpeakFlags.SVSFPurgeBeforeSpeak); // announce attract mode
                    break;
                case 2: //Attract Mode terminated.

                    voice.Speak("Welcome Back", SpeechLib.SpeechVoiceSpeakFlags.SVSFlagsAsync | SpeechVoiceSpeakFlags.SVSFPurgeBeforeSpeak); // greet the returning user

                    break;
            }

            return true;
        }
        // called when user input detected by GameEx
        public bool Event_GameExControl(int type)
        {
            // Each control case only breaks, so the method always returns true.
            switch ((Plugin.GameExControl_Type)type)
            {
                case GameExControl_Type.Up:
                    break;
                case GameExControl_Type.Down:
                    break;
                case GameExControl_Type.Left:
                    break;
                case GameExControl_Type.Right:
                    break;
                case GameExControl_Type.Select:
                    break;
                case GameExControl_Type.Back:
                    break;
                case GameExControl_Type.Home:
                    break;
                case GameExControl_Type.PageUp:
                    break;
                case GameExControl_Type.PageDown:
                    break;
                case GameExControl_Type.AlphaPageUp:
                    break;
                case GameExControl_Type.AlphaPageDown:
                    break;
                case GameExControl_Type.VolumeUp:
                    break;
                case GameExControl_Type.VolumeDown:
                    break;
            }
            return true;
        }
        // called when favourites have been updated
        public bool Event_Favourites(Plugin.Favourites_Type Type, Plugin.Game_Info Info)
        {
            // Unlike the other game events, Info arrives as a Game_Info value rather than a
            // pointer, so no marshalling is needed here.
            switch ((Plugin.Favourites_Type)Type)
            {
                case Plugin.Favourites_Type.Add: //Add Favourites
                    break;
                case Plugin.Favourites_Type.Remove: //Remove Favourites
                    break;
            }

            return true;
        }

        // Queues a command for GameEx to execute
        void App_RunCommand(Plugin.App_CMD_Type Type, int CMD_int, string CMD_String, string CMD_String2)
        {
            // The fields are joined with '|' as type number, integer, string, string. For example
            // (MsgBox, 0, "Hi", "") gives "10|0|Hi|", and a null string adds an empty field.
            GameExEventQueue.Add(Convert.ToString(Convert.ToInt32(Type)) + "|" + CMD_int + "|" + CMD_String + "|" + CMD_String2);
        }
        /// <summary>
        /// gets any outstanding GameEx event from event queue
        /// </summary>
        public string App_GetEvent
        {
            // Reading this property removes an entry, so each read returns a different item or an
            // empty string.
            get
            {
                return _App_GetEvent();
            }
        }
        string _App_GetEvent()
        {
            // The empty string is the "no event" result when the queue has nothing in it.
            string evt = "";
            if (GameExEventQueue.Count > 0)
            {
                // The oldest entry sits at index 0. Taking it and then removing it there delivers
                // commands in the order App_RunCommand queued them.
                evt = Convert.ToString(GameExEventQueue[0]);
                GameExEventQueue.RemoveAt(0);
            }
            return evt;
        }

        // standard plugin information - do not delete
        public void Dispose()
        {
            // The public Dispose always passes true and then tells the garbage collector not to
            // run a finalizer for this object.
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        private void Dispose(bool disposing)
        {
            if (!this.disposed)
            {
            }
            // Setting the flag after the check makes repeated Dispose calls harmless; nothing runs
            // twice.
            this.disposed = true;
        }
        /// <summary>
        /// This and the properties below only forward the PluginInfo constants, so the values are
        /// read from one place.
        /// </summary>
        public string Name
        {
            get
            {
                return PluginInfo.Name;
            }
        }
        public string Version
        {
            get
            {
                return PluginInfo.Version;
            }
        }
        public string Author
        {
            get
            {
                return PluginInfo.Author;
            }
        }
        public string Description
        {
            get
            {
                return PluginInfo.Description;
            }
        }
        public Plugin_Type PluginType
        {
            get
            {
                return PluginInfo.PluginType;
            }
        }
        public string PluginVersion
        {
            get
            {
                return PluginInfo.PluginVersion;
            }
        }
	}    
    /// <summary>
    /// PluginInfo.PluginType selects Emulator, whose value is 0.
    /// </summary>
    public enum Plugin_Type
    {
        Emulator = 0,
        Stand_Alone = 1
    }
}
