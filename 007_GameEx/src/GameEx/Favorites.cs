/*
 * Loads the rows marked Favorite = 1 from the Data table of a SQLite database into a list of
 * FavoriteNode records, then gives each record an emulator name read from an INI config. The
 * constructor runs the two steps in that order, because GetEmulatorNames only walks the list that
 * GetFavorites built. A load failure is logged rather than thrown, and the list keeps whatever
 * rows were added before it.
 */
using System;
using System.Data;
using Mono.Data.Sqlite;
using System.Collections.Generic;


namespace GameEx
{
    class FavoriteNode
    {
        public int EmuNumber;
	    public string EmuName;
	    public string RomFile;
	    public int Favorite;
	    public int TimesPlayed;
	    public string LastPlayed;
	    public float MinutesPlayed;
        public string VideoPosition;
        public string VideoAspect;
    }

	class Favorites
	{	
		public List<FavoriteNode> FavoriteArray;

		public Favorites()
		{
			FavoriteArray = new List<FavoriteNode>();
			GetFavorites(Settings.GameEx.Files.Database);
			GetEmulatorNames();				
		}

		public void GetEmulatorNames()
		{
            IniFile Config = new IniFile(Settings.GameEx.Files.Config);
			foreach (FavoriteNode node in FavoriteArray)
			{				
				// Emulator number 0 is named MAME directly. Any other number N reads TitleText
				// from the section "Emulator_" + N, so 3 reads "Emulator_3".
				if (node.EmuNumber == 0)
					node.EmuName = "MAME";
				else
					node.EmuName = Config.ReadString("Emulator_" + node.EmuNumber, "TitleText");
			}
		}

		public void GetFavorites(string databasePath)
		{
			SqliteConnection myAccessConnection = null;
			SqliteDataAdapter myAccessCommand = null;
			FavoriteNode node = null;
			DataSet myDataSet = null;
			DataTable myDataTable = null;

			// The front end's SQLite database (DATA\data.db3, table Data); a missing file is not created.
			string connectionString = "Data Source=" + databasePath + ";FailIfMissing=True";
			try
			{
				myAccessConnection = new SqliteConnection(connectionString);

				string strAccessSelect = string.Format("SELECT * FROM Data WHERE Favorite = 1");
				myAccessCommand = new SqliteDataAdapter(strAccessSelect, connectionString);

				myAccessConnection.Open();

				// Create and fill a new DataSet.	            
                myDataSet = new DataSet();
				myAccessCommand.Fill(myDataSet);

				// The single SELECT yields one result table, which is Tables[0].
				myDataTable = myDataSet.Tables[0];
				for (int i = 0; i < myDataTable.Rows.Count; i++)
				{					
					// The node is added before its fields are set, so an exception while
					// converting a column leaves a partly filled entry in the list.
					FavoriteArray.Add(node = new FavoriteNode());

					node.EmuNumber = Convert.StrToInt(myDataTable.Rows[i]["EmuNumber"].ToString());
					node.RomFile = myDataTable.Rows[i]["RomFile"].ToString();
					node.Favorite = Convert.StrToInt(myDataTable.Rows[i]["Favorite"].ToString());
					node.TimesPlayed = Convert.StrToInt(myDataTable.Rows[i]["TimesPlayed"].ToString());
					node.LastPlayed = myDataTable.Rows[i]["LastPlayed"].ToString();
					node.MinutesPlayed = Convert.StrToSingle(myDataTable.Rows[i]["MinutesPlayed"].ToString());
					node.VideoPosition = myDataTable.Rows[i]["VIDEO_Position"].ToString();
					node.VideoAspect = myDataTable.Rows[i]["VIDEO_Aspect"].ToString();
				}
			}
			catch (Exception exp)
			{
				LogFile.WriteEntry("GetFavorites", "Favorites", exp.Message, exp.StackTrace);
			}
			finally
			{
				// Close the connection.
				if (myDataTable != null)
					myDataTable.Dispose();
				
				if (myDataSet != null)
					myDataSet.Dispose();
				
				if (myAccessCommand != null)
					myAccessCommand.Dispose();

				// This cleanup runs whether or not loading succeeded, and the connection is closed
				// before it is disposed.
				if (myAccessConnection != null)
				{
					myAccessConnection.Close();
					myAccessConnection.Dispose();
				}
			}			
		}

	}
}
