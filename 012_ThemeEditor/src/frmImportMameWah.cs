/*
 * Asks the user for the destination layout of a MameWah import and hands the choice to
 * ImportMameWah's static fields. The list holds module names first, then emulator names. Ok stores
 * the selected name, its background image and sets bImport; Cancel clears bImport.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ThemeEditor
{
	public partial class frmImportMameWah : System.Windows.Forms.Form
	{
		#region " Functions "
		
		/// <summary>
		/// Checks module names first, case-sensitively, returning the ModuleBackgrounds entry at
		/// the same index, so the two lists must stay parallel. An emulator match builds a file
		/// name, for example "Arcade" gives "Theme_Background_Arcade.png". No match returns "".
		/// </summary>
		private string GetLayoutImage(string Name)
		{
			List<string>.Enumerator em = default(List<string>.Enumerator);

			for (int i = 0; i <= Globals.ModuleList.Count - 1; i++)
			{
				if (Operators.CompareString(Name, Globals.ModuleList[i], false) == 0)
				{
					return Globals.ModuleBackgrounds[i];
				}
			}

			try
			{
				em = Globals.EmulatorList.GetEnumerator();
				while (em.MoveNext())
				{
					string eName = em.Current;
					if (Operators.CompareString(Name, eName, false) == 0)
					{
						return "Theme_Background_" + eName + ".png";
					}
				}
			}
			finally
			{
				em.Dispose();
			}

			return "";
		}
		
		#endregion
		
		#region " Events "
		
		private void frmImportMameWah_Load(object sender, EventArgs e)
		{
			foreach (string name in Globals.ModuleNames)
				lstLayout.Items.Add(name);

			using (List<string>.Enumerator em = Globals.EmulatorList.GetEnumerator()) { while (em.MoveNext()){
				string name = em.Current;
				lstLayout.Items.Add(name);
			}}

			if (lstLayout.Items.Count > 0)
			{
				lstLayout.SelectedIndex = 0;
			}
		}
		
		private void btnOk_Click(object sender, EventArgs e)
		{
			// With no selection, bImport keeps whatever value it already had.
			if (lstLayout.SelectedIndex != -1)
			{
				ImportMameWah.DestinationLayout = lstLayout.SelectedItem.ToString();
				ImportMameWah.DestinationImage = GetLayoutImage(lstLayout.SelectedItem.ToString());
				ImportMameWah.bImport = true;
			}

			Close();
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			ImportMameWah.bImport = false;
			Close();
		}

		
		#endregion
	}
}
