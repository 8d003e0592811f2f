using System;

namespace SetupWizard
{
  /// <summary>
  /// A word-wrapping helper class.
  /// </summary>
  public class WordWrap
  {
    /// <summary>
    /// Public function to get a wordwrapped string.
    /// </summary>
    /// <param name="sText">The string.</param>
    /// <param name="iMaxLength">Maximum length of the wrapped string.</param>
    /// <returns>The wordwrapped string.</returns>
    public static string Wrap(string sText, int iMaxLength)
    {
      // Pieces are appended here as they are cut; an empty input skips the loop and returns an
      // empty string.
      string sLines = "";
      string sPart;

      while (sText.Length > 0)
      {
        // Text exactly iMaxLength long is taken whole; only longer text goes through the cutting
        // path.
        if (sText.Length > iMaxLength)
        {
          sPart = sText.Substring(0, iMaxLength);

          if (sPart.LastIndexOf(" ") == -1 && sPart.LastIndexOf("\r") == -1)
          // No breaks found, wrap at maximum length
          {
            sText.Insert(iMaxLength - m_newLine.Length, m_newLine);
            sPart = sText.Substring(0, iMaxLength);

            sLines += sPart + m_newLine;
          }
          else
          // Break found, cut at the last white space
          {
            if (!sPart.EndsWith(" ") && sPart.LastIndexOf(" ") != -1)
            {
              // The cut keeps the trailing space on the piece, so the next piece starts at the
              // following word, e.g. "ab cd" with a limit of 4 gives "ab " and then "cd".
              sPart = sPart.Substring(0, 1 + sPart.LastIndexOf(" "));
            }

            if (sPart.LastIndexOf("\r") != -1)
            // Line break found, wrap at line break
            {
              if (!sPart.EndsWith("\n"))
              {
                // The piece is kept through its last carriage return so the text's own line break
                // ends the line and no extra newline is appended.
                sPart = sPart.Substring(0, 1 + sPart.LastIndexOf("\r"));
              }
              sLines += sPart;
            }
            else
            // White space found, wrap at white space
            {
              if (sPart.Length == 0)
              {
                sPart = sText;
              }

              sLines += sPart + m_newLine;
            }
          }
        }
        else
        // No wrapping is necessary
        {
          sPart = sText;
          sLines += sPart;
        }
        // Each pass removes exactly the characters just emitted from the remaining text.
        sText = sText.Substring(sPart.Length);
      }
      return sLines;
    }
    /// <summary>
    /// The new line char constant.
    /// </summary>
    private static string m_newLine = Environment.NewLine;
  }
}
