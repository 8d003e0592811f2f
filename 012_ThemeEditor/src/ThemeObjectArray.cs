using System.Collections.Generic;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System.Drawing;
using System;
using System.Windows.Forms;

namespace ThemeEditor
{
	
	
	/// <summary>
	/// Holds every object of the loaded theme in render order; SelectedObject indexes into
	/// ObjectArray, with -1 meaning nothing is selected.
	/// </summary>
	public class ThemeObjectArray
	{
		public List<ThemeObject> ObjectArray;
		public bool bShowText;
		public int SelectedObject;
        public ThemeObjectArray()
		{
			ObjectArray = new List<ThemeObject>();
			bShowText = true;
			SelectedObject = -1;
		}
		
		
        public void AddNewObject(ThemeObject themeObj)
		{
			this.ObjectArray.Add(themeObj);
		}
		
		
        public void SetShowText(bool showText)
		{
			bShowText = showText;
		}
		
		
        public void ResetObject()
		{
			if (this.IsValidSelection())
			{
				this.ObjectArray[this.SelectedObject].ResetImage();
			}
		}
		
		
        /// <summary>
        /// Objects are drawn in list order, so later objects in the same category and layer paint
        /// over earlier ones. Hidden objects are skipped.
        /// </summary>
        public void RenderAll(Graphics g, string category, float layer, bool st)
		{
			//loop through and render all objects that match the correct category and layer
			foreach (ThemeObject themeObject in this.ObjectArray)
			{
				if (themeObject.Show & Operators.CompareString(themeObject.Category, category, false) == 0 & themeObject.Layer == layer)
				{
					themeObject.Render(g, st);
				}
			}
		}
		
		
        /// <summary>
        /// Guards every indexed access to ObjectArray; SelectedObject can go stale after
        /// DeleteAllObjects, which does not reset it.
        /// </summary>
        public bool IsValidSelection()
		{
			return this.SelectedObject >= 0 & this.SelectedObject < this.ObjectArray.Count;
		}
		
		
        public ThemeObject GetSelectedObject()
		{
			ThemeObject result;
			//check if the selected object is valid
			if (this.IsValidSelection())
			{
				//return the selected object
				result = this.ObjectArray[this.SelectedObject];
			}
			else
			{
				//return a null reference
				result = null;
			}
			return result;
		}
		
		
        /// <summary>
        /// Returns the first match in list order, or null when no object has this category and
        /// layer.
        /// </summary>
        public ThemeObject GetObjectByCategory(string category, float layer)
		{
			foreach (ThemeObject themeObject in this.ObjectArray)
			{
				if (Operators.CompareString(themeObject.Category, category, false) == 0 & themeObject.Layer == layer)
				{
					return themeObject;
				}
			}
			return null;
		}
		
		
        public ThemeObject GetObjectByName(string name)
		{
			//loop objects in the array
			foreach (ThemeObject themeObject in this.ObjectArray)
			{
				//check for a match
				if (Operators.CompareString(themeObject.Name, name, false) == 0)
				{
					return themeObject;
				}
			}
			return null;
		}
		
		
        public ThemeObject GetObjectByCategoryName(string category, string name)
		{
			//loop objects in the array using the enumerator
			foreach (ThemeObject themeObject in this.ObjectArray)
			{
				//check for a match
				if (Operators.CompareString(themeObject.Category, category, false) == 0 & Operators.CompareString(themeObject.Name, name, false) == 0)
				{
					return themeObject;
				}
			}
			return null;
		}
		
		
        public void DeleteAllObjects()
		{
			this.ObjectArray.Clear();
		}
		
		
        /// <summary>
        /// Throws on an empty list, since the index becomes -1.
        /// </summary>
        public ThemeObject GetLastObject()
		{
			return this.ObjectArray[checked(this.ObjectArray.Count - 1)];
		}
		
		
        /// <summary>
        /// The loop runs from the end down to 0 and stops at the first hit, so the highest-index
        /// hit under the cursor (the one drawn on top) wins. When nothing is hit, SelectedObject and
        /// Globals.CurrentTool keep their previous values.
        /// </summary>
        public void DoSelectionByClick(string category, float layer, float x, float y)
		{
			//loop backwards through this array, to match the render order (which starts at 0 and goes upwards)
			checked
			{
				for (int i = this.ObjectArray.Count - 1; i >= 0; i--)
				{
					//check for layer and category match
					if (Operators.CompareString(this.ObjectArray[i].Category, category, false) == 0 & this.ObjectArray[i].Layer == layer)
					{
						//check if the mouse cursor is over this object
						//IsHit will return 0 if it is not, and other numbers for the hit type if it is
						MouseTools mouseTools = this.ObjectArray[i].IsHit(x, y);
						if (mouseTools != MouseTools.NoTool)
						{
							//set the mouse tool which controls which cursor gets show
							Globals.CurrentTool = mouseTools;
							this.SelectedObject = i;
							return;
						}
					}
				}
			}
		}
		
		
        /// <summary>
        /// Selects the first object matching both category and name; clears the selection to -1
        /// when there is none.
        /// </summary>
        public void DoSelectionByName(string category, string name)
		{
			int count = this.ObjectArray.Count;
			checked
			{
				for (int i = 0; i < count; i++)
				{
					//check for the name and category match
					if (Operators.CompareString(this.ObjectArray[i].Category, category, false) == 0 & Operators.CompareString(this.ObjectArray[i].Name, name, false) == 0)
					{
						this.SelectedObject = i;
						return;
					}
				}
			}
			this.SelectedObject = -1;
		}
		
		
        /// <summary>
        /// Unlike DoSelectionByName, a failed search leaves the previous selection in place.
        /// </summary>
        public void DoSelectionByLayer(string category, int layer)
		{
			int count = this.ObjectArray.Count;
			checked
			{
				for (int i = 0; i < count; i++)
				{
					//check for the category and layer match
					if (Operators.CompareString(this.ObjectArray[i].Category, category, false) == 0 & this.ObjectArray[i].Layer == layer)
					{
						this.SelectedObject = i;
						break;
					}
				}
			}
		}
		
		
        /// <summary>
        /// Selects the first object in the category; a failed search leaves the previous selection
        /// in place.
        /// </summary>
        public void DoSelectionByCategory(string category)
		{
			int count = this.ObjectArray.Count;
			checked
			{
				for (int i = 0; i < count; i++)
				{
					//check for the category match
					if (Operators.CompareString(this.ObjectArray[i].Category, category, false) == 0)
					{
						this.SelectedObject = i;
						break;
					}
				}
			}
		}
		
		
        // get the furthest right and bottom extent of the objects in the array, for determining preview height
        public void GetMaxObjectSize(ref int width, ref int height)
		{
			int maxWidth = 0;
			int maxHeight = 0;
			checked
			{
				foreach (ThemeObject themeObject in this.ObjectArray)
				{
					if (themeObject.X + themeObject.Width > maxWidth)
					{
						maxWidth = themeObject.X + themeObject.Width;
					}
					if (themeObject.Y + themeObject.Height > maxHeight)
					{
						maxHeight = themeObject.Y + themeObject.Height;
					}
				}
			}
			width = maxWidth;
			height = maxHeight;
		}
		
		
        public void SetColor(Color textColor)
		{
			foreach (ThemeObject themeObject in this.ObjectArray)
			{
				themeObject.TextColor = textColor;
			}
		}
		
		
        public void SetTitleFont(Font txtFont)
		{
			//loop through objects and look for the title object
			foreach (ThemeObject themeObject in this.ObjectArray)
			{
				//check for title text object in the layout category
				if (Operators.CompareString(themeObject.Category, "Layout", false) == 0 & Operators.CompareString(themeObject.Name, "Title", false) == 0)
				{
					themeObject.SetFont(txtFont);
				}
			}
		}
		
		
        public void SetMainFont(Font txtFont)
		{
			//loop through objects and look for non-title text objects
			foreach (ThemeObject themeObject in this.ObjectArray)
			{
				//check for text objects that are not the title
				if (themeObject.ObjectType == ThemeObjectType.Text | themeObject.ObjectType == ThemeObjectType.TextAutosize)
				{
					if (Operators.CompareString(themeObject.Name, "Title", false) != 0)
					{
						themeObject.SetFont(txtFont);
					}
				}
			}
		}
		
		
        /// <summary>
        /// Writes only Normal objects, each under its own category as the section and IniName as
        /// the key. Errors are logged and shown rather than thrown, so callers cannot tell whether
        /// the save failed.
        /// </summary>
        public void SaveThemeIni(string fileName)
		{
			try
			{
				//loop through all objects with the normal ini type, and save to new Ini object
				IniFile iniFile = new IniFile(fileName);
				foreach (ThemeObject themeObject in this.ObjectArray)
				{
					if (themeObject.IniType == ThemeObjectIniType.Normal)
					{
						iniFile.WriteRectangle(themeObject.Category, themeObject.IniName, new Rectangle(themeObject.X, themeObject.Y, themeObject.Width, themeObject.Height));
					}
				}
			}
			catch (Exception ex)
			{
				//save the error to the error log and display it
				LogFile.WriteEntry("SaveThemeIni", "ThemeObjectArray", ex.Message, ex.StackTrace);
				MessageBox.Show("An error occured while attempting to save the theme ini.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}
		
		
        /// <summary>
        /// An exception from one image stops the loop, so later changed images are not saved in
        /// that call.
        /// </summary>
        public void SaveImages()
		{
			try
			{
				//save images that have changed
				foreach (ThemeObject themeObject in this.ObjectArray)
				{
					if (themeObject.bImageChanged)
					{
						themeObject.SaveImage();
					}
				}
			}
			catch (Exception ex)
			{
				//save the error to the error log and display it
				LogFile.WriteEntry("SaveImages", "ThemeObjectArray", ex.Message, ex.StackTrace);
				MessageBox.Show("An error occured while attempting to save the theme images.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}
		
		
        public bool CheckImageObjectsChange()
		{
			//loop thorugh the array and check if any of the images have changed
			foreach (ThemeObject themeObject in this.ObjectArray)
			{
				if (themeObject.bImageChanged)
				{
					return true;
				}
			}
			return false;
		}
		
		
        /// <summary>
        /// Every matching object goes to the "Layout" section, whatever its category.
        /// </summary>
        public void SaveIni(string fileName, ThemeObjectIniType iniType, string category)
		{
			try
			{
				IniFile iniFile = new IniFile(fileName);
				//loop through all objects and save an ini for the correct ini type and category
				foreach (ThemeObject themeObject in this.ObjectArray)
				{
					if (themeObject.IniType == iniType & Operators.CompareString(themeObject.Category, category, false) == 0)
					{
						iniFile.WriteRectangle("Layout", themeObject.IniName, new Rectangle(themeObject.X, themeObject.Y, themeObject.Width, themeObject.Height));
					}
				}
			}
			catch (Exception ex)
			{
				//save the error to the error log and display it
				LogFile.WriteEntry("SaveIni", "ThemeObjectArray", ex.Message, ex.StackTrace);
				MessageBox.Show("An error occured while attempting to save the ini.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}
		
		
        /// <summary>
        /// "CP Controls" objects go to the "Controls" section and "CP Layout" objects to "Layout";
        /// objects in any other category are ignored.
        /// </summary>
        public void SaveCPIni(string fileName)
		{
			try
			{
				//loop through all controller pad objects, and save to a new Ini object
				IniFile iniFile = new IniFile(fileName);
				foreach (ThemeObject themeObject in this.ObjectArray)
				{
					//save controls and layout to different ini sections
					if (Operators.CompareString(themeObject.Category, "CP Controls", false) == 0)
					{
						iniFile.WriteRectangle("Controls", themeObject.IniName, new Rectangle(themeObject.X, themeObject.Y, themeObject.Width, themeObject.Height));
					}
					else if (Operators.CompareString(themeObject.Category, "CP Layout", false) == 0)
					{
						iniFile.WriteRectangle("Layout", themeObject.IniName, new Rectangle(themeObject.X, themeObject.Y, themeObject.Width, themeObject.Height));
					}
				}
			}
			catch (Exception ex)
			{
				//save the error to the error log and display it
				LogFile.WriteEntry("SaveCPIni", "ThemeObjectArray", ex.Message, ex.StackTrace);
				MessageBox.Show("An error occured while attempting to save the CP ini.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}
		
		
        /// <summary>
        /// x and y are offsets from the last mouse position. Dragging a top or left edge moves that
        /// edge and shrinks the size by the same amount, so the opposite edge stays put. Example:
        /// SizeLeft with x = 5 on X 10, Width 40 gives X 15, Width 35. Autosize text and image
        /// placeholders are never resized.
        /// </summary>
        public void AddSizeSel(MouseTools mouseTool, float x, float y)
		{
			//check that an object is selected
			if (this.IsValidSelection())
			{
				ThemeObject themeObject = this.ObjectArray[this.SelectedObject];
				if (themeObject.ObjectType != ThemeObjectType.TextAutosize & themeObject.ObjectType != ThemeObjectType.ImagePlaceholder)
				{
					//the Menu object of a version 4 theme cannot be resized
					if (!(Theme.Version == 4 & Operators.CompareString(themeObject.Name, "Menu", false) == 0))
					{
						themeObject = this.ObjectArray[this.SelectedObject];
						checked
						{
							switch (mouseTool)
							{
							case MouseTools.SizeDown:
								themeObject.Height = (int)Math.Round((double)(themeObject.Height + y));
								break;
							case MouseTools.SizeDownRight:
								themeObject.Width = (int)Math.Round((double)(themeObject.Width + x));
								themeObject.Height = (int)Math.Round((double)(themeObject.Height + y));
								break;
							case MouseTools.SizeRight:
								themeObject.Width = (int)Math.Round((double)(themeObject.Width + x));
								break;
							case MouseTools.SizeUpRight:
								themeObject.Y = (int)Math.Round((double)(themeObject.Y + y));
								themeObject.Width = (int)Math.Round((double)(themeObject.Width + x));
								themeObject.Height = (int)Math.Round((double)(themeObject.Height - y));
								break;
							case MouseTools.SizeUp:
								themeObject.Y = (int)Math.Round((double)(themeObject.Y + y));
								themeObject.Height = (int)Math.Round((double)(themeObject.Height - y));
								break;
							case MouseTools.SizeUpLeft:
								themeObject.X = (int)Math.Round((double)(themeObject.X + x));
								themeObject.Y = (int)Math.Round((double)(themeObject.Y + y));
								themeObject.Width = (int)Math.Round((double)(themeObject.Width - x));
								themeObject.Height = (int)Math.Round((double)(themeObject.Height - y));
								break;
							case MouseTools.SizeLeft:
								themeObject.X = (int)Math.Round((double)(themeObject.X + x));
								themeObject.Width = (int)Math.Round((double)(themeObject.Width - x));
								break;
							case MouseTools.SizeDownLeft:
								themeObject.X = (int)Math.Round((double)(themeObject.X + x));
								themeObject.Width = (int)Math.Round((double)(themeObject.Width - x));
								themeObject.Height = (int)Math.Round((double)(themeObject.Height + y));
								break;
							}
							//check that the new object dimensions are still valid, and correct if they are not
							if (themeObject.Width < 8)
							{
								themeObject.Width = 8;
							}
							if (themeObject.Height < 8)
							{
								themeObject.Height = 8;
							}
						}
					}
				}
			}
		}
		
		
        /// <summary>
        /// Subtracts the offset, so the caller passes the previous position minus the current one.
        /// Example: X 20 with x = -3 becomes 23.
        /// </summary>
        public void MoveSel(float x, float y)
		{
			//check that an object is selected
			if (this.IsValidSelection())
			{
				//move the world co-ordinates
				ThemeObject themeObject = this.ObjectArray[this.SelectedObject];
				checked
				{
					themeObject.X = (int)Math.Round((double)(themeObject.X - x));
					themeObject.Y = (int)Math.Round((double)(themeObject.Y - y));
				}
			}
		}
		
		
        /// <summary>
        /// Call this after a move or resize. The right and bottom clamps run first so that the 0
        /// clamps win when an object is larger than the preview.
        /// </summary>
        public void CheckBounds(int MaxWidth, int MaxHeight)
		{
			//check that an object is selected
			if (this.IsValidSelection())
			{
				ThemeObject themeObject = this.ObjectArray[this.SelectedObject];
				checked
				{
					//the controller pad objects are supposed to be outside the bounds of the preview area, so don't check for this
					if (Operators.CompareString(themeObject.Category, "CP Layout", false) != 0 & Operators.CompareString(themeObject.Category, "CP Controls", false) != 0)
					{
						//check that they cannot be dragged out of bounds
						if (themeObject.X + themeObject.Width > MaxWidth)
						{
							themeObject.X = MaxWidth - themeObject.Width;
						}
						if (themeObject.Y + themeObject.Height > MaxHeight)
						{
							themeObject.Y = MaxHeight - themeObject.Height;
						}
					}
					// This applies to controller pad objects too, so they may pass the right and
					// bottom edges but never the left or top edges.
					if (themeObject.X < 0)
					{
						themeObject.X = 0;
					}
					if (themeObject.Y < 0)
					{
						themeObject.Y = 0;
					}
				}
			}
		}
	}
}
