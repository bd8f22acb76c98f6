/*
 * Root access point of the kernel, with one get-only property for each of thirteen managers. These
 * cover the environment, exceptions, GUI, form factories, options, modules, database, network,
 * LizenzManager, permissions, workflow, file opening and logon. Because no property has a setter,
 * a holder of IKernelMain can read any manager but cannot replace one. Adding a property here
 * forces every implementing class to provide it.
 */
using Rallerel.Herkules.IErrorSys;

using Rallerel.Herkules.SharedInterfaces.Factorys;
using Rallerel.Herkules.SharedInterfaces.GUI;
using Rallerel.Herkules.SharedInterfaces.Options;
using Rallerel.Herkules.SharedInterfaces.Modules;
using Rallerel.Herkules.SharedInterfaces.DataBase;
using Rallerel.Herkules.SharedInterfaces.Network;
using Rallerel.Herkules.SharedInterfaces.License;
using Rallerel.Herkules.SharedInterfaces.Workflow;
using Rallerel.Herkules.SharedInterfaces.Permissions;
using Rallerel.Herkules.SharedInterfaces.Documents;
using Rallerel.Herkules.SharedInterfaces.Logon;

namespace Rallerel.Herkules.SharedInterfaces.Kernel
{
	/// <summary>
	/// Summary description for IKernelMain.
	/// </summary>
    public interface IKernelMain
    {
        IApplicationEnvironment ApplicationEnvironment
            {
            get;
            }
            
        /// <summary>
        /// IExceptionManager comes from the IErrorSys namespace, the only namespace imported here
        /// from outside SharedInterfaces.
        /// </summary>
        IExceptionManager ExceptionManager 
            {
            get;
            }

		IGuiManager GUIManager
            {
            get;
			}

		IFormFactoryManager FormFactoryManager
            {
            get;
            }

		IOptionManager OptionManager
			{
			get;
			}

		IModuleManager ModuleManager 
			{
			get;
			}

		IDataBaseManager DataBaseManager
			{
			get;
			}

        INetworkCommunicationsManager NetworkCommunicationsManager
            {
            get;
            }

        ILizenzManager LizenzManager
            {
            get;
            }
        IPermissionManager PermissionManager
            {
            get;
            }

        IWorkflowManager WorkflowManager
            {
            get;
            }

		IFileOpenManager FileOpenManager
			{
			get;
			}

		ILogonManager LogonManager
			{
			get;
			}
        

    }
}
