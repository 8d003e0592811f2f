/*
 * Writes integer values to a parallel-port address through the Out32 export of inpout32.dll,
 * defaulting to 0x278.
 */
using System.Runtime.InteropServices;

public class ParallelIO
{
    [DllImport("inpout32.dll", EntryPoint = "Out32")]
    private static extern void Output(int address, int value);

    private int m_Address = 0x278;

    private ParallelIO() { }

    private ParallelIO(int address)
    {
        m_Address = address;
    }

    public void Write(int value)
    {
        // Uses whatever Address currently holds.
        Output(m_Address, value);
    }

    public int Address { get { return m_Address; } set { m_Address = value; } }
}
