namespace GameEx
{
    /// <summary>
    /// Layers the lighting profiles for a system and game onto the input map: default (GameEx.ini
    /// [Default]), system (&lt;system&gt;.ini [Default]), MAME layout labels, game (&lt;system&gt;.ini
    /// [&lt;game&gt;]). Empty names give the default alone.
    /// </summary>
    class Emulators
    {
        public void GetSystemInputMaps(string System, string GameName)
        {
            ProfileNode[] defaultProfile = Global.Profiles.ReadProfileList("GameEx", "Default");
            ProfileNode[] systemProfile = null;
            ProfileNode[] gameProfile = null;
            if (!string.IsNullOrEmpty(System) && !string.IsNullOrEmpty(GameName))
            {
                systemProfile = Global.Profiles.ReadProfileList(System, "Default");
                gameProfile = Global.Profiles.ReadProfileList(System, GameName);
                if (System == "MAME")
                    Global.LayoutXml.Load(GameName);
            }
            // Each lighting starts from unlit controls, so the last game's lights don't stay on
            foreach (InputMapNode node in Global.InputMaps.InputMap)
                node.Profile = new ProfileNode();
            Global.InputMaps.MapLabelsToControls(System, GameName, defaultProfile, systemProfile, gameProfile);
        }
    }
}
