using Rallerel.Herkules.SharedInterfaces.GUI;

namespace Rallerel.Herkules.Kernel.GUI
{
	/// <summary>
	/// Die Standardschaltflächen (Speichern, Drucken, Rückgängig, ...), deren Zustand der
	/// ToolBarManager dem aktiven Formular nachführt.
	/// </summary>
	public class DefaultButtonManager : IDefaultButtonManager
	{
		public IToolBarBase DefaultToolBar { get; set; }
		public IToolBase SaveButton { get; set; }
		public IToolBase SaveAsButton { get; set; }
		public IToolBase PrintButton { get; set; }
		public IToolBase PrintPreviewButton { get; set; }
		public IToolBase UndoButton { get; set; }
		public IToolBase RedoButton { get; set; }
	}
}
