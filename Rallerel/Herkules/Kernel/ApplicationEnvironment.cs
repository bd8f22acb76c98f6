using System;
using System.Collections.Generic;

using Rallerel.Herkules.SharedInterfaces.Kernel;
using Rallerel.Herkules.Dal.IHerkulesSys;
using Rallerel.Herkules.Dal.IHerkulesSys.DataSets;

namespace Rallerel.Herkules.Kernel
{
	/// <summary>
	/// Application-level environment
	/// </summary>
	public class ApplicationEnvironment : IApplicationEnvironment
	{
		#region Fields

		private IDalHerkulesSys _dataAccessLayerSystem;
		private User _activeUser;
		private List<User> _loggedOnUsers;
		private Terminal _activeTerminal;
		private System.EventHandler _activeTerminalChanged;
		private Computer _activeComputer;
		private System.EventHandler _activeComputerChanged;
		private Branch _activeBranch;
		private String[] _startupParameter;
		private String _applicationPath;

		#endregion Fields

		#region Constructors

		/// <summary>
		/// Default constructor
		/// </summary>
		public ApplicationEnvironment()
		{
			// Created once and handed out by reference with no setter. Callers change logged-on
			// users through this same list.
			_loggedOnUsers = new List<User>();
		}

		#endregion Constructors

		#region Properties

		/// <summary>
		/// Property ermöglicht den Zugriff auf die Datenebene
		/// </summary>
		public IDalHerkulesSys DataAccessLayerSystem
		{
			get
			{
				if (_dataAccessLayerSystem == null)
				{
					// Created on first read. The cast throws if the "HerkulesSystem" layer does
					// not implement IDalHerkulesSys. A null result is not cached, so the lookup
					// repeats on every read.
					_dataAccessLayerSystem = (IDalHerkulesSys)Kernel.Instance.DataBaseManager.GetDataBaseAccessLayer("HerkulesSystem");
				}
				return _dataAccessLayerSystem;
			}
		}

		/// <summary>
		/// Das gerade aktiv angemeldete Benutzerobjekt.
		/// Auf jeden Fall muss irgendwo ein Benutzer angemeldet werden
		/// </summary>
		public User ActiveUser
		{
			get
			{
				return _activeUser;
			}
			set
			{
				_activeUser = value;
			}
		}

		/// <summary>
		/// All of the Users which are logged in a the moment
		/// </summary>
		public List<User> LoggedOnUsers
		{
			get
			{
				return _loggedOnUsers;
			}
		}

		/// <summary>
		/// Das Terminal bzw der aktive Mandant in welchem die Anmeldung stattfindet
		/// </summary>
		public Terminal ActiveTerminal
		{
			get
			{
				return _activeTerminal;
			}
			set
			{
				_activeTerminal = value;
				// Raised on every assignment, including null or an unchanged value.
				if (_activeTerminalChanged != null)
				{
					_activeTerminalChanged(this, new EventArgs());
				}
			}
		}

		/// <summary>
		/// Wenn das TerminalObject gewechselt wird, wird diese Event aufgerufen
		/// </summary>
		public event System.EventHandler ActiveTerminalChanged
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				_activeTerminalChanged += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				_activeTerminalChanged -= value;
			}
		}

		/// <summary>
		/// Der aktuelle Computer zur Identifizierung
		/// </summary>
		public Rallerel.Herkules.SharedInterfaces.Kernel.Computer ActiveComputer
		{
			get
			{
				// The database is only consulted while nothing is cached. With no data layer the
				// getter returns null.
				if (_activeComputer == null && DataAccessLayerSystem != null)
				{
					// Hole übergebenes Computerobjekt
					string strPCName = System.Net.Dns.GetHostName();
					Guid guidComputerGuid = Guid.Empty;

					DataSetComputers computers = DataAccessLayerSystem.Computers.GetComputers();

					for (int i = 0; i < computers.Computers.Count; i++)
					{
						// Host names are compared case-insensitively. If several rows match, the
						// first one wins.
						if (computers.Computers[i].Title.ToUpper() == strPCName.ToUpper())
						{
							guidComputerGuid = computers.Computers[i].ComputerId;
							_activeComputer = new Rallerel.Herkules.SharedInterfaces.Kernel.Computer(guidComputerGuid, strPCName);
							break;
						}
					}

					// prüfen ob computer schon eingetragen ist, sonst anlegen
					if (guidComputerGuid == Guid.Empty)
					{
						guidComputerGuid = DataAccessLayerSystem.Computers.CreateComputer(strPCName, ActiveBranch.BranchId);
						_activeComputer = new Rallerel.Herkules.SharedInterfaces.Kernel.Computer(guidComputerGuid, strPCName);
					}
				}
				// A value filled in by the getter does not raise ActiveComputerChanged; only the
				// setter does.
				return _activeComputer;
			}
			set
			{
				_activeComputer = value;
				if (_activeComputerChanged != null)
				{
					_activeComputerChanged(this, new EventArgs());
				}
			}
		}

		/// <summary>
		/// Wenn das ComputerObjekt gewechselt wird, wird diese Event aufgerufen
		/// </summary>
		public event System.EventHandler ActiveComputerChanged
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				_activeComputerChanged += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				_activeComputerChanged -= value;
			}
		}

		/// <summary>
		/// Die aktuelle Branche für die gearbeitet wird
		/// </summary>
		public Branch ActiveBranch
		{
			get
			{
				if (_activeBranch == null && DataAccessLayerSystem != null)
				{
					DataSetBranches branches = DataAccessLayerSystem.Branches.GetBranches();

					bool blnBranchFound = false;
					foreach (DataSetBranches.BranchesRow row in branches.Branches)
					{
						// The first row flagged AktuelleFiliale becomes the active branch.
						if (row.AktuelleFiliale)
						{
							_activeBranch = new Branch(row.BranchId, row.Title);
							blnBranchFound = true;
							break;
						}
					}
					if (!blnBranchFound)
					{
						// No flagged branch exists, so a new one is created and flagged as
						// current. Later lookups then find it instead of creating another.
						Guid neueFiliale = Guid.NewGuid();
						DataAccessLayerSystem.Branches.CreateBranche("Aktuelle Filiale", neueFiliale, true);
						_activeBranch = new Branch(neueFiliale, "Aktuelle Filiale");
					}
				}
				return _activeBranch;
			}
			set
			{
				// Unlike terminal and computer, changing the branch raises no event.
				_activeBranch = value;
			}
		}

		/// <summary>
		/// Startup parameters - command-line parameters
		/// </summary>
		public string[] StartUpParameter
		{
			get
			{
				return _startupParameter;
			}
			set
			{
				_startupParameter = value;
			}
		}

		/// <summary>
		/// Gets or sets the workingdirectory of the application.
		/// </summary>
		public string ApplicationPath
		{
			get
			{
				return _applicationPath;
			}
			set
			{
				_applicationPath = value;
			}
		}

		#endregion Properties
	}
}
