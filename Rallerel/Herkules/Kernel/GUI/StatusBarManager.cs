using System.Collections;
using Rallerel.Herkules.SharedInterfaces.GUI;

namespace Rallerel.Herkules.Kernel.GUI
{
	/// <summary>
	/// Die Felder der Statusleiste (StatusBarPanel) nach ihrem Schlüssel.
	/// </summary>
	public class StatusBarManager : IStatusBarManager
	{
		private Hashtable panels = new Hashtable();

		public Hashtable Panels
		{
			get { return panels; }
		}
	}
}
