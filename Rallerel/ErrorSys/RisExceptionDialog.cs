/*
 * Exception dialog behind IExceptionDialog: the setters write straight into the labels, the text
 * box, the icon and three buttons, and ShowException shows the form modally and returns the result
 * of the button pressed.
 */
using System.Drawing;
using System.Windows.Forms;
using Rallerel.Herkules.IErrorSys;

namespace Rallerel.ErrorSys
{
	/// <summary>
	/// Der Fehlerdialog: Ursache, Wirkung, Benutzeraktion, Details und bis zu drei Schaltflächen.
	/// </summary>
	public class RisExceptionDialog : Form, IExceptionDialog
	{
		private Label lblError = new Label();
		private Label lblScope = new Label();
		private Label lblAction = new Label();
		private TextBox txtMore = new TextBox();
		private FlowLayoutPanel pnlButtons = new FlowLayoutPanel();
		/// <summary>
		/// Indexes 0 to 2 back Button1 to Button3, and buttonProperties keeps the last value set
		/// for each so that the getters can return it.
		/// </summary>
		private Button[] buttons = { new Button(), new Button(), new Button() };
		private ButtonProperties[] buttonProperties = new ButtonProperties[3];
		private MessageBoxIcon iconIndex;
		private PictureBox picIcon = new PictureBox();

		public RisExceptionDialog()
		{
			Text = "Fehler in (app)";
			ClientSize = new Size(480, 360);
			StartPosition = FormStartPosition.CenterScreen;
			txtMore.Multiline = true;
			txtMore.ReadOnly = true;
			txtMore.ScrollBars = ScrollBars.Both;
			txtMore.Dock = DockStyle.Fill;
			pnlButtons.Dock = DockStyle.Bottom;
			pnlButtons.FlowDirection = FlowDirection.RightToLeft;
			pnlButtons.Height = 36;
			// Docking runs from the last added control to the first, so pnlButtons takes the
			// bottom edge, picIcon the left strip above it, the labels stack top-down as error,
			// scope and action, and txtMore, added first, fills the rest.
			Controls.Add(txtMore);
			foreach (Label label in new Label[] { lblAction, lblScope, lblError })
			{
				label.Dock = DockStyle.Top;
				label.Height = 40;
				Controls.Add(label);
			}
			picIcon.Dock = DockStyle.Left;
			picIcon.Width = 48;
			picIcon.SizeMode = PictureBoxSizeMode.CenterImage;
			Controls.Add(picIcon);
			Controls.Add(pnlButtons);
			// RightToLeft flow puts the first child at the right, so adding from index 2 down to 0
			// shows Button1 leftmost and Button3 rightmost.
			for (int i = buttons.Length - 1; i >= 0; i--)
				pnlButtons.Controls.Add(buttons[i]);
		}

		#region IExceptionDialog Member
		public string ErrorText { get { return lblError.Text; } set { lblError.Text = value; } }
		public string ActionText { get { return lblAction.Text; } set { lblAction.Text = value; } }
		public string ScopeText { get { return lblScope.Text; } set { lblScope.Text = value; } }
		public string MoreText { get { return txtMore.Text; } set { txtMore.Text = value; } }
		public string Caption { get { return Text; } set { Text = value; } }
		public MessageBoxIcon IconIndex { get { return iconIndex; } set { iconIndex = value; picIcon.Image = SystemIcon(value); } }
		public ButtonProperties Button1 { get { return buttonProperties[0]; } set { SetButton(0, value); } }
		public ButtonProperties Button2 { get { return buttonProperties[1]; } set { SetButton(1, value); } }
		public ButtonProperties Button3 { get { return buttonProperties[2]; } set { SetButton(2, value); } }

		public DialogResult ShowException()
		{
			return ShowDialog();
		}
		#endregion

		/// <summary>
		/// Das Systemsymbol, das MessageBoxIcon benennt; keines für None.
		/// </summary>
		private static Image SystemIcon(MessageBoxIcon icon)
		{
			// Hand and Stop share Error's value, Exclamation shares Warning's and Asterisk shares
			// Information's, so they show the same icons; None falls to default and clears the
			// image.
			switch (icon)
			{
				case MessageBoxIcon.Error: return SystemIcons.Error.ToBitmap();
				case MessageBoxIcon.Question: return SystemIcons.Question.ToBitmap();
				case MessageBoxIcon.Warning: return SystemIcons.Warning.ToBitmap();
				case MessageBoxIcon.Information: return SystemIcons.Information.ToBitmap();
				default: return null;
			}
		}

		private void SetButton(int index, ButtonProperties properties)
		{
			buttonProperties[index] = properties;
			Button button = buttons[index];
			button.Text = properties.Text;
			button.Image = properties.Icon;
			button.Visible = properties.Visible;
			button.Enabled = properties.Enabled;
			// A result of None leaves the form open on click; any other value closes the modal
			// dialog and becomes ShowException's return value.
			button.DialogResult = properties.Result;
			// A false flag does not undo an earlier assignment, so the last button set with
			// AcceptButton true stays the accept button.
			if (properties.AcceptButton)
				AcceptButton = button;
			if (properties.CancelButton)
				CancelButton = button;
		}
	}
}
