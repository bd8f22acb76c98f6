using System;
using Rallerel.Herkules.SharedInterfaces.GUI;

namespace Rallerel.Herkules.Kernel.GUI
{
	/// <summary>
	/// Zu starttender Thread das EventArgs
	/// </summary>
	public class StatusThreadStartEventArgs : EventArgs
	{
		/// <summary>
		/// Die zu startende Methode
		/// </summary>
		private System.Threading.ThreadStart myMethod;
		/// <summary>
		/// Der Anzeigestil der Statusanzeige
		/// </summary>
		private StatusDisplayStyle style;
		/// <summary>
		/// Die für die Anzeige verwendeten Informationen
		/// </summary>
		private StatusDialogInitValues _statusInfos = null;

		/// <summary>
		/// Neues EventArgsobjekt
		/// </summary>
		public StatusThreadStartEventArgs()
		{ }

		/// <summary>
		/// Die zu startende Methode
		/// </summary>
		public System.Threading.ThreadStart Method
		{
			get
			{
				return myMethod;
			}
			set
			{
				myMethod = value;
			}
		}

		/// <summary>
		/// Der Anzeigestil der Statusanzeige
		/// </summary>
		public StatusDisplayStyle DisplayStyle
		{
			get
			{
				return style;
			}
			set
			{
				style = value;
			}
		}

		/// <summary>
		/// Die zu verwendenden Informationn
		/// </summary>
		public StatusDialogInitValues StatusDialogInformationen
		{
			get
			{
				return _statusInfos;
			}
			set
			{
				_statusInfos = value;
			}
		}
	}

	/// <summary>
	/// GUI Manager status dialog functionalities
	/// </summary>
	[Serializable]
	public class GuiManager : MarshalByRefObject, IGuiManager
	{
		#region Fields

		/// <summary>
		/// Backing delegate for OnStartStatusThread. The add and remove accessors below are marked
		/// Synchronized, so subscribing and unsubscribing lock on this instance.
		/// </summary>
		private System.EventHandler _onStartStatusThread;
		/// <summary>
		/// Das erstellte Steuerelement
		/// </summary>
		public IStatusDialog statusDialog = null;

		private ToolBarManager _toolBarManager; //THE Menu-ToolBar manager
		private StatusBarManager _statusBarManager; //THE StatusBar Manager
		private NavPanelManager _navPanelManager; //THE GridNavigationPanel Manager
		private HelpAssistent hlpAssistent = null;

		#endregion Fields

		#region Constructors (1)

		/// <summary>
		/// GuiManager Constructur
		/// </summary>
		public GuiManager()
		{
			// All three managers are created once here and never replaced, so their getters never
			// return null.
			_toolBarManager = new ToolBarManager();
			_navPanelManager = new NavPanelManager();
			_statusBarManager = new StatusBarManager();
		}

		#endregion Constructors

		#region Properties

		/// <summary>
		/// Steht Information darüber zur Verfügung, das der Statusthread gestartet werden soll?
		/// </summary>
		public event EventHandler OnStartStatusThread
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				_onStartStatusThread += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				_onStartStatusThread -= value;
			}
		}

		/// <summary>
		/// Startet den Statusdialog mit der gegebenen Methode
		/// </summary>
		/// <param name="DisplayStyle">Anzuzeigender Style</param>
		/// <param name="Method">Anzuzeigender Methode als Thread</param>
		public void StartStatusThread(StatusDisplayStyle DisplayStyle, System.Threading.ThreadStart Method)
		{
			// Methode als Parameter an die Statusanzeige übergeben, die die Methode via Thread dann auch startet
			if (_onStartStatusThread != null)
			{
				// The status thread is started by the subscriber, not here. With no handler
				// attached, the method is never run and nothing signals that.
				StatusThreadStartEventArgs args = new StatusThreadStartEventArgs();
				args.Method = Method;
				args.DisplayStyle = DisplayStyle;
				// Handlers receive plain EventArgs and must cast to StatusThreadStartEventArgs. In
				// this overload StatusDialogInformationen stays null.
				_onStartStatusThread(this, args);
			}
		}

		/// <summary>
		/// Startet den Statusdialog mit der gegebenen Methode
		/// </summary>
		/// <param name="statusInformations">Liste der anzuzeigenden Titelzeilen</param>
		/// <param name="DisplayStyle">Anzuzeigender Style</param>
		/// <param name="Method">Anzuzeigender Methode als Thread</param>
		public void StartStatusThread(StatusDialogInitValues statusInformations, StatusDisplayStyle DisplayStyle, System.Threading.ThreadStart Method)
		{
			// Methode als Parameter an die Statusanzeige übergeben, die die Methode via Thread dann auch startet
			if (_onStartStatusThread != null)
			{
				StatusThreadStartEventArgs args = new StatusThreadStartEventArgs();
				args.Method = Method;
				args.DisplayStyle = DisplayStyle;
				args.StatusDialogInformationen = statusInformations;
				// Same as the other overload, but the subscriber also gets the title lines to show
				// in the dialog.
				_onStartStatusThread(this, args);
			}
		}

		/// <summary>
		/// Control mit der Statusanzeige bzw IGuiManager soll vom Kernel gebildet werden
		/// </summary>
		public IStatusDialog StatusDialog
		{
			get
			{
				return statusDialog;
			}
			set
			{
				statusDialog = value;
			}
		}

		/// <summary>
		/// THE ToolBarManager (Menu and ToolBar Manager) Archtiecture Entry-Object 
		/// </summary>
		public IToolBarManager ToolBarManager
		{
			get
			{
				return _toolBarManager;
			}
		}

		/// <summary>
		/// THE StatusBarManager (Manages StatusBar-Items)  Archtiecture Entry-Object 
		/// </summary>
		public IStatusBarManager StatusBarManager
		{
			get
			{
				return _statusBarManager;
			}
		}

		/// <summary>
		/// THE NavPanelManager (Manages GridNavPanles)  Archtiecture Entry-Object 
		/// </summary>
		public INavPanelManager NavPanelManager
		{
			get
			{
				return _navPanelManager;
			}
		}

		/// <summary>
		/// THE FormManager (Manages all opened Forms)  Archtiecture Entry-Object 
		/// </summary>
		public IFormManager FormManager
		{
			get
			{
				// Nothing is cached here. Every read goes to FormManagerStorage, so all GuiManager
				// instances share one form manager.
				return FormManagerStorage.FormManager;
			}
		}

		/// <summary>
		/// Der HilfeAssistent zur Verfügung stellung der Hilfedaten
		/// </summary>
		public IHelpAssistent HelpAssistentManager
		{
			get
			{
				// Created on first read and reused afterwards.
				if (hlpAssistent == null)
				{
					hlpAssistent = new HelpAssistent();
				}

				return hlpAssistent;
			}
		}

		#endregion Properties
	}
}
