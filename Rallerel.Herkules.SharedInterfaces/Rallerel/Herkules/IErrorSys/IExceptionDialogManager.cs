using System;
using System.Windows.Forms;

namespace Rallerel.Herkules.IErrorSys 
{
	/// <summary>
	/// IExceptionDialogManager arbeitet im Hintergrund an der Verwaltung und Konfigurierung der UserErrorDlg Klasse.
	/// </summary>
	public interface IExceptionDialogManager
	{	
		/// <summary>
		/// Every overload returns the result of the user's button choice. Overloads taking an
		/// Exception attach it instead of the free-text details.
		/// </summary>
		System.Windows.Forms.DialogResult ShowDialog(Exception ex);


		/// <summary>
		/// Zeigt eine Meldung an die auf einem Fehler beruht.
		/// </summary>
		/// <param name="strUrsache">Fehler-Ursache</param>
		/// <param name="strUserAktion">Fehler-Auswirkung</param>
		/// <param name="strWirkung">Mögliche Aktion im Programm</param>
		System.Windows.Forms.DialogResult ShowDialog(string strUrsache, string strWirkung, string strUserAktion);

		/// <summary>
		/// Zeigt eine Meldung an die auf einem Fehler beruht.
		/// </summary>
		/// <param name="strUrsache">Fehler-Ursache</param>
		/// <param name="strUserAktion">Fehler-Auswirkung</param>
		/// <param name="strWirkung">Mögliche Aktion im Programm</param>
		/// <param name="strMoreDetails">Zusatz-Details die bei einem Klick auf den Knopf mehr TIpps angezeigt werden.</param>
		System.Windows.Forms.DialogResult ShowDialog(string strUrsache, string strWirkung, string strUserAktion, string strMoreDetails);

		/// <summary>
		/// Zeigt eine Meldung an die auf einem Fehler beruht.
		/// </summary>
		/// <param name="strUrsache">Fehler-Ursache</param>
		/// <param name="strUserAktion">Fehler-Auswirkung</param>
		/// <param name="strWirkung">Mögliche Aktion im Programm</param>
		/// <param name="objException">Hier muss ein System.Exception eingetragen werden</param>
		System.Windows.Forms.DialogResult ShowDialog(string strUrsache, string strWirkung, string strUserAktion, Exception objException);

		/// <summary>
		/// Zeigt eine Meldung an die auf einem Fehler beruht.
		/// </summary>
		/// <param name="strUrsache">Fehler-Ursache</param>
		/// <param name="strUserAktion">Fehler-Auswirkung</param>
		/// <param name="strWirkung">Mögliche Aktion im Programm</param>
		/// <param name="Buttons">Die anzuzeigenden Knöpfe</param>
		/// <param name="strMoreDetails">Zusatz-Details die bei einem Klick auf den Knopf mehr TIpps angezeigt werden.</param>
		System.Windows.Forms.DialogResult ShowDialog(string strUrsache, string strWirkung, string strUserAktion, string strMoreDetails, MessageBoxButtons Buttons);

		/// <summary>
		/// Zeigt eine Meldung an die auf einem Fehler beruht.
		/// </summary>
		/// <param name="strUrsache">Fehler-Ursache</param>
		/// <param name="strUserAktion">Fehler-Auswirkung</param>
		/// <param name="strWirkung">Mögliche Aktion im Programm</param>
		/// <param name="objException">Hier muss ein System.Exception eingetragen werden</param>
		/// <param name="Buttons">Die anzuzeigenden Knöpfe</param>
		System.Windows.Forms.DialogResult ShowDialog(string strUrsache, string strWirkung, string strUserAktion, Exception objException, MessageBoxButtons Buttons);

		/// <summary>
		/// Zeigt eine Meldung an die auf einem Fehler beruht.
		/// </summary>
		/// <param name="strUrsache">Fehler-Ursache</param>
		/// <param name="strUserAktion">Fehler-Auswirkung</param>
		/// <param name="strWirkung">Mögliche Aktion im Programm</param>
		/// <param name="strMoreDetails">Zusatz-Details die bei einem Klick auf den Knopf mehr TIpps angezeigt werden.</param>
		/// <param name="Buttons">Die anzuzeigenden Knöpfe</param>
		/// <param name="Icon">Das Symbol das angezeigrt werden soll</param>
		
		System.Windows.Forms.DialogResult ShowDialog(string strUrsache, string strWirkung, string strUserAktion, string strMoreDetails,MessageBoxButtons Buttons, MessageBoxIcon Icon);

		/// <summary>
		/// Zeigt eine Meldung an die auf einem Fehler beruht.
		/// </summary>
		/// <param name="strUrsache">Fehler-Ursache</param>
		/// <param name="strUserAktion">Fehler-Auswirkung</param>
		/// <param name="strWirkung">Mögliche Aktion im Programm</param>
		/// <param name="objException">Hier muss ein System.Exception eingetragen werden</param>
		/// <param name="Buttons">Die anzuzeigenden Knöpfe</param>
		/// <param name="Icon">Das Symbol das angezeigrt werden soll</param>
		System.Windows.Forms.DialogResult ShowDialog(string strUrsache, string strWirkung, string strUserAktion, Exception objException, MessageBoxButtons Buttons, MessageBoxIcon Icon);
		
				
		/// <summary>
		/// Zeigt eine Meldung an die auf einem Fehler beruht.
		/// </summary>
		/// <param name="strUrsache">Fehler-Ursache</param>
		/// <param name="strUserAktion">Fehler-Auswirkung</param>
		/// <param name="strWirkung">Mögliche Aktion im Programm</param>
		/// <param name="Buttons">Die anzuzeigenden Knöpfe</param>
		/// <param name="Icon">Das Symbol das angezeigrt werden soll</param>
		/// <param name="strMoreDetails">Zusatz-Details die bei einem Klick auf den Knopf mehr TIpps angezeigt werden.</param>
		/// <param name="DefaultButton">Der anzuzeigenden Standard-Knopf</param>
		System.Windows.Forms.DialogResult ShowDialog(string strUrsache, string strWirkung, string strUserAktion, string strMoreDetails, MessageBoxButtons Buttons, MessageBoxIcon Icon, UserErrorDefaultButton DefaultButton);

		/// <summary>
		/// Zeigt eine Meldung an die auf einem Fehler beruht.
		/// </summary>
		/// <param name="strUrsache">Fehler-Ursache</param>
		/// <param name="strUserAktion">Fehler-Auswirkung</param>
		/// <param name="strWirkung">Mögliche Aktion im Programm</param>
		/// <param name="Buttons">Die anzuzeigenden Knöpfe</param>
		/// <param name="Icon">Das Symbol das angezeigrt werden soll</param>
		/// <param name="DefaultButton">Der anzuzeigenden Standard-Knopf</param>
		/// <param name="objException">Hier muss ein System.Exception eingetragen werden</param>
		System.Windows.Forms.DialogResult ShowDialog(string strUrsache, string strWirkung, string strUserAktion, Exception objException, MessageBoxButtons Buttons, MessageBoxIcon Icon, UserErrorDefaultButton DefaultButton);

	

		/// <summary>
		/// The dialog class to instantiate. It is meant to implement IExceptionDialog.
		/// </summary>
		Type ExceptionDialogClassType
		{
			get;
			set;
		}
	}
}
