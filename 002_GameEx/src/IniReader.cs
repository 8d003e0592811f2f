namespace GameEx
{
    /// <summary>
    /// The plug-ins' name for the shared ini class (inireadernet), which finds the path in the case
    /// the disk has it (config\gameex.ini is the front end's CONFIG\GameEx.ini).
    /// </summary>
    public class IniReader : inireader.inireadernet
    {
        public IniReader(string file) : base(file)
        {
        }
    }
}
