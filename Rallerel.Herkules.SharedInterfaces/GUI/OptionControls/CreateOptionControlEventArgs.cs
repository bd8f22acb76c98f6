/*
 * Event data that carries the Guid of one option, set by the constructor and writable afterwards
 * through OptionId.
 */
using System;

namespace Rallerel.Herkules.SharedInterfaces.GUI.OptionControls
{
	/// <summary>
	/// Summary description for CreateOptionControlEventArgs.
	/// </summary>
	public class CreateOptionControlEventArgs:EventArgs
	{
		
		public CreateOptionControlEventArgs(Guid optionId)
		{
			OptionId=optionId;
		}

		private Guid _optionId;

		public Guid OptionId
		{
			get
			{
				return _optionId;
			}
			set
			{
				_optionId=value;
			}
		}

	}
}
