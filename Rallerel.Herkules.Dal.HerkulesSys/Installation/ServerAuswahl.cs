/*
 * Asks for the server, for either a new database name or an existing one to update, and for the
 * login used for the system database. The layout uses fixed coordinates, with labels at x 10 and
 * fields at x 150. The caller sets Caption, ServerName, NewDataBaseName and CanUpdateDatabase,
 * shows the dialog and reads the read-only properties once it returns OK. All fields can be read
 * whatever options were chosen, so NewDataBase and IntegratedSecurity decide which of them apply.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Rallerel.Herkules.Dal.HerkulesSys.Installation
{
	/// <summary>
	/// Dialog zur Auswahl von Server, Datenbank und Anmeldung für die Systemdatenbank.
	/// </summary>
	public class ServerAuswahl : Form
	{
		private Label lblCaption = new Label();
		private TextBox txtServer = new TextBox();
		/// <summary>
		/// Both radio buttons sit directly on the form, so checking one unchecks the other. A new
		/// database is the default.
		/// </summary>
		private RadioButton rbNewDataBase = new RadioButton();
		private TextBox txtNewDataBase = new TextBox();
		private RadioButton rbUpdateDataBase = new RadioButton();
		private TextBox txtUpdateDataBase = new TextBox();
		private CheckBox chkIntegratedSecurity = new CheckBox();
		private TextBox txtUserName = new TextBox();
		private TextBox txtPassword = new TextBox();

		public ServerAuswahl()
		{
			Text = "Systemdatenbank";
			ClientSize = new Size(420, 290);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterScreen;
			lblCaption.SetBounds(10, 10, 400, 40);
			Add("Server:", txtServer, 60);
			rbNewDataBase.Text = "Neue Datenbank:";
			rbNewDataBase.Checked = true;
			rbNewDataBase.SetBounds(10, 90, 130, 20);
			txtNewDataBase.SetBounds(150, 90, 260, 20);
			rbUpdateDataBase.Text = "Datenbank aktualisieren:";
			rbUpdateDataBase.SetBounds(10, 120, 140, 20);
			txtUpdateDataBase.SetBounds(150, 120, 260, 20);
			chkIntegratedSecurity.Text = "Integrierte Sicherheit von Windows NT";
			chkIntegratedSecurity.Checked = true;
			chkIntegratedSecurity.SetBounds(10, 150, 300, 20);
			// Turning integrated security off enables the user name and password fields, and
			// turning it on disables them again.
			chkIntegratedSecurity.CheckedChanged += delegate { txtUserName.Enabled = txtPassword.Enabled = !chkIntegratedSecurity.Checked; };
			Add("Benutzer:", txtUserName, 180);
			Add("Passwort:", txtPassword, 210);
			txtPassword.PasswordChar = '*';
			// Checked was set to true before the handler was attached, so the handler never ran.
			// The fields are disabled here by hand to match.
			txtUserName.Enabled = txtPassword.Enabled = false;
			Button btnOk = new Button();
			btnOk.Text = "OK";
			btnOk.DialogResult = DialogResult.OK;
			btnOk.SetBounds(250, 250, 75, 25);
			Button btnCancel = new Button();
			btnCancel.Text = "Abbrechen";
			btnCancel.DialogResult = DialogResult.Cancel;
			btnCancel.SetBounds(335, 250, 75, 25);
			AcceptButton = btnOk;
			CancelButton = btnCancel;
			Controls.AddRange(new Control[] { lblCaption, rbNewDataBase, txtNewDataBase, rbUpdateDataBase, txtUpdateDataBase, chkIntegratedSecurity, btnOk, btnCancel });
		}

		/// <summary>
		/// Adds a label and a text box as one row at the given top. For example, the server row
		/// sits at 60 and the user and password rows at 180 and 210, 30 pixels apart.
		/// </summary>
		private void Add(string caption, TextBox box, int top)
		{
			Label label = new Label();
			label.Text = caption;
			label.SetBounds(10, top, 130, 20);
			box.SetBounds(150, top, 260, 20);
			Controls.Add(label);
			Controls.Add(box);
		}

		public string Caption { get { return lblCaption.Text; } set { lblCaption.Text = value; } }

		/// <summary>
		/// Ob eine vorhandene Datenbank zur Aktualisierung gewählt werden kann.
		/// </summary>
		public bool CanUpdateDatabase
		{
			get { return rbUpdateDataBase.Enabled; }
			// Disabling also greys out the name field. The radio button keeps its checked state.
			set { rbUpdateDataBase.Enabled = txtUpdateDataBase.Enabled = value; }
		}

		public string ServerName { get { return txtServer.Text; } set { txtServer.Text = value; } }
		public bool NewDataBase { get { return rbNewDataBase.Checked; } }
		public string NewDataBaseName { get { return txtNewDataBase.Text; } set { txtNewDataBase.Text = value; } }
		public string UpdateDatabaseName { get { return txtUpdateDataBase.Text; } }
		public bool IntegratedSecurity { get { return chkIntegratedSecurity.Checked; } }
		public string UserName { get { return txtUserName.Text; } }
		public string Password { get { return txtPassword.Text; } }
	}
}
