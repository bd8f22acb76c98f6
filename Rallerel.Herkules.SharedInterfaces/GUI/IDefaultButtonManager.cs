/*
 * Groups the standard toolbar with six settable tool slots: save, save-as, print, print preview,
 * undo and redo. Each slot is an IToolBase.
 */
namespace Rallerel.Herkules.SharedInterfaces.GUI
{
	/// <summary>
	/// Summary description for IDefaultButtonManager.
	/// </summary>
	public interface IDefaultButtonManager
	{
		IToolBarBase DefaultToolBar
		{
			get;
			set;
		}

		IToolBase SaveButton
		{
			get;
			set;
		}

		IToolBase SaveAsButton
		{
			get;
			set;
		}

		IToolBase PrintButton
		{
			get;
			set;
		}

		IToolBase PrintPreviewButton
		{
			get;
			set;
		}

		IToolBase UndoButton
		{
			get;
			set;
		}

		IToolBase RedoButton
		{
			get;
			set;
		}
	}
}
