/*
 * Describes a dialog button as plain data: its caption, an optional picture, whether it is visible
 * and enabled, whether it acts as the accept or cancel button, and the DialogResult it yields.
 * Click passes a click on to whatever handlers are attached to OnClick, so the class can relay a
 * real button's event without holding the control.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace Rallerel.Herkules.SharedInterfaces.GUI
{
	public class ButtonProperties
	{
        public event EventHandler OnClick;
        /// <summary>
        /// Does nothing when no handler is attached; the sender and arguments are passed through
        /// unchanged.
        /// </summary>
        public void Click(Object sender, EventArgs e)
        {
            if(OnClick != null)
            {
                OnClick(sender, e);
            }
        }

		public String Text;
        public Image Picture;
		public bool Visible = true;
		public bool Enabled = true;
		public bool AcceptButton = false;
		public bool CancelButton = false;
        public DialogResult Result = DialogResult.None;

		public ButtonProperties()
		{
		}
		/// <summary>
		/// Leaves Picture null; the next overload also sets it.
		/// </summary>
		public ButtonProperties(String text, bool visible, bool enabled
			, bool acceptButton, bool cancelButton, DialogResult result)
		{
			this.Text = text;
			this.Visible = visible;
			this.Enabled = enabled;
			this.Result = result;
			this.AcceptButton = acceptButton;
			this.CancelButton = cancelButton;
		}
        public ButtonProperties(String text, Image picture, bool visible, bool enabled
            , bool acceptButton, bool cancelButton, DialogResult result)
        {
            this.Text = text;
            this.Picture = picture;
            this.Visible = visible;
            this.Enabled = enabled;
            this.Result = result;
            this.AcceptButton = acceptButton;
            this.CancelButton = cancelButton;
        }
	}
}
