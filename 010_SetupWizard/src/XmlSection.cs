using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml.Linq;

namespace SetupWizard
{
    /// <summary>
    /// One &lt;section&gt; of SetupWizard_&lt;code&gt;.xml: one page of the wizard.
    /// </summary>
    public class XmlSection
    {
        public string Name;
        public string Translation;
        public string Description;
        public bool IsExtra;
        public bool IsAdvanced;
        /// <summary>A list page (Emulator, Daphne, System...): its settings hold [INDEX], the slot MySettings keeps.</summary>
        public string List;
        public int ListCount;
        public List<XmlSetting> SettingList = new List<XmlSetting>();
    }

    /// <summary>
    /// One &lt;setting&gt;: an ini key with its default, its options and the control that edits it.
    /// </summary>
    public class XmlSetting
    {
        public string Name;
        public string Translation;
        public string Type;
        public string IniSection;
        public string IniName;
        public string Default;
        public string Url;
        public string Description;
        public List<XmlOption> OptionList = new List<XmlOption>();

        /// <summary>The value shown and saved; LoadedValue is what the ini held when read.</summary>
        public string Value;
        public string LoadedValue;
        public XElement Node;
        public Control Control;
        /// <summary>GameEx.ini, or CustomInput.ini for file="custominput".</summary>
        public global::IniFile Ini;

        /// <summary>The option whose ini value (or name) is the current value, or null.</summary>
        public XmlOption SelectedOption
        {
            get
            {
                foreach (XmlOption option in OptionList)
                {
                    if (string.Equals(option.IniName ?? option.Name, Value, System.StringComparison.OrdinalIgnoreCase))
                    {
                        return option;
                    }
                }

                return null;
            }
        }
    }
}
