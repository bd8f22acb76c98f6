using Rallerel.Gui.UpdateClientKonfiguration.Managers;
using System;

namespace Rallerel.Gui.UpdateClientKonfiguration
{
	public static class Program
	{
		/// <summary>
		/// Windows Forms and its dialogs require a single-threaded apartment.
		/// </summary>
		[STAThread]
		public static void Main()
		{
		}
	}
}
