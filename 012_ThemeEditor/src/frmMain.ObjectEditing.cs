/*
 * Handles interactive editing of the theme objects held in Globals.MyObjects: picking one from the
 * object tree or by clicking the canvas, nudging it with the arrow keys, sizing and placing it
 * through the text boxes, and toggling its show, lock and text flags. Most handlers work on
 * GetSelectedObject() only after IsValidSelection(), mark unsaved work with Globals.bSaveOnExit
 * and finish with DrawObjects() to repaint. Mouse input is turned into unzoomed coordinates by
 * dividing by picMain.ZoomFactor. A press records StartMouse, moves with the left button down go
 * to ToolEvent while Globals.CurrentTool is set, and release clears both.
 */
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using System;
using AxWMPLib;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace ThemeEditor
{
	public partial class frmMain : System.Windows.Forms.Form
	{
		#region Event Handlers

		private void trvObjectBrowser_AfterSelect(System.Object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			// Picking from the tree leaves template mode and clears the selection first, so a
			// top-level node, which has no parent, leaves nothing selected.
			bTemplateMode = false;
			Globals.MyObjects.SelectedObject = -1;
			if (trvObjectBrowser.SelectedNode.Parent != null)
			{
				// The parent node's text is passed as the category and the node's own text as the
				// object name.
				Globals.MyObjects.DoSelectionByName(trvObjectBrowser.SelectedNode.Parent.Text, trvObjectBrowser.SelectedNode.Text);
			}
			DisplaySelectedObject();
			DrawObjects();
		}

		protected override bool IsInputKey(System.Windows.Forms.Keys keyData)
		{

			// Arrow keys are reported as input keys so they reach frmMain_KeyDown as key events
			// for nudging.
			switch (keyData)
			{
				case Keys.Up:
				case Keys.Left:
				case Keys.Down:
				case Keys.Right:
					return true;
			}

			return base.IsInputKey(keyData);
		
		}

		private void frmMain_KeyDown(System.Object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Nothing happens while either tree view has focus, so the arrow keys still move
			// through those trees.
			if (Globals.MyObjects.IsValidSelection() & this.ActiveControl.Name != "trvTemplates" & this.ActiveControl.Name != "trvObjectBrowser")
			{
				if (e.KeyCode == Keys.Up)
				{
					// Each arrow press moves the object one unit. UpdateLocation runs before the
					// redraw.
					Globals.MyObjects.GetSelectedObject().Y -= 1;
					e.Handled = true;
					UpdateLocation();
					Globals.bSaveOnExit = true;
					DrawObjects();
				}
				else if (e.KeyCode == Keys.Down)
				{
					Globals.MyObjects.GetSelectedObject().Y += 1;
					e.Handled = true;
					UpdateLocation();
					Globals.bSaveOnExit = true;
					DrawObjects();
				}
				else if (e.KeyCode == Keys.Left)
				{
					Globals.MyObjects.GetSelectedObject().X -= 1;
					e.Handled = true;
					UpdateLocation();
					Globals.bSaveOnExit = true;
					DrawObjects();
				}
				else if (e.KeyCode == Keys.Right)
				{
					Globals.MyObjects.GetSelectedObject().X += 1;
					e.Handled = true;
					UpdateLocation();
					Globals.bSaveOnExit = true;
					DrawObjects();
				}
				else if (e.Control & e.KeyCode == Keys.C)
				{
					// The copy and paste shortcuts leave e.Handled unset.
					CopyObject();
				}
				else if (e.Control & e.KeyCode == Keys.V)
				{
					PasteObject();
				}
			}
		}

		private void picMain_MouseDown(System.Object sender, System.Windows.Forms.MouseEventArgs e)
		{
			float x, y;
			if (e.Button == MouseButtons.Left)
			{
				if (Globals.CurrentTool == MouseTools.NoTool)
				{
					// The pixel is divided by the zoom and rounded. At zoom 2, pixel 301 gives
					// 150.5, which Math.Round's default to-even rounding makes 150.
					x = (float)Math.Round((e.X / picMain.ZoomFactor));
					y = (float)Math.Round((e.Y / picMain.ZoomFactor));
					StartMouse.X = (int)System.Math.Round((double)x);
					StartMouse.Y = (int)System.Math.Round((double)y);
					if (bTemplateMode)
					{
						CheckTemplateObjectClick((int)System.Math.Round((double)x), (int)System.Math.Round((double)y));
						DisplaySelectedObject();
						DrawObjects();
					}
					else if (Globals.MyObjects.IsValidSelection())
					{
						// Hit-testing is limited to the selected object's category and layer.
						// Without a current selection, a click outside template mode selects
						// nothing.
						Globals.MyObjects.DoSelectionByClick(Globals.MyObjects.GetSelectedObject().Category, Globals.MyObjects.GetSelectedObject().Layer, (int)System.Math.Round((double)x), (int)System.Math.Round((double)y));
						DisplaySelectedObject();
						DrawObjects();
					}
				}
				else
				{
					// With a tool active, the raw zoomed pixel position is passed to ToolEvent,
					// not the scaled one.
					ToolEvent(e.X, e.Y);
				}
			}
		}

		private void picMain_Click(object sender, System.EventArgs e)
		{
			picMain.Focus();
		}

		private void picMain_DoubleClick(object sender, System.Windows.Forms.MouseEventArgs e)
		{
		}

		private void picMain_MouseUp(System.Object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Releasing the button ends any drag: the tool returns to NoTool, so later moves only
			// update the cursor and status bar.
			picMain.Cursor = Cursors.Default;
			Globals.CurrentTool = MouseTools.NoTool;
			StartMouse.X = 0;
			StartMouse.Y = 0;
		}

		private void picMain_MouseMove(System.Object sender, System.Windows.Forms.MouseEventArgs e)
		{
			MouseTools temp = default(MouseTools);
			float x;
			float y;

			x = (float)Math.Round((e.X / picMain.ZoomFactor));
			y = (float)Math.Round((e.Y / picMain.ZoomFactor));

			// The status bar shows the unzoomed position. A zoom factor of 1.5 shows as "150%".
			tslCursorPos.Text = string.Format("X: {0}, Y: {1}", Math.Round(x), Math.Round(y));
			tslZoom.Text = string.Format("{0}%", picMain.ZoomFactor * 100);

			if (Globals.CurrentTool == MouseTools.NoTool)
			{
				if (Globals.MyObjects.IsValidSelection())
				{
					// only the cursor: the press (DoSelectionByClick) picks the tool
					temp = Globals.MyObjects.GetSelectedObject().IsHit(x, y);
					SetCurrentToolCursor(temp);
				}
			}
			// A move drives the tool only while the left button is held and a press has set a
			// tool.
			if (e.Button == MouseButtons.Left && Globals.CurrentTool != MouseTools.NoTool)
			{
				ToolEvent(e.X, e.Y);
			}
		}
		#endregion

		#region Button And Text Event Handlers
		private void btnFont_Click(System.Object sender, System.EventArgs e)
		{
			ChangeObjectFont();
		}

		private void btnEdit_Click(System.Object sender, System.EventArgs e)
		{
			EditObjectImage();
		}

		private void btnReload_Click(System.Object sender, System.EventArgs e)
		{
			string sTemp;
			string sCat;
			if (Globals.MyObjects.IsValidSelection())
			{
				// Name and category are read before the reload so the same object can be selected
				// again by name afterwards. The later calls then act on that re-selected object.
				sTemp = Globals.MyObjects.GetSelectedObject().Name;
				sCat = Globals.MyObjects.GetSelectedObject().Category;
				Globals.MyObjects.GetSelectedObject().ChangeImageFile(Globals.MyObjects.GetSelectedObject().Filename);
				Globals.MyObjects.DoSelectionByName(sCat, sTemp);
				Globals.MyObjects.GetSelectedObject().SetTransparency();
				Globals.MyObjects.GetSelectedObject().RestoreResolution();
				UpdateLocation();
				DrawObjects();
			}
		}

		private void btnChange_Click(System.Object sender, System.EventArgs e)
		{
			OpenFileDialog dlg = null;
			string sTemp;
			string sCat = null;

			// Only image and image-placeholder objects accept a new file. A placeholder becomes a
			// plain image once a file is chosen.
			if (Globals.MyObjects.IsValidSelection() && (Globals.MyObjects.GetSelectedObject().ObjectType == ThemeObjectType.Image | Globals.MyObjects.GetSelectedObject().ObjectType == ThemeObjectType.ImagePlaceholder))
			{
				dlg = new OpenFileDialog();
				dlg.Filter = "Image Files (*.bmp;*.jpg;*.gif;*.png).|*.bmp;*.jpg;*.gif;*.png";
				if (dlg.ShowDialog(this) == DialogResult.OK)
				{
					if (dlg.CheckFileExists)
					{
						sTemp = Globals.MyObjects.GetSelectedObject().Name;
						sCat = Globals.MyObjects.GetSelectedObject().Category;
						Globals.MyObjects.GetSelectedObject().ObjectType = ThemeObjectType.Image;
						Globals.MyObjects.GetSelectedObject().ChangeImageFile(dlg.FileName);
						Globals.MyObjects.GetSelectedObject().SetTransparency();
						Globals.MyObjects.GetSelectedObject().RestoreResolution();
						Globals.bSaveOnExit = true;
						Globals.MyObjects.DoSelectionByName(sCat, sTemp);
						UpdateLocation();
						DrawObjects();
					}
				}
			}
		}

		private void btnShow_Click(System.Object sender, System.EventArgs e)
		{
			if (Globals.MyObjects.IsValidSelection())
			{
				// The button shows Popup while its flag is on and Standard while it is off.
				// btnLock does the same.
				Globals.MyObjects.GetSelectedObject().Show = !Globals.MyObjects.GetSelectedObject().Show;
				if (Globals.MyObjects.GetSelectedObject().Show)
				{
					btnShow.FlatStyle = FlatStyle.Popup;
				}
				else
				{
					btnShow.FlatStyle = FlatStyle.Standard;
				}
				DrawObjects();
			}
		}

		private void btnLock_Click(System.Object sender, System.EventArgs e)
		{
			if (Globals.MyObjects.IsValidSelection())
			{
				Globals.MyObjects.GetSelectedObject().Lock = !Globals.MyObjects.GetSelectedObject().Lock;
				if (Globals.MyObjects.GetSelectedObject().Lock)
				{
					btnLock.FlatStyle = FlatStyle.Popup;
				}
				else
				{
					btnLock.FlatStyle = FlatStyle.Standard;
				}
				DrawObjects();
			}
		}

		private void btnText_Click(System.Object sender, System.EventArgs e)
		{
			bShowText = !bShowText;
			// The text flag is form-wide and is pushed to the whole collection through
			// SetShowText, not only to the selected object.
			Globals.MyObjects.SetShowText(bShowText);
			if (bShowText)
			{
				btnText.FlatStyle = FlatStyle.Popup;
			}
			else
			{
				btnText.FlatStyle = FlatStyle.Standard;
			}
			DrawObjects();
		}

		private void txtWidth_KeyPress(System.Object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Only keys that IsNumeric accepts, such as a single digit, plus backspace get
			// through. Pasted text skips this filter, and the TextChanged handlers still parse it
			// with TryParse.
			if (!Versioned.IsNumeric(e.KeyChar) && e.KeyChar != '\b')
			{
				e.Handled = true;
			}
		}

		private void txtHeight_KeyPress(System.Object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if (!Versioned.IsNumeric(e.KeyChar) && e.KeyChar != '\b')
			{
				e.Handled = true;
			}
		}

		private void txtLeft_KeyPress(System.Object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if (!Versioned.IsNumeric(e.KeyChar) && e.KeyChar != '\b')
			{
				e.Handled = true;
			}
		}

		private void txtTop_KeyPress(System.Object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if (!Versioned.IsNumeric(e.KeyChar) && e.KeyChar != '\b')
			{
				e.Handled = true;
			}
		}

		private void txtWidth_TextChanged(System.Object sender, System.EventArgs e)
		{
			// bNoEvent blocks these handlers while the form fills the boxes itself. A box that is
			// empty or does not hold a valid integer is skipped.
			int iWidth;
			if (Globals.MyObjects.IsValidSelection() & !bNoEvent && int.TryParse(txtWidth.Text, out iWidth))
			{
				// Scale is called with the new width and the unchanged height before Width is
				// stored. Typing 200 calls Scale(200, Height) and then sets Width to 200.
				Globals.MyObjects.GetSelectedObject().Scale(iWidth, Globals.MyObjects.GetSelectedObject().Height);
				Globals.MyObjects.GetSelectedObject().Width = iWidth;
				Globals.MyObjects.GetSelectedObject().SetTransparency();
				Globals.MyObjects.GetSelectedObject().RestoreResolution();
				Globals.bSaveOnExit = true;
				DrawObjects();
			}
		}

		private void txtHeight_TextChanged(System.Object sender, System.EventArgs e)
		{
			int iHeight;
			if (Globals.MyObjects.IsValidSelection() & !bNoEvent && int.TryParse(txtHeight.Text, out iHeight))
			{
				// This mirrors the width handler: Scale gets the current width and the new height
				// before Height is stored.
				Globals.MyObjects.GetSelectedObject().Scale(Globals.MyObjects.GetSelectedObject().Width, iHeight);
				Globals.MyObjects.GetSelectedObject().Height = iHeight;
				Globals.MyObjects.GetSelectedObject().SetTransparency();
				Globals.MyObjects.GetSelectedObject().RestoreResolution();
				Globals.bSaveOnExit = true;
				DrawObjects();
			}
		}

		private void txtLeft_TextChanged(System.Object sender, System.EventArgs e)
		{
			if (Globals.MyObjects.IsValidSelection() & !bNoEvent)
			{
				int iLeft;
				// Unlike width and height, an unparsable or empty box still sets bSaveOnExit and
				// redraws. It only leaves X unchanged.
				if (int.TryParse(txtLeft.Text, out iLeft))
				{
					Globals.MyObjects.GetSelectedObject().X = iLeft;
				}
				Globals.bSaveOnExit = true;
				DrawObjects();
			}
		}

		private void txtTop_TextChanged(System.Object sender, System.EventArgs e)
		{
			if (Globals.MyObjects.IsValidSelection() & !bNoEvent)
			{
				int iTop;
				// As with the left box, a failed parse keeps Y but still flags the theme as
				// changed and redraws.
				if (int.TryParse(txtTop.Text, out iTop))
				{
					Globals.MyObjects.GetSelectedObject().Y = iTop;
				}
				Globals.bSaveOnExit = true;
				DrawObjects();
			}
		}
		#endregion

		private void stbLocation_ItemClicked(System.Object sender, System.Windows.Forms.ToolStripItemClickedEventArgs e)
		{
		}

		private void ToolStripMenuItem8_Click(System.Object sender, System.EventArgs e)
		{
			// The scroller dialog opens only after a theme has loaded. It is modal and is disposed
			// once it closes.
			if (bThemeLoaded)
			{
				frmScroller frm = new frmScroller();
				frm.ShowDialog(this);
				frm.Dispose();
			}
		}

		[System.Diagnostics.DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && components != null)
                {
                    components.Dispose();
                }
            }
            finally
            {
                // base.Dispose sits in finally, so it still runs if disposing the components
                // throws.
                base.Dispose(disposing);
            }
        }
	}
}
