/*
 * Base class for plug-in modules. Each module has its own name, id and type. The GUI, option,
 * permission and workflow managers and the kernel are static, so every module in the process
 * shares them. The Register methods fill each manager only while it is still null, so the first
 * module to register one decides it for everyone. RegisterKernel is the usual entry point: it
 * stores the kernel and then pulls the managers from it. The other virtual hooks do nothing, and
 * HandleEvent returns false, unless a subclass overrides them.
 */
using System;
using System.Windows.Forms;

using Rallerel.Herkules.SharedInterfaces.Permissions;
using Rallerel.Herkules.SharedInterfaces.Options;
using Rallerel.Herkules.SharedInterfaces.GUI;
using Rallerel.Herkules.SharedInterfaces.Workflow;

using Rallerel.Herkules.SharedInterfaces.Kernel;

namespace Rallerel.Herkules.SharedInterfaces.Modules
{
	public class ModuleBase
    {
        #region ClassAttributes
        /// <summary>
        /// Static fields, set once through the Register methods and then read by every module.
        /// </summary>
        internal static IGuiManager guiMgr              = null;
        internal static IOptionManager _optMgr          = null;
        internal static IPermissionManager _perMgr      = null;
        #endregion

        #region Attributes
        protected String sModuleName;
        protected Guid gModuleId;
        protected ModuleType mtModuleType;
        /// <summary>
        /// Unlike the other managers, the workflow manager has no public setter and is set only
        /// through RegisterWorkflow, and the kernel only through RegisterKernel.
        /// </summary>
        internal static IWorkflowManager workflowManager = null;
        internal static IKernelMain ikernel = null;
        #endregion

        #region Constructors
        /// <summary>
        /// Every module gets a new random id unless a subclass assigns ModuleId; the name and type
        /// start at fixed defaults.
        /// </summary>
        public ModuleBase()
        {
            this.sModuleName   = "Unnamed Module";
            this.gModuleId     = System.Guid.NewGuid();
            this.mtModuleType  = ModuleType.Default;
        }
        #endregion

        #region ClassProperties
        public static IGuiManager GUIManager
        {
            get { return guiMgr; }
            set { guiMgr = value; }
        }
        public static IOptionManager OptionManager
        {
            get { return _optMgr; }
            set { _optMgr = value; }
        }
        public static IPermissionManager PermissionManager
        {
            get { return _perMgr; }
            set { _perMgr = value; }
        }
        #endregion

        #region Properties
        public String ModuleName
        {
            get { return this.sModuleName; }
            protected set { this.sModuleName = value; }
        }
        public Guid ModuleId
        {
            get { return this.gModuleId; }
            protected set { this.gModuleId = value; }
        }
        public ModuleType ModuleType
        {
            get { return mtModuleType; }
            protected set { this.mtModuleType = value; }
        }
        #endregion

        #region Methodes
        /// <summary>
        /// First registration wins: once any module has set the shared GUI manager, later calls
        /// with a different manager are ignored. RegisterOptions, RegisterWorkflow and
        /// RegisterRights follow the same rule.
        /// </summary>
        public virtual void RegisterGUI(IGuiManager GuiMgr)
        {
            if (GUIManager == null)
                GUIManager = GuiMgr;
        }

        public virtual void RegisterOptions(IOptionManager OptMgr)
        {
            if (OptionManager == null)
                OptionManager = OptMgr;
        }

        public static IWorkflowManager WorkflowManager
        {
            get { return workflowManager; }
            private set { ModuleBase.workflowManager = value; }
        }

        public virtual void RegisterWorkflow(IWorkflowManager workflowMgr)
        {
            if (WorkflowManager == null)
                WorkflowManager = workflowMgr;
        }

        public virtual void RegisterRights(IPermissionManager PerMgr)
        {
            if (PermissionManager == null)
                PermissionManager = PerMgr;
        }

        public virtual bool HandleEvent(ToolEvent te)
        {
            return false;
        }

        public static IKernelMain Kernel
        {
            get { return ikernel; }
        }

        /// <summary>
        /// Always replaces the shared kernel, unlike the first-wins managers. With InitModule true
        /// it registers options, rights and GUI from the kernel in that order, and each still
        /// follows the first-wins rule. The workflow manager is registered whenever the kernel has
        /// one, whatever InitModule is. kernelMain must not be null, because its WorkflowManager is
        /// read in every case.
        /// </summary>
        public virtual void RegisterKernel(IKernelMain kernelMain, bool InitModule)
        {
            ikernel = kernelMain;
            if (InitModule == true)
            {
                this.RegisterOptions(kernelMain.OptionManager);
                this.RegisterRights(kernelMain.PermissionManager);
                this.RegisterGUI(kernelMain.GUIManager);
            }
            // Kernel now refers to kernelMain, so this tests the manager that was just passed in.
            if (Kernel.WorkflowManager != null)
            {
                this.RegisterWorkflow(kernelMain.WorkflowManager);
            }
        }

        /// <summary>
        /// Start all background threads of this module and register them.
        /// All registered background threads are going to be stopped when the 
        /// main application is going to be terminated.
        /// </summary>
        public virtual void StartWorkerThreads()
        {
            // do nothing, as not every plugin needs worker threads
        }

        /// <summary>
        /// Counterpart of StartWorkerThreads; the base version does nothing.
        /// </summary>
        public virtual void StopWorkerThreads()
        {
            // do nothing, as not every plugin needs worker threads
        }

        public virtual void UpdateToolBarButtonStates()
        {
            // do nothing, as not every plugin needs to enable/disable a 
            // toolbar button
        }
        #endregion
    }
}
