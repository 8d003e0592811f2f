/*
 * Holds an LED colour as three channels on a 0 to 49 scale, converting to and from 0 to 255
 * System.Drawing colours.
 */
using System.Drawing;

public class LEDRGB
{
    private string m_name;
    private int m_r, m_g, m_b;
    private Color m_color = Color.Empty;

    public LEDRGB(int r, int g, int b) { m_r = r; m_g = g; m_b = b; }
    public LEDRGB(Color col)
    {
        // Scales and truncates each channel: 128 gives 128/255*49 = 24.6, stored as 24.
        m_r = (int)(((float)col.R / 255.0f) * 49);
        m_g = (int)(((float)col.G / 255.0f) * 49);
        m_b = (int)(((float)col.B / 255.0f) * 49);
        m_color = col;
        m_name = col.Name;
    }

    public Color ToColor()
    {
        // Truncation makes round trips lossy: 24 maps back to 124, not 128.
        return Color.FromArgb((int)(((float)m_r / 49.0f) * 255), (int)(((float)m_g / 49.0f) * 255), (int)(((float)m_b / 49.0f) * 255));
    }

    public override string ToString()
    {
        return m_r.ToString() + "," + m_g.ToString() + "," + m_b.ToString();
    }
    public string Name { get { return m_name; } set { m_name = value; } }
    public int R { get { return m_r; } set { m_r = value; } }
    public int G { get { return m_g; } set { m_g = value; } }
    public int B { get { return m_b; } set { m_b = value; } }
}
