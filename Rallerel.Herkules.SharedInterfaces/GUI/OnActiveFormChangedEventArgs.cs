using System;

namespace Rallerel.Herkules.SharedInterfaces.GUI
{
  using Rallerel.Herkules.SharedInterfaces.GUI;



	/// <summary>
	/// EventArgs für das Ereignis OnActiveFormChanged. Da das Ereignis immer vom 
  /// ModuleBaseForm aufgerufen wird, gibt die Eigenschaft NewForm der 
  /// Ereignisonbjektes dieses Base-Form auch zurück.
	/// </summary>
	public class OnActiveFormChangedEventArgs:EventArgs
	{
		#region Variables
		/// <summary>
		/// NewForm holds the form that became active; the summary above says it is the base form
		/// that raised the event.
		/// </summary>
		private IModuleBaseForm _newForm;
		#endregion
		#region Constructors
		public OnActiveFormChangedEventArgs(IModuleBaseForm ActiveForm)
		{
			NewForm=ActiveForm;
		}
		#endregion

    #region Properties
		public IModuleBaseForm NewForm
		{
			get
			{
				return _newForm;
			}
			// The setter is public, so handlers can replace the form passed to the constructor.
			set
			{
				_newForm=value;
			}
		}
    #endregion

	}
}
