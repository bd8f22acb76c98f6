/*
 * Builds and shows an error dialog from a cause text, an effect text and a user-action text, plus
 * an optional detail text or exception. Every public ShowDialog overload fills in default values
 * and ends in ShowDialogInternal. That method substitutes placeholders in the four texts and
 * creates a new dialog of the type held in a static field shared by all managers. It then maps the
 * MessageBoxButtons value onto three button slots and returns the DialogResult from ShowException.
 * The exception overloads first turn the exception into detail text through the log file
 * generator.
 */
using System;
using System.Windows.Forms;
using System.Text;
using Rallerel.Herkules.IErrorSys;

using Rallerel.ErrorSys;


namespace Rallerel.ErrorSys
{
	public class RisExceptionDialogManager : IExceptionDialogManager
	{
		/// <summary>
		/// GetDefaultMore uses this as the lead text when no details are given. Its "(contact)"
		/// placeholder still gets replaced because ProcessStrings runs the substitution after the
		/// default text has been inserted.
		/// </summary>
		static string strDefaultMore  = "Es sind keine weiteren Informationen vorhanden. Bitte wenden Sie sich an: (contact).";
		/// <summary>
		/// Because this field is static, one dialog type is shared by every
		/// RisExceptionDialogManager instance. The type must implement IExceptionDialog and have a
		/// public parameterless constructor, since ShowDialogInternal creates it with
		/// Activator.CreateInstance and then casts it.
		/// </summary>
		static Type typeExceptionDialogClassType =  typeof(RisExceptionDialog);
		static public Type StaticExceptionDialogClassType
		{
			get
			{
				return typeExceptionDialogClassType;
			}

			set
			{
				// The interface is matched by name only. A null value throws
				// NullReferenceException on this line rather than the InvalidCastException below.
				if(value.GetInterface("IExceptionDialog")!=null)
				{
					typeExceptionDialogClassType = value;
				}
				else
				{
					throw new InvalidCastException("Der übergebene DatenTyp impementiert die Schnittstelle IExceptionDialog nicht");
				}
			}
		}

		#region IExceptionDialogManager Members
		/// <summary>
		/// This property forwards to the static property, so assigning through any one instance
		/// changes the dialog type for all instances.
		/// </summary>
		public Type ExceptionDialogClassType
		{
			get
			{
				return StaticExceptionDialogClassType;
			}

			set
			{
				StaticExceptionDialogClassType = value;
			}
		}

