/*
 * Starts the configuration program: it points the kernel's application path at the executable's
 * directory, then runs the message loop around the shared configuration form.
 */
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
			((Rallerel.Herkules.Kernel.ApplicationEnvironment)Rallerel.Herkules.Kernel.Kernel.Instance.ApplicationEnvironment).ApplicationPath = AppDomain.CurrentDomain.BaseDirectory;
			System.Windows.Forms.Application.EnableVisualStyles();
			System.Windows.Forms.Application.SetCompatibleTextRenderingDefault(false);
			// The loop ends when that form closes.
			System.Windows.Forms.Application.Run(new System.Windows.Forms.ApplicationContext(Forms.ConfigurationForm));
		}
	}
}
