/*
 * Holds the name, category and layer number for one theme object.
 */
namespace ThemeEditor
{
	public class Template
	{
		public string Name;
		public string Category;
		public int Layer;
		public Template(string objName, string objCategory, int objLayer)
		{
			Name = objName;
			Category = objCategory;
			Layer = objLayer;
		}
	}
}
