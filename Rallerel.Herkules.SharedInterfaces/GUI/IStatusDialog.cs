/*
 * Status display with a caption, status text, a marqued bar and a regular progress bar, each of
 * which can be shown or hidden. It also holds a position and maximum for the progress bar, and a
 * Thread exposed through StatusThread.
 */
using System;
using System.Threading;

namespace Rallerel.Herkules.SharedInterfaces.GUI
{
	/// <summary>
	/// Summary description for IStatusDialog.
	/// </summary>
	public interface IStatusDialog
	{
		String Caption 
		{
			get;
			set;
		}

		String StatusText
		{
			get;
			set;
		}
	

		bool MarquedProgressBarVisible
		{
			get;
			set;
		}

		bool ProgressBarVisible
		{
			get;
			set;
		}

		int ProgressBarPosition
		{
			get;
			set;
		}
		
		int ProgressBarMax
		{
			get;
			set;
		}

		Thread StatusThread
		{
			get;
		}
	}
}
