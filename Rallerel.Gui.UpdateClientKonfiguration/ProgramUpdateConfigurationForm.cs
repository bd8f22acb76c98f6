/*
 * Edits the update settings of one program: its installation path, how often and at what time
 * updates are checked, the weekdays on which installation is allowed, and the update behaviour.
 * The caller fills the interval combo through AddTimeObject, sets ProgramId, SettingsId and the
 * other properties, and then shows the form. The properties read and write the designer controls
 * directly, so they always report what is on screen at that moment. OK and Accept run the same
 * path check and then raise OnSaveSettingsClicked with a snapshot of every property. OK also
 * closes the form, while Cancel closes it without raising the event.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;

using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

using Rallerel.Gui.IUpdateClientKonfiguration;
using Rallerel.Bl.UpdateClient;

using Rallerel.Helpers.OpenFolderBrowser;
using System.Windows.Forms.VisualStyles;

namespace Rallerel.Gui.UpdateClientKonfiguration
{
	/// <summary>
	/// Apart from the two ids, the cached time value, the cached behaviour code and the
	/// FullyAutomatic flag, all state lives in the designer controls, so InitializeComponent must
	/// have run before any interface member is used.
	/// </summary>
	public class ProgramUpdateConfigurationForm : Form, IProgramUpdateConfigurationForm
	{
		private PanelControl pnlButtons;
		private PanelControl pnlCaption;
		private Label lblCaptionImage;
		private PanelControl pnlSettings;
		private SimpleButton btnAccept;
		private SimpleButton btnCancel;
		private SimpleButton btnOk;
		private PanelControl pnlBtnCancel;
		private PanelControl pnlBtnAccept;
		private PanelControl pnlTimeSettings;
		private Label lblUm;
		private Label lblTime;
		private PanelControl pnlBtnOk;
		private PictureBox picCalendar;
		private Label lblCaptionText;
		private PanelControl pnlPlaceholder1;
		private Label lblPrefCaption;
		private PictureBox picPref;
		private PanelControl pnlPlaceholder3;
		private DevExpress.XtraEditors.TimeEdit timeSelector;
		/// <summary>
		/// Holds the last code computed by the UpdBehaviour getter (9, 5, 3 or 0). If the selected
		/// item's value matches none of the four strings, this cached code is returned unchanged.
		/// </summary>
		private int _UpdBehaviour = 0;
		private Label lblCaptionPath;
		private FolderBrowserDialog folderBrowserDialog;
		private PanelControl pnlInstallationstage;
		private PictureBox picInstall;
		private Label lblInstallInfo;
		private DevExpress.XtraScheduler.UI.WeekDaysCheckEdit chkWeekdays;
		private PanelControl panelControl1;
		private RadioGroup radioGroupSettings;
		private ButtonEdit btnInstallationPath;
		private ImageComboBoxEdit cmbDailyWeekly;
		private System.ComponentModel.IContainer components = null;
		
		#region DeklarationBool
		/// <summary>
		/// Set before the radio group is changed, so the getter reports the requested state even
		/// when the item already existed.
		/// </summary>
		private bool _FullyAutomaticUpdate = false;
		#endregion

		public ProgramUpdateConfigurationForm()
		{
			// Every accessor below dereferences a designer control, so nothing may touch them
			// before this call.
			this.InitializeComponent();
		}

		#region Interface Members
		/// <summary>
		/// Starts at -2, the "after update" case named in the SelectedTimeObjectValue summary, and
		/// is returned until the combo has a selection.
		/// </summary>
		private int _SelectedTimeObjectValue = -2;
		private Guid _SettingsId = Guid.Empty;
		/// <summary>
		/// Guid.Empty until the caller sets it. Both save paths pass it to
		/// UpdateClientManager.GetModuleByProgramId to find the module that judges the path.
		/// </summary>
		private Guid _ProgramId = Guid.Empty;

		/// <summary>
		/// Adds one entry to the check-interval combo; it always returns true. Duplicate values are
		/// not rejected, and the setter selects the first match.
		/// </summary>
		public bool AddTimeObject(string Name, int Value)
		{
			ImageComboBoxItem neuerEintrag = new ImageComboBoxItem();
			neuerEintrag.Description = Name;
			neuerEintrag.Value = Value;
			cmbDailyWeekly.Properties.Items.Add(neuerEintrag);

			return true;
		}

		public void ClearTimeObjectsList()
		{
			// _SelectedTimeObjectValue is not reset here, so after clearing, the getter still
			// returns the last value that was selected.
			cmbDailyWeekly.Properties.Items.Clear();
		}

		/// <summary>
		/// A cancelled dialog or an empty path leaves the current InstallationPath untouched.
		/// </summary>
		private void SelectProgramInstallationPath()
		{
			OpenFolderBrowser openFolderE = new OpenFolderBrowser();
			openFolderE.descriptionText = "Bitte wählen Sie das Programmverzeichnis aus:\n(Bitte keine Netzlaufwerke auswählen!";

			if (openFolderE.ShowDialog() == DialogResult.OK)
			{
				if (!string.IsNullOrEmpty(openFolderE.DirectoryPath))
				{
					try
					{
						// The property writes into the path editor, so the shown text and the
						// saved value are the same string.
						this.InstallationPath = openFolderE.DirectoryPath;

						Logger.Info("Einstellungsprogramm: Folgender Programmpfad wurde ausgewählt " + InstallationPath);
					}
					catch (Exception ex)
					{
						Logger.Error("Einstellungsprogramm: Ein Fehler bei der Auswahl des Programmpfads ist aufgetreten: " + ex.ToString());
					}
				}
			}
		}

		/// <summary>
		/// Validates the path, raises OnSaveSettingsClicked and then closes the form. The form
		/// closes only when the folder exists and the module for ProgramId accepts it. Otherwise a
		/// hint is shown and the form stays open. An exception from the module lookup or check is
		/// shown as a message and the form is not closed.
		/// </summary>
		private void SaveSettings()
		{
			// Directory.Exists returns false for null or empty text as well as for a missing
			// folder, so an empty path editor ends in the message below.
			if (System.IO.Directory.Exists(this.InstallationPath))
			{
				try
				{
					// Directory.Exists runs first, so the module check only sees folders that
					// exist on this machine.
					if (UpdateClientManager.GetModuleByProgramId(this.ProgramId).CheckProgramInstallationPath(this.InstallationPath) == true)
					{
						if (this.OnSaveSettingsClicked != null)
						{
							Logger.Info("Einstellungsprogramm: Speichern von Programmeinstellungen mit der SettingsId " + this.SettingsId.ToString() + " und dem Programmpfad: " + this.InstallationPath);

							//this event will be rised
							this.OnSaveSettingsClicked(this, new OnSaveSettingsClickedEventArgs(this.ProgramId,
																										this.SettingsId,
																										this.InstallationPath,
																										this.SelectedDayTime,
																										this.SelectedTimeObjectValue,
																										this.UpdBehaviour,
																										this.InstallationDays));
						}
						// Close runs even when nobody subscribes to OnSaveSettingsClicked, so in
						// that case the settings are dropped without notice.
						this.Close();
					}
					else
					{
						XtraMessageBox.Show("Bitte geben Sie den richtigen Installationspfad des Programms ein!", "Hinweis", MessageBoxButtons.OK, MessageBoxIcon.Information);
					}
				}
				catch (Exception ex)
				{
					// Only ex.Message is shown. Nothing is logged on this path, unlike the failure
					// branch of the path selection.
					XtraMessageBox.Show(ex.Message, "Hinweis", MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
			}
			else
			{
				XtraMessageBox.Show("Der angegebene Pfad kann nicht gelesen werden oder existiert nicht!\nMöglicherweise haben Sie das falsche Programmverzeichnis ausgewählt oder der angegebene\nBenutzer hat nicht genügend Rechte!", "Hinweis", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}

		/// <summary>
		/// Same checks and event as SaveSettings, but the form stays open. There is no catch here,
		/// so an exception from the check goes up to the click handler.
		/// </summary>
		private void AcceptSettings()
		{
			if (System.IO.Directory.Exists(this.InstallationPath))
			{
				if (UpdateClientManager.GetModuleByProgramId(this.ProgramId).CheckProgramInstallationPath(this.InstallationPath) == true)
				{
					// Unlike SaveSettings, nothing is logged before the event is raised.
					if (this.OnSaveSettingsClicked != null)
					{
						//this event will be rised
						this.OnSaveSettingsClicked(this, new OnSaveSettingsClickedEventArgs(this.ProgramId,
																									this.SettingsId,
																									this.InstallationPath,
																									this.SelectedDayTime,
																									this.SelectedTimeObjectValue,
																									this.UpdBehaviour,
																									this.InstallationDays));
					}
				}
				else
				{
					XtraMessageBox.Show("Bitte geben Sie den richtigen Installationspfad des Programms ein!", "Hinweis", MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
			}
			else
			{
				// Same condition as in SaveSettings, with a shorter text that leaves out the hints
				// about the directory and user rights.
				XtraMessageBox.Show("Der angegebene Pfad kann nicht gelesen werden oder existiert nicht!", "Hinweis", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}

		/// <summary>
		/// Reads the editor text directly, so a typed path counts as well as one chosen in the
		/// browser. It is not trimmed or checked here.
		/// </summary>
		public string InstallationPath
		{
			get
			{
				return this.btnInstallationPath.Text;
			}
			set
			{
				this.btnInstallationPath.Text = value;
			}
		}

		/// <summary>
		/// Adds or removes the fourth radio item. Setting true twice adds nothing new, because the
		/// item is looked up by value first.
		/// </summary>
		public bool FullyAutomaticUpdate
		{
			get
			{
				return _FullyAutomaticUpdate;
			}
			set
			{
				_FullyAutomaticUpdate = value;
								
				if (value)
				{
					if (radioGroupSettings.Properties.Items.GetItemByValue("FullyAutomatic") == null)
					{
						RadioGroupItem neuerEintrag = new RadioGroupItem("FullyAutomatic", "Voll automatisch herunterladen und installieren.");
						radioGroupSettings.Properties.Items.Add(neuerEintrag);
						// Index 3 exists only because the designer adds exactly three items before
						// this one.
						radioGroupSettings.SelectedIndex = 3;
					}
				}
				else
				{
					RadioGroupItem removeEintrag = radioGroupSettings.Properties.Items.GetItemByValue("FullyAutomatic");
					if (removeEintrag != null)
					{
						// If the removed item was selected, the UpdBehaviour getter afterwards
						// reads whatever index the radio group falls back to.
						radioGroupSettings.Properties.Items.Remove(removeEintrag);
					}
				}
			}
		}

		/// <summary>
		/// Bestimmt, welcher neustartzeitpunkt ausgewählt ist :  -1 manuell  -2 nach update  Else x = spezielle Zeit
		/// </summary>
		/// <value>Zeitpunkt</value>
		public int SelectedTimeObjectValue
		{
			// Caches the last selected value. With an empty list or no selection, it returns the
			// cached value, starting at -2. The cast needs item values to be int, as AddTimeObject
			// adds them.
			get
			{
				if (cmbDailyWeekly.Properties.Items.Count > 0)
				{
					if (cmbDailyWeekly.SelectedItem != null)
					{
						_SelectedTimeObjectValue = (int)((ComboBoxItem)cmbDailyWeekly.SelectedItem).Value;
					}
				}

				return _SelectedTimeObjectValue;
			}
			set
			{
				// A value that matches no item leaves the current selection as it is. Items must
				// be added through AddTimeObject before this is set.
				if (cmbDailyWeekly.Properties.Items.Count > 0)
				{
					for (int i = 0; i < cmbDailyWeekly.Properties.Items.Count; i++)
					{
						if ((int)((ComboBoxItem)cmbDailyWeekly.Properties.Items[i]).Value == value)
						{
							cmbDailyWeekly.SelectedItem = cmbDailyWeekly.Properties.Items[i];
							break;
						}
					}
				}
			}
		}

		/// <summary>
		/// Stellt die Zeit ein, an dem die Updates eingespielt werden sollen
		/// </summary>
		/// <value>uhrzeit</value>
		public DateTime SelectedDayTime
		{
			get
			{
				return this.timeSelector.Time;
			}
			set
			{
				this.timeSelector.Time = value;
			}
		}

		/// <summary>
		/// Einstellungen UpdateBehaviour
		/// </summary>
		public int UpdBehaviour
		{
			get
			{
				// Needs a selected radio item, because SelectedIndex is used as an index into
				// Items. FullyAutomatic is tested in its own if. For that item the else-if chain
				// below matches nothing, so 9 survives. Example: selecting NotifyUser, the second
				// designer item, makes the chain yield 3.
				if (this.radioGroupSettings.Properties.Items[this.radioGroupSettings.SelectedIndex].Value.ToString() == "FullyAutomatic")
				{
					_UpdBehaviour = 9;
				}
				// Automatisch laden
				if (this.radioGroupSettings.Properties.Items[this.radioGroupSettings.SelectedIndex].Value.ToString() == "DownloadOnly")
				{
					_UpdBehaviour = 5;
				}
				else if (this.radioGroupSettings.Properties.Items[this.radioGroupSettings.SelectedIndex].Value.ToString() == "NotifyUser")
				{   //nur benachrichtigen
					_UpdBehaviour = 3;
				}
				else if (this.radioGroupSettings.Properties.Items[this.radioGroupSettings.SelectedIndex].Value.ToString() == "UpdateDeActivated")
				{	//Updatecheck deaktivieren
					_UpdBehaviour = 0;
				}

				return _UpdBehaviour;
			}
			set
			{
				// The indexes follow the designer order DownloadOnly, NotifyUser,
				// UpdateDeActivated, so setter and getter round-trip. Example: setting 3 selects
				// index 1, whose value "NotifyUser" reads back as 3.
				if (value == 0)
				{
					this.radioGroupSettings.SelectedIndex = 2;
				}
				else if (value == 9)
				{
					// The FullyAutomatic item must be added before index 3 can be selected. Any
					// value other than 0, 3, 5 or 9 leaves the selection unchanged.
					this.FullyAutomaticUpdate = true;
					this.radioGroupSettings.SelectedIndex = 3;
				}
				else if (value == 3)
				{
					this.radioGroupSettings.SelectedIndex = 1;
				}
				else if (value == 5)
				{
					this.radioGroupSettings.SelectedIndex = 0;
				}
			}
		}

		/// <summary>
		/// Not interpreted by the form. It is copied unchanged into the event args and into the log
		/// line of SaveSettings.
		/// </summary>
		public Guid SettingsId
		{
			get
			{
				return _SettingsId;
			}
			set
			{
				_SettingsId = value;
			}
		}

		public Guid ProgramId
		{
			get
			{
				return _ProgramId;
			}
			set
			{
				_ProgramId = value;
			}
		}

		public int InstallationDays
		{
			get
			{
				// Converts the DevExpress weekday flags to UCWochentage and passes them on as an
				// int. The setter expects the same int encoding.
				UCWochentage selectedDays = UCWochentageConverter.FromDevExpressWeekdays(this.chkWeekdays.WeekDays);
				return (int)selectedDays;
			}
			set
			{
				// The int is cast straight to UCWochentage, so callers must pass the encoding the
				// getter produces.
				this.chkWeekdays.WeekDays = UCWochentageConverter.ToDevExpressWeekDays((UCWochentage)value);
			}
		}

		#region Events
		/// <summary>
		/// Handlers run synchronously inside SaveSettings before Close, so a handler still sees the
		/// form open and its controls populated.
		/// </summary>
		public event OnSaveSettingsClicked OnSaveSettingsClicked;
		#endregion
		#endregion

		#region Events
		/// <summary>
		/// Bound to EditValueChanged, so it also runs when the SelectedTimeObjectValue setter
		/// changes the selection from code, not only on user input.
		/// </summary>
		private void cmbDailyWeekly_EditValueChanged(object sender, EventArgs e)
		{
			// -2 means "after update" (see the summary above), so no time of day applies and the
			// time editor is disabled.
			if (this.SelectedTimeObjectValue == -2)
			{
				this.timeSelector.Enabled = false;
			}
			else
			{
				this.timeSelector.Enabled = true;
			}
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			// Also reached by the Escape key, because btnCancel is the form's CancelButton. No
			// event is raised, so edits since the last Accept are dropped.
			this.Close();
		}

		private void btnAccept_Click(object sender, System.EventArgs e)
		{
			// The Enter key lands here, because AcceptButton is btnAccept and not btnOk. Pressing
			// Enter therefore saves without closing the form.
			this.AcceptSettings();
		}

		private void btnOk_Click(object sender, System.EventArgs e)
		{
			// btnOk has DialogResult.None, so the form closes only when SaveSettings calls Close
			// after a successful check.
			this.SaveSettings();
		}

		private void btnInstallationPath_ButtonClick(object sender, ButtonPressedEventArgs e)
		{
			this.SelectProgramInstallationPath();
		}
		
		/// <summary>
		/// This and the following empty handlers are still subscribed in InitializeComponent.
		/// Removing one means removing its subscription there, or the form no longer compiles.
		/// </summary>
		private void pnlTimeSettings_Paint(object sender, PaintEventArgs e)
		{

		}

		private void radioGroupSettings_SelectedIndexChanged(object sender, EventArgs e)
		{

		}

		private void lblPrefCaption_Click(object sender, EventArgs e)
		{

		}

		private void picPref_Click(object sender, EventArgs e)
		{

		}

		private void label2_Click(object sender, EventArgs e)
		{

		}

		private void ProgramUpdateConfigurationForm_Load(object sender, EventArgs e)
		{

		}

		private void pnlSettings_Paint(object sender, PaintEventArgs e)
		{

		}
		#endregion

		#region Windows.Forms
		#region Windows Form Designer generated code

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			// Runs whether disposing is true or false. The base Form disposal takes care of the
			// child controls added in InitializeComponent.
			base.Dispose(disposing);
		}
		#region Dispose
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProgramUpdateConfigurationForm));
			this.pnlButtons = new DevExpress.XtraEditors.PanelControl();
			this.pnlBtnOk = new DevExpress.XtraEditors.PanelControl();
			this.btnOk = new DevExpress.XtraEditors.SimpleButton();
			this.pnlBtnCancel = new DevExpress.XtraEditors.PanelControl();
			this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
			this.pnlBtnAccept = new DevExpress.XtraEditors.PanelControl();
			this.btnAccept = new DevExpress.XtraEditors.SimpleButton();
			this.pnlCaption = new DevExpress.XtraEditors.PanelControl();
			this.lblCaptionText = new System.Windows.Forms.Label();
			this.lblCaptionImage = new System.Windows.Forms.Label();
			this.pnlSettings = new DevExpress.XtraEditors.PanelControl();
			this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
			this.radioGroupSettings = new DevExpress.XtraEditors.RadioGroup();
			this.lblPrefCaption = new System.Windows.Forms.Label();
			this.pnlPlaceholder3 = new DevExpress.XtraEditors.PanelControl();
			this.picPref = new System.Windows.Forms.PictureBox();
			this.pnlInstallationstage = new DevExpress.XtraEditors.PanelControl();
			this.chkWeekdays = new DevExpress.XtraScheduler.UI.WeekDaysCheckEdit();
			this.picInstall = new System.Windows.Forms.PictureBox();
			this.lblInstallInfo = new System.Windows.Forms.Label();
			this.pnlPlaceholder1 = new DevExpress.XtraEditors.PanelControl();
			this.btnInstallationPath = new DevExpress.XtraEditors.ButtonEdit();
			this.lblCaptionPath = new System.Windows.Forms.Label();
			this.pnlTimeSettings = new DevExpress.XtraEditors.PanelControl();
			this.cmbDailyWeekly = new DevExpress.XtraEditors.ImageComboBoxEdit();
			this.timeSelector = new DevExpress.XtraEditors.TimeEdit();
			this.picCalendar = new System.Windows.Forms.PictureBox();
			this.lblUm = new System.Windows.Forms.Label();
			this.lblTime = new System.Windows.Forms.Label();
			this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
			((System.ComponentModel.ISupportInitialize)(this.pnlButtons)).BeginInit();
			this.pnlButtons.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pnlBtnOk)).BeginInit();
			this.pnlBtnOk.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pnlBtnCancel)).BeginInit();
			this.pnlBtnCancel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pnlBtnAccept)).BeginInit();
			this.pnlBtnAccept.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pnlCaption)).BeginInit();
			this.pnlCaption.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pnlSettings)).BeginInit();
			this.pnlSettings.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
			this.panelControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.radioGroupSettings.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pnlPlaceholder3)).BeginInit();
			this.pnlPlaceholder3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.picPref)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pnlInstallationstage)).BeginInit();
			this.pnlInstallationstage.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.chkWeekdays)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.picInstall)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pnlPlaceholder1)).BeginInit();
			this.pnlPlaceholder1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.btnInstallationPath.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pnlTimeSettings)).BeginInit();
			this.pnlTimeSettings.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.cmbDailyWeekly.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.timeSelector.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.picCalendar)).BeginInit();
			this.SuspendLayout();
			// 
			// pnlButtons
			// 
			this.pnlButtons.Controls.Add(this.pnlBtnOk);
			this.pnlButtons.Controls.Add(this.pnlBtnCancel);
			this.pnlButtons.Controls.Add(this.pnlBtnAccept);
			this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlButtons.Location = new System.Drawing.Point(0, 544);
			this.pnlButtons.Name = "pnlButtons";
			this.pnlButtons.Size = new System.Drawing.Size(475, 42);
			this.pnlButtons.TabIndex = 0;
			// 
			// pnlBtnOk
			// 
			this.pnlBtnOk.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.pnlBtnOk.Controls.Add(this.btnOk);
			this.pnlBtnOk.Dock = DockStyle.Right;
			this.pnlBtnOk.Location = new System.Drawing.Point(199, 2);
			this.pnlBtnOk.Name = "pnlBtnOk";
			this.pnlBtnOk.Size = new System.Drawing.Size(93, 38);
			this.pnlBtnOk.TabIndex = 5;
			// 
			// btnOk
			// 
			this.btnOk.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnOk.Location = new System.Drawing.Point(9, 5);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new System.Drawing.Size(79, 25);
			this.btnOk.TabIndex = 0;
			this.btnOk.Text = "OK";
			this.btnOk.ToolTip = "Die aktuellen Einstellungen werden übernommen, das Formular wird geschlossen.";
			this.btnOk.ToolTipIconType = DevExpress.Utils.ToolTipIconType.Information;
			this.btnOk.ToolTipTitle = "Okay";
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
			// 
			// pnlBtnCancel
			// 
			this.pnlBtnCancel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.pnlBtnCancel.Controls.Add(this.btnCancel);
			this.pnlBtnCancel.Dock = DockStyle.Right;
			this.pnlBtnCancel.Location = new System.Drawing.Point(292, 2);
			this.pnlBtnCancel.Name = "pnlBtnCancel";
			this.pnlBtnCancel.Size = new System.Drawing.Size(89, 38);
			this.pnlBtnCancel.TabIndex = 4;
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(5, 5);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(79, 25);
			this.btnCancel.TabIndex = 0;
			this.btnCancel.Text = "Abbrechen";
			this.btnCancel.ToolTip = "Die vorgenommenen Änderungen seit dem letzten Speichern werden verworfen und das " +
				  "Formular wird geschlossen.";
			this.btnCancel.ToolTipIconType = ToolTipIconType.Information;
			this.btnCancel.ToolTipTitle = "Abbrechen";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// pnlBtnAccept
			// 
			this.pnlBtnAccept.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.pnlBtnAccept.Controls.Add(this.btnAccept);
			this.pnlBtnAccept.Dock = DockStyle.Right;
			this.pnlBtnAccept.Location = new System.Drawing.Point(381, 2);
			this.pnlBtnAccept.Name = "pnlBtnAccept";
			this.pnlBtnAccept.Size = new System.Drawing.Size(92, 38);
			this.pnlBtnAccept.TabIndex = 3;
			// 
			// btnAccept
			// 
			this.btnAccept.Location = new System.Drawing.Point(5, 5);
			this.btnAccept.Name = "btnAccept";
			this.btnAccept.Size = new System.Drawing.Size(79, 25);
			this.btnAccept.TabIndex = 0;
			this.btnAccept.Text = "Übernehmen";
			this.btnAccept.ToolTip = "Die aktuellen Einstellungen werden übernommen, das Formular bleibt geöffnet.";
			this.btnAccept.ToolTipIconType = ToolTipIconType.Information;
			this.btnAccept.ToolTipTitle = "Übernehmen";
			this.btnAccept.Click += new System.EventHandler(this.btnAccept_Click);
			// 
			// pnlCaption
			// 
			this.pnlCaption.Appearance.BackColor = System.Drawing.Color.White;
			this.pnlCaption.Appearance.Options.UseBackColor = true;
			this.pnlCaption.Controls.Add(this.lblCaptionText);
			this.pnlCaption.Controls.Add(this.lblCaptionImage);
			this.pnlCaption.Dock = DockStyle.Top;
			this.pnlCaption.Location = new System.Drawing.Point(0, 0);
			this.pnlCaption.Name = "pnlCaption";
			this.pnlCaption.Size = new System.Drawing.Size(475, 76);
			this.pnlCaption.TabIndex = 1;
			// 
			// lblCaptionText
			// 
			this.lblCaptionText.Dock = DockStyle.Fill;
			this.lblCaptionText.Location = new System.Drawing.Point(56, 2);
			this.lblCaptionText.Name = "lblCaptionText";
			this.lblCaptionText.Size = new System.Drawing.Size(417, 72);
			this.lblCaptionText.TabIndex = 1;
			this.lblCaptionText.Text = resources.GetString("lblCaptionText.Text");
			// 
			// lblCaptionImage
			// 
			this.lblCaptionImage.Dock = DockStyle.Left;
			this.lblCaptionImage.Image = ((System.Drawing.Image)(resources.GetObject("lblCaptionImage.Image")));
			this.lblCaptionImage.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
			this.lblCaptionImage.Location = new System.Drawing.Point(2, 2);
			this.lblCaptionImage.Name = "lblCaptionImage";
			this.lblCaptionImage.Size = new System.Drawing.Size(54, 72);
			this.lblCaptionImage.TabIndex = 0;
			this.lblCaptionImage.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// pnlSettings
			// 
			this.pnlSettings.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.pnlSettings.Controls.Add(this.panelControl1);
			this.pnlSettings.Controls.Add(this.pnlInstallationstage);
			this.pnlSettings.Controls.Add(this.pnlPlaceholder1);
			this.pnlSettings.Controls.Add(this.pnlTimeSettings);
			this.pnlSettings.Dock = DockStyle.Fill;
			this.pnlSettings.Location = new System.Drawing.Point(0, 76);
			this.pnlSettings.Name = "pnlSettings";
			this.pnlSettings.Size = new System.Drawing.Size(475, 468);
			this.pnlSettings.TabIndex = 2;
			this.pnlSettings.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlSettings_Paint);
			// 
			// panelControl1
			// 
			this.panelControl1.Controls.Add(this.radioGroupSettings);
			this.panelControl1.Controls.Add(this.lblPrefCaption);
			this.panelControl1.Controls.Add(this.pnlPlaceholder3);
			this.panelControl1.Dock = DockStyle.Fill;
			this.panelControl1.Location = new System.Drawing.Point(0, 192);
			this.panelControl1.Name = "panelControl1";
			this.panelControl1.Size = new System.Drawing.Size(475, 210);
			this.panelControl1.TabIndex = 15;
			// 
			// radioGroupSettings
			// 
			this.radioGroupSettings.BackgroundImageLayout = ImageLayout.None;
			this.radioGroupSettings.Dock = DockStyle.Fill;
			this.radioGroupSettings.EditValue = "DownloadOnly";
			this.radioGroupSettings.Location = new System.Drawing.Point(65, 54);
			this.radioGroupSettings.Name = "radioGroupSettings";
			this.radioGroupSettings.Padding = new Padding(20, 0, 0, 0);
			this.radioGroupSettings.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(247, 245, 241);
			this.radioGroupSettings.Properties.Appearance.Options.UseBackColor = true;
			this.radioGroupSettings.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.radioGroupSettings.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem("DownloadOnly", "Onlineupdate herunterladen, aber Installationszeitpunkt manuell festlegen."),
            new DevExpress.XtraEditors.Controls.RadioGroupItem("NotifyUser", "Benachrichtigen, aber nicht automatisch herunterladen oder installieren."),
            new DevExpress.XtraEditors.Controls.RadioGroupItem("UpdateDeActivated", "Onlineupdate deaktivieren.")});
			this.radioGroupSettings.Size = new System.Drawing.Size(408, 154);
			this.radioGroupSettings.TabIndex = 15;
			this.radioGroupSettings.ToolTip = resources.GetString("radioGroupSettings.ToolTip");
			this.radioGroupSettings.ToolTipIconType = ToolTipIconType.Information;
			this.radioGroupSettings.ToolTipTitle = "Einstellungsmöglichkeiten";
			// 
			// lblPrefCaption
			// 
			this.lblPrefCaption.Dock = DockStyle.Top;
			this.lblPrefCaption.Location = new System.Drawing.Point(65, 2);
			this.lblPrefCaption.Name = "lblPrefCaption";
			this.lblPrefCaption.Size = new System.Drawing.Size(408, 52);
			this.lblPrefCaption.TabIndex = 12;
			this.lblPrefCaption.Text = "Legen Sie Ihre bevorzugte Einstellung fest: (Es wird nicht empfohlen Onlineupdates" +
				" zu deaktivieren)";
			this.lblPrefCaption.Click += new System.EventHandler(this.lblPrefCaption_Click);
			// 
			// pnlPlaceholder3
			// 
			this.pnlPlaceholder3.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.pnlPlaceholder3.Controls.Add(this.picPref);
			this.pnlPlaceholder3.Dock = DockStyle.Left;
			this.pnlPlaceholder3.Location = new System.Drawing.Point(2, 2);
			this.pnlPlaceholder3.Name = "pnlPlaceholder3";
			this.pnlPlaceholder3.Size = new System.Drawing.Size(63, 206);
			this.pnlPlaceholder3.TabIndex = 14;
			// 
			// picPref
			// 
			this.picPref.Image = ((System.Drawing.Image)(resources.GetObject("picPref.Image")));
			this.picPref.Location = new System.Drawing.Point(3, 4);
			this.picPref.Name = "picPref";
			this.picPref.Size = new System.Drawing.Size(48, 48);
			this.picPref.TabIndex = 13;
			this.picPref.TabStop = false;
			this.picPref.Click += new System.EventHandler(this.picPref_Click);
			// 
			// pnlInstallationstage
			// 
			this.pnlInstallationstage.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
			this.pnlInstallationstage.Controls.Add(this.chkWeekdays);
			this.pnlInstallationstage.Controls.Add(this.picInstall);
			this.pnlInstallationstage.Controls.Add(this.lblInstallInfo);
			this.pnlInstallationstage.Dock = DockStyle.Top;
			this.pnlInstallationstage.Location = new System.Drawing.Point(0, 85);
			this.pnlInstallationstage.Name = "pnlInstallationstage";
			this.pnlInstallationstage.Size = new System.Drawing.Size(475, 107);
			this.pnlInstallationstage.TabIndex = 11;
			// 
			// chkWeekdays
			// 
			this.chkWeekdays.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.chkWeekdays.Appearance.Options.UseBackColor = true;
			this.chkWeekdays.Location = new System.Drawing.Point(69, 49);
			this.chkWeekdays.Name = "chkWeekdays";
			this.chkWeekdays.Size = new System.Drawing.Size(406, 55);
			this.chkWeekdays.TabIndex = 11;
			// 
			// picInstall
			// 
			this.picInstall.Image = ((System.Drawing.Image)(resources.GetObject("picInstall.Image")));
			this.picInstall.Location = new System.Drawing.Point(5, 14);
			this.picInstall.Name = "picInstall";
			this.picInstall.Size = new System.Drawing.Size(48, 48);
			this.picInstall.TabIndex = 10;
			this.picInstall.TabStop = false;
			// 
			// lblInstallInfo
			// 
			this.lblInstallInfo.Location = new System.Drawing.Point(66, 14);
			this.lblInstallInfo.Name = "lblInstallInfo";
			this.lblInstallInfo.Size = new System.Drawing.Size(399, 31);
			this.lblInstallInfo.TabIndex = 8;
			this.lblInstallInfo.Text = "Legen Sie die Tage fest, an denen Installationen durchgeführt werden dürfen. Admi" +
				"nistratoren haben jederzeit die Möglichkeit Installationen zu starten.";
			this.lblInstallInfo.Click += new System.EventHandler(this.label2_Click);
			// 
			// pnlPlaceholder1
			// 
			this.pnlPlaceholder1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.pnlPlaceholder1.Controls.Add(this.btnInstallationPath);
			this.pnlPlaceholder1.Controls.Add(this.lblCaptionPath);
			this.pnlPlaceholder1.Dock = DockStyle.Bottom;
			this.pnlPlaceholder1.Location = new System.Drawing.Point(0, 402);
			this.pnlPlaceholder1.Name = "pnlPlaceholder1";
			this.pnlPlaceholder1.Size = new System.Drawing.Size(475, 66);
			this.pnlPlaceholder1.TabIndex = 3;
			// 
			// btnInstallationPath
			// 
			this.btnInstallationPath.Location = new System.Drawing.Point(69, 28);
			this.btnInstallationPath.Name = "btnInstallationPath";
			this.btnInstallationPath.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
			this.btnInstallationPath.Properties.ButtonClick += new ButtonPressedEventHandler(btnInstallationPath_ButtonClick);
			this.btnInstallationPath.Size = new System.Drawing.Size(340, 20);
			this.btnInstallationPath.TabIndex = 2;
			this.btnInstallationPath.ToolTip = "Wählen Sie den Installationspfad des zugehörigen Programms aus. Es muss ein UNC-P" +
				"fad sein, damit Aktualisierungen im Netzwerk möglich sind.";
			this.btnInstallationPath.ToolTipIconType = ToolTipIconType.Information;
			this.btnInstallationPath.ToolTipTitle = "Installationspfad";
			// 
			// lblCaptionPath
			// 
			this.lblCaptionPath.AutoSize = true;
			this.lblCaptionPath.Location = new System.Drawing.Point(67, 12);
			this.lblCaptionPath.Name = "lblCaptionPath";
			this.lblCaptionPath.Size = new System.Drawing.Size(274, 13);
			this.lblCaptionPath.TabIndex = 1;
			this.lblCaptionPath.Text = "Bitte tragen Sie den Installationspfad des Programms ein:";
			// 
			// pnlTimeSettings
			// 
			this.pnlTimeSettings.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.pnlTimeSettings.Controls.Add(this.cmbDailyWeekly);
			this.pnlTimeSettings.Controls.Add(this.timeSelector);
			this.pnlTimeSettings.Controls.Add(this.picCalendar);
			this.pnlTimeSettings.Controls.Add(this.lblUm);
			this.pnlTimeSettings.Controls.Add(this.lblTime);
			this.pnlTimeSettings.Dock = DockStyle.Top;
			this.pnlTimeSettings.Location = new System.Drawing.Point(0, 0);
			this.pnlTimeSettings.Name = "pnlTimeSettings";
			this.pnlTimeSettings.Size = new System.Drawing.Size(475, 85);
			this.pnlTimeSettings.TabIndex = 2;
			this.pnlTimeSettings.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlTimeSettings_Paint);
			// 
			// cmbDailyWeekly
			// 
			this.cmbDailyWeekly.Location = new System.Drawing.Point(70, 48);
			this.cmbDailyWeekly.Name = "cmbDailyWeekly";
			this.cmbDailyWeekly.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.cmbDailyWeekly.Size = new System.Drawing.Size(137, 20);
			this.cmbDailyWeekly.TabIndex = 11;
			this.cmbDailyWeekly.ToolTip = "Legen Sie fest ob täglich oder wöchentlich nach Softwareaktualisierungen gesucht" +
				" werden soll.";
			this.cmbDailyWeekly.ToolTipIconType = ToolTipIconType.Information;
			this.cmbDailyWeekly.ToolTipTitle = "Zeitpunkt auswählen";
			this.cmbDailyWeekly.EditValueChanged += new System.EventHandler(this.cmbDailyWeekly_EditValueChanged);
			// 
			// timeSelector
			// 
			this.timeSelector.EditValue = new System.DateTime(2006, 8, 4, 0, 0, 0, 0);
			this.timeSelector.Location = new System.Drawing.Point(240, 48);
			this.timeSelector.Name = "timeSelector";
			this.timeSelector.Size = new System.Drawing.Size(141, 20);
			this.timeSelector.TabIndex = 2;
			this.timeSelector.ToolTip = "Legen Sie die Uhrzeit fest, zu der nach Softwareaktualisierungen gesucht werden s" +
				"oll.";
			this.timeSelector.ToolTipIconType = ToolTipIconType.Information;
			this.timeSelector.ToolTipTitle = "Uhrzeit festlegen";
			// 
			// picCalendar
			// 
			this.picCalendar.Image = ((System.Drawing.Image)(resources.GetObject("picCalendar.Image")));
			this.picCalendar.Location = new System.Drawing.Point(5, 14);
			this.picCalendar.Name = "picCalendar";
			this.picCalendar.Size = new System.Drawing.Size(48, 48);
			this.picCalendar.TabIndex = 10;
			this.picCalendar.TabStop = false;
			// 
			// lblUm
			// 
			this.lblUm.AutoSize = true;
			this.lblUm.Location = new System.Drawing.Point(213, 51);
			this.lblUm.Name = "lblUm";
			this.lblUm.Size = new System.Drawing.Size(21, 13);
			this.lblUm.TabIndex = 9;
			this.lblUm.Text = "um";
			// 
			// lblTime
			// 
			this.lblTime.Location = new System.Drawing.Point(66, 14);
			this.lblTime.Name = "lblTime";
			this.lblTime.Size = new System.Drawing.Size(399, 31);
			this.lblTime.TabIndex = 8;
			this.lblTime.Text = "Legen Sie einen Zeitpunkt fest an dem online nach Onlineupdates gesucht werden sol" +
				"l, dies kann täglich, wöchentlich oder nie geschehen:";
			// 
			// ProgramUpdateConfigurationForm
			// 
			this.AcceptButton = this.btnAccept;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(475, 586);
			this.Controls.Add(this.pnlSettings);
			this.Controls.Add(this.pnlCaption);
			this.Controls.Add(this.pnlButtons);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ProgramUpdateConfigurationForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Updateeinstellungen konfigurieren";
			this.TopMost = true;
			this.Load += new System.EventHandler(this.ProgramUpdateConfigurationForm_Load);
			((System.ComponentModel.ISupportInitialize)(this.pnlButtons)).EndInit();
			this.pnlButtons.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pnlBtnOk)).EndInit();
			this.pnlBtnOk.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pnlBtnCancel)).EndInit();
			this.pnlBtnCancel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pnlBtnAccept)).EndInit();
			this.pnlBtnAccept.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pnlCaption)).EndInit();
			this.pnlCaption.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pnlSettings)).EndInit();
			this.pnlSettings.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
			this.panelControl1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.radioGroupSettings.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pnlPlaceholder3)).EndInit();
			this.pnlPlaceholder3.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.picPref)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pnlInstallationstage)).EndInit();
			this.pnlInstallationstage.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.chkWeekdays)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.picInstall)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pnlPlaceholder1)).EndInit();
			this.pnlPlaceholder1.ResumeLayout(false);
			this.pnlPlaceholder1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.btnInstallationPath.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pnlTimeSettings)).EndInit();
			this.pnlTimeSettings.ResumeLayout(false);
			this.pnlTimeSettings.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.cmbDailyWeekly.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.timeSelector.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.picCalendar)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
		#endregion
		#endregion
	}
}
