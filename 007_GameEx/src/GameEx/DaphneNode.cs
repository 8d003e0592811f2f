/*
 * Holds one Daphne game's enabled flag, ROM name and display title.
 */
namespace GameEx
{
	using System;

	class DaphneNode
	{
		public Boolean Enabled;
		public String RomName;
		public String GameName;
	}
}
