using System;

namespace Rallerel.Herkules.SharedInterfaces.GUI
{
	/// <summary>
	/// Summary description for IToolBarBase.
	/// </summary>
	public interface IToolBarBase
	{
		/// <summary>
		/// The underlying toolbar control, typed as object.
		/// </summary>
		object ToolBar
		{
			get;
		}

		Guid ToolBarId
		{
			get;
		}


		bool Visible 
		{
			get;
			set;
		}

		object Tag
		{
			get;
			set;
		}

	}
}
