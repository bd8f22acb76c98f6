using Rallerel.Herkules.SharedInterfaces.GUI;

namespace Rallerel.Herkules.Kernel.GUI
{
	/// <summary>
	/// Die Navigationsschaltflächen, deren Zustand der ToolBarManager dem aktiven Formular nachführt.
	/// </summary>
	public class NavigationButtonManager : INavigationButtonManager
	{
		public IToolBarBase NavigationToolBar { get; set; }
		public IToolBase FirstButton { get; set; }
		public IToolBase PreviusButton { get; set; }
		public IToolBase NextButton { get; set; }
		public IToolBase LastButton { get; set; }
	}
}
