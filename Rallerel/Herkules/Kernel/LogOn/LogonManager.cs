/*
 * Shows a login dialog built by the kernel's form manager and checks the entered user name and
 * password against the "HerkulesSystem" data layer. It can also show a list of terminals read from
 * that layer. On success it sets the application environment's active terminal and user, adds the
 * user to the logged-on list and raises AfterUserLoggedOn. LogOff removes a user from that list
 * and raises AfterUserLoggedOff. SupportsTerminals has to be set before LogOn, because LogOn reads
 * it to decide whether the terminal list is filled and whether a choice is required.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using Rallerel.Herkules.Dal.IHerkulesSys;
using Rallerel.Herkules.Dal.IHerkulesSys.DataSets;
using Rallerel.Herkules.SharedInterfaces.GUI;
using Rallerel.Herkules.SharedInterfaces.Kernel;
using Rallerel.Herkules.SharedInterfaces.Misc;
using Rallerel.Herkules.SharedInterfaces.Logon;

using System.Runtime.CompilerServices;

namespace Rallerel.Herkules.Kernel.LogOn
{
	/// <summary>
	/// Zusammenfassung für LogonManager.
	/// </summary>
	public class LogonManager : ILogonManager
	{
		/// <summary>
		/// False by default, so LogOn asks only for user name and password unless a caller sets
		/// SupportsTerminals to true.
		/// </summary>
		bool _supportTerminals = false;
				
		public LogonManager()
		{

		}

		#region ILogonManager Member

		public bool SupportsTerminals
		{
			get
			{
				return _supportTerminals;
			}
			set
			{
				_supportTerminals = value;
			}
		}

		/// <summary>
		/// Returns true only after a matching user is found. Returns false when the data layer,
		/// dialog or form cannot be created, or when the dialog closes with anything but OK.
		/// defaultTerminalId preselects a terminal only when it matches a loaded terminal id;
		/// Guid.Empty preselects none.
		/// </summary>
		public bool LogOn(Guid defaultTerminalId)
		{

			IDalHerkulesSys dataBase = (IDalHerkulesSys)Kernel.Instance.DataBaseManager.GetDataBaseAccessLayer("HerkulesSystem");
			
			if (dataBase != null)
			{

				IContentDialog dialog = Kernel.Instance.GUIManager.FormManager.CreateContentDialog();
			
				if (dialog != null)
				{

					dialog.Caption = "Anmeldung";
					IAnmeldeDialog form = Kernel.Instance.GUIManager.FormManager.CreateAnmeldeDialog();
					if (form != null)
					{
						dialog.ChildControl = form;
						dialog.Button3 = new ButtonProperties("&Abbrechen", true, true, false, true, DialogResult.Cancel);
						dialog.Button2 = new ButtonProperties("&OK", true, true, true, false, DialogResult.OK);

						form.SupportsTerminals = SupportsTerminals;
						if (SupportsTerminals)
						{

							ArrayList lookupData = new ArrayList();
							DataSetTerminals terminals = dataBase.Terminals.GetTerminals();							
							foreach (DataSetTerminals.TerminalsRow terminal in terminals.Terminals)
							{
								lookupData.Add(new LookUpObject<Guid, string> (terminal.TerminalId, terminal.Title, "{1}"));
							}
							form.TerminalList = (object[]) lookupData.ToArray(typeof(object));
							// The ids are compared one by one; when no terminal matches, the form
							// keeps no preselection.
							if (defaultTerminalId != Guid.Empty)
							{
								foreach (LookUpObject<Guid, string> loo in lookupData)
								{
									if (loo.Value == defaultTerminalId)
									{
										form.Terminal = loo;
										break;
									}
								}
								
							}
							
							
						}

						

						// Each pass shows the dialog again. Only a successful login or a result
						// other than OK ends the loop, so a missing terminal or unknown
						// credentials lead to another prompt.
						bool loop;
						do
						{
							loop = false;
							if (dialog.ShowDialog() == DialogResult.OK)
							{
								bool success = true;								
								if (SupportsTerminals)
								{
									if (form.Terminal != null)
									{
										// The active terminal is set here, before the credentials
										// are checked, so it is already changed when the lookup
										// below finds no user.
										LookUpObject<Guid, string> terminal = (LookUpObject<Guid, string>) form.Terminal;
										((ApplicationEnvironment)Kernel.Instance.ApplicationEnvironment).ActiveTerminal = new Terminal(terminal.Value, terminal.DisplayText);
									}
									else
									{
										// Terminals are required but none was chosen, so the
										// credential check is skipped and the dialog reappears.
										loop = true;
										success = false;
									}
								}

								if (success)
								{
									DataSetUsers users = dataBase.Users.GetUserByLogin(form.UserName, form.Password);
									// Only the first returned row is used. The user object takes
									// that row's id together with the name as typed in the form.
									if (users.Users.Count > 0)
									{
										DataSetUsers.UsersRow user = users.Users[0];
                                    
										User usr = new User(user.UserId, form.UserName );
										((ApplicationEnvironment)Kernel.Instance.ApplicationEnvironment).ActiveUser = usr;
										Kernel.Instance.ApplicationEnvironment.LoggedOnUsers.Add(usr);
										if (AfterUserLoggedOn != null)
										{
											AfterUserLoggedOn(this, new LogonManagerEventArgs(usr));
										}
										return true;
									}
									else
									{
										loop = true;
									}

								}
                                
							}
						}while(loop);
					}
				} 
			}
			return false;
		}

		public bool LogOn()
		{
			// Same as LogOn(Guid) with no terminal preselected.
			return LogOn(Guid.Empty);
		}

		public bool SwitchUser()
		{
			throw new Exception ("The method or operation is not implemented.");
		}

		public bool LogOff()
		{
			// Without an active user nothing is removed and false is returned.
			if (Kernel.Instance.ApplicationEnvironment.ActiveUser != null) 
				return LogOff(Kernel.Instance.ApplicationEnvironment.ActiveUser);
			return false;
		}

		public bool LogOff(User user)
		{
			bool result = false;
			// Remove reports whether the user was in the list, and the event is raised only in
			// that case.
			result = Kernel.Instance.ApplicationEnvironment.LoggedOnUsers.Remove(user);
			if (result && AfterUserLoggedOff != null)
			{
				AfterUserLoggedOff(this, new LogonManagerEventArgs(user));
			}
			
			return result;
		}

		public event EventHandler BeforUserSwitched;
		public event EventHandler AfterUserSwitched;
		public event EventHandler<LogonManagerEventArgs> AfterUserLoggedOn;
		public event EventHandler<LogonManagerEventArgs> AfterUserLoggedOff;

		#endregion
	}
}
