using System.IO;
using System.Threading;
using Xunit;

// The Media Center export as a user runs it: the custom menu's MCE entry (type 8) writes an entry for each
// external application, its descriptor (.mcl) and launcher shortcut in the program's MCE folder,
// a link to it in the Start Menu.
public class MceExportTests
{
	[Fact]
	public void MceEntryWritesTheExternalApplicationsEntries()
	{
		using (var run = new ProgramRun())
		{
			run.Write("CONFIG/CustomMenu.ini", "[General]\nEnabled=True\n[ROOT]\nTitle=Main\nITEM_1=8,Media Center\n");
			run.Write("CONFIG/GameEx.ini", "[General]\nSkipIntro=true\n[ExternalApplications]\nEnabled_1=True\nName_1=Notes\nPath_1=[apppath]\nCMD_1=notes.exe\nEnabled_2=True\nName_2=Pens & Paper\nPath_2=[apppath]\nCMD_2=pens.exe\n");
			run.Variables["HOME"] = run.PathOf("home");
			run.Start();
			Thread.Sleep(3000);
			run.Key("Return");
			run.WaitFor(() => File.Exists(run.PathOf("MCE/Notes.mcl")), 30, "the export wrote no entry");
			Assert.Contains("Name = \"Notes\"", File.ReadAllText(run.PathOf("MCE/Notes.mcl")));
			Assert.Contains("info:|APP|Notes|Notes|1|", File.ReadAllText(run.PathOf("MCE/Notes.exe.lnk")));
			Assert.True(File.Exists(run.PathOf("home/.config/Microsoft/Windows/Start Menu/Programs/Accessories/MEDIA Center/MEDIA Center Programs/Notes.mcl.lnk")));
			// A name with an ampersand (left out of the file names): the descriptor stays well-formed markup that gives it back.
			run.WaitFor(() => File.Exists(run.PathOf("MCE/Pens  Paper.mcl")), 30, "the export wrote no entry for the second application");
			var names = new System.Collections.Generic.List<string>();
			using (var reader = System.Xml.XmlReader.Create(run.PathOf("MCE/Pens  Paper.mcl"), new System.Xml.XmlReaderSettings { ConformanceLevel = System.Xml.ConformanceLevel.Fragment }))
				while (reader.Read())
					if (reader.NodeType == System.Xml.XmlNodeType.Element && reader.Name == "application")
						names.Add(reader.GetAttribute("Name") + "|" + reader.GetAttribute("description") + "|" + reader.GetAttribute("companyname"));
			Assert.Equal(new[] { "Pens & Paper|Pens & Paper|" }, names);
		}
	}
}