		public DialogResult ShowDialog(string strUrsache,
			string strWirkung,
			string strUserAktion)
		{
            // Passing "" as the details makes GetDefaultMore substitute the default text together
            // with the system information.
            return ShowDialogInternal(strUrsache, strWirkung, strUserAktion, "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, default(UserErrorDefaultButton));
		}

		public DialogResult ShowDialog(string strUrsache,
			string strWirkung,
			string strUserAktion,
			Exception objException)
		{
            // Uses the same defaults as the string-detail overloads: an OK button, the Exclamation
            // icon and the default UserErrorDefaultButton.
            return ShowDialog(strUrsache, strWirkung, strUserAktion, objException, MessageBoxButtons.OK);
		}

		public DialogResult ShowDialog(string strUrsache,
			string strWirkung,
			string strUserAktion,
			Exception objException,
			MessageBoxButtons Buttons)
		{

            return ShowDialog(strUrsache, strWirkung, strUserAktion, objException, Buttons, MessageBoxIcon.Exclamation);
		}

		public DialogResult ShowDialog(string strUrsache,
			string strWirkung,
			string strUserAktion,
			Exception objException,
			MessageBoxButtons Buttons,
			MessageBoxIcon Icon)
		{
			return this.ShowDialog(strUrsache, strWirkung, strUserAktion, objException, Buttons, Icon, default(UserErrorDefaultButton));
		}

		public DialogResult ShowDialog(string strUrsache,
			string strWirkung,
			string strUserAktion,
			Exception objException,
			MessageBoxButtons Buttons,
			MessageBoxIcon Icon, UserErrorDefaultButton DefaultButton)
		{
            // Every exception overload ends here, and the exception is converted to detail text
            // before any dialog is created.
            return ShowDialogInternal(strUrsache, strWirkung, strUserAktion, ExceptionToMore(objException), Buttons, Icon, DefaultButton);
		}

		public DialogResult ShowDialog(string strUrsache,
			string strWirkung,
			string strUserAktion,
			string strMoreDetails)
		{
            // Chains through the longer overloads with an OK button, the Exclamation icon and the
            // default UserErrorDefaultButton.
            return ShowDialog(strUrsache, strWirkung, strUserAktion, strMoreDetails, MessageBoxButtons.OK);
		}

		public DialogResult ShowDialog(string strUrsache,
			string strWirkung,
			string strUserAktion,
			string strMoreDetails,
			MessageBoxButtons Buttons)
		{

            return ShowDialog(strUrsache, strWirkung, strUserAktion, strMoreDetails, Buttons, MessageBoxIcon.Exclamation);
		}

		public DialogResult ShowDialog(string strUrsache,
			string strWirkung,
			string strUserAktion,
			string strMoreDetails,
			MessageBoxButtons Buttons,
			MessageBoxIcon Icon)
		{
			return this.ShowDialog(strUrsache, strWirkung, strUserAktion, strMoreDetails, Buttons, Icon, default(UserErrorDefaultButton));
		}

		public DialogResult ShowDialog(string strUrsache,
			string strWirkung,
			string strUserAktion,
			string strMoreDetails,
			MessageBoxButtons Buttons,
			MessageBoxIcon Icon,  UserErrorDefaultButton DefaultButton)
		{
			return ShowDialogInternal(strUrsache, strWirkung, strUserAktion, strMoreDetails, Buttons, Icon, DefaultButton);
		}
        
		/// <summary>
		/// ex must not be null, because ex.Message is read first. The cause, effect and action
		/// texts are fixed, the Error icon and an OK button are used, and the exception itself
		/// becomes the detail text.
		/// </summary>
		public DialogResult ShowDialog(Exception ex)
		{

			string strUrsache = "Folgender Fehler ist erkannt worden : " + ex.Message;
			string strUserAktion = "Bitte das Programm beenden" ;
			string strWirkung = "Das Programm kann nicht fortgesetzt werden";
          
			return ShowDialog(strUrsache,
				strWirkung,
				strUserAktion,
				ex,
				MessageBoxButtons.OK,
				MessageBoxIcon.Error);
		}

		#endregion
        
      
		/// <summary>
		/// A new dialog is created on each call, so nothing carries over between dialogs except the
		/// static dialog type.
		/// </summary>
		private DialogResult ShowDialogInternal(string strUrsache,
			string strWirkung,
			string strUserAktion,
			string strMoreDetails,
			MessageBoxButtons Buttons,
			MessageBoxIcon Icon,
			UserErrorDefaultButton DefaultButton)
		{


			// This must run before the texts are assigned to the dialog. It also turns null texts
			// into empty strings.
			ProcessStrings(ref strUrsache, ref strWirkung, ref strUserAktion, ref strMoreDetails );




			// A type without a public parameterless constructor fails here at run time.
			IExceptionDialog dlg = (IExceptionDialog) Activator.CreateInstance(StaticExceptionDialogClassType);
			// The caption starts from the dialog's own value, so placeholders in it are
			// substituted as well.
			dlg.Caption = ReplaceStringVals(dlg.Caption);

			dlg.ErrorText = strUrsache;
			dlg.ScopeText = strWirkung;
			dlg.ActionText = strUserAktion;
			dlg.MoreText = strMoreDetails;
          
          
			//Button Properties
			ButtonProperties Button1 = new ButtonProperties();
			// All three slots are always handed to the dialog. Each layout hides the slots it
			// doesn't use with Visible = false and marks its accept and cancel buttons through the
			// AcceptButton and CancelButton flags.
			ButtonProperties Button2 = new ButtonProperties();
			ButtonProperties Button3 = new ButtonProperties();

			//MessageBoxButtons.AbortRetryIgnore
			if(Buttons == MessageBoxButtons.AbortRetryIgnore)
			{
				// All three slots are visible. Retry is the accept button and Ignore is the cancel
				// button.
				Button1.Text = "&Abbruch";
				Button1.Result = DialogResult.Abort;

				Button2.Text = "&Wiederholen";
				Button2.Result = DialogResult.Retry;
				Button2.AcceptButton = true;

				Button3.Text = "&Ignorieren";
				Button3.Result = DialogResult.Ignore;
				Button3.CancelButton = true;
			}

			else if(Buttons == MessageBoxButtons.OK)
			{
				// The OK layout uses only slot 3, which is both the accept button and the one
				// returning OK.
				Button1.Visible = false;
				Button2.Visible = false;

				Button3.Text = "&OK";
				Button3.AcceptButton = true;
				Button3.Result = DialogResult.OK;
			}

			else if(Buttons == MessageBoxButtons.OKCancel)
			{
				// Two-button layouts use slots 2 and 3 and hide slot 1.
				Button3.Text = "&Abbruch";
				Button3.Result = DialogResult.Cancel;
				Button3.CancelButton = true;

				Button2.Text = "&OK";
				Button2.AcceptButton = true;
				Button2.Result = DialogResult.OK;

				Button1.Visible = false;
			}

			else if(Buttons == MessageBoxButtons.RetryCancel)
			{
				Button3.Text = "&Abbruch";
				Button3.Result = DialogResult.Cancel;
				Button3.CancelButton = true;

				Button2.Text = "&Wiederholen";
				Button2.AcceptButton = true;
				Button2.Result = DialogResult.Retry;

				Button1.Visible = false;
			}

			else if(Buttons == MessageBoxButtons.YesNo)
			{
				// This layout sets neither the AcceptButton flag nor the CancelButton flag.
				Button3.Text = "&Nein";
				Button3.Result = DialogResult.No;

				Button2.Text = "&Ja";
				Button2.Result = DialogResult.Yes;

				Button1.Visible = false;
			}

			else if(Buttons == MessageBoxButtons.YesNoCancel)
			{
				// All three slots are visible. Only the cancel flag is set, on slot 3.
				Button3.Text = "&Abbruch";
				Button3.Result = DialogResult.Cancel;
				Button3.CancelButton = true;

				Button2.Text = "&Nein";
				Button2.Result = DialogResult.No;

				Button1.Text = "&Ja";
				Button1.Result = DialogResult.Yes;


			}


			// A Buttons value that matches none of the branches above leaves the three
			// ButtonProperties as their constructor made them.
			dlg.Button1 = Button1;
			dlg.Button2 = Button2;
			dlg.Button3 = Button3;
          
			//Icons etc.
			dlg.IconIndex = Icon;
          
			// The caller gets the DialogResult directly from ShowException.
			return dlg.ShowException();
		}

		private static void ProcessStrings(ref string strUrsache, ref string strWirkung, ref string strUserAktion, ref string strMoreDetails )
		{

			strUrsache = ReplaceStringVals(strUrsache);
			strWirkung = ReplaceStringVals(strWirkung);
			strUserAktion = ReplaceStringVals(strUserAktion);
			// GetDefaultMore runs before the substitution, so the placeholders in the default text
			// are replaced too.
			strMoreDetails = ReplaceStringVals(GetDefaultMore(strMoreDetails));
		}

		private static string ReplaceStringVals(string strOutput)
		{
			// A null input becomes an empty string, so every text handed to the dialog is
			// non-null. For example, "(app) stopped" becomes "'X' stopped" when AppProduct is X,
			// and every occurrence is replaced.
			string strReturn = strOutput == null ? "" : strOutput;
			strReturn = strReturn.Replace("(app)", "'" + AppSettings.AppProduct + "'");
			// The contact text is read from this settings key on every call.
			strReturn = strReturn.Replace("(contact)",AppSettings.GetString("RisException/ContactInfo"));
			return strReturn;
		}

		private static string GetDefaultMore(string strMoreDetails)
		{
			// If strMoreDetail is empty insert SystemInfo
			if(strMoreDetails =="")
			{
				// Only an exactly empty string gets the default. A null value skips this branch
				// and later becomes empty in ReplaceStringVals.
				StringBuilder strbDefault = new StringBuilder();
				strbDefault.Append(strDefaultMore);
				strbDefault.Append(Environment.NewLine);
				strbDefault.Append(Environment.NewLine);
				strbDefault.Append("Basisinformationen " + Environment.NewLine);
				strbDefault.Append("-------------------" + Environment.NewLine);
				strbDefault.Append(RisExceptionHelper.SysInfoToString(true));
              
				return strbDefault.ToString();
			}
			else
				return strMoreDetails;
		}


		private static string ExceptionToMore(Exception objException)
		{
			StringBuilder strbMore = new StringBuilder();
			LogFile lf = new LogFile(); 
			// The exception is handed over through the static RisExceptionManager.GetException
			// before GenAll runs. The returned text therefore comes from LogFile's exception
			// output, not from objException directly, and the static value stays set after the
			// call.
			RisExceptionManager.GetException = objException;
			strbMore.Append(lf.GenAll(LogAttribute.Exception));

			return strbMore.ToString();
		}

	}


}
