/*
 * A single process-wide kernel that hands out the application's managers. Most managers are
 * created on the first read of their property and kept for the kernel's lifetime; the form factory
 * manager exists from construction and can be replaced. Construction ties module shutdown to
 * Application.ApplicationExit and installs the exception manager before anything else. A tool
 * click passes along a chain of handlers until one takes it, and the workflow manager is loaded by
 * reflection from an assembly in the kernel's own directory.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using System.IO;

using Rallerel.Herkules.IErrorSys;
using Rallerel.Herkules.SharedInterfaces.GUI;
using Rallerel.Herkules.SharedInterfaces.Factorys;
using Rallerel.Herkules.SharedInterfaces.Options;
using Rallerel.Herkules.SharedInterfaces.Modules;
using Rallerel.Herkules.SharedInterfaces.DataBase;
using Rallerel.Herkules.SharedInterfaces.Network;
using Rallerel.Herkules.SharedInterfaces.Kernel;
using Rallerel.Herkules.SharedInterfaces.License;
using Rallerel.Herkules.SharedInterfaces.Permissions;
using Rallerel.Herkules.SharedInterfaces.Workflow;
using Rallerel.Herkules.SharedInterfaces.Documents;
using Rallerel.Herkules.SharedInterfaces.Logon;

namespace Rallerel.Herkules.Kernel
{
    public class Kernel : IKernelMain
    {
        #region singleton
        /// <summary>
        /// This is set on the first read of Instance. The constructor is private, so there is no
        /// other way to create a Kernel.
        /// </summary>
        private static Kernel _instance;
        #endregion

		#region private fields
		private IExceptionManager _exceptionManager;
        private GUI.GuiManager _guiManager;
        /// <summary>
        /// Unlike the other managers, this one exists from construction, and the setter can replace
        /// it with any IFormFactoryManager.
        /// </summary>
        private IFormFactoryManager _formFactoryManager = new Factorys.FormFactoryManager();
        private Options.OptionManager _optionManager;
        private Modules.ModuleManager _moduleManager;
        public DataBase.DataBaseManager _dataBaseManager;
        private Network.NetworkCommunicationsManager _networkCommunicationsManager;
        private License.LizenzManager _lizenzManager;
        private IApplicationEnvironment _applicationEnvironment;
        private IPermissionManager _permissionManager;
        private IWorkflowManager _workflowManager;
        private IFileOpenManager _fileOpenManager;
        private ILogonManager _logonManager;
        #endregion

		#region construction

		private Kernel()
		{
            // Makes StopModules run when the application exits. If the module manager was never
            // used, that call creates one only to stop it.
            Application.ApplicationExit += new EventHandler(Application_ApplicationExit);
			//We start the Exception Manager immediately here, to be sure that any error is caught.
			ExceptionManager.Install();
		}

        private void Application_ApplicationExit(object sender, EventArgs e)
        {
            this.StopModules();
        }

		/// <summary>
		/// Singleton-Eintrahgspunkt (nur eine Instanz der Kernel-Klasse zulässig).
		/// </summary>
		public static Kernel Instance
		{
			get
			{
				// The first read also runs the constructor, which installs the exception manager.
				if(_instance == null) 
					_instance = new Kernel();

				return _instance;
			}
		}
		#endregion
        #region Startup and Quit
		#region IKernelMain Members

        public IExceptionManager ExceptionManager
        {
            get
            {
                // This getter is also reached from the constructor, so the exception manager
                // exists before any other manager.
                if(_exceptionManager==null)
                    _exceptionManager = new ErrorSys.RisExceptionManager();

                return _exceptionManager;
            }
        }

        public IGuiManager GUIManager
        {
            get
            {
                if(this._guiManager == null)
                    this._guiManager = new GUI.GuiManager();

                return _guiManager;
            }
        }

        public IFormFactoryManager FormFactoryManager
        {
            get
            {
                return _formFactoryManager;
            }
            set
            {
                this._formFactoryManager = value;
            }
        }

        public IOptionManager OptionManager
        {
            get
            {
                if(this._optionManager == null)
                    _optionManager = new Options.OptionManager();
                
                return _optionManager;
            }
        }

        public IModuleManager ModuleManager
        {
            get
            {
                if(this._moduleManager == null)
                    _moduleManager = new Modules.ModuleManager();

                return _moduleManager;
            }
        }

        public IDataBaseManager DataBaseManager
        {
            get
            {
                if(this._dataBaseManager == null)
                    _dataBaseManager = new DataBase.DataBaseManager();

                return _dataBaseManager;
            }
        }

        public INetworkCommunicationsManager NetworkCommunicationsManager
        {
            get
            {
                if(this._networkCommunicationsManager == null)
                    this._networkCommunicationsManager = new Network.NetworkCommunicationsManager();
                
                return this._networkCommunicationsManager;
            }
        }

        public ILizenzManager LizenzManager
        {
            get
            {
                if(this._lizenzManager == null)
                    this._lizenzManager = new License.LizenzManager();

                return this._lizenzManager;
            }
        }

        public IApplicationEnvironment ApplicationEnvironment
        {
            get
            {
                if(this._applicationEnvironment == null)
                    this._applicationEnvironment = new ApplicationEnvironment();

                return this._applicationEnvironment;
            }
        }

        public IPermissionManager PermissionManager
        {
            get
            {
                if(this._permissionManager == null)
                    this._permissionManager = new Permissions.PermissionManager();

                return this._permissionManager;
            }
        }

        public IWorkflowManager WorkflowManager
        {
            get
            {
                // When the DLL or a matching type is missing, the null result stays in the field,
                // so each later read tries the load again.
                if(this._workflowManager == null)
                    this._workflowManager = this.GetWorkflowManager();

                return this._workflowManager;
            }
        }
        #endregion

        public IFileOpenManager FileOpenManager
        {
            get
            {
                if(this._fileOpenManager == null)
                    this._fileOpenManager = new Documents.FileOpenManager();

                return this._fileOpenManager;
            }
        }

        public ILogonManager LogonManager
        {
            get
            {
                if(this._logonManager == null)
                    this._logonManager = new LogOn.LogonManager();
                return this._logonManager;
            }
        }

        /// <summary>
        /// Casts to the concrete FormFactoryManager, so this throws InvalidCastException if the
        /// setter installed a different implementation.
        /// </summary>
        public void LoadPresentationLayers()
        {
            ((Factorys.FormFactoryManager)this.FormFactoryManager).LoadPresentationLayers();
        }
        public void LoadDataAccessLayers()
        {
            ((DataBase.DataBaseManager)this.DataBaseManager).LoadDataAccessLayers();
        }

        public void StartModules()
        {
            ((Modules.ModuleManager)this.ModuleManager).StartModuleLoading();
        }

        /// <summary>
        /// Worker threads are stopped first, then module loading is stopped.
        /// </summary>
        public void StopModules()
        {
            ((Modules.ModuleManager)this.ModuleManager).StopWorkerThreads();
            ((Modules.ModuleManager)this.ModuleManager).StopModuleLoading();
        }
        #endregion

        public void ToolClicked(IToolBase Tool, ToolEvents EventIndex)
        {
            ToolEvent te = new ToolEvent();
            te.Tool = Tool;
            te.EventIndex = EventIndex;
            this.ToolClicked(te);
        }
        public void ToolClicked(ToolEvent te)
        {
            // Only a tool registered in the tool bar manager's CreatedTools under the same ToolId,
            // and not in UpdateUI mode, is handled. Otherwise the click is dropped.
            IToolBase olt = (IToolBase)this.GUIManager.ToolBarManager.CreatedTools[te.Tool.ToolId];
            if(olt != null && !olt.UpdateUI)
            {
                // The handlers are tried in order: the tool itself, the form manager, the
                // navigation panel manager, then the module manager. The first one that returns
                // true ends the chain, and the module manager's result is not checked.
                if(te.Tool.RaiseToolClicked()==false)
                {
                    if(this.GUIManager.FormManager.ToolClicked(te)==false)
                    {
                        if(this.GUIManager.NavPanelManager.ToolClicked(te)==false)
                        {
                            this.ModuleManager.ToolClicked(te);
                        }
                    }
                }
            }
        }

        public void AddFormManager(IFormManager formManager, DisplayType displayType)
        {
            // Forwards to the static FormManagerStorage, keyed by display type.
            GUI.FormManagerStorage.AddFormManager(formManager, displayType);
        }


        private Assembly GetWorkflowMannagerAssembly()
        {
            // Looks for WorkflowManager.dll in the directory of the kernel's own assembly, not the
            // current working directory. It returns null if the file is absent.
            string path = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            if(File.Exists(Path.Combine(path, "WorkflowManager.dll")))
            {
                return Assembly.LoadFile(Path.Combine(path, "WorkflowManager.dll"));
            }
            else
                return null;
        }

        private IWorkflowManager GetWorkflowManager()
        {
            IWorkflowManager wm = null;
            Assembly asb = GetWorkflowMannagerAssembly();
            if(asb!= null)
            {
                // The loop doesn't stop at the first match, so if several types implement
                // IWorkflowManager, the last one in GetTypes order wins. The interface is matched
                // by name, and a matching type without a public parameterless constructor throws
                // here.
                foreach(Type t in asb.GetTypes())
                {
                    if(t.GetInterface("IWorkflowManager")!=null)
                        wm = Activator.CreateInstance(t) as IWorkflowManager;
                }
            }
            return wm;
        }
    }
}
