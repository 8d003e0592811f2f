/*
 * Builds the list of Daphne games enabled in the config file named by
 * Settings.GameEx.Files.Config. Only runs when UseDaphne is true, adding an entry for each enabled
 * numbered game slot.
 */
namespace GameEx
{
	using System;
	using Convert = global::Convert; // the plug-in's, not System.Convert
	using System.Collections.Generic;

	class Daphne
	{
		#region Variables
		
		public List<DaphneNode> DaphneArray;
		#endregion
			
		#region Daphne
		
		public Daphne()
		{
			// The list must exist before loading, because GetDaphneGames only appends to it and
			// never clears it.
			DaphneArray = new List<DaphneNode>();
			GetDaphneGames( Settings.GameEx.Files.Config );
		}
		#endregion
		
		#region GetDaphneGames

		public void GetDaphneGames( String Path )
		{
			IniFile ini = new IniFile( Path );
			Boolean bUseDaphne = Convert.StrToBool( ini.ReadString( "Daphne", "UseDaphne" ) );

			if ( bUseDaphne == true )
			{
				// Checks slots 1 to 23 through keys Enabled_1 to Enabled_23; disabled slots are
				// skipped, so list positions need not match slot numbers.
				for ( int i = 0; i < 23; i++ )
				{
					DaphneNode node = new DaphneNode();
					node.Enabled = Convert.StrToBool( ini.ReadString("Daphne","Enabled_" + ( i + 1 ) ) );
					
					if ( node.Enabled == true )
					{
						node.RomName = ini.ReadString( "Daphne", "ROMName_" + ( i + 1 ) );
						node.GameName = ini.ReadString( "Daphne", "GameName_" + ( i + 1 ) );
						DaphneArray.Add( node );
					}					
				}	
			}
		}		
		#endregion
	}
}
