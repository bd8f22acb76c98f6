/*
 * Event data that holds one IModuleBaseForm, passed to the constructor and stored in the writable
 * Form property. A null argument is stored as is.
 */
using System;

namespace Rallerel.Herkules.SharedInterfaces.GUI
{  
	using Rallerel.Herkules.SharedInterfaces.GUI;
  
  public class OnActiveFormClosingEventArgs:EventArgs
	{
		#region Variables

    private IModuleBaseForm _form;

		#endregion
		#region Constructors

		public OnActiveFormClosingEventArgs(IModuleBaseForm ActiveForm)
		{
			Form=ActiveForm;
		}

		#endregion

    #region Properties

		public IModuleBaseForm Form
		{
			get
			{
				return _form;
			}
			set
			{
				_form=value;
			}
		}
    #endregion
  }
}
