/*
 * Loads a settings file of space-separated key/value pairs into the public MameIniHash dictionary.
 * Lines starting with ### are skipped, and a line is stored only if it splits into exactly two
 * tokens. Any read or parse failure is written to the log, not thrown, so the dictionary may end
 * up partly filled or empty.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;

namespace GameEx
{
   internal class MameIni : IDisposable
   {
       public Dictionary<string, string> MameIniHash;

       public MameIni()
       {
           MameIniHash = new Dictionary<string, string>();
       }
       public void ReadMameIni(string path)
       {
           try
           {
               string[] lines = File.ReadAllLines(path); 
               foreach( string lstr in lines)
               {
                string line = lstr.Trim();  
                if (!line.StartsWith("###"))
                {
                    string[] lArray = line.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                    // A line such as "rompath roms" gives two tokens and is kept. "rompath my
                    // roms" gives three and is ignored, and blank lines give zero and are ignored
                    // too.
                    if (lArray.Length == 2)
                    {
                        string key = lArray[0].Trim();
                        string value = lArray[1].Trim();
                        // A duplicate key replaces the earlier value.
                        MameIniHash[key] = value;
                    }
                }
               }
            }
            catch (Exception ex)
               {
                   LogFile.WriteEntry("ReadMameIni", "MameIni", ex.Message, ex.StackTrace );
               }
          }
       public void Dispose()
       {
       }

   }
}
