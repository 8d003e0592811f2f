/*
 * Shows a small dialog that waits for one key press or joystick input and puts its name in the
 * static InputName, closing with OK. Esc closes it with Cancel and leaves InputName unchanged.
 */
using System;
using System.Windows.Forms;

namespace GameEx
{
    /// <summary>
    /// Captures one input for the input map: a key (its KEYCODE_ name) or a joystick input
    /// (through DirectInput). Delete clears the codes (empty name).
    /// </summary>
    public class frmInput : Form
    {
        /// <summary>
        /// This field is static so the caller can read it after the dialog closes. It keeps the
        /// last value from one dialog to the next.
        /// </summary>
        public static string InputName;

        public frmInput()
        {
            Text = "Press a key or a joystick input (Delete clears, Esc cancels)";
            Width = 420;
            Height = 100;
            StartPosition = FormStartPosition.CenterParent;
            KeyPreview = true;
            KeyDown += new KeyEventHandler(frmInput_KeyDown);
            if (Global.DirectInput != null)
                Global.DirectInput.OnJoyInput += new DirectInput.DIJoyButtonDownHandler(DirectInput_OnJoyInput);
        }

        private void frmInput_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                DialogResult = DialogResult.Cancel;
                return;
            }
            // If the lookup gives null, the dialog stays open and waits for another key.
            InputName = e.KeyCode == Keys.Delete ? string.Empty : Global.InputManager.GetKeyName((int)e.KeyCode);
            if (InputName != null)
                DialogResult = DialogResult.OK;
        }

        private void DirectInput_OnJoyInput(object sender, JoyEventArgs e)
        {
            // BeginInvoke runs the assignment on the form's own thread, whatever thread raises the
            // event.
            BeginInvoke(new MethodInvoker(delegate
            {
                InputName = e.Name;
                DialogResult = DialogResult.OK;
            }));
        }

        protected override void Dispose(bool disposing)
        {
            // Detaching stops the shared DirectInput object from calling into this form once it is
            // disposed.
            if (disposing && Global.DirectInput != null)
                Global.DirectInput.OnJoyInput -= new DirectInput.DIJoyButtonDownHandler(DirectInput_OnJoyInput);
            base.Dispose(disposing);
        }
    }
}
