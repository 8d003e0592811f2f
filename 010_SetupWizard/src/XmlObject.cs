using System.Collections.Generic;
using System.Windows.Forms;

namespace SetupWizard
{
  /// <summary>
  /// The XMLDefault object used to parse the definitions.xml file.
  /// </summary>
  public class XmlDefault
  {
    /// <summary>
    /// The XmlDefault constructor.
    /// </summary>
    public XmlDefault(string name, string translation, string value)
    {
      m_name = name;
      // Falls back to the untranslated name when no translation is supplied, so Translation is
      // null only when name is null too.
      m_translation = (translation == null) ? name : translation;
      m_value = value;
    }

    /// <summary>
    /// Get/Set the name of the XmlDefault option (not translated).
    /// </summary>
    public string Name
    {
      get { return m_name; }
      set { m_name = value; }
    }

    /// <summary>
    /// Get/Set the translation of the XmlDefault option.
    /// </summary>
    public string Translation
    {
      get { return m_translation; }
      set { m_translation = value; }
    }

    /// <summary>
    /// Get/Set the value of the XmlDefault.
    /// </summary>
    public string Value
    {
      get { return m_value; }
      set { m_value = value; }
    }

    #region Members

    /// <summary>
    /// The name of the XmlDefault option.
    /// This value is not translated.
    /// </summary>
    private string m_name;

    /// <summary>
    /// The translated name of the XmlDefault option.
    /// </summary>
    private string m_translation;

    /// <summary>
    /// The value of the XmlDefault.
    /// </summary>
    private string m_value;

    #endregion
  }

  /// <summary>
  /// The XMLOption object used to parse the definitions.xml file.
  /// </summary>
  public class XmlOption
  {
    /// <summary>
    /// The XMLSetting to be set when this option is selected.
    /// </summary>
    public XmlSetting m_setting;

    /// <summary>
    /// The XMLOption constructor.
    /// </summary>
    public XmlOption(XmlSetting setting, string name, string translation, string iniName, string url, string description, string jump)
    {
      // The same setting is reachable through the public field and through the Setting property;
      // assigning either changes both.
      m_setting = setting;
      m_name = name;
      // Falls back to the untranslated name when no translation is supplied, so a missing
      // translation still leaves a label to show.
      m_translation = (translation == null) ? name : translation;
      m_iniName = iniName;
      // Url and Description are stored as given; the constructor does not choose between them or
      // check either for null or empty.
      m_url = url;
      m_description = description;
      // The jump target is only stored here as the name of a setting; nothing in this class
      // resolves or checks it.
      m_jump = jump;
    }

    /// <summary>
    /// Add a Default Option to the XMLOption.
    /// </summary>
    public void AddDefault(XmlDefault Default)
    {
      // Defaults are kept in the order they are added; null entries and duplicate names are
      // neither rejected nor merged.
      DefaultList.Add(Default);
    }
    /// <summary>
    /// Get/Set the XMLSetting that this option belongs to.
    /// </summary>
    public XmlSetting Setting
    {
      get { return m_setting; }
      set { m_setting = value; }
    }

    /// <summary>
    /// Get/Set the name of the XmlOption option (not translated)
    /// </summary>
    public string Name
    {
      get { return m_name; }
      set { m_name = value; }
    }

    /// <summary>
    /// Get/Set the translation of the XmlOption option.
    /// </summary>
    public string Translation
    {
      get { return m_translation; }
      set { m_translation = value; }
    }

    /// <summary>
    /// Get/Set the name of the key in the setup.ini file associated with this option.
    /// </summary>
    public string IniName
    {
      // The key name is stored as given; the constructor applies no prefix or other change to it.
      get { return m_iniName; }
      set { m_iniName = value; }
    }

    /// <summary>
    /// Get/Set the URL to the tooltip for this option.
    /// </summary>
    public string Url
    {
      get { return m_url; }
      set { m_url = value; }
    }

    /// <summary>
    /// Get/Set the tooltip for this option if no URL is supplied.
    /// </summary>
    public string Description
    {
      get { return m_description; }
      set { m_description = value; }
    }

    /// <summary>
    /// Get/Set the setting that must be set when this option is selected.
    /// </summary>
    public string Jump
    {
      get { return m_jump; }
      set { m_jump = value; }
    }


    #region Members

    /// <summary>
    /// The name of the XmlOption option, not translated.
    /// </summary>
    private string m_name;

    /// <summary>
    /// The translation of the name of the XmlOption option.
    /// </summary>
    private string m_translation;

    /// <summary>
    /// The name of the equivalent ini key prefix used in the setup.ini file.
    /// </summary>
    private string m_iniName;
    /// <summary>
    /// The URL for the tooltip for this XmlOption (empty if there is no tooltip).
    /// </summary>
    private string m_url;
    /// <summary>
    /// The tooltip for this XmlOption (null if there is no tooltip).
    /// </summary>
    private string m_description;
    /// <summary>
    /// The setting that this option must jump to when selected (empty if there is no jump).
    /// </summary>
    private string m_jump;

    /// <summary>
    /// The list of the Defaults for this section,
    /// </summary>
    public List<XmlDefault> DefaultList = new List<XmlDefault>();

    #endregion
  }
}
