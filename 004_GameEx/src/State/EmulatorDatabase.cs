using System; using System.Drawing; using System.IO; using System.Threading;

internal sealed partial class EmulatorDatabase
{
}

