/*
 * Keeps one input-map entry per control, linking the control to an LED device port and to the
 * input codes that drive it, and composes the lighting profile each control should show. The
 * constructor creates the entries in Controls.ControlArray order and loads them from the LED input
 * map file; that order lets profile arrays and AnimEditorName be indexed with the same i.
 * MapLabelsToControls layers default, system, MAME layout and game profiles into each entry's
 * Profile. WriteInputMaps saves the entries both to the LED map and to the animation editor file.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Timers;
using System.Management;
using System.Diagnostics;

namespace GameEx
{
  /// <summary>
  /// Container for our Input Map data and functions
  /// </summary>
  class InputMapNode
  {
    public static string[] DeviceTypeString = new string[] { "LEDWiz", "PACDrive" };
    public static string[] LEDTypeString = new string[] { "Single", "RGB" };

    public bool Enabled;
    public string Control = string.Empty;
    public string Device = "LEDWiz";
    public int Id = 1;
    public string Type = "Single";
    public int Single = 1;
    public int Red = 1;
    public int Green = 1;
    public int Blue = 1;
    /// <summary>
    /// Saved joined with | as the ninth field of the stored string.
    /// </summary>
    public List<string> InputCodes;
    /// <summary>
    /// Reused across MapLabelsToControls calls and overwritten only by layers that apply, so
    /// otherwise it keeps the previous result.
    /// </summary>
    public ProfileNode Profile;

    public InputMapNode(string control)
    {
      Control = control;
      InputCodes = new List<string>();
      Profile = new ProfileNode();
    }

    public string InputCodesToString()
    {
      return string.Join("|", InputCodes.ToArray());
    }

    public void FromString(string str)
    {
      if (string.IsNullOrEmpty(str))
      {
        return; // ignore nodes not yet setup
      }

      // enabled,device,id,type,single,red,green,blue,inputcodes
      string[] strArray = str.Split(new char[] { ',' });
      // Any other field count, for example when an input code contains a comma, leaves the
      // defaults in place. Example: "True,LEDWiz,2,RGB,1,4,5,6,A|B" sets Id 2, RGB ports 4, 5 and
      // 6, and codes A and B.
      if (strArray.Length == 9)
      {
        Enabled = Convert.StrToBool(strArray[0]);
        Device = strArray[1];
        Id = Convert.StrToInt(strArray[2]);
        Type = strArray[3];
        Single = Convert.StrToInt(strArray[4]);
        Red = Convert.StrToInt(strArray[5]);
        Green = Convert.StrToInt(strArray[6]);
        Blue = Convert.StrToInt(strArray[7]);
        // AddRange appends, so a second FromString call adds to the codes already held.
        InputCodes.AddRange(strArray[8].Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries));
      }
    }

    public override string ToString()
    {
      // Writes the same nine fields that FromString reads, with Enabled as True or False.
      return string.Format("{0},{1},{2},{3},{4},{5},{6},{7},{8}",Enabled, Device, Id, Type, Single, Red, Green, Blue, InputCodesToString());
    }
  }

  internal class InputMaps : IDisposable
  {
    public List<InputMapNode> InputMap;
    public Dictionary<string, InputMapNode> InputHash;

    public InputMaps()
    {
      InputMap = new List<InputMapNode>();
      InputHash = new Dictionary<string, InputMapNode>();
      for (int i = 0; i < Controls.ControlArray.Length; i++)
      {
        InputMapNode node;
        InputMap.Add(node = new InputMapNode(Controls.ControlArray[i].Name));
        // Dictionary.Add throws if two controls share a name.
        InputHash.Add(Controls.ControlArray[i].Name, node);
      }
      ReadLEDInputMaps();
    }

    private void ReadLEDInputMaps()
    {
      IniFile ini = new IniFile(Settings.Files.LEDInputMap);
      for (int i = 0; i < InputMap.Count; i++)
      {
        // The key is the control name in section InputMap; a null or empty value is ignored by
        // FromString.
        InputMap[i].FromString(ini.ReadString("InputMap", InputMap[i].Control));
      }
    }

    private void WriteLEDInputMaps()
    {
      IniFile ini = new IniFile(Settings.Files.LEDInputMap);
      for (int i = 0; i < InputMap.Count; i++)
      {
        ini.WriteString("InputMap", InputMap[i].Control, InputMap[i].ToString());
      }
      ini.Flush();
    }

    private void WriteAnimEditorInputMaps()
    {
      IniFile ini = new IniFile(Settings.Files.AnimEditor);
      // The ports of the last save go first, so a control since disabled or moved to another
      // device or port leaves no entry behind.
      foreach (string section in ini.EnumerateSections())
        foreach (string key in ini.EnumerateSectionKeys(section))
          if (key.StartsWith("Port"))
            ini.DeleteKey(section, key);
      for (int i = 0; i < InputMap.Count; i++)
      {
        // animation editor has some oddball stuff that doesn't match the normal flow
        string device = string.Format("{0}-Device{1}", InputMap[i].Device, InputMap[i].Id);
        // Indexing ControlArray with i relies on InputMap having been built in the same order.
        string control = Controls.ControlArray[i].AnimEditorName;
        // Ports are zero-padded to two digits, so port 5 becomes key Port05.
        string single = InputMap[i].Single.ToString("00");
        string red = InputMap[i].Red.ToString("00");
        string green = InputMap[i].Green.ToString("00");
        string blue = InputMap[i].Blue.ToString("00");
        string inputs = InputMap[i].InputCodesToString();

        // Disabled entries and Type values other than Single or RGB write nothing; two enabled
        // controls on one port leave only the later one's value.
        if (InputMap[i].Enabled)
        {
          switch (InputMap[i].Type)
          {
            case "Single":
              ini.WriteString(device, string.Format("Port{0}", single), string.Format("{0},S,{1}", control, inputs));
              break;

            case "RGB":		// write each color separately
              ini.WriteString(device, string.Format("Port{0}", red), string.Format("{0},R,{1}", control, inputs));
              ini.WriteString(device, string.Format("Port{0}", green), string.Format("{0},G,{1}", control, inputs));
              ini.WriteString(device, string.Format("Port{0}", blue), string.Format("{0},B,{1}", control, inputs));
              break;
          }
        }

      }
      ini.Flush();
    }

    public void MapLabelsToControls(
      string System,
      string GameName,
      ProfileNode[] defaultProfile,
      ProfileNode[] systemProfile,
      ProfileNode[] gameProfile)
    {
      try
      {
        // Profile arrays are indexed by i, so they need at least InputMap.Count entries, as
        // ReadProfileList provides.
        for (int i = 0; i < InputMap.Count; i++)
        {
          bool alwaysActive = false;
          // Layers apply in the order default, system, MAME layout, game; each enabled layer
          // replaces the whole profile, so the last one wins.
          if (defaultProfile != null && defaultProfile[i].Enabled)
          {
            InputMap[i].Profile.CopyFrom(defaultProfile[i]);
            if (defaultProfile[i].AlwaysActive)
            {
              alwaysActive = true;
            }
          }
          // System and game layers need both names; with either one empty only the default layer
          // applies.
          if (!string.IsNullOrEmpty(System) && !string.IsNullOrEmpty(GameName))
          {
            if (systemProfile != null && systemProfile[i].Enabled)
            {
              InputMap[i].Profile.CopyFrom(systemProfile[i]);
              if (systemProfile[i].AlwaysActive)
              {
                alwaysActive = true;
              }
            }
            // For a specific MAME game the profile restarts from Global.Profiles.DefaultProfile,
            // discarding the default and system layers, and then each layout label whose Name
            // equals one of the control's input codes is applied.
            if (System == "MAME"
              && GameName != "Default")
            {
              // Force new profile from default
              InputMap[i].Profile.CopyFrom(Global.Profiles.DefaultProfile);
              foreach (string control in InputMap[i].InputCodes)
              {
                foreach (LayoutLabel label in Global.LayoutXml.LabelArray)
                {
                  if (control == label.Name)
                  {
                    Global.Profiles.LabelToProfile(label, InputMap[i].Profile);
                  }
                }
              }
            }

            if (gameProfile != null && gameProfile[i].Enabled)
            {
              InputMap[i].Profile.CopyFrom(gameProfile[i]);
              if (gameProfile[i].AlwaysActive)
              {
                alwaysActive = true;
              }
            }
          }
          // AlwaysActive is sticky: once any enabled layer sets it, it is forced back on even if a
          // later layer cleared it.
          if (alwaysActive)
          {
            InputMap[i].Profile.Enabled = true;
            InputMap[i].Profile.AlwaysActive = true;
          }
        }
      }
      catch (Exception ex)
      {
        // An exception stops the loop, leaving later controls unchanged for this call.
        LogFile.WriteEntry("MapLabelsToControls", "InputMaps" ,ex.Message, ex.StackTrace);
      }
    }

    /// <summary>
    /// Rewrites both files from the current entries.
    /// </summary>
    public void WriteInputMaps()
    {
      WriteLEDInputMaps();
      WriteAnimEditorInputMaps();
    }

    public void Dispose()
    {
    }
  }
}
