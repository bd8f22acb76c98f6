using System;

namespace Rallerel.Herkules.SharedInterfaces.GUI
{
	/// <summary>
	/// Summary description for IMDIChildForm.
	/// </summary>
	public interface IMDIChildForm
	{
		/// <summary>
		/// Read-only id that identifies the child form.
		/// </summary>
		Guid FormID
		{
			get;
		}
	}
}
