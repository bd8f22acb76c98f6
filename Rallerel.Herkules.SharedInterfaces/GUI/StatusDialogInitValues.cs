/*
 * Carries the start values for a status dialog: a caption, a status text, and either a marquee
 * progress bar or a bar with a position and a maximum.
 */
namespace Rallerel.Herkules.SharedInterfaces.GUI
{
	/// <summary>
	/// Repräsentiert die Initialisierungs-Werte des Status-Dialogs.
	/// </summary>
	public class StatusDialogInitValues
	{
		#region Standard-Konstruktor
		/// <summary>
		/// Instanziiert eine neue Instanz der <see cref="StatusDialogInitValues"/>-Klasse.
		/// </summary>
		public StatusDialogInitValues()
		{
			
		}
		#endregion

		#region c'tor
		/// <summary>
		/// Sets only the marquee flag, so ProgressBarVisible stays false and position and maximum
		/// stay 0.
		/// </summary>
		public StatusDialogInitValues(string caption, string statusText, bool marqueProgressbarVisible)
		{
			this.Caption = caption;
			this.StatusText = statusText;
			this.MarquedProgressBarVisible = marqueProgressbarVisible;
		}

		/// <summary>
		/// Leaves MarquedProgressBarVisible false and does not check position against the maximum,
		/// so 120 of 100 is stored as given.
		/// </summary>
		public StatusDialogInitValues(string caption, string statusText, bool progressBarVisible, int progressBarPosition, int progressBarMax)
		{
			this.Caption = caption;
			this.StatusText = statusText;

			this.ProgressBarPosition = progressBarPosition;
			this.ProgressBarVisible = progressBarVisible;
			this.ProgressBarMax = progressBarMax;
		}
		#endregion c'tor

		public string Caption;
		public string StatusText;
		public bool MarquedProgressBarVisible;
		public bool ProgressBarVisible;
		public int ProgressBarPosition;
		public int ProgressBarMax;
	}
}
