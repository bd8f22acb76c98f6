using System;
namespace Rallerel.Herkules.SharedInterfaces.GUI 
{
	/// <summary>
	/// Summary description for DefaultActions.
	/// </summary>
	[Flags] 
	public enum DefaultAction
	{
		/// <summary>
		/// Flags with one bit each, so several actions can be combined; for example Save | Print is
		/// 5.
		/// </summary>
		None = 0, Save = 1, SaveAs = 2, Print = 4, PrintPreview = 8, Undo = 16, Redo = 32
	}
}
