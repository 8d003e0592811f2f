/*
 * Holds per-control lighting profiles and reads them from per-system profile files.
 * ReadProfileList yields one ProfileNode per control in Controls.ControlArray order, and
 * LabelToProfile fills a profile from a MAME layout label. InputMaps.MapLabelsToControls combines
 * these through CopyFrom.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Drawing;


namespace GameEx
{
  internal class ProfileNode
  {
    public bool Enabled;
    public bool State;
    public bool AlwaysActive;
    public string Control = string.Empty;
    public string Label = string.Empty;
    public byte Single = 49;
    public byte Red = 49;
    public byte Green = 49;
    public byte Blue = 49;

    public ProfileNode()
    {
    }

    /// <summary>
    /// Parses the seven fields ToString writes, and Control is not among them. Enabled becomes true
    /// only on a full parse, while a wrong count or an empty string returns false and leaves the
    /// fields unchanged.
    /// </summary>
    public bool FromString(string str)
    {
      if (string.IsNullOrEmpty(str))
      {
        return false;
      }
      // label,state,single,red,green,blue,alwaysactive
      string[] strArray = str.Split(new char[] { ',' });
      if (strArray.Length == 7)
      {
        Enabled = true;
        Label = strArray[0];
        State = Convert.StrToBool(strArray[1]);
        Single = Convert.StrToByte(strArray[2]);
        Red = Convert.StrToByte(strArray[3]);
        Green = Convert.StrToByte(strArray[4]);
        Blue = Convert.StrToByte(strArray[5]);
        AlwaysActive = Convert.StrToBool(strArray[6]);
        return true;
      }
      return false;
    }

    public void CopyFrom(ProfileNode profile)
    {
      Enabled = profile.Enabled;
      Control = profile.Control;
      Label = profile.Label;
      State = profile.State;
      Single = profile.Single;
      Red = profile.Red;
      Green = profile.Green;
      Blue = profile.Blue;
      AlwaysActive = profile.AlwaysActive;
    }

    public override string ToString()
    {
      // label,state,single,red,green,blue,alwaysactive
      return string.Format("{0},{1},{2},{3},{4},{5},{6}", Label, State, Single, Red, Green, Blue, AlwaysActive);
    }
  }

  internal class Profiles : IDisposable
  {
    public ProfileNode DefaultProfile;
    
    public Profiles()
    {
      DefaultProfile = new ProfileNode();
    }

    public ProfileNode[] ReadProfileList(string SystemName, string GameName)
    {
      bool foundProfile = false;
      // Profiles live in one file per system, for example MAME.ini, with one section per game and
      // one key per control name.
      IniFile ini = new IniFile(Path.Combine(Settings.Folders.Profiles, SystemName + ".ini"));
      List<ProfileNode> profiles = new List<ProfileNode>();
      for (int i = 0; i < Controls.ControlArray.Length; i++)
      {
        ProfileNode node = null;
        profiles.Add(node = new ProfileNode());
        node.Control = Controls.ControlArray[i].Name;
        node.Enabled = false;
        string str = ini.ReadString(GameName, Controls.ControlArray[i].Name);
        if (node.FromString(str))
        {
          foundProfile = true;
        }
      }
      // Returns null unless at least one control parsed, so a game with no entries gives no
      // profile layer; controls that did not parse stay disabled and are skipped by
      // MapLabelsToControls.
      if (foundProfile)
      {
        return profiles.ToArray();
      }
      return null;
    }

    public void LabelToProfile(LayoutLabel label, ProfileNode profile)
    {
      // A label with empty text leaves the profile untouched. Single is never set here, and for an
      // unknown color name the colors keep their earlier values.
      if (!string.IsNullOrEmpty(label.Text))
      {
        profile.Enabled = true;
        profile.Control = label.Name;
        profile.Label = label.Text;
        profile.State = true;
        LEDRGB color = LEDColor.GetLEDColorByName(label.Color);
        if (color != null)
        {
          profile.Red = (byte)color.R;
          profile.Green = (byte)color.G;
          profile.Blue = (byte)color.B;
        }
      }
    }

    public void Dispose()
    {
    }
  }
}
