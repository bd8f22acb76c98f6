/*
 * Tracks the active module form, which has an OnActiveFormChanged event, and keeps open forms in
 * the Forms Hashtable. OpenForm takes a form together with its Guid, and CloseForm and
 * UpdateFormId refer to a form by that Guid. It also performs default and navigation actions and
 * creates dialogs.
 */
using System;
using System.Collections;

namespace Rallerel.Herkules.SharedInterfaces.GUI
{
	/// <summary>
	/// Summary description for IFormManager.
	/// </summary>
	public interface IFormManager
	{
		bool ToolClicked(ToolEvent te);

		IModuleBaseForm ActiveForm
		{
			get;
			set;
		}

		bool OpenForm(Guid formId, IModuleBaseForm form);

		bool OpenForm(Guid formId, IModuleBaseForm form, bool modal);

		bool OpenForm(Guid formId, IModuleBaseForm form, EventHandler formClosedEventHandler);

		/// <summary>
		/// This is the fullest OpenForm overload; the three shorter ones drop the modal flag, the
		/// closed handler, or both.
		/// </summary>
		bool OpenForm(Guid formId, IModuleBaseForm form, bool modal, EventHandler formClosedEventHandler);

		bool CloseForm(Guid formId);

		void UpdateFormId(Guid oldId, Guid newId);

		/// <summary>
		/// NavigateAction is a flags enum, so one returned value can name several moves at once.
		/// </summary>
		DefaultAction GetCurrentDefaultActions();

		NavigateAction GetCurrentNavigationActions();

		Hashtable Forms
		{
			get;
		}

		void PerformDefaultAction(DefaultAction action);

		void PerformNavigationAction(NavigateAction action);

		IContentDialog CreateContentDialog();
		
		IAnmeldeDialog CreateAnmeldeDialog();

		event EventHandler OnActiveFormChanged;

		IMessageBox MessageBox
		{
			get;
		}
	}
}
