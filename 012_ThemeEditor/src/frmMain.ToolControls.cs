/*
 * Exposes the form's controls through properties whose setters keep event subscriptions tied to
 * whichever control instance is currently stored. For a control with a wired event, the setter
 * builds a delegate to the form's handler, removes it from the control held now, stores the new
 * value, and then adds it to that value unless it is null. Controls without wired events are plain
 * stored fields. Every setter is marked Synchronized, so assignments lock on the form instance,
 * while the getters read their fields without locking.
 */
using System;
using System.Drawing.Printing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace ThemeEditor
{
    public partial class frmMain : Form
    {
        #region "Toolbar"

        /// <summary>
        /// Toolbar strip whose ItemClicked event is routed to tbButtons_ItemClicked. The button
        /// properties below attach no handlers in their setters, so this strip-level event is the
        /// one wired here for them.
        /// </summary>
        internal virtual ToolStrip tbButtons
        {
            get { return _tbButtons; }
            // MethodImplOptions.Synchronized makes the setter lock on the form instance for its
            // whole body, so two threads assigning this property cannot interleave the detach,
            // store and attach steps. The getter above has no such attribute and reads the field
            // without taking the lock.
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                // A new delegate is built on each call, yet removing it from the old strip still
                // works, because delegates with the same target and method compare equal.
                ToolStripItemClickedEventHandler onItemClicked = tbButtons_ItemClicked;
                // The handler has to be detached before the field is overwritten. Once _tbButtons
                // points at the new strip, the old one is no longer reachable from here and would
                // keep raising ItemClicked into the form.
                if (_tbButtons != null)
                    _tbButtons.ItemClicked -= onItemClicked;
                _tbButtons = value;
                // The null check makes null a valid value: assigning null detaches the handler
                // from the old strip and attaches nothing. Assigning the same strip again runs -=
                // and then +=, so it still ends with exactly one subscription, not two.
                if (_tbButtons != null)
                    _tbButtons.ItemClicked += onItemClicked;
            }
        }

        /// <summary>
        /// Plain pass-through: storing a different button changes nothing else, since this setter
        /// attaches and removes no event.
        /// </summary>
        internal virtual ToolStripButton ToolBarButtonNew
        {
            get { return _ToolBarButtonNew; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { _ToolBarButtonNew = value; }
        }

        internal virtual ToolStripButton ToolBarButtonOpen
        {
            get { return _ToolBarButtonOpen; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { _ToolBarButtonOpen = value; }
        }

        internal virtual ToolStripButton ToolBarButtonSave
        {
            get { return _ToolBarButtonSave; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { _ToolBarButtonSave = value; }
        }

        /// <summary>
        /// Separators only group toolbar buttons visually. As with the other plain properties, the
        /// setter just replaces the field.
        /// </summary>
        internal virtual ToolStripSeparator ToolStripSeparator1
        {
            get { return _ToolStripSeparator1; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { _ToolStripSeparator1 = value; }
        }

        internal virtual ToolStripButton ToolBarButtonPrint
        {
            get { return _ToolBarButtonPrint; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { _ToolBarButtonPrint = value; }
        }

        internal virtual ToolStripSeparator ToolStripSeparator2
        {
            get { return _ToolStripSeparator2; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { _ToolStripSeparator2 = value; }
        }

        internal virtual ToolStripButton ToolBarButtonText
        {
            get { return _ToolBarButtonText; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { _ToolBarButtonText = value; }
        }

        internal virtual ToolStripButton ToolBarButtonEdit
        {
            get { return _ToolBarButtonEdit; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { _ToolBarButtonEdit = value; }
        }

        internal virtual ToolStripSeparator ToolStripSeparator3
        {
            get { return _ToolStripSeparator3; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { _ToolStripSeparator3 = value; }
        }

        internal virtual ToolStripButton ToolBarButtonZoomIn
        {
            get { return _ToolBarButtonZoomIn; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { _ToolBarButtonZoomIn = value; }
        }

        internal virtual ToolStripButton ToolBarButtonZoomOut
        {
            get { return _ToolBarButtonZoomOut; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { _ToolBarButtonZoomOut = value; }
        }

        internal virtual ToolStripSeparator ToolStripSeparator4
        {
            get { return _ToolStripSeparator4; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { _ToolStripSeparator4 = value; }
        }

        internal virtual ToolStripButton ToolBarButtonCopy
        {
            get { return _ToolBarButtonCopy; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { _ToolBarButtonCopy = value; }
        }

        internal virtual ToolStripButton ToolBarButtonPaste
        {
            get { return _ToolBarButtonPaste; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { _ToolBarButtonPaste = value; }
        }

        internal virtual ToolStripSeparator ToolStripSeparator5
        {
            get { return _ToolStripSeparator5; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { _ToolStripSeparator5 = value; }
        }

        internal virtual ToolStripButton ToolBarButtonGrid
        {
            get { return _ToolBarButtonGrid; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { _ToolBarButtonGrid = value; }
        }

        #endregion

        #region "Tools panel and object properties"

        /// <summary>
        /// Container for the tool controls. The setter only replaces the field and does not touch
        /// the control tree.
        /// </summary>
        internal virtual Panel pnlTools
        {
            get { return _pnlTools; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { _pnlTools = value; }
        }

        /// <summary>
        /// The status strip follows the same detach, store and attach sequence as the toolbar, but
        /// for stbLocation_ItemClicked. Item clicks reach the form only through the strip held at
        /// that moment.
        /// </summary>
        internal virtual StatusStrip stbLocation
        {
            get { return _stbLocation; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                ToolStripItemClickedEventHandler onItemClicked = stbLocation_ItemClicked;
                if (_stbLocation != null)
                    _stbLocation.ItemClicked -= onItemClicked;
                _stbLocation = value;
                if (_stbLocation != null)
                    _stbLocation.ItemClicked += onItemClicked;
            }
        }

        /// <summary>
        /// Group box holding the object property editors; a plain property with no event wiring.
        /// </summary>
        internal virtual GroupBox grpObjectProperties
        {
            get { return _grpObjectProperties; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { _grpObjectProperties = value; }
        }

        /// <summary>
        /// Each button in this group binds its Click to the handler of matching name, such as
        /// btnText to btnText_Click. Because the handler is fixed inside the setter, assigning a
        /// different button moves the subscription but never changes which method runs.
        /// </summary>
        internal virtual Button btnText
        {
            get { return _btnText; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler onClick = btnText_Click;
                if (_btnText != null)
                    _btnText.Click -= onClick;
                _btnText = value;
                if (_btnText != null)
                    _btnText.Click += onClick;
            }
        }

        /// <summary>
        /// Same Click rewiring as btnText, targeting btnLock_Click.
        /// </summary>
        internal virtual Button btnLock
        {
            get { return _btnLock; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler onClick = btnLock_Click;
                if (_btnLock != null)
                    _btnLock.Click -= onClick;
                _btnLock = value;
                if (_btnLock != null)
                    _btnLock.Click += onClick;
            }
        }

        /// <summary>
        /// btnShow_Click follows the stored button. A null assignment leaves no Show handler
        /// attached anywhere through this property.
        /// </summary>
        internal virtual Button btnShow
        {
            get { return _btnShow; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler onClick = btnShow_Click;
                if (_btnShow != null)
                    _btnShow.Click -= onClick;
                _btnShow = value;
                if (_btnShow != null)
                    _btnShow.Click += onClick;
            }
        }

        internal virtual Button btnChange
        {
            get { return _btnChange; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler onClick = btnChange_Click;
                if (_btnChange != null)
                    _btnChange.Click -= onClick;
                _btnChange = value;
                if (_btnChange != null)
                    _btnChange.Click += onClick;
            }
        }

        /// <summary>
        /// btnReload_Click is attached in the same way. The old button is released from the handler
        /// before the new one is stored.
        /// </summary>
        internal virtual Button btnReload
        {
            get { return _btnReload; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler onClick = btnReload_Click;
                if (_btnReload != null)
                    _btnReload.Click -= onClick;
                _btnReload = value;
                if (_btnReload != null)
                    _btnReload.Click += onClick;
            }
        }

        internal virtual Button btnEdit
        {
            get { return _btnEdit; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler onClick = btnEdit_Click;
                if (_btnEdit != null)
                    _btnEdit.Click -= onClick;
                _btnEdit = value;
                if (_btnEdit != null)
                    _btnEdit.Click += onClick;
            }
        }

        /// <summary>
        /// Worked case: replacing button A with button B removes btnFont_Click from A and adds it
        /// to B. After that, a click on A no longer reaches the form, while a click on B does.
        /// </summary>
        internal virtual Button btnFont
        {
            get { return _btnFont; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler onClick = btnFont_Click;
                if (_btnFont != null)
                    _btnFont.Click -= onClick;
                _btnFont = value;
                if (_btnFont != null)
                    _btnFont.Click += onClick;
            }
        }

        /// <summary>
        /// txtName is a plain property. Unlike the position and size boxes below, it has no key or
        /// text handlers attached.
        /// </summary>
        internal virtual TextBox txtName
        {
            get { return _txtName; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { _txtName = value; }
        }

        /// <summary>
        /// The top box subscribes to two events at once. Both are removed from the old box before
        /// either is added to the new one.
        /// </summary>
        internal virtual TextBox txtTop
        {
            get { return _txtTop; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                // Both delegates are built before the null checks, so the same pair is used for
                // removal and for addition. Equality by target and method lets the removal match
                // subscriptions made on an earlier call.
                KeyPressEventHandler onKeyPress = txtTop_KeyPress;
                EventHandler onTextChanged = txtTop_TextChanged;
                // One null check guards both removals, so this setter always detaches or attaches
                // the two handlers as a pair.
                if (_txtTop != null)
                {
                    _txtTop.KeyPress -= onKeyPress;
                    _txtTop.TextChanged -= onTextChanged;
                }
                // Example: assigning null detaches txtTop_KeyPress and txtTop_TextChanged from the
                // old box and stores null. A later non-null assignment attaches both again, this
                // time to the new box.
                _txtTop = value;
                if (_txtTop != null)
                {
                    _txtTop.KeyPress += onKeyPress;
                    _txtTop.TextChanged += onTextChanged;
                }
            }
        }

        /// <summary>
        /// The left box mirrors txtTop with txtLeft_KeyPress and txtLeft_TextChanged. KeyPress is
        /// raised for a key before the text changes, and TextChanged is raised after the text has
        /// changed.
        /// </summary>
        internal virtual TextBox txtLeft
        {
            get { return _txtLeft; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                KeyPressEventHandler onKeyPress = txtLeft_KeyPress;
                EventHandler onTextChanged = txtLeft_TextChanged;
                if (_txtLeft != null)
                {
                    _txtLeft.KeyPress -= onKeyPress;
                    _txtLeft.TextChanged -= onTextChanged;
                }
                _txtLeft = value;
                if (_txtLeft != null)
                {
                    _txtLeft.KeyPress += onKeyPress;
                    _txtLeft.TextChanged += onTextChanged;
                }
            }
        }

        /// <summary>
        /// Height box with the same paired wiring, using txtHeight_KeyPress and
        /// txtHeight_TextChanged.
        /// </summary>
        internal virtual TextBox txtHeight
        {
            get { return _txtHeight; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                KeyPressEventHandler onKeyPress = txtHeight_KeyPress;
                EventHandler onTextChanged = txtHeight_TextChanged;
                if (_txtHeight != null)
                {
                    _txtHeight.KeyPress -= onKeyPress;
                    _txtHeight.TextChanged -= onTextChanged;
                }
                _txtHeight = value;
                if (_txtHeight != null)
                {
                    _txtHeight.KeyPress += onKeyPress;
                    _txtHeight.TextChanged += onTextChanged;
                }
            }
        }

        /// <summary>
        /// Width box, the last of the four position and size inputs. Each input binds its own pair
        /// of handlers rather than sharing one.
        /// </summary>
        internal virtual TextBox txtWidth
        {
            get { return _txtWidth; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                KeyPressEventHandler onKeyPress = txtWidth_KeyPress;
                EventHandler onTextChanged = txtWidth_TextChanged;
                if (_txtWidth != null)
                {
                    _txtWidth.KeyPress -= onKeyPress;
                    _txtWidth.TextChanged -= onTextChanged;
                }
                _txtWidth = value;
                if (_txtWidth != null)
                {
                    _txtWidth.KeyPress += onKeyPress;
                    _txtWidth.TextChanged += onTextChanged;
                }
            }
        }

        /// <summary>
        /// Caption labels for the four inputs; plain properties with no events.
        /// </summary>
        internal virtual Label lblY
        {
            get { return _lblY; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { _lblY = value; }
        }

        internal virtual Label lblX
        {
            get { return _lblX; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { _lblX = value; }
        }

        internal virtual Label lblH
        {
            get { return _lblH; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { _lblH = value; }
        }

        internal virtual Label lblW
        {
            get { return _lblW; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { _lblW = value; }
        }

        #endregion

        #region "Browsers and layout surface"

        /// <summary>
        /// Group box framing the object browser tree. It is only stored.
        /// </summary>
        internal virtual GroupBox grpObjectBrowser
        {
            get { return _grpObjectBrowser; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { _grpObjectBrowser = value; }
        }

        internal virtual GroupBox grpTemplate
        {
            get { return _grpTemplate; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { _grpTemplate = value; }
        }

        internal virtual Panel pnlMain
        {
            get { return _pnlMain; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { _pnlMain = value; }
        }

        /// <summary>
        /// Template tree. Its AfterSelect event, raised once a node has been selected, goes to
        /// trvTemplates_AfterSelect.
        /// </summary>
        internal virtual TreeView trvTemplates
        {
            get { return _trvTemplates; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                TreeViewEventHandler onAfterSelect = trvTemplates_AfterSelect;
                if (_trvTemplates != null)
                    _trvTemplates.AfterSelect -= onAfterSelect;
                _trvTemplates = value;
                if (_trvTemplates != null)
                    _trvTemplates.AfterSelect += onAfterSelect;
            }
        }

        /// <summary>
        /// The object browser tree has its own AfterSelect handler, separate from the template
        /// tree's, so selections in the two trees reach different methods.
        /// </summary>
        internal virtual TreeView trvObjectBrowser
        {
            get { return _trvObjectBrowser; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                TreeViewEventHandler onAfterSelect = trvObjectBrowser_AfterSelect;
                if (_trvObjectBrowser != null)
                    _trvObjectBrowser.AfterSelect -= onAfterSelect;
                _trvObjectBrowser = value;
                if (_trvObjectBrowser != null)
                    _trvObjectBrowser.AfterSelect += onAfterSelect;
            }
        }

        /// <summary>
        /// Image list with no events; the setter just replaces the field.
        /// </summary>
        internal virtual ImageList iObjects
        {
            get { return _iObjects; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { _iObjects = value; }
        }

        #endregion

        #region "Printing"

        /// <summary>
        /// Print dialog, only stored; no event is attached to it.
        /// </summary>
        internal virtual PrintDialog PrintDialog1
        {
            get { return _PrintDialog1; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { _PrintDialog1 = value; }
        }

        /// <summary>
        /// Print document. PrintPage is raised for each page while printing runs, and the setter
        /// keeps PrintDocument1_PrintPage attached only to the document stored here. A document
        /// replaced through this property no longer calls the handler.
        /// </summary>
        internal virtual PrintDocument PrintDocument1
        {
            get { return _PrintDocument1; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                PrintPageEventHandler onPrintPage = PrintDocument1_PrintPage;
                if (_PrintDocument1 != null)
                    _PrintDocument1.PrintPage -= onPrintPage;
                _PrintDocument1 = value;
                if (_PrintDocument1 != null)
                    _PrintDocument1.PrintPage += onPrintPage;
            }
        }

        /// <summary>
        /// Second image list, also a plain stored field.
        /// </summary>
        internal virtual ImageList iTemplates
        {
            get { return _iTemplates; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { _iTemplates = value; }
        }

        /// <summary>
        /// Status label that holds the cursor position. Assigning it attaches no event.
        /// </summary>
        internal virtual ToolStripStatusLabel tslCursorPos
        {
            get { return _tslCursorPos; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { _tslCursorPos = value; }
        }

        #endregion

        #region "Menu"

        /// <summary>
        /// The menu strip itself gets no handler. The menu entries below that perform actions each
        /// bind their own Click.
        /// </summary>
        internal virtual MenuStrip MenuStrip1
        {
            get { return _MenuStrip1; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { _MenuStrip1 = value; }
        }

        /// <summary>
        /// Top-level File menu. No Click handler is wired to it here.
        /// </summary>
        internal virtual ToolStripMenuItem mnuFile
        {
            get { return _mnuFile; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { _mnuFile = value; }
        }

        /// <summary>
        /// mnuNew's Click goes to mnuNew_Click through the same detach, store and attach steps.
        /// </summary>
        internal virtual ToolStripMenuItem mnuNew
        {
            get { return _mnuNew; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler onClick = mnuNew_Click;
                if (_mnuNew != null)
                    _mnuNew.Click -= onClick;
                _mnuNew = value;
                if (_mnuNew != null)
                    _mnuNew.Click += onClick;
            }
        }

        internal virtual ToolStripMenuItem mnuOpen
        {
            get { return _mnuOpen; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler onClick = mnuOpen_Click;
                if (_mnuOpen != null)
                    _mnuOpen.Click -= onClick;
                _mnuOpen = value;
                if (_mnuOpen != null)
                    _mnuOpen.Click += onClick;
            }
        }

        /// <summary>
        /// Save and Save As bind to separate handlers, mnuSave_Click and mnuSaveAs_Click.
        /// </summary>
        internal virtual ToolStripMenuItem mnuSave
        {
            get { return _mnuSave; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler onClick = mnuSave_Click;
                if (_mnuSave != null)
                    _mnuSave.Click -= onClick;
                _mnuSave = value;
                if (_mnuSave != null)
                    _mnuSave.Click += onClick;
            }
        }

        internal virtual ToolStripMenuItem mnuSaveAs
        {
            get { return _mnuSaveAs; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler onClick = mnuSaveAs_Click;
                if (_mnuSaveAs != null)
                    _mnuSaveAs.Click -= onClick;
                _mnuSaveAs = value;
                if (_mnuSaveAs != null)
                    _mnuSaveAs.Click += onClick;
            }
        }

        /// <summary>
        /// Although it is named like a menu item, this property is typed as ToolStripSeparator and
        /// is wired to no event.
        /// </summary>
        internal virtual ToolStripSeparator ToolStripMenuItem1
        {
            get { return _ToolStripMenuItem1; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { _ToolStripMenuItem1 = value; }
        }

        /// <summary>
        /// mnuPrint's Click goes to mnuPrint_Click.
        /// </summary>
        internal virtual ToolStripMenuItem mnuPrint
        {
            get { return _mnuPrint; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler onClick = mnuPrint_Click;
                if (_mnuPrint != null)
                    _mnuPrint.Click -= onClick;
                _mnuPrint = value;
                if (_mnuPrint != null)
                    _mnuPrint.Click += onClick;
            }
        }

        internal virtual ToolStripSeparator ToolStripMenuItem2
        {
            get { return _ToolStripMenuItem2; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { _ToolStripMenuItem2 = value; }
        }

        /// <summary>
        /// The property name and the handler name differ here: the setter attaches
        /// mnuImportMameWah_Click. A search for a handler named after the property will not find
        /// it.
        /// </summary>
        internal virtual ToolStripMenuItem mnuImportMameWahLayout
        {
            get { return _mnuImportMameWahLayout; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler onClick = mnuImportMameWah_Click;
                if (_mnuImportMameWahLayout != null)
                    _mnuImportMameWahLayout.Click -= onClick;
                _mnuImportMameWahLayout = value;
                if (_mnuImportMameWahLayout != null)
                    _mnuImportMameWahLayout.Click += onClick;
            }
        }

        #endregion
    }
}
